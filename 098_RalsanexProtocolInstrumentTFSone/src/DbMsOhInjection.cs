using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Describes the MS-OH byte injections. 
    /// </summary>
    [Serializable]
    public class DbMsOhInjection : DbObject, IDbMsOhInjection
    {
        #region Private fields

        private DictionaryDbDataValidRange<MsOverheadByteId, byte> m_overheadByteValues;

        private DictionaryPrimitive<MsOverheadByteId, byte> m_overheadByteDefaultValues;

        private DictionaryDbData<MsOverheadByteId, bool> m_overheadByteIntrusiveStatuses;

        private DbData<bool> m_allOverheadBytesAtTheirDefaultValue;

        private DbDataValidList<SyncStatusMessage> m_syncStatusMessage;

        private DbDataValidList<SsBits> m_ssBits;

        private DbDataValidList<ApsSwitchingMode> m_apsSwitchingMode;

        private DbDataValidList<ApsLinearRequest> m_apsLinearRequest;

        private DbDataValidList<ApsRingRequest> m_apsRingRequest;

        private DbDataValidList<ApsLinearChannelId> m_apsLinearChannelId;

        private DbDataValidList<ApsLinearProtectedChannelId> m_apsLinearProtectedChannelId;

        private DbDataValidList<ApsRingSourceNodeId> m_apsRingSourceNodeId;

        private DbDataValidList<ApsRingDestinationNodeId> m_apsRingDestinationNodeId;

        private DbDataValidList<ApsLinearArchitecture> m_apsLinearArchitecture;

        private DbDataValidList<ApsRingBridgeRequest> m_apsRingBridgeRequest;

        private DbDataValidList<ApsLinearOperationMode> m_apsLinearOperationMode;

        private DbDataValidList<ApsRingOperationMode> m_apsRingOperationMode;

        private DbDataValidRange<byte> m_s1Bits;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MsOhInjection class.
        /// </summary>
        public DbMsOhInjection()
        {
            // The three byte dictionaries are keyed by the same overhead byte id but start empty
            // and are filled on their own, so a byte id present in one is not sure to be present
            // in the others.
            m_overheadByteValues = new DictionaryDbDataValidRange<MsOverheadByteId, byte>();
            // Default values are plain bytes with no valid range or data wrapper, unlike the live
            // values beside them.
            m_overheadByteDefaultValues = new DictionaryPrimitive<MsOverheadByteId, byte>();
            // Each intrusive status is a separate bool entry per byte id, held apart from the byte
            // value it goes with.
            m_overheadByteIntrusiveStatuses = new DictionaryDbData<MsOverheadByteId, bool>();

            // This flag is stored on its own and is not worked out from the value and default
            // dictionaries here, so nothing in this class keeps it in step with them.
            m_allOverheadBytesAtTheirDefaultValue = new DbData<bool>();
            // Every field is created in the constructor so that no property ever returns null.
            m_syncStatusMessage = new DbDataValidList<SyncStatusMessage>();
            m_ssBits = new DbDataValidList<SsBits>();
            m_apsSwitchingMode = new DbDataValidList<ApsSwitchingMode>();
            m_apsLinearRequest = new DbDataValidList<ApsLinearRequest>();
            m_apsRingRequest = new DbDataValidList<ApsRingRequest>();
            m_apsLinearChannelId = new DbDataValidList<ApsLinearChannelId>();
            m_apsLinearProtectedChannelId = new DbDataValidList<ApsLinearProtectedChannelId>();
            m_apsRingSourceNodeId = new DbDataValidList<ApsRingSourceNodeId>();
            m_apsRingDestinationNodeId = new DbDataValidList<ApsRingDestinationNodeId>();
            m_apsLinearArchitecture = new DbDataValidList<ApsLinearArchitecture>();
            m_apsRingBridgeRequest = new DbDataValidList<ApsRingBridgeRequest>();
            m_apsLinearOperationMode = new DbDataValidList<ApsLinearOperationMode>();
            m_apsRingOperationMode = new DbDataValidList<ApsRingOperationMode>();
            // S1 bits are held as a byte with a valid range, not as a valid list like the other
            // sync and switching fields.
            m_s1Bits = new DbDataValidRange<byte>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dictionary of MsOhBytes of Database.
        /// </summary>
        public Dictionary<MsOverheadByteId, DbDataValidRange<byte>> OverheadByteValues
        {
            get
            {
                // The stored dictionary is returned itself, so callers that add or remove entries
                // change this object directly.
                return m_overheadByteValues;
            }
        }

        /// <summary>
        /// Gets the dictionary of MsOhBytes of Database.
        /// </summary>
        public Dictionary<MsOverheadByteId, byte> OverheadByteDefaultValues
        {
            get
            {
                return m_overheadByteDefaultValues;
            }
        }

        /// <summary>
        /// Gets the dictionary of MsOhBytes of Database.
        /// </summary>
        public Dictionary<MsOverheadByteId, DbData<bool>> OverheadByteIntrusiveStatuses
        {
            get
            {
                return m_overheadByteIntrusiveStatuses;
            }
        }

        /// <summary> 
        /// Gets a Boolean value of The database indicating that all of the 'Overhead Bytes' are set to their default value.
        /// </summary>
        public DbData<bool> AllOverheadBytesAtTheirDefaultValue
        {
            get
            {
                return m_allOverheadBytesAtTheirDefaultValue;
            }
        }

        /// <summary>
        /// Gets the Sync Status Message of Database.
        /// </summary>
        public DbDataValidList<SyncStatusMessage> SyncStatusMessage
        {
            get
            {
                return m_syncStatusMessage;
            }
        }


        /// <summary>
        /// Gets the ssBits of Database.
        /// </summary>
        public DbDataValidList<SsBits> SsBits
        {
            get
            {
                return m_ssBits;
            }
        }

        /// <summary>
        /// Gets the APS Switching Mode of Database.
        /// </summary>
        public DbDataValidList<ApsSwitchingMode> ApsSwitchingMode
        {
            get
            {
                return m_apsSwitchingMode;
            }
        }

        /// <summary>
        /// Gets the APS Linear Request of Database.
        /// </summary>
        public DbDataValidList<ApsLinearRequest> ApsLinearRequest
        {
            get
            {
                return m_apsLinearRequest;
            }
        }

        /// <summary>
        /// Gets the APS Ring Request of Database.
        /// </summary>
        public DbDataValidList<ApsRingRequest> ApsRingRequest
        {
            get
            {
                return m_apsRingRequest;
            }
        }

        /// <summary>
        /// Gets the APS Linear Channel Id of Database.
        /// </summary>
        public DbDataValidList<ApsLinearChannelId> ApsLinearChannelId
        {
            get
            {
                return m_apsLinearChannelId;
            }
        }

        /// <summary>
        /// Gets the APS Linear Protected Channel Id of Database.
        /// </summary>
        public DbDataValidList<ApsLinearProtectedChannelId> ApsLinearProtectedChannelId
        {
            get
            {
                return m_apsLinearProtectedChannelId;
            }
        }

        /// <summary>
        /// Gets the APS Ring Source Node Id of Database.
        /// </summary>
        public DbDataValidList<ApsRingSourceNodeId> ApsRingSourceNodeId
        {
            get
            {
                return m_apsRingSourceNodeId;
            }
        }

        /// <summary>
        /// GetsThe APS Ring Destination Node Id of Database.
        /// </summary>
        public DbDataValidList<ApsRingDestinationNodeId> ApsRingDestinationNodeId
        {
            get
            {
                return m_apsRingDestinationNodeId;
            }
        }

        /// <summary>
        /// Gets the APS Linear Architecture of Database.
        /// </summary>
        public DbDataValidList<ApsLinearArchitecture> ApsLinearArchitecture
        {
            get
            {
                return m_apsLinearArchitecture;
            }
        }

        /// <summary>
        /// Gets the APS Ring Bridge Request of Database.
        /// </summary>
        public DbDataValidList<ApsRingBridgeRequest> ApsRingBridgeRequest
        {
            get
            {
                return m_apsRingBridgeRequest;
            }
        }

        /// <summary>
        /// Gets The APS Linear Operation Mode of Database.
        /// </summary>
        public DbDataValidList<ApsLinearOperationMode> ApsLinearOperationMode
        {
            get
            {
                return m_apsLinearOperationMode;
            }
        }

        /// <summary>
        /// Gets the APS Ring Operation Mode of Database.
        /// </summary>
        public DbDataValidList<ApsRingOperationMode> ApsRingOperationMode
        {
            get
            {
                return m_apsRingOperationMode;
            }
        }

        /// <summary>
        /// Gets the S1 bits of Database.
        /// </summary>
        public DbDataValidRange<byte> S1Bits
        {
            get
            {
                return m_s1Bits;
            }
        }

        /// <summary>
        /// Gets the dictionary of MsOhBytes of Database.
        /// </summary>
        IDictionary<MsOverheadByteId, IDbDataValidRange<byte>> IDbMsOhInjection.OverheadByteValues
        {
            get
            {
                // The interface view wraps the dictionary read-only, so callers through the
                // interface can't add or remove keys; the public property above still can.
                return m_overheadByteValues.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the dictionary of MsOhBytes of Database.
        /// </summary>
        IDictionary<MsOverheadByteId, byte> IDbMsOhInjection.OverheadByteDefaultValues
        {
            get
            {
                // Callers through the interface see the defaults read-only, while the public
                // property gives write access to the same data.
                return m_overheadByteDefaultValues.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the dictionary of MsOhBytes of Database.
        /// </summary>
        IDictionary<MsOverheadByteId, IDbData<bool>> IDbMsOhInjection.OverheadByteIntrusiveStatuses
        {
            get
            {
                return m_overheadByteIntrusiveStatuses.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets a Boolean value of The database indicating that all of the Overhead Bytes are set to their default value.
        /// </summary>
        IDbData<bool> IDbMsOhInjection.AllOverheadBytesAtTheirDefaultValue
        {
            get
            {
                // Unlike the dictionaries, the single values are handed out as the same object,
                // not wrapped, on both views.
                return m_allOverheadBytesAtTheirDefaultValue;
            }
        }

        /// <summary>
        /// Gets the Sync Status Message of Database.
        /// </summary>
        IDbDataValidList<SyncStatusMessage> IDbMsOhInjection.SyncStatusMessage
        {
            get
            {
                return m_syncStatusMessage;
            }
        }

        /// <summary>
        /// Gets the ssBits of Database.
        /// </summary>
        IDbDataValidList<SsBits> IDbMsOhInjection.SsBits
        {
            get
            {
                return m_ssBits;
            }
        }

        /// <summary>
        /// Gets the APS Switching Mode of Database.
        /// </summary>
        IDbDataValidList<ApsSwitchingMode> IDbMsOhInjection.ApsSwitchingMode
        {
            get
            {
                return m_apsSwitchingMode;
            }
        }

        /// <summary>
        /// Gets the APS Linear Request of Database.
        /// </summary>
        IDbDataValidList<ApsLinearRequest> IDbMsOhInjection.ApsLinearRequest
        {
            get
            {
                return m_apsLinearRequest;
            }
        }

        /// <summary>
        /// Gets the APS Ring Request of Database.
        /// </summary>
        IDbDataValidList<ApsRingRequest> IDbMsOhInjection.ApsRingRequest
        {
            get
            {
                return m_apsRingRequest;
            }
        }

        /// <summary>
        /// Gets the APS Linear Channel Id of Database.
        /// </summary>
        IDbDataValidList<ApsLinearChannelId> IDbMsOhInjection.ApsLinearChannelId
        {
            get
            {
                return m_apsLinearChannelId;
            }
        }

        /// <summary>
        /// Gets the APS Linear Protected Channel Id of Database.
        /// </summary>
        IDbDataValidList<ApsLinearProtectedChannelId> IDbMsOhInjection.ApsLinearProtectedChannelId
        {
            get
            {
                return m_apsLinearProtectedChannelId;
            }
        }

        /// <summary>
        /// Gets the APS Ring Source Node Id of Database.
        /// </summary>
        IDbDataValidList<ApsRingSourceNodeId> IDbMsOhInjection.ApsRingSourceNodeId
        {
            get
            {
                return m_apsRingSourceNodeId;
            }
        }

        /// <summary>
        /// GetsThe APS Ring Destination Node Id of Database.
        /// </summary>
        IDbDataValidList<ApsRingDestinationNodeId> IDbMsOhInjection.ApsRingDestinationNodeId
        {
            get
            {
                return m_apsRingDestinationNodeId;
            }
        }

        /// <summary>
        /// Gets the APS Linear Architecture of Database.
        /// </summary>
        IDbDataValidList<ApsLinearArchitecture> IDbMsOhInjection.ApsLinearArchitecture
        {
            get
            {
                return m_apsLinearArchitecture;
            }
        }

        /// <summary>
        /// Gets the APS Ring Bridge Request of Database.
        /// </summary>
        IDbDataValidList<ApsRingBridgeRequest> IDbMsOhInjection.ApsRingBridgeRequest
        {
            get
            {
                return m_apsRingBridgeRequest;
            }
        }

        /// <summary>
        /// Gets The APS Linear Operation Mode of Database.
        /// </summary>
        IDbDataValidList<ApsLinearOperationMode> IDbMsOhInjection.ApsLinearOperationMode
        {
            get
            {
                return m_apsLinearOperationMode;
            }
        }

        /// <summary>
        /// Gets the APS Ring Operation Mode of Database.
        /// </summary>
        IDbDataValidList<ApsRingOperationMode> IDbMsOhInjection.ApsRingOperationMode
        {
            get
            {
                return m_apsRingOperationMode;
            }
        }

        /// <summary>
        /// Gets the S1 bits of Database.
        /// </summary>
        IDbDataValidRange<byte> IDbMsOhInjection.S1Bits
        {
            get
            {
                return m_s1Bits;
            }
        }
        #endregion
    }
}
