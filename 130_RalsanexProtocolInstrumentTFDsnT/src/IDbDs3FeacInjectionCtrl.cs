/*
 * Write-side controller for Ds3 Feac injection, with a setter for each read-side choice, amount
 * and continuous flag, plus two send methods.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3FeacInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        Ds3FeacAlarmType ManualAlarmType { set; }
        byte AmountOfManualAlarms { set; }

        Ds3FeacAlarmType ContinuousAlarmType { set; }
        bool ContinuousAlarmGenerationStatus { set; }

        Ds3FeacControlLoopbackCmd ControlLoopbackCmd { set; }
        byte AmountOfControlLoopbackCmd { set; }

        Ds3FeacChannelLoopbackCmd ChannelLoopbackCmd { set; }
        byte AmountOfChannelLoopbackCmd { set; }

        void SendManualAlarm();
        /// <summary>
        /// The single loopback send method; the read view reports its progress as
        /// SendManualLoopbackControlOperation.
        /// </summary>
        void SendLoopbackCmd();
    }
}
