using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// (M2) Interface containing smart loopback view to abstract details.
    /// </summary>
    internal interface ISmartLoopbackScenarioModelProvider : IModelProvider
    {
        // Element collection properties
        IScenarioUIElementsProvider ScenarioUIElementsProvider { get; }
    }
}
