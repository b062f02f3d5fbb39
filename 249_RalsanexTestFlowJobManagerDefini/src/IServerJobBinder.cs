namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This will be implmented by JobManager for STREAM Persistency to bind the stream persistency Instance With Server Job
    /// It will bind the server download Job with Product Instance to make the use of Synchronize vitual reference instance
    /// of server job which is part of the server Job hirachy.
    /// </summary>
    public interface IServerJobBinder
    {
        /// <summary>
        /// Provide the instance of the Job downloaded from the Server
        /// </summary>
        /// <param name="job"></param>
        void BindServerJob(IJob job);

        /// <summary>
        /// Server Job Download completed
        /// </summary>
        void ServerJobDownloadCompleted();
    }
}
