/*
 * Json.NET shapes for the booths/types reply. The reply holds an error flag, a message and an
 * array of booth types, and each type has an id and a type name.
 */
using Newtonsoft.Json;

namespace CADdyAddIn
{
    class PFBoothTypeData
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
    }
    class PFBoothType
    {
        [JsonProperty("error")]
        public bool Error { get; set; }
        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
        [JsonProperty("type")]
        public PFBoothTypeData[] Types { get; set; }
    }
}
