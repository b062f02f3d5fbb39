/*
 * Turns calls on the MS overhead injection interface into database commands for one object. Every
 * setter and method follows the same two steps. First, the command factory built in the
 * constructor encodes the arguments against the object ID. Then the resulting command is passed
 * straight to the commander. No value is kept locally, so the properties are write-only and each
 * call produces its own command. Callers reach these members only through IDbMsOhInjectionCtrl,
 * because they are implemented explicitly.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbMsOhInjectionCtrl : ActivatableCtrlBase,
                                     IDbMsOhInjectionCtrl
    {
        /// <summary>
        /// Shared with derived classes; every command built in this class is sent through it.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Encoder created once per controller and bound to the same object ID, so every command it
        /// builds addresses this object.
        /// </summary>
        private readonly IDbMsOhInjectionCommand m_commandFactory;

        public DbMsOhInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // A fresh primitive formatter factory is made here rather than injected. Only the
            // command-building side of the formatter is used, through the IDbMsOhInjectionCommand
            // interface.
            m_commandFactory = new DbMsOhInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// Write-only: the value is encoded and sent at once, and there is no getter to read it
        /// back.
        /// </summary>
        SyncStatusMessage IDbMsOhInjectionCtrl.SyncStatusMessage
        {
            set
            {
                var command = m_commandFactory.CreateSyncStatusMessageCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SsBits IDbMsOhInjectionCtrl.SsBits
        {
            set
            {
                var command = m_commandFactory.CreateSsBitsCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbMsOhInjectionCtrl.S1Bits
        {
            set
            {
                var command = m_commandFactory.CreateS1BitsCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Sets one overhead byte, chosen by byteId, to a raw value. RestoreOhByteDefaultValue
        /// below sends a separate command that names only the byte.
        /// </summary>
        void IDbMsOhInjectionCtrl.SetOverheadByteValue(MsOverheadByteId byteId, byte byteValue)
        {
            var command = m_commandFactory.CreateSetOverheadByteValueCommand(byteId, byteValue);
            m_dbCommander.SendCommand(command);
        }

        void IDbMsOhInjectionCtrl.SetOverheadByteIntrusiveStatus(MsOverheadByteId byteId, bool byteValue)
        {
            var command = m_commandFactory.CreateSetOverheadByteIntrusiveStatusCommand(byteId, byteValue);
            m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// All five APS fields go into one command, so a linear APS setting is sent as a unit
        /// rather than field by field.
        /// </summary>
        void IDbMsOhInjectionCtrl.SetLinearAps(ApsLinearRequest apsRequest, ApsLinearChannelId apsChannel,
                                               ApsLinearProtectedChannelId apsProtectedChannel,
                                               ApsLinearArchitecture apsArchitecture,
                                               ApsLinearOperationMode apsOperationMode)
        {
            var command = m_commandFactory.CreateSetLinearApsCommand(apsRequest, apsChannel, apsProtectedChannel,
                                                                     apsArchitecture, apsOperationMode);
            m_dbCommander.SendCommand(command);
        }

        void IDbMsOhInjectionCtrl.SetRingAps(ApsRingRequest apsRequest, ApsRingDestinationNodeId apsDestinationNodeId,
                                             ApsRingSourceNodeId apsSourceNodeId, ApsRingBridgeRequest apsBridgeRequest,
                                             ApsRingOperationMode apsOperationMode)
        {
            var command = m_commandFactory.CreateSetRingApsCommand(apsRequest, apsDestinationNodeId, apsSourceNodeId,
                                                                   apsBridgeRequest, apsOperationMode);
            m_dbCommander.SendCommand(command);
        }

        void IDbMsOhInjectionCtrl.RestoreOhByteDefaultValue(MsOverheadByteId byteId)
        {
            var command = m_commandFactory.CreateRestoreOhByteDefaultValueCommand(byteId);
            m_dbCommander.SendCommand(command);
        }
    }
}
