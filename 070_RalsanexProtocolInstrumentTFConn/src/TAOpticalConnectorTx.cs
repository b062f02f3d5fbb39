/*
 * Sets up a transmit-only test application with four database objects: a configuration, an
 * injection, a statistic and a module statistic. The constructor derives each ID from a fixed
 * string and registers a binary and text formatter pair per ID. It categorises them as Config,
 * Inject, Stats and Stats, all with save/load and reporting included. It then wraps controllers
 * for the configuration and the injection in proxies, and the two statistics get none. Getters
 * expose the four IDs and the two proxies, all fixed at construction.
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
    /// TestAppOpticalConnectorTx is used to setup the Transmitter for current transmit transfer
    /// </summary>
    public class TAOpticalConnectorTx : TestApplication, ITAOpticalConnectorTx
    {
        // The public name of the Transmitter
        public static String Name = "TA_OpticalTx";

        // to identify the configuration of the testapplication within the db
        private const String ConfigurationIDString = "Configuration";
        /// <summary>
        /// Uses the string "Configuration", as the receive connector does, just as m_statisticID
        /// shares "Statistic", and the code here only passes on the IDs that CreateObjectIDFor
        /// returns.
        /// </summary>
        private readonly IDbObjectID m_configurationID;

        // to identify the injection of the testapplication within the db
        private const String InjectionIDString = "Injection";
        /// <summary>
        /// Typed Inject and given its own controller, unlike the two statistics.
        /// </summary>
        private readonly IDbObjectID m_injectionID;

        // to identify the statistic of the testapplication within the db
        private const String StatisticIDString = "Statistic";
        private readonly IDbObjectID m_statisticID;

        // to identify the ModuleStatistic of the testapplication within the db
        private const String ModuleStatisticIDString = "OpticalModuleStatistic";
        /// <summary>
        /// Built from "OpticalModuleStatistic", so the field name and the string differ, and it is
        /// registered and categorised but has no controller.
        /// </summary>
        private readonly IDbObjectID m_moduleStatisticID;

        /// <summary>
        /// Both control fields hold the proxies returned by CreateProxy rather than the controller
        /// instances.
        /// </summary>
        private readonly IDbOpConnConfigurationTxCtrl m_ctrlConfiguration;
        private readonly IDbOpConnInjectionCtrl m_ctrlInjection;

        #region constructor

        /// <summary>
        /// CTOR ta
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>
        public TAOpticalConnectorTx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
        {
            // Used only by the two controllers built at the end of the constructor.
            IDbCommander dbComander = WorkContext.Services.GetService<IDbCommander>();

            // id's
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_injectionID = CreateObjectIDFor(InjectionIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_moduleStatisticID = CreateObjectIDFor(ModuleStatisticIDString);

            // One factory of each kind is shared by all four formatter pairs, and each binary
            // formatter also takes its ID, which is why the IDs are created first.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatter = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatter = new PrimitiveTextFormatterFactory();

            // ta optical connector Tx
            RegisterObjectAttributes(new DbObjectAttributes(
                m_configurationID,
                    new DbObjectFormatterPair(                
                new DbOpConnConfigurationTxBinaryFormatter(primitiveBinaryFormatter, m_configurationID),
                new DbOpConnConfigurationTxTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_injectionID,
                new DbObjectFormatterPair(                
                new DbOpConnInjectionBinaryFormatter(primitiveBinaryFormatter, m_injectionID),
                new DbOpConnInjectionTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_statisticID,
                new DbObjectFormatterPair(                
                new DbOpConnStatisticTxBinaryFormatter(primitiveBinaryFormatter, m_statisticID),
                new DbOpConnStatisticTxTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_moduleStatisticID,
                new DbObjectFormatterPair(                
                new DbOpConnModuleStatisticBinaryFormatter(primitiveBinaryFormatter, m_moduleStatisticID),
                    new DbOpConnModuleStatisticTextFormatter(primitiveTextFormatter))));

            // The injection is typed Inject, set apart from the configuration, which is Config,
            // and the two statistics, which are Stats.
            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_injectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_moduleStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));

            // service
            DbOpConnConfigurationTxCtrl configurationCtrl = new DbOpConnConfigurationTxCtrl(dbComander, m_configurationID);
            m_ctrlConfiguration =
                CreateProxy<IDbOpConnConfigurationTxCtrl>(configurationCtrl);

            // Keyed on m_injectionID so the controller and the injection formatters address the
            // same database object.
            DbOpConnInjectionCtrl injectionCtrl = new DbOpConnInjectionCtrl(dbComander, m_injectionID);
            m_ctrlInjection =
                CreateProxy<IDbOpConnInjectionCtrl>(injectionCtrl);
        }
        #endregion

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

        public IDbObjectID ModuleStatisticID
        {
            get { return m_moduleStatisticID; }
        }

        /// <summary>
        /// Returns the proxy around the configuration controller, and neither statistic has an
        /// operation property.
        /// </summary>
        public IDbOpConnConfigurationTxCtrl ConfigurationOperation
        {
            get { return m_ctrlConfiguration; }
        }

        public IDbOpConnInjectionCtrl InjectionOperation
        {
            get { return m_ctrlInjection; }
        }
    }
}
