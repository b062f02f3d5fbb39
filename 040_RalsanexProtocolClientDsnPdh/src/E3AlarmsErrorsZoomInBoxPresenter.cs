using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class <c>E3AlarmsErrorsZoomInBoxPresenter</c> is the presenter for zoom in box E3 alarms and errors visualization.
    /// </summary>
    /// <remarks>
    /// The <c>E3AlarmsErrorsZoomInBoxPresenter</c> is responsible for instantiating all child (sub-) presenters of type <c>IE3AlarmsPresenter</c> and <c>IE3ErrorsPresenter</c> 
    /// to handle respective alarm and error UI control instances such that alarms and errors of each downlink E3 data channel can be visualized independently. 
    /// As models for both, the alarm and the error visualization are independent from another, there is no need for including the same within a more specialized model.
    /// </remarks>
    public class E3AlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        #region fields

        private readonly IE3AlarmsErrorsZoomInBoxPresenterFactory m_e3AlarmsErrorsZoomInBoxPresenterFactory;

        #endregion

        #region constructors

        /// <summary>
        /// modelDistributionManager and viewItemPresenterFactory are not checked here and are
        /// passed to the base unchecked, while the other four arguments throw when null.
        /// </summary>
        public E3AlarmsErrorsZoomInBoxPresenter(IE3AlarmsErrorsZoomInBoxView view, IE3AlarmsErrorsZoomInBoxModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IE3AlarmsErrorsZoomInBoxPresenterFactory e3AlarmsErrorsZoomInBoxPresenterFactory, IE3AlarmsErrorsZoomInBoxLayoutParam layoutParam) : 
            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(e3AlarmsErrorsZoomInBoxPresenterFactory, "e3AlarmsErrorsZoomInBoxPresenterFactory");


            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_e3AlarmsErrorsZoomInBoxPresenterFactory = e3AlarmsErrorsZoomInBoxPresenterFactory;

            // Child presenters are created in the constructor, so View.E3AlarmsView and
            // View.E3ErrorsView are read at that moment. If the view has not wrapped its controls
            // yet, those properties are still null and the factory receives null.
            RegisterChildPresenters();
        }

        #endregion

        #region private properties

        private IE3AlarmsErrorsZoomInBoxView View { get; set; }
        private IE3AlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private IE3AlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }
        
        #endregion

        #region connect/disconnect

        /// <summary>
        /// The zoom box action and caption are set only while models are connected. The caption
        /// comes from the globalization processor's E3 text, not from a fixed string.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            View.E3ZoomBox.Action = LayoutParam.E3ZoomInBoxLayoutParam.ShowViewAction;
            View.E3ZoomBox.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;

        }

        /// <summary>
        /// Clearing the action on disconnect means a click on the box does nothing while no models
        /// are attached. The caption text is left as it was.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            View.E3ZoomBox.Action = null;
        }

        #endregion

        #region child instantiation

        /// <summary>
        /// The alarms presenter is registered before the errors presenter, and both get the same
        /// factory. Each child handles its own condensed view on its own, with no shared model.
        /// </summary>
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_e3AlarmsErrorsZoomInBoxPresenterFactory.CreateE3AlarmsCondensedPresenter(View.E3AlarmsView));
            RegisterChildPresenter(m_e3AlarmsErrorsZoomInBoxPresenterFactory.CreateE3ErrorsCondensedPresenter(View.E3ErrorsView));
        }

        #endregion
    }
}
