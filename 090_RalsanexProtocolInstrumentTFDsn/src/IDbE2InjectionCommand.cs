#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the E2 Injection interface of the E2 TestApp
    /// </summary>
    public interface IDbE2InjectionCommand
    {
        /// <summary>
        /// Creates an empty E2 Alarm Type command
        /// </summary>
        /// <param name="alarmType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAlarmTypeCommand(E2AlarmType alarmType);

        /// <summary>
        /// Creates an empty E2 Manual Error Type command
        /// </summary>
        /// <param name="manualErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateManualErrorTypeCommand(E2ErrorType manualErrorType);

        /// <summary>
        /// Creates an empty E2 Automated Error Type command
        /// </summary>
        /// <param name="automatedErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAutomatedErrorTypeCommand(E2ErrorType automatedErrorType);

        /// <summary>
        /// Creates an empty Spare Bit G742 command
        /// </summary>
        /// <param name="spareBitG742"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitG742Command(byte spareBitG742);
    }
}
