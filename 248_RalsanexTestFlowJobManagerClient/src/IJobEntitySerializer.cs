/*
 * Declares serialization to a string of a list of entities for update, or of ids of one entity
 * type for deletion.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public interface IJobEntitySerializer
    {
        string SerializeSyncEntityForUpdate<T>(List<T> syncEntities) where T : ISynchroObject;
        string SerializeSyncEntityForDelete(List<Guid> syncEntities, Type entityType);
    }
}
