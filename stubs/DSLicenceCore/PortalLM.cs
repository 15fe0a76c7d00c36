// Stand-in of the licence library's portal client (DSLicenceCore is outside code). There is no
// licence server here: every call refuses with ERROR_HTTP, contacts no address and hands out no
// key, serial, date or hash.
using System;

namespace DSLicenceCore
{
    public static class PortalLM
    {
        public enum ErrorCode
        {
            ERROR_OK,
            ERROR_HTTP,
            ERROR_INVALIDSALT,
            ERROR_NOTSIGNED,
            ERROR_CONNECTIONLOST,
            ERROR_NOLICENCELEFT,
            ERROR_INVALIDKEY
        }

        public static string httpLastErrorMessage = "";

        public static ErrorCode info(string client, out string ipClient, out string ipServer, out string version, out string apiName, out string apiVersion)
        {
            ipClient = ipServer = version = apiName = apiVersion = "";
            return refuse();
        }

        public static ErrorCode registerTestVersion(string application, HardwareInfo hardwareInfo, string eMailAddress, string userName, string organisation,
                                                    out string serialDateHash, out string registrationKey)
        {
            serialDateHash = registrationKey = "";
            return refuse();
        }

        public static ErrorCode checkFullVersion(string application, string userName, string organisation, string serialNo, string registrationKey,
                                                 out string modifiedKey, out int freeLicences)
        {
            modifiedKey = "";
            freeLicences = 0;
            return refuse();
        }

        public static ErrorCode bindFullVersionToComputer(string application, HardwareInfo hardwareInfo, string eMailAddress, string userName, string organisation,
                                                          string serialNo, string registrationKey, string expirationDate,
                                                          out string serialDateHash, out string newRegistrationKey, out int freeLicences)
        {
            serialDateHash = newRegistrationKey = "";
            freeLicences = 0;
            return refuse();
        }

        public static ErrorCode unbindFullVersionToComputer(string application, HardwareInfo hardwareInfo, string eMailAddress, string userName, string organisation,
                                                            string serialDateHash, string registrationKey,
                                                            out string newSerialDateHash, out string newRegistrationKey, out int freeLicences)
        {
            newSerialDateHash = newRegistrationKey = "";
            freeLicences = 0;
            return refuse();
        }

        private static ErrorCode refuse()
        {
            httpLastErrorMessage = "no licence portal is reachable";
            return ErrorCode.ERROR_HTTP;
        }
    }
}
