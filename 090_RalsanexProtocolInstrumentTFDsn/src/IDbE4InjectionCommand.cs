#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the E4 Injection interface of the E4 TestApp
    /// </summary>
    public interface IDbE4InjectionCommand
    {
        /// <summary>
        /// Creates an empty E4 Alarm Type command
        /// </summary>
        /// <param name="alarmType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAlarmTypeCommand(E4AlarmType alarmType);

        /// <summary>
        /// Creates an empty E4 Manual Error Type command
        /// </summary>
        /// <param name="manualErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateManualErrorTypeCommand(E4ErrorType manualErrorType);

        /// <summary>
        /// Creates an empty E4 Automated Error Type command
        /// </summary>
        /// <param name="automatedErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAutomatedErrorTypeCommand(E4ErrorType automatedErrorType);

        /// <summary>
        /// Creates an empty Spare Bit G751 command
        /// </summary>
        /// <param name="spareBitG751"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitG751Command(byte spareBitG751);
    }
}
