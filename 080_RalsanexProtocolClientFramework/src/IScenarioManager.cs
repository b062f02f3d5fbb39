namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// A scenario manager unit: it is activated and deactivated together with one of its scenarios.
    /// </summary>
    internal interface IScenarioManager : IClientUnit, IScenarioManagerBrowser, IScenarioManagerController
    {
    }
}
