/*
 * Contract for persisting ISynchroObject entities of one type with no dependent key. Reading
 * returns all of them, and each write reports success as a bool.
 */
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    internal interface IJobEntitiesPersistencyHandler<T> : IPersistencyHandler where T : ISynchroObject
    {
        List<T> Read();
        bool UpdateJobEntity(T jobentity, bool keepHistory);
        bool SaveJobEntity(IEnumerable<T> jobentity, bool keepHistory);
        bool DeleteJobEntity(T jobEntity, bool keepWithFlag);
    }
}
