namespace Ralsanex.TestFlow.TFSCommunication
{
    /// <summary>
    /// To use this filter, set the necessary properties.
    /// </summary>
    public class JobListFilterOptions : IJobListFilter
    {
        public bool ShowUnassignedOperatorA { get; set; }

        public bool ShowUnassignedOperatorB { get; set; }

        /// <summary>
        /// Compared by exact, case-sensitive match against the operator emails; must not be null.
        /// </summary>
        public string CurrentUserId { get; set; }
    }
}
