/*
 * Handles test attachment file entities during job synchronization: building them from JSON, and
 * removing, finding and merging them in the tests that own them. Each attachment sits in the
 * AttachmentFiles list of a test, so lookups by ID scan every test and then its attachments. Merge
 * and notify report the affected tests rather than the attachments, with typeof(Test) as the
 * entity type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestAttachmentFileDeserializer : JobEntityDeserializer
    {
        public TestAttachmentFileDeserializer(Job job)
            : base(job)
        {
        }

        /// <summary>
        /// Reads the identifier, test ID, names and size from the token; a missing or malformed
        /// GUID string makes the Guid constructor throw. When version compatibility is required,
        /// RemoveFields is called with the four fields read here other than ObjectUniqueIdentifier.
        /// </summary>
        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            ITestAttachmentFileInternal entity = new TestAttachmentFile();
            ((ISynchroObjectInternal)entity).ObjectUniqueIdentifier = new Guid((string)jobEntity["ObjectUniqueIdentifier"]);
            entity.TestId = new Guid((string)jobEntity["TestId"]);
            ((IAttachmentFileInternal)entity).FileLogicalName = (string)jobEntity["FileLogicalName"];
            ((IAttachmentFileInternal)entity).FileName = (string)jobEntity["FileName"];
            ((IAttachmentFileInternal)entity).FileSize = (long)jobEntity["FileSize"];
            if (requireVersionCompatibility)
            {
                jobEntity.RemoveFields("FileLogicalName", "FileName", "FileSize", "TestId");
            }
            return entity;
        }

        /// <summary>
        /// Removes the attachment from the first test that holds it, under Job.AttachmentFilesLock,
        /// and returns it. Returns null when no test holds that ID.
        /// </summary>
        protected override ISynchroObject OnDelete(Guid entityId)
        {
            var test = Job.Tests.FirstOrDefault(i => i.AttachmentFiles.Any(c => c.ObjectUniqueIdentifier == entityId));
            if (test != null)
            {
                var itm = test.AttachmentFiles.FirstOrDefault(i => i.ObjectUniqueIdentifier == entityId);
                if (itm != null)
                {
                    lock (Job.AttachmentFilesLock)
                    {
                        ((ITestInternal)test).AttachmentFiles.Remove(itm);
                    }
                    return itm;
                }
            }
            return null;
        }

        /// <summary>
        /// The entities are cast to ITestAttachmentFile before Tests.Merge, so a list holding any
        /// other kind throws InvalidCastException. The callback runs only when Merge returns at
        /// least one test.
        /// </summary>
        protected override void OnMerge(List<ISynchroObject> entities, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            var tests = ((Tests)Job.Tests).Merge(entities.Cast<ITestAttachmentFile>().ToList());
            if(actionOnMerge != null && tests.Any())
            actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, tests.Cast<ISynchroObject>().ToList(), typeof(Test)));
        }

        protected override ISynchroObject Find(Guid entityId)
        {
            var test = Job.Tests.FirstOrDefault(i => i.AttachmentFiles.Any(c => c.ObjectUniqueIdentifier == entityId));
            if (test != null)
            {
                return test.AttachmentFiles.FirstOrDefault(i => i.ObjectUniqueIdentifier == entityId);
            }
            return null;
        }

        /// <summary>
        /// Reports every test whose ID matches the TestId of any given attachment. Unlike OnMerge,
        /// it changes nothing in the job.
        /// </summary>
        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                var tests = Job.Tests.FindAll(
                    i => syncObjects.Any(c => ((ITestAttachmentFile)c).TestId == i.ObjectUniqueIdentifier)).ToList();
                if (tests.Any())
                {
                    actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, tests.Cast<ISynchroObject>().ToList(), typeof(Test)));
                }
            }
        }
    }
}
