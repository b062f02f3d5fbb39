using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API required for creating scenario manager support provider instances.
    /// </summary>
    internal interface IScenarioManagerSupportProviderFactory : IDisposable
    {
        /// <summary>
        /// Creates a scenario instance with the help of the support provider descriptor
        /// </summary>
        /// <param name="descriptor">the support provider descriptor</param>
        /// <returns>the scenario manager support provider instance</returns>
        IScenarioManagerSupportProvider CreateScenarioManagerSupportProvider(IScenarioManagerSupportProviderDescriptor descriptor);
    }
}
