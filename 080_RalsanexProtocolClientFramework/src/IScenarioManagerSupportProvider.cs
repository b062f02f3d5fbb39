namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Determines whether a scenario manager is supported, with its supported scenarios.
    /// </summary>
    internal interface IScenarioManagerSupportProvider : IClientUnitSupportProvider, ISupportedScenarioManager
    {
    }
}
