/*
 * Runs the external timing transmit test application: the constructor derives a configuration and
 * a statistic object ID, registers a binary and text formatter pair for each, sets their save/load
 * and reporting categories, and wraps a configuration control object in a proxy. DoStoreCommonData
 * puts the current configuration into a whiteboard container under ExternalTimingTxWhiteboardKey
 * at instance slot 1. DoRetrieveCommonData reads that slot back, copies five attributes into the
 * local configuration and pushes the changed copy to the object provider. Because every
 * ExternalTimingTxWhiteboardKey equals any other, a fresh key created on each call reaches the
 * same whiteboard entry.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    /// <summary>
    /// Implements ITAExternalTimingTx.
    /// </summary>
    public class TAExternalTimingTx : TestApplication, ITAExternalTimingTx, IBrowser
    {
        /// <summary>
        /// Passed to the base constructor as this application's name.
        /// </summary>
        public static string Name = "TA_ExternalTimingTx";

        /// <summary>
        /// These two strings are given to CreateObjectIDFor to derive the configuration and
        /// statistic object IDs.
        /// </summary>
        private const string ConfigurationIDString = "Configuration";
        private const string StatisticIDString = "Statistic";

        private readonly IDbObjectID m_configurationID;
        private readonly IDbObjectID m_statisticID;

        private readonly IDbExternalTimingConfigurationTxCtrl m_ctrlConfiguration;

        /// <summary>
        /// Initialize a new instance of TAExternalTimingTx.
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="testAppContext"></param>
        public TAExternalTimingTx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Both)
        {
            // The commander is only used to build the configuration control object further down.
            IDbCommander cmd = WorkContext.Services.GetService<IDbCommander>();

            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            m_statisticID     = CreateObjectIDFor(StatisticIDString);

            // One factory of each kind is shared by the formatters of both objects.
            IPrimitiveBinaryFormatterFactory binaryPrimitivesFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textPrimitivesFactory = new PrimitiveTextFormatterFactory();

            // Only the binary formatters receive the object ID; the text formatters get just the
            // factory.
            RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(new DbExternalTimingConfigurationTxBinaryFormatter(binaryPrimitivesFactory, m_configurationID), new DbExternalTimingConfigurationTxTextFormatter(textPrimitivesFactory))));
            RegisterObjectAttributes(new DbObjectAttributes(m_statisticID, new DbObjectFormatterPair(new DbExternalTimingStatisticTxBinaryFormatter(binaryPrimitivesFactory, m_statisticID), new DbExternalTimingStatisticTxTextFormatter(textPrimitivesFactory))));

            // The configuration takes part in save and load while the statistics do not; neither
            // object is included in reporting.
            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Exclude));
            SetObjectCategory(m_statisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));

            var dbExternalTimingConfigurationTxCtrl = new DbExternalTimingConfigurationTxCtrl(cmd, m_configurationID);
            // ConfigurationOperation hands out this proxy, not the control object built on the
            // line above.
            m_ctrlConfiguration = CreateProxy<IDbExternalTimingConfigurationTxCtrl>(dbExternalTimingConfigurationTxCtrl);
        }

        /// <summary>
        /// Object id of the DbExternalTimingConfigurationTx object associated with this ITAExternalTimingTx.
        /// </summary>
        public IDbObjectID ConfigurationID
        {
            get
            {
                return m_configurationID;
            }
        }

        /// <summary>
        /// Object id of the DbExternalTimingStatisticTx object associated with this ITAExternalTimingTx.
        /// </summary>
        public IDbObjectID StatisticID
        {
            get
            {
                return m_statisticID;
            }
        }

        /// <summary>
        /// The interface to IDbExternalTimingConfigurationTxCtrl which allows the application to alter the configuration, 
        /// and thereby control its behavior.
        /// </summary>
        public IDbExternalTimingConfigurationTxCtrl ConfigurationOperation
        {
            get
            {
                return m_ctrlConfiguration;
            }
        }

        protected override void DoStoreCommonData(IWhiteboardService storageService)
        {
            // Fetches the live configuration object and casts it to the transmit configuration
            // interface.
            IDbExternalTimingConfigurationTx configData = (IDbExternalTimingConfigurationTx)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_configurationID);

            IWhiteboardContainer<IDbExternalTimingConfigurationTx> timingConfigContainer;
            // An existing container is reused so that any data it holds outside slot 1 is kept
            // when it is stored back.
            if (storageService.ContainsKey(new ExternalTimingTxWhiteboardKey()))
            {
                timingConfigContainer = (IWhiteboardContainer<IDbExternalTimingConfigurationTx>)storageService.RetrieveContainer(new ExternalTimingTxWhiteboardKey());
            }
            else
            {
                timingConfigContainer = new WhiteboardContainer<IDbExternalTimingConfigurationTx>();
            }

            // Slot 1 is the same slot DoRetrieveCommonData reads, so the two methods must keep
            // using the same number.
            timingConfigContainer.SetContainedDataForInstance(1, configData);
            storageService.StoreContainer(new ExternalTimingTxWhiteboardKey(), timingConfigContainer);
        }

        protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
        {
            // When nothing has been stored under the key, the local configuration is left as it
            // is.
            if(retrievalService.ContainsKey(new ExternalTimingTxWhiteboardKey()))
            {

                IWhiteboardContainer<IDbExternalTimingConfigurationTx> timingConfigBoard = (IWhiteboardContainer<IDbExternalTimingConfigurationTx>)retrievalService.RetrieveContainer(new ExternalTimingTxWhiteboardKey());
                IDbExternalTimingConfigurationTx configData = timingConfigBoard.RetrieveContainedDataForInstance(1);

                // Cast to the concrete class so that the attribute values can be assigned
                // directly.
                var config = (DbExternalTimingConfigurationTx)WorkContext.Services.GetService<IObjectProvider>().GetObject(m_configurationID);

                // Copies clock mode, line build out, framing, interface type and line coding from
                // the stored configuration, one attribute at a time.
                config.ClockMode.Value = configData.ClockMode.Value;
                config.Lbo.Value = configData.Lbo.Value;
                config.Framing.Value = configData.Framing.Value;
                config.InterfaceType.Value = configData.InterfaceType.Value;
                config.LineCoding.Value = configData.LineCoding.Value;

                // Writes the modified configuration back under its own ID; without this call the
                // copied values would not reach the object provider.
                WorkContext.Services.GetService<IObjectProvider>().UpdateCopy(m_configurationID, config, DbSerializationConfiguration.WithoutStates);
            }
        }
    }
}
