/*
 * Sets up a receive-direction test application with three database objects: an injection, a
 * statistic and a configuration. Each object is keyed by an ID that CreateObjectIDFor builds from
 * a fixed string. The constructor works in a fixed order. It creates the IDs, registers a binary
 * and text formatter pair for each, sets each object's category, and then wraps control objects
 * for the injection and configuration in proxies. The statistic gets no control object, so callers
 * reach it only through its ID property.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class TATcmLoRx : TestApplication, ITATcmLoRx
    {
        /// <summary>
        /// Each string is passed once to CreateObjectIDFor in the constructor, and the result is
        /// stored in the matching readonly ID field.
        /// </summary>
        private const string TcmInjectionIDString   = "TcmInjection";
        private const string TcmStatisticIDString   = "TcmStatistic";
        private const string TcmConfigurationIDString   = "TcmConfiguration";

        /// <summary>
        /// Passed to the base constructor as this application's name, alongside the Rx transmission
        /// direction.
        /// </summary>
        public static string Name = "TA_TcmLoRx";
        
        private readonly IDbObjectID        m_tcmInjectionID;
        private readonly IDbObjectID        m_tcmStatisticID;
        private readonly IDbObjectID        m_tcmConfigurationID;
        private readonly IDbTcmInjectionRxCtrl       m_ctrlTcmInjection;
        private readonly IDbTcmConfigurationRxCtrl   m_ctrlTcmConfiguration;

        /// <summary>
        /// All readonly fields must be assigned here. IDs come first because every formatter and
        /// control object below takes its ID as a constructor argument.
        /// </summary>
        public TATcmLoRx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
        {
            // This commander is shared by both control objects built at the end of the
            // constructor.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            m_tcmInjectionID        = CreateObjectIDFor(TcmInjectionIDString);
            m_tcmStatisticID        = CreateObjectIDFor(TcmStatisticIDString);
            m_tcmConfigurationID    = CreateObjectIDFor(TcmConfigurationIDString);

            // One factory of each kind is shared by all three binary formatters and all three text
            // formatters. Only the binary formatters also receive their object's ID.
            IPrimitiveBinaryFormatterFactory baf = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory   taf = new PrimitiveTextFormatterFactory();
            RegisterObjectAttributes(new DbObjectAttributes(m_tcmInjectionID,
                        new DbObjectFormatterPair(new DbTcmInjectionRxBinaryFormatter(baf, m_tcmInjectionID),
                                                  new DbTcmInjectionRxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_tcmStatisticID,
                        new DbObjectFormatterPair(new DbTcmStatisticRxBinaryFormatter(baf, m_tcmStatisticID),
                                                  new DbTcmStatisticRxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_tcmConfigurationID,
                        new DbObjectFormatterPair(new DbTcmConfigurationRxBinaryFormatter(baf, m_tcmConfigurationID),
                                                  new DbTcmConfigurationRxTextFormatter(taf))));

            // Injection and configuration are Config objects left out of save and load. The
            // statistic is a Stats object included in save and load. All three are included in
            // reporting.
            SetObjectCategory(m_tcmInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_tcmStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_tcmConfigurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            DbTcmInjectionRxCtrl        ctrlTcmInjection     = new DbTcmInjectionRxCtrl(dbCommander, m_tcmInjectionID);
            // The field keeps what CreateProxy returns, not the control object itself, which stays
            // a local.
            m_ctrlTcmInjection       = CreateProxy<IDbTcmInjectionRxCtrl>(ctrlTcmInjection);
            DbTcmConfigurationRxCtrl    ctrlTcmConfiguration = new DbTcmConfigurationRxCtrl(dbCommander, m_tcmConfigurationID);
            m_ctrlTcmConfiguration   = CreateProxy<IDbTcmConfigurationRxCtrl>(ctrlTcmConfiguration);
        }

        public IDbObjectID                      TcmInjectionID            { get { return m_tcmInjectionID; } }
        public IDbObjectID                      TcmStatisticID            { get { return m_tcmStatisticID; } }
        public IDbObjectID                      TcmConfigurationID        { get { return m_tcmConfigurationID; } }
        /// <summary>
        /// These properties return the proxies built in the constructor, so callers always go
        /// through the proxy.
        /// </summary>
        public IDbTcmInjectionRxCtrl            TcmInjectionOperation     { get { return m_ctrlTcmInjection; } }
        public IDbTcmConfigurationRxCtrl        TcmConfigurationOperation { get { return m_ctrlTcmConfiguration; } }
    }
}
