/*
 * A receive-direction test application that defines eight database objects. Seven are statistics:
 * a general one, an overhead one, a pointer-adjustment one and four EPMS ones. The eighth is an
 * injection configuration. The constructor handles all eight in the same order: it creates IDs
 * from fixed strings, registers a binary and text formatter pair for each, and assigns each a
 * category. Only the injection object gets a controller, wrapped in a proxy. The statistics have
 * no controller here and are exposed only through their ID accessors.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.DatabaseAccess;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    // ========================================================================================================================
    // 
    //  Class TAHoRx
    // 
    // ------------------------------------------------------------------------------------------------------------------------

    public class TAHoRx : TestApplication, ITAHoRx, IBrowser
    {
        // ====================================================================================================================
        //  Object-ID Strings used in attributes-file
        // --------------------------------------------------------------------------------------------------------------------
        public static string Name                           = @"TA_SdhHpRx";

        /// <summary>
        /// CreateObjectIDFor turns each of these strings into an object ID, so changing a literal
        /// changes the ID that every later step uses for that object.
        /// </summary>
        private const string StatisticIDString              = @"Statistic";
        private const string OhStatisticIDString            = @"OhStatistic";
        private const string InjectionIDString              = @"Injection";
        private const string PtrAdjStatisticIDString        = @"PtrAdjStatistic";
        /// <summary>
        /// The four EPMS strings share the EpmsStatistic part and differ only in the
        /// G828Ism/M2101Ism part and the near/far part, joined by the ¶ character. Any change to a
        /// single character gives a different ID.
        /// </summary>
        private const string EpmsStatisticG828IsmNearIDString        = @"EpmsStatistic¶G828Ism¶near";
        private const string EpmsStatisticM2101IsmNearIDString       = @"EpmsStatistic¶M2101Ism¶near";
        private const string EpmsStatisticG828IsmFarIDString         = @"EpmsStatistic¶G828Ism¶far";
        private const string EpmsStatisticM2101IsmFarIDString        = @"EpmsStatistic¶M2101Ism¶far";


        // ====================================================================================================================
        //  Object IDs
        // --------------------------------------------------------------------------------------------------------------------
        private readonly IDbObjectID        m_statisticID;
        /// <summary>
        /// All IDs are readonly and are assigned exactly once, in the constructor, before the
        /// formatter registration that refers to them.
        /// </summary>
        private readonly IDbObjectID        m_ohStatisticID;
        private readonly IDbObjectID        m_injectionID;
        private readonly IDbObjectID        m_ptrAdjStatisticID;
        /// <summary>
        /// The four EPMS IDs are kept separate even though their objects share one formatter type.
        /// The ID is the only thing that tells them apart.
        /// </summary>
        private readonly IDbObjectID        m_epmsStatisticG828IsmNearID;
        private readonly IDbObjectID        m_epmsStatisticM2101IsmNearID;
        private readonly IDbObjectID        m_epmsStatisticG828IsmFarID;
        private readonly IDbObjectID        m_epmsStatisticM2101IsmFarID;

        // ====================================================================================================================
        //  Proxies
        // --------------------------------------------------------------------------------------------------------------------
        private readonly IDbBasePathInjectionRxCtrl     m_ctrlInjection;


        // ====================================================================================================================
        //  Constructor
        // --------------------------------------------------------------------------------------------------------------------
        public TAHoRx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
        {
            // WorkContext is ready because the base constructor has run. The commander is needed
            // only for the injection controller created at the end of this constructor.
            IDbCommander    dbCommander                 = WorkContext.Services.GetService<IDbCommander>();

            // ----------------------- object id generation --------------------
            m_statisticID        = CreateObjectIDFor(StatisticIDString);
            // Each ID must exist before its formatter pair and category are set, because both
            // steps are keyed by the ID.
            m_ohStatisticID      = CreateObjectIDFor(OhStatisticIDString);
            m_injectionID        = CreateObjectIDFor(InjectionIDString);
            m_ptrAdjStatisticID  = CreateObjectIDFor(PtrAdjStatisticIDString);
            m_epmsStatisticG828IsmNearID    =   CreateObjectIDFor(EpmsStatisticG828IsmNearIDString);
            m_epmsStatisticM2101IsmNearID   =   CreateObjectIDFor(EpmsStatisticM2101IsmNearIDString);
            m_epmsStatisticG828IsmFarID     =   CreateObjectIDFor(EpmsStatisticG828IsmFarIDString);
            m_epmsStatisticM2101IsmFarID    =   CreateObjectIDFor(EpmsStatisticM2101IsmFarIDString);

            // ----------------------- formatter creation --------------------
            IPrimitiveBinaryFormatterFactory    primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            // One binary factory and one text factory serve all eight formatter pairs in this
            // constructor.
            IPrimitiveTextFormatterFactory      primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            // Each registration follows the same pattern. The binary formatter is built with the
            // object's own ID, the text formatter only with the factory, and the pair is stored
            // under that ID.
            RegisterObjectAttributes(new DbObjectAttributes(m_statisticID, new DbObjectFormatterPair(new DbBasePathStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_statisticID), new DbBasePathStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            // The overhead statistic has its own formatter types, separate from the general
            // statistic above.
            RegisterObjectAttributes(new DbObjectAttributes(m_ohStatisticID, new DbObjectFormatterPair(new DbBasePathOhStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_ohStatisticID), new DbBasePathOhStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            // The injection object is the only one here that also gets a controller. Its formatter
            // pair must be registered like the others.
            RegisterObjectAttributes(new DbObjectAttributes(m_injectionID, new DbObjectFormatterPair(new DbBasePathInjectionRxBinaryFormatter(primitiveBinaryFormatterFactory, m_injectionID), new DbBasePathInjectionRxTextFormatter(primitiveTextFormatterFactory))));

            // The pointer-adjustment statistic uses the DbPtrStatisticRx formatters rather than
            // the base-path ones.
            RegisterObjectAttributes(new DbObjectAttributes(m_ptrAdjStatisticID, new DbObjectFormatterPair(new DbPtrStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_ptrAdjStatisticID), new DbPtrStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            // All four EPMS registrations build new instances of the same two formatter types.
            // Only the ID passed to the binary formatter and to DbObjectAttributes differs between
            // them.
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG828IsmNearID,  new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG828IsmNearID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2101IsmNearID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2101IsmNearID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG828IsmFarID,   new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticG828IsmFarID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2101IsmFarID,  new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(primitiveBinaryFormatterFactory, m_epmsStatisticM2101IsmFarID), new DbEpmsStatisticRxTextFormatter(primitiveTextFormatterFactory))));

            // Statistics support save and load, and all of them are reported.
            SetObjectCategory(m_statisticID,        new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            // The overhead statistic gets the same Stats category as the general statistic: it is
            // saved, loaded and reported.
            SetObjectCategory(m_ohStatisticID,      new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            // The injection object is the exception in this list. It is Config and not Stats,
            // excluded from save/load but still included in reporting.
            SetObjectCategory(m_injectionID,        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            // The pointer-adjustment statistic is handled like the other statistics for save/load
            // and reporting.
            SetObjectCategory(m_ptrAdjStatisticID,  new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            // All four EPMS statistics get identical categories, so near and far, G828 and M2101
            // objects are all saved, loaded and reported.
            SetObjectCategory(m_epmsStatisticG828IsmNearID,     new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));            
            SetObjectCategory(m_epmsStatisticM2101IsmNearID,    new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));            
            SetObjectCategory(m_epmsStatisticG828IsmFarID,      new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));            
            SetObjectCategory(m_epmsStatisticM2101IsmFarID,     new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));            

            // ----------------------- factory creation --------------------
            IDbBasePathInjectionRxCtrl      ctrlInjection               = new DbBasePathInjectionRxCtrl(dbCommander, m_injectionID);

            // ----------------------- proxy creation --------------------
            m_ctrlInjection     = CreateProxy<IDbBasePathInjectionRxCtrl>(ctrlInjection);
        }

        // Accessors ------------------------------- TAHoRx ------------------------------------
        public IDbObjectID  StatisticID                 { get { return m_statisticID; } }
        /// <summary>
        /// The accessors return the readonly IDs unchanged. Callers that read or address these
        /// statistics must use these IDs, since no controller exists for them here.
        /// </summary>
        public IDbObjectID  OhStatisticID               { get { return m_ohStatisticID; } }
        public IDbObjectID  InjectionID                 { get { return m_injectionID; } }
        public IDbObjectID  PtrAdjStatisticID           { get { return m_ptrAdjStatisticID; } }
        /// <summary>
        /// The four EPMS accessors map one-to-one onto the four EPMS IDs. Swapping near and far or
        /// G828 and M2101 here would point callers at the wrong object.
        /// </summary>
        public IDbObjectID  EpmsStatisticG828IsmNearID  { get { return m_epmsStatisticG828IsmNearID; } }
        public IDbObjectID  EpmsStatisticM2101IsmNearID { get { return m_epmsStatisticM2101IsmNearID; } }
        public IDbObjectID  EpmsStatisticG828IsmFarID   { get { return m_epmsStatisticG828IsmFarID; } }
        public IDbObjectID  EpmsStatisticM2101IsmFarID  { get { return m_epmsStatisticM2101IsmFarID; } }
        // ITAHoRx
        public IDbBasePathInjectionRxCtrl   InjectionOperation      { get { return m_ctrlInjection; } }
    }
}
