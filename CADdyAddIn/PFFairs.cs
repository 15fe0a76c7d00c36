/*
 * Json.NET shapes for the fairs reply, which holds an error flag, a message and an array of fair
 * entries. The same shape is used for the whole list and for a single fair.
 */
using Newtonsoft.Json;

namespace CADdyAddIn
{
    class PFFairs
    {
        [JsonProperty("error")]
        public bool Error { get; set; }

        [JsonProperty("eror_message")]
        public string ErrorMessage { get; set; }

        [JsonProperty("data")]
        public PFFairsData[] Data { get; set; }
    }
    class PFFairsData
    {
        [JsonProperty("shop_no_cancellations")]
        public string ShopNoCancellations { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("shop_closes")]
        public string ShopCloses { get; set; }

        [JsonProperty("date_no")]
        public string DateNo { get; set; }

        [JsonProperty("logo")]
        public string Logo { get; set; }

        /// <summary>
        /// FairTypeId and FairId are ints, while the other fields, the dates included, are kept as
        /// raw strings.
        /// </summary>
        [JsonProperty("fair_type_id")]
        public int FairTypeId { get; set; }

        [JsonProperty("date_form")]
        public string DateFrom { get; set; }

        [JsonProperty("fairid")]
        public int FairId { get; set; }

        [JsonProperty("fair")]
        public string Fair { get; set; }

        [JsonProperty("motion")]
        public string Motion { get; set; }

        /// <summary>
        /// Returns the fair name rather than the id, so string formatting of an entry shows its
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Fair;
        }

    }
}
