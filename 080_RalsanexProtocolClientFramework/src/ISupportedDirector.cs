namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides the basic features of a supported director package installation.
    /// </summary>
    internal interface ISupportedDirector : ISupportedClientUnit
    {
        /// <summary>
        /// Gets the browser of supported scenario managers
        /// </summary>
        /// <remarks> a director uses one or more scenario managers to manage the scenario objects </remarks>
        ISupportedUnitBrowser<ISupportedScenarioManager> SupportedScenarioManagers { get; }
    }
}
