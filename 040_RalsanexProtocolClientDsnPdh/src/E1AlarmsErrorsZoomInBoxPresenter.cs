/*
 * Presents the E1 zoom-in box. On model connect it sets the box's action from the layout
 * parameters and its caption from the globalization processor, and on disconnect it clears the
 * action. The constructor stores its dependencies and then uses the factory to create one child
 * presenter for the alarms view and one for the errors view, registering both with the base
 * presenter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1AlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        private readonly IE1AlarmsErrorsZoomInBoxPresenterFactory m_e1AlarmsErrorsZoomInBoxPresenterFactory;

        #endregion Fields

        #region Properties

        private IE1AlarmsErrorsZoomInBoxView View { get; set; }
        private IE1AlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private IE1AlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        #endregion Properties

        #region Constructors

        public E1AlarmsErrorsZoomInBoxPresenter(IE1AlarmsErrorsZoomInBoxView view, IE1AlarmsErrorsZoomInBoxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IE1AlarmsErrorsZoomInBoxPresenterFactory e1AlarmsErrorsZoomInBoxPresenterFactory, IE1AlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // By the time these checks execute, the base constructor has already run with view.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(e1AlarmsErrorsZoomInBoxPresenterFactory, "e1AlarmsErrorsZoomInBoxPresenterFactory");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_e1AlarmsErrorsZoomInBoxPresenterFactory = e1AlarmsErrorsZoomInBoxPresenterFactory;

            // Must come after the assignments above, since it reads View and the factory field.
            // The child views it passes are whatever the view exposes at this moment, and on
            // E1AlarmsErrorsZoomInBoxAppControl they are null until its controls are wrapped.
            RegisterChildPresenters();
        }

        #endregion Constructors

        #region DbModelPresenterImplementation

        protected sealed override void OnApplicationConnectModels()
        {
            // The action comes from the nested E1 zoom-in layout parameter; the caption is taken
            // from the model provider's globalization processor each time models connect.
            View.E1ZoomBox.Action = LayoutParam.E1ZoomInBoxLayoutParam.ShowViewAction;
            View.E1ZoomBox.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // Only the action is cleared; the caption keeps its last text until the next connect
            // overwrites it.
            View.E1ZoomBox.Action = null;
        }

        #endregion DbModelPresenterImplementation

        #region Class internals

        #region ViewItemInitialization

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_e1AlarmsErrorsZoomInBoxPresenterFactory.CreateE1AlarmsCondensedPresenter(View.E1AlarmsView));
            RegisterChildPresenter(m_e1AlarmsErrorsZoomInBoxPresenterFactory.CreateE1ErrorsCondensedPresenter(View.E1ErrorsView));
        }

        #endregion ViewItemInitialization

        #endregion Class internals
    }
}
