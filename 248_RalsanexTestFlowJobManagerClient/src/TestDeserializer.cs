/*
 * Reads a test and its nested configuration files, result files, user comment and attachment files
 * from a JSON job entity, and merges or deletes tests in Job.Tests. Deserializing stamps each
 * nested object with the test's ObjectUniqueIdentifier as TestId and, when version compatibility
 * is required, strips the fields it understood so the remaining JSON text can be kept on the
 * object as VersionInCompatibleFields. Every merge or delete that changes Job.Tests is followed by
 * Job.UpdateSummaryForModifiedTests, so the job summary matches the new set of tests. Merge
 * results are reported through NotifyMerge with the Test type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;
using Ralsanex.TestFlow.Utility;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestDeserializer : JobEntityDeserializer
    {
        public TestDeserializer(Job job)
            : base(job)
        {
        }

        /// <summary>
        /// There is no try/catch here: a missing required key, a bad Guid string or an unknown
        /// verdict name throws to the caller, whereas PredefinedCommentDeserializer returns null in
        /// that case.
        /// </summary>
        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            // ObjectUniqueIdentifier, TestCategory and TestIdentifier are required; each must be a
            // Guid string, or the Guid constructor throws (a missing key gives new Guid(null)).
            var test = new Test(Guid.Empty, Guid.Empty)
                            {
                                ObjectUniqueIdentifier =
                                    new Guid((string)jobEntity[Constants.ObjectUniqueIdentifierKey]) ,
                                TestCategory = new Guid((string) jobEntity[Constants.TestCategoryKey]),
                                TestIdentifier = new Guid((string) jobEntity[Constants.TestIdentifierKey])
                            };

            var configurationFiles = jobEntity[Constants.ConfigurationFilesKey];
            // A missing key or an empty array skips the loop, since HasValues is false for both.
            if (configurationFiles != null && configurationFiles.HasValues)
            {
                
                foreach (var jCFile in configurationFiles.Children())
                {
                    var configurationFile = new TestConfigurationFile();
                    configurationFile.ObjectUniqueIdentifier = new Guid((string) jCFile[Constants.ObjectUniqueIdentifierKey]);
                    configurationFile.FileLogicalName = (string) jCFile[Constants.FileLogicalNameKey];
                    configurationFile.FileName = (string) jCFile[Constants.FileNameKey];
                    configurationFile.FileSize = (long) jCFile[Constants.FileSizeKey];
                    // Each child file points back to its test through TestId, which is why the
                    // test's identifier is read before any children.
                    configurationFile.TestId = test.ObjectUniqueIdentifier;
                    configurationFile.TimeStamp = GetTimeStamp(jCFile[Constants.TimeStampKey]);
                    if (requireVersionCompatibility)
                    {
                        // The child token minus these known keys is serialized into
                        // VersionInCompatibleFields, so fields this code does not read are kept as
                        // text.
                        jCFile.RemoveFields(Constants.ObjectUniqueIdentifierKey, Constants.StateKey, Constants.TimeStampKey,
                            Constants.VersionKey, Constants.FileLogicalNameKey,
                            Constants.FileNameKey, Constants.FileSizeKey);
                        configurationFile.VersionInCompatibleFields = jCFile.ToString();
                    }
                    test.ConfigurationFiles.Add(configurationFile);
                }
            }
            test.ExecutedBy = (string)jobEntity[Constants.ExecutedByKey];
            var results = jobEntity[Constants.ResultsKey];
            if (results != null && results.HasValues)
            {
                foreach (var jResult in results.Children())
                {
                    // Unlike configuration and attachment files, result files are marked Synced
                    // and read their TimeStamp with Value<DateTime>() instead of GetTimeStamp.
                    var result = new ResultFile()
                        {
                            ObjectUniqueIdentifier = new Guid((string)jResult[Constants.ObjectUniqueIdentifierKey]),
                            FileName = (string) jResult[Constants.FileNameKey],
                            TimeStamp = jResult[Constants.TimeStampKey].Value<DateTime>(),
                            State = SyncObjectState.Synced
                        };
                    if (requireVersionCompatibility)
                    {
                        jResult.RemoveFields(Constants.ObjectUniqueIdentifierKey, Constants.StateKey, Constants.TimeStampKey, Constants.VersionKey, Constants.FileNameKey);
                        result.VersionInCompatibleFields = jResult.ToString();
                    }
                    test.Results.Add(result);
                }
            }
            // The comment key holds a single object rather than an array, so at most one
            // TestUserComment is built; the same CommentKey is also read inside that object for
            // the comment text.
            var comments = jobEntity[Constants.CommentKey];
            if (comments != null && comments.HasValues)
            {
                var comment = new TestUserComment
                                        {
                                            ObjectUniqueIdentifier =
                                                new Guid((string) comments[Constants.ObjectUniqueIdentifierKey]),
                                            PredefinedComment = (string) comments[Constants.PredefinedCommentKey],
                                            Comment = (string) comments[Constants.CommentKey],
                                            TimeStamp = GetTimeStamp(comments[Constants.TimeStampKey]),
                                            TestId = test.ObjectUniqueIdentifier,
                                            State = SyncObjectState.Synced,
                                        };
                var addedBy = comments[Constants.AddedByKey];
                if (requireVersionCompatibility)
                {
                    comments.RemoveFields(Constants.ObjectUniqueIdentifierKey, Constants.StateKey, Constants.TimeStampKey,
                        Constants.VersionKey, Constants.PredefinedCommentKey, Constants.CommentKey, Constants.AddedByKey);
                    // AddedBy is read before unknown fields are captured, so it is parsed and kept out
                    // of this text.
                    comment.VersionInCompatibleFields = comments.ToString();
                }
                // AddedBy is attached only when it is a non-empty object; otherwise
                // comment.AddedBy keeps its default.
                if (addedBy != null && addedBy.HasValues)
                {
                    var basicInformation = new UserBasicInformation()
                                               {
                                                   FirstName = (string) addedBy[Constants.FirstNameKey],
                                                   LastName = (string) addedBy[Constants.LastNameKey],
                                                   UserId = (string) addedBy[Constants.UserIdKey]
                                               };
                    comment.AddedBy = basicInformation;
                }
                test.Comment = comment;
            }

            var attachments = jobEntity[Constants.AttachmentFilesKey];
            if (attachments != null && attachments.HasValues)
            {
                foreach (var jAttachment in attachments.Children())
                {
                    var attachmentFile = new TestAttachmentFile();
                    attachmentFile.ObjectUniqueIdentifier = new Guid((string) jAttachment[Constants.ObjectUniqueIdentifierKey]);
                    attachmentFile.FileLogicalName = (string) jAttachment[Constants.FileLogicalNameKey];
                    attachmentFile.FileName = (string) jAttachment[Constants.FileNameKey];
                    attachmentFile.FileSize = (long) jAttachment[Constants.FileSizeKey];
                    attachmentFile.TestId = test.ObjectUniqueIdentifier;
                    attachmentFile.TimeStamp = GetTimeStamp(jAttachment[Constants.TimeStampKey]);
                    if (requireVersionCompatibility)
                    {
                        jAttachment.RemoveFields(Constants.ObjectUniqueIdentifierKey, Constants.StateKey, Constants.TimeStampKey,
                            Constants.VersionKey, Constants.FileLogicalNameKey,
                            Constants.FileNameKey, Constants.FileSizeKey);
                        attachmentFile.VersionInCompatibleFields = jAttachment.ToString();
                    }
                    test.AttachmentFiles.Add(attachmentFile);
                }
            }

            // Enum.Parse throws on a missing or unrecognised verdict name; a missing key passes
            // null and gives ArgumentNullException.
            test.Verdict = (TestVerdict) Enum.Parse(typeof (TestVerdict), (string) jobEntity[Constants.VerdictKey]);
            // AcquisitionTime is required: Value<DateTime>() on a missing key throws.
            test.AcquisitionTime = jobEntity[Constants.AcquisitionTimeKey].Value<DateTime>();

            // IsPartial and IsPostProcessing are optional; when absent the Test keeps its default
            // values.
            if (jobEntity[Constants.IsPartialKey] != null)
            {
                test.IsPartial = (bool)jobEntity[Constants.IsPartialKey];
            }

            if (jobEntity[Constants.IsPostProcessingKey] != null)
            {
                test.IsPostProcessing = (bool)jobEntity[Constants.IsPostProcessingKey];
            }

            // Only top-level keys this method understood are stripped; ObjectUniqueIdentifier,
            // state, timestamp and version are not in this list and remain in the token.
            if (requireVersionCompatibility)
            {
                jobEntity.RemoveFields(Constants.TestCategoryKey, Constants.TestIdentifierKey, Constants.ConfigurationFilesKey,
                    Constants.ExecutedByKey, Constants.ResultsKey, Constants.CommentKey, Constants.AddedByKey,
                    Constants.VerdictKey, Constants.AcquisitionTimeKey, Constants.IsPartialKey, Constants.IsPostProcessingKey);
            }
            return test;
        }

        protected override ISynchroObject OnDelete(Guid entityId)
        {
            // Searches Job.Tests.Items and deletes through the list-based DeleteSyncEntities with
            // a single entry.
            var test = Job.Tests.Items.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
            if (test != null)
            {
                // The summary is recomputed after the test is removed from Job.Tests, as in the
                // list overload.
                Job.Tests.DeleteSyncEntities(new List<ITest> { test });
                Job.UpdateSummaryForModifiedTests();
            }
            // Returns the deleted test, or null when no test has that identifier.
            return test;
        }

        protected override void OnDelete(List<ISynchroObject> entities, Action<EventArgs<List<ISynchroObject>>> actionOnDelete)
        {
            // The summary update and the actionOnDelete callback run only when DeleteSyncEntities
            // returns true.
            if (Job.Tests.DeleteSyncEntities(entities.Cast<ITest>().ToList()))
            {
                Job.UpdateSummaryForModifiedTests();
                actionOnDelete(new EventArgs<List<ISynchroObject>>(entities));
            }
        }

        protected override ISynchroObject Find(Guid entityId)
        {
            var test = Job.Tests.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
            
            return test;
        }

        protected override void OnMerge(List<ISynchroObject> entities, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (Job != null)
            {
                // Casting to the concrete Tests type reaches the batch Merge, which takes the
                // received type and the job creation date and returns the tests it reports as
                // added.
                var addedTestList = ((Tests)Job.Tests).Merge(entities.Cast<ITest>().ToList(), receivedObjectType, Job.CreationDate);
                if (addedTestList.Any())
                {
                    // The summary is recomputed once per batch, and only when something was added.
                    Job.UpdateSummaryForModifiedTests();
                }
                // NotifyMerge runs even for an empty list, so the callback may receive no objects.
                NotifyMerge(addedTestList.Cast<ISynchroObject>().ToList(), actionOnMerge);
            }
        }

        protected override bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            var addedOrModified = false;
            var test = entity as Test;
            if (Job != null && test != null)
            {
                // Single-entity path: Job.Tests.Merge reports whether the test was added or
                // modified, and only then is the summary recomputed.
                addedOrModified = Job.Tests.Merge(test, Job.CreationDate);
                if (addedOrModified)
                {
                    Job.UpdateSummaryForModifiedTests();
                }
            }
            return addedOrModified;
        }

        protected override void NotifyMerge(System.Collections.Generic.List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, syncObjects, typeof(Test)));
            }
        }
    }
}
