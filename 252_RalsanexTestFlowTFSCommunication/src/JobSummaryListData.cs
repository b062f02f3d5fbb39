/*
 * Adds the outer "data" envelope around JobSummaryData, created in the constructor so Data is
 * non-null on a new instance.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class JobSummaryListData
    {
        public JobSummaryListData()
        {
            Data = new JobSummaryData();
        }

        [JsonProperty("data")]
        public JobSummaryData Data { get; set; }
    }
}
