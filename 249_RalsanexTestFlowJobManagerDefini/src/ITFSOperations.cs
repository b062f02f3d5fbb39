using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface is used for autentication and communication to TMS using DM.
    /// </summary>
    public interface ITFSOperations
    {
        /// <summary>
        /// This property defines the synchronisation state.
        /// </summary>
        SynchroState SynchroState { get; }

        /// <summary>
        /// This method downloads a file.
        /// </summary>
        /// <param name="file">This parameter get the file.</param>
        /// <param name="fileDownloadCompletedAction">This parameter get the file download complete event.</param>
        /// <param name="serverSessionToken">This parameter get the serverSessionToken.</param>
        void Download(ITFSCommunicationInput file, Action<List<FileDownloadEventArgs>> fileDownloadCompletedAction, string serverSessionToken);

        /// <summary>
        /// This method downloads a file.
        /// </summary>
        /// <typeparam name="T">Type of the file.</typeparam>
        /// <param name="file">This parameter get the file.</param>
        /// <param name="serverSessionToken">This parameter get the serverSessionToken.</param>
        bool Download<T>(ITFSCommunicationInput file, string serverSessionToken) where T : IFile;

        /// <summary>
        /// This method downloads multiple files.
        /// </summary>
        /// <param name="file">This parameter get the file.</param>
        /// <param name="fileDownloadCompletedAction">This parameter get the file download complete event.</param>
        /// <param name="userAuthentication">This parameter get the userAuthentication.</param>
        void Download(List<ITFSCommunicationInput> file, Action<List<FileDownloadEventArgs>> fileDownloadCompletedAction, IUserAuthentication userAuthentication);

        /// <summary>
        /// This method downloads multiple files.
        /// </summary>
        /// <param name="file">This parameter get the file. </param>
        /// <param name="fileDownloadCompletedAction">This parameter get the file download complete event.</param>
        /// <param name="serverSessionToken">This parameter get the serverSessionToken.</param>
        void Download(List<ITFSCommunicationInput> file, Action<List<FileDownloadEventArgs>> fileDownloadCompletedAction, string serverSessionToken);

        /// <summary>
        /// This method uploads the file.
        /// </summary>
        /// <param name="name">This parameter get the file.</param>
        /// <param name="fileUploadCompletedAction">This parameter get the file upload complete event.</param>
        /// <param name="serverSessionToken">This parameter get the seserverSessionTokenssionToken.</param>
        void Upload(ITFSCommunicationInput name, Action<List<FileUploadEventArgs>> fileUploadCompletedAction, string serverSessionToken);

        /// <summary>
        /// This method uploads multiple files.
        /// </summary>
        /// <param name="name">This parameter get the file.</param>
        /// <param name="fileUploadCompletedAction">This parameter get the file upload complete event.</param>
        /// <param name="serverSessionToken">This parameter get the serverSessionToken.</param>
        void Upload(List<ITFSCommunicationInput> name, Action<List<FileUploadEventArgs>> fileUploadCompletedAction, string serverSessionToken);

        /// <summary>
        /// This method uploads multiple files.
        /// </summary>
        /// <param name="name">This parameter get the file.</param>
        /// <param name="fileUploadCompletedAction">This parameter used to upload file complete</param>
        /// <param name="userAuthentication">This parameter get the is user authenticated.</param>
        void Upload(List<ITFSCommunicationInput> name, Action<List<FileUploadEventArgs>> fileUploadCompletedAction, IUserAuthentication userAuthentication);

        /// <summary>
        /// This method uploads a file.
        /// </summary>
        /// <typeparam name="T">Type of a file.</typeparam>
        /// <param name="name">This parameter get the file.</param>
        /// <param name="serverSessionToken">This parameter get the serverSessionToken.</param>
        bool Upload<T>(ITFSCommunicationInput name, string serverSessionToken) where T : IFile;

        /// <summary>
        /// This method cancels the all queued file download for download during async file download
        /// </summary>
        void CancelDownloadResultFiles(bool isDownloadCancelled);
    }
}
