/*
 * Holds four settable strings describing a client device; nothing here fills or checks them.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class ClientInformation
    {
        public string UserAgent { get; set; }
        public string SerialNumber { get; set; }
        public string OperatingSystem { get; set; }
        public string DeviceModel { get; set; }
    }
}
