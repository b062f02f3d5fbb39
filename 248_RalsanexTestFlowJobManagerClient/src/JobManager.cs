using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    ///     Job manager. Call For method to create <see cref="IJobManager" /> for your job. This enables your to operate on <see cref="Job" />.
    /// </summary>
    public static class JobManager
    {
        /// <summary>
        /// Guards the lazy creation of both the entity factory and the identifier generator
        /// factory, so each is built at most once even when first read from several threads.
        /// </summary>
        private static readonly object EntityLock = new object();
        /// <summary>
        /// Serializes only the For(job, user) overload; the other For overloads take no lock.
        /// </summary>
        private static readonly object NewJobCreationLock = new object();

        /// <summary>
        /// Set only by Configure. Every public member except Release and the Factory and
        /// IdentifierGenerator properties depends on it being non-null.
        /// </summary>
        private static JobManagerConfigurationBase jobManagerConfiguration;
        private static IJobManagerFactory jobManagerFactory;
        private static JobEntityFactory entityFactory;
        private static IdentifierGeneratorFactory IdentifierGeneratorFactory;

        /// <summary>
        ///      Get entity factory to create various entities of <see cref="IJob"/> <see cref="IJobManager" />.
        /// </summary>
        public static IJobEntityFactory Factory
        {
            get
            {
                // Only the creation is locked; the field is read again after the lock is released.
                // That is sound because the field is never reset to null.
                lock (EntityLock)
                {
                    if (null == entityFactory)
                    {
                        entityFactory = new JobEntityFactory();
                    }
                }

                return entityFactory;
            }
        }


        /// <summary>
        ///      Get factory to create generator of identifiers of enitioties in TestFlow.
        /// </summary>
        public static IIdentifierGeneratorFactory IdentifierGenerator
        {
            get
            {
                lock (EntityLock)
                {
                    if (null == IdentifierGeneratorFactory)
                    {
                        IdentifierGeneratorFactory = new IdentifierGeneratorFactory();
                    }

                    return IdentifierGeneratorFactory;
                }
            }
        }

        /// <summary>
        ///      Configure job manager. Must be called prior to calling <see cref="JobManager.For"/>.
        ///      Configuration is only effective once for the application, until <see cref="JobManager.Release"/> method is called.
        /// </summary> 
        /// <param name="configuration">Job manager configuration.</param>
        /// <exception cref="Exception">
        ///     When JobManager already configured. Please call Release method before calling this method.
        /// </exception>
        public static void Configure(IJobManagerConfiguration configuration)
        {
            // A second Configure is rejected only when the current factory reports it cannot
            // release its configuration. Otherwise the old configuration is replaced below.
            if (jobManagerConfiguration != null && jobManagerFactory != null && !jobManagerFactory.CanReleaseConfiguration)
            {
                throw new Exception("Job manger has already configured and is in use. Call Release method of job manger, if you want to configure it again. This will dispose all existing job mangers.");
            }

            // The null check runs after the "already configured" check, so a null argument on a
            // busy manager throws the general Exception rather than ArgumentNullException.
            if (null == configuration)
            {
                throw new ArgumentNullException("jobManagerConfiguration");
            }

            // The previous configuration is disposed before the new one is stored, so any manager
            // still holding it may no longer be usable.
            if (jobManagerConfiguration != null)
            {
                IDisposable dispoable = jobManagerConfiguration as IDisposable;
                if (null != dispoable)
                {
                    dispoable.Dispose();
                }
            }

            // Only JobManagerConfigurationBase instances are accepted. Any other
            // IJobManagerConfiguration becomes null here and fails on the next line with
            // NullReferenceException.
            jobManagerConfiguration = configuration as JobManagerConfigurationBase;
            jobManagerConfiguration.AddPlatformSpecificTypes();
            // The factory is rebuilt from the new configuration's LifeStyle, so managers from the
            // old factory are not reused.
            jobManagerFactory = CreateJobManagerFactory(jobManagerConfiguration.LifeStyle);
        }

        /// <summary>
        ///     Create JobManager for the job.
        /// </summary>
        /// <param name="job">Job.</param>
        /// <returns>JobManager for the job.</returns>
        public static IJobManager For(IJob job)
        {
            // Unlike For(job, user), this overload takes no lock and stamps the job's CreatorApp
            // from the configuration before creating the manager.
            if (jobManagerConfiguration == null || null == jobManagerFactory)
            {
                throw new Exception("Job manager configuration is missing. Please call Configure method.");
            }

            ((Job)job).CreatorApp = jobManagerConfiguration.JobCreatorAppName;
            return jobManagerFactory.Create(job);
        }

        /// <summary>
        ///     Create JobManager for the job and user.
        /// </summary>
        /// <param name="job">Job.</param>
        /// <param name="user">User.</param>
        /// <returns>JobManager for the job.</returns>
        public static IJobManager For(IJob job, IUser user)
        {
            // The configuration check and the Create call happen together under the lock, so
            // concurrent callers of this overload cannot create managers at the same time.
            lock (NewJobCreationLock)
            {
                if (jobManagerConfiguration == null || null == jobManagerFactory)
                {
                    throw new Exception("Job manager configuration is missing. Please call Configure method.");
                }

                return jobManagerFactory.Create(job, user);
            }
        }

        /// <summary>
        ///     Create JobManager for the job id.
        /// </summary>
        /// <param name="jobId">Job id</param>
        /// <returns>JobManager for the job.</returns>
        public static IJobManager For(Guid jobId)
        {
            if (jobManagerConfiguration == null || null == jobManagerFactory)
            {
                throw new Exception("Job manager configuration is missing. Please call Configure method.");
            }

            return jobManagerFactory.Create(jobId);
        }

        /// <summary>
        ///     Create JobManager for the job id and user.
        /// </summary>
        /// <param name="jobId">Job id</param>
        /// <param name="user">User.</param>
        /// <returns>JobManager for the job.</returns>
        public static IJobManager For(Guid jobId, IUser user)
        {
            if (jobManagerConfiguration == null || null == jobManagerFactory)
            {
                throw new Exception("Job manager configuration is missing. Please call Configure method.");
            }

            return jobManagerFactory.Create(jobId, user);
        }

        /// <summary>
        ///     Releases configuration resources.
        ///     (Any existing job manager will not work after this call.)
        /// </summary>
        public static void Release()
        {
            // Configuration and factory fields are kept. Configure may be called again only if the
            // factory then reports CanReleaseConfiguration.
            if (jobManagerFactory != null)
            {
                jobManagerFactory.Release();
            }
        }

        /// <summary>
        ///     Release associated resources to the jobId.
        /// </summary>
        /// <param name="jobId">Job id which is obtained from Guid.NewGuid().</param>
        public static void Release(Guid jobId)
        {
            if (jobManagerFactory != null)
            {
                jobManagerFactory.Release(jobId);
            }
        }

        /// <summary>
        ///     Gets local job list for the current login user.
        /// </summary>
        /// <returns>Job Summary list.</returns>
        public static IEnumerable<IJobSummary> GetLocalJobList()
        {
            if (jobManagerConfiguration == null)
            {
                throw new Exception("Job manager configuration is missing.");
            }

            // GetAuthentication is called twice and may return different objects if the
            // configuration changes in between. A null user is still passed on to the persistency
            // factory.
            IUser currentLoginUser = (GetAuthentication() != null) ? GetAuthentication().CurrentLoginUser : null;
            ILocalPersistencyOptions diskOptions = jobManagerConfiguration.Container.Resolve<ILocalPersistencyOptions>();
            IPersistencyFactory persistencyFactory = jobManagerConfiguration.Container.Resolve<IPersistencyFactory>();
            IPersistencyLocal localPersistency = persistencyFactory.CreateLocalPersistency(currentLoginUser, diskOptions);
            if (localPersistency != null)
            {
                IJobListing localDiskPersistency = localPersistency as IJobListing;
                if (localDiskPersistency != null)
                {
                    // Returns null rather than an empty list when local persistency is missing or
                    // does not support listing, so callers must check for null.
                    return localDiskPersistency.GetJobSummaryList();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets job list as IJobSummary
        /// </summary>
        /// <param name="skipThisJobList">Skip this job list. This will not be in result.</param>
        /// <param name="lastUpdated">List of Jobs whose update time is greater than DateTime ( Utc time). Pass 0L to obtain all Jobs.</param>
        /// <returns>Job Summary list.</returns>
        /// <exception cref="Exception">
        ///     When JobManager is not configured. Please call Configure method.
        /// </exception>
        public static IEnumerable<IJobSummary> GetLocalJobList(IList<Guid> skipThisJobList, long lastUpdated)
        {
            // This variant filters the list: jobs whose ids are in skipThisJobList are left out,
            // and lastUpdated 0L returns all jobs.
            if (jobManagerConfiguration == null)
            {
                throw new Exception("Job manager configuration is missing.");
            }
            IUser currentLoginUser = (GetAuthentication() != null) ? GetAuthentication().CurrentLoginUser : null;
            ILocalPersistencyOptions diskOptions = jobManagerConfiguration.Container.Resolve<ILocalPersistencyOptions>();
            IPersistencyFactory persistencyFactory = jobManagerConfiguration.Container.Resolve<IPersistencyFactory>();
            IPersistencyLocal localPersistency = persistencyFactory.CreateLocalPersistency(currentLoginUser, diskOptions);
            if (localPersistency != null)
            {
                IJobListing localDiskPersistency = localPersistency as IJobListing;
                if (localDiskPersistency != null)
                {
                    return localDiskPersistency.GetJobSummaryList(skipThisJobList, lastUpdated);
                }
            }

            return null;
        }

        /// <summary>
        ///     Gets local job list for a passed user.
        /// </summary>
        /// <param name="currentUser">Current user.</param>
        /// <returns>Job list for the passed user.</returns>
        /// <exception cref="Exception">
        ///     When JobManager is not configured. Please call Configure method.
        /// </exception>
        public static IEnumerable<IJobSummary> GetLocalJobList(IUser currentUser)
        {
            if (jobManagerConfiguration == null)
            {
                throw new Exception("Job manager configuration is missing.");
            }

            // Uses the user passed in rather than the logged-in user, so a list for another user
            // can be read without logging in.
            ILocalPersistencyOptions diskOptions = jobManagerConfiguration.Container.Resolve<ILocalPersistencyOptions>();
            IPersistencyFactory persistencyFactory = jobManagerConfiguration.Container.Resolve<IPersistencyFactory>();
            IPersistencyLocal localPersistency = persistencyFactory.CreateLocalPersistency(currentUser, diskOptions);
            if (localPersistency != null)
            {
                IJobListing localDiskPersistency = localPersistency as IJobListing;
                if (localDiskPersistency != null)
                {
                    return localDiskPersistency.GetJobSummaryList();
                }
            }

            return null;
        }

        /// <summary>
        ///     Deletes the job from server and client. If the job could not be deleted on the server, a copy is kept on client, in Job History.
        /// </summary>
        /// <param name="jobId">Guid of he job.</param>
        /// <returns>
        ///     true   Decleted the job successfully.
        ///     false  Not able to delete the job.
        /// </returns>
        public static bool DeleteJob(Guid jobId)
        {
            // The server delete is attempted only when a user is logged in. With no login,
            // keepHistory stays false and the job is removed locally without keeping history.
            IUser currentLoginUser = (GetAuthentication() != null) ? GetAuthentication().CurrentLoginUser : null;
            bool keepHistory = false;
            if (null != currentLoginUser)
            {
                UserManagement userManagement = JobManagerFactoryUtil.GetUserManagement(jobManagerConfiguration);
                IStreamPersistencyOptions streamPersistencyOptions = jobManagerConfiguration.Container.Resolve<IStreamPersistencyOptions>();
                IPersistencyFactory persistencyFactory = jobManagerConfiguration.Container.Resolve<IPersistencyFactory>();
                IPersistencyStream streamPersistency = persistencyFactory.CreateStreamPersistency(userManagement.UserRoleValidators.UploadJobValidator, userManagement.UserRoleValidators.DownloadJobValidator, streamPersistencyOptions, currentLoginUser, new NoLogger());
                if (null != streamPersistency)
                {
                    UserSynchroInformation userSynchroInformation = new UserSynchroInformation { Account = currentLoginUser.Tenant.AccountName, UserId = currentLoginUser.UserId };
                    // The server receives one serialized bulk-delete wrapper that names the job
                    // both as the owner and as the single deleted entity, with dates written in
                    // ISO format.
                    string json = JsonConvert.SerializeObject(new SynchroBulkDeletedEntityWrapper(jobId, new List<Guid> { jobId }, typeof(Job).Name, userSynchroInformation, jobManagerConfiguration.JobCreatorAppName), Formatting.None, new IsoDateTimeConverter());
                    IEnumerable<string> listOfEntities = new List<string> { json };
                    try
                    {
                        // When the server reports failure, the local delete keeps a copy in Job
                        // History.
                        keepHistory = !streamPersistency.DeleteJob(jobId, listOfEntities);
                    }
                    catch (Exception)
                    {
                        // The job is removed locally with a copy kept in Job History before the
                        // exception is rethrown.
                        keepHistory = true;
                        DeleteLocalJob(jobId, keepHistory);
                        throw;
                    }
                }
            }

            // Also runs when no server persistency could be created. In that case keepHistory is
            // false and the job is removed without keeping history.
            return DeleteLocalJob(jobId, keepHistory);
        }

        /// <summary>
        ///     Deletes the job from client.
        /// </summary>
        /// <param name="jobId">Guid of he job.</param>
        /// <param name="keepHistory">true  job will be kept in Job History else false</param>
        /// <returns>
        ///     true   Decleted the job successfully.
        ///     false  Not able to delete the job.
        /// </returns>
        public static bool DeleteLocalJob(Guid jobId, bool keepHistory)
        {
            IUser currentLoginUser = (GetAuthentication() != null) ? GetAuthentication().CurrentLoginUser : null;
            ILocalPersistencyOptions diskOptions = jobManagerConfiguration.Container.Resolve<ILocalPersistencyOptions>();
            IPersistencyFactory persistencyFactory = jobManagerConfiguration.Container.Resolve<IPersistencyFactory>();
            IPersistencyLocal localPersistency = persistencyFactory.CreateLocalPersistency(currentLoginUser, diskOptions);
            // Returns false when no local persistency is available, instead of throwing.
            return null != localPersistency && localPersistency.DeleteJob(jobId, keepHistory);
        }

        /// <summary>
        ///     Deletes the job from client for the passed user.
        /// </summary>
        /// <param name="jobId">Guid of he job.</param>
        /// <param name="keepHistory">true  job will be kept in Job History else false</param>
        /// <param name="currentUser">Current User.</param>
        /// <returns>
        ///     true   Decleted the job successfully.
        ///     false  Not able to delete the job.
        /// </returns>
        public static bool DeleteLocalJob(Guid jobId, bool keepHistory, IUser currentUser)
        {
            ILocalPersistencyOptions diskOptions = jobManagerConfiguration.Container.Resolve<ILocalPersistencyOptions>();
            IPersistencyFactory persistencyFactory = jobManagerConfiguration.Container.Resolve<IPersistencyFactory>();
            IPersistencyLocal localPersistency = persistencyFactory.CreateLocalPersistency(currentUser, diskOptions);
            return null != localPersistency && localPersistency.DeleteJob(jobId, keepHistory);
        }

        /// <summary>
        ///      Gets the authentication object, which is configured here: <see cref="IJobManagerConfiguration.UserAuthentication"/>
        /// </summary>
        /// <returns>Authentication object.</returns>
        public static IUserAuthentication GetAuthentication()
        {
            // Every caller in this class that needs the current user goes through here, so they
            // all throw when Configure has not been called.
            if (jobManagerConfiguration == null)
            {
                throw new Exception("Job manager configuration is missing. Please call Configure method.");
            }

            return jobManagerConfiguration.UserAuthentication;
        }

        /// <summary>
        ///      Gets the current data and time of the server.
        /// </summary>
        /// <returns>current server date and time.</returns>
        public static string GetServerCurrentDateAndTime()
        {
            IStreamPersistencyOptions streamPersistencyOptions = jobManagerConfiguration.Container.Resolve<IStreamPersistencyOptions>();
            // The address is formed as ServerAddress + "/" + path, so a ServerAddress ending in
            // "/" produces a double slash.
            string address = string.Format("{0}/{1}", streamPersistencyOptions.ServerAddress, "iamproxy/v1/accounts");
            string result = WebRequestHelper.GetResponseData(WebRequestHelper.CreateHttpWebRequest(address, "POST", "application/json", string.Empty));
            // The explicit string cast on the parsed JObject throws unless the parsed token can be
            // converted to a string.
            return (string)Newtonsoft.Json.Linq.JObject.Parse(result);
        }

        #region Factory creation helper methods
        private static IJobManagerFactory CreateJobManagerFactory(LifeStyle lifeStyle)
        {
            // Each LifeStyle maps to its own factory class. Any unlisted enum value throws
            // ArgumentOutOfRangeException.
            switch (lifeStyle)
            {
                case LifeStyle.Singleton:
                    return new SingletonJobManagerFactory(jobManagerConfiguration);
                case LifeStyle.PerJob:
                    return new PerJobManagerFactory(jobManagerConfiguration);
                case LifeStyle.Transient:
                    return new TransientJobManagerFactory(jobManagerConfiguration);
                default:
                    throw new ArgumentOutOfRangeException("lifeStyle");
            }
        }
        #endregion
    }
}
