namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    ///     Transient implementation of <see cref="IJobManagerFactory" />.
    /// </summary>
    internal class TransientJobManagerFactory : IJobManagerFactory
    {
        /// <summary>
        ///     The job manager configuration.
        /// </summary>
        private readonly IJobManagerConfiguration m_jobManagerConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransientJobManagerFactory"/> class.
        /// </summary>
        /// <param name="jobManagerConfiguration">The job manager configuration.</param>
        public TransientJobManagerFactory(IJobManagerConfiguration jobManagerConfiguration)
        {
            this.m_jobManagerConfiguration = jobManagerConfiguration;
            // A new manager is built per call and nothing is shared, so the configuration may be
            // released at any time.
            this.CanReleaseConfiguration = true;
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
            var userManagement = JobManagerFactoryUtil.GetUserManagement(this.m_jobManagerConfiguration);

            // An empty session string is passed when no user is given; how it affects the logger
            // is decided by GetLogger.
            return this.Create(jobId, userManagement, string.Empty);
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

            // The user's ServerSessionToken is passed on as the session used by the logger.
            return this.Create(jobId, userManagement, user.ServerSessionToken);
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

            return this.Create(job, userManagement, string.Empty);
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

            // The IJob overload passes ServerSessionId instead, after casting the user to
            // IUserInternal; a user that does not implement it throws InvalidCastException here.
            return this.Create(job, userManagement, ((IUserInternal)user).ServerSessionId);
        }

        /// <summary>
        ///     Releases configurations and resources created or acquired by job manager with this job.
        /// </summary>
        /// <param name="jobId">The job unique identifier that used by job manager.</param>
        public void Release(Guid jobId)
        {
            // do nothing.
        }

        /// <summary>
        ///     Releases configurations and resources created or acquired by job manager.
        /// </summary>
        public void Release()
        {
            // do nothing.
        }

        /// <summary>
        /// Creates the specified job.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="userManagement">The user management.</param>
        /// <param name="session">The session.</param>
        /// <returns>
        /// The job manager
        /// </returns>
        #region Implementation

        private IJobManager Create(IJob job, UserManagement userManagement, string session)
        {
            // Each call gets its own logger keyed by job and session, unlike the shared factory,
            // which derives its logger from the logger options.
            var logger = JobManagerFactoryUtil.GetLogger(this.m_jobManagerConfiguration, job.ObjectUniqueIdentifier, session);
            IUser currentUser = null;
            if (userManagement != null)
            {
                currentUser = userManagement.CurrentUser;
            }

            var synchroConfiguration = ((JobManagerConfigurationBase)this.m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
            // Every call returns a fresh manager; the caller owns it, since Release on this
            // factory does nothing.
            return new JobManagerInternal(job, synchroConfiguration, logger, userManagement);
        }

        /// <summary>
        /// Creates the specified get job.
        /// </summary>
        /// <param name="jobId">The get job.</param>
        /// <param name="userManagement">The user management.</param>
        /// <param name="session">The session.</param>
        /// <returns>
        /// The job manager
        /// </returns>
        private IJobManager Create(Guid jobId, UserManagement userManagement, string session)
        {
            var logger = JobManagerFactoryUtil.GetLogger(this.m_jobManagerConfiguration, jobId, session);
            IUser currentUser = null;
            if (userManagement != null)
            {
                currentUser = userManagement.CurrentUser;
            }

            var synchroConfiguration = ((JobManagerConfigurationBase)this.m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
            return new JobManagerInternal(jobId, synchroConfiguration, logger, userManagement);
        }

        #endregion
    }
}
