using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface contains the TFS communication input, FileDownload, FileUpload, ServerSesion
    /// </summary>
    internal interface ITFSCommunicationInputInternal
    {
        /// <summary>
        /// Bundles the transfer input with its completion callbacks and session token.
        /// </summary>
        ITFSCommunicationInput TFSCommunicationInput { get; }

        /// <summary>
        /// This method gets the file downloadcompleted event.
        /// </summary>
        Action<List<FileDownloadEventArgs>> FileDownloadCompletedAction { get; }

        /// <summary>
        /// This method gets the file uploadcompleted event.
        /// </summary>
        Action<List<FileUploadEventArgs>> FileUploadCompletedAction { get; }

        /// <summary>
        /// This methods contains the server session token.
        /// </summary>
        string ServerSessionToken { get; }
    }
}
