/*
 * Sets up one SDT receive test application, Main or Auxiliary, as five database objects:
 * configuration, statistic, injection, threshold injection and threshold statistic. The
 * constructor derives each object ID from a fixed string, registers a binary and a text formatter
 * for it, and gives it a database category. It then wraps the controllers of the configuration,
 * injection and threshold injection objects in proxies. After construction the class only hands
 * out the stored IDs and proxies, so everything it exposes is fixed once the constructor returns.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// <see cref="ITASdt"/>
    /// </summary>
    public class TASdt : TestApplication, ITASdt
    {
        /// <summary>
        /// The constructor picks one of these two names for the base TestApplication, and TFPattern
        /// looks the applications up by the same names, so both sides must agree.
        /// </summary>
        public static string MainName = "TA_SdtRx_1";
        public static string AuxiliaryName = "TA_SdtRx_2";

        /// <summary>
        /// Local names passed to CreateObjectIDFor; each yields the ID of one database object of
        /// this application.
        /// </summary>
        private const string ConfigurationIDString = "SdtConfiguration";
        private const string StatisticIDString = "SdtStatistic";
        private const string InjectionIDString = "SdtInjection";
        private const string ThresholdInjectionIDString = "ThresholdInjection";
        private const string ThresholdStatisticIDString = "ThresholdStatistic";


        /// <summary>
        /// Set once in the constructor and returned unchanged by the ITASdt ID properties.
        /// </summary>
        private readonly IDbObjectID m_configurationID;
        private readonly IDbObjectID m_statisticID;
        private readonly IDbObjectID m_injectionID;
        private readonly IDbObjectID m_thresholdInjectionID;
        private readonly IDbObjectID m_thresholdStatisticID;

        /// <summary>
        /// Proxies built by CreateProxy around the controllers; the two statistic objects get no
        /// controller, only IDs, formatters and categories.
        /// </summary>
        private readonly IDbSdtConfigurationRxCtrl m_ctrlConfiguration;
        private readonly IDbSdtInjectionRxCtrl m_ctrlInjection;
        private readonly IDbSdtThresholdInjectionCtrl m_ctrlThresholdInjection;

        /// <summary>
        /// Any RxApplicationType other than Main selects AuxiliaryName, and the direction is always
        /// Rx; for example Main gives an application named TA_SdtRx_1.
        /// </summary>
        public TASdt(IWorkContext workContext, IDbObjectID testAppContext, RxApplicationType rxApplicationType)
            : base(workContext, testAppContext, rxApplicationType == RxApplicationType.Main? MainName : AuxiliaryName, TransmissionDirection.Rx)
        {
            // Fetched once and shared by all three controllers built at the end of the
            // constructor.
            IDbCommander commander = WorkContext.Services.GetService<IDbCommander>();

            // The IDs must exist before the formatters and controllers below, since both are built
            // with them.
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_injectionID = CreateObjectIDFor(InjectionIDString);
            m_thresholdInjectionID = CreateObjectIDFor(ThresholdInjectionIDString);
            m_thresholdStatisticID = CreateObjectIDFor(ThresholdStatisticIDString);


            // One binary and one text formatter factory serve all five formatter pairs.
            IPrimitiveBinaryFormatterFactory binaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();

            // Each object gets a binary formatter, which is also given the object's ID, paired
            // with a text formatter, which is not.
            RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(new DbSdtConfigurationRxBinaryFormatter(binaryFormatterFactory, m_configurationID), new DbSdtConfigurationRxTextFormatter(textFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_statisticID, new DbObjectFormatterPair(new DbSdtStatisticRxBinaryFormatter(binaryFormatterFactory, m_statisticID), new DbSdtStatisticRxTextFormatter(textFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_injectionID, new DbObjectFormatterPair(new DbSdtInjectionRxBinaryFormatter(binaryFormatterFactory, m_injectionID), new DbSdtInjectionRxTextFormatter(textFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_thresholdInjectionID, new DbObjectFormatterPair(new DbSdtThresholdInjectionBinaryFormatter(binaryFormatterFactory, m_thresholdInjectionID), new DbSdtThresholdInjectionTextFormatter(textFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_thresholdStatisticID, new DbObjectFormatterPair(new DbSdtThresholdStatisticBinaryFormatter(binaryFormatterFactory, m_thresholdStatisticID), new DbSdtThresholdStatisticTextFormatter(textFormatterFactory))));

            // Configuration is a Set object. Statistics are Status objects that can be saved; all
            // objects are reported. Injections are Request objects.
            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_injectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_thresholdInjectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_thresholdStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));

            // Each controller is bound to the commander and the ID of the object it drives; only
            // the proxy is stored, so callers never hold the raw controller.
            DbSdtConfigurationRxCtrl cfgCtrl = new DbSdtConfigurationRxCtrl(commander, m_configurationID);
            m_ctrlConfiguration = CreateProxy<IDbSdtConfigurationRxCtrl>(cfgCtrl);

            DbSdtInjectionRxCtrl injCtrl = new DbSdtInjectionRxCtrl(commander, m_injectionID);
            m_ctrlInjection = CreateProxy<IDbSdtInjectionRxCtrl>(injCtrl);

            DbSdtThresholdInjectionCtrl thresholdInjCtrl = new DbSdtThresholdInjectionCtrl(commander, m_thresholdInjectionID);
            m_ctrlThresholdInjection = CreateProxy<IDbSdtThresholdInjectionCtrl>(thresholdInjCtrl);
        }





        #region ITASdt Members

        /// <summary>
        /// The five ID properties return the IDs built in the constructor; the readonly fields
        /// never change afterwards.
        /// </summary>
        public IDbObjectID ConfigurationID
        {
            get { return m_configurationID; }
        }

        public IDbObjectID StatisticID
        {
            get { return m_statisticID; }
        }

        public IDbObjectID InjectionID
        {
            get { return m_injectionID; }
        }

        public IDbObjectID ThresholdInjectionID
        {
            get { return m_thresholdInjectionID; }
        }

        public IDbObjectID ThresholdStatisticID
        {
            get { return m_thresholdStatisticID; }
        }





        /// <summary>
        /// These return the proxies rather than the raw controllers, so every call passes through
        /// whatever CreateProxy wraps around them.
        /// </summary>
        public IDbSdtConfigurationRxCtrl ConfigurationOperation
        {
            get { return m_ctrlConfiguration; }
        }

        public IDbSdtInjectionRxCtrl InjectionOperation
        {
            get { return m_ctrlInjection; }
        }

        public IDbSdtThresholdInjectionCtrl SdtThresholdInjectionOperation
        {
            get { return m_ctrlThresholdInjection; }
        }

        #endregion
    }
}
