/*
 * Envelope that pairs a protocol record with a job Guid, user synchronization information and the
 * fixed entity type string "ProtocolMessage".
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public sealed class ProtocolMessageWrapper<T> : IProtocolMessageWrapper<T>, ISynchroEntityWrapper where T : IProtocolInformation
    {
        /// <summary>
        /// Leaves every property at its default value.
        /// </summary>
        public ProtocolMessageWrapper()
        {
        }

        /// <summary>
        /// Neither constructor sets ObjectUniqueIdentifier or TimeStamp, and their setters are
        /// private, so within this class they stay at Guid.Empty and default DateTime.
        /// </summary>
        public ProtocolMessageWrapper(Guid jobId, T entity, IUserSynchroInformation user)
        {
            Entity = entity;
            EntityType = "ProtocolMessage";
            JobId = jobId;
            User = user;
        }

        public Guid ObjectUniqueIdentifier { get; private set; }
        public Guid JobId { get; private set; }
        public string EntityType { get; private set; }
        public IUserSynchroInformation User { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public T Entity { get; private set; }
    }
}
