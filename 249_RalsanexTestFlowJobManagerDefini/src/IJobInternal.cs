/*
 * Internal, writable face of a job: it redeclares most public IJob members with setters and swaps
 * the enumerables for concrete List or JobEntities collections that code inside the assembly can
 * replace or change. It adds state that IJob does not show: last access time, job size, test
 * history, sync, validity and link-break flags, a constraint-failure event and summary upkeep.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IJobInternal : IJob, ISynchroObjectInternal
    {
        /// <summary>
        /// OnConstraintFail takes the same event argument type, which IJobManager's ConstraintFail
        /// event also uses.
        /// </summary>
        event EventHandler<ConstraintFailEventArgs> ConstraintFail;
        DateTime LastAccessTime { get; set; }
        JobSize JobSize { get;}
        new Guid ObjectUniqueIdentifier { get; set; }
        new string CreatorApp { get; set; }
        new string Description { get; set; }
        new IUser Author { get; set; }
        new DateTime CreationDate { get; set; }
        new JobStatus JobStatus { get; set; }
        new JobType JobType { get; set; }
        new JobCategory JobCategory { get; set; }
        new Guid SourceJobObjectUniqueIdentifier { get; set; }
        new string SourceJobName { get; set; }
        /// <summary>
        /// JobEntities holds general properties, test categories, master test identifiers and
        /// tests, while files, comments and assignees use plain List.
        /// </summary>
        new JobEntities<IGeneralProperty> GeneralProperties { get;  set; }
        new List<IConfigurationFile> ConfigurationFiles { get; set; }
        new List<IAttachmentFile> Attachments { get; set; }
        new List<IPredefinedComment> PredefinedComments { get; set; }
        new List<IUserComment> Comments { get; set; }
        new JobEntities<ITestCategory> TestCategories { get; set; }
        /// <summary>
        /// IJob.TestIdentifiers has no settable redeclaration here; identifiers are kept under this
        /// separate name.
        /// </summary>
        JobEntities<ITestIdentifier> MasterTestIdentifiers { get; set; }
        new JobEntities<ITest> Tests { get;set; }
        /// <summary>
        /// Only a getter; the list's source is registered through RegisterTestHistoryDelayLoading
        /// as a Func that returns it.
        /// </summary>
        List<ITest> TestHistory { get; }
        new List<IAssignee> Assignees { get; set; }
        bool ThereMayBeLinkBreak { get; set; }
        bool HasValidJob { get; set; }
        /// <summary>
        /// IsJobSynced is read-only, while HasValidJob and ThereMayBeLinkBreak are settable.
        /// </summary>
        bool IsJobSynced { get; }
        new TestExecutionOrder TestExecutionOrder { get; set; }
        /// <summary>
        /// CalculateSummary and the three Update methods are each named for the part of the job
        /// they account for: tests, general properties or comments.
        /// </summary>
        IJobSummary GetJobSummary();
        void CalculateSummary();
        void UpdateSummaryForModifiedTests();
        void UpdateSummaryForModifiedGeneralProperty();
        void UpdateSummaryForComments();
        void OnConstraintFail(ConstraintFailEventArgs constraintFailEventArgs);
        void RegisterTestHistoryDelayLoading(Func<List<ITest>> delayMethod);
    }
}
