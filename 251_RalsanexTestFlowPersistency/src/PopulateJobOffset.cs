/*
 * A protocol message that carries a job's topic offsets: the constructor fixes the entity and
 * protocol type, the topic details serialize under the JSON key "Entity", and User is left out of
 * JSON.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.Persistency
{
    public sealed class PopulateJobOffset : IProtocolInformation
    {
        #region interface methods

        public PopulateJobOffset()
        {
            // ProtocolType becomes the class name, "PopulateJobOffset".
            EntityType = "ProtocolMessage";
            ProtocolType = this.GetType().Name;           
        }

        #endregion

        #region Properties

        public string ObjectUniqueIdentifier { get; set; }
        
        public string JobId { get; set; }

        public string EntityType { get; set; }

        public string ProtocolType { get; set; }
        
        [JsonProperty("Entity")]
        public TopicInformation OffsetEntity { get; set; }

        [JsonIgnore]
        public string User { get; set; }
        
        public DateTime TimeStamp { get; set; }

        #endregion //Properties
    }
}
