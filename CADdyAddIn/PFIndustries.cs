/*
 * Json.NET shapes for the industries reply. The reply holds an error flag, a message and an array
 * of industries, each with a language, an id and a name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CADdyAddIn
{
    class PFIndustries
    {
        [JsonProperty("error")]
        public bool Error { get; set; }
        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
        [JsonProperty("industries")]
        public PFIndustriesData[] Industries { get; set; }
    }
    class PFIndustriesData
    {
        [JsonProperty("language")]
        public string Language { get; set; }
        [JsonProperty("industryid")]
        public int IndustryId { get; set; }
        [JsonProperty("industry")]
        public string Industry { get; set; }

        /// <summary>
        /// Returns the industry name, so formatting an entry shows it instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return Industry;
        }
    }
}
