/*
 * Wraps one job for callers and passes on what its synchronisation module reports. The
 * constructors load a job by id, take a given job and save it, or wrap a job with no
 * synchronisation at all. JobOperations and the ConstraintContainer are built once Job is known.
 * When a load by id has not produced a job yet, Job stays null until SynchroJobReady or
 * SynchroJobDownloadCompleted takes the module's job and builds the operations. Dispose detaches
 * every handler that AddSynchronizationModule attached, disposes the module and clears the
 * references, and it also runs when the module reports the job deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Implementation of JobManager.
    /// </summary>
    internal sealed class JobManagerInternal : IJobManager, IDisposable
    {
        /// <summary>
        /// Supplies the current user and the role validators. It stays null when the job-only
        /// constructor is used, because that constructor does not chain to the private one.
        /// </summary>
        private readonly UserManagement m_userManagement;
        /// <summary>
        /// Null when no configuration was given or when it has neither a local nor a stream
        /// persistency option. SynchroState then reports Idle, JobOperations is built from Job
        /// alone, and GetTestOperationsFor returns null.
        /// </summary>
        private ISynchroInternal m_synchro;
        /// <summary>
        /// Holds the inner exception of each OnSynchroException call and is exposed through
        /// Exceptions. Dispose clears it only when Job is non-null.
        /// </summary>
        private readonly List<Exception> m_exceptions;
        /// <summary>
        /// Passed to SynchroInternal, JobOperations and TestOperations, so it is created before
        /// AddSynchronizationModule runs.
        /// </summary>
        private readonly ITFSOperations m_createTFSOperations;

        /// <summary>
        /// Default constructor for internal implementation of JobManager.
        /// </summary>
        /// <param name="userManagement">IUserManagement object.</param>
        private JobManagerInternal(UserManagement userManagement)
        {
            m_exceptions = new List<Exception>();
            m_userManagement = userManagement;
            // A job counts as valid until the module reports a JobNotFound server persistency
            // error.
            HasValidJob = true;
        }

        /// <summary>
        /// Constructor for internal implementation of JobManager.
        /// </summary>
        /// <param name="jobId">Job id.</param>
        /// <param name="synchroConfiguration">Synchronization configuration.</param>
        /// <param name="logger">ILogger object.</param>
        /// <param name="userManagement">IUserManagement object.</param>
        public JobManagerInternal(Guid jobId, ISynchroConfiguration synchroConfiguration, ILogger logger, UserManagement userManagement) :
            this(userManagement)
        {
            // An empty Guid is rejected and reported as ArgumentNullException on jobId.
            if (jobId.Equals(Guid.Empty))
            {
                throw new ArgumentNullException("jobId");
            }

            Logger = logger;
            // This has to run before AddSynchronizationModule, which hands m_createTFSOperations
            // to SynchroInternal; in the reverse order the module would receive null.
            m_createTFSOperations = synchroConfiguration.PersistencyFactory.CreateTFSOperations(logger);
            AddSynchronizationModule(synchroConfiguration);
            if (null != m_synchro)
            {
                // The job is read through the module only. When the read gives null, Job is filled
                // in later by SynchroJobReady or SynchroJobDownloadCompleted.
                Job = m_synchro.Read(jobId);
            }

            if (null != Job)
            {
                // A job that could be read at once needs no download, so completion is set here.
                IsJobDownloadCompleted = true;
                if ((null != userManagement) && (null != userManagement.UserRoleValidators))
                {
                    // Registers the job's assignees and author with the validators, which the role
                    // checks on this job use.
                    userManagement.UserRoleValidators.SetJobUsers(Job.Assignees.ToArray(), Job.Author);
                }
            }

            // Does nothing while Job is still null; the event handlers call it again once the job
            // arrives.
            CreateJobOperation();
        }

        /// <summary>
        /// Constructor for internal implementation of JobManager.
        /// </summary>
        /// <param name="job">Job object.</param>
        /// <param name="synchroConfiguration">Synchronization configuration.</param>
        /// <param name="logger">ILogger object.</param>
        /// <param name="userManagement">IUserManagement object.</param>
        public JobManagerInternal(IJob job, ISynchroConfiguration synchroConfiguration, ILogger logger, UserManagement userManagement) :
            this(userManagement)
        {
            if (null == job)
            {
                throw new ArgumentNullException("job");
            }

            Logger = logger;
            Job = job;
            // The job is marked local and given the current user as author only when a current
            // user exists; an author that is already set is kept.
            if (userManagement != null && null != userManagement.CurrentUser)
            {
                ((Job)Job).JobType = Ralsanex.TestFlow.JobManager.Definitions.JobType.LocalJob;
                if (null == job.Author)
                {
                    ((Job)Job).Author = userManagement.CurrentUser;
                }
            }

            ((Job)job).CreatorApp = synchroConfiguration.JobManagerClientAppName;
            // Same ordering rule as in the id constructor: the operations must exist before
            // SynchroInternal is created.
            m_createTFSOperations = synchroConfiguration.PersistencyFactory.CreateTFSOperations(logger);
            AddSynchronizationModule(synchroConfiguration);
            if (null != m_synchro)
            {
                // With a module the new job is saved through it. Without one only its last access
                // time is stamped.
                m_synchro.Save(job);
            }
            else
            {
                ((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
            }

            CreateJobOperation();
            // A supplied job needs no download, so it counts as complete.
            IsJobDownloadCompleted = true;
        }

        /// <summary>
        /// Constructor for internal implementation of JobManager.
        /// </summary>
        /// <param name="job">Job object.</param>
        public JobManagerInternal(IJob job)
        {
            // This constructor sets no Logger, user management or module, and HasValidJob keeps
            // its default of false. JobOperations is built from the job alone.
            if (null == job)
            {
                throw new ArgumentNullException("job");
            }

            Job = job;
            m_exceptions = new List<Exception>();
            CreateJobOperation();
        }

        /// <inheritdoc/>
        public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;

        /// <inheritdoc/>
        public event EventHandler<EventArgs<bool>> JobSyncedToServer;

        /// <inheritdoc/>
        public event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;

        /// <inheritdoc/>
        public event EventHandler<EventArgs<bool>> JobReady;

        /// <inheritdoc/>
        public event EventHandler<ConstraintFailEventArgs> ConstraintFail;

        /// <inheritdoc/>
        public event EventHandler<JobDownloadCompletedEventArgs> OnJobComplete;

        /// <inheritdoc/>
        public event EventHandler<ExceptionEventArgs<Exception>> OnException;

        /// <inheritdoc/>
        public event EventHandler<EventArgs<bool>> JobDeleted;

        /// <inheritdoc/>
        public event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        /// <inheritdoc/>
        public event EventHandler<JobResultUploadProgressEventArgs> JobResultUploadProgress;

        /// <inheritdoc/>
        public IEnumerable<Exception> Exceptions
        {
            get { return m_exceptions; }
        }
        /// <inheritdoc/>
        public IJobOperations JobOperations { get; private set; }
        /// <inheritdoc/>
        public IJob Job { get; private set; }
        /// <inheritdoc/>
        public bool IsJobDownloadCompleted { get; private set; }

        /// <inheritdoc/>
        public bool HasValidJob { get; private set; }

        /// <inheritdoc/>
        public SynchroState SynchroState
        {
            get
            {
                if (null == m_synchro)
                {
                    // Without a module the manager always reports Idle.
                    return SynchroState.Idle;
                }

                return m_synchro.SynchroState;
            }
        }

        /// <inheritdoc/>
        public ILogger Logger { get; private set; }

        /// <inheritdoc/>
        public IConstraintContainer ConstraintContainer { get; private set; }

        /// <inheritdoc/>
        public ISynchroConfiguration SynchroConfiguration { get; private set; }

        /// <inheritdoc/>
        public ITestOperations GetTestOperationsFor(Guid testId)
        {
            return GetTestOperationsForInternal(testId);
        }

        /// <inheritdoc/>
        public void RefreshAccessToken(string serverSessionToken, string iamToken)
        {
            if (m_userManagement != null && null != m_userManagement.CurrentUser)
            {
                // The tokens are written onto the user object held by user management. This
                // assumes CurrentUser implements IUserInternal, or the cast throws.
                IUserInternal user = (IUserInternal)m_userManagement.CurrentUser;
                user.ServerSessionToken = serverSessionToken;
                user.IAMToken = iamToken;
            }
        }

        /// <inheritdoc/>
        public void UpdateJobAccessTime()
        {
            if (null != Job)
            {
                // The cast throws if Job does not implement IJobInternal, so the null check after
                // it only matters for a null reference.
                IJobInternal jobInternal = (IJobInternal)Job;
                if (null != jobInternal)
                {
                    jobInternal.LastAccessTime = DateTime.UtcNow;
                }
            }
        }

        /// <inheritdoc/>
        public void UpdateUserName(string firstName, string lastName)
        {
            if (m_userManagement != null && null != m_userManagement.CurrentUser)
            {
                // The name is written onto the shared current user object, so every holder of that
                // user sees the change.
                IUserBasicInformationInternal user = (IUserBasicInformationInternal)(IUserInternal)m_userManagement.CurrentUser;
                user.FirstName = firstName;
                user.LastName = lastName;
            }
        }

        #region Internal methods
        private ITestOperations GetTestOperationsForInternal(Guid testId)
        {
            // The test is matched by ObjectUniqueIdentifier. The result is null when the id is not
            // among Job.Tests or when there is no module.
            if (Job.Tests.FirstOrDefault(t => t.ObjectUniqueIdentifier.Equals(testId)) != null)
            {
                if (null != m_synchro)
                {
                    // A new TestOperations is made on each call; callers get no cached instance.
                    return new TestOperations(testId, m_synchro, ConstraintContainer, m_userManagement, SynchroConfiguration.JobFileCopyUtility, SynchroConfiguration.LocalPersistencyOptions, m_createTFSOperations, SynchroConfiguration.TFSCommunicationOptions);
                }
            }

            return null;
        }
        #endregion

        #region Dispose methods
        public void Dispose()
        {
            if (null != m_synchro)
            {
                // Handlers are detached before the module is disposed, so nothing the module
                // raises afterwards reaches this manager.
                m_synchro.JobUpdated -= SynchroJobUpdated;
                m_synchro.JobEntityDeleted -= SynchroJobEntityDeleted;
                m_synchro.JobReady -= SynchroJobReady;
                m_synchro.JobDownloadCompleted -= SynchroJobDownloadCompleted;
                m_synchro.JobDeleted -= SynchroJobDeleted;
                m_synchro.OnException -= OnSynchroException;
                m_synchro.JobSyncedToServer -= OnJobSyncedToServer;
                m_synchro.JobCategoryChanged -= OnJobCategoryChanged;
                m_synchro.JobResultUploadProgress -= OnJobUploadProgressUpdated;
                var synchroDisposable = m_synchro as IDisposable;
                if (null != synchroDisposable)
                {
                    synchroDisposable.Dispose();
                }
            }

            var jobInternal = (IJobInternal)Job;
            if (null != jobInternal)
            {
                // Removes the ConstraintFail hook that CreateJobOperation added.
                jobInternal.ConstraintFail -= JobInternalConstraintFail;
                m_exceptions.Clear();
            }

            JobOperations = null;
            Job = null;
            // After this, SynchroState reports Idle and Job and JobOperations are null.
            m_synchro = null;
        }
        #endregion Dispose methods

        #region Event implementation
        private void SynchroJobUpdated(object sender, JobEntityChangeEventArg<ISynchroObject> e)
        {
            if (JobUpdated != null)
            {
                // Raised again with this manager as the sender, not the module.
                JobUpdated(this, e);
            }
        }

        private void SynchroJobEntityDeleted(object sender, EventArgs<List<ISynchroObject>> e)
        {
            if (JobEntityDeleted != null)
            {
                JobEntityDeleted(this, e);
            }
        }

        private void SynchroJobDeleted(object sender, EventArgs<bool> e)
        {
            // Runs Dispose before raising JobDeleted, so subscribers already see Job and
            // JobOperations as null. The module's sender is passed on unchanged.
            Dispose();
            if (JobDeleted != null)
            {
                JobDeleted(sender, e);
            }
        }

        private void AddSynchronizationModule(ISynchroConfiguration synchroConfiguration)
        {
            if (null != synchroConfiguration)
            {
                // SynchroConfiguration and m_synchro are set together here, so CreateJobOperation
                // and GetTestOperationsForInternal can read configuration parts whenever m_synchro
                // is non-null.
                if ((null != synchroConfiguration.LocalPersistencyOptions) ||
                    (null != synchroConfiguration.StreamPersistencyOptions))
                {
                    SynchroConfiguration = synchroConfiguration;
                    // Logger must already be assigned; the synchronising constructors set it
                    // before calling this method.
                    m_synchro = new SynchroInternal(Logger, SynchroConfiguration, m_createTFSOperations, SynchroConfiguration.TFSCommunicationOptions, m_userManagement);
                    m_synchro.JobUpdated += SynchroJobUpdated;
                    m_synchro.JobEntityDeleted += SynchroJobEntityDeleted;
                    m_synchro.JobReady += SynchroJobReady;
                    m_synchro.JobDownloadCompleted += SynchroJobDownloadCompleted;
                    m_synchro.JobDeleted += SynchroJobDeleted;
                    m_synchro.OnException += OnSynchroException;
                    m_synchro.JobSyncedToServer += OnJobSyncedToServer;
                    m_synchro.JobCategoryChanged += OnJobCategoryChanged;
                    m_synchro.JobResultUploadProgress += OnJobUploadProgressUpdated;
                }
            }
        }

        private void OnJobUploadProgressUpdated(object sender, JobResultUploadProgressEventArgs e)
        {
            if (JobResultUploadProgress != null)
            {
                JobResultUploadProgress(this, e);
            }
        }

        private void OnSynchroException(object sender, ExceptionEventArgs<Exception> ex)
        {
            ServerPersistencyException persistencyException = ex.InnerException as ServerPersistencyException;
            // Only a JobNotFound server persistency error changes state: the download is marked
            // complete and the job invalid. Every other exception is only recorded and raised
            // again.
            if ((null != persistencyException) && (persistencyException.ErrorReason == ServerPersistencyErrorReason.JobNotFound))
            {
                IsJobDownloadCompleted = true;
                HasValidJob = false;
            }
            m_exceptions.Add(ex.InnerException);
            if (OnException != null)
            {
                OnException(this, ex);
            }
        }

        private void OnJobSyncedToServer(object sender, EventArgs<bool> e)
        {
            if (JobSyncedToServer != null)
            {
                // Passes the module's sender on, unlike JobUpdated, which substitutes this
                // manager.
                JobSyncedToServer(sender, e);
            }
        }

        private void SynchroJobDownloadCompleted(object sender, JobDownloadCompletedEventArgs e)
        {
            if (e.IsJobFound)
            {
                // Applies only when the manager was built from an id and the read gave nothing.
                // The module's job is adopted and its users registered.
                if (null == Job)
                {
                    Job = m_synchro.Job;
                    if (m_userManagement != null)
                    {
                        IUserRoleValidators validators = m_userManagement.UserRoleValidators as IUserRoleValidators;
                        if (null != validators)
                        {
                            validators.SetJobUsers(Job.Assignees.Cast<IUser>(), Job.Author);
                        }
                    }
                }

                // Has no effect when the operations already exist, for example when the job was
                // read in the constructor.
                CreateJobOperation();
            }

            // Completion is set whether or not the job was found. Callers tell the two apart
            // through HasValidJob and the event arguments.
            IsJobDownloadCompleted = true;
            // Validity is restored only when the job was found, so an earlier JobNotExists
            // from OnSynchroException is kept otherwise.
            if (e.IsJobFound)
            {
                HasValidJob = true;
            }
            // Stamps the access time whenever Job is non-null, even for a job that was not found.
            UpdateJobAccessTime();
            if (OnJobComplete != null)
            {
                OnJobComplete(this, e);
            }
        }

        private void SynchroJobReady(object sender, EventArgs<bool> e)
        {
            // Only a true value adopts the job, builds operations and marks it valid. JobReady is
            // raised to subscribers in either case.
            if (e.Data)
            {
                if (null == Job)
                {
                    Job = m_synchro.Job;
                    UpdateJobAccessTime();
                    if (m_userManagement != null && null != m_userManagement.UserRoleValidators)
                    {
                        m_userManagement.UserRoleValidators.SetJobUsers(Job.Assignees.Cast<IUser>(), Job.Author);
                    }
                }

                CreateJobOperation();
                HasValidJob = true;
            }

            if (JobReady != null)
            {
                JobReady(this, e);
            }
        }

        private void CreateJobOperation()
        {
            // This guard makes the method build once: it runs only after Job exists and only while
            // no operations exist, so repeated calls from the constructors and handlers never
            // attach ConstraintFail twice.
            if ((null == Job) || (null != JobOperations))
            {
                return;
            }

            IJobInternal jobInternal = (IJobInternal)Job;
            ConstraintContainer = new ConstraintContainer(Job);
            // With a module the operations are built from the module and the configuration's copy
            // utility, persistency options and TFS settings. Without one they are built from Job
            // alone.
            JobOperations = m_synchro != null ? new JobOperations(m_synchro, m_userManagement, ConstraintContainer, SynchroConfiguration.JobFileCopyUtility, SynchroConfiguration.LocalPersistencyOptions, m_createTFSOperations, SynchroConfiguration.TFSCommunicationOptions, Logger) : new JobOperations(Job, ConstraintContainer, Logger);
            jobInternal.ConstraintFail += JobInternalConstraintFail;
        }

        private void JobInternalConstraintFail(object sender, ConstraintFailEventArgs e)
        {
            if (ConstraintFail != null)
            {
                // Passes the job's original sender on rather than this manager.
                ConstraintFail(sender, e);
            }
        }
        private void OnJobCategoryChanged(object sender, JobCategoryChangeEventArgs e)
        {
            if (JobCategoryChanged != null)
            {
                // Raised again with this manager as the sender.
                JobCategoryChanged(this, e);
            }
        }
        #endregion Event implementation
    }
}
