/*
 * Declares factory methods returning ISerializedCommand for Ds3 FEAC injection. These cover manual
 * and continuous alarm types, control and channel loopback commands, and a continuous-generation
 * flag.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbDs3FeacInjectionCommand
    {
        ISerializedCommand CreateManualAlarmTypeCommand(Ds3FeacAlarmType manualAlarmType);
        /// <summary>
        /// Each amount parameter in this interface is a byte, so repeat counts range from 0 to 255.
        /// </summary>
        ISerializedCommand CreateAmountOfManualAlarmsCommand(byte amountOfManualAlarms);
        ISerializedCommand CreateContinuousAlarmTypeCommand(Ds3FeacAlarmType continuousAlarmType);
        ISerializedCommand CreateContinuousAlarmGenerationStatusCommand(bool continuousAlarmGenerationStatus);
        ISerializedCommand CreateControlLoopbackCmdCommand(Ds3FeacControlLoopbackCmd controlLoopbackCmd);
        ISerializedCommand CreateAmountOfControlLoopbackCmdCommand(byte amountOfControlLoopbackCmd);
        ISerializedCommand CreateChannelLoopbackCmdCommand(Ds3FeacChannelLoopbackCmd channelLoopbackCmd);
        ISerializedCommand CreateAmountOfChannelLoopbackCmdCommand(byte amountOfChannelLoopbackCmd);
        /// <summary>
        /// The two send commands take no value and stand apart from the setting commands above
        /// them.
        /// </summary>
        ISerializedCommand CreateSendManualAlarmCommand();
        ISerializedCommand CreateSendLoopbackCmdCommand();
    }
}
