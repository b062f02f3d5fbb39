/*
 * Holds the tests of a job and reconciles them with data received from synchronization. Tests
 * deleted locally go into a separate list so they can still be reported as dirty or deleted. Items
 * loads lazily: the first read pulls the list from DelayLoader, splits off entries flagged
 * IsDeleted and clears the loader. The Merge overloads compare TimeStamp values so the newer copy
 * of a test, its comment or its configuration and attachment files wins. List changes are made
 * under EntityLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal sealed class Tests : JobEntities<ITest>
    {
        /// <summary>
        /// Holds tests removed through Delete: they stay out of RawItems but GetDirtyItems and
        /// GetDeletedItems still return them. MakeListReady replaces this list wholesale when a
        /// delayed load runs.
        /// </summary>
        private List<ITest> m_deletedTests; 
        public Tests()
        {
            m_deletedTests = new List<ITest>();
        }

        /// <summary>
        /// Reading this property runs any pending delayed load first, so callers never see entries
        /// that load flagged as deleted.
        /// </summary>
        public override List<ITest> Items
        {
            get
            {
                lock (EntityLock)
                {
                    MakeListReady();
                    return RawItems;
                }
            }
        }

        /// <summary>
        /// For a job download the received tests are appended without checking for existing
        /// identifiers and are returned unchanged. Any other received type goes through the base
        /// Merge with the job creation date.
        /// </summary>
        public List<ITest> Merge(List<ITest> items, ReceivedObjectType receivedObjectType, DateTime jobCreationDate)
        {
            lock (EntityLock)
            {
                if (receivedObjectType == ReceivedObjectType.JobDownload || receivedObjectType == ReceivedObjectType.JobDownload)
                {
                    RawItems.AddRange(items);
                    return items;
                }

                return Merge(items, jobCreationDate);
            }
        }

        /// <summary>
        /// Each file is matched to its test by TestId, and files for unknown tests are ignored. A
        /// file replaces one with the same identifier only when strictly newer; a new identifier is
        /// added. A test appears in the result once per file that changed it, so two new files for
        /// one test list that test twice.
        /// </summary>
        public List<ITest> Merge(List<ITestConfigurationFile> items)
        {
            lock (EntityLock)
            {
                var updatedTests = new List<ITest>();
                foreach (var testConfigurationFile in items)
                {
                    var test = RawItems.Find(t => t.ObjectUniqueIdentifier == testConfigurationFile.TestId);
                    if (test != null)
                    {
                        var tempTest = (ITestInternal)test;
                        var fileToBeReplaced = tempTest.ConfigurationFiles.Find(c =>
                            c.ObjectUniqueIdentifier == testConfigurationFile.ObjectUniqueIdentifier);
                        if (fileToBeReplaced != null)
                        {
                            if (testConfigurationFile.TimeStamp > fileToBeReplaced.TimeStamp)
                            {
                                // only one file is expected for an object-uniqueIdentifier. Let's replace the existing one
                                tempTest.ConfigurationFiles.Remove(fileToBeReplaced);
                                tempTest.ConfigurationFiles.Add(testConfigurationFile);
                                updatedTests.Add(test);
                            }
                        }
                        else
                        {
                            tempTest.ConfigurationFiles.Add(testConfigurationFile);
                            updatedTests.Add(test);
                        }
                    }
                }
                return updatedTests;
            }
        }

        /// <summary>
        /// This is to SynchoMerge comparison for files data coming from server
        /// </summary>
        public List<ITest> Merge(List<ITestAttachmentFile> items)
        {
            // Applies the same rules as the configuration file merge, this time to
            // AttachmentFiles.
            lock (EntityLock)
            {
                var updatedTests = new List<ITest>();
                foreach (var attachmentFile in items)
                {
                    var test = RawItems.Find(t => t.ObjectUniqueIdentifier == attachmentFile.TestId);
                    if (test != null)
                    {
                        var tempTest = (ITestInternal)test;
                        var fileToBeReplaced = tempTest.AttachmentFiles.Find(c =>
                        {
                            return c.ObjectUniqueIdentifier == attachmentFile.ObjectUniqueIdentifier;
                        });
                        if (fileToBeReplaced != null)
                        {
                            if (attachmentFile.TimeStamp > fileToBeReplaced.TimeStamp)
                            {
                                // only one file is expected for an object-uniqueIdentifier. Let's replace the existing one
                                tempTest.AttachmentFiles.Remove(fileToBeReplaced);
                                tempTest.AttachmentFiles.Add(attachmentFile);
                                updatedTests.Add(test);
                            }
                        }
                        else
                        {
                            tempTest.AttachmentFiles.Add(attachmentFile);
                            updatedTests.Add(test);
                        }
                    }
                }
                return updatedTests;
            }
        }

        /// <summary>
        /// Returns the test when the comment was applied. Returns null when no test matches or the
        /// received comment is not newer; equal timestamps count as not newer, so the existing
        /// comment stays.
        /// </summary>
        public ITest Merge(ITestUserComment testUserComment)
        {
            lock (EntityLock)
            {
                var test = RawItems.Find(t => t.ObjectUniqueIdentifier == testUserComment.TestId);
                if (test != null)
                {
                    var tempTest = (ITestInternal)test;
                    if (test.Comment != null)
                    {
                        if (testUserComment.TimeStamp > test.Comment.TimeStamp)
                        {
                            tempTest.Comment = testUserComment;
                            return test;
                        }
                    }
                    else
                    {
                        tempTest.Comment = testUserComment;
                        return test;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// For a local deletion the tests are tracked as deleted and marked dirty, so the deletion
        /// itself gets synchronized.
        /// </summary>
        public override bool Delete(List<ITest> items)
        {
            return DeleteTests(items, false);
        }

        /// <summary>
        /// For a deletion arriving from synchronization the tests are only taken out of the list
        /// and not tracked as deleted.
        /// </summary>
        public override bool DeleteSyncEntities(List<ITest> items)
        {
            return DeleteTests(items, true);
        }

        /// <summary>
        /// Takes dirty tests from both the live list and the deleted list, so local deletions go
        /// out together with ordinary edits.
        /// </summary>
        public override List<ITest> GetDirtyItems()
        {
            var toNotSync = Items.Where(i => i.State == SyncObjectState.Dirty).ToList();
            toNotSync.AddRange(m_deletedTests.Where(i => i.State == SyncObjectState.Dirty).ToList());
            return toNotSync;
        }

        public override List<ITest> GetDeletedItems()
        {
            return m_deletedTests.ToList();
        }

        /// <summary>
        /// Returns true when the local list changed or when an unknown test matches a local
        /// deletion. Returns false for null input or when nothing newer arrived.
        /// </summary>
        public override bool Merge(ITest syncTest)
        {
            if (syncTest == null)
            {
                return false;
            }

            lock (EntityLock)
            {
                var test = RawItems.FirstOrDefault(t => t.ObjectUniqueIdentifier == syncTest.ObjectUniqueIdentifier);
                if (test != null)
                {
                    // A newer received test replaces the local one, but first gets any local
                    // comment or files that are newer. Example: local test at 10:00 with a comment
                    // at 10:03, received test at 10:05 with a comment at 10:01; the received test
                    // keeps the 10:03 comment.
                    if (syncTest.TimeStamp > test.TimeStamp)
                    {
                        if (test.Comment != null)
                        {
                            if (syncTest.Comment != null)
                            {
                                if (syncTest.Comment.TimeStamp < test.Comment.TimeStamp)
                                {
                                    ((ITestInternal)syncTest).Comment = test.Comment;
                                }
                            }
                            else
                            {
                                ((ITestInternal)syncTest).Comment = test.Comment;
                            }
                        }
                        // Only files present in both copies are compared; a file held only locally
                        // is not carried into the received test.
                        if (test.ConfigurationFiles.Any())
                        {
                            var syncEntity = (ITestInternal)syncTest;
                            foreach (var configurationFile in test.ConfigurationFiles)
                            {
                                var configurationFiles = syncEntity.ConfigurationFiles;
                                var syncConfigurationFile = configurationFiles.Find(i => i.ObjectUniqueIdentifier.Equals(configurationFile.ObjectUniqueIdentifier));
                                if (syncConfigurationFile != null && configurationFile.TimeStamp > syncConfigurationFile.TimeStamp)
                                {
                                    configurationFiles.Remove(syncConfigurationFile);
                                    configurationFiles.Add(configurationFile);
                                }
                            }
                        }
                        if (test.AttachmentFiles.Any())
                        {
                            var syncEntity = (ITestInternal)syncTest;
                            foreach (var attachmentFile in test.AttachmentFiles)
                            {
                                var attachmentFiles = syncEntity.AttachmentFiles;
                                var existingAttachmentFile = attachmentFiles.Find(i => i.ObjectUniqueIdentifier.Equals(attachmentFile.ObjectUniqueIdentifier));
                                if (existingAttachmentFile != null && attachmentFile.TimeStamp > existingAttachmentFile.TimeStamp)
                                {
                                    attachmentFiles.Remove(existingAttachmentFile);
                                    attachmentFiles.Add(attachmentFile);
                                }
                            }
                        }
                        // Removing and then appending moves the test to the end of the list.
                        RawItems.Remove(test);
                        RawItems.Add(syncTest);
                        return true;
                    }

                    // A received test that is not newer can still bring a newer comment, or a
                    // comment where the local test has none.
                    if (syncTest.Comment != null)
                    {
                        if (test.Comment != null)
                        {
                            if (syncTest.Comment.TimeStamp > test.Comment.TimeStamp)
                            {
                                ((ITestInternal)test).Comment = syncTest.Comment;
                                return true;
                            }
                        }
                        else
                        {
                            ((ITestInternal)test).Comment = syncTest.Comment;
                            return true;
                        }
                    }
                }
                else
                {
                    // An unknown test is added unless a local deletion with the same identifier
                    // exists, which keeps a deleted test from coming back; either way the merge
                    // reports true.
                    if (!m_deletedTests.Any(d => d.ObjectUniqueIdentifier == syncTest.ObjectUniqueIdentifier))
                    {
                        RawItems.Add(syncTest);
                    }
                    return true;
                }
                return false;
            }
        }

        private bool DeleteTests(List<ITest> testsForDeletion, bool areSyncEntities)
        {
            // An empty list returns true without taking the lock.
            if (!testsForDeletion.Any())
            {
                return true;
            }

            lock (EntityLock)
            {
                foreach (var testForDeletion in testsForDeletion)
                {
                    // Only tests actually removed from the list are flagged, so passing one twice
                    // does not add it to the deleted list again. The test is then marked deleted
                    // and dirty and stamped with the current UTC time before it joins
                    // m_deletedTests.
                    var removed = RawItems.Remove(testForDeletion);
                    if (removed && !areSyncEntities)
                    {
                        ((ISynchroObjectInternal)testForDeletion).IsDeleted = true;
                        ((ISynchroObjectInternal)testForDeletion).State = SyncObjectState.Dirty;
                        ((ISynchroObjectInternal)testForDeletion).TimeStamp = DateTime.UtcNow;
                        m_deletedTests.Add(testForDeletion);
                    }
                }
            }
            // Returns true whether or not any test was found.
            return true;
        }

        /// <summary>
        /// Runs DelayLoader at most once, because clearing it makes later calls do nothing. Taking
        /// EntityLock again here is fine when called from Items, since the same thread already
        /// holds it and Monitor locks are reentrant.
        /// </summary>
        private void MakeListReady()
        {
            lock (EntityLock)
            {
                if (DelayLoader != null)
                {
                    // first assign to another variable otherwise we are sharing the same reference
                    var rawItems = DelayLoader();

                    // assign deleted tests
                    m_deletedTests = rawItems.FindAll(i => ((ISynchroObjectInternal) i).IsDeleted);

                    // clear deleted from raw item
                    rawItems.RemoveAll(m_deletedTests.Contains);

                    // make it know to outside
                    RawItems = rawItems;
                    DelayLoader = null;
                }
            }
        }
    }
}
