/*
 * Lets a caller start or abort signal auto detection for one database object. It builds the
 * command with the binary formatter and passes it to the commander. Its only state is the
 * commander, the object ID and that command builder, all fixed at construction.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect
{
    public class DbSignalAutoDetectInjectionCtrl : ActivatableCtrlBase, IDbSignalAutoDetectInjectionCtrl
    {
        protected readonly IDbCommander m_dbCommander;

        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbSignalAutoDetectInjectionCommand m_commandFactory;

        public DbSignalAutoDetectInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The formatter is used here only to build commands, and its constructor's null check
            // on the ID applies to this class as well.
            m_commandFactory = new DbSignalAutoDetectInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        void IDbSignalAutoDetectInjectionCtrl.StartDetection()
        {
            ISerializedCommand command = m_commandFactory.CreateStartDetectionCommand();
            m_dbCommander.SendCommand(command);
        }

        void IDbSignalAutoDetectInjectionCtrl.AbortDetection()
        {
            ISerializedCommand command = m_commandFactory.CreateAbortDetectionCommand();
            m_dbCommander.SendCommand(command);
        }
    }
}
