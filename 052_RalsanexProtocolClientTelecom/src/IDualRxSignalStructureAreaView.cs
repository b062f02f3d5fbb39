/*
 * Write-only view contract for the dual-receive signal structure area. A presenter pushes
 * connector, rate and three mapping strings for the Tx1/Rx1 path and again for Rx2, plus flags for
 * whether mappings 2 and 3 are used on each path.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDualRxSignalStructureAreaView : ISignalStructureAreaView, IApplicationViewContent
    {
        string ConnectorTx1Rx1Text { set; }

        string RateTx1Rx1Text { set; }

        string Mapping1Tx1Rx1Text { set; }

        string Mapping2Tx1Rx1Text { set; }

        string Mapping3Tx1Rx1Text { set; }

        /// <summary>
        /// The properties are set-only, so the view cannot be read back and a presenter must keep
        /// its own copy of what it last pushed.
        /// </summary>
        bool UseMapping3Tx1Rx1 { set; }
        
        bool UseMapping2Tx1Rx1 { set; }

        string ConnectorRx2Text { set; }

        string RateRx2Text { set; }

        string Mapping1Rx2Text { set; }

        string Mapping2Rx2Text { set; }

        string Mapping3Rx2Text { set; }

        bool UseMapping3Rx2 { set; }

        bool UseMapping2Rx2 { set; }
    }
}
