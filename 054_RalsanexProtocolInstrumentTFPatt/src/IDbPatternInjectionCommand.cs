/*
 * Declares factories that wrap alarm and error choices for injection in ISerializedCommand
 * objects; alarm and alarm-burst take a PatternAlarmType, while the manual, automated and burst
 * error settings take a PatternErrorType.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbPatternInjectionCommand
    {
        ISerializedCommand CreateAlarmTypeCommand(PatternAlarmType alarmType);
        ISerializedCommand CreateAlarmBurstTypeCommand(PatternAlarmType alarmBurstType);
        ISerializedCommand CreateManualErrorTypeCommand(PatternErrorType manualErrorType);
        ISerializedCommand CreateAutomatedErrorTypeCommand(PatternErrorType automatedErrorType);
        ISerializedCommand CreateErrorBurstTypeCommand(PatternErrorType errorBurstType);
    }
}
