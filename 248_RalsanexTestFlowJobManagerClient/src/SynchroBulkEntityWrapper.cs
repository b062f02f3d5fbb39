/*
 * Wraps a list of synchro objects of one type for a job as a single bulk entity, stamped at
 * construction with the current UTC time and a new unique identifier. EntityType stores only the
 * type's short Name, and the list and user object are stored as given.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal sealed class SynchroBulkEntityWrapper<T> : SynchroEntityWrapperBase, ISynchroBulkEntityWrapper<T> where T : ISynchroObject
    {
        public SynchroBulkEntityWrapper(Guid jobId, List<T> entity, IUserSynchroInformation userSynchroInformation, Type entityType, string jmClientAppName, ClientInformation jmClientInformation)
        {
            JobId = jobId;
            Entities = entity;
            TimeStamp = DateTime.UtcNow;
            ObjectUniqueIdentifier = Guid.NewGuid();
            EntityType = entityType.Name;
            User = userSynchroInformation;
            ApplicationName = jmClientAppName;
            Source = jmClientInformation;
        }

        public List<T> Entities { get; internal set; }
    }
}
