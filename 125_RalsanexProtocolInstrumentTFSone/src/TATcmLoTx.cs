/*
 * Sets up the transmit-direction counterpart of the receive TCM application. It creates IDs for an
 * injection object and a configuration object, registers Tx binary and text formatters for each,
 * and marks both as Config objects. Both are excluded from save and load but included in
 * reporting. Tx control objects for both are wrapped in proxies. Unlike the receive class, it has
 * no statistic object.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class TATcmLoTx : TestApplication, ITATcmLoTx
    {
        /// <summary>
        /// These are the same strings the receive class uses. Each is turned into an ID by
        /// CreateObjectIDFor in the constructor.
        /// </summary>
        private const string TcmInjectionIDString   = "TcmInjection";
        private const string TcmConfigurationIDString   = "TcmConfiguration";

        /// <summary>
        /// Passed to the base constructor together with the Tx direction.
        /// </summary>
        public static string Name = "TA_TcmLoTx";
        
        private readonly IDbObjectID        m_tcmInjectionID;
        private readonly IDbObjectID        m_tcmConfigurationID;
        private readonly IDbTcmInjectionTxCtrl       m_ctrlTcmInjection;
        private readonly IDbTcmConfigurationTxCtrl   m_ctrlTcmConfiguration;

        /// <summary>
        /// IDs are created before the formatters and control objects because each of those takes an
        /// ID as an argument.
        /// </summary>
        public TATcmLoTx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
        {
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            m_tcmInjectionID        = CreateObjectIDFor(TcmInjectionIDString);
            m_tcmConfigurationID    = CreateObjectIDFor(TcmConfigurationIDString);

            // Both formatter pairs share these two factories.
            IPrimitiveBinaryFormatterFactory baf = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory   taf = new PrimitiveTextFormatterFactory();
            RegisterObjectAttributes(new DbObjectAttributes(m_tcmInjectionID,
                        new DbObjectFormatterPair(new DbTcmInjectionTxBinaryFormatter(baf, m_tcmInjectionID),
                                                  new DbTcmInjectionTxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_tcmConfigurationID,
                        new DbObjectFormatterPair(new DbTcmConfigurationTxBinaryFormatter(baf, m_tcmConfigurationID),
                                                  new DbTcmConfigurationTxTextFormatter(taf))));

            SetObjectCategory(m_tcmInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_tcmConfigurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            // Both control objects use the commander fetched at the start of the constructor. Only
            // their proxies are stored in fields.
            DbTcmInjectionTxCtrl        ctrlTcmInjection     = new DbTcmInjectionTxCtrl(dbCommander, m_tcmInjectionID);
            m_ctrlTcmInjection       = CreateProxy<IDbTcmInjectionTxCtrl>(ctrlTcmInjection);
            DbTcmConfigurationTxCtrl    ctrlTcmConfiguration = new DbTcmConfigurationTxCtrl(dbCommander, m_tcmConfigurationID);
            m_ctrlTcmConfiguration   = CreateProxy<IDbTcmConfigurationTxCtrl>(ctrlTcmConfiguration);
        }

        public IDbObjectID                  TcmInjectionID            { get { return m_tcmInjectionID; } }
        public IDbObjectID                  TcmConfigurationID        { get { return m_tcmConfigurationID; } }
        /// <summary>
        /// These return the proxies, not the concrete control objects.
        /// </summary>
        public IDbTcmInjectionTxCtrl        TcmInjectionOperation     { get { return m_ctrlTcmInjection; } }
        public IDbTcmConfigurationTxCtrl    TcmConfigurationOperation { get { return m_ctrlTcmConfiguration; } }
    }
}
