/*
 * Abstract base that links telecom scenario-manager publishing to a topology adaptive-content
 * controller. Model-ID initialization puts publish and unpublish handlers on a listener, bundles
 * the controller and listener in an AdaptiveContentInfo, and initializes the controller. Processor
 * initialization adds more handlers to the same listener. When a candidate model becomes
 * available, the subclass builds the browser object, which supplies TopologyId and
 * TopologyOperation, and the controller is activated and given the listener. When it goes away,
 * these steps are undone in reverse. Model-ID initialization must run before the candidate
 * callbacks or model-ID uninitialization, since m_topologyAcInfo is null until then.
 */
using System.Timers;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	internal abstract class TelecomApplicationScenarioManagerPresentationModelPublisher<TTScenarioManagerBrowser>
		: ApplicationScenarioManagerPresentationModelPublisher<TTScenarioManagerBrowser>,
			ITelecomApplicationScenarioManagerPresentationModelPublisher
        where TTScenarioManagerBrowser
			: IDbTopologyCtrl, ITATopology, ICtrlTestTemplateSetup
	{
        #region

        private readonly ITopologyAdaptiveModelContentController m_topologyAdaptiveContentController;
	    /// <summary>
	    /// Created once per instance and never replaced; both initialization passes append to its
	    /// action lists, so one listener carries the model-ID and processor handlers.
	    /// </summary>
	    private readonly IAdaptiveContentModelListener<ITopologyAdaptiveContent> m_topologyAcLayoutListener
			= new AdaptiveContentModelListener<ITopologyAdaptiveContent>();
        private AdaptiveContentInfo m_topologyAcInfo;
	    /// <summary>
	    /// Records that the available path completed, so teardown runs only after a matching setup.
	    /// </summary>
	    private bool m_candidateTestModelAvailable;

	    #endregion

		#region Constructors

		protected TelecomApplicationScenarioManagerPresentationModelPublisher
		(
			OrganizationID organizationID,
			ApplicationCoreUnitPresentationFamily presentationFamily,
			IApplicationCoreDirectorResources directorPresentationResources,
			ITopologyAdaptiveModelContentController topologyAdaptiveContentController,
			ICandidateModelAvailabilityAdaptiveModelContentController candidateModelAvailabilityAdaptiveContentController)
			: base(organizationID, presentationFamily, directorPresentationResources, candidateModelAvailabilityAdaptiveContentController)
        {
            Guard.ThrowIfParamNull(topologyAdaptiveContentController, "topologySlaveAdaptiveContentController");
            m_topologyAdaptiveContentController = topologyAdaptiveContentController;
		}

		#endregion

		#region ApplicationScenarioManagerPresentationModelPublisher Methods

		/// <summary>
		/// The lifecycle overrides are sealed and forward to virtual OnAppTelecom hooks, so
		/// subclasses customize through the hooks and cannot skip the controller steps done here.
		/// </summary>
		protected sealed override void OnAppManagerPreInitialize()
		{
			OnAppTelecomManagerPreInitialize();
		}

		protected sealed override void OnAppManagerInitializeForModelIDs()
		{
		    // The handlers are added before the controller is initialized; the listener reaches
		    // the controller only later, through SetListener.
		    m_topologyAcLayoutListener.PublishModelsActionList.Add(OnTelecomPublishCandidateModelIDs);
            m_topologyAcLayoutListener.UnpublishModelsActionList.Add(OnTelecomUnpublishCandidateModelIDs);

            m_topologyAcInfo =
                new AdaptiveContentInfo(
                    m_topologyAdaptiveContentController,
                    this,
                    null,
                    m_topologyAcLayoutListener);

            // The controller is initialized here, before the subclass hook, and uninitialized
            // after the matching hook, keeping the two in mirrored order.
            m_topologyAcInfo.Controller.Initialize(m_topologyAcInfo.Dependencies);

			OnAppTelecomManagerInitializeForModelIDs();
		}

		protected sealed override void OnAppManagerInitializeForProcessors()
		{
		    // No new AdaptiveContentInfo is built here; the processor handlers go onto the
		    // listener the model-ID pass already placed in m_topologyAcInfo.
		    m_topologyAcLayoutListener.PublishModelsActionList.Add(OnTelecomPublishCandidateProcessors);
            m_topologyAcLayoutListener.UnpublishModelsActionList.Add(OnTelecomUnpublishCandidateProcessors);

			OnAppTelecomManagerInitializeForProcessors();
		}

		protected sealed override void OnAppManagerUninitializeForModelIDs()
		{
			OnAppTelecomManagerUninitializeForModelIDs();

            // Deactivate adaptive modelcontent controllers
            m_topologyAcInfo.Controller.Uninitialize();
		}

		protected sealed override void OnAppManagerUninitializeForProcessors()
		{
			OnAppTelecomManagerUninitializeForProcessors();
		}

	    protected sealed override void OnCandidateModelAvailableForCandidateModels(
            ICandidateModelAvailabilityAdaptiveContent candidateModelAvailabilityAdaptiveContent, ICtrlTestTemplateSetup candidateTestTemplateSetup)
	    {
            // When availability is false nothing changes, including the flag.
            if (candidateModelAvailabilityAdaptiveContent.CandidateModelAvailability)
            {
                var result = OnTelecomPublishCandicateTest(candidateTestTemplateSetup);
                // The subclass result must not be null, because its TopologyID is read at once to
                // build the model ID.
                TopologyId = InstrumentModelPublicationFactory.CreateModelID(result.TopologyID);
                TopologyOperation = result;
                // The controller is activated before it gets the listener; teardown clears the
                // listener first and then deactivates, the reverse order.
                m_topologyAcInfo.Controller.Activate(this);
                m_topologyAcInfo.Controller.SetListener(m_topologyAcInfo.Listener);
                m_candidateTestModelAvailable = true;
            }
	    }

        protected sealed override void OnCandidateModelNotAvailableForCandidateModels()
        {
            // Without a prior successful available call this does nothing, so a repeated or
            // unmatched notice never deactivates a controller that was not activated.
            if (m_candidateTestModelAvailable)
            {
                m_topologyAcInfo.Controller.SetListener(null);
                m_topologyAcInfo.Controller.Deactivate();
                m_candidateTestModelAvailable = false;
                // Both properties are cleared before the subclass unpublish hook runs, so that
                // hook already sees null values.
                TopologyId = null;
                TopologyOperation = null;

                OnTelecomUnpublishCandicateTest();
            }
        }

	    #endregion

        #region Properties

        /// <summary>
        /// Non-null only between a handled available notice and the matching not-available notice.
        /// </summary>
        public IModelID TopologyId
        { get;  private set; }

        public IDbTopologyCtrl TopologyOperation
        { get;  private set; }

        #endregion

        #region TelecomApplicationScenarioManagerPresentationModelPublisher Methods

        protected virtual void OnAppTelecomManagerPreInitialize() { }

		protected virtual void OnAppTelecomManagerInitializeForModelIDs() { }

		protected virtual void OnAppTelecomManagerInitializeForProcessors() { }

		protected virtual void OnAppTelecomManagerUninitializeForModelIDs() { }

		protected virtual void OnAppTelecomManagerUninitializeForProcessors() { }

        protected virtual void OnTelecomPublishCandidateModelIDs(ITopologyAdaptiveContent topologyAdaptiveContent) { }

        protected virtual void OnTelecomPublishCandidateProcessors(ITopologyAdaptiveContent topologyAdaptiveContent) { }

        /// <summary>
        /// Must return the browser for the given setup; its TopologyID is read immediately and the
        /// object becomes TopologyOperation.
        /// </summary>
        protected abstract TTScenarioManagerBrowser OnTelecomPublishCandicateTest(ICtrlTestTemplateSetup candidateTestTemplateSetup);

        protected abstract void OnTelecomUnpublishCandicateTest();

        protected virtual void OnTelecomUnpublishCandidateModelIDs() { }

        protected virtual void OnTelecomUnpublishCandidateProcessors() { }

		#endregion
	}
}
