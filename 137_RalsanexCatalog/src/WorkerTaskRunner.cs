using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using Ralsanex.Platform;

namespace Ralsanex.Catalog
{
	/// <summary>
	/// Runs its tasks in order on one BackgroundWorker and reports weighted progress; each Run call
	/// attaches the DoWork and completion handlers once, so a reused runner runs and notifies once
	/// per Run.
	/// </summary>
	public class WorkerTaskRunner
	{
		private BackgroundWorker backgroundWorker;
		private RunWorkerCompletedEventHandler runnerCompletedDelegate;
		private WorkerTaskRunnerState runnerState;
		private readonly object syncRoot = new object();
		private readonly List<WorkerTask> tasks = new List<WorkerTask>();

		#region Ctor

		public WorkerTaskRunner(bool supportsCancel, bool continueOnError)
		{
			ContinueOnError = continueOnError;
			UseDefaultProgressWindow = true;
			this.backgroundWorker = new BackgroundWorker();
			this.SupportsCancel = supportsCancel;
			this.backgroundWorker.WorkerSupportsCancellation = false;
			this.backgroundWorker.WorkerReportsProgress = false;
		}

		#endregion

		#region Properties

		public bool UseDefaultProgressWindow { get; set; }

		public string ProgressWindowTitle { get; set; }

		public bool SupportsCancel { get; private set; }

		public bool ContinueOnError { get; private set; }

		public WorkerTask[] Tasks { get { return tasks.ToArray(); } }

		/// <summary>
		/// A global description text can be used to override tasks description at runtime (mainly used to provide a localized & more descriptive text).
		/// To reset the text, simply set it to null.
		/// </summary>
		/// <remarks>
		/// tasks description setting takes place before the task delegate execution, so it can be overriden anytime during the task execution.
		/// </remarks>
		public string AllTasksDescription { get; set; }

		/// <summary>
		/// A global action (verb) text can be used to override tasks actions at runtime (mainly used to provide a localized & more descriptive verb).
		/// To reset the text, simply set it to null.
		/// </summary>
		/// <remarks>
		/// tasks action setting takes place before the task delegate execution, so it can be overriden anytime during the task execution.
		/// </remarks>
		public string AllTasksAction { get; set; }

		public WorkerTaskRunnerState State
		{
			get { return this.runnerState; }
			// Once CancelPending is set it is kept until the loop processes it: a later Running
			// assignment is ignored, and cancel is accepted only from Pooled or Running.
			private set
			{
				lock (this.syncRoot)
				{
					// CancelPending flag is set out of band, don't override it before
					// being processed
					if(value==WorkerTaskRunnerState.CancelPending)
					{
						if(this.runnerState==WorkerTaskRunnerState.Pooled || this.runnerState==WorkerTaskRunnerState.Running)
							this.runnerState=WorkerTaskRunnerState.CancelPending;
						return;
					}
					if(value==WorkerTaskRunnerState.Running && this.runnerState==WorkerTaskRunnerState.CancelPending)
						return;

					this.runnerState = value;
				}
			}
		}

		#endregion

		#region Public methods

		public void AddWorkerTask(WorkerTask task)
		{
			task.Runner = this;
			tasks.Add(task);
		}

		public void Run()
		{
			Run(null);
		}

		public void Run(RunWorkerCompletedEventHandler runnerCompletedDelegate)
		{
			// Pooled is set before the worker starts so that a Cancel arriving before the loop
			// begins is still recorded.
			this.State = WorkerTaskRunnerState.Pooled;
			this.runnerCompletedDelegate = runnerCompletedDelegate;
			this.backgroundWorker.DoWork -= OnDoWork;
			this.backgroundWorker.RunWorkerCompleted -= OnRunWorkerCompleted;
			this.backgroundWorker.DoWork += OnDoWork;
			this.backgroundWorker.RunWorkerCompleted += OnRunWorkerCompleted;
			// The caller's UI synchronization context is passed as the argument so task code on
			// the worker thread can post back to it.
			this.backgroundWorker.RunWorkerAsync(Context.UISyncContext);
			if(this.Started != null)//Notify Started
				this.Started(this, new RunWorkerEventArgs(this, 0));
		}

		public void Cancel()
		{
			if (!this.SupportsCancel)
				return;
			this.State = WorkerTaskRunnerState.CancelPending;
		}

		public event EventHandler<RunWorkerEventArgs> Started;

		public event EventHandler<RunWorkerEventArgs> Progressed;

		/// <summary>
		/// Raised after calling the user delegate and before Completed.
		/// </summary>
		public event EventHandler<RunWorkerCompletedEventArgs> BeforeCompleted;
		
		/// <summary>
		/// Raised after calling the user delegate and BeforeCompleted.
		/// </summary>
		public event EventHandler<RunWorkerCompletedEventArgs> Completed;

		#endregion


		#region Internal methods

		internal bool CancellationPending { get { return this.State == WorkerTaskRunnerState.CancelPending; } }

		internal void NotifyTaskProgress(WorkerTask currTask)
		{
			if (this.Progressed != null)
			{
				int cumulativeCompletionPercent = 0;
				int cumulativeWeight = 0;
				foreach(var task in tasks)
				{
					cumulativeCompletionPercent += task.Percent * task.Weight;
					cumulativeWeight += task.Weight;
				}
				// Percent sums are scaled against total weight; with two tasks of weight 1 at 100
				// and 50, (150*100)/(2*100) gives 75. A total weight of zero throws
				// DivideByZeroException.
				var percentComplete = Math.Min(100, (cumulativeCompletionPercent * 100) / (cumulativeWeight * 100));
				this.Progressed(this, new RunWorkerEventArgs(this, percentComplete, currTask.Description, currTask.Action));
			}
		}

		#endregion


		#region Private methods

		void OnDoWork(object sender, DoWorkEventArgs e)
		{
			var stpw = Stopwatch.StartNew();
			var currSynchronizationContext = SynchronizationContext.Current;

			// The worker thread's own context is saved and restored in the finally block so the
			// borrowed UI context does not outlive the run.
			SynchronizationContext.SetSynchronizationContext(e.Argument as SynchronizationContext);
			int nErrors = 0;
			try
			{
				this.State = WorkerTaskRunnerState.Running;
				foreach(var task in tasks)
				{
					#region Execute task
					try
					{
						// Clear runs before the delegate, so errors and percent from an earlier
						// run are dropped first.
						task.Clear();
						NotifyTaskProgress(task);
						task.WorkDelegate(task);
					}
					catch (Exception ex)
					{
						// A failing delegate does not stop the loop here; whether to go on is
						// decided below by ContinueOnError.
						task.Errors.Add(ex);
					}
					#endregion

					// Cancellation is checked only between tasks, so a running delegate is never
					// interrupted.
					if(this.State == WorkerTaskRunnerState.CancelPending)
					{
						e.Cancel = true;
						this.State = WorkerTaskRunnerState.Cancelled;
						NotifyTaskProgress(task);
						return;
					}

					if (task.Errors.Count > 0 && !ContinueOnError)
					{
						this.State = WorkerTaskRunnerState.AbortedOnError;

						NotifyTaskProgress(task);

						return;
					}//next task

					// Percent is forced to 100 only for tasks that finished or whose errors are
					// tolerated, so the overall figure reaches 100 on success.
					task.Percent = 100;
					nErrors += task.Errors.Count;
					NotifyTaskProgress(task);
				}
				this.State = nErrors > 0 ? WorkerTaskRunnerState.CompletedWithError : WorkerTaskRunnerState.Completed;
			}
			finally
			{
				stpw.Stop();
				// Runs that are not cancelled last at least 500 ms, so a progress display does not
				// flash open and shut.
				if (!e.Cancel && stpw.ElapsedMilliseconds < 500)
					Thread.Sleep((int)(500 - stpw.ElapsedMilliseconds));
				SynchronizationContext.SetSynchronizationContext(currSynchronizationContext);
			}
		}

		void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The order is fixed: the delegate passed to Run first, then BeforeCompleted, then
			// Completed.
			if (this.runnerCompletedDelegate != null)
				this.runnerCompletedDelegate(this, e);	//Invoke the user's delegate

			if (this.BeforeCompleted != null)
				this.BeforeCompleted(this, e);
			if (this.Completed != null)
				this.Completed(this, e);
		}

		#endregion

		delegate void UpdateProgressDelegate(WorkerTask task, int percentComplete);
	}//class: WorkerTaskRunner
}
