/*
 * Base container for telecom scenario managers. It registers the clock sync, connector and pattern
 * child containers under fixed names and reads each one back through a browser property. It also
 * owns a pass/fail verdict settings processor that exists only between initialize and
 * uninitialize. Each lifecycle hook of the application base is sealed here and forwards to a
 * matching virtual OnTelecom hook, so subclasses extend through those. In initialize the processor
 * is created before the subclass hook runs, and in uninitialize it is cleared before the subclass
 * hook runs.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class TelecomScenarioManagerModelContainer : ApplicationScenarioManagerModelContainer,
                                                                     ITelecomScenarioManagerModelContainer
    {
        #region Fields & Constants

        /// <summary>
        /// Name under which the verdict settings controller is created, and by which
        /// TelecomPassFailVerdictSettingsID looks up its ID.
        /// </summary>
        private const string m_dbTelecomPassFailVerdictSettingsName = "DbTelecomPassFailVerdictSettings";
        /// <summary>
        /// Child keys, each used once to register its child and again to look it up in the browser
        /// properties.
        /// </summary>
        private const string m_clockSyncModelContainerName = "ClockSyncModelContainer";
        private const string m_connectorModelContainerName = "ConnectorModelContainer";
        private const string m_patternModelContainerName = "PatternModelContainer";

        /// <summary>
        /// Null before initialize and after uninitialize; TelecomPassFailVerdictSettingsProcessor
        /// returns it as it is, null included.
        /// </summary>
        private IDbTelecomPassFailVerdictSettingsProcessor m_dbTelecomPassFailVerdictSettingsProcessor;

        #endregion

        #region Methods

        #region Explicit Constructors

        /// <summary>
        /// Registers none of the three children, unlike the other constructor.
        /// </summary>
        public TelecomScenarioManagerModelContainer()
        {
        }

        /// <summary>
        /// The candidate availability and test case handler containers go to the base; clock sync,
        /// connector and pattern are registered here as children.
        /// </summary>
        public TelecomScenarioManagerModelContainer(OrganizationID organizationID,
                                             IDbObjectProcessorFactory factory,
                                             ICandidateModelAvailabilityModelContainer candidateModelAvailabilityModelContainer,
                                             IClockSyncModelContainer clockSyncModelContainer,
                                             IConnectorModelContainer connectorModelContainer,
                                             IPatternModelContainer patternModelContainer,
                                             ITestCaseHandlerModelContainer testCaseHandlerModelContainer) :
            base(organizationID,
                 factory,
                 candidateModelAvailabilityModelContainer,
                 testCaseHandlerModelContainer)
        {
            // All three checks run before any of the three registrations, so a null argument
            // throws before any of these children is registered.
            Guard.ThrowIfParamNull(clockSyncModelContainer, "clockSyncModelContainer");
            Guard.ThrowIfParamNull(connectorModelContainer, "connectorModelContainer");
            Guard.ThrowIfParamNull(patternModelContainer,   "patternModelContainer");

            RegisterChild(m_clockSyncModelContainerName, clockSyncModelContainer);
            RegisterChild(m_connectorModelContainerName, connectorModelContainer);
            RegisterChild(m_patternModelContainerName, patternModelContainer);
        }

        #endregion

        #region Protected Methods

        protected override sealed void OnAppModelContainerActivate()
        {
            OnTelecomAppModelContainerActivate();
        }

        protected override sealed void OnAppModelContainerDeactivate()
        {
            OnTelecomAppModelContainerDeactivate();
        }

        protected override sealed void OnAppModelContainerInitialize()
        {
            // Created with DbObjectPersistencyDescription.None under the settings name, and before
            // the subclass hook, so OnTelecomAppModelContainerInitialize can already read
            // TelecomPassFailVerdictSettingsProcessor.
            m_dbTelecomPassFailVerdictSettingsProcessor =
                CreateDbObjectController<IDbTelecomPassFailVerdictSettingsProcessor,
                                         IDbTelecomPassFailVerdictSettings,
                                         DbTelecomPassFailVerdictSettings>(m_dbTelecomPassFailVerdictSettingsName,
                                                                           DbObjectPersistencyDescription.None);

            OnTelecomAppModelContainerInitialize();
        }

        protected override sealed void OnAppModelContainerPostDeactivate()
        {
            OnTelecomAppModelContainerPostDeactivate();
        }

        protected override sealed void OnAppModelContainerPostUninitialize()
        {
            OnTelecomAppModelContainerPostUninitialize();
        }

        protected override sealed void OnAppModelContainerPreActivate()
        {
            OnTelecomAppModelContainerPreActivate();
        }

        protected override sealed void OnAppModelContainerPreInitialize()
        {
            OnTelecomAppModelContainerPreInitialize();
        }

        protected override sealed void OnAppModelContainerUninitialize()
        {
            // Cleared before the subclass hook, so OnTelecomAppModelContainerUninitialize sees a
            // null processor.
            m_dbTelecomPassFailVerdictSettingsProcessor = null;

            OnTelecomAppModelContainerUninitialize();
        }

        /// <summary>
        /// Empty defaults, so a subclass overrides only the phases it needs.
        /// </summary>
        protected virtual void OnTelecomAppModelContainerActivate()
        {
        }

        protected virtual void OnTelecomAppModelContainerDeactivate()
        {
        }

        protected virtual void OnTelecomAppModelContainerInitialize()
        {
        }

        protected virtual void OnTelecomAppModelContainerPostDeactivate()
        {
        }

        protected virtual void OnTelecomAppModelContainerPostUninitialize()
        {
        }

        protected virtual void OnTelecomAppModelContainerPreActivate()
        {
        }

        protected virtual void OnTelecomAppModelContainerPreInitialize()
        {
        }

        protected virtual void OnTelecomAppModelContainerUninitialize()
        {
        }

        #endregion

        #endregion

        #region Properties

        #region ITelecomScenarioManagerModelContainer Members

        public IDbObjectID TelecomPassFailVerdictSettingsID
        {
            get
            {
                // Looks the ID up by the settings name on each read instead of going through the
                // processor field.
                return GetObjectID(m_dbTelecomPassFailVerdictSettingsName);
            }
        }

        public IDbTelecomPassFailVerdictSettingsProcessor TelecomPassFailVerdictSettingsProcessor
        {
            get
            {
                return m_dbTelecomPassFailVerdictSettingsProcessor;
            }
        }

        #endregion

        #region ITelecomScenarioManagerBrowser Members

        public IClockSyncModelBrowser ClockSyncModelBrowser
        {
            get
            {
                // Returns the child registered under the clock sync key, typed as its browser
                // interface.
                return GetChildModelContainer<IClockSyncModelContainer>(m_clockSyncModelContainerName);
            }
        }

        public IConnectorModelBrowser ConnectorModelBrowser
        {
            get
            {
                // Same lookup as ClockSyncModelBrowser, with the connector key.
                return GetChildModelContainer<IConnectorModelContainer>(m_connectorModelContainerName);
            }
        }

        public IPatternModelBrowser PatternModelBrowser
        {
            get
            {
                // Same lookup as ClockSyncModelBrowser, with the pattern key.
                return GetChildModelContainer<IPatternModelContainer>(m_patternModelContainerName);
            }
        }

        #endregion

        #endregion
    }
}
