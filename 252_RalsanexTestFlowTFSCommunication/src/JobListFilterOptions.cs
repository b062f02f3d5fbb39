namespace Ralsanex.TestFlow.TFSCommunication
{
    /// <summary>
    /// To use this filter, set the necessary properties.
    /// </summary>
    public class JobListFilterOptions : IJobListFilter
    {
        /// <summary>
        /// When this and ShowUnassignedOperatorB are both set, every job passes the filter
        /// regardless of assignment.
        /// </summary>
        public bool ShowUnassignedOperatorA { get; set; }

        public bool ShowUnassignedOperatorB { get; set; }

        /// <summary>
        /// Compared by exact, case-sensitive match against the operator emails; must not be null.
        /// </summary>
        public string CurrentUserId { get; set; }
    }
}
