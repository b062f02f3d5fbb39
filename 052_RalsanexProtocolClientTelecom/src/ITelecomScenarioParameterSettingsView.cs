/*
 * Base scenario parameter view: application view content with a pattern control view, which the
 * coupled, decoupled and through views inherit.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ITelecomScenarioParameterSettingsView : IApplicationViewContent
    {
        IPatternView PatternControlView { get; }
    }
}
