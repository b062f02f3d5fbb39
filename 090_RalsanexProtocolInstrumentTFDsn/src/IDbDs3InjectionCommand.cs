#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the Ds3 Injection interface of the Ds3 TestApps
    /// </summary>
    public interface IDbDs3InjectionCommand
    {
        /// <summary>
        /// Creates an empty Ds3 Alarm Type command
        /// </summary>
        /// <param name="alarmType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAlarmTypeCommand(Ds3AlarmType alarmType);

        /// <summary>
        /// Creates an empty Ds3 Manual Error Type command
        /// </summary>
        /// <param name="manualErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateManualErrorTypeCommand(Ds3ErrorType manualErrorType);

        /// <summary>
        /// Creates an empty Ds3 Automated Error Type command
        /// </summary>
        /// <param name="automatedErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAutomatedErrorTypeCommand(Ds3ErrorType automatedErrorType);
    }
}
