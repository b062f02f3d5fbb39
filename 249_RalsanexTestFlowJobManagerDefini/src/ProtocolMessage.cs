/*
 * Protocol message with a caller-given protocol type and a Guid stored as text; the public
 * constructor sets EntityType to the class name, ProtocolMessage, which carries JsonIgnore.
 */
using Newtonsoft.Json;
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public sealed class ProtocolMessage : IProtocolInformation
    {
        private ProtocolMessage()
        {
        }
        public ProtocolMessage(string protocolType,Guid uniqueId)
        {
            EntityType = GetType().Name;
            ProtocolType = protocolType;
            // Guid.ToString() uses the default format: 32 hex digits in 8-4-4-4-12 groups
            // separated by hyphens.
            UniqueId = uniqueId.ToString();
        }
        [JsonIgnore]
        public string EntityType { get; private set; }
        public string ProtocolType { get; private set; }
        public string UniqueId { get; set; }
    }
}
