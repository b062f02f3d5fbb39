/*
 * A request body announcing a file to upload: its name, size, logical name and whether an existing
 * file may be replaced. FileSize is a long, so sizes past Int32.MaxValue fit.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class UploadFile
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("fileSize")]
        public long FileSize { get; set; }

        [JsonProperty("overWrite")]
        public bool OverWrite { get; set; }

        [JsonProperty("logicalName")]
        public string LogicalFileName { get; set; }
    }
}
