/*
 * Sets up the E1 receiver test application and fixes everything it exposes inside the constructor.
 * The constructor picks the main or auxiliary name and derives eight database object IDs from
 * fixed strings. It gives each ID a binary and text formatter pair and assigns each a category for
 * saving, loading and reporting. It then builds the configuration and injection controllers on the
 * IDbCommander service and wraps them with CreateProxy. All fields are readonly, so these objects
 * are set once per instance, and getter-only properties hand out the IDs and the two proxied
 * controllers.
 */
#region Using Directives

using System;

using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.CapabilitiesManagerTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Implements the behaviors of E1 Receiver (Input) Test Application.
    /// </summary>
    public class TAE1Rx :
        TestApplication, ITAE1Rx
    {
        /// <summary>
        /// The base constructor receives MainName when rxApplicationType is RxApplicationType.Main
        /// and AuxiliaryName for any other value, so the main and auxiliary receivers are set up
        /// under different names, for example "TA_E1OhRx_1" for Main.
        /// </summary>
        public static string MainName = "TA_E1OhRx_1";
        public static string AuxiliaryName = "TA_E1OhRx_2";

        #region Member Definitions

        /// <summary>
        /// Each string is passed to CreateObjectIDFor in the constructor to produce the matching ID
        /// field below, one string per field.
        /// </summary>
        private const string ConfigurationIDString = "Configuration";
        private const string InjectionIDString = "Injection";
        private const string StatisticIDString = "Statistic";
        /// <summary>
        /// The string and the formatter types registered for this ID name both T1 and E1, while the
        /// field and property names say E1 only.
        /// </summary>
        private const string FractionalE1StatisticIDString = "FractionalT1E1Stat";

        /// <summary>
        /// The four EPMS IDs all get the same formatter types and the same category, so these
        /// strings are the only thing that tells their registrations apart.
        /// </summary>
        private const string EpmsStatisticG826IsmNearIDString = "EpmsStatistic¶G826Ism¶near";
        private const string EpmsStatisticM2100IsmNearIDString = "EpmsStatistic¶M2100Ism¶near";
        private const string EpmsStatisticG826IsmFarIDString = "EpmsStatistic¶G826Ism¶far";
        private const string EpmsStatisticM2100IsmFarIDString = "EpmsStatistic¶M2100Ism¶far";

        // Object IDs
        private readonly IDbObjectID m_configurationID;
        /// <summary>
        /// Readonly, so each ID is fixed once the constructor assigns it, and the matching property
        /// returns this same reference.
        /// </summary>
        private readonly IDbObjectID m_injectionID;
        private readonly IDbObjectID m_statisticID;
        private readonly IDbObjectID m_fractionalE1StatisticID;

        private readonly IDbObjectID m_epmsStatisticG826IsmNearID;
        private readonly IDbObjectID m_epmsStatisticM2100IsmNearID;
        private readonly IDbObjectID m_epmsStatisticG826IsmFarID;
        private readonly IDbObjectID m_epmsStatisticM2100IsmFarID;

        // Control objects
        private readonly IDbE1ConfigurationRxCtrl m_ctrlConfiguration;
        /// <summary>
        /// Like the configuration field above, this holds the object returned by CreateProxy, not
        /// the concrete controller built in the constructor.
        /// </summary>
        private readonly IDbE1InjectionRxCtrl m_ctrlInjection;

        #endregion

        /// <summary>
        /// Constructor with instrument selection.
        /// </summary>
        /// <param name="workContext">The (Kernos) work context. Work context is used for invoking the services.</param>
        /// <param name="testAppContext">The ID of the test application context.</param>
        /// <param name="rxApplicationType">Selects the main or the auxiliary receiver application.</param>
        public TAE1Rx(IWorkContext workContext, IDbObjectID testAppContext, RxApplicationType rxApplicationType)
            : base(workContext, testAppContext, rxApplicationType == RxApplicationType.Main ? MainName : AuxiliaryName, TransmissionDirection.Rx)
        {
            // Query databaseManager service
            IDbCommander dbCommander;

            // The commander is fetched first because both controllers at the end of the
            // constructor are built on it; it is kept only as a local, not as a field.
            dbCommander = workContext.Services.GetService<IDbCommander>(); ;

            // Create the object IDs
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            // The IDs are assigned before any registration because every later step takes them as
            // an argument.
            m_injectionID = CreateObjectIDFor(InjectionIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_fractionalE1StatisticID = CreateObjectIDFor(FractionalE1StatisticIDString);

            m_epmsStatisticG826IsmNearID = CreateObjectIDFor(EpmsStatisticG826IsmNearIDString);
            m_epmsStatisticM2100IsmNearID = CreateObjectIDFor(EpmsStatisticM2100IsmNearIDString);
            m_epmsStatisticG826IsmFarID = CreateObjectIDFor(EpmsStatisticG826IsmFarIDString);
            m_epmsStatisticM2100IsmFarID = CreateObjectIDFor(EpmsStatisticM2100IsmFarIDString);

            // Create the factories
            IPrimitiveBinaryFormatterFactory binaryFormattingStrategyFactory = new PrimitiveBinaryFormatterFactory();
            // One instance of each factory is shared by every formatter registered below; binary
            // formatters also receive their object ID, while text formatters get only the factory.
            IPrimitiveTextFormatterFactory textFormattingStrategyFactory1 = new PrimitiveTextFormatterFactory();

            // Each registration pairs an ID with a binary and a text formatter of matching type.
            // The same ID is passed both to DbObjectAttributes and to the binary formatter, so the
            // two must stay in step if the ID changes.
            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_configurationID,
                    new DbObjectFormatterPair(
                        new DbE1ConfigurationRxBinaryFormatter(
                            binaryFormattingStrategyFactory, m_configurationID),
                        new DbE1ConfigurationRxTextFormatter(textFormattingStrategyFactory1))));

            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_injectionID,
                    new DbObjectFormatterPair(
                        new DbE1InjectionRxBinaryFormatter(
                            binaryFormattingStrategyFactory, m_injectionID),
                        new DbE1InjectionRxTextFormatter(textFormattingStrategyFactory1))));

            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_statisticID,
                    new DbObjectFormatterPair(
                        new DbE1StatisticRxBinaryFormatter(
                            binaryFormattingStrategyFactory, m_statisticID),
                        new DbE1StatisticRxTextFormatter(textFormattingStrategyFactory1))));

            // Unlike the other receiver objects, this one uses the FractionalT1E1 formatter types
            // rather than E1-Rx-specific ones.
            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_fractionalE1StatisticID,
                    new DbObjectFormatterPair(
                        new DbFractionalT1E1StatisticBinaryFormatter(
                            binaryFormattingStrategyFactory,
                            m_fractionalE1StatisticID),
                        new DbFractionalT1E1StatisticTextFormatter(textFormattingStrategyFactory1))));

        #region EPMS
            // All four EPMS registrations use DbEpmsStatisticRx formatters; they differ only in
            // the ID given to the attributes and to the binary formatter.
            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_epmsStatisticG826IsmNearID,
                    new DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(
                            binaryFormattingStrategyFactory,
                            m_epmsStatisticG826IsmNearID),
                        new DbEpmsStatisticRxTextFormatter(textFormattingStrategyFactory1))));

            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_epmsStatisticM2100IsmNearID,
                    new DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(
                            binaryFormattingStrategyFactory,
                            m_epmsStatisticM2100IsmNearID),
                        new DbEpmsStatisticRxTextFormatter(textFormattingStrategyFactory1))));

            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_epmsStatisticG826IsmFarID,
                    new DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(
                            binaryFormattingStrategyFactory,
                            m_epmsStatisticG826IsmFarID),
                        new DbEpmsStatisticRxTextFormatter(textFormattingStrategyFactory1))));

            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_epmsStatisticM2100IsmFarID,
                    new DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(
                            binaryFormattingStrategyFactory, 
                            m_epmsStatisticM2100IsmFarID),
                        new DbEpmsStatisticRxTextFormatter(textFormattingStrategyFactory1))));
        #endregion EPMS

            // Configuration and injection are saved/loaded and reported.
            SetObjectCategory(
                m_configurationID,
                new ObjectCategoryContainer(
                    DbObjectType.Config,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Include));

            // Injection gets DbObjectType.Inject but the same save/load and reporting settings as
            // configuration.
            SetObjectCategory(
                m_injectionID,
                new ObjectCategoryContainer(
                    DbObjectType.Inject,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Include));

            // The statistics are not saved or loaded; the plain statistic and the four EPMS statistics are reported. Only the
            // fractional statistic is left out of the report.
            SetObjectCategory(
                m_statisticID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Include));

            SetObjectCategory(
                m_fractionalE1StatisticID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));

            // Each EPMS statistic gets the same category as the plain statistic: Stats, excluded
            // from save/load, included in reporting.
            SetObjectCategory(
                m_epmsStatisticG826IsmNearID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Include));

            SetObjectCategory(
                m_epmsStatisticM2100IsmNearID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Include));

            SetObjectCategory(
                m_epmsStatisticG826IsmFarID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Include));

            SetObjectCategory(
                m_epmsStatisticM2100IsmFarID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Include));

            // Create the operations
            DbE1ConfigurationRxCtrl tmpCtrlConfiguration =
                new DbE1ConfigurationRxCtrl(dbCommander, m_configurationID);

            // CreateProxy receives the concrete controller, and the interface-typed result is what
            // gets stored; this class keeps no other reference to the concrete instance.
            m_ctrlConfiguration =
                CreateProxy<IDbE1ConfigurationRxCtrl>(tmpCtrlConfiguration);

            // Only configuration and injection get controllers here; the statistic IDs are
            // registered and categorised but have no operations object.
            DbE1InjectionRxCtrl tmpCtrlInjection =
                new DbE1InjectionRxCtrl(dbCommander, m_injectionID);

            m_ctrlInjection =
                CreateProxy<IDbE1InjectionRxCtrl>(tmpCtrlInjection);
        }

        #region Public Properties

        /// <summary>
        /// Returns the ID assigned in the constructor, so repeated reads yield the same reference.
        /// </summary>
        public IDbObjectID ConfigurationID
        {
            get
            {
                return m_configurationID;
            }
        }

        public IDbObjectID InjectionID
        {
            get
            {
                return m_injectionID;
            }
        }

        public IDbObjectID StatisticID
        {
            get
            {
                return m_statisticID;
            }
        }

        public IDbObjectID FractionalE1StatisticID
        {
            get
            {
                return m_fractionalE1StatisticID;
            }
        }

        #region EPMS G826 IsmNearID
        /// <summary>
        /// Returns the ID built from EpmsStatisticG826IsmNearIDString.
        /// </summary>
        public IDbObjectID EpmsStatisticG826IsmNearID
        {
            get
            {
                return m_epmsStatisticG826IsmNearID;
            }
        }
        #endregion EPMS G826 IsmNearID
        /// <summary>
        /// Returns the ID built from EpmsStatisticM2100IsmNearIDString.
        /// </summary>
        public IDbObjectID EpmsStatisticM2100IsmNearID
        {
            get
            {
                return m_epmsStatisticM2100IsmNearID;
            }
        }
        #region EPMS G826 IsmFarID
        /// <summary>
        /// Returns the ID built from EpmsStatisticG826IsmFarIDString.
        /// </summary>
        public IDbObjectID EpmsStatisticG826IsmFarID
        {
            get
            {
                return m_epmsStatisticG826IsmFarID;
            }
        }
        #endregion EPMS G826 IsmFarID
        /// <summary>
        /// Returns the ID built from EpmsStatisticM2100IsmFarIDString.
        /// </summary>
        public IDbObjectID EpmsStatisticM2100IsmFarID
        {
            get
            {
                return m_epmsStatisticM2100IsmFarID;
            }
        }

        /// <summary>
        /// Returns the proxy produced by CreateProxy, not the DbE1ConfigurationRxCtrl built in the
        /// constructor.
        /// </summary>
        public IDbE1ConfigurationRxCtrl ConfigurationOperation
        {
            get
            {
                return m_ctrlConfiguration;
            }
        }

        /// <summary>
        /// Returns the proxied injection controller; it is the same object on every read because it
        /// is set once in the constructor.
        /// </summary>
        public IDbE1InjectionRxCtrl InjectionOperation
        {
            get
            {
                return m_ctrlInjection;
            }
        }

        #endregion
    }
}
