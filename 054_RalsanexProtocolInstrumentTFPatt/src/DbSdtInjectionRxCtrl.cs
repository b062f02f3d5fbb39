using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Write-only controller of the SDT injection: setting the measurement status sends its command at once.
    /// </summary>
    public class DbSdtInjectionRxCtrl : ActivatableCtrlBase, IDbSdtInjectionRxCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbSdtInjectionRxCommand m_commandFactory;

        public DbSdtInjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbSdtInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        bool IDbSdtInjectionRxCtrl.MeasurementStatus
        {
            set { m_dbCommander.SendCommand(m_commandFactory.CreateMeasurementStatusCommand(value)); }
        }
    }
}
