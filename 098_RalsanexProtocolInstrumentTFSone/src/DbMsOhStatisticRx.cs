using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Describes a single measure of all enabled MS-OH measured bytes.
    /// </summary>
    [Serializable]
    public class DbMsOhStatisticRx : DbObject, IDbMsOhStatisticRx
    {
        #region Private fields

        private DictionaryDbData<MsOverheadByteId, byte> m_overheadByteValues;

        private DbData<SyncStatusMessage> m_syncStatusMessage;

        private DbData<SsBits> m_ssBits;

        private DbData<ApsLinearRequest> m_apsLinearRequest;

        private DbData<ApsRingRequest> m_apsRingRequest;

        private DbData<ApsLinearChannelId> m_apsLinearChannelId;

        private DbData<ApsLinearProtectedChannelId> m_apsLinearProtectedChannelId;

        private DbData<ApsRingSourceNodeId> m_apsRingSourceNodeId;

        private DbData<ApsRingDestinationNodeId> m_apsRingDestinationNodeId;

        private DbData<ApsLinearArchitecture> m_apsLinearArchitecture;

        private DbData<ApsRingBridgeRequest> m_apsRingBridgeRequest;

        private DbData<ApsLinearOperationMode> m_apsLinearOperationMode;

        private DbData<ApsRingOperationMode> m_apsRingOperationMode;

        private DbData<byte> m_s1Bits;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MsOhStatisticRx class.
        /// </summary>
        public DbMsOhStatisticRx()
        {
            // Received byte values hold one plain value per byte id, with no valid range, unlike
            // the values set for injection.
            m_overheadByteValues = new DictionaryDbData<MsOverheadByteId, byte>();

            // Each received field is a single value rather than a valid list, since it holds one
            // reading and not a set of choices.
            m_syncStatusMessage = new DbData<SyncStatusMessage>();
            m_ssBits = new DbData<SsBits>();
            m_apsLinearRequest = new DbData<ApsLinearRequest>();
            m_apsRingRequest = new DbData<ApsRingRequest>();
            m_apsLinearChannelId = new DbData<ApsLinearChannelId>();
            m_apsLinearProtectedChannelId = new DbData<ApsLinearProtectedChannelId>();
            m_apsRingSourceNodeId = new DbData<ApsRingSourceNodeId>();
            m_apsRingDestinationNodeId = new DbData<ApsRingDestinationNodeId>();
            m_apsLinearArchitecture = new DbData<ApsLinearArchitecture>();
            m_apsRingBridgeRequest = new DbData<ApsRingBridgeRequest>();
            m_apsLinearOperationMode = new DbData<ApsLinearOperationMode>();
            m_apsRingOperationMode = new DbData<ApsRingOperationMode>();
            // Every field is created here so that no property ever returns null, even before any
            // reading is stored.
            m_s1Bits = new DbData<byte>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dictionary of MsOhBytes in The DataBase.
        /// </summary>
        public Dictionary<MsOverheadByteId, DbData<byte>> OverheadByteValues
        {
            get
            {
                // The dictionary itself is returned, so entries added here are seen through the
                // read-only interface view too.
                return m_overheadByteValues;
            }
        }

        /// <summary>
        /// Gets the Sync Status Message in The DataBase.
        /// </summary>
        public DbData<SyncStatusMessage> SyncStatusMessage
        {
            get
            {
                return m_syncStatusMessage;
            }
        }

        /// <summary>
        /// Gets the ssBits in The DataBase.
        /// </summary>
        public DbData<SsBits> SsBits
        {
            get
            {
                return m_ssBits;
            }
        }

        /// <summary>
        /// Gets the APS Linear Request in The DataBase.
        /// </summary>
        public DbData<ApsLinearRequest> ApsLinearRequest
        {
            get
            {
                return m_apsLinearRequest;
            }
        }

        /// <summary>
        /// Gets the APS Ring Request in The DataBase.
        /// </summary>
        public DbData<ApsRingRequest> ApsRingRequest
        {
            get
            {
                return m_apsRingRequest;
            }
        }

        /// <summary>
        /// Gets the APS Linear Channel Id in The DataBase.
        /// </summary>
        public DbData<ApsLinearChannelId> ApsLinearChannelId
        {
            get
            {
                return m_apsLinearChannelId;
            }
        }

        /// <summary>
        /// Gets the Aps Linear Protected Channel Id in The DataBase.
        /// </summary>
        public DbData<ApsLinearProtectedChannelId> ApsLinearProtectedChannelId
        {
            get
            {
                return m_apsLinearProtectedChannelId;
            }
        }

        /// <summary>
        /// Gets the APS Ring Source Node Id in The DataBase.
        /// </summary>
        public DbData<ApsRingSourceNodeId> ApsRingSourceNodeId
        {
            get
            {
                return m_apsRingSourceNodeId;
            }
        }

        /// <summary>
        /// Gets the APS Ring Destination Node Id in The DataBase.
        /// </summary>
        public DbData<ApsRingDestinationNodeId> ApsRingDestinationNodeId
        {
            get
            {
                return m_apsRingDestinationNodeId;
            }
        }

        /// <summary>
        /// Gets the APS Linear Architecture in The DataBase.
        /// </summary>
        public DbData<ApsLinearArchitecture> ApsLinearArchitecture
        {
            get
            {
                return m_apsLinearArchitecture;
            }
        }

        /// <summary>
        /// Gets the APS Ring Bridge Request in The DataBase.
        /// </summary>
        public DbData<ApsRingBridgeRequest> ApsRingBridgeRequest
        {
            get
            {
                return m_apsRingBridgeRequest;
            }
        }

        /// <summary>
        /// Gets the APS Linear Operation Mode in The DataBase.
        /// </summary>
        public DbData<ApsLinearOperationMode> ApsLinearOperationMode
        {
            get
            {
                return m_apsLinearOperationMode;
            }
        }

        /// <summary>
        /// Gets the APS Ring Operation Mode in The DataBase.
        /// </summary>
        public DbData<ApsRingOperationMode> ApsRingOperationMode
        {
            get
            {
                return m_apsRingOperationMode;
            }
        }

        /// <summary>
        /// Gets the S1 bits.
        /// </summary>
        public DbData<byte> S1Bits
        {
            get
            {
                return m_s1Bits;
            }
        }

        #endregion

        #region IDbMsOhStatisticRx methods

        /// <summary>
        /// Gets the dictionary of MsOhBytes in The DataBase.
        /// </summary>
        IDictionary<MsOverheadByteId, IDbData<byte>> IDbMsOhStatisticRx.OverheadByteValues
        {
            get
            {
                // The read-only wrapper stops callers through the interface from adding or
                // removing byte ids; the public property still allows it.
                return m_overheadByteValues.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the Sync Status Message in The DataBase.
        /// </summary>
        IDbData<SyncStatusMessage> IDbMsOhStatisticRx.SyncStatusMessage
        {
            get
            {
                // Single values are returned as the same object on both views, so the interface
                // view follows any change made through the public property.
                return m_syncStatusMessage;
            }
        }

        /// <summary>
        /// Gets the ssBits in The DataBase.
        /// </summary>
        IDbData<SsBits> IDbMsOhStatisticRx.SsBits
        {
            get
            {
                return m_ssBits;
            }
        }

        /// <summary>
        /// Gets the APS Linear Request in The DataBase.
        /// </summary>
        IDbData<ApsLinearRequest> IDbMsOhStatisticRx.ApsLinearRequest
        {
            get
            {
                return m_apsLinearRequest;
            }
        }

        /// <summary>
        /// Gets the APS Ring Request in The DataBase.
        /// </summary>
        IDbData<ApsRingRequest> IDbMsOhStatisticRx.ApsRingRequest
        {
            get
            {
                return m_apsRingRequest;
            }
        }

        /// <summary>
        /// Gets the APS Linear Channel Id in The DataBase.
        /// </summary>
        IDbData<ApsLinearChannelId> IDbMsOhStatisticRx.ApsLinearChannelId
        {
            get
            {
                return m_apsLinearChannelId;
            }
        }

        /// <summary>
        /// Gets the Aps Linear Protected Channel Id in The DataBase.
        /// </summary>
        IDbData<ApsLinearProtectedChannelId> IDbMsOhStatisticRx.ApsLinearProtectedChannelId
        {
            get
            {
                return m_apsLinearProtectedChannelId;
            }
        }

        /// <summary>
        /// Gets the APS Ring Source Node Id in The DataBase.
        /// </summary>
        IDbData<ApsRingSourceNodeId> IDbMsOhStatisticRx.ApsRingSourceNodeId
        {
            get
            {
                return m_apsRingSourceNodeId;
            }
        }

        /// <summary>
        /// Gets the APS Ring Destination Node Id in The DataBase.
        /// </summary>
        IDbData<ApsRingDestinationNodeId> IDbMsOhStatisticRx.ApsRingDestinationNodeId
        {
            get
            {
                return m_apsRingDestinationNodeId;
            }
        }

        /// <summary>
        /// Gets the APS Linear Architecture in The DataBase.
        /// </summary>
        IDbData<ApsLinearArchitecture> IDbMsOhStatisticRx.ApsLinearArchitecture
        {
            get
            {
                return m_apsLinearArchitecture;
            }
        }

        /// <summary>
        /// Gets the APS Ring Bridge Request in The DataBase.
        /// </summary>
        IDbData<ApsRingBridgeRequest> IDbMsOhStatisticRx.ApsRingBridgeRequest
        {
            get
            {
                return m_apsRingBridgeRequest;
            }
        }

        /// <summary>
        /// Gets the APS Linear Operation Mode in The DataBase.
        /// </summary>
        IDbData<ApsLinearOperationMode> IDbMsOhStatisticRx.ApsLinearOperationMode
        {
            get
            {
                return m_apsLinearOperationMode;
            }
        }

        /// <summary>
        /// Gets the APS Ring Operation Mode in The DataBase.
        /// </summary>
        IDbData<ApsRingOperationMode> IDbMsOhStatisticRx.ApsRingOperationMode
        {
            get
            {
                return m_apsRingOperationMode;
            }
        }

        /// <summary>
        /// Gets the S1 bits.
        /// </summary>
        IDbData<byte> IDbMsOhStatisticRx.S1Bits
        {
            get
            {
                return m_s1Bits;
            }
        }
        #endregion
    }
}
