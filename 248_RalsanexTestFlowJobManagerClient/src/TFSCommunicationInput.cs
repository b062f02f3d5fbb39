namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;
    using Definitions;

    /// <summary>
    /// Defines the class of TFSCommunicationInput
    /// </summary>
    public class TFSCommunicationInput : ITFSCommunicationInput
    {
        /// <summary>
        /// Gets or sets the job identifier.
        /// </summary>
        /// <value>
        /// The job identifier.
        /// </value>
        public Guid JobId { get; set; }

        /// <summary>
        /// Gets or sets the test identifier.
        /// </summary>
        /// <value>
        /// The test identifier.
        /// </value>
        public Guid TestId { get; set; }

        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        /// <value>
        /// The file.
        /// </value>
        public IFile File { get; set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>
        /// The file path.
        /// </value>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the json file path.
        /// </summary>
        /// <value>
        /// The json file path.
        /// </value>
        public string JsonFilePath { get; set; }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>
        /// The size of the file.
        /// </value>
        public Int64 FileSize { get; set; }

        /// <summary>
        /// Gets or sets the server list.
        /// </summary>
        /// <value>
        /// The list of servers where the file exists.
        /// </value>
        public Dictionary<ServerNames, string> ServerList { get; set; }

        /// <summary>
        /// Performs the copy operation.
        /// </summary>
        /// <returns>The copy of the object</returns>
        public ITFSCommunicationInput Copy()
        {
            // FileSize is copied. ServerList is shared by reference,
            // and File is copied, so File must not be null.
            return new TFSCommunicationInput()
            {
                JobId = this.JobId,
                TestId = this.TestId,
                FilePath = this.FilePath,
                JsonFilePath = this.JsonFilePath,
                FileSize = this.FileSize,
                ServerList = this.ServerList,
                File = this.File.Copy()
            };

        }
    }
}
