/*
 * Deserialisation shape for a created-on timestamp: a date string with its timezone type and name.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class Createdon : ICreatedOn
    {
        public string date { get; set; }
        public int timezone_type { get; set; }
        public string timezone { get; set; }
    }
}
