#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the Ds1 Injection interface of the various Ds1 TestApps
    /// </summary>
    public interface IDbDs1InjectionCommand
    {
        /// <summary>
        /// Creates an empty Ds1 Alarm Type command
        /// </summary>
        /// <param name="alarmType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAlarmTypeCommand(Ds1AlarmType alarmType);

        /// <summary>
        /// Creates an empty Ds1 Manual Error Type command
        /// </summary>
        /// <param name="manualErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateManualErrorTypeCommand(Ds1ErrorType manualErrorType);

        /// <summary>
        /// Creates an empty Ds1 Automated Error Type command
        /// </summary>
        /// <param name="automatedErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAutomatedErrorTypeCommand(Ds1ErrorType automatedErrorType);

        /// <summary>
        /// Creates an empty IBLC Loopback Type command
        /// </summary>
        /// <param name="iblcLoopbackType"></param>
        /// <returns></returns>
        ISerializedCommand CreateIblcLoopbackTypeCommand(LoopcodeIdInjection iblcLoopbackType);

        /// <summary>
        /// Creates an empty IBLC Loopback Code command
        /// </summary>
        /// <param name="iblcLoopbackCode"></param>
        /// <returns></returns>
        ISerializedCommand CreateIblcLoopbackCodeCommand(IblcLoopbackCode iblcLoopbackCode);

        /// <summary>
        /// Creates an empty Ds1 Payload Content command
        /// </summary>
        /// <param name="payloadContent"></param>
        /// <returns></returns>
        ISerializedCommand CreatePayloadContentCommand(Ds0Content payloadContent);

        /// <summary>
        /// Creates an empty Ds1 Idle Code command
        /// </summary>
        /// <param name="idleCode"></param>
        /// <returns></returns>
        ISerializedCommand CreateIdleCodeCommand(byte idleCode);

        /// <summary>
        /// Creates an empty Ds1 Tone Frequency command
        /// </summary>
        /// <param name="toneFrequency"></param>
        /// <returns></returns>
        ISerializedCommand CreateToneFrequencyCommand(Ds0ToneFrequency toneFrequency);

        /// <summary>
        /// Creates an empty Ds1 Sync RxTx Ds0 Timeslot command
        /// </summary>
        /// <param name="syncRxTxDs0Timeslot"></param>
        /// <returns></returns>
        ISerializedCommand CreateSyncRxTxDs0TimeslotCommand(bool syncRxTxDs0Timeslot);

        /// <summary>
        /// Creates an empty IBLC Send Codes command
        /// </summary>
        /// <returns></returns>
        ISerializedCommand CreateIblcSendCodesCommand();

        /// <summary>
        /// Creates IBLC Loopback Up Code command with configured data
        /// </summary>
        /// <param name="upCode"></param>
        /// <param name="upCodeSize"></param>
        /// <returns></returns>
        ISerializedCommand CreateSetIblcLoopbackUpCodeCommand(ushort upCode, ushort upCodeSize);
        /// <summary>
        /// Creates IBLC Loopback Down Code command with configured data
        /// </summary>
        /// <param name="downCode"></param>
        /// <param name="downCodeSize"></param>
        /// <returns></returns>
        ISerializedCommand CreateSetIblcLoopbackDownCodeCommand(ushort downCode, ushort downCodeSize);

        /// <summary>
        /// Applies the payload content to all Ds0 channels.
        /// </summary>
        ISerializedCommand CreateSetAllDs0ChannelPayloadContentCommand();

        /// <summary>
        /// Sets the payload content of one Ds0 channel.
        /// </summary>
        ISerializedCommand CreateSetChannelPayloadContentCommand(Ds0Channel channel, Ds0Content content);
    }
}
