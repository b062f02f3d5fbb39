/*
 * Pairs a result list with a status; the constructor creates both, so they are non-null unless the
 * JSON sets them to null.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class JobSummaryData
    {
        public JobSummaryData()
        {
            Result = new Result();
            Status = new Status();
        }

        [JsonProperty("result")]
        public Result Result { get; set; }
        [JsonProperty("status")]
        public Status Status { get; set; }
    }
}
