/*
 * Carries the IDs of deleted entities for one job, together with the entity type name, the user's
 * ID and account, the client application name and an optional test ID. The two constructors differ
 * only in TestId, which is Guid.Empty when none is given. The user is copied into a new
 * UserSynchroInformation, so later changes to the passed object are not carried over.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal sealed class SynchroBulkDeletedEntityWrapper : SynchroEntityWrapperBase, ISynchroBulkDeletedEntityWrapper, ISynchroBulkTestAttachmentDeletedEntityWrapper
    {
        public SynchroBulkDeletedEntityWrapper(Guid jobId, List<Guid> entities, string entityType, IUserSynchroInformation user, string clientAppName)
        {
            // The list is stored by reference, not copied.
            DeletedEntities = entities;
            JobId = jobId;
            EntityType = entityType;
            this.User = new UserSynchroInformation { UserId = user.UserId, Account = user.Account };
            ApplicationName = clientAppName;
            TestId = Guid.Empty;
        }

        public SynchroBulkDeletedEntityWrapper(Guid jobId, List<Guid> entities, string entityType, IUserSynchroInformation user, string clientAppName, Guid testId)
        {
            DeletedEntities = entities;
            JobId = jobId;
            EntityType = entityType;
            this.User = new UserSynchroInformation { UserId = user.UserId, Account = user.Account };
            ApplicationName = clientAppName;
            TestId = testId;
        }

        public List<Guid> DeletedEntities { get; private set; }
        public Guid TestId { get; private set; }
    }
}
