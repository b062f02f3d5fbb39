/*
 * JSON shape mapping the "entities" key to an array of
 * ProtocolMessageWrapperForTopic<ProtocolMessage> items.
 */
namespace Ralsanex.TestFlow.Persistency
{
    using Ralsanex.TestFlow.JobManager.Definitions;

    using Newtonsoft.Json;

    public class EntityList
    {
        [JsonProperty("entities")]
        public ProtocolMessageWrapperForTopic<ProtocolMessage>[] Entities { get; set; } 
    }
}
