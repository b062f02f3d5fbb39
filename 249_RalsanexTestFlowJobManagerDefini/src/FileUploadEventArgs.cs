/*
 * Event arguments for one file's upload outcome. The file is fixed at construction by its private
 * setter. Exception, TestId, MessageCode and Message have internal setters and keep their defaults
 * unless code in this assembly assigns them, so handlers must allow for null and Guid.Empty.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class FileUploadEventArgs : EventArgs
    {
        public FileUploadEventArgs(IFile file, bool isFileUploaded)
        {
            File = file;
            IsFileUploaded = isFileUploaded;
        }


        /// <summary>
        /// File
        /// </summary>
        public IFile File { get; private set; }

        /// <summary>
        /// Exception
        /// </summary>
        public Exception Exception { get; internal set; }

        /// <summary>
        /// IsFileUploaded
        /// </summary>
        public bool IsFileUploaded { get; internal set; }
        public Guid TestId { get; internal set; }
        public string MessageCode { get; internal set; }
        public string Message { get; internal set; }
    }
}
