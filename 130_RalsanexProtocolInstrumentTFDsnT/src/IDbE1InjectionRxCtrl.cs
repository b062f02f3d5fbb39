/*
 * Set-only controller for receive-side E1 payload injection. Its PayloadContent and
 * SyncRxTxE0Timeslot match the readable members of IDbE1InjectionRx by name.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1InjectionRxCtrl : IDbObjectController

    {
        E0Content PayloadContent { set; }

        bool SyncRxTxE0Timeslot { set; }

        #region Methods

        void SetAllE0ChannelPayloadContent();

        /// <summary>
        /// Sets one channel at a time, whereas SetAllE0ChannelPayloadContent takes no channel.
        /// </summary>
        void SetChannelPayloadContent(E0Channel channel, E0Content content);

        #endregion
    }
}
