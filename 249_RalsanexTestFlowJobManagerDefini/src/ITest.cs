/*
 * Read-only view of one test: its configuration, attachment and result files, comment, verdict,
 * acquisition time, executor, and partial and post-processing flags.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface contains all the test information.
    /// </summary>
    public interface ITest : ISynchroObject, IVersionSynchroObject
    {
        /// <summary>
        /// Category and identifier are held as Guids that refer to those objects, not as the
        /// objects themselves.
        /// </summary>
        Guid TestCategory { get; }
        Guid TestIdentifier { get; }
        IEnumerable<ITestConfigurationFile> ConfigurationFiles { get; }
        IEnumerable<ITestAttachmentFile> AttachmentFiles { get; }
        IEnumerable<IResultFile> Results { get; }
        ITestUserComment Comment { get; }
        TestVerdict Verdict { get; }
        DateTime AcquisitionTime { get; }
        string ExecutedBy { get; }
        bool IsPartial { get; }
        bool IsPostProcessing { get; }
    }
}
