namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides the basic features of a supported scenario manager package installation.
    /// </summary>
    internal interface ISupportedScenarioManager : ISupportedClientUnit
    {
        /// <summary>
        /// Gets the browser of supported scenarios
        /// </summary>
        ISupportedUnitBrowser<ISupportedScenario> SupportedScenarios { get; }
    }
}
