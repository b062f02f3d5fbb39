/*
 * Hands out one shared job manager per job id, counting references so that a manager is disposed
 * only when its last holder releases it. The public Create overloads resolve a UserManagement from
 * the configuration or from a given user. They pass it to a private Create that either increments
 * the count and returns the cached manager or builds a new one. Building a manager wires one
 * CancellationTokenSource, SyncControl, synchro configuration, TFS operations object and
 * SynchroInternal2 into a JobManagerInternal2. All three dictionaries are read and written under
 * syncRoot, and per-job sync states outlive individual managers until the parameterless Release
 * clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Ralsanex.Mvvm;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Utility.Network;

namespace Ralsanex.TestFlow.JobManager.Client
{
	/// <summary>
	/// PerJobManagerFactory allocates JobManager instances only once per file regardless of userrights and configuration.
	/// </summary>
	internal class PerJobManagerFactory2 : IJobManagerFactory
	{
		private readonly IJobManagerConfiguration m_jobManagerConfiguration;

		//Do this mostly preventively so we may not need to count the references at all.
		private readonly object syncRoot = new object();

		/// <summary>
		/// Counts start at 1 when a manager is built and rise by one on each further Create for the
		/// same id.
		/// </summary>
		private readonly Dictionary<Guid, IJobManager> m_jobManagers = new Dictionary<Guid, IJobManager>();
		private readonly Dictionary<Guid, int> jobManagerRefCount = new Dictionary<Guid, int>();

		/// <summary>
		/// Sync state per job id, created on first use by CreateSynchro and kept when a manager is
		/// released and recreated; only the parameterless Release clears it.
		/// </summary>
		private readonly Dictionary<Guid, IJobSyncState> jobsSyncState = new Dictionary<Guid, IJobSyncState>();

		public PerJobManagerFactory2(IJobManagerConfiguration jobManagerConfiguration)
		{
			m_jobManagerConfiguration = jobManagerConfiguration;
		}

		/// <summary>
		/// True only when no manager is cached.
		/// </summary>
		public bool CanReleaseConfiguration
		{
			get
			{
				lock (syncRoot)
				{
					return m_jobManagers.Count == 0;
				}
			}
		}

		public IJobManager Create(Guid jobId)
		{
			UserManagement userManagement = JobManagerFactoryUtil.GetUserManagement(m_jobManagerConfiguration);
			return Create(jobId, userManagement);
		}

		public IJobManager Create(Guid jobId, IUser user)
		{
			UserManagement userManagement = JobManagerFactoryUtil.GetUserManagement(user);
			return Create(jobId, userManagement);
		}

		public IJobManager Create(IJob job)
		{
			UserManagement userManagement = JobManagerFactoryUtil.GetUserManagement(m_jobManagerConfiguration, job);
			return Create(job, userManagement);
		}

		public IJobManager Create(IJob job, IUser user)
		{
			UserManagement userManagement = JobManagerFactoryUtil.GetUserManagement(user);
			return Create(job, userManagement);
		}

		/// <summary>
		/// Decrements the job's count, and at zero disposes the manager and drops its entries.
		/// Example: two Create calls give a count of 2; the first Release leaves 1 with the manager
		/// alive, and the second reaches 0 and disposes it. Unknown ids are ignored.
		/// </summary>
		public void Release(Guid jobId)
		{
			lock (syncRoot)
			{
				if (m_jobManagers.Keys.Count > 0)
				{
					if (jobManagerRefCount.ContainsKey(jobId))
					{
						jobManagerRefCount[jobId]--;
						Log.LogDebug(this, string.Format("Release: RefCount set to {0}, jobID:{1}", jobManagerRefCount[jobId], jobId));
						if (jobManagerRefCount[jobId] == 0)
						{
							IDisposable disposableJobManager = m_jobManagers[jobId] as IDisposable;
							if (disposableJobManager != null)
							{
								disposableJobManager.Dispose();
								m_jobManagers.Remove(jobId);
							}
							jobManagerRefCount.Remove(jobId);
						}
					}
				}
			}
		}

		#region IJobManagerFactory Members

		/// <summary>
		/// Disposes every cached manager regardless of remaining counts and clears all three
		/// dictionaries.
		/// </summary>
		public void Release()
		{
			lock (syncRoot)
			{
				if (m_jobManagers.Keys.Count > 0)
				{
					foreach (Guid guid in m_jobManagers.Keys)
					{
						IDisposable disposableJobManager = m_jobManagers[guid] as IDisposable;
						if (disposableJobManager != null)
						{
							disposableJobManager.Dispose();
						}
					}
					m_jobManagers.Clear();
					jobManagerRefCount.Clear();
				}
				jobsSyncState.Clear();
			}
		}

		#endregion

		/// <summary>
		/// For a cached job, the passed job and user management are ignored and the existing
		/// manager is returned with one more reference. For a new job, synchro is created before
		/// the manager, whose constructor saves the passed job through it.
		/// </summary>
		private IJobManager Create(IJob job, UserManagement userManagement)
		{
			lock (syncRoot)
			{
				var jobId = job.ObjectUniqueIdentifier;
				if (m_jobManagers.ContainsKey(jobId))
				{
					jobManagerRefCount[jobId]++;
					Log.LogDebug(this, string.Format("For: RefCount set to {0}, jobID:{1}", jobManagerRefCount[jobId], jobId));
					return m_jobManagers[jobId];
				}
				jobManagerRefCount[jobId] = 1;
				Log.LogDebug(this, string.Format("For: RefCount set to {0}, jobID:{1}", jobManagerRefCount[jobId], jobId));
				IUser currentUser = null;
				if (userManagement != null)
				{
					currentUser = userManagement.CurrentUser;
				}
				CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
				SyncControl syncControl = new SyncControl(SynchronizationService.Instance, cancellationTokenSource.Token);
				ISynchroConfiguration synchroConfiguration = ((JobManagerConfigurationBase)m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
				ITFSOperations tfsOperations = synchroConfiguration.PersistencyFactory.CreateTFSOperations();
				SynchroInternal2 synchroInternal = CreateSynchro(jobId, userManagement, synchroConfiguration, tfsOperations, syncControl);
				JobManagerInternal2 jobManager  = new JobManagerInternal2(job, synchroConfiguration, synchroInternal, userManagement, cancellationTokenSource, syncControl);
				m_jobManagers.Add(jobId, jobManager);
				return jobManager;
			}
		}

		/// <summary>
		/// Called only from CreateSynchro while syncRoot is held. The path is fixed by the first
		/// call for a job; later paths for that job are ignored.
		/// </summary>
		private IJobSyncState GetJobSyncState(Guid jobId, string localPersistencyPath)
		{
			if (!jobsSyncState.ContainsKey(jobId))
			{
				string path = Path.Combine(localPersistencyPath, jobId.ToString());
				jobsSyncState[jobId] = new JobSyncState(path, jobId);
			}
			return jobsSyncState[jobId];
		}

		/// <summary>
		/// Same flow as the job overload, but the new manager reads its job by id. A count of 3 or
		/// more before the increment is only logged, not refused; for example, a count of 3 is
		/// logged and then becomes 4.
		/// </summary>
		private IJobManager Create(Guid jobId, UserManagement userManagement)
		{
			lock (syncRoot)
			{
				if (m_jobManagers.ContainsKey(jobId))
				{
					if( jobManagerRefCount[jobId] >= 3)
					{
						Log.LogDebug(this, string.Format("oups! jobManagerRefCount=={0}:This is suspicious", jobManagerRefCount[jobId]));
					}

					jobManagerRefCount[jobId]++;
					Log.LogDebug(this, string.Format("For: RefCount set to {0}, jobID:{1}", jobManagerRefCount[jobId], jobId));
					return m_jobManagers[jobId];
				}
				jobManagerRefCount[jobId] = 1;
				Log.LogDebug(this, string.Format("For: RefCount set to {0}, jobID:{1}", jobManagerRefCount[jobId], jobId));
				IUser currentUser = null;
				if (userManagement != null)
				{
					currentUser = userManagement.CurrentUser;
				}
				CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
				SyncControl syncControl = new SyncControl(SynchronizationService.Instance, cancellationTokenSource.Token);
				ISynchroConfiguration synchroConfiguration = ((JobManagerConfigurationBase)m_jobManagerConfiguration).CreateSynchroConfiguration(currentUser);
				ITFSOperations tfsOperations = synchroConfiguration.PersistencyFactory.CreateTFSOperations();
				SynchroInternal2 synchroInternal = CreateSynchro(jobId, userManagement, synchroConfiguration, tfsOperations, syncControl);
				JobManagerInternal2 jobManager = new JobManagerInternal2(jobId, synchroConfiguration, tfsOperations, synchroInternal, userManagement, cancellationTokenSource, syncControl);
				m_jobManagers.Add(jobId, jobManager);
				return jobManager;
			}
		}

		/// <summary>
		/// Returns null when the configuration or its local options are missing, in which case the
		/// manager is built without synchro. Local persistency is set up first so its path can be
		/// copied into the stream options before the stream persistency is created from them.
		/// </summary>
		private SynchroInternal2 CreateSynchro(Guid jobID, UserManagement userManagement, ISynchroConfiguration synchroConfiguration, ITFSOperations tfsOperations, SyncControl syncControl)
		{
			string localPersistencyPath = string.Empty;
			IPersistencyLocal persistencyLocal = null;

			ILocalPersistencyReader localPersistencyReader = null;
			ILocalPersistencyWriter localPersistencyWriter = null;

			IDownloadJobValidator downloadValidator = null;
			IUploadJobValidator uploadValidator = null;
			IPersistencyStream persistencyStream = null;

			IServerPersistencyReader serverPersistencyReader = null;
			IServerPersistencyWriter serverPersistencyWriter = null;

			if (synchroConfiguration == null
			|| synchroConfiguration.LocalPersistencyOptions == null
			|| (synchroConfiguration.LocalPersistencyOptions == null && synchroConfiguration.StreamPersistencyOptions == null))
			{
				return null;
			}

			// ====== Local Persistency Data Objects ==========

			IUser currentUser = userManagement == null ? null : userManagement.CurrentUser;
			string fileFolder = Constants.GetUserJobsFolder(currentUser);
			persistencyLocal = synchroConfiguration.PersistencyFactory.CreateLocalPersistency(synchroConfiguration.LocalPersistencyOptions, fileFolder);

			if (persistencyLocal != null)
			{
				localPersistencyReader = new LocalPersistencyReader(persistencyLocal);
				localPersistencyWriter = new LocalPersistencyWriter(persistencyLocal);
				localPersistencyPath = Constants.GetUserJobsFolder(currentUser, synchroConfiguration.LocalPersistencyOptions.Path);

				// local folder path used in server persistency...
				if (synchroConfiguration.StreamPersistencyOptions != null)
				{
					synchroConfiguration.StreamPersistencyOptions.LocalPersistencyPath = localPersistencyPath;
				}
			}

			// ====== Server Persistency Data Objects ==========

			if (userManagement != null && userManagement.UserRoleValidators != null)
			{
				downloadValidator = userManagement.UserRoleValidators.DownloadJobValidator;
				uploadValidator = userManagement.UserRoleValidators.UploadJobValidator;
			}
			else if (userManagement != null && userManagement.UserRoleValidators == null)
			{
				// When user management exists without role validators, the default validators are
				// built with true; with no user management at all, they are built with false.
				uploadValidator = new DefaultUploadJobValidator(true);
				downloadValidator = new DefaultDownloadJobValidator(true);
			}
			else
			{
				uploadValidator = new DefaultUploadJobValidator(false);
				downloadValidator = new DefaultDownloadJobValidator(false);
			}

			IJobSyncState jobSyncState = GetJobSyncState(jobID, localPersistencyPath);

			//The sync state is kept per job and is not reset when a job manager is released and recreated,
			//so a stalled state left over from a previous instance is cleared here.
			if (jobSyncState.Stalled)
			{
				jobSyncState.UnStallUpdates();
			}

			persistencyStream = synchroConfiguration.PersistencyFactory.CreateStreamPersistency(uploadValidator, downloadValidator, synchroConfiguration.StreamPersistencyOptions,
				jobSyncState, syncControl, currentUser);

			// Without a stream persistency, SynchroInternal2 receives null for both the server
			// reader and the server writer.
			if (persistencyStream != null)
			{
				serverPersistencyReader = new ServerPersistencyReader(persistencyStream, new PersistencyJobEntityFactory());
				serverPersistencyWriter = new ServerPersistencyWriter2(persistencyStream,
					synchroConfiguration.StreamPersistencyOptions, synchroConfiguration.LocalPersistencyOptions,
					tfsOperations, synchroConfiguration.TFSCommunicationOptions, userManagement, jobID, syncControl,
					synchroConfiguration.JobManagerClientAppName, synchroConfiguration.JobManagerClientInformation);
			}

			return new SynchroInternal2(localPersistencyPath,
				localPersistencyReader, localPersistencyWriter,
				persistencyLocal, serverPersistencyReader,
				serverPersistencyWriter, persistencyStream, tfsOperations,
				synchroConfiguration.TFSCommunicationOptions, syncControl, jobSyncState, userManagement);
		}

		/// <summary>
		/// These reads take syncRoot, like GetJobSynchroState.
		/// </summary>
		public bool Exists(Guid guid)
		{
			lock (syncRoot)
			{
				return m_jobManagers.ContainsKey(guid);
			}
		}

		/// <summary>
		/// Returns null for a job whose sync state was never created or was cleared by the
		/// parameterless Release.
		/// </summary>
		public IJobSyncState GetJobSyncState(Guid jobID)
		{
			lock (syncRoot)
			{
				if (jobsSyncState.ContainsKey(jobID))
				{
					return jobsSyncState[jobID];
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the cached manager's state; for a job with no cached manager it returns
		/// default(SynchroState).
		/// </summary>
		public SynchroState GetJobSynchroState(Guid jobID)
		{
			lock (syncRoot)
			{
				if (m_jobManagers.ContainsKey(jobID))
				{
					return m_jobManagers[jobID].SynchroState;
				}
			}
			return default(SynchroState);
		}
	}
}
