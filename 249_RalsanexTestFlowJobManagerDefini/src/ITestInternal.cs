/*
 * Gives internal code write access to every ITest member, plus entity history.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This is used to add extra information to an already existing test.
    /// </summary>
    internal interface ITestInternal : ITest, ISynchroObjectInternal, IEntityHistory
    {
        new Guid TestCategory { set; }
        new Guid TestIdentifier { set; }
        /// <summary>
        /// These three collections become settable Lists here, hiding the IEnumerable getters of
        /// ITest, so internal code can replace or change their contents.
        /// </summary>
        new List<ITestConfigurationFile> ConfigurationFiles { get; set; }
        new List<ITestAttachmentFile> AttachmentFiles { get; set; }
        new List<IResultFile> Results { get; set; }
        new ITestUserComment Comment { set; }
        new TestVerdict Verdict { set; }
        new DateTime AcquisitionTime { set; }
        new string ExecutedBy { set; }
        new bool IsPartial { set; }
        new bool IsPostProcessing { set; }
    }
}
