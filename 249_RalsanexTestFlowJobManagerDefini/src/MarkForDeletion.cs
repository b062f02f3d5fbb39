/*
 * Protocol record for deleting an entity: it stores the entity type's short name, the entity Guid,
 * and its own class name as ProtocolType.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public sealed class MarkForDeletion : IProtocolInformation
    {
        private MarkForDeletion()
        {
        }
        public MarkForDeletion(Type entityType, Guid entityId)
        {
            // Type.Name drops the namespace, so an entity of type A.B.Test records just "Test".
            EntityType = entityType.Name;
            EntityId = entityId;
            ProtocolType = GetType().Name;
        }
        public string EntityType { get; private set; }
        public string ProtocolType { get; private set; }
        public Guid EntityId { get; private set; }
    }
}
