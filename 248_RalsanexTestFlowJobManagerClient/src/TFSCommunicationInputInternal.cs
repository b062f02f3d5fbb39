namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;
    using Definitions;

    /// <summary>
    /// Defines the class of TFSCommunicationInput
    /// </summary>
    public class TFSCommunicationInputInternal : ITFSCommunicationInputInternal
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TFSCommunicationInputInternal" /> class.
        /// </summary>
        /// <param name="tfsCommunicationInput">The TFS communication input.</param>
        /// <param name="serverSessionToken">The server session token</param>
        public TFSCommunicationInputInternal(ITFSCommunicationInput tfsCommunicationInput, string serverSessionToken)
        {
            // Pairs the input with the session token used when the queued item is later processed.
            this.TFSCommunicationInput = tfsCommunicationInput;
            this.ServerSessionToken = serverSessionToken;
        }

        /// <summary>
        /// Gets or sets the TFS communication input.
        /// </summary>
        /// <value>
        /// The TFS communication input.
        /// </value>
        public ITFSCommunicationInput TFSCommunicationInput { get; set; }

        /// <summary>
        /// Gets or sets the file download completed action.
        /// </summary>
        /// <value>
        /// The file download completed action.
        /// </value>
        public Action<List<FileDownloadEventArgs>> FileDownloadCompletedAction { get; set; }

        /// <summary>
        /// Gets or sets the file upload completed action.
        /// </summary>
        /// <value>
        /// The file upload completed action.
        /// </value>
        public Action<List<FileUploadEventArgs>> FileUploadCompletedAction { get; set; }

        /// <summary>
        /// Gets or sets the session token.
        /// </summary>
        /// <value>
        /// The session token.
        /// </value>
        public string ServerSessionToken { get; set; }

    }
}
