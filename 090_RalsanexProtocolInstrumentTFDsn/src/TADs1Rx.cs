/*
 * Builds the receive-side DS1 test application and sets up, in a fixed order, the twelve database
 * objects it owns. The constructor derives an ID for each object from a fixed identifier string.
 * It then registers a binary and a text formatter for each ID and gives each ID a category that
 * decides whether it is saved, loaded and reported. Last, it wraps three controller objects in
 * proxies. All of this state is set once in the constructor, and the properties afterwards only
 * hand back the stored IDs and proxies.
 */
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    using Ralsanex.Protocol.Instrument;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    /// <summary>
    /// The instance name passed to TestApplication is chosen from the two static names by the
    /// constructor's RxApplicationType argument, so a Main and an auxiliary receiver can exist side
    /// by side under different names.
    /// </summary>
    public class TADs1Rx : TestApplication, ITADs1Rx, IBrowser
    {
        // The name of the main Ds1Injection instance.
        public static string MainName = "TA_Ds1OhRx_1";

        // The name of the auxiliary Ds1Injection instance.
        public static string AuxiliaryName = "TA_Ds1OhRx_2";

        /// <summary>
        /// Each identifier string is passed to CreateObjectIDFor in the constructor to produce the
        /// matching object ID, so editing one changes the ID under which that object's formatters,
        /// category and controller are registered.
        /// </summary>
        private const string ConfigurationIDString = "Configuration";
        private const string InjectionIDString = "Injection";
        private const string StatisticIDString = "Statistic";
        private const string FdlStatisticIDString = "FdlStatistic";
        private const string FractionalT1StatisticIDString = "FractionalT1E1Stat";
        /// <summary>
        /// The four EPMS identifiers share one prefix and differ only in the ¶-separated parts;
        /// they must stay distinct, because their four objects use identical formatter types and
        /// only the ID tells them apart.
        /// </summary>
        private const string EpmsStatisticG826IsmNearIDString = "EpmsStatistic¶G826Ism¶near";
        private const string EpmsStatisticM2100IsmNearIDString = "EpmsStatistic¶M2100Ism¶near";
        private const string EpmsStatisticG826IsmFarIDString = "EpmsStatistic¶G826Ism¶far";
        private const string EpmsStatisticM2100IsmFarIDString = "EpmsStatistic¶M2100Ism¶far";
        private const string SignalAutoDetectStatisticIDString = "SignalAutoDetectStatistic";
        private const string LoopcodeInjectionIDString = "LoopcodeInjection";
        private const string LoopcodeStatisticIDString = "LoopcodeStatistic";

        // Identifiers
        private readonly IDbObjectID m_configurationID;
        /// <summary>
        /// All twelve IDs are readonly and assigned only in the constructor, before any
        /// registration that refers to them.
        /// </summary>
        private readonly IDbObjectID m_injectionID;
        private readonly IDbObjectID m_statisticID;
        private readonly IDbObjectID m_fdlStatisticID;
        private readonly IDbObjectID m_fractionalT1StatisticID;
        private readonly IDbObjectID m_epmsStatisticG826IsmNearID;
        private readonly IDbObjectID m_epmsStatisticM2100IsmNearID;
        private readonly IDbObjectID m_epmsStatisticG826IsmFarID;
        private readonly IDbObjectID m_epmsStatisticM2100IsmFarID;
        private readonly IDbObjectID m_signalAutoDetectStatisticID;
        private readonly IDbObjectID m_loopcodeInjectionID;
        private readonly IDbObjectID m_loopcodeStatisticID;
        
        // Control
        private readonly IDbDs1ConfigurationRxCtrl m_ctrlConfiguration;
        /// <summary>
        /// These fields hold the proxies returned by CreateProxy, not the controller objects built
        /// in the constructor.
        /// </summary>
        private readonly IDbDs1InjectionRxCtrl m_ctrlInjection;
        private readonly IDbDs1LoopcodeInjectionRxCtrl m_ctrlLoopcodeInjection;

        /// <summary>
        /// Any RxApplicationType other than Main selects AuxiliaryName; the direction given to the
        /// base is always Rx.
        /// </summary>
        public TADs1Rx(IWorkContext workContext, IDbObjectID testAppContext, RxApplicationType rxApplicationType)
            : base(workContext, testAppContext,
            rxApplicationType == RxApplicationType.Main ? TADs1Rx.MainName : TADs1Rx.AuxiliaryName,
            TransmissionDirection.Rx)
        {
            // The commander is used only to build the three controllers at the end of the
            // constructor.
            IDbCommander dbCommander = base.WorkContext.Services.GetService<IDbCommander>();
            // IDs are created first because every later step (formatter registration, category
            // setting, controller construction) takes them as arguments.
            m_configurationID = base.CreateObjectIDFor(ConfigurationIDString);
            m_injectionID = base.CreateObjectIDFor(InjectionIDString);
            m_statisticID = base.CreateObjectIDFor(StatisticIDString);
            m_fdlStatisticID = base.CreateObjectIDFor(FdlStatisticIDString);
            m_fractionalT1StatisticID = base.CreateObjectIDFor(FractionalT1StatisticIDString);
            m_epmsStatisticG826IsmNearID = base.CreateObjectIDFor(EpmsStatisticG826IsmNearIDString);
            m_epmsStatisticM2100IsmNearID = base.CreateObjectIDFor(EpmsStatisticM2100IsmNearIDString);
            m_epmsStatisticG826IsmFarID = base.CreateObjectIDFor(EpmsStatisticG826IsmFarIDString);
            m_epmsStatisticM2100IsmFarID = base.CreateObjectIDFor(EpmsStatisticM2100IsmFarIDString);
            m_signalAutoDetectStatisticID = base.CreateObjectIDFor(SignalAutoDetectStatisticIDString);
            m_loopcodeInjectionID = base.CreateObjectIDFor(LoopcodeInjectionIDString);
            m_loopcodeStatisticID = base.CreateObjectIDFor(LoopcodeStatisticIDString);

            // Create factories for creating formatters.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            // One binary and one text primitive factory are shared by all twelve formatter pairs
            // rather than created per object.
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            // Register all DbObjects.
            base.RegisterObjectAttributes(new DbObjectAttributes(m_configurationID,
                new DbObjectFormatterPair(new DbDs1ConfigurationRxBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID),
                                            new DbDs1ConfigurationRxTextFormatter(primitiveTextFormatterFactory))));
            // Each registration pairs a binary formatter, which is given the object's ID, with a
            // text formatter, which is given only the shared factory.
            base.RegisterObjectAttributes(new DbObjectAttributes(m_injectionID,
                new DbObjectFormatterPair(new DbDs1InjectionRxBinaryFormatter(primitiveBinaryFormatterFactory, m_injectionID),
                                            new DbDs1InjectionRxTextFormatter(primitiveTextFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_statisticID,
                new DbObjectFormatterPair(new DbDs1StatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID),
                                            new DbDs1StatisticRxTextFormatter(primitiveTextFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_fdlStatisticID,
                new DbObjectFormatterPair(new DbDs1FdlStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_fdlStatisticID),
                                            new DbDs1FdlStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            // This object uses the FractionalT1E1 formatter types, which have no Ds1 or Rx in
            // their names, unlike the objects registered around it.
            base.RegisterObjectAttributes(new DbObjectAttributes(m_fractionalT1StatisticID,
                new DbObjectFormatterPair(new DbFractionalT1E1StatisticBinaryFormatter(primitiveBinaryFormatterFactory, m_fractionalT1StatisticID),
                                            new DbFractionalT1E1StatisticTextFormatter(primitiveTextFormatterFactory))));
            // The G826 near object and the three EPMS objects that follow all use
            // DbEpmsStatisticRx formatters, so the IDs created from the ¶ identifiers are what
            // keeps their data separate.
            base.RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG826IsmNearID,
                new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG826IsmNearID),
                                            new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2100IsmNearID,
                new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2100IsmNearID),
                                            new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG826IsmFarID,
                new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG826IsmFarID),
                                            new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2100IsmFarID,
                new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2100IsmFarID),
                                            new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            // From here on, the signal-auto-detect and loopcode objects follow the same pattern,
            // each with its own Ds1 Rx formatter types.
            base.RegisterObjectAttributes(new DbObjectAttributes(m_signalAutoDetectStatisticID,
                new DbObjectFormatterPair(new DbDs1SignalAutoDetectStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_signalAutoDetectStatisticID),
                                            new DbDs1SignalAutoDetectStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_loopcodeInjectionID,
                new DbObjectFormatterPair(new DbDs1LoopcodeInjectionRxBinaryFormatter(primitiveBinaryFormatterFactory, m_loopcodeInjectionID),
                                            new DbDs1LoopcodeInjectionRxTextFormatter(primitiveTextFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_loopcodeStatisticID,
                new DbObjectFormatterPair(new DbDs1LoopcodeStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_loopcodeStatisticID),
                                            new DbDs1LoopcodeStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            // Only the configuration object is typed Config; all eleven others are Stats.
            // Save/load is included only for configuration, injection and loopcode injection, so
            // statistics are left out of saved setups.
            base.SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            base.SetObjectCategory(m_injectionID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            base.SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_fdlStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            // The fractional T1 statistic is the only object excluded from both save/load and
            // reporting.
            base.SetObjectCategory(m_fractionalT1StatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            base.SetObjectCategory(m_epmsStatisticG826IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_epmsStatisticM2100IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_epmsStatisticG826IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_epmsStatisticM2100IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_signalAutoDetectStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            // Loopcode injection, like injection, is typed Stats but still included in save/load,
            // unlike the plain statistic objects.
            base.SetObjectCategory(m_loopcodeInjectionID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            base.SetObjectCategory(m_loopcodeStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));

            // Each controller is built on the shared commander and its object's ID, then passed to
            // CreateProxy, and only the resulting proxy is kept in the field.
            DbDs1ConfigurationRxCtrl controlConfiguration = new DbDs1ConfigurationRxCtrl(dbCommander, m_configurationID);
            m_ctrlConfiguration = base.CreateProxy<IDbDs1ConfigurationRxCtrl>(controlConfiguration);
            // The injection controller is bound to m_injectionID, the same ID whose category
            // includes save/load.
            DbDs1InjectionRxCtrl controlInjection = new DbDs1InjectionRxCtrl(dbCommander, m_injectionID);
            m_ctrlInjection = base.CreateProxy<IDbDs1InjectionRxCtrl>(controlInjection);
            // The loopcode injection controller follows the same build-then-proxy pattern, bound
            // to m_loopcodeInjectionID.
            DbDs1LoopcodeInjectionRxCtrl controlLoopcodeInjection = new DbDs1LoopcodeInjectionRxCtrl(dbCommander, m_loopcodeInjectionID);
            m_ctrlLoopcodeInjection = base.CreateProxy<IDbDs1LoopcodeInjectionRxCtrl>(controlLoopcodeInjection);
        }

        /// <summary>
        /// Each ID property returns the instance created in the constructor, so repeated reads
        /// return the same object.
        /// </summary>
        public IDbObjectID ConfigurationID
        {
            get { return m_configurationID; }
        }
        public IDbObjectID InjectionID
        {
            get { return m_injectionID; }
        }
        public IDbObjectID StatisticID
        {
            get { return m_statisticID; }
        }
        public IDbObjectID FdlStatisticID
        {
            get { return m_fdlStatisticID; }
        }
        public IDbObjectID FractionalT1StatisticID
        {
            get { return m_fractionalT1StatisticID; }
        }
        /// <summary>
        /// The four EPMS ID properties expose the IDs that separate the near and far, G826 and
        /// M2100 statistics sharing one formatter type.
        /// </summary>
        public IDbObjectID EpmsStatisticG826IsmNearID
        {
            get { return m_epmsStatisticG826IsmNearID; }
        }
        public IDbObjectID EpmsStatisticM2100IsmNearID
        {
            get { return m_epmsStatisticM2100IsmNearID; }
        }
        public IDbObjectID EpmsStatisticG826IsmFarID
        {
            get { return m_epmsStatisticG826IsmFarID; }
        }
        public IDbObjectID EpmsStatisticM2100IsmFarID
        {
            get { return m_epmsStatisticM2100IsmFarID; }
        }
        public IDbObjectID SignalAutoDetectStatisticID
        {
            get { return m_signalAutoDetectStatisticID; }
        }
        /// <summary>
        /// Loopcode injection and loopcode statistic have separate IDs, registered with different
        /// formatters and different save/load settings.
        /// </summary>
        public IDbObjectID LoopcodeInjectionID
        {
            get { return m_loopcodeInjectionID; }
        }
        public IDbObjectID LoopcodeStatisticID
        {
            get { return m_loopcodeStatisticID; }
        }

        /// <summary>
        /// The operation properties return the proxies from CreateProxy; calls made through them go
        /// to the proxy, not directly to the controller built in the constructor.
        /// </summary>
        public IDbDs1ConfigurationRxCtrl ConfigurationOperation
        {
            get { return m_ctrlConfiguration; }
        }
        /// <summary>
        /// Returns the proxy around the injection controller bound to m_injectionID.
        /// </summary>
        public IDbDs1InjectionRxCtrl InjectionOperation
        {
            get { return m_ctrlInjection; }
        }
        /// <summary>
        /// Returns the proxy around the loopcode injection controller bound to
        /// m_loopcodeInjectionID; no controller is built for any statistic object.
        /// </summary>
        public IDbDs1LoopcodeInjectionRxCtrl LoopcodeInjectionOperation
        {
            get { return m_ctrlLoopcodeInjection; }
        }
    }
}
