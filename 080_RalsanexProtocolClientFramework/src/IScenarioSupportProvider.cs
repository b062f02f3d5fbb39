namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Determines whether a scenario is supported.
    /// </summary>
    internal interface IScenarioSupportProvider : IClientUnitSupportProvider, ISupportedScenario
    {
    }
}
