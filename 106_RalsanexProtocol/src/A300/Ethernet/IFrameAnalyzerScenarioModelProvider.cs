/*
 * Model provider for the frame analyzer scenario: its UI elements provider and whether multistream
 * is supported.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IFrameAnalyzerScenarioModelProvider : IModelProvider
    {
        IScenarioUIElementsProvider ScenarioUIElementsProvider { get; }
        bool IsMultiStreamSupported { get; }
    }
}
