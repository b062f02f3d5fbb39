/*
 * Names the job, test and result an upload belongs to, under the lowercase keys jobid, testid and
 * resultid.
 */
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class Metadata
    {
        [JsonProperty("jobid")]
        public string JobId { get; set; }

        [JsonProperty("testid")]
        public string TestId { get; set; }

        [JsonProperty("resultid")]
        public string ResultId { get; set; }
    }
}
