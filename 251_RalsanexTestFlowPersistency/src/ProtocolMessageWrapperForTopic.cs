/*
 * Envelope that nests a wrapped protocol message under the JSON key "message" for topic traffic.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.Persistency
{
    public sealed class ProtocolMessageWrapperForTopic<T> where T : IProtocolInformation
    {
        [JsonProperty("message")]
        public ProtocolMessageWrapper<T> Message { get; set; }
    }
}
