using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Jobs;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Job provider interface.
    /// </summary>
    public interface IJobProvider : IDisposable
    {
        /// <summary>
        /// Indicates whether the creation of new jobs is available or not for the current configuration.
        /// </summary>
        Boolean NewAvailable();
        /// <summary>
        /// Clear provider's data.
        /// </summary>
        void Clear();
        /// <summary>
        /// Load provider's data.
        /// </summary>
        Boolean Load();
        /// <summary>
        /// Returns a Job by identidier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The job.</returns>
        Job Get(String id);
        /// <summary>
        /// Create a new job.
        /// </summary>
        /// <param name="name">The name of the new job.</param>
        /// <param name="location">The location of this job.</param>
        /// <param name="autoComplete">The auto completion flag.</param>
        /// <param name="jobResult">The job result structure to use for this job.</param>
        /// <returns></returns>
        Job Create(String name, String location, Boolean autoComplete, JobResult jobResult);
        /// <summary>
        /// Publish the job.
        /// </summary>
        /// <param name="job">The job.</param>
        void Publish(Job job);
        /// <summary>
        /// Complete the job.
        /// </summary>
        /// <param name="job">The job.</param>
        void Complete(Job job);
        /// <summary>
        /// Delte the job.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="clearServerData">Whether or not we should clear the server data envlosed in this job.</param>
        void Delete(Job job, Boolean clearServerData);
        /// <summary>
        /// The job list.
        /// </summary>
        List<Job> List { get; }
        /// <summary>
        /// an ecent handler which is raised after the Job List has changed.
        /// </summary>
        event EventHandler<EventArgs> ListChanged;
    }
}
