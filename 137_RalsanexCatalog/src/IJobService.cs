using System;
using Ralsanex.Catalog.Accounts;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Job service interface.
    /// </summary>
    public interface IJobService : IDisposable
    {
        /// <summary>
        /// Indicates whether we should monitor the profile for job registration.
        /// </summary>
        Boolean Monitoring { get; set; }
        /// <summary>
        /// Accepted test types.
        /// </summary>
        String[] AcceptedTestType { get; set; }
        /// <summary>
        /// The job local storage; it is the location of jobs, groups and tasks.
        /// </summary>
        String Workspace { get; }
        /// <summary>
        /// The owner profiler IService interface for this service; do no try to access job provider after having releasing profiler object.
        /// </summary>
        Profile Profile { get; set; }
        /// <summary>
        /// The server folder to use.
        /// </summary>
        String Server
        {
            // Server holds the server folder. Workspace is separate and holds the local jobs,
            // groups and tasks.
            get;
            // Keep Profile set while the Job, JobElement and Task providers are in use. They are
            // not to be accessed after the profiler object is released.
            set;
        }
        /// <summary>
        /// The jobs provider.
        /// </summary>
        IJobProvider Job { get; }
        /// <summary>
        /// The job elements provider.
        /// </summary>
        IJobElementProvider JobElement { get; }
        /// <summary>
        /// The tasks provider.
        /// </summary>
        ITaskProvider Task { get; }
    }
}
