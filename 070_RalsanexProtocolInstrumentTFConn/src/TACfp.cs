/*
 * Builds the test application for the module control and status objects. It is constructed with
 * TransmissionDirection.Both rather than Rx or Tx, and takes no instance number. The constructor
 * derives a configuration ID and a status statistic ID, registers a binary and text formatter pair
 * for each, and categorizes them. It then builds a proxied control for the configuration only. The
 * properties return both IDs and that proxy.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TACfp : TestApplication, ITACfp
    {
        #region general
        private const string ConfigurationIDString = "CfpControlConfiguration";
        private readonly IDbObjectID m_configurationID;

        /// <summary>
        /// The statistic gets an ID, formatters and a category, but no control.
        /// </summary>
        private const string StatisticIDString = "CfpStatusStatistic";
        private readonly IDbObjectID m_statisticID;

        private readonly IDbCfpControlConfigurationCtrl m_ctrlConfiguration;
         
        /// <summary>
        /// Both ID fields must be assigned here because they are readonly. They must also be
        /// created before the registration, category and control steps that use them.
        /// </summary>
        public TACfp(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Both)
        {
            // One commander is fetched and passed only to the configuration control.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            // Create the object IDs
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_statisticID = CreateObjectIDFor(StatisticIDString); 

            // Create the formatter factories
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory =
                new PrimitiveBinaryFormatterFactory();
            // Both factories are shared by the two formatter pairs. Only the binary formatters
            // also take the object ID.
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory =
                new PrimitiveTextFormatterFactory();

            // Register the object formatters
            RegisterObjectAttributes(new DbObjectAttributes(
                m_configurationID,
                new DbObjectFormatterPair(
                    new DbCfpControlConfigurationBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_configurationID),
                    new DbCfpControlConfigurationTextFormatter(
                        primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_statisticID,
                new DbObjectFormatterPair(
                    new DbCfpStatusStatisticBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_statisticID),
                    new DbCfpStatusStatisticTextFormatter(
                        primitiveTextFormatterFactory))));

            // Set the object categories
            SetObjectCategory(
                m_configurationID,
                new ObjectCategoryContainer(
                    DbObjectType.Config,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));
            // Statistics use SaveAndLoadCapability.Include and configuration uses Exclude. Both
            // use ReportingCapability.Exclude.
            SetObjectCategory(
                m_statisticID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Exclude));

            // Create the database controls
            DbCfpControlConfigurationCtrl ctrlConfiguration =
                new DbCfpControlConfigurationCtrl(
                    dbCommander,
                    m_configurationID);
            // The concrete control is passed to CreateProxy, and only the returned interface is
            // kept for ConfigurationOperation.
            m_ctrlConfiguration =
                CreateProxy<IDbCfpControlConfigurationCtrl>(ctrlConfiguration);
        }
        #endregion

        #region ITACfp Members
        /// <summary>
        /// The attribute only suppresses analyzer rule CA1720 and has no run-time effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID ConfigurationID
        {
            get { return m_configurationID; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID StatisticID
        {
            get { return m_statisticID; }
        }

        public IDbCfpControlConfigurationCtrl ConfigurationOperation
        {
            get { return m_ctrlConfiguration; }
        }
        #endregion

        /// <summary>
        /// Static, so it is available to the base constructor call. It is shared by every instance.
        /// </summary>
        public static string Name = "TA_Cfp";
    }
}
