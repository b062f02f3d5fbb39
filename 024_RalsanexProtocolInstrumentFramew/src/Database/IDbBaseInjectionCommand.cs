/*
 * Declares ISerializedCommand builders for alarm and error injection settings. The alarm and error
 * sides each have burst mode and burst status builders. Each side also has duration and period
 * builders that take a BurstInjectionUnit with a double amount. Errors additionally have manual
 * and automated generation builders.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IDbBaseInjectionCommand
    {
        ISerializedCommand CreateAlarmGenerationStatusCommand(bool alarmGenerationStatus);

        ISerializedCommand CreateAlarmBurstModeCommand(BurstInjectionMode alarmBurstMode);

        ISerializedCommand CreateAlarmBurstStatusCommand(bool alarmBurstStatus);

        /// <summary>
        /// The manual error amount is a byte, so callers can only pass 0 to 255.
        /// </summary>
        ISerializedCommand CreateAmountOfManualErrorsCommand(byte amountOfManualErrors);

        /// <summary>
        /// The automated rate is a double; nothing in this signature limits its range.
        /// </summary>
        ISerializedCommand CreateAutomatedErrorRateCommand(double automatedErrorRate);

        ISerializedCommand CreateAutomatedErrorGenerationStatusCommand(bool automatedErrorGenerationStatus);

        ISerializedCommand CreateAutomatedErrorContinuousModeStatusCommand(bool automatedErrorContinuousModeStatus);

        ISerializedCommand CreateErrorBurstModeCommand(BurstInjectionMode errorBurstMode);

        ISerializedCommand CreateErrorBurstStatusCommand(bool errorBurstStatus);

        /// <summary>
        /// Takes no argument, so the command carries only the send trigger addressed to its
        /// destination.
        /// </summary>
        ISerializedCommand CreateSendManualErrorCommand();

        ISerializedCommand CreateSetAlarmBurstDurationCommand(BurstInjectionUnit alarmBurstUnit, double alarmBurstDuration);

        ISerializedCommand CreateSetAlarmBurstPeriodCommand(BurstInjectionUnit alarmBurstUnit, double alarmBurstPeriod);

        ISerializedCommand CreateSetErrorBurstDurationCommand(BurstInjectionUnit errorBurstUnit, double errorBurstDuration);

        ISerializedCommand CreateSetErrorBurstPeriodCommand(BurstInjectionUnit errorBurstUnit, double errorBurstPeriod);
    }
}
