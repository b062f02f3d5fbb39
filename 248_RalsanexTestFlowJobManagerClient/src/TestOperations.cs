using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.IO;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Utility.Network;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Job test manager for TF
    /// </summary>
    internal sealed class TestOperations : ITestOperations, ISynchroContext, ISynchroContextAsync, IDisposable
    {
        #region Private fields

        /// <summary>
        /// These are the entity sync states: 0 means saved to the server, and 1 means there are
        /// changes still to be synchronised.
        /// </summary>
        private const int Synced = 0;
        private const int Dirty = 1;
        /// <summary>
        /// Path.ChangeExtension supplies the dot, so the extension is given without one.
        /// </summary>
        private const string JSON_FILE_EXTENSION = "json";    
        private readonly object m_syncLock = new object();
        private readonly object m_resultFileLock = new object();
        private readonly IConstraintContainer m_constraintContainer;
        private readonly IJobFileCopyUtility m_jobFileCopyUtility;
        private readonly ILocalPersistencyOptions m_localPersistencyOptions;
        private readonly ITFSOperations m_createTFSOperations;
        private readonly ITFSCommunicationOptions m_tfsCommunicationOptions;
        private readonly UserManagement m_userManagement;
        private readonly Guid m_testId;
        private readonly Job m_job;
        private bool m_isSynchronizationInBlock;
        private bool m_disposedValue;
        /// <summary>
        /// This handle is shared by the single and bulk uploads. Starting a new upload replaces it,
        /// and Dispose sets whichever handle is current.
        /// </summary>
        private EventWaitHandle m_resultUploadWaitHandle;
        private EventWaitHandle m_resultDownloadWaitHandle;

        #endregion Private fields

        #region Constructor

        /// <summary>
        /// Constructs a TestOperations object based on the Test level operations.
        /// </summary>
        /// <param name="testId">Unique Identifier of the test.</param>
        /// <param name="synchro">Synchro object.</param>
        /// <param name="constraintContainer">Container for constraints.</param>
        /// <param name="userManagement">User management.</param>
        /// <param name="jobFileCopyUtility">CopyUtility for config file.</param>
        /// <param name="localPersistencyOptions">Local persistency options.</param>
        /// <param name="operations">Instance of the File exchange operations.</param>
        /// <param name="tfsCommunicationOptions">Communication options.</param>
        public TestOperations(
            Guid testId,
            ISynchroInternal synchro,
            IConstraintContainer constraintContainer,
            UserManagement userManagement,
            IJobFileCopyUtility jobFileCopyUtility,
            ILocalPersistencyOptions localPersistencyOptions,
            ITFSOperations operations,
            ITFSCommunicationOptions tfsCommunicationOptions)
        {
            m_testId = testId;
            Synchro = synchro;
            // Synchro must not be null, because its Job is read here. The later null checks on
            // Synchro never prevent this dereference.
            m_job = (Job)Synchro.Job;
            m_constraintContainer = constraintContainer;
            m_jobFileCopyUtility = jobFileCopyUtility;
            m_localPersistencyOptions = localPersistencyOptions;
            m_createTFSOperations = operations;
            m_tfsCommunicationOptions = tfsCommunicationOptions;
            m_userManagement = userManagement;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the synchro object for test
        /// </summary>
        internal ISynchroInternal Synchro { get; private set; }

        /// <summary>
        /// Gets the test
        /// </summary>
        public ITest Test
        {
            get
            {
                return GetTest();
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// AddConfiguration
        /// </summary>
        /// <param name="configurationFile"> configuration File </param>
        /// <returns> true on successful operation </returns>
        public bool AddConfiguration(ITestConfigurationFile configurationFile)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = (ITest)GetTest();
                // Duplicates are rejected by id here, and by bare file name below. Two
                // configurations with the same name from different folders are therefore refused.
                if (GetConfigAttachmentFile(configurationFile.ObjectUniqueIdentifier) != null)
                {
                    throw new DuplicateEntityException("Configuration file already exists.");
                }

                var sourceFilePath = configurationFile.FileName;
                var fileName = Path.GetFileName(configurationFile.FileName);
                if ((from config in test.ConfigurationFiles
                     where config.FileName == fileName
                     select config).FirstOrDefault() != null)
                {
                    throw new DuplicateEntityException("Configuration file already exists");
                }

                var configFile = configurationFile as ITestConfigurationFileInternal;
                // Only the bare file name is stored on the entity. sourceFilePath keeps the full
                // path for the copy below.
                configFile.FileName = fileName;
                configFile.TestId = m_testId;

                var testInternal = test as ITestInternal;
                testInternal.ConfigurationFiles.Add(configurationFile);
                // Inside a synchronization block the save is skipped. EndSynchronization then
                // saves the whole test once instead.
                if (Synchro != null && !m_isSynchronizationInBlock)
                {
                    Synchro.SaveEntity(configurationFile);
                }

                if (Synchro != null && m_localPersistencyOptions != null)
                {
                    // Configuration files are copied to <local store>\<job id>\Configurations. The
                    // copy uses the full source path kept before FileName was reduced to the bare
                    // name.
                    var targetPath = Path.Combine(Path.Combine(this.GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString()), "Configurations");
                    if (m_jobFileCopyUtility != null)
                    {
                        m_jobFileCopyUtility.CopyConfigFile(configurationFile, sourceFilePath, targetPath);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// DeleteConfiguration
        /// </summary>
        /// <param name="testAttachmentId"> constraint executor </param>
        /// <returns> true on successful operation </returns>
        public bool DeleteConfiguration(Guid testAttachmentId)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = GetTest();
                this.IfNullThrowException(testAttachmentId, "Provided Configure id is empty.");
                var configFile = test.ConfigurationFiles.FirstOrDefault(x => x.ObjectUniqueIdentifier == testAttachmentId);
                this.IfNullThrowException(configFile, "The configuration file for given id is not found.");
                if (Synchro != null)
                {
                    var result = Synchro.DeleteJobEntity(configFile);
                    // When the sync service does not publish the delete to the server, the file
                    // stays in the test's list, but the method still returns true.
                    if (result.PublishToServer == false)
                    {
                        return true;
                    }
                    else
                    {
                        var testInternal = test as ITestInternal;
                        testInternal.ConfigurationFiles.Remove(configFile);
                    }
                }
                else
                {
                    var testInternal = test as ITestInternal;
                    testInternal.ConfigurationFiles.Remove(configFile);
                }
            }
            return true;
        }

        /// <summary>
        /// Add Test Result file in test
        /// </summary>
        /// <param name="testResult">Test Result File</param>
        /// <param name="resultFileUploadCompletedAction">action on Result file upload completion</param>
        /// <returns> true on successful operation </returns>
        public bool AddResult(IResultFile testResult, Action<ResultFileUploadEventArgs> resultFileUploadCompletedAction)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = GetTest();
                if ((from x in test.Results
                     where x.ObjectUniqueIdentifier == testResult.ObjectUniqueIdentifier
                     select x).FirstOrDefault() != null)
                {
                    throw new DuplicateEntityException("Result file already exists.");
                }

                var fileName = Path.GetFileName(testResult.FileName);
                // The file is copied into the job's results folder before its stored FileName is
                // cut down to the bare name. The copy still needs the original full path.
                CommonUtils.CopyFileToTestResultsFolder(fileName, GetLocalPersistencyPath(), testResult.FileName, Synchro.Job.ObjectUniqueIdentifier.ToString());
                // An empty path means the result file could not be located in the results folder.
                // In that case the method returns false without changing the test or uploading.
                var resultFilePath = CommonUtils.GetTestResultFilePath(testResult.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
                if (string.IsNullOrEmpty(resultFilePath))
                {
                    return false;
                }

                ((IResultFileInternal)testResult).FileName = fileName;

                // Upload is attempted only while online. Offline, the result is only recorded
                // locally, with its state left unchanged.
                if (NetworkAvailabilityHandler.Instance.IsOnline)
                {
                    // This overload waits for the upload callback before the result is attached to
                    // the test. The result's state has therefore already been set to Synced or
                    // Dirty by then.
                    UploadResult(testResult, resultFileUploadCompletedAction, resultFilePath);
                }

                // A test keeps at most one result file. Any previous result is dropped before the
                // new one is added, so re-adding replaces the result.
                if (test.Results.Any())
                {
                    ((ITestInternal)test).Results.Clear();
                }
                
                ((ITestInternal)test).Results.Add(testResult);
            }

            return true;
        }

        /// <summary>
        /// Add Test Result file in test
        /// </summary>
        /// <param name="testResult">Test Result File</param>
        /// <returns> true on successful operation </returns>
        public bool AddResult(IResultFile testResult)
        {
            ITest test;
            lock (m_job.Tests.EntityLock)
            {
                test = GetTest();
                if (test == null)
                {
                    return false;
                }

                // In this overload, the duplicate check and the replacement of the result also run
                // under the EntityLock.
                if ((from x in test.Results
                     where x.ObjectUniqueIdentifier == testResult.ObjectUniqueIdentifier
                     select x).FirstOrDefault() != null)
                {
                    throw new DuplicateEntityException("Result file already exists.");
                }

                var fileName = Path.GetFileName(testResult.FileName);
                CommonUtils.CopyFileToTestResultsFolder(fileName, GetLocalPersistencyPath(), testResult.FileName, Synchro.Job.ObjectUniqueIdentifier.ToString());
                var resultFilePath = CommonUtils.GetTestResultFilePath(testResult.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
                if (string.IsNullOrEmpty(resultFilePath))
                {
                    return false;
                }

                ((IResultFileInternal)testResult).FileName = fileName;

                if (NetworkAvailabilityHandler.Instance.IsOnline)
                {
                    // This overload starts the upload without a completion callback and does not wait
                    // for it.
                    UploadResult(testResult, resultFilePath);
                }

                // The one-result-per-test rule applies here too. The previous entry is removed before
                // the new one is added.
                if (test.Results.Any())
                {
                    ((ITestInternal)test).Results.Clear();
                }

                ((ITestInternal)test).Results.Add(testResult);
            }

            return true;
        }

        /// <summary>
        /// Download Test Result file from test
        /// </summary>
        /// <param name="testResult"> Test Result File </param>
        /// <param name="resultFileDownloadCompleteAction">Action on result file download completion</param>
        /// <returns> true on successful operation </returns>
        public bool DownloadResult(IResultFile testResult, Action<ResultFileDownloadEventArgs> resultFileDownloadCompleteAction)
        {
            // Without local persistency options there is no local store to download into, so
            // nothing is requested.
            if (m_localPersistencyOptions == null)
            {
                return false;
            }

            lock (m_job.Tests.EntityLock)
            {
                var test = GetTest();
                // This ensures the results folder exists before a path in it is resolved for the
                // download.
                CommonUtils.CreateTestResultFolder(GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
                var resultFilePath = CommonUtils.GetTestResultFilePath(testResult.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
                if (string.IsNullOrEmpty(resultFilePath))
                {
                    return false;
                }

                var communicationInput = new TFSCommunicationInput
                {
                    TestId = test.ObjectUniqueIdentifier,
                    JobId = Synchro.Job.ObjectUniqueIdentifier,
                    File = testResult,
                    FilePath = resultFilePath,
                    JsonFilePath = GetJsonFilePath(resultFilePath), 
                    ServerList = m_tfsCommunicationOptions.ServerList
                };

                Action<List<FileDownloadEventArgs>> fileDownloadComplete = fileDownloadEventArgs =>
                {
                    // Only the first entry of the callback arguments is passed on, because this
                    // download requests a single file.
                    var downloadArgs = new ResultFileDownloadEventArgs(this.Synchro.Job.ObjectUniqueIdentifier, fileDownloadEventArgs.FirstOrDefault());

                    if (resultFileDownloadCompleteAction != null)
                    {
                        resultFileDownloadCompleteAction(downloadArgs);
                    }
                };

                var token = string.Empty;
                if (m_userManagement != null && m_userManagement.CurrentUser != null)
                {
                    token = m_userManagement.CurrentUser.IAMToken;
                }

                m_createTFSOperations.Download(communicationInput, fileDownloadComplete, token);
                return true;
            }
        }

        /// <summary>
        /// Download Test Result file from test
        /// </summary>
        /// <param name="testResult"> Test Result File </param>
        /// <returns> true on successful operation </returns>
        public bool DownloadResult(IResultFile testResult)
        {
            if (m_localPersistencyOptions == null)
            {
                return false;
            }

            ITest test;
            lock (m_job.Tests.EntityLock)
            {
                test = (Test)GetTest();
                if (test == null)
                {
                    return false;
                }
            }

            CommonUtils.CreateTestResultFolder(GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
            var resultFilePath = CommonUtils.GetTestResultFilePath(testResult.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
            if (string.IsNullOrEmpty(resultFilePath))
            {
                return false;
            }

            var communicationInput = new TFSCommunicationInput
            {
                TestId = test.ObjectUniqueIdentifier,
                JobId = Synchro.Job.ObjectUniqueIdentifier,
                File = testResult,
                FilePath = resultFilePath,
                ServerList = m_tfsCommunicationOptions.ServerList
            };

            var token = string.Empty;
            if (m_userManagement != null && m_userManagement.CurrentUser != null)
            {
                token = m_userManagement.CurrentUser.IAMToken;
            }

            m_createTFSOperations.Download<IResultFile>(communicationInput, token);
            return true;
        }

        /// <summary>
        /// Delete Test Result file from test
        /// </summary>
        /// <param name="testResultId"> Test Result File Id </param>
        /// <returns> true on successful operation </returns>
        public bool DeleteResult(Guid testResultId)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = GetTest();
                IfNullThrowException(testResultId, "Result file id is empty.");
                var testResult = GetResultFromCurrentTest(testResultId);
                this.IfNullThrowException(testResult, "Result file for given id is not found.");
                var isExecuted = ((ITestInternal)test).Results.Remove(testResult);
                // Removing a result saves the whole test. Within a synchronization block, the save
                // is left to EndSynchronization.
                DoSyncRelatedActivity((Test)test);
                return isExecuted;
            }
        }

        /// <summary>
        /// Update verdict of multiple test
        /// </summary>
        /// <param name="testInfoList"> test info list </param>
        /// <returns> true on successful operation </returns>
        public bool UpdateBulkTestVerdict(List<ITestInfo> testInfoList)
        {
            lock (m_job.Tests.EntityLock)
            {
                foreach (var test in m_job.Tests.Items)
                {
                    // Tests not found in testInfoList are left unchanged. Ids in the list that
                    // match no test of the job are ignored.
                    var valid = testInfoList.Find(x => x.TestId == test.ObjectUniqueIdentifier);
                    if (valid != null)
                    {
                        ((Test)test).Verdict = valid.Verdict;
                        ((Test)test).IsPostProcessing = valid.IsPostProcessing;
                        ((Test)test).AcquisitionTime = DateTime.UtcNow;

                        if (m_userManagement != null && m_userManagement.CurrentUser != null)
                        {
                            ((Test)test).ExecutedBy = m_userManagement.CurrentUser.UserId;
                        }

                        ((IJobInternal)Synchro.Job).UpdateSummaryForModifiedTests();
                        // This runs once for every matched test in the list. The general-property
                        // check and the summary update repeat per test, not once per call.
                        this.UpdateGeneralPropertiesValueOnTestExecution();
                        ((Test)test).TimeStamp = DateTime.UtcNow;
                        ((Test)test).State = Dirty;
                    }
                }

                if (Synchro != null)
                {
                    var tests = ((Tests)m_job.Tests).Items;
                    // The whole test collection is saved, including tests that were not in
                    // testInfoList.
                    Synchro.SaveEntity(tests);
                }

                return true;
            }
        }

        /// <summary>
        /// Updates test verdict for the test
        /// </summary>
        /// <param name="testVerdict"> test verdict </param>
        /// <returns> true on successful operation </returns>
        public bool UpdateTestVerdict(TestVerdict testVerdict)
        {
            return this.UpdateTest(testVerdict, false, false);
        }

        /// <summary>
        /// Updates test verdict for the test
        /// </summary>
        /// <param name="testVerdict"> test verdict </param>
        /// <param name="isPartial"> Whether execution was partial or not </param>
        /// <param name="isPostProcessing"> Result is post simulation result </param>
        /// <returns> true on successful operation </returns>
        public bool UpdateTestVerdict(TestVerdict testVerdict, bool isPartial, bool isPostProcessing)
        {
            return this.UpdateTest(testVerdict, isPartial, isPostProcessing);
        }

        /// <summary>
        /// Add User Comments
        /// </summary>
        /// <param name="userComment"> User Comment </param>
        /// <returns> true on successful operation </returns>
        public bool AddUserComments(ITestUserComment userComment)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = (Test)GetTest();
                // A test holds a single comment. Use UpdateUserComments or DeleteUserComments once
                // one exists.
                if ((TestUserComment)test.Comment != null)
                {
                    throw new DuplicateEntityException("User comment is already present.");
                }

                var comment = (TestUserComment)userComment;
                if (m_userManagement != null && m_userManagement.CurrentUser != null)
                {
                    // CurrentUser is checked for null here, as in the verdict and token code.
                    comment.AddedBy = m_userManagement.CurrentUser.GetUserBasicInfo();
                }

                comment.TestId = test.ObjectUniqueIdentifier;
                test.Comment = userComment;
                // Inside a synchronization block, saving the comment is left to
                // EndSynchronization.
                if (Synchro != null && !m_isSynchronizationInBlock)
                {
                    Synchro.SaveEntity(userComment);
                }

                return true;
            }
        }

        /// <summary>
        /// Update User Comment
        /// </summary>
        /// <param name="userCommentId"> User Comment id </param>
        /// <param name="comment"> Comment </param>
        /// <returns> true on successful operation </returns>
        public bool UpdateUserComments(Guid userCommentId, string comment)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = (Test)GetTest();
                // The id is only checked for being non-empty. The comment changed is always the
                // test's single comment, whatever id is passed.
                IfNullThrowException(userCommentId, "User comment id is empty.");
                var userComment = (TestUserComment)test.Comment;
                this.IfNullThrowException(userComment, "User comment for given id is not found.");
                if (userComment != null)
                {
                    userComment.Comment = comment;
                    userComment.TimeStamp = DateTime.UtcNow;
                    userComment.State = Dirty;

                    if (m_userManagement != null && m_userManagement.CurrentUser != null)
                    {
                        userComment.AddedBy = m_userManagement.CurrentUser.GetUserBasicInfo();
                    }

                    if (Synchro != null && !m_isSynchronizationInBlock)
                    {
                        Synchro.SaveEntity(userComment);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Update User Comment
        /// </summary>
        /// <param name="userCommentId"> User Comment id </param>
        /// <param name="userComment"> User comment </param>
        /// <param name="predefinedComment"> Predefined comment </param>
        /// <returns> true on successful operation </returns>
        public bool UpdateUserComments(Guid userCommentId, string userComment, string predefinedComment)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = (Test)GetTest();
                IfNullThrowException(userCommentId, "User comment id is empty.");
                var comment = (TestUserComment)test.Comment;
                this.IfNullThrowException(comment, "User comment for given id is not found.");
                if (comment != null)
                {
                    comment.Comment = userComment;
                    comment.PredefinedComment = predefinedComment;
                    comment.TimeStamp = DateTime.UtcNow;
                    comment.State = Dirty;

                    if (m_userManagement != null && m_userManagement.CurrentUser != null)
                    {
                        comment.AddedBy = m_userManagement.CurrentUser.GetUserBasicInfo();
                    }

                    if (Synchro != null && !m_isSynchronizationInBlock)
                    {
                        Synchro.SaveEntity(comment);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Delete user Comment
        /// </summary>
        /// <param name="userCommentId"> User Comment id </param>
        /// <returns> true on successful operation </returns>
        public bool DeleteUserComments(Guid userCommentId)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = (Test)GetTest();
                IfNullThrowException(userCommentId, "User comment id is empty.");
                var userComment = (TestUserComment)test.Comment;
                this.IfNullThrowException(userComment, "User comment for given id is not found.");
                if (userComment != null)
                {
                    // Deleting a comment blanks its texts and marks it Dirty. The comment object
                    // stays on the test, so AddUserComments will still report it as present.
                    userComment.Comment = string.Empty;
                    userComment.PredefinedComment = string.Empty;
                    userComment.TimeStamp = DateTime.UtcNow;
                    userComment.State = Dirty;

                    if (m_userManagement != null && m_userManagement.CurrentUser != null)
                    {
                        userComment.AddedBy = m_userManagement.CurrentUser.GetUserBasicInfo();
                    }

                    if (Synchro != null && !m_isSynchronizationInBlock)
                    {
                        Synchro.SaveEntity(userComment);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Signals the beginning of synchronization block
        /// </summary>
        /// <returns>true if we were able to acquire lock</returns>
        public bool BeginSynchronization()
        {
            // This returns false when a block is already open, so blocks do not nest. The sync and
            // async variants share one flag, so either kind blocks the other.
            lock (m_syncLock)
            {
                if (m_isSynchronizationInBlock == false)
                {
                    m_isSynchronizationInBlock = true;
                    return m_isSynchronizationInBlock;
                }
            }

            return false;
        }

        /// <summary>
        /// Signals the end of synchronization block
        /// </summary>
        public void EndSynchronization()
        {
            var test = (Test)GetTest();
            // The flag must be cleared first, because DoSyncRelatedActivity returns at once while
            // a block is open. The test would then not be saved.
            m_isSynchronizationInBlock = false;
            DoSyncRelatedActivity(test);
        }

        /// <summary>
        /// Signals the beginning of synchronization block
        /// </summary>
        /// <returns>true if we were able to acquire lock</returns>
        public bool BeginAsyncSynchronization()
        {
            lock (m_syncLock)
            {
                if (!m_isSynchronizationInBlock)
                {
                    m_isSynchronizationInBlock = true;
                    return m_isSynchronizationInBlock;
                }
            }

            return false;
        }

        /// <summary>
        /// Signals the end of synchronization block
        /// </summary>
        public void EndAsyncSynchronization()
        {
            var test = (Test)GetTest();
            // The flag is cleared before the async save for the same reason as in
            // EndSynchronization.
            m_isSynchronizationInBlock = false;
            DoSyncRelatedActivityAsync(test);
        }

        /// <summary>
        /// Save the location the object (to avoid more locking)
        /// </summary>
        /// <param name="test">The test to be saved.</param>
        private void DoSyncRelatedActivityAsync(Test test)
        {
            // do not sync while in block.
            if (m_isSynchronizationInBlock)
            {
                return;
            }

            // m_syncLock serialises the timestamp, the state change and the save, independently of
            // the tests' EntityLock.
            lock (m_syncLock)
            {
                test.TimeStamp = DateTime.UtcNow;
                test.State = Dirty;
                if (Synchro != null)
                {
                    Synchro.SaveEntityAsync(test);
                }
            }
        }

        /// <summary>
        /// Thread safe Release and cleanup task here. Use Dispose.
        /// </summary>
        /// <param name="disposing">Indicates whether this is called as part of Dispose.</param>
        private void Dispose(bool disposing)
        {
            if (!this.m_disposedValue)
            {
                m_disposedValue = true;
                if (m_resultUploadWaitHandle != null)
                {
                    // Setting the upload handle here wakes a thread blocked in UploadResult or
                    // UploadResultFile when this object is disposed.
                    m_resultUploadWaitHandle.Set();
                }
            }
        }

        /// <summary>
        /// Implementation of Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Method to upload result file using tfs utility
        /// </summary>
        /// <param name="testResult">The test result file</param>
        /// <param name="resultFileUploadCompletedAction">completed action for single file upload</param>
        /// <param name="resultFilePath">The file path</param>
        private void UploadResult(IResultFile testResult, Action<ResultFileUploadEventArgs> resultFileUploadCompletedAction, string resultFilePath)
        {
            lock (m_job.Tests.EntityLock)
            {
                EventWaitHandle resultUploadWaitHandle = null;
                Exception uploadError = null;
                try
                {
                    var test = (Test)GetTest();
                    if (m_tfsCommunicationOptions != null)
                    {
                        var communicationInput = new TFSCommunicationInput
                        {
                            TestId = test.ObjectUniqueIdentifier,
                            JobId = Synchro.Job.ObjectUniqueIdentifier,
                            File = testResult,
                            FilePath = resultFilePath,
                            ServerList = m_tfsCommunicationOptions.ServerList
                        };

                        resultUploadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                        m_resultUploadWaitHandle = resultUploadWaitHandle;

                        Action<List<FileUploadEventArgs>> fileUploadComplete = fileUploadEventArgs =>
                        {
                            lock (m_resultFileLock)
                            {
                                try
                                {
                                    // The upload arguments are matched to this result by file
                                    // name. The state is set whenever a match was found.
                                    var uploadEventArgs = fileUploadEventArgs.FirstOrDefault(x => x.File.FileName.Equals(testResult.FileName));
                                    if (uploadEventArgs != null)
                                    {
                                        if (resultFileUploadCompletedAction != null)
                                        {
                                            var uploadArgs = new ResultFileUploadEventArgs(this.Synchro.Job.ObjectUniqueIdentifier, uploadEventArgs);
                                            resultFileUploadCompletedAction(uploadArgs);
                                        }

                                        ((ResultFile)testResult).State = (byte)(uploadEventArgs.IsFileUploaded ? Synced : Dirty);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    uploadError = ex;
                                }
                                finally
                                {
                                    resultUploadWaitHandle.Set();
                                }
                            }
                        };

                        var token = string.Empty;
                        if (m_userManagement != null && m_userManagement.CurrentUser != null)
                        {
                            token = m_userManagement.CurrentUser.IAMToken;
                        }

                        m_createTFSOperations.Upload(communicationInput, fileUploadComplete, token);
                        // This blocks the calling thread, while it still holds the tests'
                        // EntityLock, until the upload callback sets the handle. The callback
                        // takes only m_resultFileLock, and its finally block always calls Set,
                        // even when the completion action throws. Such an error is raised here.
                        resultUploadWaitHandle.WaitOne();
                        if (uploadError != null)
                        {
                            throw new InvalidOperationException("Result file upload completion failed.", uploadError);
                        }
                    }
                }
                finally
                {
                    if (resultUploadWaitHandle != null)
                    {
                        // This sets this call's handle again after the wait, or after an exception
                        // before it, and the auto-reset handle is left signalled.
                        resultUploadWaitHandle.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Method to download a list of result files
        /// </summary>
        /// <param name="testInfoList">list of tests </param>
        /// <param name="resultFileDownloadCompletedAction">completed action for bulk file download</param>
        /// <param name="isTokenRefreshRequired">Is token refresh required to be performed</param>
        public void DownloadResultFile(IEnumerable<ITest> testInfoList, Action<BulkResultFileDownloadEventArgs> resultFileDownloadCompletedAction, bool isTokenRefreshRequired)
        {
            if (testInfoList.Any())
            {
                var fileCollection = new List<ITFSCommunicationInput>();
                m_resultDownloadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

                CommonUtils.CreateTestResultFolder(GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
                foreach (var test in testInfoList)
                {
                    var resultFileDetails = test.Results.FirstOrDefault();

                    if (resultFileDetails != null && !string.IsNullOrEmpty(resultFileDetails.FileName))
                    {
                        var resultFilePath = CommonUtils.GetTestResultFilePath(resultFileDetails.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());

                        var fileInputMap = new TFSCommunicationInput
                        {
                            File = resultFileDetails,
                            ServerList = m_tfsCommunicationOptions.ServerList,
                            FilePath = resultFilePath,
                            JsonFilePath = GetJsonFilePath(resultFilePath),
                            JobId = this.m_job.ObjectUniqueIdentifier,
                            TestId = test.ObjectUniqueIdentifier
                        };

                        fileCollection.Add(fileInputMap);
                    }

                    // Disposal stops collecting further files, but the files already collected are
                    // still requested.
                    if (this.m_disposedValue)
                    {
                        break;
                    }
                }

                // count accumulates across callback calls. The wait handle is set once the calls
                // together report as many entries as files were requested.
                int count = 0;
                Action<List<FileDownloadEventArgs>> fileDownloadComplete = filedownloadEventArgs =>
                {
                    lock (m_resultFileLock)
                    {
                        try
                        {
                            if (filedownloadEventArgs != null && filedownloadEventArgs.Any())
                            {
                                count = count + filedownloadEventArgs.Count;
                                if (resultFileDownloadCompletedAction != null)
                                {
                                    var downloadArgs = new BulkResultFileDownloadEventArgs(this.Synchro.Job.ObjectUniqueIdentifier, filedownloadEventArgs);
                                    resultFileDownloadCompletedAction(downloadArgs);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // fileCollection holds only the tests that have a result file.
                            if (count >= fileCollection.Count)
                            {
                                m_resultDownloadWaitHandle.Set();
                            }
                        }
                    }
                };

                var token = string.Empty;
                if (m_userManagement != null && m_userManagement.CurrentUser != null)
                {
                    token = m_userManagement.CurrentUser.IAMToken;
                }

                // With token refresh, the download is given the user authentication object instead
                // of the current IAM token string.
                if (!isTokenRefreshRequired)
                {
                    m_createTFSOperations.Download(fileCollection, fileDownloadComplete, token);
                }
                else
                {
                    m_createTFSOperations.Download(fileCollection, fileDownloadComplete, m_userManagement.UserRoleValidators.UserAuthentication);
                }    

                // This blocks until the download callback sets the handle. Only that callback and
                // Dispose's handling of the upload handle can release waiters, and Dispose does
                // not touch this download handle. With no file to request, no callback comes.
                if (fileCollection.Any())
                {
                    m_resultDownloadWaitHandle.WaitOne();
                }
            }
        }

        /// <summary>
        /// Method to upload a list of result files
        /// </summary>
        /// <param name="testInfoList">list of test info </param>
        /// <param name="resultFileUploadCompletedAction">completed action for bulk file upload</param>
        public void UploadResultFile(List<ITestInfo> testInfoList, Action<BulkResultFileUploadEventArgs> resultFileUploadCompletedAction)
        {
            if (testInfoList.Any())
            {
                var fileCollection = new List<ITFSCommunicationInput>();
                var resultUploadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                m_resultUploadWaitHandle = resultUploadWaitHandle;

                foreach (var testInfo in testInfoList)
                {
                    var fileDetails = testInfo.ResultFile.FirstOrDefault();
                    if (fileDetails != null)
                    {
                        var fileName = Path.GetFileName(fileDetails.FileName);
                        // The file is first copied into the job's results folder. FileName is then
                        // reduced to the bare name, which GetTestResultFilePath uses below.
                        CommonUtils.CopyFileToTestResultsFolder(fileName, this.GetLocalPersistencyPath(), fileDetails.FileName, this.Synchro.Job.ObjectUniqueIdentifier.ToString());
                        ((IResultFileInternal)fileDetails).FileName = fileName;
                    }

                    if (fileDetails != null && !string.IsNullOrEmpty(fileDetails.FileName))
                    {
                        var resultFilePath = CommonUtils.GetTestResultFilePath(fileDetails.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
                        var fileInputMap = new TFSCommunicationInput
                        {
                            File = fileDetails,
                            ServerList = m_tfsCommunicationOptions.ServerList,
                            FilePath = resultFilePath,
                            JsonFilePath = GetJsonFilePathIfExists(resultFilePath),
                            JobId = this.m_job.ObjectUniqueIdentifier,
                            TestId = testInfo.TestId
                        };

                        fileCollection.Add(fileInputMap);
                    }

                    // After disposal, no more files are collected. Those already gathered are
                    // still uploaded and awaited.
                    if (this.m_disposedValue)
                    {
                        break;
                    }
                }

                // As in the download callback, the count accumulates across calls. The handle is
                // set once the calls together carry as many upload entries as files were sent.
                int count = 0;
                Exception uploadError = null;
                Action<List<FileUploadEventArgs>> fileUploadComplete = fileUploadEventArgs =>
                {
                    lock (m_resultFileLock)
                    {
                        try
                        {
                            if (fileUploadEventArgs != null && fileUploadEventArgs.Any())
                            {
                                count = count + fileUploadEventArgs.Count;
                                var uploadArgs = new BulkResultFileUploadEventArgs(this.Synchro.Job.ObjectUniqueIdentifier, fileUploadEventArgs);
                                this.SetResultFileState(testInfoList, uploadArgs);
                                if (resultFileUploadCompletedAction != null)
                                {
                                    resultFileUploadCompletedAction(uploadArgs);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (uploadError == null)
                            {
                                uploadError = ex;
                            }
                        }
                        finally 
                        {
                            if (count >= fileCollection.Count)
                            {
                                resultUploadWaitHandle.Set();
                            }
                        }
                    }
                };

                var token = string.Empty;
                if (m_userManagement != null && m_userManagement.CurrentUser != null)
                {
                    token = m_userManagement.CurrentUser.IAMToken;
                }

                m_createTFSOperations.Upload(fileCollection, fileUploadComplete, token);
                // With no file to send, no callback comes.
                if (fileCollection.Any())
                {
                    resultUploadWaitHandle.WaitOne();
                }

                if (uploadError != null)
                {
                    throw new InvalidOperationException("Result file upload completion failed.", uploadError);
                }
            }
        }

        /// <summary>
        /// Method to set state of result file. 
        /// </summary>
        /// <param name="testInfoList">test info list</param>
        /// <param name="resultFileUploadEventArgs">bulk file event args</param>
        private void SetResultFileState(List<ITestInfo> testInfoList, BulkResultFileUploadEventArgs resultFileUploadEventArgs)
        {
            foreach (var testInfo in testInfoList)
            {
                var test = m_job.Tests.Items.FirstOrDefault(x => x.ObjectUniqueIdentifier == testInfo.TestId);
                // A missing test leaves these arguments null, and that entry is skipped.
                var fileUploadEventArgs = resultFileUploadEventArgs.FileUploadEventArgs.Find(x => test != null && x.TestId == test.ObjectUniqueIdentifier);
                var testInternal = test as ITestInternal;
                if (testInternal != null && fileUploadEventArgs != null)
                {
                    // The test's results are replaced by the result from testInfo.
                    testInternal.Results.Clear();
                    IResultFile resultFile = testInfo.ResultFile.FirstOrDefault();

                    // mark it as no longer 'dirty'
                    if (resultFile != null && fileUploadEventArgs.IsFileUploaded)
                    {
                        var internalResultFile = resultFile as IResultFileInternal;
                        internalResultFile.State = Synced;
                    }

                    // The test is marked Dirty even when the upload failed. Only the result file's
                    // own state records the outcome.
                    testInternal.State = Dirty;
                    testInternal.TimeStamp = DateTime.UtcNow;
                    testInternal.Results.Add(resultFile);
                }
            }

            // save entity communicates the changes that has been made on the client side to synchronization agent which further updates the state
            // to the file shares and the server
            if (Synchro != null)
            {
                var tempTests = ((Tests)m_job.Tests).Items;
                // All of the job's tests are saved in one call after the loop, not only the ones
                // just uploaded.
                Synchro.SaveEntity(tempTests);
            }
        }

        /// <summary>
        /// Method to upload result file using tfs utility
        /// </summary>
        /// <param name="testResult">the test result</param>
        /// <param name="resultFilePath">the file path</param>
        private void UploadResult(IResultFile testResult, string resultFilePath)
        {
            ITest test;
            lock (m_job.Tests.EntityLock)
            {
                test = (Test)GetTest();
            }

            if (m_tfsCommunicationOptions != null && test != null)
            {
                var communicationInput = new TFSCommunicationInput
                {
                    TestId = test.ObjectUniqueIdentifier,
                    JobId = Synchro.Job.ObjectUniqueIdentifier,
                    File = testResult,
                    FilePath = resultFilePath,
                    ServerList = m_tfsCommunicationOptions.ServerList
                };

                var token = string.Empty;
                if (m_userManagement != null && m_userManagement.CurrentUser != null)
                {
                    token = m_userManagement.CurrentUser.IAMToken;
                }

                m_createTFSOperations.Upload<IResultFile>(communicationInput, token);
            }
        }

        /// <summary>
        /// Get configuration attachment file
        /// </summary>
        /// <param name="testConfigFileId">Config file ID</param>
        /// <returns>file</returns>
        private IAttachmentFile GetConfigAttachmentFile(Guid testConfigFileId)
        {
            lock (m_job.Tests.EntityLock)
            {
                // C# lock is re-entrant for the owning thread, so this can be called from code
                // that already holds EntityLock. GetTest must find the test, or the cast result is
                // dereferenced as null.
                return ((Test)GetTest()).ConfigurationFiles.FirstOrDefault(x => x.ObjectUniqueIdentifier == testConfigFileId);
            }
        }

        /// <summary>
        /// Get Result file from the specific test
        /// </summary>
        /// <param name="testResultId">test result id</param>
        /// <returns>Result file</returns>
        private ResultFile GetResultFromCurrentTest(Guid testResultId)
        {
            lock (m_job.Tests.EntityLock)
            {
                var currentTest = GetTest();
                if (currentTest != null)
                {
                    currentTest = (Test)currentTest;
                    var result = currentTest.Results.FirstOrDefault(x => x.ObjectUniqueIdentifier == testResultId);
                    if (result != null)
                    {
                        return (ResultFile)result;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Throw exception if given id is null
        /// </summary>
        /// <param name="id"> unique identifier </param>
        /// <param name="errorMessage"> error Message </param>
        private void IfNullThrowException(Guid id, string errorMessage)
        {
            // Guid.Empty counts as a missing id and raises InvalidIdException, not
            // NoEntityFoundException.
            if (id.Equals(Guid.Empty))
            {
                throw new InvalidIdException(errorMessage);
            }
        }

        /// <summary>
        /// Throw exception if test entity value is null
        /// </summary>
        /// <typeparam name="T"> Generic Type </typeparam>
        /// <param name="testEntity"> test entity </param>
        /// <param name="errorMessage"> error Message </param>
        private void IfNullThrowException<T>(T testEntity, string errorMessage)
        {
            // For value types this check is never true, so only reference-type entities can
            // trigger NoEntityFoundException.
            if (testEntity == null)
            {
                throw new NoEntityFoundException(errorMessage);
            }
        }

        /// <summary>
        /// Throw exception if value is null
        /// </summary>
        /// <param name="value">Value supplied</param>
        /// <param name="errorMessage"> error Message </param>
        private void IfNullThrowException(string value, string errorMessage)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new NullValueException(errorMessage);
            }
        }

        /// <summary>
        /// Save the location the object (to avoid more locking)
        /// </summary>
        /// <param name="test">The test to be saved.</param>
        private void DoSyncRelatedActivity(Test test)
        {
            // do not sync while in block.
            if (m_isSynchronizationInBlock)
            {
                return;
            }

            // This marks the whole test Dirty with a fresh UTC timestamp before handing it to the
            // sync service.
            lock (m_syncLock)
            {
                test.TimeStamp = DateTime.UtcNow;
                test.State = Dirty;
                if (Synchro != null)
                {
                    Synchro.SaveEntity(test);
                }
            }
        }

        /// <summary>
        /// Method to get local persistent folder path
        /// </summary>
        /// <returns>folder path if found</returns>
        private string GetLocalPersistencyPath()
        {
            if (m_userManagement != null && m_userManagement.CurrentUser != null)
            {
                return Path.Combine(m_localPersistencyOptions.Path, Path.Combine(m_userManagement.CurrentUser.UserId, m_userManagement.CurrentUser.Tenant.AccountName));
            }

            // Fallback Scenario, when user management is null
            return Path.Combine(m_localPersistencyOptions.Path, "Local");
        }

        /// <summary>
        /// Updates the general properties value on test execution.
        /// </summary>
        private void UpdateGeneralPropertiesValueOnTestExecution()
        {
            ((IJobInternal)this.Synchro.Job).GeneralProperties.Items.ForEach(
            g =>
            {
                if (g.Category == GeneralPropertyCategory.Result && g.PredefinedValues != null && g.PredefinedValues.Count > 0)
                {
                    // Only the predefined value equal to the property's current, non-empty value
                    // is checked. An empty current value is never re-validated.
                    IPredefinedValue predefinedValue = g.PredefinedValues.Find(pv => pv.Value == g.Value && !pv.Value.Equals(string.Empty));
                    if (predefinedValue != null)
                    {
                        ////if constraint of assigned value fails, set other valid predefined value if found.
                        IConstraintExecutor constraintExecutor = this.m_constraintContainer.GetConstraintExecutor(predefinedValue.Constraint);

                        // A value is replaced only when an executor exists for its constraint and
                        // that constraint fails. With no executor, the value is kept.
                        if (constraintExecutor != null && !constraintExecutor.Execute())
                        {
                            // This takes the first non-empty predefined value, in list order,
                            // whose constraint passes. If none passes, the property keeps its
                            // failing value and no event is raised.
                            IPredefinedValue predefinedValueValidConstraint = GetPredefinedValueWithValidConstraint((GeneralProperty)g);
                            if (predefinedValueValidConstraint != null)
                            {
                                ((GeneralProperty)g).Value = predefinedValueValidConstraint.Value;
                                IJobInternal job = (IJobInternal)this.Synchro.Job;
                                // The replacement value is saved at once and is not subject to the
                                // synchronization block flag.
                                this.Synchro.SaveEntity(g as GeneralProperty);

                                // Notify the property gird that the constraint validation has failed.
                                // This is being propogated to the UI using the property grid's registration
                                // on the ConstraintFail Event on JOB
                                ConstraintFailEventArgs constraintFailEventArgs = new ConstraintFailEventArgs()
                                {
                                    GeneralProperty = (GeneralProperty)g,
                                    PredefinedValue = predefinedValue
                                };

                                // The event carries the value that failed, not the replacement, so
                                // listeners can report which value was rejected.
                                job.OnConstraintFail(constraintFailEventArgs);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Gets the predefined value with valid constraint.
        /// </summary>
        /// <param name="generalProperty">The general property.</param>
        /// <returns>IPredefinedValue.</returns>
        private IPredefinedValue GetPredefinedValueWithValidConstraint(IGeneralProperty generalProperty)
        {
            foreach (IPredefinedValue p in generalProperty.PredefinedValues)
            {
                // Empty predefined values are never chosen as replacements.
                if (!p.Value.Equals(string.Empty))
                {
                    IConstraintExecutor constraintExecutor = this.m_constraintContainer.GetConstraintExecutor(p.Constraint);

                    if (constraintExecutor != null && constraintExecutor.Execute())
                    {
                        return p;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Method to get test reference
        /// </summary>
        /// <returns>test</returns>
        private ITest GetTest()
        {
            // This returns null once the test is no longer in the job. Callers that cast and
            // dereference the result without a check will then throw.
            return m_job.Tests.FirstOrDefault(t => t.ObjectUniqueIdentifier.Equals(this.m_testId));
        }

        /// <summary>
        /// Update test result
        /// </summary>
        /// <param name="testResult"> Test Result File </param>
        /// <returns> true on successful operation </returns>
        public bool UpdateTestResult(IResultFile testResult)
        {
            lock (m_job.Tests.EntityLock)
            {
                var test = GetTest();
                if (test != null)
                {
                    if ((from x in test.Results
                         where x.ObjectUniqueIdentifier == testResult.ObjectUniqueIdentifier
                         select x).FirstOrDefault() != null)
                    {
                        throw new DuplicateEntityException("Result file already exists.");
                    }

                    var fileName = Path.GetFileName(testResult.FileName);
                    CommonUtils.CopyFileToTestResultsFolder(fileName, GetLocalPersistencyPath(), testResult.FileName, Synchro.Job.ObjectUniqueIdentifier.ToString());
                    var newFileSourceInfo = CommonUtils.GetTestResultFilePath(testResult.FileName, GetLocalPersistencyPath(), Synchro.Job.ObjectUniqueIdentifier.ToString());
                    if (string.IsNullOrEmpty(newFileSourceInfo))
                    {
                        return false;
                    }

                    ((IResultFileInternal)testResult).FileName = fileName;
                    ((ResultFile)testResult).State = Dirty;

                    // Updating a result replaces any existing one. The entry is added with the
                    // Dirty state so it is picked up by the next synchronization.
                    if (test.Results.Any())
                    {
                        ((ITestInternal)test).Results.Clear();
                    }

                    ((ITestInternal)test).Results.Add(testResult);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Download test attachment file from test
        /// </summary>
        /// <param name="testAttachment">Test Attachment File</param>
        /// <param name="fileDownloadAction">file download completed action</param>
        /// <returns>true on successful operation</returns>
        public bool DownloadTestAttachment(ITestAttachmentFile testAttachment, Action<FileDownloadEventArgs> fileDownloadAction)
        {
            if (testAttachment == null)
            {
                throw new ArgumentNullException("testAttachment");
            }

            if (m_localPersistencyOptions == null)
            {
                return false;
            }

            lock (m_job.Tests.EntityLock)
            {
                var test = GetTest();
                if (test == null)
                {
                    return false;
                }

                // The folder is created before the path is computed, so the download has a target
                // directory. The layout includes both the job id and the test id.
                CommonUtils.CreateTestAttachmentFolder(GetLocalPersistencyPath(), this.Synchro.Job.ObjectUniqueIdentifier.ToString(), test.ObjectUniqueIdentifier.ToString());
                var filePath = CommonUtils.GetTestAttachmentFilePath(testAttachment.FileName, GetLocalPersistencyPath(), this.Synchro.Job.ObjectUniqueIdentifier.ToString(), test.ObjectUniqueIdentifier.ToString());
                if (string.IsNullOrEmpty(filePath))
                {
                    return false;
                }

                if (filePath.Length >= 260)
                {
                    filePath = this.GetAlternateShortFilePath(testAttachment.FileName);
                }

                var communicationInput = new TFSCommunicationInput
                {
                    TestId = test.ObjectUniqueIdentifier,
                    JobId = Synchro.Job.ObjectUniqueIdentifier,
                    File = testAttachment,
                    FilePath = filePath, 
                    ServerList = m_tfsCommunicationOptions.ServerList
                };

                Action<List<FileDownloadEventArgs>> fileDownloadComplete = fileDownloadEventArgs =>
                {
                    if (fileDownloadAction != null)
                    {
                        fileDownloadAction(fileDownloadEventArgs.FirstOrDefault());
                    }
                };

                // Attachments use the server session token, while result transfers use the IAM
                // token. Both tokens are empty without a current user.
                m_createTFSOperations.Download(communicationInput, fileDownloadComplete, this.GetServerSessionToken());
                return true;
            }
        }

        /// <summary>
        /// Method to get alternate shorter path of the file
        /// </summary>
        /// <param name="fileName">the file name</param>
        /// <returns>the alternate shorter file path</returns>
        private string GetAlternateShortFilePath(string fileName)
        {
            var filePath = string.Empty;

            if (!string.IsNullOrEmpty(fileName) && m_userManagement != null && m_userManagement.CurrentUser != null)
            {
                // The shorter path leaves out the tenant, job and test folders. Attachments with
                // the same file name from different jobs or tests therefore land in the same temp
                // file. If there is no current user or no file name, this returns an empty string.
                filePath = Path.Combine(m_localPersistencyOptions.Path, m_userManagement.CurrentUser.UserId);
                filePath = Path.Combine(filePath, CommonUtils.TempFolder);
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                filePath = Path.Combine(filePath, Path.GetFileName(fileName));
            }

            return filePath;
        }

        /// <summary>
        /// Add test Attachment file somewhere in test  
        /// </summary>
        /// <param name="testAttachment">Test Attachment File</param>
        /// <param name="attachmentFileUploadCompletedAction">Test attachment file completed action</param>
        /// <returns>true on successful operation</returns>
        public bool AddTestAttachment(ITestAttachmentFile testAttachment, Action<TestAttachmentFileUploadEventArgs> attachmentFileUploadCompletedAction)
        {
            if (testAttachment == null)
            {
                throw new ArgumentNullException("testAttachment");
            }

            lock (m_job.Tests.EntityLock)
            {
                var test = (Test)GetTest();
                if (test == null)
                {
                    return false;
                }

                var attachmentFilePath = testAttachment.FileName;
                if (string.IsNullOrEmpty(attachmentFilePath))
                {
                    return false;
                }

                // Only the bare name is stored on the entity, while the full path is still used
                // for the size and the upload.
                var fileName = Path.GetFileName(testAttachment.FileName);
                ((ITestAttachmentFileInternal)testAttachment).TestId = test.ObjectUniqueIdentifier;
                ((IAttachmentFileInternal)(ITestAttachmentFileInternal)testAttachment).FileName = fileName;
                ((IAttachmentFileInternal)(ITestAttachmentFileInternal)testAttachment).FileSize = GetFileSize(attachmentFilePath);

                // Offline, the attachment is prepared but neither uploaded nor added to the test.
                // Only a successful upload adds it, in SaveAttachmentEntity.
                if (NetworkAvailabilityHandler.Instance.IsOnline)
                {
                    this.UploadTestAttachment(testAttachment, attachmentFileUploadCompletedAction, attachmentFilePath);
                }
            }

            return true;
        }

        /// <summary>
        /// Method to add attachment
        /// </summary>
        /// <param name="attachment">test attachment file</param>
        /// <returns>true if successful</returns>
        public bool AddTestAttachment(ITestAttachmentFile attachment)
        {
            if (attachment == null)
            {
                throw new ArgumentNullException("test attachment");
            }

            var test = (Test)this.GetTest();
            if (test == null)
            {
                throw new NoEntityFoundException("Unable to find test associated with the attachment.");
            }

            // Duplicates are rejected by id, and then by bare file name. These checks run outside
            // EntityLock; only the add itself is locked.
            if (test.AttachmentFiles.FirstOrDefault(a => a.ObjectUniqueIdentifier.Equals(attachment.ObjectUniqueIdentifier)) != null)
            {
                throw new DuplicateEntityException("Test Attachment with same id already exists.");
            }

            string sourceFilePath = Path.GetFileName(attachment.FileName);
            if (test.AttachmentFiles.FirstOrDefault(att => att.FileName == sourceFilePath) != null)
            {
                throw new DuplicateEntityException("Test Attachment with same file name already exists.");
            }

            var testAttachment = attachment as ITestAttachmentFileInternal;
            testAttachment.FileName = sourceFilePath;
            testAttachment.TestId = test.ObjectUniqueIdentifier;            

            lock (m_job.Tests.EntityLock)
            {
                test.AttachmentFiles.Add(attachment);
            }
            
            // This save happens even inside a synchronization block, unlike the comment and
            // configuration saves.
            this.UpdateEntity(attachment);

            return true;
        }

        /// <summary>
        /// Method to update an existing test attachment
        /// </summary>
        /// <param name="testAttachmentId">the id of the test attachment to update</param>
        /// <param name="fileSize">the file size</param>
        /// <param name="logicalName">The logical name of the file (client attachment key)</param>
        /// <param name="fileName">The name of the file (client reference identifier for the attachment)</param>
        /// <returns>true if update is successful, false otherwise</returns>
        public bool UpdateTestAttachment(Guid testAttachmentId, long fileSize, string logicalName, string fileName)
        {
            var test = (Test)this.GetTest();
            if (test == null)
            {
                throw new NoEntityFoundException("Unable to find test associated with the attachment.");
            }

            ITestAttachmentFileInternal testAttachment = test.AttachmentFiles.FirstOrDefault(a => a.ObjectUniqueIdentifier.Equals(testAttachmentId)) as ITestAttachmentFileInternal;
            if (testAttachment == null)
            {
                throw new NoEntityFoundException("Unable to find test attachment.");
            }

            testAttachment.TestId = test.ObjectUniqueIdentifier;
            testAttachment.FileSize = fileSize;
            testAttachment.FileLogicalName = logicalName;
            testAttachment.FileName = fileName;
            testAttachment.TimeStamp = DateTime.UtcNow;
            // The attachment is marked Dirty here so the save below publishes the new size and
            // names.
            testAttachment.State = Dirty;

            this.UpdateEntity(testAttachment);
            return true;
        }

        /// <summary>
        /// Method to delete an existing test attachment
        /// </summary>
        /// <param name="testAttachmentId">test attachment id</param>
        /// <returns>true if successful, false otherwise</returns>
        public bool DeleteTestAttachment(Guid testAttachmentId)
        {
            if (testAttachmentId == Guid.Empty)
            {
                throw new InvalidIdException("Invalid test attachment id");
            }

            var test = (Test)this.GetTest();
            if (test == null)
            {
                throw new NoEntityFoundException("Unable to find test associated with the attachment.");
            }

            var attachment = test.AttachmentFiles.FirstOrDefault(att => att.ObjectUniqueIdentifier == testAttachmentId);
            if (attachment == null)
            {
                throw new NoEntityFoundException("Unable to find test attachment.");
            }

            // Synchro is dereferenced without a null check here, unlike in DeleteConfiguration.
            var deleteResult = Synchro.DeleteJobEntity(attachment);

            // The attachment is removed locally only when the delete is published to the server.
            // The same flag is returned, so false means it is still attached.
            if (deleteResult.PublishToServer)
            {
                lock (m_job.Tests.EntityLock)
                {
                    test.AttachmentFiles.Remove(attachment);
                }
            }

            return deleteResult.PublishToServer;
        }

        /// <summary>
        /// Method to upload test attachment using tfs utility
        /// </summary>
        /// <param name="testAttachment">the test attachment file</param>
        /// <param name="attachmentFileUploadCompletedAction">attachment file upload completion action</param>
        /// <param name="attachmentFilePath">the attachment file path</param>
        private void UploadTestAttachment(ITestAttachmentFile testAttachment, Action<TestAttachmentFileUploadEventArgs> attachmentFileUploadCompletedAction, string attachmentFilePath)
        {
            if (m_tfsCommunicationOptions == null)
            {
                return;
            }

            lock (m_job.Tests.EntityLock)
            {
                EventWaitHandle testAttachmentUploadWaitHandle = null;
                try
                {
                    var test = (Test)GetTest();

                    var communicationInput = new TFSCommunicationInput
                    {
                        TestId = test.ObjectUniqueIdentifier,
                        JobId = Synchro.Job.ObjectUniqueIdentifier,
                        File = testAttachment,
                        FilePath = attachmentFilePath,
                        FileSize = testAttachment.FileSize,
                        ServerList = m_tfsCommunicationOptions.ServerList
                    };

                    testAttachmentUploadWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                    Action<List<FileUploadEventArgs>> fileUploadComplete = this.FileUploadCompletedAction(
                         testAttachment, attachmentFileUploadCompletedAction, testAttachmentUploadWaitHandle, test);
                    m_createTFSOperations.Upload(communicationInput, fileUploadComplete, this.GetServerSessionToken());
                    testAttachmentUploadWaitHandle.WaitOne();
                }
                finally
                {
                    if (testAttachmentUploadWaitHandle != null)
                    {
                        testAttachmentUploadWaitHandle.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Method to provide the completed action for test attachment upload
        /// </summary>
        /// <param name="testAttachment">the test attachment</param>
        /// <param name="attachmentFileUploadCompletedAction">the attachment upload completed action</param>
        /// <param name="testAttachmentUploadWaitHandle">test upload wait handle</param>
        /// <param name="test">the test</param>
        /// <returns>the file upload completed action</returns>
        private Action<List<FileUploadEventArgs>> FileUploadCompletedAction(
            ITestAttachmentFile testAttachment,
            Action<TestAttachmentFileUploadEventArgs> attachmentFileUploadCompletedAction,
            EventWaitHandle testAttachmentUploadWaitHandle,
            Test test)
        {
            return fileUploadEventArgs =>
            {
                // The handle is set as soon as the callback starts, so the thread waiting in
                // UploadTestAttachment can resume before the completion action and the entity
                // saves below have run. The finally block sets it again, which leaves the
                // auto-reset handle signalled.
                testAttachmentUploadWaitHandle.Set();
                try
                {
                    if (fileUploadEventArgs != null && attachmentFileUploadCompletedAction != null)
                    {
                        // Index 0 assumes a non-empty list. An empty list throws here, which the
                        // empty catch swallows, and the handle is still set.
                        var uploadArgs = new TestAttachmentFileUploadEventArgs(this.Synchro.Job.ObjectUniqueIdentifier, test.ObjectUniqueIdentifier, fileUploadEventArgs[0]);
                        lock (m_job.Tests.EntityLock)
                        {
                            ValidateAndUpdateSynchro(fileUploadEventArgs[0], testAttachment);
                        }
                        attachmentFileUploadCompletedAction(uploadArgs);
                    }
                }
                catch
                {
                }
                finally
                {
                    testAttachmentUploadWaitHandle.Set();
                }
            };
        }

        /// <summary>
        /// Method to validate and update synco after file upload
        /// </summary>
        /// <param name="fileUploadEventArgs"> file upload event args</param>
        /// <param name="testAttachment"> test attachment file</param>
        private void ValidateAndUpdateSynchro(FileUploadEventArgs fileUploadEventArgs, ITestAttachmentFile testAttachment)
        {
            // A failed upload changes no entity, so the attachment is never added to the test.
            if (fileUploadEventArgs.IsFileUploaded)
            {
                ////this scenario will come when file with same name is uploaded previously
                if (fileUploadEventArgs.MessageCode == "FILE_EXISTS")
                {
                    // "FILE_EXISTS" means the server already holds a file with this name. The
                    // existing entry, matched by logical name, gets the new size instead of a
                    // second entry being added.
                    this.UpdateAttachmentEntity(testAttachment);
                }
                else
                {
                    this.SaveAttachmentEntity(testAttachment);
                }
            }
        }

        /// <summary>
        /// Gets the server token.
        /// </summary>
        /// <returns>The Token</returns>
        private string GetServerSessionToken()
        {
            string token = string.Empty;
            if (m_userManagement != null && m_userManagement.CurrentUser != null)
            {
                token = m_userManagement.CurrentUser.ServerSessionToken;
            }

            return token;
        }

        /// <summary>
        /// Method to update entity 
        /// </summary>
        /// <param name="entity">The entity to be updated</param>
        private void UpdateEntity(ISynchroObject entity)
        {
            if (this.Synchro != null && entity != null)
            {
                this.Synchro.SaveEntity(entity);
            }
        }

        /// <summary>
        /// Method to get json file path irrespective of validating the existence of json file in the directory
        /// </summary>
        /// <param name="resultFilePath">file path of the result</param>
        /// <returns>json file path</returns>
        private static string GetJsonFilePath(string resultFilePath)
        {
            // Path.ChangeExtension adds the dot itself. For example, "Results\run1.mf4" becomes
            // "Results\run1.json". A path without an extension simply gains ".json".
            resultFilePath = Path.ChangeExtension(resultFilePath, JSON_FILE_EXTENSION);
            return resultFilePath;
        }

        /// <summary>
        /// Method to get json file path if exists else return null
        /// </summary>
        /// <param name="resultFilePath">file path of the result</param>
        /// <returns>json file path</returns>
        private static string GetJsonFilePathIfExists(string resultFilePath)
        {
            resultFilePath = Path.ChangeExtension(resultFilePath, JSON_FILE_EXTENSION);
            // This is used for uploads: when no companion json file sits next to the result, the
            // input carries a null json path. The download paths always pass the expected json
            // path instead, because the file may not exist yet.
            if (File.Exists(resultFilePath))
            {
                return resultFilePath;
            }

            return null;
        }

        /// <summary>
        /// Method to get file size
        /// </summary>
        /// <param name="attachmentFilePath">the attachment file path</param>
        /// <returns>file size in long</returns>
        private static long GetFileSize(string attachmentFilePath)
        {
            try
            {
                var info = new FileInfo(attachmentFilePath);
                // A missing file, or any exception from FileInfo such as a bad path or denied
                // access, gives a size of 0 instead of failing the add.
                return info.Exists ? info.Length : 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Method to save attachment entity
        /// </summary>
        /// <param name="testAttachment">the test attachment file to be saved</param>
        private void SaveAttachmentEntity(ITestAttachmentFile testAttachment)
        {
            var test = (Test)GetTest();
            if (test == null)
            {
                return;
            }

            if (Synchro != null && !m_isSynchronizationInBlock)
            {
                var fileDetails = (TestAttachmentFile)testAttachment;
                fileDetails.FileName = testAttachment.FileName;
                fileDetails.FileLogicalName = testAttachment.FileLogicalName;
                fileDetails.TimeStamp = DateTime.UtcNow;
                fileDetails.State = Dirty;

                // The attachment is added to the test only here, after a successful upload and
                // outside any synchronization block. Inside a block, nothing is added.
                test.AttachmentFiles.Add(testAttachment);
                Synchro.SaveEntity(testAttachment);
            }
        }

        /// <summary>
        /// Method to update attachment entity
        /// </summary>
        /// <param name="testAttachment">the test attachment file to be updated</param>
        private void UpdateAttachmentEntity(ITestAttachmentFile testAttachment)
        {
            var test = (Test)GetTest();
            if (test == null)
            {
                return;
            }

            // Entries are matched by logical name. Without a match, nothing is updated or saved.
            var uploadedTestAttachment = (TestAttachmentFile)test.AttachmentFiles.FirstOrDefault(att => att.FileLogicalName == testAttachment.FileLogicalName);
            if (uploadedTestAttachment == null)
            {
                return;
            }

            if (Synchro != null && !m_isSynchronizationInBlock)
            {
                uploadedTestAttachment.FileSize = testAttachment.FileSize;
                uploadedTestAttachment.TimeStamp = DateTime.UtcNow;
                uploadedTestAttachment.State = Dirty;
                Synchro.SaveEntity(uploadedTestAttachment);
            }
        }

        #endregion Public methods

        #region private methods

        /// <summary>
        /// update test execution details
        /// </summary>
        /// <param name="testVerdict"> test verdict </param>
        /// <param name="isPartial">the execution is partial or not </param>
        /// <param name="isPostProcessing">the result is result of post simulation</param>
        /// <returns> true on successful operation </returns>
        private bool UpdateTest(TestVerdict testVerdict, bool isPartial, bool isPostProcessing)
        {
            lock (m_job.Tests.EntityLock)
            {
                // The test must still exist in the job; otherwise the assignments below throw.
                Test test = (Test)this.GetTest();
                test.Verdict = testVerdict;
                test.IsPartial = isPartial;
                test.IsPostProcessing = isPostProcessing;
                test.AcquisitionTime = DateTime.UtcNow;

                if (m_userManagement != null && m_userManagement.CurrentUser != null)
                {
                    test.ExecutedBy = m_userManagement.CurrentUser.UserId;
                }

                ((IJobInternal)Synchro.Job).UpdateSummaryForModifiedTests();
                UpdateGeneralPropertiesValueOnTestExecution();
                DoSyncRelatedActivity(test);
                return true;
            }
        }

        #endregion private methods
    }
}
