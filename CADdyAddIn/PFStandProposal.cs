/*
 * Request and reply shapes for posting a stand proposal. MakeStandProposal serializes
 * PFStandProposalRequest with these snake_case keys and reads the reply into
 * PFStandProposalResponse, whose data holds the new proposal's id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CADdyAddIn
{
    /// <summary>
    /// Every property is serialized, so unset ids go out as 0 and an unset booth number or
    /// description as null.
    /// </summary>
    class PFStandProposalRequest
    {
        [JsonProperty("booth_width")]
        public double BoothWidth { get; set; }
        [JsonProperty("booth_depth")]
        public double BoothDepth { get; set; }
        [JsonProperty("booth_size")]
        public double BoothSize { get; set; }
        [JsonProperty("booth_number")]
        public string BoothNumber { get; set; }
        [JsonProperty("booth_type")]
        public int BoothType { get; set; }
        [JsonProperty("stand_request_id")]
        public int StandRequestId { get; set; }
        [JsonProperty("exhibitor_id")]
        public int ExhibitorId { get; set; }
        [JsonProperty("fair_id")]
        public int FairId { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
    }
    class PFStandProposalResponse
    {
        [JsonProperty("error")]
        public bool Error { get; set; }

        /// <summary>
        /// Typed as object so that the message is kept whatever JSON type the server sends under
        /// this key.
        /// </summary>
        [JsonProperty("error_message")]
        public object ErrorMessage { get; set; }

        [JsonProperty("data")]
        public PFStandProposalResponseData Data { get; set; }
    }
    class PFStandProposalResponseData
    {
        [JsonProperty("stand_proposal_id")]
        public int StandProposalId { get; set; }
    }
}
