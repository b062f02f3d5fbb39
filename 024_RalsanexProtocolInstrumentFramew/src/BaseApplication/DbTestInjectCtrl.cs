/*
 * Lets callers control one test-inject database object by turning each control call into a
 * serialized command and handing it to the database commander. A DbTestInjectBinaryFormatter built
 * for the same object id serves only as the command factory. Nothing is read back or cached here,
 * so setting ToolSelection or calling ResetHistory, ResetStatistics, StartTest or StopTest each
 * sends one command at once.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestInjectCtrl : ActivatableCtrlBase, IDbTestInjectCtrl
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbTestInjectCommand m_commandFactory;
        protected readonly IDbCommander m_dbCommander;

        /// <summary>
        /// A null dbObjectID is rejected by the formatter's guard when the factory is built.
        /// dbCommander is stored as given and is used on every send.
        /// </summary>
        public DbTestInjectCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbTestInjectBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// The property is write-only and the value is not kept. Each assignment sends a new
        /// command, even if the value is unchanged.
        /// </summary>
        DatacomTestToolSelection IDbTestInjectCtrl.ToolSelection
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateToolSelectionCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        void IDbTestInjectCtrl.ResetHistory()
        {
            ISerializedCommand command = m_commandFactory.CreateResetHistoryCommand();
            m_dbCommander.SendCommand(command);
        }

        void IDbTestInjectCtrl.ResetStatistics()
        {
            ISerializedCommand command = m_commandFactory.CreateResetStatisticsCommand();
            m_dbCommander.SendCommand(command);
        }

        void IDbTestInjectCtrl.StartTest()
        {
            ISerializedCommand command = m_commandFactory.CreateStartTestCommand();
            m_dbCommander.SendCommand(command);
        }

        void IDbTestInjectCtrl.StopTest()
        {
            ISerializedCommand command = m_commandFactory.CreateStopTestCommand();
            m_dbCommander.SendCommand(command);
        }
    }
}
