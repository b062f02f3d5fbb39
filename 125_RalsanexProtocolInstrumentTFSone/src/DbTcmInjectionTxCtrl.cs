using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Write-only controller of the transmit TCM injection: each setter sends its command at once.
    /// </summary>
    public class DbTcmInjectionTxCtrl : DbBaseInjectionCtrl, IDbTcmInjectionTxCtrl
    {
        private readonly IDbTcmInjectionTxCommand m_commandFactory;

        public DbTcmInjectionTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            m_commandFactory = new DbTcmInjectionTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        TcmAlarmType IDbTcmInjectionTxCtrl.AlarmType
        {
            set { m_dbCommander.SendCommand(m_commandFactory.CreateAlarmTypeCommand(value)); }
        }

        TcmErrorType IDbTcmInjectionTxCtrl.ManualErrorType
        {
            set { m_dbCommander.SendCommand(m_commandFactory.CreateManualErrorTypeCommand(value)); }
        }

        TcmErrorType IDbTcmInjectionTxCtrl.AutomatedErrorType
        {
            set { m_dbCommander.SendCommand(m_commandFactory.CreateAutomatedErrorTypeCommand(value)); }
        }

        ApidContainer IDbTcmInjectionTxCtrl.InjectedApid
        {
            set { m_dbCommander.SendCommand(m_commandFactory.CreateInjectedApidCommand(value)); }
        }
    }
}
