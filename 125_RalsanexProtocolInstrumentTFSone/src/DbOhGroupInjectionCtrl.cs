using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Controller of the section overhead group injection: each call sends its reset command at once.
    /// </summary>
    public class DbOhGroupInjectionCtrl : ActivatableCtrlBase, IDbOhGroupInjectionCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbOhGroupInjectionCommand m_commandFactory;

        public DbOhGroupInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbOhGroupInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        void IDbOhGroupInjectionCtrl.ResetAllByteIntrusiveStatus()
        {
            m_dbCommander.SendCommand(m_commandFactory.CreateResetAllByteIntrusiveStatusCommand());
        }

        void IDbOhGroupInjectionCtrl.ResetAllOhByteValuesToDefault()
        {
            m_dbCommander.SendCommand(m_commandFactory.CreateResetAllOhByteValuesToDefaultCommand());
        }
    }
}
