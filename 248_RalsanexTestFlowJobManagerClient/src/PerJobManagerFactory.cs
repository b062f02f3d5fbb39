/*
 * Creates job managers and caches one per job identifier, so repeated Create calls for the same
 * job return the same instance until it is released. The public Create overloads differ only in
 * where the UserManagement comes from: the configuration (optionally with the job) or an explicit
 * user. Each then goes into a private Create keyed either by the job object or by the job Guid. A
 * new manager gets a logger built from the container's ILoggerOptions and a synchronization
 * configuration built for the current user. Release disposes cached managers and updates
 * CanReleaseConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class PerJobManagerFactory : IJobManagerFactory
    {
        /// <summary>
        /// The private Create methods cast this to JobManagerConfigurationBase to build the
        /// synchronization configuration, so any other implementation makes that cast throw.
        /// </summary>
        private readonly IJobManagerConfiguration m_jobManagerConfiguration;
        /// <summary>
        /// The Guid and IJob paths share this cache, and jobs are keyed by their
        /// ObjectUniqueIdentifier.
        /// </summary>
        private readonly Dictionary<Guid, IJobManager> m_jobManagers = new Dictionary<Guid, IJobManager>();

        public PerJobManagerFactory(IJobManagerConfiguration jobManagerConfiguration)
        {
            m_jobManagerConfiguration = jobManagerConfiguration;
        }

        /// <summary>
        /// Starts false and changes only in Release, which sets it true when the cache ends up
        /// empty; the parameterless Release always sets it true.
        /// </summary>
        public bool CanReleaseConfiguration { get; private set; }

        public IJobManager Create(Guid jobId)
        {
            var userManagement = JobManagerFactoryUtil.GetUserManagement(m_jobManagerConfiguration);
            return Create(jobId, userManagement);
        }

        public IJobManager Create(Guid jobId, IUser user)
        {
            var userManagement = JobManagerFactoryUtil.GetUserManagement(user);
            return Create(jobId, userManagement);
        }

        public IJobManager Create(IJob job)
        {
            var userManagement = JobManagerFactoryUtil.GetUserManagement(m_jobManagerConfiguration, job);
            return Create(job, userManagement);
        }

        public IJobManager Create(IJob job, IUser user)
        {
            var userManagement = JobManagerFactoryUtil.GetUserManagement(user);
            return Create(job, userManagement);
        }

        /// <summary>
        /// A cached manager is disposed and removed only if it implements IDisposable. The flag is
        /// recomputed whenever the cache was non-empty on entry, so releasing the only entry sets
        /// it true.
        /// </summary>
        public void Release(Guid jobId)
        {
            if (m_jobManagers.Keys.Count > 0)
            {
                if (m_jobManagers.ContainsKey(jobId))
                {
                    var toRelease = m_jobManagers[jobId] as IDisposable;
                    if (toRelease != null)
                    {
                        toRelease.Dispose();
                        m_jobManagers.Remove(jobId);
                    }
                }
                CanReleaseConfiguration = !m_jobManagers.Keys.Any();
            }
        }

        /// <summary>
        /// Disposes every disposable manager, then clears the whole cache, which drops
        /// non-disposable managers as well; the flag becomes true even when the cache was already
        /// empty.
        /// </summary>
        public void Release()
        {
            if (m_jobManagers.Keys.Count > 0)
            {
                foreach (var key in m_jobManagers.Keys)
                {
                    var toRelease = m_jobManagers[key] as IDisposable;
                    if (toRelease != null)
                    {
                        toRelease.Dispose();
                    }
                }
                m_jobManagers.Clear();
            }
            CanReleaseConfiguration = true;
        }

        /// <summary>
        /// A cached instance is returned as is, so passing a different user on a later call for the
        /// same job has no effect until that job is released.
        /// </summary>
        private IJobManager Create(IJob job, UserManagement userManagement)
        {
            if (m_jobManagers.ContainsKey(job.ObjectUniqueIdentifier))
            {
                return m_jobManagers[job.ObjectUniqueIdentifier];
            }

            var loggerOptions = m_jobManagerConfiguration.Container.Resolve<ILoggerOptions>();
            // Job manager logging is on only when the options resolve and JobManagerLogs is set;
            // null options turn it off.
            var isJobManagerLogsEnabled = loggerOptions != null && loggerOptions.JobManagerLogs;
            var logger = JobManagerFactoryUtil.GetLogger(loggerOptions, isJobManagerLogsEnabled,
                job.ObjectUniqueIdentifier);
            // userManagement may be null, and then the synchronization configuration is created
            // with a null user.
            IUser currentUser = null;
            if (userManagement != null)
            {
                currentUser = userManagement.CurrentUser;
            }
            var synchConfig = ((JobManagerConfigurationBase)m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
            var jobManager = new JobManagerInternal(job, synchConfig, logger, userManagement);
            m_jobManagers.Add(job.ObjectUniqueIdentifier, jobManager);
            return jobManager;
        }

        /// <summary>
        /// Follows the same steps as the IJob overload, but builds the manager from the bare Guid.
        /// </summary>
        private IJobManager Create(Guid jobId, UserManagement userManagement)
        {
            if (m_jobManagers.ContainsKey(jobId))
            {
                return m_jobManagers[jobId];
            }

            var loggerOptions = m_jobManagerConfiguration.Container.Resolve<ILoggerOptions>();
            var isJobManagerLogsEnabled = loggerOptions != null && loggerOptions.JobManagerLogs;
            var logger = JobManagerFactoryUtil.GetLogger(loggerOptions, isJobManagerLogsEnabled,
                jobId);
            IUser currentUser = null;
            if (userManagement != null)
            {
                currentUser = userManagement.CurrentUser;
            }
            var synchConfig = ((JobManagerConfigurationBase)m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
            var jobManager = new JobManagerInternal(jobId, synchConfig, logger, userManagement);
            m_jobManagers.Add(jobId, jobManager);
            return jobManager;
        }
    }
}
