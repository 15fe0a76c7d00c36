/*
 * Json.NET shapes for the hall_planning/standrequest reply, which holds an error flag, a message
 * and an array of stand requests. Each request carries its booth size and type as plain values.
 * Its exhibitor, main industry and employee are nested objects that Json.NET fills from the
 * matching JSON objects.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CADdyAddIn
{

    class PFStandRequestIndustry
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    class PFStandRequestEmployee
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        /// <summary>
        /// Joins the first and last name with one space; a missing part shows as an empty string.
        /// </summary>
        public override string ToString()
        {
            return FirstName + " " + LastName;
        }
    }

    class PFStandRequestData
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Held as object, so whatever JSON sits under this key is kept without a fixed shape,
        /// either as a Json.NET token or as a plain value.
        /// </summary>
        [JsonProperty("stand_request")]
        public object StandRequest { get; set; }

        [JsonProperty("booth_width")]
        public double Width { get; set; }

        [JsonProperty("booth_depth")]
        public double Depth { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Booth type id, which GetBoothTypeNameById can turn into a name once it is passed as
        /// text.
        /// </summary>
        [JsonProperty("booth_type")]
        public int Type { get; set; }

        [JsonProperty("placement_request")]
        public object PlacementRequest { get; set; }

        [JsonProperty("exhibitor")]
        public PFExhibitorFair Exhibitor { get; set; }

        [JsonProperty("main_industry")]
        public PFStandRequestIndustry MainIndustry { get; set; }

        [JsonProperty("employee")]
        public PFStandRequestEmployee Employee { get; set; }

        /// <summary>
        /// Starts with a blank exhibitor, so a reply without an "exhibitor" key still gives a
        /// non-null Exhibitor with -1 ids.
        /// </summary>
        public PFStandRequestData()
        {
            Exhibitor = new PFExhibitorFair();
        }

        /// <summary>
        /// Returns the id as text, so formatting a request shows its number.
        /// </summary>
        public override string ToString()
        {
            return Id.ToString();
        }
    }

    class PFStandRequest
    {
        [JsonProperty("error")]
        public bool HasError { get; set; }
        [JsonProperty("error_message")]
        public object ErrorMessage { get; set; }
        [JsonProperty("data")]
        public PFStandRequestData[] StandRequestData { get; set; }
    }

}
