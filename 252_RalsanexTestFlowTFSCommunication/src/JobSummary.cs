/*
 * Carries one job's summary as the server lists it: identifiers, people, category, completion
 * state, dates and two offsets. The date and completion members are typed as interfaces, so a
 * Duedate can fill createdOn and dueDate.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using System;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class JobSummary : IServerJobSummary
    {
        public String jobId { get; set; }
        /// <summary>
        /// Nullable, so a missing or null count stays null instead of reading as 0.
        /// </summary>
        public Int32? comment { get; set; }
        public Int32? attachment { get; set; }
        public String job { get; set; }
        public String company { get; set; }
        public String customer { get; set; }
        public ICompletionStatus completion { get; set; }
        public ICompletionCount completionCount { get; set; }
        public String operatorA { get; set; }
        public String operatorB { get; set; }
        public String category { get; set; }
        public ICreatedOn createdOn { get; set; }
        public Boolean isTestExecutionStarted { get; set; }
        public IDueDate dueDate { get; set; }
        public Int32 jobOffset { get; set; }
        public Int32 testOffset { get; set; }
    }
}
