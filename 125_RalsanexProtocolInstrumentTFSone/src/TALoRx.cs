/*
 * Sets up the receive-side test application named TA_SdhLpRx. The constructor builds one database
 * object ID for each result or injection object, pairs each ID with a binary and a text formatter,
 * and gives each a category. It then wraps an injection control in a proxy. The IDs come first
 * because formatter registration and the category calls are both keyed by those same ID instances,
 * and the binary formatters also take the ID. The instance fields are readonly, so after
 * construction the properties only hand out the stored IDs and the proxied injection control.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

    public class TALoRx :
        Framework.Database.TestApplication,
        TFSonetSdhTypes.ITALoRx,
        FrameworkTypes.TestSetup.IBrowser
    {
        /// <summary>
        /// Name parts passed to CreateObjectIDFor. Each constant yields exactly one ID in the
        /// constructor, so changing a string changes the ID under which that object is registered
        /// and categorized.
        /// </summary>
        private const string StatisticIDString = "Statistic";
        private const string OhStatisticIDString = "OhStatistic";
        private const string InjectionIDString = "Injection";
        private const string PtrAdjStatisticIDString = "PtrAdjStatistic";
        /// <summary>
        /// The four EPMS strings differ only in the parts between and after the separators. All
        /// four use the same EPMS formatter types, so only the ID tells the four objects apart.
        /// </summary>
        private const string EpmsStatisticG828IsmNearIDString = "EpmsStatistic¶G828Ism¶near";
        private const string EpmsStatisticM2101IsmNearIDString = "EpmsStatistic¶M2101Ism¶near";
        private const string EpmsStatisticG828IsmFarIDString = "EpmsStatistic¶G828Ism¶far";
        private const string EpmsStatisticM2101IsmFarIDString = "EpmsStatistic¶M2101Ism¶far";

        /// <summary>
        /// Passed to the base constructor as this application's name, together with the Rx
        /// direction. It is a public static field rather than a constant, so assigning it changes
        /// the name used by every TALoRx built afterwards.
        /// </summary>
        public static string Name = "TA_SdhLpRx";

        /// <summary>
        /// Object IDs are built once in the constructor. Each one is the key for its formatter
        /// registration, its category and the IBrowser property of matching name.
        /// </summary>
        private readonly DatabaseTypes.IDbObjectID m_statisticID;
        private readonly DatabaseTypes.IDbObjectID m_ohStatisticID;
        private readonly DatabaseTypes.IDbObjectID m_injectionID;
        private readonly DatabaseTypes.IDbObjectID m_ptrAdjStatisticID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticG828IsmNearID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticM2101IsmNearID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticG828IsmFarID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticM2101IsmFarID;
        /// <summary>
        /// Holds the proxy handed out by InjectionOperation. The unwrapped control object created
        /// in the constructor is not kept.
        /// </summary>
        private readonly TFSonetSdhTypes.IDbLpInjectionRxCtrl m_ctrlInjection;

        /// <summary>
        /// The IDs must be created before the later steps, because registration, categories and the
        /// injection control all take IDs created earlier.
        /// </summary>
        public TALoRx(Kernos.Framework.Core.IWorkContext workContext, DatabaseTypes.IDbObjectID testAppContext) :
            base(workContext, testAppContext, Name, FrameworkTypes.TestSetup.TransmissionDirection.Rx)
        {
            // The commander is used only to build the injection control at the end of the
            // constructor.
            Framework.Database.IDbCommander dbCommander = WorkContext.Services.GetService<Framework.Database.IDbCommander>();

            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_ohStatisticID = CreateObjectIDFor(OhStatisticIDString);
            m_injectionID = CreateObjectIDFor(InjectionIDString);
            m_ptrAdjStatisticID = CreateObjectIDFor(PtrAdjStatisticIDString);
            m_epmsStatisticG828IsmNearID = CreateObjectIDFor(EpmsStatisticG828IsmNearIDString);
            m_epmsStatisticM2101IsmNearID = CreateObjectIDFor(EpmsStatisticM2101IsmNearIDString);
            m_epmsStatisticG828IsmFarID = CreateObjectIDFor(EpmsStatisticG828IsmFarIDString);
            m_epmsStatisticM2101IsmFarID = CreateObjectIDFor(EpmsStatisticM2101IsmFarIDString);

            // One primitive factory of each kind is shared by every formatter created in this
            // constructor.
            DatabaseTypes.IPrimitiveBinaryFormatterFactory pPrimBinFact = new DatabaseTypes.PrimitiveBinaryFormatterFactory();
            DatabaseTypes.IPrimitiveTextFormatterFactory pPrimTextFact = new DatabaseTypes.PrimitiveTextFormatterFactory();

            // Each registration pairs a binary formatter, which also receives the object ID, with
            // a text formatter that gets only the shared text factory.
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_statisticID,
                new DatabaseTypes.DbObjectFormatterPair(new DbLpStatisticRxBinaryFormatter(pPrimBinFact, m_statisticID),
                new DbLpStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_ohStatisticID,
                new DatabaseTypes.DbObjectFormatterPair(new DbLpOhStatisticRxBinaryFormatter(pPrimBinFact, m_ohStatisticID),
                new DbLpOhStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_injectionID,
                new DatabaseTypes.DbObjectFormatterPair(new DbLpInjectionRxBinaryFormatter(pPrimBinFact, m_injectionID),
                new DbLpInjectionRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_ptrAdjStatisticID,
                new DatabaseTypes.DbObjectFormatterPair(new DbPtrStatisticRxBinaryFormatter(pPrimBinFact, m_ptrAdjStatisticID),
                new DbPtrStatisticRxTextFormatter(pPrimTextFact))));
            // The four EPMS objects use the framework's shared EPMS formatter types rather than
            // the statistic-specific ones above. Only the ID passed in differs between them.
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticG828IsmNearID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticG828IsmNearID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticM2101IsmNearID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticM2101IsmNearID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticG828IsmFarID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticG828IsmFarID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticM2101IsmFarID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticM2101IsmFarID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            // Result objects are marked loadable; those the report sections read (statistic, EPMS) are reported.
            SetObjectCategory(m_statisticID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            // The overhead statistic is saved and loaded but left out of reporting, the same as
            // the pointer adjustment statistic.
            SetObjectCategory(m_ohStatisticID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Exclude));
            // Injection is the only object here with the Inject type. It is excluded from save and
            // load, yet still included in reporting.
            SetObjectCategory(m_injectionID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Inject,
                Framework.Database.SaveAndLoadCapability.Exclude,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_ptrAdjStatisticID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Exclude));
            // All four EPMS objects get an identical category: statistics that are saved, loaded
            // and reported.
            SetObjectCategory(m_epmsStatisticG828IsmNearID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2101IsmNearID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticG828IsmFarID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2101IsmFarID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));

            // The control gets the commander and the injection ID, so it addresses the same object
            // that was registered with the injection formatters above.
            DbLpInjectionRxCtrl pCtrlInjection = new DbLpInjectionRxCtrl(dbCommander, m_injectionID);
            // CreateProxy receives the control and its interface type, and only the returned proxy
            // is stored.
            m_ctrlInjection = CreateProxy<TFSonetSdhTypes.IDbLpInjectionRxCtrl>(pCtrlInjection);
        }

        #region IBrowser Members

        /// <summary>
        /// Each IBrowser property returns the stored ID unchanged from the field of matching name.
        /// </summary>
        public DatabaseTypes.IDbObjectID StatisticID
        {
            get { return m_statisticID; }
        }

        public DatabaseTypes.IDbObjectID OhStatisticID
        {
            get { return m_ohStatisticID; }
        }

        public DatabaseTypes.IDbObjectID InjectionID
        {
            get { return m_injectionID; }
        }

        public DatabaseTypes.IDbObjectID PtrAdjStatisticID
        {
            get { return m_ptrAdjStatisticID; }
        }

        public DatabaseTypes.IDbObjectID EpmsStatisticG828IsmNearID
        {
            get { return m_epmsStatisticG828IsmNearID; }
        }

        public DatabaseTypes.IDbObjectID EpmsStatisticM2101IsmNearID
        {
            get { return m_epmsStatisticM2101IsmNearID; }
        }
        
        public DatabaseTypes.IDbObjectID EpmsStatisticG828IsmFarID
        {
            get { return m_epmsStatisticG828IsmFarID; }
        }

        public DatabaseTypes.IDbObjectID EpmsStatisticM2101IsmFarID
        {
            get { return m_epmsStatisticM2101IsmFarID; }
        }

        #endregion

        #region ITALoRx Members

        /// <summary>
        /// Returns the proxy built in the constructor, never the raw control.
        /// </summary>
        public TFSonetSdhTypes.IDbLpInjectionRxCtrl InjectionOperation
        {
            get { return m_ctrlInjection; }
        }

        #endregion
    }

}
