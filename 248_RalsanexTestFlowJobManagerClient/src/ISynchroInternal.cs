/*
 * Declares the internal synchronization contract that joins local and server persistence for one
 * job. It combines the events of the server reader and writer and exposes the job and a
 * synchronization state. Saving and deleting each come in three forms: a combined call returning a
 * SynchroResult, and separate local-only and server-only calls returning bools. Each form is
 * offered for a single entity or for a sequence of entities.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal interface ISynchroInternal
    {
        event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
        event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;
        event EventHandler<EventArgs<bool>> JobReady;
        event EventHandler<JobDownloadCompletedEventArgs> JobDownloadCompleted;
        event EventHandler<EventArgs<bool>> JobSyncedToServer;
        event EventHandler<EventArgs<bool>> JobDeleted;
        event EventHandler<ExceptionEventArgs<Exception>> OnException;
        event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;
        event EventHandler<JobResultUploadProgressEventArgs> JobResultUploadProgress;

        IJob Job { get; }

        SynchroState SynchroState { get; }

        IJob Read(Guid jobId);

        bool Save(IJob job);

        SynchroResult SaveEntity<T>(T entity) where T : ISynchroObject;

        /// <summary>
        /// Unlike the server writer's async save, which returns a bool, this one returns a
        /// SynchroResult.
        /// </summary>
        SynchroResult SaveEntityAsync<T>(T entity) where T : ISynchroObject;

        bool SaveEntityOnLocal<T>(T entity, bool keepHistory) where T : ISynchroObject;

        bool PublishEntityOnServer<T>(T entity) where T : ISynchroObject;

        SynchroResult SaveEntity<T>(IEnumerable<T> entities) where T : ISynchroObject;

        bool SaveEntityOnLocal<T>(IEnumerable<T> entities, bool keepHistory) where T : ISynchroObject;

        bool PublishEntityOnServer<T>(IEnumerable<T> entities) where T : ISynchroObject;

        SynchroResult DeleteJobEntity<T>(T entity) where T : ISynchroObject;

        bool DeleteJobEntityFromServer<T>(T entity) where T : ISynchroObject;

        bool DeleteJobEntityFromLocalDisk<T>(T entity, bool keepDeletedEntitiesWithFlag) where T : ISynchroObject;

        SynchroResult DeleteJobEntity<T>(IEnumerable<T> entities) where T : ISynchroObject;

        bool DeleteJobEntityFromServer<T>(IEnumerable<T> entities) where T : ISynchroObject;

        bool DeleteJobEntityFromLocalDisk<T>(IEnumerable<T> entities, bool keepDeletedEntitiesWithFlag) where T : ISynchroObject;

        /// <summary>
        /// Deletes a whole job by id and returns a bool, unlike the per-entity deletes, which
        /// return a SynchroResult.
        /// </summary>
        bool DeleteJob(Guid jobId);
    }
}
