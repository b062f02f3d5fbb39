/*
 * Sends the single supported reset request for one lop overhead-group object. The constructor
 * pairs the commander with a binary formatter that doubles as the command factory, using the same
 * object ID. ResetAllOhByteValuesToDefault builds the command and sends it immediately.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbLopOhGroupInjectionCtrl :
       ActivatableCtrlBase,
       IDbLopOhGroupInjectionCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbLopOhGroupInjectionCommand m_commandFactory;

        public DbLopOhGroupInjectionCtrl(IDbCommander dbCommander,
                                         IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The command factory shares this controller's object ID, so the reset goes to the
            // object exposed by ObjectID.
            m_commandFactory = new DbLopOhGroupInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// This is reachable only through the IDbLopOhGroupInjectionCtrl interface.
        /// </summary>
        void IDbLopOhGroupInjectionCtrl.ResetAllOhByteValuesToDefault()
        {
            ISerializedCommand serializedCommand = m_commandFactory.CreateResetAllOhByteValuesToDefaultCommand();
            m_dbCommander.SendCommand(serializedCommand);
        }
    }
}
