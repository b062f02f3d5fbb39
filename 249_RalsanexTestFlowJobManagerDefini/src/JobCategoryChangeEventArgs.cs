using System;

namespace  Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An event args for job category change event
    /// </summary>
    public class JobCategoryChangeEventArgs : EventArgs
    {

        /// <summary>
        /// Job Id.
        /// </summary>
        public Guid JobId { get; internal set; }

        /// <summary>
        /// Job Category
        /// </summary>
        public JobCategory JobCategory { get; internal set; }

        


        /// <summary>
        /// Setters are internal, so only this assembly can change the values after construction.
        /// </summary>
        public JobCategoryChangeEventArgs(Guid jobId, JobCategory jobCategory)
        {
            JobId = jobId;
            JobCategory = jobCategory;
            
        }
       
    }



}
