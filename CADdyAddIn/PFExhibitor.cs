/*
 * Json.NET shapes for the exhibitors reply. The reply holds an error flag, a message and an array
 * of exhibitors, and each exhibitor has an id and a company name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CADdyAddIn
{
    class PFExhibitor
    {
        [JsonProperty("error")]
        public bool Error { get; set; }
        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
        [JsonProperty("exhibitors")]
        public PFExhibitorData[] Exhibitors { get; set; }
    }
    class PFExhibitorData
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("company")]
        public string Company { get; set; }

        /// <summary>
        /// Returns the company name, which is null when the JSON entry has no company key.
        /// </summary>
        public override string ToString()
        {
            return Company;
        }
    }
}
