using System;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Builds serialized commands for path alarm, error and trace injection on the transmit side;
    /// each method returns a command for the given value and does not apply it.
    /// </summary>
    public interface IDbBasePathInjectionCommand
    {
        /// <summary>
        /// PUG001XXX7: Create command serial to set alarm type
        /// </summary>
        /// <param name="alarmType">
        /// The type of the alarm type.
        /// </param>
        /// <returns>
        /// The command to create set alarm type.
        /// </returns>
        ISerializedCommand CreateAlarmTypeCommand(SdhPathAlarmType alarmType);
        /// <summary>
        /// PUG001XXX7: Create command serial to set alarm burst type
        /// </summary>
        /// <param name="alarmBurstType">
        /// The Alarm Burst Type.
        /// </param>
        /// <returns>
        /// The command to create alarm burst type.
        /// </returns>
        ISerializedCommand CreateAlarmBurstTypeCommand(SdhPathAlarmType alarmBurstType);        
        /// <summary>
        /// PUG001XXX7: Create command serial to set manual error type for path.
        /// </summary>
        /// <param name="manualErrorType">
        /// The manual Error Type.
        /// </param>
        /// <returns>
        /// The command to create manual error type command.
        /// </returns>
        ISerializedCommand CreateManualErrorTypeCommand(SdhPathErrorType manualErrorType);

        /// <summary>
        /// PUG001XXX7: Create command serial to set automated error type for path.
        /// </summary>
        /// <param name="automatedErrorType">
        /// The automated error type.
        /// </param>
        /// <returns>
        /// The command to create automated error type command.
        /// </returns>
        ISerializedCommand CreateAutomatedErrorTypeCommand(SdhPathErrorType automatedErrorType);

        /// <summary>
        /// PUG001XXX7: Create command serial to set path error burst type.
        /// </summary>
        /// <param name="errorBurstType">
        /// The error burst type.
        /// </param>
        /// <returns>
        /// The command to create error burst type command.
        /// </returns>
        ISerializedCommand CreateErrorBurstTypeCommand(SdhPathErrorType errorBurstType);
        /// <summary>
        /// Create command serial to set trace format.
        /// </summary>
        /// <param name="traceFormat">
        /// The trace Format.
        /// </param>
        /// <returns>
        /// The command to create trace format.
        /// </returns>
        ISerializedCommand CreateTraceFormatCommand(TraceFormat traceFormat);

        /// <summary>
        /// PUG001XXX7: Create command serial to set trace intrusive status.
        /// </summary>
        /// <param name="traceIntrusiveStatus">
        /// The trace intrusive status.
        /// </param>
        /// <returns>
        /// The command to create trace intrusive status.
        /// </returns>
        ISerializedCommand CreateTraceIntrusiveStatusCommand(bool traceIntrusiveStatus);

        /// <summary>
        /// PUG001XXX7: Create command serial to set trace.
        /// </summary>
        /// <param name="traceFormat">
        /// The trace Format.
        /// </param>
        /// <param name="traceMessage">
        /// The trace message.
        /// </param>
        /// <returns>
        /// The command to create set trace command.
        /// </returns>
        ISerializedCommand CreateSetTraceCommand(TraceFormat traceFormat, StringContainerT50 traceMessage);
    }

    /// <summary>
    /// Builds serialized commands for receive-side path monitoring: the expected trace and expected
    /// signal label, TIM and PLM monitoring, and copying the received trace into the expected
    /// trace.
    /// </summary>
    public interface IDbBasePathInjectionRxCommand
    {
        /// <summary>
        /// PUG001XXX7: Create command serial to set expected trace format
        /// </summary>
        /// <param name="expectedTraceFormat">
        /// The expected Trace Format.
        /// </param>
        /// <returns>
        /// The command to create expected trace format command.
        /// </returns>
        ISerializedCommand CreateExpectedTraceFormatCommand(TraceFormat expectedTraceFormat);

        /// <summary>
        /// PUG001XXX7: Create command serial to set Tim monitoring status.
        /// </summary>
        /// <param name="timMonitoringStatus">
        /// The trace monitoring status.
        /// </param>
        /// <returns>
        /// The command to create trace monitoring status.
        /// </returns>
        ISerializedCommand CreateTimMonitoringStatusCommand(bool timMonitoringStatus);

        /// <summary>
        /// PUG001XXX7: Create command serial to set expected path signal label.
        /// </summary>
        /// <param name="expectedPathSignalLabel">
        /// The expected path signal label.
        /// </param>
        /// <returns>
        /// The command to create expected path signal label.
        /// </returns>
        ISerializedCommand CreateExpectedPathSignalLabelCommand(PathSignalLabel expectedPathSignalLabel);

        /// <summary>
        /// PUG001XXX7: Create command serial to set plm monitoring status.
        /// </summary>
        /// <param name="plmMonitoringStatus">
        /// The plm monitoring status.
        /// </param>
        /// <returns>
        /// The command to create PLM monitoring status command.
        /// </returns>
        ISerializedCommand CreatePlmMonitoringStatusCommand(bool plmMonitoringStatus);

        /// <summary>
        /// PUG001XXX7: Create command serial to set expected trace message.
        /// </summary>
        /// <param name="traceFormat">
        /// The trace Format.
        /// </param>
        /// <param name="expectedTraceMessage">
        /// The expected trace message.
        /// </param>
        /// <returns>
        /// The command to create set expected trace message command.
        /// </returns>
        ISerializedCommand CreateSetExpectedTraceMessageCommand(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage);

        /// <summary>
        /// PUG001XXX7: Create command to copy trace from received.
        /// </summary>
        /// <returns>
        /// The command to carry out copy trace from received command.
        /// </returns>
        ISerializedCommand CreateCopyTraceFromReceivedCommand();
    }

    /// <summary>
    /// Builds serialized commands for path overhead: the signal label, per-byte values, per-byte
    /// intrusive status, and restoring one byte's default.
    /// </summary>
    public interface IDbBasePathOhInjectionCommand
    {
        /// <summary>
        /// PUG001XXX7: Create command serial to set path signal label.
        /// </summary>
        /// <param name="pathSignalLabel">
        /// The path signal label.
        /// </param>
        /// <returns>
        /// The create command to use to set path signal label.
        /// </returns>
        ISerializedCommand CreatePathSignalLabelCommand(PathSignalLabel pathSignalLabel);

        /// <summary>
        /// PUG001XXX7: Create command serial to set overhead bite value.
        /// </summary>
        /// <param name="byteId">
        /// The overhead byte identifier where X can be anything, primarily 0..9 and NOT_APPLICABLE.
        /// </param>
        /// <param name="byteValue">
        /// The overhead byte value.
        /// </param>
        /// <returns>
        /// The command to use to set overhead bite value.
        /// </returns>
        ISerializedCommand CreateSetOverheadByteValueCommand(PathOverheadByteId byteId, byte byteValue);
        /// <summary>
        /// Sets whether the given overhead byte is intrusive; the value parameter is a status flag,
        /// not a byte value.
        /// </summary>
        ISerializedCommand CreateSetOverheadByteIntrusiveStatusCommand(PathOverheadByteId byteId, bool byteValue);
        /// <summary>
        /// Restores a single overhead byte's default value; the group interfaces below reset all
        /// bytes at once.
        /// </summary>
        ISerializedCommand CreateRestoreOhByteDefaultValueCommand(PathOverheadByteId byteId);
    }

    /// <summary>
    /// HO overhead group commands; unlike the LO group, these can also reset every byte's intrusive
    /// status.
    /// </summary>
    public interface IDbHopOhGroupInjectionCommand
    {
        ISerializedCommand CreateResetAllByteIntrusiveStatusCommand();
        ISerializedCommand CreateResetAllOhByteValuesToDefaultCommand();
    }
    /// <summary>
    /// LO overhead group commands; only byte values can be reset here, not intrusive status.
    /// </summary>
    public interface IDbLopOhGroupInjectionCommand
    {
        ISerializedCommand CreateResetAllOhByteValuesToDefaultCommand();
    }
}
