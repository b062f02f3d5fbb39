using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface defines the methods and event required to deal with IStream type persistency
    /// </summary>
    public interface IPersistencyStream : IPersistency
    {
        //********************EVENTS*********************//
        /// <summary>
        /// This event is fired for every individual server Job's entity download complete
        /// </summary>
        event EventHandler<JobEntityReceivedEventArg> SyncObjectReceived;
        /// <summary>
        /// This event is fired when the server Job complete downloaded
        /// </summary>
        event EventHandler<JobDownloadCompletedEventArgs> JobDownloadCompleted;
        /// <summary>
        /// This event is fired indicates if the loaded Job is Ready or not
        /// </summary>
        event EventHandler<EventArgs<bool>> JobReady;
        /// <summary>
        /// This event is fired when Exceptions are indicated by Kafka library
        /// </summary>
        event EventHandler<ExceptionEventArgs<Exception>> OnException;
        /// <summary>
        /// This event is fired indicating the deletion of Job
        /// </summary>
        event EventHandler<EventArgs<bool>> JobDeleted;
        /// <summary>
        /// This event is fired when any server job category has changed
        /// </summary>
        event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        //********************Server Methods*********************//
        /// <summary>
        /// Start Downloading the Server Job
        /// </summary>
        /// <param name="jobId"></param>
        void StartJobDownload(Guid jobId);
        /// <summary>
        /// This method is used to Subscribe for Job Sync at producer layer
        /// </summary>
        /// <param name="job"></param>
        /// <returns>Returns true if the Subscription is successfull</returns>
        bool SubscribeJobForSync(IJob job);
        /// <summary>
        /// This method is used to inform Server about new Job Upload(Create)
        /// </summary>
        /// <param name="job"></param>
        void BeginJobUpload(IJob job);
        /// <summary>
        /// This method is used to inform that Upload complete after calling BeginJobUpload()
        /// </summary>
        void EndJobUpload();
        /// <summary>
        /// This method is used to publish the Json synchro objects to the Server
        /// </summary>
        /// <typeparam name="T">Indicates the Synchro Type</typeparam>
        /// <param name="syncJSonObjects">List of Json Objects to be sent</param>
        /// <param name="entity">Type of the entity for which sync messages are sent</param>
        /// <returns> true if the publish is successful.</returns>
        bool Publish<T>(IEnumerable<string> syncJSonObjects, Type entity) ;
        /// <summary>
        /// This method is called when the Job is opened after creation
        /// </summary>
        /// <param name="job"></param>
        /// <returns>true if successfull</returns>
        bool SubscribeJobForPublish(IJob job);
        /// <summary>
        /// This methos is used to delete the job
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="deleteJobEntityMessage"></param>
        /// <returns></returns>
        bool DeleteJob(Guid jobId, IEnumerable<String> deleteJobEntityMessage);
    }
}
