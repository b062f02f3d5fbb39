using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Jobs;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Task provider interface.
    /// </summary>
    public interface ITaskProvider : IDisposable
    {
        /// <summary>
        /// Create an array of tasks.
        /// </summary>
        /// <param name="jobElement">The parent jobelement.</param>
        /// <param name="type">The task type name.</param>
        /// <param name="count">The number of task to create.</param>
        /// <returns>An array of tack belonging to the given job element.</returns>
        List<Task> Create(JobElement jobElement, String type, Int32 count);
        /// <summary>
        /// The user selected task to process.
        /// </summary>
        Task SelectedTask { get; set; }
        /// <summary>
        /// Return the task based on a specfied id.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>A task object corresponding to the identifier.</returns>
        Task Get(String id);
        /// <summary>
        /// Return the result file content as an array of byte.
        /// </summary>
        byte[] GetResult(String id, String name);
        /// <summary>
        /// Return the input file content as an array of byte.
        /// </summary>
        byte[] GetInput(String id, String name);
        /// <summary>
        /// Indicates whether or not a synchronisation must be done for the task data to be up to date.
        /// </summary>
        /// <param name="task">The task to synchronise and process.</param>
        /// <returns>returns true if synchronization is needed to continue with the task.</returns>
        Boolean SynchronisationRequired(Task task);
        /// <summary>
        /// Update the result (ic, log and metadata are independant)
        /// </summary>
        /// <param name="completionStatus">The completion status value.</param>
        /// <param name="verdict">The test verdict value.</param>
        /// <param name="resultsFilePath">The file path list to add as a result of the task.</param>
        /// <returns>True if the update is succesfully done.</returns>
        Boolean UpdateResult(CompletionStatus completionStatus, Verdict verdict, List<String> resultsFilePath);
        /// <summary>
        /// Update the input of the task.
        /// </summary>
        /// <param name="task">The task to update.</param>
        /// <param name="filepath">the file path list to add as an input of the task.</param>
        /// <returns></returns>
        Boolean UpdateInput(Task task, List<String> filepath);
        /// <summary>
        /// Do a synchronization between a list of jobs.
        /// </summary>
        /// <param name="jobs">The list of job to synchronise.</param>
        void Synchronise(List<Job> jobs);
        /// <summary>
        /// an event handler which is raised after the selected Task has changed.
        /// </summary>
        event EventHandler SelectedTaskChanged;
        /// <summary>
        /// an event handler which is raised after the selected Task result has been updated.
        /// </summary>
        event EventHandler ResultUpdated;
        /// <summary>
        /// An event handler which is raised after a task has received new input data.
        /// </summary>
        event EventHandler<TaskEventArgs> TaskSynchronised;
    }
}
