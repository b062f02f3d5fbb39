/*
 * Wraps a lazily built JobClient for the job list and single-job operations, reading server,
 * profile and workspace from the owning JobService when the client is first needed. Load replaces
 * List and raises ListChanged; Dispose discards the client so a profile change takes effect on the
 * next call.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Catalog.Jobs;

namespace Ralsanex.Catalog 
{
    class JobProvider : IJobProvider, IDisposable
    {
        private JobService jobService;
        private JobClient client;
        private List<Job> list;

        internal JobProvider(JobService jobService)
        {
            this.jobService = jobService;
        }

        public List<Job> List
        {
            get
            {
                return list;
            }
            // Every assignment raises ListChanged, even when the same list is assigned again.
            private set
            {
                list = value;
                if (ListChanged != null)
                    ListChanged(this, new EventArgs());
            }
        }
        
        private JobClient Client
        {
            get
            {
                if (client == null)
                    client = new JobClient(jobService.Server, jobService.Profile, jobService.Workspace);
                return client;
            }
        }

        public void Clear()
        {
            Client.Clear();
        }

        public bool Load()
        {
            // Returns true whenever it returns; a failure surfaces as an exception from the
            // client, leaving List unchanged.
            this.List = Client.Load();
            return true;
        }

        public event EventHandler<EventArgs> ListChanged;

        public Job Get(string id)
        {
            return Client.GetJob(id);
        }

        public Job Create(string name, string location, bool autoComplete, JobResult jobReult)
        {            
            return Client.Create(name, location, autoComplete, jobReult);
        }

        public void Dispose()
        {
            if (client != null)
                client.Dispose();

            client = null;
        }

        public void Publish(Job job)
        {
            Client.Publish(job);
        }

        public void Complete(Job job)
        {
            Client.Complete(job);
        }

        public void Delete(Job job, bool clearServerData)
        {
            // The job is removed from the cached list without raising ListChanged.
            Client.Delete(job.Id, clearServerData);

            if (List != null)
                List.Remove(job);
        }

        public bool NewAvailable()
        {
            // Used by the JobService monitor loop to decide whether Load is needed.
            return Client.NewAvailable();
        }
    }
}
