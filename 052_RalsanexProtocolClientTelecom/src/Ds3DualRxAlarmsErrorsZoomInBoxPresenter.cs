/*
 * Presents the DS3 dual-receiver zoom-in box, a condensed alarms and errors pair for each of two
 * ports inside one zoom box. The constructor validates its inputs, stores them, and immediately
 * builds the four child presenters from the view's per-port views and the matching model
 * providers. Connecting the view hands the box its show-view action from the layout parameters,
 * and disconnecting clears it again. Connecting models sets the box text to the DS3 caption.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Ds3DualRxAlarmsErrorsZoomInBoxAppControl presenter.
    /// </summary>
    public class Ds3DualRxAlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        #region Private Member Declarations

        /// <summary>
        /// Creates the four condensed child presenters; used only during construction.
        /// </summary>
        private readonly IDs3DualRxAlarmsErrorsZoomInBoxPresenterFactory m_presenterFactory;

        /// <summary>
        /// Same view instance given to the base constructor, kept under its concrete interface to
        /// reach the zoom box and port views.
        /// </summary>
        private IDs3DualRxAlarmsErrorsZoomInBoxView View { get; set; }
        private IDs3DualRxAlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        /// <summary>
        /// Source of the show-view action assigned to the zoom box on view connect.
        /// </summary>
        private IDs3DualRxAlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        #endregion

        /// <summary>
        /// Creates a presenter instance
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelProvider"></param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        /// <param name="presenterFactory"></param>
        /// <param name="layoutParam"></param>
        public Ds3DualRxAlarmsErrorsZoomInBoxPresenter(IDs3DualRxAlarmsErrorsZoomInBoxView view,
                                                       IDs3DualRxAlarmsErrorsZoomInBoxModelProvider modelProvider,
                                                       IModelDistributionManagerFactory modelDistributionManager,
                                                       IViewItemPresenterFactory viewItemPresenterFactory,
                                                       IDs3DualRxAlarmsErrorsZoomInBoxPresenterFactory presenterFactory,
                                                       IDs3DualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // These checks run after the base constructor has already received the view.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            // Assignments must precede RegisterChildPresenters, which reads View, ModelProvider
            // and the factory.
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_presenterFactory = presenterFactory;

            // Register child Presenters
            RegisterChildPresenters();
        }

        #region ApplicationControlPresenter Area
        /// <summary>
        /// Called on connect of master - assign Action to Zoom In box. This can't be done in action presenter
        /// because view there don't have a view item.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // The action is read from the layout parameters on every connect, so a reconnect picks
            // up the value current at that time.
            View.Ds3DualRxZoomBox.Action = LayoutParam.Ds3DualRxZoomInBoxLayoutParam.ShowViewAction;
        }
        #endregion

        #region Object Model Area
        /// <summary>
        /// Called on connect of master - configures view after connecting of object model 
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // Create view title
            View.Ds3DualRxZoomBox.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption;
        }

        /// <summary>
        /// Undoes the assignment made in OnApplicationConnectView, leaving the zoom box with no
        /// action while disconnected, as in its designer state.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            View.Ds3DualRxZoomBox.Action = null;
        }
        /// <summary>
        /// Register child presenters
        /// </summary>
        private void RegisterChildPresenters()
        {
            // Port views come from the control's wrapped properties, which are null until the
            // controls are wrapped; each one is paired with the provider of the same port.
            RegisterChildPresenter(m_presenterFactory.CreateDS3AlarmsCondensedPresenterP1(View.DS3AlarmsP1View, ModelProvider.DS3AlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateDS3ErrorsCondensedPresenterP1(View.DS3ErrorsP1View, ModelProvider.DS3ErrorsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateDS3AlarmsCondensedPresenterP2(View.DS3AlarmsP2View, ModelProvider.DS3AlarmsModelProviderP2));
            RegisterChildPresenter(m_presenterFactory.CreateDS3ErrorsCondensedPresenterP2(View.DS3ErrorsP2View, ModelProvider.DS3ErrorsModelProviderP2));
        }

        #endregion
    }
}
