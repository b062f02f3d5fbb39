namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    ///     Singleton implementation of <see cref="IJobManagerFactory" />.
    /// </summary>
    internal class SingletonJobManagerFactory : IJobManagerFactory
    {
        /// <summary>
        ///     The singleton job manager instance.
        /// </summary>
        private static IJobManager jobManager;

        /// <summary>
        ///     The lock guarding the singleton job manager instance.
        /// </summary>
        private static readonly object JobLock = new object();

        /// <summary>
        ///     The job manager configuration.
        /// </summary>
        private readonly IJobManagerConfiguration m_jobManagerConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingletonJobManagerFactory"/> class.
        /// </summary>
        /// <param name="jobManagerConfiguration">The job manager configuration.</param>
        public SingletonJobManagerFactory(IJobManagerConfiguration jobManagerConfiguration)
        {
            // The configuration is shared by every manager this factory creates; it is cast to
            // JobManagerConfigurationBase on each create, so any other implementation fails there
            // with InvalidCastException.
            this.m_jobManagerConfiguration = jobManagerConfiguration;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether job manager configuration can be released.
        /// </summary>
        public bool CanReleaseConfiguration { get; private set; }

        /// <summary>
        ///     Creates a Job Manager based on the given parameters.
        /// </summary>
        /// <param name="jobId">The job unique identifier that job manager.</param>
        /// <returns>
        ///     The <see cref="IJobManager" />.
        /// </returns>
        public IJobManager Create(Guid jobId)
        {
            // User management comes from the configuration here, while the overloads taking an
            // IUser build it from that user.
            var userManagement = JobManagerFactoryUtil.GetUserManagement(this.m_jobManagerConfiguration);

            return this.Create(jobId, userManagement);
        }

        /// <summary>
        ///     Creates a Job Manager based on the given parameters.
        /// </summary>
        /// <param name="jobId">The job unique identifier that job manager.</param>
        /// <param name="user">The user</param>
        /// <returns>
        ///     The <see cref="IJobManager" />.
        /// </returns>
        public IJobManager Create(Guid jobId, IUser user)
        {
            var userManagement = JobManagerFactoryUtil.GetUserManagement(user);

            return this.Create(jobId, userManagement);
        }

        /// <summary>
        ///     Creates a Job Manager based on the given parameters.
        /// </summary>
        /// <param name="job">The client job to create job manager for that job.</param>
        /// <returns>
        ///     The <see cref="IJobManager" />.
        /// </returns>
        public IJobManager Create(IJob job)
        {
            var userManagement = JobManagerFactoryUtil.GetUserManagement(this.m_jobManagerConfiguration, job);

            return this.Create(job, userManagement);
        }

        /// <summary>
        ///     Creates a Job Manager based on the given parameters.
        /// </summary>
        /// <param name="job">The client job to create job manager for that job.</param>
        /// <param name="user">The user</param>
        /// <returns>
        ///     The <see cref="IJobManager" />.
        /// </returns>
        public IJobManager Create(IJob job, IUser user)
        {
            var userManagement = JobManagerFactoryUtil.GetUserManagement(user);

            return this.Create(job, userManagement);
        }

        /// <summary>
        ///     Releases configurations and resources created or acquired by job manager with this job.
        /// </summary>
        /// <param name="jobId">The job unique identifier that used by job manager.</param>
        public void Release(Guid jobId)
        {
            // The job identifier is ignored: there is only one shared manager, so releasing by id
            // releases whatever job currently holds it.
            this.Release();
        }

        /// <summary>
        ///     Releases configurations and resources created or acquired by job manager.
        /// </summary>
        public void Release()
        {
            // The null check outside the lock only skips locking when nothing was created; the
            // dispose and reset happen under the lock.
            if (jobManager != null)
            {
                lock (JobLock)
                {
                    var disposable = jobManager as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                        // The field is cleared only when the manager is disposable; a
                        // non-disposable manager stays in place and keeps blocking other jobs.
                        jobManager = null;
                    }
                }
            }

            // Set even when no manager existed, so calling Release once always allows the
            // configuration to be released afterwards.
            this.CanReleaseConfiguration = true;
        }

        /// <summary>
        /// Creates the specified job.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="userManagement">The user management.</param>
        /// <returns>
        /// The job manager
        /// </returns>
        #region Implementation

        private IJobManager Create(IJob job, UserManagement userManagement)
        {
            // Creation and the job check share one static lock, so concurrent callers across all
            // factory instances see a single manager.
            lock (JobLock)
            {
                // The first caller fixes the job for the shared manager; later calls for the same
                // job get that same instance back.
                if (jobManager == null)
                {
                    var loggerOptions = this.m_jobManagerConfiguration.Container.Resolve<ILoggerOptions>();
                    // Missing logger options count as logging disabled, so the logger gets false
                    // rather than a null flag.
                    var isJobManagerLogEnabled = loggerOptions != null ? loggerOptions.JobManagerLogs : false;
                    var logger = JobManagerFactoryUtil.GetLogger(
                        loggerOptions,
                        isJobManagerLogEnabled,
                        job.ObjectUniqueIdentifier);
                    IUser currentUser = null;
                    if (userManagement != null)
                    {
                        currentUser = userManagement.CurrentUser;
                    }

                    var synchroConfiguration = ((JobManagerConfigurationBase)this.m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
                    jobManager = new JobManagerInternal(job, synchroConfiguration, logger, userManagement);
                }
                else if (!jobManager.Job.ObjectUniqueIdentifier.Equals(job.ObjectUniqueIdentifier))
                {
                    throw new
                        JobMangerInUseException("JobManger is used by a job. Please call Release method before switch to another job.");
                }

                return jobManager;
            }
        }

        /// <summary>
        /// Creates the specified job identifier.
        /// </summary>
        /// <param name="jobId">The job identifier.</param>
        /// <param name="userManagement">The user management.</param>
        /// <returns>
        /// The job manager
        /// </returns>
        private IJobManager Create(Guid jobId, UserManagement userManagement)
        {
            lock (JobLock)
            {
                // Same rules as the job overload: build once under the lock and reject a different
                // job id until Release.
                if (jobManager == null)
                {
                    var loggerOptions = this.m_jobManagerConfiguration.Container.Resolve<ILoggerOptions>();
                    var isJobManagerLogEnabled = loggerOptions != null ? loggerOptions.JobManagerLogs : false;
                    var logger = JobManagerFactoryUtil.GetLogger(loggerOptions, isJobManagerLogEnabled, jobId);
                    IUser currentUser = null;
                    if (userManagement != null)
                    {
                        currentUser = userManagement.CurrentUser;
                    }

                    var synchroConfiguration = ((JobManagerConfigurationBase)this.m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
                    jobManager = new JobManagerInternal(jobId, synchroConfiguration, logger, userManagement);
                }
                else if (!jobManager.Job.ObjectUniqueIdentifier.Equals(jobId))
                {
                    throw new
                        JobMangerInUseException("JobManger is used by a job. Please call Release method before switch to another job.");
                }

                return jobManager;
            }
        }

        #endregion
    }
}
