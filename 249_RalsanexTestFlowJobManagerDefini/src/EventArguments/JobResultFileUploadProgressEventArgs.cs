using System;

namespace Ralsanex.TestFlow.JobManager.Definitions.EventArguments
{
    /// <summary>
    /// Event arguments that relate to upload progress events for job result files.
    /// </summary>
    public class JobResultFileUploadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The count of total files that must be uploaded.
        /// </summary>
        public float TotalFiles { get; }
        /// <summary>
        /// The count of total files that have been successfully uploaded.
        /// </summary>
        public float UploadedFiles { get; }
        /// <summary>
        /// The name of the job that the file upload progress event relates to.
        /// </summary>
        public string JobName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobResultFileUploadProgressEventArgs"/> class.
        /// </summary>
        /// <param name="totalFiles">The count of total files that must be uploaded.</param>
        /// <param name="uploadedFiles">The count of total files that have been successfully uploaded.</param>
        /// <param name="jobName">The name of the job that these uploads relate to.</param>
        public JobResultFileUploadProgressEventArgs(int totalFiles, int uploadedFiles, string jobName)
        {
            // The int counts are widened to float so that handlers can divide them directly for a
            // fraction. For example, 3 of 4 files gives 0.75 instead of integer 0. No check keeps
            // uploaded within total or total above zero. A total of 0 yields NaN or Infinity on
            // division.
            this.TotalFiles = totalFiles;
            this.UploadedFiles = uploadedFiles;
            // The job name is stored as given and may be null.
            this.JobName = jobName;
        }
    }

}
