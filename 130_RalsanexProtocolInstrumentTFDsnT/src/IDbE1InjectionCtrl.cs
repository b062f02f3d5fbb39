/*
 * Set-only controller for E1 injection. It writes the alarm type and the manual and automated
 * error types, byte values for each spare bit with a matching mask, and payload content. It also
 * writes the idle code, the tone frequency and Rx/Tx E0 timeslot sync. It combines the base
 * injection controller with the generic object controller, and every property here is write-only,
 * so no value can be read back through this interface.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1InjectionCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbBaseInjectionCtrl,
        IDbObjectController

    {
        E1AlarmType AlarmType { set; }

        E1ErrorType ManualErrorType { set; }

        E1ErrorType AutomatedErrorType { set; }

        byte SpareBitSi0 { set; }

        byte SpareBitSi0Mask { set; }

        byte SpareBitSi1 { set; }

        byte SpareBitSi1Mask { set; }

        byte SpareBitSa4 { set; }

        byte SpareBitSa4Mask { set; }

        byte SpareBitSa5 { set; }

        byte SpareBitSa5Mask { set; }

        byte SpareBitSa6 { set; }

        byte SpareBitSa6Mask { set; }

        byte SpareBitSa7 { set; }

        byte SpareBitSa7Mask { set; }

        byte SpareBitSa8 { set; }

        byte SpareBitSa8Mask { set; }

        byte SpareBitTs16 { set; }

        byte SpareBitsTs16Mask { set; }

        E0Content PayloadContent { set; }

        byte IdleCode { set; }

        E0ToneFrequency ToneFrequency { set; }

        bool SyncRxTxE0Timeslot { set; }

        #region Methods

        /// <summary>
        /// Takes no channel or content argument, unlike SetChannelPayloadContent, which targets one
        /// E0Channel with an explicit E0Content.
        /// </summary>
        void SetAllE0ChannelPayloadContent();

        void SetChannelPayloadContent(E0Channel channel, E0Content content);

        #endregion
    }
}
