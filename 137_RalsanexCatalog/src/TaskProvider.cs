/*
 * Serves task operations for the job service through a TaskClient built on first use. It tracks
 * the selected task and writes results into its workspace folder. Events from the client are
 * passed on to this provider's subscribers. Dispose detaches from the client and releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Ralsanex.Catalog.Jobs;

namespace Ralsanex.Catalog
{
	class TaskProvider : ITaskProvider, IDisposable
	{
		private Task selectedTask = null;
		private IJobService jobService = null;
		private TaskClient client = null;

		internal TaskProvider(IJobService jobService)
		{
			this.jobService = jobService;
		}

		#region ITaskProvider Members

		public event EventHandler SelectedTaskChanged;

		public event EventHandler ResultUpdated;

		public event EventHandler<TaskEventArgs> TaskSynchronised;

		public List<Task> Create(JobElement jobElement, string type, int count)
		{
			// Only the element's Id is passed on; the client creates count tasks of the given
			// type.
			return Client.Create(jobElement.Id, type, count);
		}

		public Task Get(string id)
		{
			return Client.GetTask(id);
		}

		public byte[] GetResult(string id, string name)
		{
			return Client.GetResult(id, name);
		}

		public byte[] GetInput(string id, string name)
		{
			return Client.GetInput(id, name);
		}

		public Task SelectedTask
		{
			get { return this.selectedTask; }
			set
			{
				// The change event fires on every assignment, even when the same task is set
				// again.
				this.selectedTask = value;
				if (SelectedTaskChanged != null)
				{
					SelectedTaskChanged(this, new EventArgs());
				}
			}
		}

		public bool SynchronisationRequired(Task task)
		{
			return Task.SynchornisationRequired(this.jobService.Workspace, task);
		}

		void jobManager_TaskSynchronised(object sender, TaskEventArgs e)
		{
			if ((this.jobService.AcceptedTestType==null)||(this.jobService.AcceptedTestType.Contains(e.Task.Input.Identification.TestName)))
			{
				if (TaskSynchronised != null)
				{
					TaskSynchronised(this, e);
				}
			}
		}

		/// <summary>
		/// Returns false and changes nothing when no task is selected.
		/// </summary>
		public bool UpdateResult(CompletionStatus completionStatus, Verdict verdict, List<string> resultsFilePath)
		{
			if (SelectedTask != null)
			{
				SelectedTask.Results.CompletionStatus = completionStatus;
				SelectedTask.Results.Verdict = verdict;
				SelectedTask.Results.CompletiontimeDatetime = System.DateTime.Today;
				SelectedTask.Results.CompletionTime = System.DateTime.Now;

				// The previous list of result files is replaced by the files passed in; a null
				// list leaves the task with none.
				SelectedTask.Results.ResultFiles.Files.Clear();
				
				if (resultsFilePath != null)
				{
					foreach (string resultFilePath in resultsFilePath)
					{
						string resultFileName = Path.GetFileName(resultFilePath);
						string newFile = Task.GetPathFromId(this.jobService.Workspace, SelectedTask.Id);
						newFile = newFile + "\\" + resultFileName;

						// Each file is copied into the task's workspace folder, overwriting any
						// file of the same name. For "C:\out\trace.sor" the entry is named
						// "trace.sor" with Type ".sor", since GetExtension keeps the dot.
						File.Copy(resultFilePath, newFile, true);

						ResultFile resultFile = new ResultFile();
						resultFile.Name = resultFileName;
						resultFile.Type = Path.GetExtension(resultFileName);
						SelectedTask.Results.ResultFiles.Files.Add(resultFile);
					}
				}
	
				// The task is saved and listeners are told before the client synchronises it.
				Task.Update(this.jobService.Workspace, SelectedTask);
				if (ResultUpdated != null)
				{
					ResultUpdated(this, new EventArgs());
				}

				this.Client.TaskSynchronise(SelectedTask);

				return true;
			}
			return false;
		}

		public bool UpdateInput(Task task, List<string> inputFilePath)
		{
			this.Client.UploadInput(task.Id, inputFilePath);
			// Returns true whenever UploadInput does not throw.
			return true;
		}

		#endregion

		private TaskClient Client
		{
			get
			{
				if (this.client == null)
				{
					// Server, profile and workspace are read only here, so later changes to the
					// job service do not reach an existing client.
					this.client = new TaskClient(this.jobService.Server, this.jobService.Profile, this.jobService.Workspace);
					this.client.TaskSynchronised += new EventHandler<TaskEventArgs>(TaskClient_TaskSynchronised);
				}

				return this.client;
			}
		}

		void TaskClient_TaskSynchronised(object sender, TaskEventArgs e)
		{
			if (TaskSynchronised != null)
			{
				TaskSynchronised(this, e);
			}
		}

		public void Dispose()
		{
			if (this.client != null)
			{
				// A new delegate for the same method and target still matches the one added, so
				// the handler is removed. After this, the next Client access builds a fresh
				// client.
				this.client.TaskSynchronised -= new EventHandler<TaskEventArgs>(TaskClient_TaskSynchronised);
				this.client.Dispose();
				this.client = null;
			}
		}

		public void Synchronise(List<Job> jobs)
		{
			this.Client.Monitor(jobs);
		}
	}
}
