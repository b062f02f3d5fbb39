/*
 * Declares two server-side readers. A deserializer merges incoming JSON into a job and raises
 * events for updates, deletions, category changes and exceptions. A reader wraps a job by id,
 * subscribes it for sync and starts its download, raising the same events plus ready and
 * download-completed.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public interface IJobDeserializer
    {
        event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
        event EventHandler<EventArgs<bool>> JobDeleted;
        event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted; 
        event EventHandler<ExceptionEventArgs<Exception>> OnException;
        event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        bool DeserializeAndMerge(Newtonsoft.Json.Linq.JObject jobEntity, ReceivedObjectType receivedObjectType);
    }

    public interface IServerPersistencyReader
    {
        event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
        event EventHandler<EventArgs<bool>> JobReady;
        event EventHandler<JobDownloadCompletedEventArgs> JobDownloadCompleted;
        event EventHandler<EventArgs<bool>> JobDeleted;
        event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;
        event EventHandler<ExceptionEventArgs<Exception>> OnException;
        event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        IJob Job { get; }

        IJob CreateJobWrapper(Guid jobId);

        void SubscribeJobForSync(IJob job);

        /// <summary>
        /// StartJobDownload returns nothing, so its outcome is reported through events such as
        /// JobReady, JobDownloadCompleted and OnException.
        /// </summary>
        void StartJobDownload();
    }
}
