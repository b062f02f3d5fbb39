/*
 * Sends reset requests for one hop overhead-group object to the instrument database. The
 * constructor builds a binary command factory bound to the same object ID. Each reset method asks
 * that factory for a serialized command and passes it straight to the commander. Nothing is cached
 * between calls.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbHopOhGroupInjectionCtrl :
        ActivatableCtrlBase,
        IDbHopOhGroupInjectionCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbHopOhGroupInjectionCommand m_commandFactory;

        public DbHopOhGroupInjectionCtrl(IDbCommander dbCommander, 
            IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The factory gets its own primitive formatter factory and the same object ID, so
            // every command it builds targets the object reported by ObjectID.
            m_commandFactory = new DbHopOhGroupInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through an
        /// IDbHopOhGroupInjectionCtrl reference.
        /// </summary>
        void IDbHopOhGroupInjectionCtrl.ResetAllByteIntrusiveStatus()
        {
            ISerializedCommand serializedCommand = m_commandFactory.CreateResetAllByteIntrusiveStatusCommand();
            m_dbCommander.SendCommand(serializedCommand);
        }

        void IDbHopOhGroupInjectionCtrl.ResetAllOhByteValuesToDefault()
        {
            ISerializedCommand serializedCommand = m_commandFactory.CreateResetAllOhByteValuesToDefaultCommand();
            m_dbCommander.SendCommand(serializedCommand);
        }
    }
}
