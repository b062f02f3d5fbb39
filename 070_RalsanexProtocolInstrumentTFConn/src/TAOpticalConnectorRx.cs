/*
 * Sets up a receive-only test application with four database objects: a configuration, a
 * statistic, a threshold injection and a threshold statistic. The constructor derives each ID from
 * a fixed string and registers a binary and text formatter pair per ID. It categorises them as
 * Config, Stats, Inject and Stats, all with save/load and reporting included. It then wraps
 * controllers for the configuration and the threshold injection in proxies, and the two statistics
 * get none. Getters expose the four IDs and the two proxies, all fixed at construction.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// TestAppOpticalConnectorRx is used to setup the OpticalConnectorRx for current receive transfer
    /// </summary>
    public class TAOpticalConnectorRx : TestApplication, ITAOpticalConnectorRx
    {
        // The public name of the OpticalConnectorRx
        public static String Name = "TA_OpticalRx";

        // to identify the configuration of the testapplication within the db
        private const String ConfigurationIDString = "Configuration";
        /// <summary>
        /// Built from the short string "Configuration", the same text the transmit connector uses,
        /// and this class only ever works with the ID that CreateObjectIDFor returns.
        /// </summary>
        private readonly IDbObjectID m_configurationID;

        // to identify the statistic of the testapplication within the db
        private const String StatisticIDString = "Statistic";
        /// <summary>
        /// Built from "Statistic", which the transmit connector uses too, and it is registered and
        /// categorised but has no controller.
        /// </summary>
        private readonly IDbObjectID m_statisticID;

        // to identify the ThresholdInjection of the testapplication within the db
        private const String ThresholdInjectionIDString = "ThresholdInjection";
        /// <summary>
        /// Typed Inject rather than Config or Stats, and unlike the statistics it has its own
        /// controller.
        /// </summary>
        private readonly IDbObjectID m_thresholdInjectionID;

        // to identify the ThresholdStatistic of the testapplication within the db
        private const String ThresholdStatisticIDString = "ThresholdStatistic";
        /// <summary>
        /// Only registered and categorised, with no controller made for it.
        /// </summary>
        private readonly IDbObjectID m_thresholdStatisticID;

        /// <summary>
        /// Both control fields hold the proxies returned by CreateProxy, not the controller
        /// instances built in the constructor.
        /// </summary>
        private readonly IDbOpConnConfigurationRxCtrl m_ctrlConfiguration;
        private readonly IDbOpticalConnectorThresholdInjectionCtrl m_ctrlThresholdInjection;

        #region constructor

        /// <summary>
        /// CTOR ta
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>
        public TAOpticalConnectorRx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
        {
            // Shared by the configuration and threshold injection controllers built at the end of
            // the constructor.
            IDbCommander dbComander = WorkContext.Services.GetService<IDbCommander>();

            // id's
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_thresholdInjectionID = CreateObjectIDFor(ThresholdInjectionIDString);
            m_thresholdStatisticID = CreateObjectIDFor(ThresholdStatisticIDString);

            // One factory of each kind serves all four formatter pairs, and the IDs above must
            // already exist because each binary formatter takes one.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatter = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatter = new PrimitiveTextFormatterFactory();

            // ta optical connector Rx
            RegisterObjectAttributes(new DbObjectAttributes(
                m_configurationID,
                new DbObjectFormatterPair(                
                new DbOpConnConfigurationRxBinaryFormatter(primitiveBinaryFormatter, m_configurationID),
                new DbOpConnConfigurationRxTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_statisticID,
                new DbObjectFormatterPair(
                new DbOpConnStatisticRxBinaryFormatter(primitiveBinaryFormatter, m_statisticID),
                new DbOpConnStatisticRxTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_thresholdInjectionID,
                new DbObjectFormatterPair(
                new DbOpticalConnectorThresholdInjectionBinaryFormatter(primitiveBinaryFormatter, m_thresholdInjectionID),
                new DbOpticalConnectorThresholdInjectionTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_thresholdStatisticID,
                new DbObjectFormatterPair(
                    new DbOpticalConnectorThresholdStatisticBinaryFormatter(primitiveBinaryFormatter, m_thresholdStatisticID),
                    new DbOpticalConnectorThresholdStatisticTextFormatter(primitiveTextFormatter))));

            // The categories follow the order of the registrations: configuration Config,
            // statistic Stats, threshold injection Inject and threshold statistic Stats.
            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_thresholdInjectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_thresholdStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));

            // service
            DbOpConnConfigurationRxCtrl configurationCtrl = new DbOpConnConfigurationRxCtrl(dbComander, m_configurationID);
            // Controller and formatters share m_configurationID, so both address the same database
            // object.
            m_ctrlConfiguration =
                CreateProxy<IDbOpConnConfigurationRxCtrl>(configurationCtrl);

            // The threshold injection controller is keyed on m_thresholdInjectionID, not on the
            // threshold statistic ID.
            DbOpticalConnectorThresholdInjectionCtrl thresholdInjectionCtrl = new DbOpticalConnectorThresholdInjectionCtrl(dbComander, m_thresholdInjectionID);
            m_ctrlThresholdInjection =
                CreateProxy<IDbOpticalConnectorThresholdInjectionCtrl>(thresholdInjectionCtrl);
        }
        #endregion

        public IDbObjectID ConfigurationID
        {
            get { return m_configurationID; }
        }

        public IDbObjectID StatisticID
        {
            get { return m_statisticID; }
        }

        public IDbObjectID ThresholdInjectionID
        {
            get { return m_thresholdInjectionID; }
        }

        public IDbObjectID ThresholdStatisticID
        {
            get { return m_thresholdStatisticID; }
        }

        public IDbOpConnConfigurationRxCtrl ConfigurationOperation
        {
            get { return m_ctrlConfiguration; }
        }

        /// <summary>
        /// Returns the proxy for the threshold injection, and the statistic and threshold statistic
        /// have no matching operation property.
        /// </summary>
        public IDbOpticalConnectorThresholdInjectionCtrl ThresholdInjectionOperation
        {
            get { return m_ctrlThresholdInjection; }
        }
    }
}
