/*
 * View accessor yielding two ViewID values and a string descriptor, all getter-only, so callers
 * can look them up but not change them.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IApplicationScenarioManagerViewAccessor : IViewAccessor
    {
        ViewID SignalStructureAreaViewId { get; }
        ViewID SignalZoneViewId { get; }
        string SignalStructureAreaZoneDescriptor { get; }
    }
}
