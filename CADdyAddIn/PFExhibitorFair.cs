/*
 * Exhibitor details that sit under the "exhibitor" key of each stand request, mapped by Json.NET
 * from snake_case keys.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CADdyAddIn
{
    class PFExhibitorFair
    {
        [JsonProperty("main_industrie_id")]
        public int MainIndustryId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("exhibitor_id")]
        public int ExhibitorId { get; set; }

        [JsonProperty("fair_id")]
        public int FairId { get; set; }

        /// <summary>
        /// Keys missing from the JSON keep these values: -1 for each id and an empty name instead
        /// of null.
        /// </summary>
        public PFExhibitorFair()
        {
            MainIndustryId = -1;
            Name = "";
            ExhibitorId = -1;
            FairId = -1;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
