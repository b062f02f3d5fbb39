/*
 * Write-side controller for Ds1 injection, with setters named like the read view's and extra
 * methods for sending loopback codes and for setting payload content across channels or for a
 * single channel.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1InjectionCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        Ds1AlarmType AlarmType { set; }
        Ds1ErrorType ManualErrorType { set; }
        Ds1ErrorType AutomatedErrorType { set; }


        LoopcodeIdInjection IblcLoopbackType { set; }
        IblcLoopbackCode IblcLoopbackCode { set; }
        void IblcSendCodes();
        /// <summary>
        /// Code and size are passed in one call, matching the paired up and up-size range values on
        /// the read side.
        /// </summary>
        void SetIblcLoopbackUpCode(ushort upCode, ushort upCodeSize);
        void SetIblcLoopbackDownCode(ushort downCode, ushort downCodeSize);

        Ds0Content PayloadContent { set; }
        byte IdleCode { set; }

        /// <summary>
        /// Takes no argument, unlike SetChannelPayloadContent, which names one Ds0Channel and its
        /// Ds0Content.
        /// </summary>
        void SetAllDs0ChannelPayloadContent();

        void SetChannelPayloadContent(Ds0Channel channel, Ds0Content content);

        Ds0ToneFrequency ToneFrequency { set; }
        bool SyncRxTxDs0Timeslot { set; }
    }
}
