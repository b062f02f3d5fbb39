/*
 * Connects the DS1 zoom-in box view to its model provider and layout parameters, and hands the
 * alarms and errors sub-views to child presenters. The constructor checks its arguments, stores
 * them, and then uses the factory to create and register one child presenter for each sub-view.
 * Connecting models sets the zoom box's action and caption. Disconnecting models clears only the
 * action.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DS1AlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        private IDS1AlarmsErrorsZoomInBoxView View { get; set; }
        private IDS1AlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private IDS1AlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }
        private readonly IDS1AlarmsErrorsZoomInBoxPresenterFactory m_ds1AlarmsErrorsZoomInBoxPresenterFactory;

        public DS1AlarmsErrorsZoomInBoxPresenter(IDS1AlarmsErrorsZoomInBoxView view, 
            IDS1AlarmsErrorsZoomInBoxModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDS1AlarmsErrorsZoomInBoxPresenterFactory ds1AlarmsErrorsZoomInBoxPresenterFactory, 
            IDS1AlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only these four arguments are checked here. modelDistributionManager and
            // viewItemPresenterFactory go straight to the base constructor, which runs before
            // these checks.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(ds1AlarmsErrorsZoomInBoxPresenterFactory, "ds1AlarmsErrorsZoomInBoxPresenterFactory");
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_ds1AlarmsErrorsZoomInBoxPresenterFactory = ds1AlarmsErrorsZoomInBoxPresenterFactory;
            // This call must come after View and the factory field are assigned, because
            // RegisterChildPresenters reads both.
            RegisterChildPresenters();
        }

        #region Overrides of DbModelApplicationViewPresenter
        protected sealed override void OnApplicationConnectModels()
        {
            // The action comes from the nested zoom-in box layout parameter, and the caption text
            // comes from the provider's globalization processor.
            View.DS1ZoomBox.Action = LayoutParam.DS1ZoomInBoxLayoutParam.ShowViewAction;
            View.DS1ZoomBox.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
        }
        protected sealed override void OnApplicationDisconnectModels()
        {
            // The Text set on connect is not reset here, so the caption stays on the box after
            // disconnect.
            View.DS1ZoomBox.Action = null;
        }
        #endregion

        private void RegisterChildPresenters()
        {
            // The sub-views are read from View while the constructor runs. On the control shown,
            // those properties are set only by its wrap step, so each child presenter gets
            // whatever value the property holds at that moment.
            RegisterChildPresenter(m_ds1AlarmsErrorsZoomInBoxPresenterFactory.CreateDS1AlarmsCondensedPresenter(View.DS1AlarmsView));
            RegisterChildPresenter(m_ds1AlarmsErrorsZoomInBoxPresenterFactory.CreateDS1ErrorsCondensedPresenter(View.DS1ErrorsView));
        }
    }
}
