/*
 * Creates job elements on the server through a JobElementClient built on first use from the job
 * service's server, profile and workspace; Dispose drops the client so the next call builds one
 * with the service's current values.
 */
using System;
using Ralsanex.Catalog.Jobs;

namespace Ralsanex.Catalog 
{
    class JobElementProvider : IJobElementProvider, IDisposable
    {
        private JobElementClient client;
        private IJobService jobService;

        internal JobElementProvider(IJobService jobService)
        {
            this.jobService = jobService;
        }

        public JobElement Create(Job job, string name, string user, string identicationScheme)
        {
            return Client.Create(job.Id, name, user, identicationScheme);
        }

        private JobElementClient Client
        {
            get
            {
                if (client == null)
                    client = new JobElementClient(jobService.Server, jobService.Profile, jobService.Workspace);
                return client;
            }
        }

        public void Dispose()
        {
            if (client != null)
                client.Dispose();

            client = null;
        }
    }
}
