using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Database object for E1 Rx injection parameters.
    /// </summary>
    [Serializable]
    public class DbE1InjectionRx :
        DbObject, IDbE1InjectionRx
    {
        #region Member Variables

        /// <summary>
        /// The non-channelized payload to transmit.
        /// </summary>
        private DbDataValidList<E0Content>
            m_payloadContent;

        /// <summary>
        /// The per channel payload content.
        /// </summary>
        private DictionaryDbDataValidList<E0Channel, E0Content>
            m_channelPayloadContent;

        /// <summary>
        /// Sets whether the Rx and Tx E0 timeslots are
        /// synchronized.
        /// </summary>
        private DbData<bool> m_syncRxTxE0Timeslot;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs the database object.
        /// </summary>
        public DbE1InjectionRx() :
            base()
        {
            // The three fields are set up in the constructor and never replaced, so the getters
            // never return null.
            m_payloadContent =
                new DbDataValidList<E0Content>();

            m_channelPayloadContent =
                new DictionaryDbDataValidList<E0Channel,
                    E0Content>();

            m_syncRxTxE0Timeslot =
                new DbData<bool>();
        }

        #endregion

        #region DbE1InjectionRx Members

        /// <summary>
        /// The non-channelized payload to transmit.
        /// </summary>
        public DbDataValidList<E0Content>
            PayloadContent
        {
            get
            {
                return m_payloadContent;
            }
        }

        /// <summary>
        /// The per channel payload content.
        /// </summary>
        public Dictionary<E0Channel, DbDataValidList<E0Content>>
            ChannelPayloadContent
        {
            // This is the writable dictionary itself, so callers can add or remove channel entries
            // here.
            get
            {
                return m_channelPayloadContent;
            }
        }

        /// <summary>
        /// Sets whether the Rx and Tx E0 timeslots are
        /// synchronized.
        /// </summary>
        public DbData<bool>
            SyncRxTxE0Timeslot
        {
            get
            {
                return m_syncRxTxE0Timeslot;
            }
        }

        #endregion
        #region IDbInjectionRx Members

        IDbDataValidList<E0Content>
            IDbE1InjectionRx.PayloadContent
        {
            get
            {
                return m_payloadContent;
            }
        }

        /// <summary>
        /// The read-only view is a fresh AsReadOnly wrapper on each get and cannot add or remove
        /// channels, although it still reflects the dictionary's current entries.
        /// </summary>
        IDictionary<E0Channel, IDbDataValidList<E0Content>>
            IDbE1InjectionRx.ChannelPayloadContent
        {
            get
            {
                return m_channelPayloadContent.AsReadOnly();
            }
        }

        IDbData<bool>
            IDbE1InjectionRx.SyncRxTxE0Timeslot
        {
            get
            {
                return m_syncRxTxE0Timeslot;
            }
        }
        #endregion
    }
}
