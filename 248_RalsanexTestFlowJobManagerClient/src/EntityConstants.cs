/*
 * Holds the string names of job entity kinds, each constant's value equal to its own identifier.
 */
using Ralsanex.TestFlow.Utility;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// The class is public but every constant is internal, so code outside the assembly sees no
    /// members here. The Test-prefixed names cover the entity kinds held under a test.
    /// </summary>
    public static class EntityConstants
    {
        internal const string Job = "Job";
        internal const string GeneralProperty = "GeneralProperty";
        internal const string ConfigurationFile = "ConfigurationFile";
        internal const string AttachmentFile = "AttachmentFile";
        internal const string PredefinedComment = "PredefinedComment";
        internal const string UserComment = "UserComment";
        internal const string TestCategory = "TestCategory";
        internal const string TestIdentifier = "TestIdentifier";
        internal const string Test = "Test";
        internal const string User = "User";
        internal const string Assignee = "Assignee";
        internal const string TestUserComment = "TestUserComment";
        internal const string TestConfigurationFile = "TestConfigurationFile";
        internal const string TestAttachmentFile = "TestAttachmentFile";
    }
}
