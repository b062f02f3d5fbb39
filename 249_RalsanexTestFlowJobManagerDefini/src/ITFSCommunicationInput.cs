using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface contains the IFile, JobId, TestId, FilePath
    /// </summary>
    public interface ITFSCommunicationInput : ICopy<ITFSCommunicationInput>
    {
        /// <summary>
        /// This property get or sets the JobId of the test
        /// </summary>
        Guid JobId { get; set; }

        /// <summary>
        /// This property get or sets the TestId of the test
        /// </summary>
        Guid TestId { get; set; }

        /// <summary>
        /// This method get or sets the IFile object.
        /// </summary>
        IFile File { get; set; }

        /// <summary>
        /// This property gets or sets the file path
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// Local path of the JSON describing the file, next to FilePath.
        /// </summary>
        string JsonFilePath { get; set; }

        /// <summary>
        /// Size in bytes of the file to transfer.
        /// </summary>
        long FileSize { get; set; }

        /// <summary>
        /// Keyed by ServerNames, so each server kind has at most one address.
        /// </summary>
        Dictionary<ServerNames, string> ServerList { get; set; }
    }
}
