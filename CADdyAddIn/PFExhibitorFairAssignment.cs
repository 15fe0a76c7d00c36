/*
 * Json.NET shapes for the exhibitor-fair-assignments reply, which both GetAssignments and
 * GetAssignmentById read. The reply holds an error flag, a message and an array of assignments.
 * Each entry links an exhibitor to a fair through its own id and carries the create and change
 * records.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CADdyAddIn
{
    class PFExhibitorFairAssignment
    {
        [JsonProperty("error")]
        public bool Error { get; set; }
        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
        [JsonProperty("exhibitor_fair_assignments")]
        public PFExhibitorFairAssignmentData[] ExhibitorFairAssignments { get; set; }
    }

    class PFExhibitorFairAssignmentData
    {
        /// <summary>
        /// Dates and the confirmation fields are kept as raw strings, and no date parsing happens
        /// here.
        /// </summary>
        [JsonProperty("change_date")]
        public string ChangeDate { get; set; }
        [JsonProperty("terms_and_conditions_confirmed")]
        public string TermsAndConditionsConfirmed { get; set; }
        [JsonProperty("change_user")]
        public int ChangeUser { get; set; }
        [JsonProperty("create_user")]
        public int CreateUser { get; set; }
        [JsonProperty("create_date")]
        public string CreateDate { get; set; }
        [JsonProperty("fairid")]
        public int FairId { get; set; }
        [JsonProperty("exhibitorid")]
        public int ExhibitorId { get; set; }
        [JsonProperty("exhibitorfairid")]
        public int ExhibitorFairId { get; set; }
        [JsonProperty("mail_order_confirmation")]
        public string MailOrderConfirmation { get; set; }
    }
}
