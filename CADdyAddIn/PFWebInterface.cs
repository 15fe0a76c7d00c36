/*
 * Wraps one shared HttpClient that exchanges JSON with a web API and maps each reply onto the PF
 * data classes with Json.NET. Current builds the single instance on first use from the base URL
 * and API key of ParaFair.Current(). Invalidate disposes the client and drops it, so the next
 * Current call rebuilds it from the settings as they are then. Each request method builds a
 * relative path, awaits the response text and deserializes it. Any exception is passed to
 * CADdy.UIManager.Error and turned into null, or into -1 for the id lookup, so callers must check
 * the result.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace CADdyAddIn
{
    class PFWebInterface
    {
        /// <summary>
        /// Holds the shared instance, which is null until Current succeeds and null again after
        /// Invalidate or a failed setup.
        /// </summary>
        private static PFWebInterface _current = null;
        /// <summary>
        /// Returns null when setup failed, so callers must check the result before sending
        /// requests.
        /// </summary>
        internal static PFWebInterface Current()
        {
            if (_current == null)
            {
                InitWebRequests();
            }
            return _current;
        }

        /// <summary>
        /// Call this after the base URL or API key change, because Current keeps handing out the
        /// old client until _current is null.
        /// </summary>
        public static void Invalidate()
        {
            if (_current != null && _current.httpClient != null)
            {
                _current.httpClient.Dispose();
            }
            _current = null;
        }

        private static void InitWebRequests()
        {
            // Read before the try, so an exception raised by ParaFair.Current() is not caught here
            // and reaches the caller of Current.
            ParaFair profiairs = ParaFair.Current();
            try
            {
                // Assigned before InitHttpClient; when that throws, _current is reset to null so
                // that the next call retries.
                _current = new PFWebInterface();
                _current.InitHttpClient(profiairs._baseUrl, profiairs._apiKey);
            }
            catch (Exception ex)
            {
                _current = null;
                // The message goes to CADdy.UIManager.Error and the exception is not rethrown, so
                // Current returns null.
                CADdy.UIManager.Error(ex.Message);
            }
        }

        /// <summary>
        /// Created once per instance by InitHttpClient and reused for every request, and disposed
        /// only by Invalidate.
        /// </summary>
        private HttpClient httpClient;

        private void InitHttpClient(string baseAddress, string apiKey)
        {
            // Throws when either value is null or empty, and InitWebRequests catches that.
            if (String.IsNullOrEmpty(baseAddress) || String.IsNullOrEmpty(apiKey))
            {
                throw new Exception("Die profairs-Schnittstelle ist nicht ordentlich eingerichtet.");
            }
            // These ServicePointManager settings are process-wide, so they affect every connection
            // the process opens and not only this client. Assigning Tls12 leaves TLS 1.2 as the
            // only enabled protocol.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // Each entry point is a relative path resolved against this base by Uri rules. With a
            // base path ending in "/api/", "fairs" becomes "/api/fairs", but a base without the
            // trailing slash loses its last segment.
            httpClient = new HttpClient() { BaseAddress = new Uri(baseAddress) };
            httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
            // Sent with every request, so no method adds the key itself.
            httpClient.DefaultRequestHeaders.Add("x-api-key", apiKey);
        }
        /// <summary>
        /// The filter is added only when both ids are given. fairId 5 with exhibitorId 7 requests
        /// "hall_planning/standrequest?fair_id=5&amp;exhibitor_id=7", while fairId 5 alone requests
        /// every stand request.
        /// </summary>
        internal async Task<PFStandRequest> GetAllStandRequests(int? fairId = null, int? exhibitorId = null)
        {
            try
            {
                string entryPoint = "hall_planning/standrequest";
                if (fairId.HasValue && exhibitorId.HasValue)
                {
                    entryPoint += "?fair_id=" + fairId.ToString() + "&exhibitor_id=" + exhibitorId.ToString();
                }
                // GetStringAsync throws on a non-success status code, so HTTP errors also end in
                // the catch and return null.
                string response = await httpClient.GetStringAsync(entryPoint);
                return JsonConvert.DeserializeObject<PFStandRequest>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }
        internal async Task<PFBoothType> GetAllBoothTypes()
        {
            try
            {
                string entryPoint = "booths/types";
                string response = await httpClient.GetStringAsync(entryPoint);
                return JsonConvert.DeserializeObject<PFBoothType>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns -1 when the server reports an error, when no type has exactly that
        /// case-sensitive name, or when anything throws. With duplicate names, the first one in the
        /// server's order wins.
        /// </summary>
        internal async Task<int> GetBoothTypeIdByName(string boothTypeName)
        {
            int boothTypeId = -1;
            try
            {
                PFBoothType pFBoothType = await GetAllBoothTypes();
                // If GetAllBoothTypes returned null, reading Error throws here and the catch below
                // returns -1.
                if (!pFBoothType.Error)
                {
                    PFBoothTypeData pfBoothType = pFBoothType.Types.Where(x => x.Type.Equals(boothTypeName)).FirstOrDefault();
                    if (pfBoothType != null)
                    {
                        boothTypeId = pfBoothType.Id;
                    }
                }
                return boothTypeId;
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return boothTypeId;
            }
        }

        /// <summary>
        /// The id is passed as text and appended to the query unescaped. The name of the first
        /// returned type is used, and null comes back for an empty list or any exception; the
        /// reply's Error flag is not read.
        /// </summary>
        internal async Task<string> GetBoothTypeNameById(string boothTypeId)
        {
            string boothTypeName = null;
            try
            {
                string url = "booths/types?id=" + boothTypeId;
                string response = await httpClient.GetStringAsync(url);
                PFBoothType pFBoothType = JsonConvert.DeserializeObject<PFBoothType>(response);
                if (pFBoothType.Types.Length>0)
                {
                    boothTypeName = pFBoothType.Types[0].Type;
                }
                return boothTypeName;
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return boothTypeName;
            }
        }

        /// <summary>
        /// PostAsync does not throw on an error status, unlike GetStringAsync. The body is
        /// therefore deserialized whatever the status, and only invalid JSON or a failed connection
        /// ends in the catch with null.
        /// </summary>
        internal async Task<PFStandProposalResponse> MakeStandProposal(PFStandProposalRequest proposal)
        {
            try
            {
                var jsonString = JsonConvert.SerializeObject(proposal);
                var content = new StringContent(jsonString, Encoding.UTF8, "application/json");
                string url = "hall_planning/standproposal?debug=true";
                var response = await httpClient.PostAsync(url, content);
                string rstring = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<PFStandProposalResponse>(rstring);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// A given id becomes a path segment, so 3 requests "fairs/3" and null requests "fairs".
        /// Both replies are read as PFFairs.
        /// </summary>
        internal async Task<PFFairs> GetFairs(int? FairId)
        {
            try
            {
                string url = "fairs";
                if (FairId != null)
                {
                    url = url + "/" + FairId.ToString();
                }
                string response = await httpClient.GetStringAsync(url);
                return JsonConvert.DeserializeObject<PFFairs>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Filters by fair with the fairid query parameter, so 12 requests
        /// "exhibitor-fair-assignments?fairid=12".
        /// </summary>
        internal async Task<PFExhibitorFairAssignment> GetAssignments(int FairId)
        {
            try
            {
                string url = "exhibitor-fair-assignments?fairid=" + FairId.ToString();
                string response = await httpClient.GetStringAsync(url);
                return JsonConvert.DeserializeObject<PFExhibitorFairAssignment>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }

        }
        /// <summary>
        /// Uses the same endpoint and reply type as GetAssignments, but filters by the assignment
        /// id instead of the fair.
        /// </summary>
        internal async Task<PFExhibitorFairAssignment> GetAssignmentById(int ExhibitorFairId)
        {
            try
            {
                string url = "exhibitor-fair-assignments?exhibitorfairid=" + ExhibitorFairId.ToString();
                string response = await httpClient.GetStringAsync(url);
                return JsonConvert.DeserializeObject<PFExhibitorFairAssignment>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Without a booth number the plain endpoint is requested. With "A 1" the path becomes
        /// "hall_planning/standstatus/A%201".
        /// </summary>
        internal async Task<PFStandStatus> GetStandStatus(string BoothNumber = null)
        {
            try
            {
                string url = "hall_planning/standstatus";
                if (BoothNumber != null)
                {
                    // The booth number is escaped, so characters such as "/" or "?" stay part of
                    // the last path segment.
                    url = url + "/" + Uri.EscapeDataString(BoothNumber);
                }
                string response = await httpClient.GetStringAsync(url);
                return JsonConvert.DeserializeObject<PFStandStatus>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Null requests "exhibitors" with no filter, while 4 requests "exhibitors?fairid=4".
        /// </summary>
        internal async Task<PFExhibitor> GetExhibitors(int? FairId = null)
        {
            try
            {
                string url = "exhibitors";
                if (FairId != null)
                {
                    url = url + "?fairid=" + FairId.ToString();
                }
                string response = await httpClient.GetStringAsync(url);
                return JsonConvert.DeserializeObject<PFExhibitor>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The fair type id goes into the query, so 2 requests "industries?fairtypeid=2". Failures
        /// return null, like the other requests.
        /// </summary>
        internal async Task<PFIndustries> GetIndustries(int FairTypeId)
        {
            try
            {
                string url = "industries?fairtypeid=" + FairTypeId.ToString();
                string response = await httpClient.GetStringAsync(url);
                return JsonConvert.DeserializeObject<PFIndustries>(response);
            }
            catch (Exception ex)
            {
                CADdy.UIManager.Error(ex.Message);
                return null;
            }
        }
    }
}
