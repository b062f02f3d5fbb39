/*
 * Wraps one job for a client: it holds the job, builds its JobOperations and per-test
 * TestOperations, and relays the synchronization module's events as its own. The job arrives in
 * one of two ways. It can come at construction, either read from synchro by id or passed in and
 * saved. Otherwise it comes later through the JobReady or JobDownloadCompleted events, which adopt
 * synchro.Job when no job is set yet. Each of these paths ends in CreateJobOperation, which builds
 * the operations only once; Dispose cancels the shared token, detaches the handlers the
 * constructors attached, disposes synchro and the SyncControl, and clears Job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Mvvm;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.JobManager.Definitions.EventArguments;
using System.Threading;

namespace Ralsanex.TestFlow.JobManager.Client
{
	/// <summary>
	/// JobMangerInternal2 represents a job manager instance for a job. Other job managers may exist.
	/// </summary>
	internal sealed class JobManagerInternal2 : IJobManager, IDisposable
	{
		/// <summary>
		/// Null when built with the job-only constructor; the methods that read its current user or
		/// validators check it for null first.
		/// </summary>
		private readonly UserManagement m_userManagement;
		/// <summary>
		/// Cancelled first in Dispose; the factory hands this source's token to the SyncControl it
		/// passes in alongside it.
		/// </summary>
		private readonly CancellationTokenSource cancellationTokenSource;
		/// <summary>
		/// Inner exceptions collected from synchro's OnException, exposed through Exceptions and
		/// cleared on Dispose when a job is set.
		/// </summary>
		private readonly List<Exception> m_exceptions;

		private readonly ITFSOperations tfsOperations;

		//This controls syncing. Every instance of this class represents one job manager instance.
		//What is really required is that every job has only one sync controller..
		private readonly SyncControl syncControl;

		/// <summary>
		/// Shared start for the two synchro-backed constructors; HasValidJob begins true here and
		/// only OnSynchroException turns it false.
		/// </summary>
		private JobManagerInternal2(UserManagement userManagement, CancellationTokenSource cancellationTokenSource)
		{
			this.m_exceptions = new List<Exception>();

			m_userManagement = userManagement;

			this.cancellationTokenSource = cancellationTokenSource;

			HasValidJob = true;
		}

		/// <summary>
		/// An empty id is rejected. Handlers are attached before Read. If Read returns null, Job
		/// stays null, CreateJobOperation does nothing, and the operations are built later by
		/// SynchroJobReady or SynchroJobDownloadCompleted.
		/// </summary>
		public JobManagerInternal2(Guid jobId, ISynchroConfiguration synchroConfiguration, ITFSOperations tfsOperations,
								ISynchroInternal synchro, UserManagement userManagement, CancellationTokenSource cancellationTokenSource, SyncControl syncControl)
			: this(userManagement, cancellationTokenSource)
		{
			if (jobId.Equals(Guid.Empty))
			{
				throw new ArgumentNullException("jobId");
			}

			this._synchroConfiguration = synchroConfiguration;
			this.tfsOperations = tfsOperations;
			this.synchro = synchro;
			this.syncControl = syncControl;

			if (synchro != null)
			{
				ConnectSynchronizationModule();
				Job = synchro.Read(jobId);
			}

			// A job found here counts as already downloaded; its assignees and author become the
			// job users held by the role validators.
			if (Job != null)
			{
				IsJobDownloadCompleted = true;
				if ((userManagement != null) && (userManagement.UserRoleValidators != null))
				{
					userManagement.UserRoleValidators.SetJobUsers(Job.Assignees.ToArray(), Job.Author);
				}
			}

			CreateJobOperation();
		}

		/// <summary>
		/// For a job already held in memory. With a current user the job is marked Local and, when
		/// it has no author, gets the current user. synchroConfiguration is dereferenced for
		/// CreatorApp and TFS operations, so it must not be null; unlike the id constructor, TFS
		/// operations come from the configuration's factory.
		/// </summary>
		public JobManagerInternal2(IJob job, ISynchroConfiguration synchroConfiguration, ISynchroInternal synchroInternal, UserManagement userManagement
			, CancellationTokenSource cancellationTokenSource, SyncControl syncControl)
			: this(userManagement, cancellationTokenSource)
		{
			if (job == null)
			{
				throw new ArgumentNullException("job");
			}
			Job = job;
			if (userManagement != null && userManagement.CurrentUser != null)
			{
				((Job)Job).JobType = JobType.Local;
				if (job.Author == null)
				{
					((Job)Job).Author = userManagement.CurrentUser;
				}
			}
			((Job)job).CreatorApp = synchroConfiguration.JobManagerClientAppName;

			this._synchroConfiguration = synchroConfiguration;
			this.tfsOperations = synchroConfiguration.PersistencyFactory.CreateTFSOperations();
			this.synchro = synchroInternal;
			// Persisted through synchro when present; otherwise only its access time is stamped.
			if (synchro != null)
			{
				ConnectSynchronizationModule();
				synchro.Save(job);
			}
			else
			{
				((IJobInternal)Job).LastAccessTime = DateTime.UtcNow;
			}

			CreateJobOperation();

			IsJobDownloadCompleted = true;
		}

		/// <summary>
		/// Skips the shared constructor, so there is no user management, cancellation source or
		/// synchro, HasValidJob stays false, and JobOperations are built from the job alone.
		/// </summary>
		public JobManagerInternal2(IJob job)
		{
			if (job == null)
			{
				throw new ArgumentNullException("job");
			}
			Job = job;

			m_exceptions = new List<Exception>();
			CreateJobOperation();
		}

		public IEnumerable<Exception> Exceptions { get { return m_exceptions; } }

		public IJobOperations JobOperations { get; private set; }

		public IJob Job { get; private set; }

		public bool IsJobDownloadCompleted { get; private set; }

		public bool HasValidJob { get; private set; }

		/// <summary>
		/// NonSynchronized whenever synchro is absent, including after Dispose.
		/// </summary>
		public SynchroState SynchroState
		{
			get
			{
				if (synchro == null)
				{
					return SynchroState.NonSynchronized;
				}
				return synchro.SynchroState;
			}
		}

		public IConstraintContainer ConstraintContainer { get; private set; }

		public ITestOperations GetTestOperationsFor(Guid testId)
		{
			return GetTestOperationsForInternal(testId);
		}

		public void RefreshAccessToken(string serverSessionToken)
		{
			if (m_userManagement != null &&
				m_userManagement.CurrentUser != null)
			{
				((IUserInternal)m_userManagement.CurrentUser).ServerSessionToken = serverSessionToken;
			}
		}

		/// <summary>
		/// Stamps the current UTC time on the job; does nothing when no job is set.
		/// </summary>
		public void UpdateJobAccessTime()
		{
			if (Job != null)
			{
				IJobInternal jobInternal = (IJobInternal)Job;

				if (jobInternal != null)
				{
					jobInternal.LastAccessTime = DateTime.UtcNow;
				}
			}
		}

		public void UpdateUserName(string firstName, string lastName)
		{
			if (m_userManagement != null && m_userManagement.CurrentUser != null)
			{
				IUserBasicInformationInternal userInternal = (IUserBasicInformationInternal)(IUserInternal)m_userManagement.CurrentUser;

				userInternal.FirstName = firstName;
				userInternal.LastName = lastName;
			}
		}

		/// <summary>
		/// Returns null when the id matches no test in Job.Tests or when no synchro exists, so
		/// callers of GetTestOperationsFor must handle null.
		/// </summary>
		private ITestOperations GetTestOperationsForInternal(Guid testId)
		{
			var test = Job.Tests.FirstOrDefault(t => t.ObjectUniqueIdentifier.Equals(testId));

			if (test != null && synchro != null)
			{
				//ConstraintContainer provides information is this test currently modified by somebody else
				return new TestOperations(testId, synchro, ConstraintContainer, m_userManagement, _synchroConfiguration.JobFileCopyUtility, _synchroConfiguration.LocalPersistencyOptions, tfsOperations, _synchroConfiguration.TFSCommunicationOptions);
			}

			return null;
		}

		bool disposed;
		/// <summary>
		/// Runs once. The token is cancelled before synchro is detached and disposed. The
		/// ConstraintFail handler is removed before Job is cleared, since afterwards there is no
		/// reference left to detach from.
		/// </summary>
		public void Dispose()
		{
			if (!disposed)
			{
				disposed = true;

				if (cancellationTokenSource != null)
				{
					cancellationTokenSource.Cancel();
				}

				if (synchro != null)
				{
					DisconnectSynchronizationModule();
					IDisposable disposableSynchro = synchro as IDisposable;
					if (disposableSynchro != null)
					{
						disposableSynchro.Dispose();
					}
				}

				var internalJob = (IJobInternal)Job;
				if (internalJob != null)
				{
					internalJob.ConstraintFail -= JobInternalConstraintFail;
					m_exceptions.Clear();
				}

				if (syncControl != null)
				{
					syncControl.Dispose();
				}

				JobOperations = null;
				Job = null;
				synchro = null;
			}
		}

		/// <summary>
		/// Relays every synchro update; then, when a job is set and the changed entity is a Test or
		/// TestCategory, tries to close the test list transaction.
		/// </summary>
		private void SynchroJobUpdated(object sender, JobEntityChangeEventArg<ISynchroObject> e)
		{
			if (JobUpdated != null)
			{
				JobUpdated(this, e);
			}

			if (Job != null)
			{
				if (e.ChangeEntityType == typeof(Test) || e.ChangeEntityType == typeof(TestCategory))
				{
					SignalTestListUpdated();
				}
			}
		}

		/// <summary>
		/// Commits only when synchro's JobSyncState reports no pending test updates; otherwise it
		/// just logs and waits for a later call. synchro must be a SynchroInternal2 for the cast.
		/// Test identifiers are committed before categories. When the category commit reports true,
		/// its deleted items are removed from local disk before TestListTransactionCompleted fires.
		/// </summary>
		private void SignalTestListUpdated()
		{
			if (!((SynchroInternal2)synchro).JobSyncState.TestUpdatesAvailable)
			{
				var masterJob = ((IJobInternal)Job);
				//Master json translation ids needs to be committed after the Candidate truth list is done
				((TestIdentifiers)masterJob.MasterTestIdentifiers).Commit();

				if (((TestCategories)masterJob.TestCategories).Commit())
				{
					var deletedTestCategories = masterJob.TestCategories.GetDeletedItems();
					synchro.DeleteJobEntityFromLocalDisk(deletedTestCategories, false);
				}
				var handler = TestListTransactionCompleted;
				if (handler != null)
				{
					handler();
				}
				Log.LogDebug(this, String.Format("TestList was signaled (handler:{0})", handler == null));
			}
			else
			{
				Log.LogDebug(this, "Test list was not signaled because test updates were still available");
			}
		}

		private void SynchroJobEntityDeleted(object sender, EventArgs<List<ISynchroObject>> e)
		{
			if (JobEntityDeleted != null)
			{
				JobEntityDeleted(this, e);
			}
		}

		/// <summary>
		/// The manager is disposed before JobDeleted is raised, so subscribers see Job as null and
		/// synchro detached; the synchro sender is forwarded rather than this.
		/// </summary>
		private void SynchroJobDeleted(object sender, EventArgs<bool> e)
		{
			Dispose();
			if (JobDeleted != null)
			{
				JobDeleted(sender, e);
			}
		}

		public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
		public event EventHandler<EventArgs<bool>> JobSyncedToServer;
		public event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;
		public event EventHandler<EventArgs<bool>> JobReady;
		public event EventHandler<ConstraintFailEventArgs> ConstraintFail;
		public event EventHandler<JobDownloadCompletedEventArgs> OnJobComplete;
		public event EventHandler<ExceptionEventArgs<Exception>> OnException;
		public event EventHandler<EventArgs<bool>> JobDeleted;
		public event Action TestListTransactionCompleted;

		public SynchroLevel SynchroLevel
		{
			get
			{
				return syncControl.SynchroLevel;
			}
			set
			{
				syncControl.SynchroLevel = value;
			}
		}

		/// <summary>
		/// True for every SynchroLevel other than SynchroOff.
		/// </summary>
		public bool Syncing
		{
			get
			{
				return syncControl.SynchroLevel != SynchroLevel.SynchroOff;
			}
		}

		public bool SynchroActive
		{
			get
			{
				return syncControl.Active;
			}
			set
			{
				syncControl.Active = value;
			}
		}

		private ISynchroConfiguration _synchroConfiguration;
		private ISynchroInternal synchro;

		/// <summary>
		/// Each handler here is removed by DisconnectSynchronizationModule, which Dispose calls; a
		/// handler left attached would keep forwarding into a disposed manager.
		/// </summary>
		private void ConnectSynchronizationModule()
		{
			synchro.JobUpdated += SynchroJobUpdated;
			synchro.JobEntityDeleted += SynchroJobEntityDeleted;
			synchro.JobReady += SynchroJobReady;
			synchro.JobDownloadCompleted += SynchroJobDownloadCompleted;
			synchro.JobDeleted += SynchroJobDeleted;
			synchro.OnException += OnSynchroException;
			synchro.JobSyncedToServer += OnJobSyncedToServer;
			synchro.JobResultFileUploadProgressEvent += Synchro_JobResultFileUploadProgressEvent;
		}
		public event EventHandler<JobResultFileUploadProgressEventArgs> JobResultFileUploadProgressEvent;

		private void Synchro_JobResultFileUploadProgressEvent(object sender, JobResultFileUploadProgressEventArgs e)
		{
			if (JobResultFileUploadProgressEvent != null)
			{
				JobResultFileUploadProgressEvent(sender, e);
			}
		}

		private void DisconnectSynchronizationModule()
		{
			synchro.JobUpdated -= SynchroJobUpdated;
			synchro.JobEntityDeleted -= SynchroJobEntityDeleted;
			synchro.JobReady -= SynchroJobReady;
			synchro.JobDownloadCompleted -= SynchroJobDownloadCompleted;
			synchro.JobDeleted -= SynchroJobDeleted;
			synchro.OnException -= OnSynchroException;
			synchro.JobSyncedToServer -= OnJobSyncedToServer;
			synchro.JobResultFileUploadProgressEvent -= Synchro_JobResultFileUploadProgressEvent;
		}

		/// <summary>
		/// A server error with reason JobRetrieval ends the download as failed: complete but not
		/// valid. Every inner exception is kept in Exceptions, then the event is forwarded
		/// unchanged.
		/// </summary>
		private void OnSynchroException(object sender, ExceptionEventArgs<Exception> ex)
		{
			var serverPersistencyException = ex.InnerException as ServerPersistencyException;

			if (serverPersistencyException != null && serverPersistencyException.ErrorReason == ServerPersistencyErrorReason.JobRetrieval)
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
				JobSyncedToServer(sender, e);
			}
		}

		private void SynchroJobDownloadCompleted(object sender, JobDownloadCompletedEventArgs e)
		{
			//We will get notification when only on the first job download so that's why
			if (e.IsJobFound)
			{
				// Only the first job supplied is kept; later completions reuse it, and
				// CreateJobOperation's guard keeps the existing operations.
				if (Job == null)
				{
					Job = synchro.Job;

					if (m_userManagement != null)
					{
						IUserRoleValidators setValidators = m_userManagement.UserRoleValidators;
						if (setValidators != null)
						{
							setValidators.SetJobUsers(Job.Assignees.Cast<IUser>(), Job.Author);
						}
					}
				}

				CreateJobOperation();
			}

			// The download is marked complete even when no job was found, but the job is marked
			// valid only when one was found.
			IsJobDownloadCompleted = true;
			if (e.IsJobFound && Job != null)
			{
				HasValidJob = true;
			}

			UpdateJobAccessTime();

			if (OnJobComplete != null)
			{
				OnJobComplete(this, e);
			}

			// A completed download may itself finish the test list, so the transaction check runs
			// here too.
			if (Job != null)
			{
				SignalTestListUpdated();
			}
		}

		/// <summary>
		/// A false flag only forwards the event. A true flag adopts synchro.Job if none is set,
		/// stamps its access time, registers its job users and marks the job valid.
		/// </summary>
		private void SynchroJobReady(object sender, EventArgs<bool> e)
		{
			if (e.Data)
			{
				if (Job == null)
				{
					Job = synchro.Job;
					UpdateJobAccessTime();

					if (m_userManagement != null && m_userManagement.UserRoleValidators != null)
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

		/// <summary>
		/// Does nothing without a job or once operations exist, which also keeps ConstraintFail
		/// from being subscribed twice. With synchro, the operations work through it; without it,
		/// they act on the in-memory job.
		/// </summary>
		private void CreateJobOperation()
		{
			if (Job == null || JobOperations != null)
				return;

			var jobInternal = (IJobInternal)Job;

			ConstraintContainer = new ConstraintContainer(Job);

			JobOperations = synchro != null
				? new JobOperations(synchro, m_userManagement, ConstraintContainer, _synchroConfiguration.JobFileCopyUtility, _synchroConfiguration.LocalPersistencyOptions, tfsOperations, _synchroConfiguration.TFSCommunicationOptions)
				: new JobOperations(Job, ConstraintContainer);

			jobInternal.ConstraintFail += JobInternalConstraintFail;
		}

		/// <summary>
		/// Forwards job constraint failures with the job's own sender.
		/// </summary>
		private void JobInternalConstraintFail(object sender, ConstraintFailEventArgs e)
		{
			if (ConstraintFail != null)
			{
				ConstraintFail(sender, e);
			}
		}
	}
}
