/*
 * Builds the E1 dual-receive alarms and errors zoom-in box from a view, a model provider and
 * layout parameters, and adds four child presenters made by the injected factory: alarms and
 * errors for port 1 and for port 2. The constructor null-checks its four own dependencies, stores
 * them, and then registers the children, so the view and model provider must already expose the
 * per-port sub-views and sub-providers. When connected, the zoom box takes its action from the
 * layout parameters and its caption from the model provider. Disconnecting the view clears the
 * action.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;

    /// <summary>
    /// This is the generated presenter.
    /// </summary>
    public class E1DualRxAlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        #region Data members
        private IE1DualRxAlarmsErrorsZoomInBoxView View
        {
            get; set;
        }

        private IE1DualRxAlarmsErrorsZoomInBoxModelProvider ModelProvider
        {
            get; set;
        }

        private IE1DualRxAlarmsErrorsZoomInBoxLayoutParam LayoutParam
        {
            get; set;
        }

        private readonly IE1DualRxAlarmsErrorsZoomInBoxPresenterFactory m_presenterFactory;

        #endregion Data members

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="E1DualRxAlarmsErrorsZoomInBoxPresenter"/>class.
        /// </summary>
        /// <param name="view">The view item this presenter handles.</param>
        /// <param name="modelProvider">The model item this presenter handles.</param>
        public E1DualRxAlarmsErrorsZoomInBoxPresenter(
            IE1DualRxAlarmsErrorsZoomInBoxView view, 
            IE1DualRxAlarmsErrorsZoomInBoxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IE1DualRxAlarmsErrorsZoomInBoxPresenterFactory presenterFactory,
            IE1DualRxAlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already run with view by the time these checks execute, so
            // a null view reaches the base class before this guard can reject it.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            this.View = view;
            this.ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_presenterFactory = presenterFactory;

            // This call must stay after the assignments above because it reads View, ModelProvider
            // and m_presenterFactory, and calling it earlier would dereference null.
            RegisterChildPresenters();
        }

        #endregion Constructor

        #region Protected Methods

        protected sealed override void OnApplicationConnectView()
        {
            // Runs when the view connects and copies the show action from the nested E1 layout
            // parameters onto the zoom box. The disconnect hook below sets it back to null.
            View.E1DualRxZoomBox.Action = LayoutParam.E1DualRxZoomInBoxLayoutParam.ShowViewAction;
        }

        protected override void OnApplicationConnectModels()
        {
            // The caption is set when the models connect rather than when the view connects,
            // because it comes from the model provider's globalization processor.
            View.E1DualRxZoomBox.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.E1DualRxZoomBox.Action = null;
        }

        #endregion Protected Methods

        #region Private methods

        /// <summary>
        /// Each child view is paired with the provider for the same port. Swapping a P1 view with a
        /// P2 provider would show one port's data under the other port's panel.
        /// </summary>
        private void RegisterChildPresenters()
        {
            //Port1
            RegisterChildPresenter(m_presenterFactory.CreateE1AlarmsCondensedPresenterP1(View.E1AlarmsP1View, ModelProvider.E1AlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateE1ErrorsCondensedPresenterP1(View.E1ErrorsP1View, ModelProvider.E1ErrorsModelProviderP1));

            //Port2
            RegisterChildPresenter(m_presenterFactory.CreateE1AlarmsCondensedPresenterP2(View.E1AlarmsP2View, ModelProvider.E1AlarmsModelProviderP2));
            RegisterChildPresenter(m_presenterFactory.CreateE1ErrorsCondensedPresenterP2(View.E1ErrorsP2View, ModelProvider.E1ErrorsModelProviderP2));            
        }
        #endregion Private methods
    }
}
