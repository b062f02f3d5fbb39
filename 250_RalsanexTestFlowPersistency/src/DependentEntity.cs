/*
 * Pairs an entity with the guid of the entity it belongs to, so ReadAll callers can regroup rows
 * by owner.
 */
using System;

namespace Ralsanex.TestFlow.Persistency
{
    struct DependentEntity<T>
    {
        public DependentEntity(Guid dependentGuid, T entity) : this()
        {
            DependentGuid = dependentGuid;
            Entity = entity;
        }

        public Guid DependentGuid { get; private set; }

        public T Entity { get; private set; }
    }
}
