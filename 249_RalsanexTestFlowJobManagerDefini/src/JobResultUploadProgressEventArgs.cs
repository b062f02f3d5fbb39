/*
 * Progress snapshot for a job's result upload, given as uploaded and total file counts plus a
 * category; the constructor leaves JobName null, so callers set it separately.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class JobResultUploadProgressEventArgs : EventArgs
    {
        public string JobName { get; set; }
        public int TotalFiles { get; set; }
        public int UploadedFiles { get; set; }
        public string Category { get; set; }

        public JobResultUploadProgressEventArgs(int totalFiles, int uploadedFiles, string category){

            TotalFiles = totalFiles;
            UploadedFiles = uploadedFiles;
            Category = category;
        }
    }
}
