/*
 * Read-only public view of a job: descriptive fields, the author, creation date, status, type and
 * category, the source job's Guid and name, and child collections of general properties,
 * configuration and attachment files, predefined and user comments, test categories, test
 * identifiers, tests and assignees. IJobInternal redeclares most of these with setters for code
 * inside the assembly.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJob : ISynchroObject, IVersionSynchroObject
    {
        string CreatorApp { get; }
        string Description { get; }
        IUser Author { get; }
        DateTime CreationDate { get; }
        JobStatus JobStatus { get; }
        JobType JobType { get; }
        JobCategory JobCategory { get; }
        Guid SourceJobObjectUniqueIdentifier { get; }
        string SourceJobName { get; }
        IEnumerable<IGeneralProperty> GeneralProperties { get; }
        IEnumerable<IConfigurationFile> ConfigurationFiles { get; }
        IEnumerable<IAttachmentFile> Attachments { get; }
        IEnumerable<IPredefinedComment> PredefinedComments { get; }
        IEnumerable<IUserComment> Comments { get; }
        IEnumerable<ITestCategory> TestCategories { get; }
        IEnumerable<ITestIdentifier> TestIdentifiers { get; }
        IEnumerable<ITest> Tests { get; }
        IEnumerable<IAssignee> Assignees { get; }
        TestExecutionOrder TestExecutionOrder { get; }
    }
}
