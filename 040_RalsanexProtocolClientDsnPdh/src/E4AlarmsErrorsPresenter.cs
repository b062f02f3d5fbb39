using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class that manages the presentation logic for the alarms and errors.
    /// </summary>
    public class E4AlarmsErrorsPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        private IE4AlarmsErrorsView View { get; set; }

        /// <summary>
        /// Gets the model provider.
        /// </summary>
        /// <value>
        /// The model provider.
        /// </value>
        private IE4AlarmsErrorsModelProvider ModelProvider { get; set; }

        private readonly IE4AlarmsErrorsPresenterFactory m_e4AlarmsErrorsPresenterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="E4AlarmsErrorsPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The alarms and errors model provider.</param>
        /// <param name="modelDistributionManager">The alarms and errors distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item PresenterFactory.</param>
        /// <param name="e4AlarmsErrorsPresenterFactory">The E4 Alarms And Errors PresenterFactory.</param>
        public E4AlarmsErrorsPresenter(IE4AlarmsErrorsView view, IE4AlarmsErrorsModelProvider modelProvider, Ralsanex.Protocol.Application.ModelServices.IModelDistributionManagerFactory modelDistributionManager, Ralsanex.Protocol.Application.ModelServices.IViewItemPresenterFactory viewItemPresenterFactory, IE4AlarmsErrorsPresenterFactory e4AlarmsErrorsPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked for null. The presenter factory is stored as
            // passed.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            // View and the factory must be assigned before RegisterChildPresenters runs. Both are
            // read there, inside this constructor.
            View = view;
            ModelProvider = modelProvider;
            m_e4AlarmsErrorsPresenterFactory = e4AlarmsErrorsPresenterFactory;
            // The child presenters are created once, in the constructor. They receive whatever
            // E4AlarmsView and E4ErrorsView the view returns at this moment.
            RegisterChildPresenters();
        }

        /// <summary>
        /// Called when [application connect models].
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // The caption comes from the model provider's globalization processor each time models
            // connect. It replaces the designer's fixed "E4" title.
            View.E4Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E4Caption;
        }

        /// <summary>
        /// Registers the child presenters.
        /// </summary>
        private void RegisterChildPresenters()
        {
            // The alarms presenter is registered before the errors presenter. Each child is built
            // by the factory around the matching sub-view of this view.
            RegisterChildPresenter(m_e4AlarmsErrorsPresenterFactory.CreateE4AlarmsDetailedPresenter(View.E4AlarmsView));
            RegisterChildPresenter(m_e4AlarmsErrorsPresenterFactory.CreateE4ErrorsDetailedPresenter(View.E4ErrorsView));
        }
    }
}
