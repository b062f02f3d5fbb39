/*
 * Joins the configuration, attachment and synchro internal setters and adds a setter for the test
 * id.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface ITestConfigurationFileInternal : ITestConfigurationFile, IConfigurationFileInternal, IAttachmentFileInternal, ISynchroObjectInternal
    {
        new Guid TestId { set; }
    }
}
