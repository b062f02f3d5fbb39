/*
 * Holds the models this scenario manager's pages read. The interface-name globalization processor
 * is taken from the connector model browser when the app manager activates processors, and it is
 * cleared on deactivation. The Rx connector and interface setup IDs and the Rx connector setup
 * controller come from the candidate test template when it becomes available. The not-available
 * handler clears them only if they were filled, so a repeated not-available notification changes
 * nothing. All four public properties have private setters, so only these overrides change them.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class NICSUEmulationApplicationScenarioManagerPresentationModelPublisher :
        ApplicationScenarioManagerPresentationModelPublisher<ITTNiCsuEmulationSetupCtrl>, INICSUModifyStructureCandidateModelProvider,
        // The model providers of its pages, report sections and forms.
        IDbCandidateTestSetupProcessorDependenciesProvider
    {
        /// <summary>
        /// Candidate template cast to ITTNiCsuEmulationSetupCtrl; it is non-null only between an
        /// available and a not-available notification.
        /// </summary>
        ITTNiCsuEmulationSetupCtrl m_niScuEmulationBrowserCandidate;
        /// <summary>
        /// Records that the Rx members were filled, so the not-available handler clears them only
        /// once.
        /// </summary>
        bool m_candidateTestModelAvailable;

        public NICSUEmulationApplicationScenarioManagerPresentationModelPublisher(OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources directorPresentationResources,
            ICandidateModelAvailabilityAdaptiveModelContentController candidateModelAvailabilityAdaptiveContentController)
            : base(organizationID, presentationFamily, directorPresentationResources, candidateModelAvailabilityAdaptiveContentController)
        {
        }

        protected sealed override void OnAppManagerActivateForProcessors()
        {
            // The container is cast first to the scenario browser interface and then to the
            // telecom browser; a container that implements neither raises InvalidCastException
            // here.
            InterfaceNameGlobalizationProcessor =
                ((ITelecomScenarioManagerBrowser)(INICSUEmulationScenarioManagerModelBrowser)ScenarioManagerModelContainer)
                    .ConnectorModelBrowser.DbConnectorInterfaceNameGlobalizationProcessor;
        }

        protected sealed override void OnCandidateModelAvailableForCandidateModels(
            ICandidateModelAvailabilityAdaptiveContent candidateModelAvailabilityAdaptiveContent,
            ICtrlTestTemplateSetup candidateTestTemplateSetup)
        {
            // A notification reporting no availability leaves every member as it was; only the
            // not-available handler clears them.
            if (candidateModelAvailabilityAdaptiveContent.CandidateModelAvailability)
            {
                m_candidateTestModelAvailable = true;
                m_niScuEmulationBrowserCandidate = candidateTestTemplateSetup as ITTNiCsuEmulationSetupCtrl;

                // The template must be an ITTNiCsuEmulationSetupCtrl; the guard is given the
                // ApplicationException for the case where the as-cast yields null, and it runs
                // before any Rx member is read.
                Guard.ThrowIfTrue(m_niScuEmulationBrowserCandidate == null,
                    new System.ApplicationException("candidateTestPortalSetup.GetCurrentTestTemplate() is not of type ITTNiCsuEmulationSetupCtrl"));

                // The publication factory turns the raw setup IDs of the Rx connector and
                // interface into IModelID values, so pages receive model IDs rather than the
                // template's own IDs.
                ConnectorSetupRxId = InstrumentModelPublicationFactory.CreateModelID(m_niScuEmulationBrowserCandidate.Rx.Connector.SetupID);
                InterfaceSetupRxId = InstrumentModelPublicationFactory.CreateModelID(m_niScuEmulationBrowserCandidate.Rx.Interface.SetupID);
                ConnectorSetupRxOperation = m_niScuEmulationBrowserCandidate.Rx.Connector.Setup;
            }
        }

        protected sealed override void OnCandidateModelNotAvailableForCandidateModels()
        {
            if (m_candidateTestModelAvailable)
            {
                m_candidateTestModelAvailable = false;
                m_niScuEmulationBrowserCandidate = null;
                ConnectorSetupRxId = null;
                InterfaceSetupRxId = null;
                ConnectorSetupRxOperation = null;
            }
        }

        protected override void OnAppManagerDeactivateForProcessors()
        {
            // Drops the processor taken on activation, so it is not held after processors are
            // deactivated.
            InterfaceNameGlobalizationProcessor = null;
        }

        /// <summary>
        /// Null until a candidate template is available and null again after it becomes
        /// unavailable; InterfaceSetupRxId and ConnectorSetupRxOperation follow the same rule.
        /// </summary>
        public IModelID ConnectorSetupRxId
        {
            get;
            private set;
        }

        public IModelID InterfaceSetupRxId
        {
            get;
            private set;
        }

        public IDbConnectorSetupCtrl ConnectorSetupRxOperation
        {
            get;
            private set;
        }

        /// <summary>
        /// Non-null only while the app manager is active for processors.
        /// </summary>
        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            get;
            private set;
        }
    }
}
