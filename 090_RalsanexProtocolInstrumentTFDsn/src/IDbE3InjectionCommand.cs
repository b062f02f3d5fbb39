#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the E3 Injection interface of the E3 TestApp
    /// </summary>
    public interface IDbE3InjectionCommand
    {
        /// <summary>
        /// Creates an empty E3 Alarm Type command
        /// </summary>
        /// <param name="alarmType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAlarmTypeCommand(E3AlarmType alarmType);

        /// <summary>
        /// Creates an empty E3 Manual Error Type command
        /// </summary>
        /// <param name="manualErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateManualErrorTypeCommand(E3ErrorType manualErrorType);

        /// <summary>
        /// Creates an empty E3 Automated Error Type command
        /// </summary>
        /// <param name="automatedErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAutomatedErrorTypeCommand(E3ErrorType automatedErrorType);

        /// <summary>
        /// Creates an empty Spare Bit G751 command
        /// </summary>
        /// <param name="spareBitG751"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitG751Command(byte spareBitG751);
    }
}
