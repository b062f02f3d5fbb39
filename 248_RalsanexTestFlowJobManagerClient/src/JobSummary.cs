/*
 * Holds a job summary on the client and builds one from the server's form. ConvertServerJobSummary
 * maps an IServerJobSummary into a fresh summary with named general properties and four test
 * counts, and AreEquals compares a local summary against such a converted server summary. Equals
 * and GetHashCode use JobId only, so summaries with different counts still match each other in
 * sets and dictionaries.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Definitions;

    #endregion // Namespace Imports
    
    internal sealed class JobSummary : IJobSummaryInternal
    {
        #region IJobSummary Members

        public Guid JobId { get; set; }

        public string CreatorApp { get; set; }

        public List<IGeneralProperty> GeneralProperties { get; set; }

        public int PassTests { get; set; }

        public int FailTests { get; set; }

        public int UnknownTests { get; set; }

        public int UndoneTests { get; set; }

        public bool IsCommentsAvailable { get; set; }

        public long LastUpdated { get; set; }

        public JobSummaryState JobSummaryState { get; set; }

        public bool IsDeleted { get; set; }

        public JobCategory JobCategory { get; set; }

        public bool IsSynced { get; set; }

        public JobType JobType { get; set; }

        public bool IsAttachmentAvailable { get; set; }

        #endregion

        private bool Equals(JobSummary other)
        {
            return JobId.Equals(other.JobId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is JobSummary && Equals((JobSummary)obj);
        }

        public override int GetHashCode()
        {
            return JobId.GetHashCode();
        }

        #region IJobSummaryInternal Members

        /// <summary>
        /// Builds a new object rather than filling this one. LastUpdated, JobSummaryState,
        /// IsDeleted, JobType, IsSynced and IsAttachmentAvailable are not set here and keep their
        /// defaults.
        /// </summary>
        public IJobSummary ConvertServerJobSummary(IServerJobSummary serverSummary)
        {
            IJobSummaryInternal summary = new JobSummary();
            // The Guid string constructor throws if the server id is null or not in a Guid format.
            summary.JobId = new Guid(serverSummary.jobId);
            if (serverSummary.comment != null)
            {
                // A comment count above zero sets the flag; with no count from the server it stays
                // false.
                summary.IsCommentsAvailable = (int)serverSummary.comment > 0;
            }

            // The parse ignores case, so case differences in the server text still give the same
            // member; an unknown or null category throws.
            summary.JobCategory = (JobCategory)Enum.Parse(typeof(JobCategory), serverSummary.category, true);
            var properties = new List<IGeneralProperty>();
            // These five are always added, even when their values are null, because AreEquals
            // matches properties by display name.
            properties.Add(new GeneralProperty("Job", serverSummary.job));
            properties.Add(new GeneralProperty("Company", serverSummary.company));
            properties.Add(new GeneralProperty("Customer", serverSummary.customer));
            properties.Add(new GeneralProperty("Operator A", serverSummary.operatorA));
            properties.Add(new GeneralProperty("Operator B", serverSummary.operatorB));
            // Due Date is added only when both the due date object and its date are present, so
            // the list holds five or six entries.
            if (serverSummary.dueDate != null && serverSummary.dueDate.date != null)
            {
                properties.Add(new GeneralProperty("Due Date", serverSummary.dueDate.date));
            }

            summary.GeneralProperties = properties;
            if (serverSummary.completionCount != null)
            {
                // Pass and Fail map straight across, Done goes to UnknownTests and NotDone to
                // UndoneTests; with no completion count all four stay zero.
                summary.PassTests = serverSummary.completionCount.Pass;
                summary.FailTests = serverSummary.completionCount.Fail;
                summary.UnknownTests = serverSummary.completionCount.Done;
                summary.UndoneTests = serverSummary.completionCount.NotDone;
            }

            return summary;
        }

        /// <summary>
        /// Returns true only when the comment flag, all four counts and every server property
        /// agree. Only the server list is walked, so a property present only locally never causes a
        /// mismatch. localSummary and both property lists must be non-null.
        /// </summary>
        public bool AreEquals(IJobSummary localSummary, IJobSummary serverSummary)
        {
            if (serverSummary == null)
            {
                return false;
            }

            if (localSummary.IsCommentsAvailable != serverSummary.IsCommentsAvailable)
            {
                return false;
            }

            if (!localSummary.FailTests.Equals(serverSummary.FailTests)
                || !localSummary.PassTests.Equals(serverSummary.PassTests)
                || !localSummary.UndoneTests.Equals(serverSummary.UndoneTests)
                || !localSummary.UnknownTests.Equals(serverSummary.UnknownTests))
            {
                return false;
            }

            foreach (var serverGeneralProperty in serverSummary.GeneralProperties)
            {
                // Exact, case-sensitive match on display name; a local entry whose DisplayName is
                // null makes Equals throw.
                var localGeneralProperty = localSummary.GeneralProperties.FirstOrDefault(
                    j => j != null && j.DisplayName.Equals(serverGeneralProperty.DisplayName));
                // A missing local entry is tolerated when the server value is null or empty, for
                // example a Due Date sent as "".
                if (localGeneralProperty == null && !string.IsNullOrEmpty(serverGeneralProperty.Value))
                {
                    // Server has a property which doesn't exist in local
                    return false;
                }

                if (serverGeneralProperty.Value != null
                    && localGeneralProperty != null && !serverGeneralProperty.Value.Equals(localGeneralProperty.Value))
                {
                    // Value is not the same
                    return false;
                }

                // Together with the check above, a null server value matches a local value that is
                // null or empty.
                if (serverGeneralProperty.Value == null && localGeneralProperty != null 
                    && !string.IsNullOrEmpty(localGeneralProperty.Value))
                {
                    // Value is null on the server and not null on local
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
