using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CADdyAddIn
{
    /// <summary>
    /// Response of "hall_planning/standstatus". ErrorMessage is object, like that of the other
    /// hall_planning replies, so a text value under "error_message" is kept.
    /// </summary>
    class PFStandStatus
    {
        [JsonProperty("error")]
        public bool Error { get; set; }

        [JsonProperty("error_message")]
        public object ErrorMessage { get; set; }

        [JsonProperty("data")]
        public PFStandStatusData[] Data { get; set; }
    }

    class PFStandStatusData
    {

        [JsonProperty("booth_number")]
        public string BoothNumber { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
