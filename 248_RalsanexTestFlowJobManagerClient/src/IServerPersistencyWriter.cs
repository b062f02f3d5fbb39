/*
 * Declares writing a job and its entities to the server, one entity at a time or in batches, along
 * with deletions and subscribing a job for upload. The synchronous and Async saves both return a
 * bool. Upload progress, synced entities, a synced job and exceptions are reported through events.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public interface IServerPersistencyWriter
    {
        event EventHandler<ExceptionEventArgs<Exception>> OnException;
        event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobEntitySyncedToServer;
        event EventHandler<EventArgs<bool>> JobSyncedToServer;
        event EventHandler<JobResultUploadProgressEventArgs> JobResultUploadProgressEvent;

        IJob Job { get; }

        bool Save(IJob job);

        bool SaveEntity<T>(T entity) where T : ISynchroObject;

        bool SaveEntity<T>(IEnumerable<T> entity) where T : ISynchroObject;

        bool DeleteJobEntity<T>(T entity) where T : ISynchroObject;

        bool DeleteJobEntity<T>(IEnumerable<T> entities) where T : ISynchroObject;

        void SubscribeJobForUpload(IJob job);

        bool SaveJobAsync(IJob job);

        bool SaveEntityAsync<T>(T entity) where T : ISynchroObject;
    }
}
