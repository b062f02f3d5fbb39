/*
 * Declares a scenario configuration that also reports the chosen application type and tool
 * selection, both read-only.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IApplicationTypeScenarioConfiguration : IScenarioConfiguration
    {
        EApplicationType ApplicationType { get; }
        EToolSelection ToolSelection { get; }
    }
}
