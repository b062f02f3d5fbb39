using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Interface containing through mode view to abstract details.
    /// </summary>
    internal interface IThroughModeScenarioModelProvider : IModelProvider
    {
        // Element collection properties
        IScenarioUIElementsProvider ScenarioUIElementsProvider { get; } 
    }
}
