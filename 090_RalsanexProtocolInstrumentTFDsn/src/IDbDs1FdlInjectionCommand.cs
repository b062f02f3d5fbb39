/*
 * Declares factory methods that each return an ISerializedCommand for one Ds1 FDL injection
 * setting or action. The setters take a single bool, enum or byte value. The last four methods
 * take no argument and stand for start, stop and send actions rather than settings.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbDs1FdlInjectionCommand
    {
        /// <summary>
        /// The fourteen bit-status methods, from G1 through R, all share one shape: one bool per
        /// named bit, and each bit gets its own separate command.
        /// </summary>
        ISerializedCommand CreateG1BitStatusCommand(bool g1BitStatus);
        ISerializedCommand CreateG2BitStatusCommand(bool g2BitStatus);
        ISerializedCommand CreateG3BitStatusCommand(bool g3BitStatus);
        ISerializedCommand CreateG4BitStatusCommand(bool g4BitStatus);
        ISerializedCommand CreateG5BitStatusCommand(bool g5BitStatus);
        ISerializedCommand CreateG6BitStatusCommand(bool g6BitStatus);
        ISerializedCommand CreateSeBitStatusCommand(bool seBitStatus);
        ISerializedCommand CreateFeBitStatusCommand(bool feBitStatus);
        ISerializedCommand CreateLvBitStatusCommand(bool lvBitStatus);
        ISerializedCommand CreateSlBitStatusCommand(bool slBitStatus);
        ISerializedCommand CreateLbBitStatusCommand(bool lbBitStatus);
        ISerializedCommand CreateU1BitStatusCommand(bool u1BitStatus);
        ISerializedCommand CreateU2BitStatusCommand(bool u2BitStatus);
        ISerializedCommand CreateRBitStatusCommand(bool rBitStatus);
        ISerializedCommand CreatePrmCircuitCommand(Ds1PrmCircuit prmCircuit);
        ISerializedCommand CreateT1403CompliantCommand(bool t1403Compliant);
        /// <summary>
        /// Priority and command-response BOM settings both take a Ds1Bom. The command-response
        /// amount is a byte, so it is limited to 0 through 255.
        /// </summary>
        ISerializedCommand CreatePriorityBomCommand(Ds1Bom priorityBom);
        ISerializedCommand CreateContinuousPriorityBomGenerationStatusCommand(bool continuousPriorityBomGenerationStatus);
        ISerializedCommand CreateCommandResponseBomCommand(Ds1Bom commandResponseBom);
        ISerializedCommand CreateAmountOfCommandResponseBomCommand(byte amountOfCommandResponseBom);
        /// <summary>
        /// These parameterless commands carry no value; the method chosen is the whole content of
        /// the request.
        /// </summary>
        ISerializedCommand CreateStartPeriodicPrmCommand();
        ISerializedCommand CreateStopPeriodicPrmCommand();
        ISerializedCommand CreateSendManualPrmCommand();
        ISerializedCommand CreateSendManualCommandResponseBomCommand();
    }
}
