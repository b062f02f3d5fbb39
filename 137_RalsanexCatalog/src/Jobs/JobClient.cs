using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
	/// <summary>
	/// The jobs of the workspace: created, published, completed and deleted there (job.xml per job
	/// folder); a deletion that clears the server data also asks the JobManager to delete it. New
	/// jobs are available when a publication happened since the last load.
	/// </summary>
	class JobClient: BaseClient
	{
		private const string DELETE_API = "/JobManager/Job/Delete";
		private int loadedPublishId = -1;

		public JobClient(string server, Accounts.Profile profile, string workspace)
			: base(server, profile, workspace)
		{
		}

		public bool NewAvailable()
		{
			return Job.LastPublishID(workspace) != loadedPublishId;
		}

		/// <summary>
		/// Every job of the workspace, each from its folder's job.xml.
		/// </summary>
		public List<Job> Load()
		{
			loadedPublishId = Job.LastPublishID(workspace);
			var jobs = new List<Job>();
			foreach (string folder in Directory.GetDirectories(workspace))
			{
				if (File.Exists(Path.Combine(folder, "job.xml")))
				{
					Job job = Job.Load(workspace, Path.GetFileName(folder));
					if (job != null)
					{
						jobs.Add(job);
					}
				}
			}
			return jobs;
		}

		public Job GetJob(string id)
		{
			return Job.Load(workspace, id);
		}

		/// <summary>
		/// A new job owned by the signed-in profile; none without a profile.
		/// </summary>
		public Job Create(string name, string location, bool autoComplete, JobResult jobResult)
		{
			if (profile == null)
			{
				return null;
			}
			Job job = new Job(profile, name, location, workspace) { AutoComplete = autoComplete, JobResult = jobResult };
			Job.Save(workspace, job, true);
			return job;
		}

		public void Publish(Job job)
		{
			Job.Publish(workspace, job);
		}

		public void Complete(Job job)
		{
			job.State = JobState.Completed;
			Job.Save(workspace, job, false);
		}

		public void Delete(string id, bool clearServerData)
		{
			Job.Delete(workspace, id);
			if (clearServerData && profile != null)
			{
				Get(PROTOCOL + server + DELETE_API + "?id=" + id);
			}
		}

		/// <summary>
		/// Deletes every job folder of the workspace.
		/// </summary>
		public void Clear()
		{
			foreach (string folder in Directory.GetDirectories(workspace))
			{
				if (File.Exists(Path.Combine(folder, "job.xml")))
				{
					Job.Delete(workspace, Path.GetFileName(folder));
				}
			}
		}
	}
}
