/*
 * Sets up a test application that runs in both transmission directions and owns four database
 * objects: two configurations and two statistics, each in a plain and a bulk variant. The
 * constructor first derives an object ID for each object from a fixed string. It then registers a
 * binary and text formatter pair per ID and marks the configurations as Config and the statistics
 * as Stats, with save/load and reporting included for all four. Finally it wraps a database
 * controller for each configuration in a proxy, while the statistics get no controller. The
 * getters only return the IDs and proxies fixed at construction.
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
    /// TestAppMdioControl is used to setup Mdio Control for current Asynchronous transfer
    /// </summary>
    public class TAMdioControl : TestApplication, ITAMdioControl
    {
        // The public name of the Mdio Control
        public static String Name = "TA_MdioControl";

        // to identify the configuration of the testapplication within the db
        private const String ConfigurationIDString = "MdioControlConfiguration";
        /// <summary>
        /// Assigned once in the constructor from ConfigurationIDString, and the formatter
        /// registration, the category and the configuration controller all use this same ID.
        /// </summary>
        private readonly IDbObjectID m_configurationID;

        // to identify the bulk configuration of the testapplication within the db
        private const String BulkConfigurationIDString = "MdioControlBulkConfiguration";
        /// <summary>
        /// Key for the bulk configuration, which gets its own formatter pair, category and
        /// controller, kept apart from the plain configuration.
        /// </summary>
        private readonly IDbObjectID m_bulkConfigurationID;

        // to identify the statistic of the testapplication within the db
        private const String StatisticIDString = "MdioControlStatistic";
        /// <summary>
        /// The statistic IDs are registered and categorised but never given to a controller, so
        /// this class offers no operation interface for them.
        /// </summary>
        private readonly IDbObjectID m_statisticID;

        // to identify the bulk statistic of the testapplication within the db
        private const String BulkStatisticIDString = "MdioControlBulkStatistic";
        private readonly IDbObjectID m_bulkStatisticID;

        /// <summary>
        /// Holds the proxy returned by CreateProxy, not the DbMdioControlConfigurationCtrl instance
        /// itself, so callers of ConfigurationOperation go through that proxy.
        /// </summary>
        private readonly IDbMdioControlConfigurationCtrl  m_ctrlConfiguration;
        private readonly IDbMdioControlBulkConfigurationCtrl m_ctrlBulkConfiguration;
        #region constructor

        /// <summary>
        /// CTOR ta
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>
        public TAMdioControl(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Both)
        {
            // This one commander is shared by both controllers built at the end of the
            // constructor.
            IDbCommander dbComander = WorkContext.Services.GetService<IDbCommander>();

            // id's
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_bulkConfigurationID = CreateObjectIDFor(BulkConfigurationIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString);
            m_bulkStatisticID = CreateObjectIDFor(BulkStatisticIDString);

            // One factory of each kind serves all four formatter pairs below, and the IDs must
            // already exist here because each binary formatter, category and controller takes its
            // ID as an argument.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatter = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatter = new PrimitiveTextFormatterFactory();

            // ta mdio control
            RegisterObjectAttributes(new DbObjectAttributes(
                m_configurationID,
                new DbObjectFormatterPair(
                new DbMdioControlConfigurationBinaryFormatter(primitiveBinaryFormatter, m_configurationID),
                new DbMdioControlConfigurationTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_bulkConfigurationID,
                new DbObjectFormatterPair(
                new DbMdioControlBulkConfigurationBinaryFormatter(primitiveBinaryFormatter, m_bulkConfigurationID),
                new DbMdioControlBulkConfigurationTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_statisticID,
                new DbObjectFormatterPair(
                    new DbMdioControlStatisticBinaryFormatter(primitiveBinaryFormatter, m_statisticID),
                    new DbMdioControlStatisticTextFormatter(primitiveTextFormatter))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_bulkStatisticID,
                new DbObjectFormatterPair(
                    new DbMdioControlBulkStatisticBinaryFormatter(primitiveBinaryFormatter, m_bulkStatisticID),
                    new DbMdioControlBulkStatisticTextFormatter(primitiveTextFormatter))));

            // Both configurations are typed Config and both statistics Stats, and all four include
            // save/load and reporting.
            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_bulkConfigurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));
            SetObjectCategory(m_bulkStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, ReportingCapability.Include));

            // service
            DbMdioControlConfigurationCtrl configurationCtrl = new DbMdioControlConfigurationCtrl(dbComander, m_configurationID);
            // The controller gets the same ID as the registered configuration formatters, so both
            // refer to one database object.
            m_ctrlConfiguration =
                CreateProxy<IDbMdioControlConfigurationCtrl>(configurationCtrl);

            // The bulk controller is keyed on m_bulkConfigurationID, not the plain configuration
            // ID, so the two configurations are controlled separately.
            DbMdioControlBulkConfigurationCtrl bulkConfigurationCtrl = new DbMdioControlBulkConfigurationCtrl(dbComander, m_bulkConfigurationID);
            m_ctrlBulkConfiguration =
                CreateProxy<IDbMdioControlBulkConfigurationCtrl>(bulkConfigurationCtrl);
        }
        #endregion

        /// <summary>
        /// The ID properties return the readonly fields set in the constructor, so the values never
        /// change after construction.
        /// </summary>
        public IDbObjectID ConfigurationID
        {
            get { return m_configurationID; }
        }

        public IDbObjectID BulkConfigurationID
        {
            get { return m_bulkConfigurationID; }
        }

        public IDbObjectID StatisticID
        {
            get { return m_statisticID; }
        }

        public IDbObjectID BulkStatisticID
        {
            get { return m_bulkStatisticID; }
        }

        /// <summary>
        /// Returns the proxy around the configuration controller, and no such property exists for
        /// either statistic.
        /// </summary>
        public IDbMdioControlConfigurationCtrl ConfigurationOperation
        {
            get { return m_ctrlConfiguration; }
        }

        public IDbMdioControlBulkConfigurationCtrl BulkConfigurationOperation
        {
            get { return m_ctrlBulkConfiguration; }
        }
    }
}
