/*
 * Builds a receive-direction test application that declares six database objects: one
 * configuration, one statistic and four EPMS statistics. The constructor first derives an ID for
 * each name, then registers a binary and text formatter pair under each ID, then gives each ID a
 * category. Configuration is categorized as Config and the five statistic objects as Stats; all
 * six are excluded from save and load and included in reporting. Only the configuration gets a
 * controller, wrapped in a proxy, so the statistics are exposed to callers purely as IDs. All IDs
 * and the proxy are readonly fields, fixed by the end of the constructor.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// TransmissionDirection.Rx and the static Name are handed to the base constructor, which runs
    /// before the body below.
    /// </summary>
    public class TAE4Rx : TestApplication, ITAE4Rx
    {

        public TAE4Rx(
            Ralsanex.Kernos.Framework.Core.IWorkContext workContext,
            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID testAppContext
            )
            : base(workContext, testAppContext, TAE4Rx.Name, TransmissionDirection.Rx)
        {
            // The commander is fetched once from the work context's services. Here it feeds only
            // the configuration controller, since no statistic object gets a controller.
            IDbCommander cmdr = base.WorkContext.Services.GetService<IDbCommander>();
            #region Initialize Database ID

            // All six IDs are created first because every registration and the controller take an
            // ID when constructed. The readonly fields can be assigned only in this constructor.
            m_configurationID = this.CreateObjectIDFor(ConfigurationIDString);
            m_statisticID = this.CreateObjectIDFor(StatisticIDString);

            // The four EPMS names share the EpmsStatistic prefix and differ only in their
            // remaining ¶-separated parts, so each call is given a different name.
            m_epmsStatisticG826IsmNearID = this.CreateObjectIDFor(EpmsStatisticG826IsmNearIDString);
            m_epmsStatisticM2100IsmNearID = this.CreateObjectIDFor(EpmsStatisticM2100IsmNearIDString);
            m_epmsStatisticG826IsmFarID = this.CreateObjectIDFor(EpmsStatisticG826IsmFarIDString);
            m_epmsStatisticM2100IsmFarID = this.CreateObjectIDFor(EpmsStatisticM2100IsmFarIDString);

           
            #endregion

            #region Initialize Cache Independent Objects

            // One factory pair serves all six formatter pairs. Only the binary formatters also
            // receive an ID.
            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatterFactory binary_formatter_factory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory();
            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatterFactory text_formatter_factory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveTextFormatterFactory();

            #region Register DbObjectAttributes

            this.RegisterObjectAttributes
            (
            new DbObjectAttributes
                (
                m_configurationID,
                new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                    new DbE4ConfigurationRxBinaryFormatter(binary_formatter_factory, m_configurationID),
                    new DbE4ConfigurationRxTextFormatter(text_formatter_factory)
                    )
                )
            );
            // The plain statistic has its own E4 statistic receive formatter classes, unlike the
            // four EPMS objects registered next.
            this.RegisterObjectAttributes
            (
            new DbObjectAttributes
                (
                m_statisticID,
                new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                    new DbE4StatisticRxBinaryFormatter(binary_formatter_factory, m_statisticID),
                    new DbE4StatisticRxTextFormatter(text_formatter_factory)
                    )
                )
            );

            // All four EPMS registrations use the same DbEpmsStatisticRx formatter classes. The ID
            // passed to the binary formatter is the only difference between them, and the text
            // formatter is built the same way for all four.
            this.RegisterObjectAttributes
                (
                    new DbObjectAttributes
                   (
                   m_epmsStatisticG826IsmNearID,
                    new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(binary_formatter_factory, m_epmsStatisticG826IsmNearID),
                        new DbEpmsStatisticRxTextFormatter(text_formatter_factory)
                        )
                   )
                );
            this.RegisterObjectAttributes
                (
                    new DbObjectAttributes
                   (
                   m_epmsStatisticM2100IsmNearID,
                    new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(binary_formatter_factory, m_epmsStatisticM2100IsmNearID),
                        new DbEpmsStatisticRxTextFormatter(text_formatter_factory)
                        )
                   )
                );

            this.RegisterObjectAttributes
                (
                    new DbObjectAttributes
                   (
                   m_epmsStatisticG826IsmFarID,
                    new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(binary_formatter_factory, m_epmsStatisticG826IsmFarID),
                        new DbEpmsStatisticRxTextFormatter(text_formatter_factory)
                        )
                   )
                );
            this.RegisterObjectAttributes
                (
                    new DbObjectAttributes
                   (
                   m_epmsStatisticM2100IsmFarID,
                    new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                        new DbEpmsStatisticRxBinaryFormatter(binary_formatter_factory, m_epmsStatisticM2100IsmFarID),
                        new DbEpmsStatisticRxTextFormatter(text_formatter_factory)
                        )
                   )
                );


            #endregion // End of Register DbObjectAttributes

            #region Set ObjectCategories
            // Configuration is the only object here given DbObjectType.Config.
            this.SetObjectCategory
             (
             m_configurationID,
             new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            // The statistic and the four EPMS objects are categorized as Stats. Their save/load
            // and reporting settings match the configuration's.
            this.SetObjectCategory
             (
             m_statisticID,
             new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            this.SetObjectCategory
             (
             m_epmsStatisticG826IsmNearID,
             new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            this.SetObjectCategory
             (
             m_epmsStatisticM2100IsmNearID,
             new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            this.SetObjectCategory
             (
             m_epmsStatisticG826IsmFarID,
             new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            this.SetObjectCategory
             (
             m_epmsStatisticM2100IsmFarID,
             new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            #endregion // End of Set ObjectCategories

            #region Create Cache Independent Controller Proxies

            // Only the configuration controller is built. The raw instance is dropped after
            // CreateProxy, so ConfigurationOperation is the single way callers reach it.
            IDbE4ConfigurationRxCtrl temp_ctrlConfiguration = new DbE4ConfigurationRxCtrl
                (
                cmdr,
                m_configurationID
                );
            m_ctrlConfiguration = this.CreateProxy<IDbE4ConfigurationRxCtrl>
                (temp_ctrlConfiguration);

            #endregion // End of Create Cahce Independent Controller Proxies

#endregion // End of Initialize Cache Independent Objects
        }
        
        #region Public Methods
        #endregion // Public methos
        #region Public Members

        /// <summary>
        /// The new modifier hides an inherited member called Name. The field is static and not
        /// readonly, so the value read as TAE4Rx.Name at construction time is what the base
        /// constructor receives.
        /// </summary>
        static public new string Name = "TA_E4OhRx";
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ConfigurationID
        {
            get
            {
                return this.m_configurationID;
            }
        }

        /// <summary>
        /// The statistic ID is exposed without a matching operation property; callers get only the
        /// ID.
        /// </summary>
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID StatisticID
        {
            get
            {
                return this.m_statisticID;
            }
        }

        /// <summary>
        /// Each EPMS accessor returns the ID registered with its own DbEpmsStatisticRx formatter
        /// pair and Stats category.
        /// </summary>
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID EpmsStatisticG826IsmNearID
        {
            get { return m_epmsStatisticG826IsmNearID; }
        }
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID EpmsStatisticM2100IsmNearID
        {
            get { return m_epmsStatisticM2100IsmNearID; }
        }
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID EpmsStatisticG826IsmFarID
        {
            get { return m_epmsStatisticG826IsmFarID; }
        }
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID EpmsStatisticM2100IsmFarID
        {
            get { return m_epmsStatisticM2100IsmFarID; }
        }
        /// <summary>
        /// Returns the proxy created in the constructor; the unwrapped DbE4ConfigurationRxCtrl is
        /// not kept by this class.
        /// </summary>
        public Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationRxCtrl ConfigurationOperation
        {
            get
            {
                return this.m_ctrlConfiguration;
            }
        }

        #endregion // End of Public Members

#region Data Members

#region Database Related Members

#region Constant Members
        /// <summary>
        /// These names are fed to CreateObjectIDFor. Every registration, category and the
        /// controller are tied to the IDs built from them, so renaming one changes which object it
        /// refers to.
        /// </summary>
        private const string ConfigurationIDString = "Configuration";
        private const string StatisticIDString = "Statistic";
        /// <summary>
        /// The ¶ character splits each EPMS name into three parts. The four strings share the first
        /// part and differ in the second and third.
        /// </summary>
        private const string EpmsStatisticG826IsmNearIDString = "EpmsStatistic¶G826Ism¶near";
        private const string EpmsStatisticM2100IsmNearIDString = "EpmsStatistic¶M2100Ism¶near";
        private const string EpmsStatisticG826IsmFarIDString = "EpmsStatistic¶G826Ism¶far";
        private const string EpmsStatisticM2100IsmFarIDString = "EpmsStatistic¶M2100Ism¶far";
#endregion // End of Constant Members
#region Database Object IDs Cache Independent
        /// <summary>
        /// These fields are set once in the constructor and never reassigned, so the properties
        /// return the same instances that were used at registration.
        /// </summary>
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_configurationID;
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_statisticID;
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_epmsStatisticG826IsmNearID;
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_epmsStatisticM2100IsmNearID;
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_epmsStatisticG826IsmFarID;
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_epmsStatisticM2100IsmFarID;
#endregion // End of Database Object IDs Cache Independent
#region Objects Have No Cache
#region Controller related
        /// <summary>
        /// This is the only controller the class holds; there is no field for a statistic
        /// controller.
        /// </summary>
        private readonly IDbE4ConfigurationRxCtrl m_ctrlConfiguration;
#endregion // End of Controller related
#endregion // End of Objects Have No Cache
#endregion // End of Database Related Members

#endregion // End of Data Members

        #region Private Methods
        #endregion // End of Private Methods
    }
}
