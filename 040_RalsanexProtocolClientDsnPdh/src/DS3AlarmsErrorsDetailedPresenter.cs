/*
 * Presents a DS3 alarms-and-errors view. The constructor checks its inputs, stores the view and
 * model provider, then uses the factory to build child presenters for the view's alarms and errors
 * sub-views. When models connect, it puts the globalized DS3 caption into the view's title item.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DS3AlarmsErrorsDetailedPresenter : DbModelApplicationViewPresenter
    {
        private readonly IDS3AlarmsErrorsPresenterFactory m_ds3AlarmsErrorsPresenterFactory;
        private IDS3AlarmsErrorsView View { get; set; }
        private IDS3AlarmsErrorsModelProvider ModelProvider { get; set; }

        public DS3AlarmsErrorsDetailedPresenter(IDS3AlarmsErrorsView view,
                                                IDS3AlarmsErrorsModelProvider modelProvider,
                                                IModelDistributionManagerFactory modelDistributionManager,
                                                IViewItemPresenterFactory viewItemPresenterFactory,
                                                IDS3AlarmsErrorsPresenterFactory ds3AlarmsErrorsPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only these three are checked here; the model distribution manager and view item
            // presenter factory go straight to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(ds3AlarmsErrorsPresenterFactory, "ds3AlarmsErrorsPresenterFactory");

            View = view;
            ModelProvider = modelProvider;
            m_ds3AlarmsErrorsPresenterFactory = ds3AlarmsErrorsPresenterFactory;
            // Runs last because it reads both View and the factory field, and it reads the view's
            // sub-views now, at construction.
            RegisterChildPresenters();
        }

        /// <summary>
        /// Sets the DS3 title from the globalized caption
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // Ds3Title is read here, so the view must already provide its title item when models
            // connect.
            View.Ds3Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption;
        }

        /// <summary>
        /// Constructs and registers the children presenters
        /// </summary>
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_ds3AlarmsErrorsPresenterFactory.CreateDS3AlarmsDetailedPresenter(View.DS3AlarmsView));
            RegisterChildPresenter(m_ds3AlarmsErrorsPresenterFactory.CreateDS3ErrorsDetailedPresenter(View.DS3ErrorsView));
        }
    }
}
