/*
 * Write-only counterpart that pushes an application type and tool selection into an implementer.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IApplicationTypeSelector
    {
        EApplicationType ApplicationType { set; }
        EToolSelection ToolSelection { set; }
    }
}
