/*
 * Extends IViewAccessor with one write-only ViewID, so callers can assign it but never read it
 * back.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IApplicationDefaultScenarioManagerViewIdAccessor : IViewAccessor
    {
        ViewID SetDefaultView { set; }
    }
}
