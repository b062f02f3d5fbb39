/*
 * Sets up the receive-side E2 test application. The constructor turns six fixed string keys into
 * database object IDs, binds a binary and a text formatter to each ID, gives each ID a category,
 * and wraps a configuration control object in a proxy. All of this happens once, and the IDs and
 * the proxy are afterwards only read through properties. Order matters inside the constructor,
 * because each ID must exist before it is passed to the formatter and category registrations.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Protocol.Instrument.Framework.Database;

using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class TAE2Rx : TestApplication, ITAE2Rx, IBrowser
    {
        /// <summary>
        /// Keys for CreateObjectIDFor; each key yields one of the six object IDs that the
        /// constructor registers.
        /// </summary>
        private const string ConfigurationIDString = "Configuration";
        private const string StatisticIDString = "Statistic";

        /// <summary>
        /// Each EPMS key joins three segments with '¶': the statistic kind, a standard (G826Ism or
        /// M2100Ism) and an end (near or far). That gives four combinations, two standards times
        /// two ends.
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
        /// The only control this application exposes; the statistic objects get IDs but no control
        /// proxy.
        /// </summary>
        private readonly IDbE2ConfigurationRxCtrl m_ctrlConfiguration;

        public TAE2Rx(IWorkContext workContext, IDbObjectID testAppContext) : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
        {
            // C# runs the base constructor before this body, so WorkContext can be used here. The
            // commander fetched now is handed to the configuration control at the end.
            var commander = WorkContext.Services.GetService<IDbCommander>();
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_epmsStatisticG826IsmNearID = CreateObjectIDFor(EpmsStatisticG826IsmNearIDString);
            m_epmsStatisticM2100IsmNearID = CreateObjectIDFor(EpmsStatisticM2100IsmNearIDString);
            m_epmsStatisticG826IsmFarID = CreateObjectIDFor(EpmsStatisticG826IsmFarIDString);
            m_epmsStatisticM2100IsmFarID = CreateObjectIDFor(EpmsStatisticM2100IsmFarIDString);

            // One binary and one text primitive factory are created per instance and shared by
            // every formatter registered below.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(new DbE2ConfigurationRxBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID), new DbE2ConfigurationRxTextFormatter(primitiveTextFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_statisticID, new DbObjectFormatterPair(new DbE2StatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID), new DbE2StatisticRxTextFormatter(primitiveTextFormatterFactory))));
            // The four EPMS statistic objects reuse the same two formatter types, and only the ID
            // given to the binary formatter differs. Adding another EPMS variant means a new key,
            // field, registration and category line in this same pattern.
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG826IsmNearID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG826IsmNearID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2100IsmNearID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2100IsmNearID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG826IsmFarID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG826IsmFarID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2100IsmFarID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2100IsmFarID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            // Only the configuration is saved and loaded as configuration. The statistics are
            // saved as statistic results; all of them take part in reporting.
            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            // In the code, every statistic object has DbObjectType.Stats with
            // SaveAndLoadCapability.Exclude and ReportingCapability.Include, while the
            // configuration includes both.
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticG826IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            SetObjectCategory(m_epmsStatisticM2100IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            SetObjectCategory(m_epmsStatisticG826IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2100IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            // The raw control is built from the commander and the configuration ID, then wrapped
            // by CreateProxy, so callers only reach the proxy through ConfigurationOperation.
            var pConfigurationObj = new DbE2ConfigurationRxCtrl(commander, m_configurationID);
            m_ctrlConfiguration = CreateProxy<IDbE2ConfigurationRxCtrl>(pConfigurationObj);
        }

        /// <summary>
        /// A writable static field read in the constructor's base call, so its value at
        /// construction time becomes the name passed to TestApplication. It is initialised before
        /// any instance exists, so construction sees "TA_E2OhRx" unless something reassigns it.
        /// </summary>
        public static string Name = "TA_E2OhRx";

        /// <summary>
        /// These properties return readonly fields set in the constructor, so each one yields the
        /// same ID for the object's whole lifetime.
        /// </summary>
        public IDbObjectID ConfigurationID => m_configurationID;

        public IDbObjectID StatisticID => m_statisticID;

        public IDbObjectID EpmsStatisticG826IsmNearID => m_epmsStatisticG826IsmNearID;

        public IDbObjectID EpmsStatisticM2100IsmNearID => m_epmsStatisticM2100IsmNearID;

        public IDbObjectID EpmsStatisticG826IsmFarID => m_epmsStatisticG826IsmFarID;

        public IDbObjectID EpmsStatisticM2100IsmFarID => m_epmsStatisticM2100IsmFarID;

        public IDbE2ConfigurationRxCtrl ConfigurationOperation => m_ctrlConfiguration;
    }
}
