/*
 * Sets up the receive-side test application named TA_SdhMsRx, with a caller-given number of
 * per-timeslot overhead statistic objects. The constructor builds all IDs, registers a binary and
 * a text formatter pair for each, and assigns categories. It then wraps the overhead injection
 * control in a proxy, and the properties only return what was built. The count passed in decides
 * how many overhead statistic IDs exist, numbered from 1. The same count drives the registration
 * and category loops, so the list and the loops stay aligned.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

    public class TAMsRx :
        Framework.Database.TestApplication,
        TFSonetSdhTypes.ITAMsRx,
        FrameworkTypes.TestSetup.IBrowser
    {
        /// <summary>
        /// Name parts for CreateObjectIDFor. The overhead statistic string is combined with a
        /// timeslot number, while each of the others yields a single ID.
        /// </summary>
        private const string MsStatisticIDString = "MsStatistic";
        private const string MsOhStatisticIDString = "MsOhStatistic";
        private const string MsOhInjectionIDString = "MsOhInjection";
        /// <summary>
        /// The G829 strings are stored in the fields named G826 and returned by the G829
        /// properties. The G826 field names and the G829 strings and properties therefore refer to
        /// the same two objects.
        /// </summary>
        private const string EpmsStatisticG829IsmNearIDString = "MsEpmsStatistic¶G829Ism¶near";
        private const string EpmsStatisticM2101IsmNearIDString = "MsEpmsStatistic¶M2101Ism¶near";
        private const string EpmsStatisticG829IsmFarIDString = "MsEpmsStatistic¶G829Ism¶far";
        private const string EpmsStatisticM2101IsmFarIDString = "MsEpmsStatistic¶M2101Ism¶far";

        /// <summary>
        /// Passed to the base constructor as this application's name, with the Rx direction. As a
        /// public static field, assigning it affects every TAMsRx built afterwards.
        /// </summary>
        public static string Name = "TA_SdhMsRx";

        private readonly DatabaseTypes.IDbObjectID m_msStatisticID;
        /// <summary>
        /// Holds one ID per timeslot; index i holds the ID for timeslot i + 1.
        /// </summary>
        private readonly System.Collections.Generic.List<DatabaseTypes.IDbObjectID> m_msOhStatisticID;
        private readonly DatabaseTypes.IDbObjectID m_msOhInjectionID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticG826IsmNearID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticM2101IsmNearID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticG826IsmFarID;
        private readonly DatabaseTypes.IDbObjectID m_epmsStatisticM2101IsmFarID;
        /// <summary>
        /// Holds the proxy around the overhead injection control, handed out by
        /// MsOhInjectionOperation.
        /// </summary>
        private readonly TFSonetSdhTypes.IDbMsOhInjectionRxCtrl m_ctrlMsOhInjection;

        /// <summary>
        /// timesots sets how many per-timeslot overhead statistic objects exist. With 0 the list
        /// stays empty and none are registered or categorized. A negative value makes the List
        /// constructor throw ArgumentOutOfRangeException before any ID is created.
        /// </summary>
        public TAMsRx(Kernos.Framework.Core.IWorkContext workContext, DatabaseTypes.IDbObjectID testAppContext, int timesots) :
            base(workContext, testAppContext, Name, FrameworkTypes.TestSetup.TransmissionDirection.Rx)
        {
            m_msOhStatisticID = new System.Collections.Generic.List<DatabaseTypes.IDbObjectID>(timesots);
            Framework.Database.IDbCommander dbCommander = WorkContext.Services.GetService<Framework.Database.IDbCommander>();
            m_msStatisticID = CreateObjectIDFor(MsStatisticIDString);
            // Numbering starts at 1: for timesots = 3 the calls pass "1", "2" and "3", stored at
            // indexes 0, 1 and 2.
            for (int i = 0; i < timesots; i++)
            {
                m_msOhStatisticID.Add(CreateObjectIDFor(MsOhStatisticIDString, (i + 1).ToString()));
            }
            m_msOhInjectionID = CreateObjectIDFor(MsOhInjectionIDString);
            m_epmsStatisticG826IsmNearID = CreateObjectIDFor(EpmsStatisticG829IsmNearIDString);
            m_epmsStatisticM2101IsmNearID = CreateObjectIDFor(EpmsStatisticM2101IsmNearIDString);
            m_epmsStatisticG826IsmFarID = CreateObjectIDFor(EpmsStatisticG829IsmFarIDString);
            m_epmsStatisticM2101IsmFarID = CreateObjectIDFor(EpmsStatisticM2101IsmFarIDString);

            // One primitive factory of each kind is shared by every formatter registered below.
            DatabaseTypes.IPrimitiveBinaryFormatterFactory pPrimBinFact = new DatabaseTypes.PrimitiveBinaryFormatterFactory();
            DatabaseTypes.IPrimitiveTextFormatterFactory pPrimTextFact = new DatabaseTypes.PrimitiveTextFormatterFactory();

            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_msStatisticID,
                new DatabaseTypes.DbObjectFormatterPair(new DbMsStatisticRxBinaryFormatter(pPrimBinFact, m_msStatisticID),
                new DbMsStatisticRxTextFormatter(pPrimTextFact))));
            // Registers each timeslot ID with its own formatter pair, reading the list filled
            // above. The list must therefore be complete before this loop runs.
            for (int i = 0; i < timesots; i++)
            {
                RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_msOhStatisticID[i],
                    new DatabaseTypes.DbObjectFormatterPair(new DbMsOhStatisticRxBinaryFormatter(pPrimBinFact, m_msOhStatisticID[i]),
                    new DbMsOhStatisticRxTextFormatter(pPrimTextFact))));
            }
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_msOhInjectionID,
                new DatabaseTypes.DbObjectFormatterPair(new DbMsOhInjectionRxBinaryFormatter(pPrimBinFact, m_msOhInjectionID),
                new DbMsOhInjectionRxTextFormatter(pPrimTextFact))));
            // The EPMS objects share the framework's EPMS formatter types, and only the ID differs
            // between the four.
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticG826IsmNearID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticG826IsmNearID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticM2101IsmNearID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticM2101IsmNearID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticG826IsmFarID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticG826IsmFarID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            RegisterObjectAttributes(new Framework.Database.DbObjectAttributes(m_epmsStatisticM2101IsmFarID,
                new DatabaseTypes.DbObjectFormatterPair(new Framework.Database.DbEpmsStatisticRxBinaryFormatter(pPrimBinFact, m_epmsStatisticM2101IsmFarID),
                new Framework.Database.DbEpmsStatisticRxTextFormatter(pPrimTextFact))));
            // The statistic and the four EPMS objects are statistics that are saved, loaded and
            // reported.
            SetObjectCategory(m_msStatisticID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            // The overhead injection has the Inject type. It is excluded from save and load but
            // still reported.
            SetObjectCategory(m_msOhInjectionID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Inject,
                Framework.Database.SaveAndLoadCapability.Exclude,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticG826IsmNearID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2101IsmNearID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticG826IsmFarID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2101IsmFarID,
                new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                Framework.Database.SaveAndLoadCapability.Include,
                Framework.Database.ReportingCapability.Include));

            // Per-timeslot categories are set last, using the same Result, Load and reporting
            // settings as the other statistics.
            for (int i = 0; i < timesots; i++)
            {
                SetObjectCategory(m_msOhStatisticID[i],
                    new Framework.Database.ObjectCategoryContainer(Framework.Database.DbObjectType.Stats,
                    Framework.Database.SaveAndLoadCapability.Include,
                    Framework.Database.ReportingCapability.Include));
            }
            // The commander fetched at the start is used only here. It is paired with the overhead
            // injection ID, so the control and the registered injection object share one ID.
            DbMsOhInjectionRxCtrl pCtrlMsOhInjection = new DbMsOhInjectionRxCtrl(dbCommander, m_msOhInjectionID);
            // Only the proxy is kept, and MsOhInjectionOperation returns it.
            m_ctrlMsOhInjection = CreateProxy<TFSonetSdhTypes.IDbMsOhInjectionRxCtrl>(pCtrlMsOhInjection);
        }

        #region IBrowser Members

        /// <summary>
        /// Each IBrowser property hands out the ID built in the constructor for the field of
        /// matching name.
        /// </summary>
        public DatabaseTypes.IDbObjectID MsStatisticID
        {
            get { return m_msStatisticID; }
        }

        /// <summary>
        /// Returns the stored list itself as IList, not a copy. Its count equals the timesots value
        /// given to the constructor.
        /// </summary>
        public System.Collections.Generic.IList<DatabaseTypes.IDbObjectID> MsOhStatisticID
        {
            get { return m_msOhStatisticID; }
        }

        public DatabaseTypes.IDbObjectID MsOhInjectionID
        {
            get { return m_msOhInjectionID; }
        }

        public DatabaseTypes.IDbObjectID EpmsStatisticG829IsmNearID
        {
            get { return m_epmsStatisticG826IsmNearID; }
        }

        public DatabaseTypes.IDbObjectID EpmsStatisticM2101IsmNearID
        {
            get { return m_epmsStatisticM2101IsmNearID; }
        }

        public DatabaseTypes.IDbObjectID EpmsStatisticG829IsmFarID
        {
            get { return m_epmsStatisticG826IsmFarID; }
        }

        public DatabaseTypes.IDbObjectID EpmsStatisticM2101IsmFarID
        {
            get { return m_epmsStatisticM2101IsmFarID; }
        }

        #endregion

        #region ITAMsRx Members

        public TFSonetSdhTypes.IDbMsOhInjectionRxCtrl MsOhInjectionOperation
        {
            get { return m_ctrlMsOhInjection; }
        }

        #endregion
    }

}
