/*
 * Event arguments for one file's download outcome. The file and the success flag come from the
 * constructor. Exception and TestId have internal setters, so only code in this assembly can fill
 * them after construction; until then they stay null and Guid.Empty.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class FileDownloadEventArgs : EventArgs
    {
        public FileDownloadEventArgs(IFile file, bool isFileDownloaded)
        {
            File = file;
            IsFileDownloaded = isFileDownloaded;
        }


        /// <summary>
        /// File
        /// </summary>
        public IFile File { get; internal set; }

        /// <summary>
        /// Exception
        /// </summary>
        public Exception Exception { get; internal set; }

        /// <summary>
        /// IsFileDownloaded
        /// </summary>
        public bool IsFileDownloaded { get; internal set; }
        public Guid TestId { get; internal set; }
    }
}
