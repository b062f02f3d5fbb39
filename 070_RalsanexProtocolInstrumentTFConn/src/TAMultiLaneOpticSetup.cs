/*
 * Sets up a test application that runs in both transmission directions and owns a single
 * configuration database object. The constructor derives the object ID from a fixed string and
 * registers a binary and text formatter pair for it. It marks the object as Config with save/load
 * and reporting included, then wraps a controller for it in a proxy. The two getters return that
 * ID and that proxy, both fixed at construction.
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
    /// TestAppMultiLaneOpticSetup is used to setup the Transmitter for current multilane transfer
    /// </summary>
    public class TAMultiLaneOpticSetup : TestApplication, ITAMultiLaneOpticSetup
    {
        // The public name of the Transmitter
        public static String Name = "TA_MultiLaneOpticSetupTx";

        // to identify the configuration of the testapplication within the db
        private const String ConfigurationIDString = "MultiLaneOpticSetupConfiguration";
        /// <summary>
        /// Readonly and set once in the constructor, and the formatter, the category and the
        /// controller all use this ID.
        /// </summary>
        private readonly IDbObjectID m_configurationID;

        private readonly IDbMultiLaneOpticSetupConfigurationCtrl m_ctrlConfiguration;

        #region constructor

        /// <summary>
        /// CTOR ta
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>
        public TAMultiLaneOpticSetup(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Both)
        {
            // Only the configuration controller built at the end of the constructor uses this
            // commander.
            IDbCommander dbComander = WorkContext.Services.GetService<IDbCommander>();

            // id's
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);

            // The ID is created above before these factories feed the formatters, because the
            // binary formatter takes that ID as an argument.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatter = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatter = new PrimitiveTextFormatterFactory();

            // ta multi lane optic setup
            RegisterObjectAttributes(new DbObjectAttributes(
                m_configurationID,
                new DbObjectFormatterPair(
                new DbMultiLaneOpticSetupConfigurationBinaryFormatter(primitiveBinaryFormatter, m_configurationID),
                new DbMultiLaneOpticSetupConfigurationTextFormatter(primitiveTextFormatter))));

            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));

            // service
            DbMultiLaneOpticSetupConfigurationCtrl configurationCtrl = new DbMultiLaneOpticSetupConfigurationCtrl(dbComander, m_configurationID);
            // The property returns this proxy rather than the controller instance built on the
            // previous line.
            m_ctrlConfiguration =
                CreateProxy<IDbMultiLaneOpticSetupConfigurationCtrl>(configurationCtrl);
        }
        #endregion

        public IDbObjectID ConfigurationID
        {
            get { return m_configurationID; }
        }

        /// <summary>
        /// Gives callers the proxy for reaching the configuration object that ConfigurationID
        /// identifies.
        /// </summary>
        public IDbMultiLaneOpticSetupConfigurationCtrl ConfigurationOperation
        {
            get { return m_ctrlConfiguration; }
        }
    }
}
