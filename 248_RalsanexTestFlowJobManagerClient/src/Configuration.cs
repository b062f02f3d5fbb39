using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Simple builder solution for build "application" configuration
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Create a configuration with static name
        /// </summary>
        public static IJobManagerConfiguration AppName(string appName)
        {
            // Builds a name-only configuration; client information is left to the
            // JobManagerConfiguration constructor's handling.
            return new JobManagerConfiguration(appName);
        }

        /// <summary>
        /// creates a configuration with name and complete info about the environment for jobs
        /// </summary>
        public static IJobManagerConfiguration ClientInformation(string appName, ClientInformation clientInformation)
        {
            // Passes both the name and the environment information into the configuration.
            return new JobManagerConfiguration(appName, clientInformation);
        }

        
    }
}
