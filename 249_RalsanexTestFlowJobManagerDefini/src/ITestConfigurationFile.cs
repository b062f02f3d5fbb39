using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A configuration file that belongs to one test.
    /// </summary>
    public interface ITestConfigurationFile : IConfigurationFile
    {
        Guid TestId { get; }
    }
}
