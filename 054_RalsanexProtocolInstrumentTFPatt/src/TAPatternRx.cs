using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Default implementation of the ITAPatternRx interface ...
    /// </summary>
    public class TAPatternRx : TestApplication, ITAPatternRx
    {
        /// <summary>
        /// The TA name of BerTester main applications, receiver datacom side.
        /// </summary>
        public static string MainDatacomName = "TA_PatternMainDatacomRx";
        /// <summary>
        /// The TA name of BerTester main applications, receiver telecom side.
        /// </summary>
        public static string MainTelecomName = "TA_PatternMainTelecomRx";
        /// <summary>
        /// The TA-name for the BerTester aux application, receiver.
        /// </summary>
        public static string AuxiliaryName = "TA_PatternDualRx";
        /// <summary>
        /// The TA name of BerTester lane applications, receibver side.
        /// </summary>
        public static string LaneName = "TA_PatternLaneRx";

        /// <summary>
        /// These strings are the names the database objects are created under via
        /// CreateObjectIDFor; renaming one changes the id of the stored object, so previously saved
        /// data would no longer match.
        /// </summary>
        const string ConfigurationIDString = "Configuration";
        const string StatisticIDString = "Statistic";
        const string ThresholdInjectionIDString = "ThresholdInjection";
        const string ThresholdStatisticIDString = "ThresholdStatistic";
        /// <summary>
        /// The ¶ characters are part of the name string as it stands and must be kept exactly; the
        /// two EPMS ids differ only in their middle segment.
        /// </summary>
        const string EpmsStatisticG821NearIDString = "EpmsStatistic¶G821¶near";
        const string EpmsStatisticM2100OosmNearIDString = "EpmsStatistic¶M2100Oosm¶near";
        const string SignalAutoDetectStatisticRxID = "SignalAutoDetectStatistic";

        /// <summary>
        /// Every id is assigned once in the constructor and never changes, so the public id
        /// properties return the same instance for the lifetime of the test application.
        /// </summary>
        readonly IDbObjectID m_configurationID;
        readonly IDbObjectID m_statisticID;
        readonly IDbObjectID m_thresholdStatisticID;
        readonly IDbObjectID m_thresholdInjectionID;
        readonly IDbObjectID m_epmsStatisticG821NearID;
        readonly IDbObjectID m_epmsStatisticM2100OosmNearID;
        readonly IDbObjectID m_signalAutoDetectStatisticRxID;
        readonly IDbPatternConfigurationRxCtrl m_ctrlConfiguration;
        readonly IDbPatternThresholdInjectionCtrl m_ctrlThresholdInjection;

        /// <summary>
        /// Initializes a new instance of the TAPatternRx class.
        /// </summary>
        /// <param name="workContext">The current work context.</param>
        /// <param name="testAppContext">The current test application context id.</param>
        /// <param name="rxApplicationType">The type of BerTester application to construct.</param>
        public TAPatternRx(IWorkContext workContext, IDbObjectID testAppContext, RxApplicationType rxApplicationType)
            : this(workContext, testAppContext, rxApplicationType, 0)
            { }

        /// <summary>
        /// Initializes a new instance of the TAPatternRx class.
        /// </summary>
        /// <param name="workContext">The current work context.</param>
        /// <param name="testAppContext">The current test application context id.</param>
        /// <param name="rxApplicationType">The type of BerTester application to construct.</param>
        /// <param name="instance">The instance of BerTester canal - 0 for datacom, 1 for telecom.</param>
        public TAPatternRx(IWorkContext workContext, IDbObjectID testAppContext, RxApplicationType rxApplicationType, Int32 instance)
            : base(workContext, testAppContext, GetTaName(rxApplicationType), instance, TransmissionDirection.Rx)
        {
            // The commander is fetched before anything else because both control objects built at
            // the end of the constructor need it; it comes from the work context's service
            // container.
            IDbCommander dbCommander = base.WorkContext.Services.GetService<IDbCommander>();

            // Ids must exist before registration below, since each formatter and each category
            // entry is keyed by them.
            m_configurationID = base.CreateObjectIDFor(ConfigurationIDString);
            m_statisticID = base.CreateObjectIDFor(StatisticIDString);
            m_thresholdStatisticID = base.CreateObjectIDFor(ThresholdStatisticIDString);
            m_thresholdInjectionID = base.CreateObjectIDFor(ThresholdInjectionIDString);
            m_epmsStatisticG821NearID = base.CreateObjectIDFor(EpmsStatisticG821NearIDString);
            m_epmsStatisticM2100OosmNearID = base.CreateObjectIDFor(EpmsStatisticM2100OosmNearIDString);
            m_signalAutoDetectStatisticRxID = base.CreateObjectIDFor(SignalAutoDetectStatisticRxID);

            // One pair of primitive formatter factories is shared by all seven binary and text
            // formatters of this test application.
            IPrimitiveBinaryFormatterFactory binFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();

            // Each object gets a binary and a text formatter; the binary formatter also receives
            // the object's id, the text formatter does not.
            base.RegisterObjectAttributes(
                new DbObjectAttributes(m_configurationID,
                new DbObjectFormatterPair(
                    new DbPatternConfigurationRxBinaryFormatter(binFormatterFactory, m_configurationID),
                    new DbPatternConfigurationRxTextFormatter(textFormatterFactory))));

            base.RegisterObjectAttributes(
                new DbObjectAttributes(m_statisticID,
                new DbObjectFormatterPair(
                    new DbPatternStatisticRxBinaryFormatter(binFormatterFactory, m_statisticID),
                    new DbPatternStatisticRxTextFormatter(textFormatterFactory))));

            base.RegisterObjectAttributes(
                new DbObjectAttributes(m_thresholdStatisticID,
                new DbObjectFormatterPair(
                    new DbPatternThresholdStatisticBinaryFormatter(binFormatterFactory, m_thresholdStatisticID),
                    new DbPatternThresholdStatisticTextFormatter(textFormatterFactory))));

            base.RegisterObjectAttributes(
                new DbObjectAttributes(m_thresholdInjectionID,
                new DbObjectFormatterPair(
                    new DbPatternThresholdInjectionBinaryFormatter(binFormatterFactory, m_thresholdInjectionID),
                    new DbPatternThresholdInjectionTextFormatter(textFormatterFactory))));

            // The G.821 and M.2100 near-end statistics use the same formatter types; only the id
            // tells them apart, so the two ids must stay distinct.
            base.RegisterObjectAttributes(
                new DbObjectAttributes(m_epmsStatisticG821NearID,
                new DbObjectFormatterPair(
                    new DbEpmsStatisticRxBinaryFormatter(binFormatterFactory, m_epmsStatisticG821NearID),
                    new DbEpmsStatisticRxTextFormatter(textFormatterFactory))));

            base.RegisterObjectAttributes(
                new DbObjectAttributes(m_epmsStatisticM2100OosmNearID,
                new DbObjectFormatterPair(
                    new DbEpmsStatisticRxBinaryFormatter(binFormatterFactory, m_epmsStatisticM2100OosmNearID),
                    new DbEpmsStatisticRxTextFormatter(textFormatterFactory))));

            base.RegisterObjectAttributes(
                new DbObjectAttributes(m_signalAutoDetectStatisticRxID,
                new DbObjectFormatterPair(
                    new DbPatternSignalAutoDetectStatisticRxBinaryFormatter(binFormatterFactory, m_signalAutoDetectStatisticRxID),
                    new DbPatternSignalAutoDetectStatisticRxTextFormatter(textFormatterFactory))));

            // Configuration and threshold injection are the only loadable objects here; all
            // statistics are saveable but not loadable, and all of them are reported.
            base.SetObjectCategory(m_configurationID, new ObjectCategoryContainer(
                DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            base.SetObjectCategory(m_statisticID, new ObjectCategoryContainer(
                DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_thresholdStatisticID, new ObjectCategoryContainer(
                DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_thresholdInjectionID, new ObjectCategoryContainer(
                DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            base.SetObjectCategory(m_epmsStatisticG821NearID, new ObjectCategoryContainer(
                DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_epmsStatisticM2100OosmNearID, new ObjectCategoryContainer(
                DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            // Categories are set after the formatters are registered for the same ids; keep that
            // order when adding a new object.
            base.SetObjectCategory(m_signalAutoDetectStatisticRxID, new ObjectCategoryContainer(
                DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            // The control objects are built against the commander and their own object id, then
            // wrapped by CreateProxy; callers only ever see the proxy.
            DbPatternConfigurationRxCtrl protoCtrlConfiguration = new DbPatternConfigurationRxCtrl(dbCommander, m_configurationID);
            DbPatternThresholdInjectionCtrl protoCtrlTsOneinjection = new DbPatternThresholdInjectionCtrl(dbCommander, m_thresholdInjectionID);

            // Only the configuration and threshold injection have control operations; the
            // statistic objects are read through their ids alone.
            m_ctrlConfiguration = base.CreateProxy<IDbPatternConfigurationRxCtrl>(protoCtrlConfiguration);
            m_ctrlThresholdInjection = base.CreateProxy<IDbPatternThresholdInjectionCtrl>(protoCtrlTsOneinjection);
        }

        /// <summary>
        /// Return the name of the BerTester TA to construct using a configured application type ...
        /// </summary>
        /// <param name="applicationType">The type of BerTester application to construct. </param>
        /// <returns>The name of the TA to construct.</returns>
        static string GetTaName(RxApplicationType applicationType)
        {
            // Runs before the base constructor body, because its result is passed to the base as
            // the test application name.
            switch ( applicationType )
            {
                case RxApplicationType.Lane:                        return TAPatternRx.LaneName;
                case RxApplicationType.Auxiliary:                   return TAPatternRx.AuxiliaryName;
                case RxApplicationType.MainTelecom:                 return TAPatternRx.MainTelecomName;
                case RxApplicationType.MainDatacom:                 return TAPatternRx.MainDatacomName;
                // An unmapped enum value throws here, so a new RxApplicationType needs a case
                // added before it can be constructed.
                default:                                            Guard.Throw(new Exception("Unhandled RxApplicationType")); break;
            }
            // Reached only if Guard.Throw returns; the compiler requires a return value after the
            // switch.
            return default(string);
        }

        /// <summary>
        /// Gets the id of the Configuration object ...
        /// </summary>
        public IDbObjectID                                          ConfigurationID                 { get { return m_configurationID; } }
        /// <summary>
        /// Gets the id of the Statistic object ...
        /// </summary>
        public IDbObjectID                                          StatisticID                     { get { return m_statisticID; } }
        /// <summary>
        /// Gets the id of the Injection object ...
        /// </summary>
        public IDbObjectID                                          ThresholdInjectionID            { get { return m_thresholdInjectionID; } }
        /// <summary>
        /// Gets the id of the Statistic object ...
        /// </summary>
        public IDbObjectID                                          ThresholdStatisticID            { get { return m_thresholdStatisticID; } }
        /// <summary>
        /// Gets the id of the Statistic object ...
        /// </summary>
        public IDbObjectID                                          EpmsStatisticG821NearID         { get { return m_epmsStatisticG821NearID; } }
        /// <summary>
        /// Gets the id of the Statistic object ...
        /// </summary>
        public IDbObjectID                                          EpmsStatisticM2100OosmNearID    { get { return m_epmsStatisticM2100OosmNearID; } }
        /// <summary>
        /// Gets the id of the Statistic object ...
        /// </summary>
        public IDbObjectID                                          SignalAutoDetectStatisticID     { get { return m_signalAutoDetectStatisticRxID; } }
        /// <summary>
        /// Gets the control operation that can load the Configuration object ...
        /// </summary>
        public IDbPatternConfigurationRxCtrl                        ConfigurationOperation          { get { return m_ctrlConfiguration; } }
        /// <summary>
        /// Gets the control operation that can load the Injection object ...
        /// </summary>
        public IDbPatternThresholdInjectionCtrl                     ThresholdInjectionOperation     { get { return m_ctrlThresholdInjection; } }
    }
}
