/*
 * A page of job summaries plus a total count, which need not equal List.Count; List starts empty
 * for when "list" is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class Result
    {
        public Result()
        {
            List = new List<JobSummary>();
        }
        [JsonProperty("list")]
        public List<JobSummary> List { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }
}
