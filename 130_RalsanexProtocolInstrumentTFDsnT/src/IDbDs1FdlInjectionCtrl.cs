/*
 * Write-side controller for Ds1 Fdl injection, with one setter for each settable read-side value
 * and methods for the values that the read view exposes as operation states or generation flags.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1FdlInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        bool G1BitStatus { set; }
        bool G2BitStatus { set; }
        bool G3BitStatus { set; }
        bool G4BitStatus { set; }
        bool G5BitStatus { set; }
        bool G6BitStatus { set; }
        bool SeBitStatus { set; }
        bool FeBitStatus { set; }
        bool LvBitStatus { set; }
        bool SlBitStatus { set; }
        bool LbBitStatus { set; }
        bool U1BitStatus { set; }
        bool U2BitStatus { set; }
        bool RBitStatus { set; }

        Ds1PrmCircuit PrmCircuit { set; }
        bool T1403Compliant { set; }
        /// <summary>
        /// Periodic PRM generation is switched by a Start and Stop pair rather than a setter, while
        /// the read view reports it as PeriodicPrmGenerationStatus.
        /// </summary>
        void StartPeriodicPrm();
        void StopPeriodicPrm();
        void SendManualPrm();

        Ds1Bom PriorityBom { set; }
        bool ContinuousPriorityBomGenerationStatus { set; }

        Ds1Bom CommandResponseBom { set; }
        /// <summary>
        /// Byte-typed, so values above 255 cannot be passed; the read side holds it as an
        /// IDbDataValidRange&lt;byte&gt;.
        /// </summary>
        byte AmountOfCommandResponseBom { set; }
        void SendManualCommandResponseBom();
    }
}
