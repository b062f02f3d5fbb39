/*
 * Carries the identity server address, test flow server address and a path as plain settable
 * options.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public sealed class UserAuthenticationOptions : IUserAuthenticationOptions
    {
        public string IAMServerAddress { get; set; }

        public string TestFlowServerAddress { get; set; }

        public string Path { get; set; }
    }
}
