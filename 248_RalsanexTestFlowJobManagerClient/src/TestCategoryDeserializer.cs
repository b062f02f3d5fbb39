/*
 * Turns a JSON job entity into a TestCategory with its display name, type, subtype and the
 * identifiers of its previous and next neighbours. Deletion and merging are delegated to the Job's
 * TestCategories collection. Besides the single-entity hooks, it overrides batch versions of
 * delete and merge that pass a whole list to the collection in one call.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestCategoryDeserializer : JobEntityDeserializer
    {
        #region Constructor

        public TestCategoryDeserializer(Job job) :
            base(job)
        {

        }

        #endregion

        #region Protected Methods

        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            ITestCategoryInternal testCategory = new TestCategory();
            testCategory.ObjectUniqueIdentifier = new Guid((string)jobEntity["ObjectUniqueIdentifier"]);
            testCategory.DisplayName = (string)jobEntity["DisplayName"];
            testCategory.Type = (string)jobEntity["Type"];
            testCategory.SubType = (string)jobEntity["SubType"];
            // Both neighbour links must be present and parse as GUIDs, or the Guid constructor
            // throws.
            testCategory.PreviousObjectUniqueIdentifier = new Guid((string)jobEntity["PreviousObjectUniqueIdentifier"]);
            testCategory.NextObjectUniqueIdentifier = new Guid((string)jobEntity["NextObjectUniqueIdentifier"]);
            // Under version compatibility the five mapped fields are removed from the token,
            // leaving ObjectUniqueIdentifier.
            if (requireVersionCompatibility == true)
            {
                jobEntity.RemoveFields(new[] { "DisplayName", 
                                               "Type", 
                                               "SubType", 
                                               "PreviousObjectUniqueIdentifier", 
                                               "NextObjectUniqueIdentifier"});
            }

            return testCategory;
        }


        protected override ISynchroObject OnDelete(Guid entityId)
        {
            ITestCategory test = Job.TestCategories.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);

            if (test != null)
            {
                Job.TestCategories.DeleteSyncEntities(new List<ITestCategory>() { test });
            }
            // Null when no category carries the identifier.
            return test;
        }


        protected override void OnDelete(List<ISynchroObject> entities, Action<EventArgs<List<ISynchroObject>>> actionOnDelete)
        {
            // Every entity is cast to ITestCategory, so one of any other type throws
            // InvalidCastException. The callback runs with the original list only when
            // DeleteSyncEntities returns true.
            if (Job.TestCategories.DeleteSyncEntities(entities.Cast<ITestCategory>().ToList()))
            {
                actionOnDelete(new EventArgs<List<ISynchroObject>>(entities));
            }
        }


        protected override ISynchroObject Find(Guid entityId)
        {
            return Job.TestCategories.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
        }


        protected override void OnMerge(List<ISynchroObject> entities, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (Job != null)
            {
                // The notification carries the list returned by Merge, not the input list, so
                // subscribers see what the collection reports as merged.
                List<ITestCategory> mergeResult = Job.TestCategories.Merge(entities.Cast<ITestCategory>().ToList());

                NotifyMerge(mergeResult.Cast<ISynchroObject>().ToList(), actionOnMerge);
            }
        }

        protected override Boolean OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            if (Job != null)
            {
                // A direct cast, so an entity that is not an ITestCategory throws instead of
                // returning false.
                return Job.TestCategories.Merge((ITestCategory)entity);
            }

            return false;
        }

        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // Reports the batch tagged with the TestCategory type; without a callback nothing
                // happens.
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, syncObjects, typeof(TestCategory)));
            }
        }

        #endregion
    }
}
