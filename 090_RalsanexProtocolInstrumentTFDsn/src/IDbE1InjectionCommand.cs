#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the E1 Injection interface of the various E1 TestApps
    /// </summary>
    public interface IDbE1InjectionCommand
    {
        /// <summary>
        /// Creates an empty E1 Alarm Type command
        /// </summary>
        /// <param name="alarmType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAlarmTypeCommand(E1AlarmType alarmType);

        /// <summary>
        /// Creates an empty E1 Manual Error Type command
        /// </summary>
        /// <param name="manualErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateManualErrorTypeCommand(E1ErrorType manualErrorType);

        /// <summary>
        /// Creates an empty E1 Automated Error Type command
        /// </summary>
        /// <param name="automatedErrorType"></param>
        /// <returns></returns>
        ISerializedCommand CreateAutomatedErrorTypeCommand(E1ErrorType automatedErrorType);

        /// <summary>
        /// Creates an empty Spare Bit Si 0 command
        /// </summary>
        /// <param name="spareBitSi0"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSi0Command(byte spareBitSi0);
        /// <summary>
        /// Creates an empty Spare Bit Si 0 Mask command
        /// </summary>
        /// <param name="spareBitSi0Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSi0MaskCommand(byte spareBitSi0Mask);
        /// <summary>
        /// Creates an empty Spare Bit Si 1 command
        /// </summary>
        /// <param name="spareBitSi1"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSi1Command(byte spareBitSi1);
        /// <summary>
        /// Creates an empty Spare Bit Si 1 Mask command
        /// </summary>
        /// <param name="spareBitSi1Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSi1MaskCommand(byte spareBitSi1Mask);
        /// <summary>
        /// Creates an empty Spare Bit Sa 4 command
        /// </summary>
        /// <param name="spareBitSa4"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa4Command(byte spareBitSa4);
        /// <summary>
        /// Creates an empty Spare Bit Sa 4 Mask command
        /// </summary>
        /// <param name="spareBitSa4Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa4MaskCommand(byte spareBitSa4Mask);
        /// <summary>
        /// Creates an empty Spare Bit Sa 5 command
        /// </summary>
        /// <param name="spareBitSa5"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa5Command(byte spareBitSa5);
        /// <summary>
        /// Creates an empty Spare Bit Sa 5 Mask command
        /// </summary>
        /// <param name="spareBitSa5Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa5MaskCommand(byte spareBitSa5Mask);
        /// <summary>
        /// Creates an empty Spare Bit Sa 6 command
        /// </summary>
        /// <param name="spareBitSa6"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa6Command(byte spareBitSa6);
        /// <summary>
        /// Creates an empty Spare Bit Sa 6 Mask command
        /// </summary>
        /// <param name="spareBitSa6Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa6MaskCommand(byte spareBitSa6Mask);
        /// <summary>
        /// Creates an empty Spare Bit Sa 7 command
        /// </summary>
        /// <param name="spareBitSa7"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa7Command(byte spareBitSa7);
        /// <summary>
        /// Creates an empty Spare Bit Sa 7 Mask command
        /// </summary>
        /// <param name="spareBitSa7Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa7MaskCommand(byte spareBitSa7Mask);
        /// <summary>
        /// Creates an empty Spare Bit Sa 8 command
        /// </summary>
        /// <param name="spareBitSa8"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa8Command(byte spareBitSa8);
        /// <summary>
        /// Creates an empty Spare Bit Sa 8 Mask command
        /// </summary>
        /// <param name="spareBitSa8Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitSa8MaskCommand(byte spareBitSa8Mask);

        /// <summary>
        /// Creates an empty Spare Bit Ts 16 command
        /// </summary>
        /// <param name="spareBitTs16"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitTs16Command(byte spareBitTs16);
        /// <summary>
        /// Creates an empty Spare Bit Ts 16 Mask command
        /// </summary>
        /// <param name="spareBitsTs16Mask"></param>
        /// <returns></returns>
        ISerializedCommand CreateSpareBitsTs16MaskCommand(byte spareBitsTs16Mask);

        /// <summary>
        /// Creates an empty E1 Payload Content command
        /// </summary>
        /// <param name="payloadContent"></param>
        /// <returns></returns>
        ISerializedCommand CreatePayloadContentCommand(E0Content payloadContent);

        /// <summary>
        /// Creates an empty E1 Idle Code command
        /// </summary>
        /// <param name="idleCode"></param>
        /// <returns></returns>
        ISerializedCommand CreateIdleCodeCommand(byte idleCode);

        /// <summary>
        /// Creates an empty E1 Tone Frequency command
        /// </summary>
        /// <param name="toneFrequency"></param>
        /// <returns></returns>
        ISerializedCommand CreateToneFrequencyCommand(E0ToneFrequency toneFrequency);

        /// <summary>
        /// Creates an empty E1 Sync RxTx E1 Timeslot command
        /// </summary>
        /// <param name="syncRxTxE0Timeslot"></param>
        /// <returns></returns>
        ISerializedCommand CreateSyncRxTxE0TimeslotCommand(bool syncRxTxE0Timeslot);

        /// <summary>
        /// Applies the payload content to all E0 channels.
        /// </summary>
        ISerializedCommand CreateSetAllE0ChannelPayloadContentCommand();

        /// <summary>
        /// Sets the payload content of one E0 channel.
        /// </summary>
        ISerializedCommand CreateSetChannelPayloadContentCommand(E0Channel channel, E0Content content);
    }
}
