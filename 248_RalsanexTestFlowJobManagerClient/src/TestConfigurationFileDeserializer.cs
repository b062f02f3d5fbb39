/*
 * Rebuilds test configuration files from received JSON and merges them into the job's tests. Each
 * entity is read into a TestConfigurationFile, then merged through the job's Tests collection.
 * Listeners are notified with the owning Test objects rather than the files themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

using J = Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestConfigurationFileDeserializer : JobEntityDeserializer
    {
        public TestConfigurationFileDeserializer(Job job)
            : base(job)
        {
        }

        protected override ISynchroObject OnDeserialize(J.JToken jobEntity, bool requireVersionCompatibility)
        {
            ITestConfigurationFileInternal item = new TestConfigurationFile();

            // new Guid throws when the token is missing or is not a GUID string, so each entity
            // must carry both identifiers.
            item.ObjectUniqueIdentifier = new Guid((string)jobEntity["ObjectUniqueIdentifier"]);
            item.TestId = new Guid((string)jobEntity["TestId"]);
            item.FileLogicalName = (string)jobEntity["FileLogicalName"];
            item.FileName = (string)jobEntity["FileName"];
            item.FileSize = (long)jobEntity["FileSize"];
            
            if(requireVersionCompatibility)
            {
                // Removes the fields just copied into item from the token. ObjectUniqueIdentifier
                // is not in the list and stays on the token.
                jobEntity.RemoveFields(new []{"FileLogicalName", "FileName", "FileSize", "TestId"});
            }

            return item;
        }

        protected override bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            var tests = this.Job.Tests as Tests;
            // Reports success when Tests.Merge returns a non-null result for the one-item list.
            return tests.Merge(new List<ITestConfigurationFile> { (ITestConfigurationFile)entity }) != null;
        }
        
        protected override void OnMerge(List<ISynchroObject> entities, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            var tests = this.Job.Tests as Tests;
            // The whole batch is merged in a single call. Every entity must be an
            // ITestConfigurationFile or the Cast throws.
            var workItems = tests.Merge(entities.Cast<ITestConfigurationFile>().ToList());

            // The callback fires once per batch, and only when the merge produced work items.
            if (actionOnMerge != null && workItems.Any())
            {
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(this.Job, workItems.Cast<ISynchroObject>().ToList(), typeof (Test)));
            }
        }

        protected override ISynchroObject Find(Guid entityId)
        {
            // Finds the test that owns the file first, then picks the file itself; null when no
            // test holds that identifier.
            var test = this.Job.Tests.FirstOrDefault(i => i.ConfigurationFiles.Any(c => c.ObjectUniqueIdentifier == entityId));
            if (test != null)
            {
                return test.ConfigurationFiles.FirstOrDefault(i => i.ObjectUniqueIdentifier == entityId);
            }

            return null;
        }

        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // Each sync object is cast to ITestConfigurationFile here, so a list holding other types
                // throws InvalidCastException.
                var workItems = this.Job.Tests.FindAll(i => syncObjects.Any(c => ((ITestConfigurationFile)c).TestId == i.ObjectUniqueIdentifier)).ToList();
                if (workItems.Any())
                {
                    actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(this.Job, workItems.Cast<ISynchroObject>().ToList(), typeof(Test)));
                }
            }
        }
    }
}
