/*
 * Reads test identifiers, with their custom identifiers and links to previous and next
 * identifiers, from JSON job entities and keeps Job.MasterTestIdentifiers in step with received
 * sync data. OnDeserialize fills a TestIdentifier, treating the aggregated identifier, custom
 * identifiers, links and group id as optional. Deletes and merges go through
 * MasterTestIdentifiers; the batch merge reports either the identifiers it added or, when none
 * were added, those whose links were modified by sync deletions. NotifyMerge passes on only
 * non-empty lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;
using Ralsanex.TestFlow.Utility;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestIdentifierDeserializer : JobEntityDeserializer
    {
        public TestIdentifierDeserializer(Job job)
            : base(job)
        {
        }

        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            // Only ObjectUniqueIdentifier is required; a missing or malformed value throws from
            // the Guid constructor.
            var testIdentifier = new TestIdentifier(string.Empty)
                                 {
                                     ObjectUniqueIdentifier =
                                         new Guid((string)jobEntity[Constants.ObjectUniqueIdentifierKey])
                                 };
            JToken o;
            // Each optional read assigns the token to o and null-checks it in one expression; an
            // absent aggregated identifier becomes string.Empty.
            testIdentifier.AggregatedIdentifier = ((((o = jobEntity[Constants.AggregatedIdentifierKey])) == null) ? string.Empty : (string)o);
            if (null != (o = jobEntity[Constants.CustomIdentifiersKey]))
            {
                foreach (var jCustomIdentifier in o.Children())
                {
                    var customIdentifierInfo = new CustomIdentifier(string.Empty);
                    customIdentifierInfo.ObjectUniqueIdentifier =
                        new Guid((string)jCustomIdentifier[Constants.ObjectUniqueIdentifierKey]);
                    customIdentifierInfo.DisplayName = (string)jCustomIdentifier[Constants.DisplayNameKey];
                    customIdentifierInfo.Value = (string)jCustomIdentifier[Constants.ValueKey];
                    // The custom identifier token minus its known keys is kept as text in
                    // VersionInCompatibleFields.
                    if (requireVersionCompatibility)
                    {
                        jCustomIdentifier.RemoveFields(Constants.ObjectUniqueIdentifierKey, Constants.DisplayNameKey,
                            Constants.VersionKey, Constants.ValueKey);
                        customIdentifierInfo.VersionInCompatibleFields = jCustomIdentifier.ToString();
                    }
                    testIdentifier.CustomIdentifiers.Add(customIdentifierInfo);
                }
            }

            // An absent previous or next key becomes Guid.Empty; when present, the value is read
            // again from jobEntity rather than from o, which holds the same token.
            testIdentifier.PreviousObjectUniqueIdentifier = ((((o = jobEntity[Constants.PreviousObjectUniqueIdentifierKey])) == null) ? Guid.Empty : new Guid((string)jobEntity[Constants.PreviousObjectUniqueIdentifierKey]));
            testIdentifier.NextObjectUniqueIdentifier = ((((o = jobEntity[Constants.NextObjectUniqueIdentifierKey])) == null) ? Guid.Empty : new Guid((string)jobEntity[Constants.NextObjectUniqueIdentifierKey]));
            // GroupId is set only when the key is present, so an absent key leaves its default.
            if (jobEntity[Constants.GroupIdKey] != null)
                testIdentifier.GroupId = (string)jobEntity[Constants.GroupIdKey];

            // ObjectUniqueIdentifier is not among the removed keys, so it remains in the token.
            if (requireVersionCompatibility)
            {
                jobEntity.RemoveFields(Constants.AggregatedIdentifierKey, Constants.CustomIdentifiersKey,
                    Constants.PreviousObjectUniqueIdentifierKey, Constants.NextObjectUniqueIdentifierKey, Constants.GroupIdKey);
            }
            return testIdentifier;
        }

        protected override ISynchroObject OnDelete(Guid entityId)
        {
            var deletedTestIdentifier = Job.MasterTestIdentifiers.Items.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
            if (deletedTestIdentifier != null)
            {
                Job.MasterTestIdentifiers.DeleteSyncEntities(new List<ITestIdentifier> { deletedTestIdentifier });
            }
            // Returns the deleted identifier, or null when none has that identifier.
            return deletedTestIdentifier;
        }

        protected override void OnDelete(List<ISynchroObject> entities, Action<EventArgs<List<ISynchroObject>>> actionOnDelete)
        {
            // actionOnDelete runs only when DeleteSyncEntities returns true.
            if (Job.MasterTestIdentifiers.DeleteSyncEntities(entities.Cast<ITestIdentifier>().ToList()))
            {
                actionOnDelete(new EventArgs<List<ISynchroObject>>(entities));
            }
        }

        protected override ISynchroObject Find(Guid entityId)
        {
            var testIdentifier = Job.MasterTestIdentifiers.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);

            return testIdentifier;
        }

        protected override bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            // A null Job gives false without merging; the direct cast throws InvalidCastException
            // for an entity that is not an ITestIdentifier.
            return (Job != null && Job.MasterTestIdentifiers.Merge((ITestIdentifier)entity));
        }

        protected override void OnMerge(List<ISynchroObject> entities, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (Job != null)
            {
                var addedTestIdentifierList = ((TestIdentifiers)Job.MasterTestIdentifiers).Merge(entities.Cast<ITestIdentifier>().ToList(), receivedObjectType);
                // When the batch added nothing, the identifiers whose links were modified by sync
                // deletions are reported instead, and that record is cleared only after
                // NotifyMerge has passed it on.
                if (addedTestIdentifierList.Count == 0)
                {
                    addedTestIdentifierList = ((TestIdentifiers)Job.MasterTestIdentifiers).GetLinkModifiedIdentifiersWhenDeletedBySync();
                    NotifyMerge(addedTestIdentifierList.Cast<ISynchroObject>().ToList(), actionOnMerge);
                    ((TestIdentifiers)Job.MasterTestIdentifiers).CleanLinkModifiedIdentifiersWhenDeletedBySync();
                    return;
                }
                NotifyMerge(addedTestIdentifierList.Cast<ISynchroObject>().ToList(), actionOnMerge);
            }
        }

        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            // Null or empty lists never reach the callback, so a merge that changed nothing raises
            // no event.
            if (actionOnMerge != null && (syncObjects != null && syncObjects.Count > 0))
            {
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, syncObjects, typeof(TestIdentifier)));
            }
        }
    }
}
