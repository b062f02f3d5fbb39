/*
 * Write-only text slots for the signal structure area. A presenter assigns the connector Tx/Rx, Rx
 * rate and Rx loopback control strings and cannot read them back.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationSignalStructureAreaView : ISignalStructureAreaView, IApplicationViewContent
    {
        string ConnectorTxText { set; }
        string ConnectorRxText { set; }
        string RateRxText { set; }
        string LoopBackControlRxText { set; }
    }
}
