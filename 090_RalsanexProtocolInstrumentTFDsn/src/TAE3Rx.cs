/*
 * Sets up the receive-side E3 test application, with the same layout as the E2 receiver but using
 * E3 configuration and statistic types. The constructor creates six object IDs from string keys,
 * pairs each with binary and text formatters, sets its category, and builds a proxied
 * configuration control from the commander. The IDs must be created first, because every later
 * registration and category call takes them as input. Afterwards the instance only hands out the
 * stored IDs and the proxy.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Protocol.Instrument.Framework.Database;

using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class TAE3Rx : TestApplication, ITAE3Rx, IBrowser
    {
        private const string ConfigurationIDString = "Configuration";
        private const string StatisticIDString = "Statistic";

        /// <summary>
        /// Keys made of '¶'-separated segments, one per standard (G826Ism or M2100Ism) and end
        /// (near or far), giving four distinct EPMS statistic objects.
        /// </summary>
        private const string EpmsStatisticG826IsmNearIDString = "EpmsStatistic¶G826Ism¶near";
        private const string EpmsStatisticM2100IsmNearIDString = "EpmsStatistic¶M2100Ism¶near";
        private const string EpmsStatisticG826IsmFarIDString = "EpmsStatistic¶G826Ism¶far";
        private const string EpmsStatisticM2100IsmFarIDString = "EpmsStatistic¶M2100Ism¶far";

        private readonly IDbObjectID m_configurationID;
        private readonly IDbObjectID m_statisticID;

        private readonly IDbObjectID m_epmsStatisticG826IsmNearID;

        private readonly IDbObjectID m_epmsStatisticM2100IsmNearID;

        private readonly IDbObjectID m_epmsStatisticG826IsmFarID;

        private readonly IDbObjectID m_epmsStatisticM2100IsmFarID;

        /// <summary>
        /// The single control for this application; the statistics are addressed by ID only.
        /// </summary>
        private readonly IDbE3ConfigurationRxCtrl m_ctrlConfiguration;

        public TAE3Rx(IWorkContext workContext, IDbObjectID testAppContext) : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
        {
            // The base constructor has already run at this point, so WorkContext is available; the
            // commander is kept for the control built at the end.
            var commander = WorkContext.Services.GetService<IDbCommander>();
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_epmsStatisticG826IsmNearID = CreateObjectIDFor(EpmsStatisticG826IsmNearIDString);
            m_epmsStatisticM2100IsmNearID = CreateObjectIDFor(EpmsStatisticM2100IsmNearIDString);
            m_epmsStatisticG826IsmFarID = CreateObjectIDFor(EpmsStatisticG826IsmFarIDString);
            m_epmsStatisticM2100IsmFarID = CreateObjectIDFor(EpmsStatisticM2100IsmFarIDString);

            // One pair of primitive factories per instance, shared by all six formatters.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(new DbE3ConfigurationRxBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID), new DbE3ConfigurationRxTextFormatter(primitiveTextFormatterFactory))));
            // Only the configuration and the main statistic use E3-specific formatters; the four
            // EPMS objects below reuse the generic EPMS formatter types, with just the object ID
            // differing.
            RegisterObjectAttributes(new DbObjectAttributes(m_statisticID, new DbObjectFormatterPair(new DbE3StatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID), new DbE3StatisticRxTextFormatter(primitiveTextFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG826IsmNearID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG826IsmNearID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2100IsmNearID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2100IsmNearID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG826IsmFarID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG826IsmFarID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2100IsmFarID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2100IsmFarID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            // Configuration is saved as configuration. All five statistics are saved as statistic
            // results, and all of them are reported.
            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            // In the code, the five statistic objects have DbObjectType.Stats,
            // SaveAndLoadCapability.Exclude and ReportingCapability.Include, while the
            // configuration also includes save and load.
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticG826IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            SetObjectCategory(m_epmsStatisticM2100IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            SetObjectCategory(m_epmsStatisticG826IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2100IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            // The control is created with the commander and the configuration ID, then wrapped by
            // CreateProxy, and only the wrapped object is stored and exposed.
            var pConfigurationObj = new DbE3ConfigurationRxCtrl(commander, m_configurationID);
            m_ctrlConfiguration = CreateProxy<IDbE3ConfigurationRxCtrl>(pConfigurationObj);
        }

        /// <summary>
        /// A writable static field read during the base call, so it provides the name passed to
        /// TestApplication for every instance built while it holds this value.
        /// </summary>
        public static string Name = "TA_E3OhRx";

        /// <summary>
        /// Each property returns a readonly field assigned in the constructor, so callers always
        /// get the same ID or proxy for a given instance.
        /// </summary>
        public IDbObjectID ConfigurationID => m_configurationID;

        public IDbObjectID StatisticID => m_statisticID;

        public IDbObjectID EpmsStatisticG826IsmNearID => m_epmsStatisticG826IsmNearID;

        public IDbObjectID EpmsStatisticM2100IsmNearID => m_epmsStatisticM2100IsmNearID;

        public IDbObjectID EpmsStatisticG826IsmFarID => m_epmsStatisticG826IsmFarID;

        public IDbObjectID EpmsStatisticM2100IsmFarID => m_epmsStatisticM2100IsmFarID;

        public IDbE3ConfigurationRxCtrl ConfigurationOperation => m_ctrlConfiguration;
    }
}
