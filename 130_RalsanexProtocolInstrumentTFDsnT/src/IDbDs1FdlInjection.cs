/*
 * Read-side state for Ds1 Fdl injection, grouped into per-bit flags, PRM generation, priority BOM
 * and command response BOM settings. Actions such as manual PRM or command response BOM sending
 * appear as IDbData<IOperationState> rather than flags, so callers watch an operation state
 * instead of a bool.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1FdlInjection : IDbObject
    {
        /// <summary>
        /// Fourteen independent bit flags, G1 through R, each with its own IDbData&lt;bool&gt;; the
        /// controller sets them one at a time.
        /// </summary>
        IDbData<bool> G1BitStatus { get; }
        IDbData<bool> G2BitStatus { get; }
        IDbData<bool> G3BitStatus { get; }
        IDbData<bool> G4BitStatus { get; }
        IDbData<bool> G5BitStatus { get; }
        IDbData<bool> G6BitStatus { get; }
        IDbData<bool> SeBitStatus { get; }
        IDbData<bool> FeBitStatus { get; }
        IDbData<bool> LvBitStatus { get; }
        IDbData<bool> SlBitStatus { get; }
        IDbData<bool> LbBitStatus { get; }
        IDbData<bool> U1BitStatus { get; }
        IDbData<bool> U2BitStatus { get; }
        IDbData<bool> RBitStatus { get; }

        IDbDataValidList<Ds1PrmCircuit> PrmCircuit { get; }
        IDbData<bool> T1403Compliant { get; }
        IDbData<bool> PeriodicPrmGenerationStatus { get; }
        IDbData<IOperationState> SendManualPrmOperation { get; }

        /// <summary>
        /// The priority BOM choice pairs with a continuous generation flag, while the command
        /// response BOM below pairs with an amount and a manual send operation.
        /// </summary>
        IDbDataValidList<Ds1Bom> PriorityBom { get; }
        IDbData<bool> ContinuousPriorityBomGenerationStatus { get; }

        IDbDataValidList<Ds1Bom> CommandResponseBom { get; }
        /// <summary>
        /// A byte range value, so the amount is bounded by the byte type at most.
        /// </summary>
        IDbDataValidRange<byte> AmountOfCommandResponseBom { get; }
        IDbData<IOperationState> SendManualCommandResponseBomOperation { get; }
    }
}
