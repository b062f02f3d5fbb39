/*
 * Turns assignments to ClockMode and PortSelection into serialized commands and sends each one
 * right away through the supplied IDbCommander. Both properties are set-only, so values are pushed
 * out and never read back here.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestConfigCtrl :
                ActivatableCtrlBase,
                IDbTestConfigCtrl
    {
        protected readonly IDbCommander m_dbCommander;

        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbTestConfigCommand m_commandFactory;

        /// <summary>
        /// Neither argument is checked here. A null dbObjectID is caught by the formatter's guard
        /// on the next line, but a null dbCommander fails only when a property is first set.
        /// </summary>
        public DbTestConfigCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;

            // Only the command-building methods of this formatter are used here, and it is given
            // its own new PrimitiveBinaryFormatterFactory.
            m_commandFactory = new DbTestConfigBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return (m_dbObjectID); }
        }

        TestClockMode IDbTestConfigCtrl.ClockMode
        {
            set
            {
                ISerializedCommand serializedCommand = m_commandFactory.CreateClockModeCommand(value);
                m_dbCommander.SendCommand(serializedCommand);
            }
        }

        TestPortSelection IDbTestConfigCtrl.PortSelection
        {
            set
            {
                ISerializedCommand serializedCommand = m_commandFactory.CreatePortSelectionCommand(value);
                m_dbCommander.SendCommand(serializedCommand);
            }
        }
    }
}
