/*
 * Sets up a receive-direction test application with eight database objects: a path statistic, an
 * overhead statistic, an injection, a pointer-adjustment statistic and four EPMS statistics. The
 * constructor creates every ID from its string, registers one formatter pair per ID, sets each
 * object's category, and builds a proxied control object for the injection only. The other seven
 * objects have no control object, so callers reach them only through their ID properties.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class TATu3Rx : TestApplication, ITATu3Rx
    {
        /// <summary>
        /// Each string is passed once to CreateObjectIDFor, and the resulting ID is kept in the
        /// matching readonly field.
        /// </summary>
        private const string StatisticIDString              = "Statistic";
        private const string OhStatisticIDString            = "OhStatistic";
        private const string InjectionIDString              = "Injection";
        private const string PtrAdjStatisticIDString        = "PtrAdjStatistic";

        /// <summary>
        /// The four EPMS strings share their first ¶-separated part and differ in the second and
        /// third. Each is passed separately to CreateObjectIDFor, so the four results go into four
        /// separate fields even though all four use the same formatter types.
        /// </summary>
        private const string EpmsStatisticG828IsmNearIDString       = "EpmsStatistic¶G828Ism¶near";
        private const string EpmsStatisticM2101IsmNearIDString      = "EpmsStatistic¶M2101Ism¶near";
        private const string EpmsStatisticG828IsmFarIDString        = "EpmsStatistic¶G828Ism¶far";
        private const string EpmsStatisticM2101IsmFarIDString       = "EpmsStatistic¶M2101Ism¶far";
        
        /// <summary>
        /// Passed to the base constructor together with the Rx direction.
        /// </summary>
        public static string Name = "TA_SdhTu3Rx";
        
        private readonly IDbObjectID                m_statisticID;
        private readonly IDbObjectID                m_ohStatisticID;
        private readonly IDbObjectID                m_injectionID;
        private readonly IDbObjectID                m_ptrAdjStatisticID;
        private readonly IDbObjectID                m_epmsStatisticG828IsmNearID;
        private readonly IDbObjectID                m_epmsStatisticM2101IsmNearID;
        private readonly IDbObjectID                m_epmsStatisticG828IsmFarID;
        private readonly IDbObjectID                m_epmsStatisticM2101IsmFarID;
        private readonly IDbBasePathInjectionRxCtrl m_ctrlInjection;
              
        /// <summary>
        /// All IDs are created before any formatter or control object, because each of those takes
        /// an ID argument. Every readonly field must be assigned in this constructor.
        /// </summary>
        public TATu3Rx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
        {
            // Used only by the injection control object, the one control object this class builds.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            m_statisticID            = CreateObjectIDFor(StatisticIDString);
            m_ohStatisticID          = CreateObjectIDFor(OhStatisticIDString);
            m_injectionID            = CreateObjectIDFor(InjectionIDString);
            m_ptrAdjStatisticID      = CreateObjectIDFor(PtrAdjStatisticIDString);
            m_epmsStatisticG828IsmNearID        = CreateObjectIDFor(EpmsStatisticG828IsmNearIDString);
            m_epmsStatisticM2101IsmNearID       = CreateObjectIDFor(EpmsStatisticM2101IsmNearIDString);
            m_epmsStatisticG828IsmFarID         = CreateObjectIDFor(EpmsStatisticG828IsmFarIDString);
            m_epmsStatisticM2101IsmFarID        = CreateObjectIDFor(EpmsStatisticM2101IsmFarIDString);
            
            // One factory of each kind serves all eight formatter pairs. Only the binary formatter
            // is given the object's ID.
            IPrimitiveBinaryFormatterFactory baf = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory   taf = new PrimitiveTextFormatterFactory();
            RegisterObjectAttributes(new DbObjectAttributes(m_statisticID,
                        new DbObjectFormatterPair(new DbBasePathStatisticRxBinaryFormatter(baf, m_statisticID),
                                                  new DbBasePathStatisticRxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_ohStatisticID,
                        new DbObjectFormatterPair(new DbBasePathOhStatisticRxBinaryFormatter(baf, m_ohStatisticID),
                                                  new DbBasePathOhStatisticRxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_injectionID,
                        new DbObjectFormatterPair(new DbBasePathInjectionRxBinaryFormatter(baf, m_injectionID),
                                                  new DbBasePathInjectionRxTextFormatter(taf))));
            // The pointer-adjustment statistic uses the Ptr formatter types rather than the
            // BasePath ones used by the three registrations above.
            RegisterObjectAttributes(new DbObjectAttributes(m_ptrAdjStatisticID,
                        new DbObjectFormatterPair(new DbPtrStatisticRxBinaryFormatter(baf, m_ptrAdjStatisticID),
                                                  new DbPtrStatisticRxTextFormatter(taf))));
                                                  
            // The four EPMS registrations are identical except for the ID handed to the binary
            // formatter. Adding a fifth would need its own string, field, ID creation,
            // registration, category and property.
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG828IsmNearID,
                        new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(baf, m_epmsStatisticG828IsmNearID),
                                                  new DbEpmsStatisticRxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2101IsmNearID,
                        new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(baf, m_epmsStatisticM2101IsmNearID),
                                                  new DbEpmsStatisticRxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG828IsmFarID,
                        new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(baf, m_epmsStatisticG828IsmFarID),
                                                  new DbEpmsStatisticRxTextFormatter(taf))));
            RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticM2101IsmFarID,
                        new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(baf, m_epmsStatisticM2101IsmFarID),
                                                  new DbEpmsStatisticRxTextFormatter(taf))));
            
            // Every statistic object is a Stats object included in save and load. Reporting is
            // included for all of them except the overhead and pointer-adjustment statistics.
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_ohStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Exclude));
            // The injection is the only Config object here. Like the injection objects in the TCM
            // applications, it is excluded from save and load but included in reporting.
            SetObjectCategory(m_injectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            SetObjectCategory(m_ptrAdjStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Exclude));
            SetObjectCategory(m_epmsStatisticG828IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2101IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticG828IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_epmsStatisticM2101IsmFarID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            
            // Built from the shared commander and the injection ID, then stored only as the proxy
            // CreateProxy returns.
            DbBasePathInjectionRxCtrl    ctrlInjection        = new DbBasePathInjectionRxCtrl(dbCommander, m_injectionID);
            m_ctrlInjection          = CreateProxy<IDbBasePathInjectionRxCtrl>(ctrlInjection);
        }

        /// <summary>
        /// These getters return IDs fixed at construction. Because the fields are readonly, the
        /// values never change for the life of the instance.
        /// </summary>
        public IDbObjectID              StatisticID                     { get { return m_statisticID; } }
        public IDbObjectID              OhStatisticID                   { get { return m_ohStatisticID; } }
        public IDbObjectID              InjectionID                     { get { return m_injectionID; } }
        public IDbObjectID              PtrAdjStatisticID               { get { return m_ptrAdjStatisticID; } }
        public IDbObjectID              EpmsStatisticG828IsmNearID      { get { return m_epmsStatisticG828IsmNearID; } }
        public IDbObjectID              EpmsStatisticM2101IsmNearID     { get { return m_epmsStatisticM2101IsmNearID; } }
        public IDbObjectID              EpmsStatisticG828IsmFarID       { get { return m_epmsStatisticG828IsmFarID; } }
        public IDbObjectID              EpmsStatisticM2101IsmFarID      { get { return m_epmsStatisticM2101IsmFarID; } }
        /// <summary>
        /// Returns the proxy rather than the concrete control object.
        /// </summary>
        public IDbBasePathInjectionRxCtrl             InjectionOperation              { get { return m_ctrlInjection; } }
    }
}
