/*
 * Serializes deletions of test attachments, adding the ID of the owning test to the bulk delete
 * wrapper. The job and user are kept in fields here for use by SerializeSyncEntityForDelete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestAttachmentSerializer : JobEntitySerializer
    {
        private readonly Job job;
        private readonly UserSynchroInformation userSynchroInformation;

        public TestAttachmentSerializer(Job job, UserSynchroInformation userSynchroInformation , string jobManagerClientAppName)
            : base(job, userSynchroInformation , jobManagerClientAppName)
        {
            this.job = job;
            this.userSynchroInformation = userSynchroInformation;
        }

        public TestAttachmentSerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName, ClientInformation jobManagerClientInformation)
            : base(job, userSynchroInformation, jobManagerClientAppName, jobManagerClientInformation)
        {
            this.job = job;
            this.userSynchroInformation = userSynchroInformation;
        }

        /// <summary>
        /// The wrapper carries the job ID, the entity type's short name and the test ID that
        /// GetTestId finds.
        /// </summary>
        public override string SerializeSyncEntityForDelete(List<Guid> syncEntities, Type entityType)
        {
            var entity = new SynchroBulkDeletedEntityWrapper(job.ObjectUniqueIdentifier, syncEntities, entityType.Name, userSynchroInformation, JobManagerClientAppName, GetTestId(syncEntities));
            return SerializeJobEntity(entity);
        }

        /// <summary>
        /// Only the first ID in the list is used: the result is the ID of the first test whose
        /// attachments contain it. A null or empty list, or an ID that no test holds, gives
        /// Guid.Empty.
        /// </summary>
        private Guid GetTestId(List<Guid> syncEntities)
        {
            Guid testId = Guid.Empty;
            if (syncEntities != null && syncEntities.Any())
            {
                var itm = job.Tests.FirstOrDefault(test =>
                    test.AttachmentFiles.Any(attachment => attachment.ObjectUniqueIdentifier == syncEntities.FirstOrDefault()));
                if (itm != null)
                {
                    testId = itm.ObjectUniqueIdentifier;
                }
            }
            return testId;
        }
    }
}
