using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Implements the <see cref="IApplicationViewPresenter"/> of the concrete
    /// <see cref="IE3AlarmsErrorsView"/> UI container.
    /// </summary>
    public class E3AlarmsErrorsPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Creates presenters for the required subviews.
        /// </summary>
        private readonly IE3AlarmsErrorsPresenterFactory m_e3AlarmsErrorsPresenterFactory;

        /// <summary>
        /// Gets or sets the <see cref="IE3AlarmsErrorsView"/> implementation.
        /// </summary>
        private IE3AlarmsErrorsView View { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IE3AlarmsErrorsModelProvider"/> that provides all
        /// required models.
        /// </summary>
        private IE3AlarmsErrorsModelProvider ModelProvider { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="E3AlarmsErrorsPresenter"/> class.
        /// </summary>
        /// <param name="view">The <see cref="IE3AlarmsErrorsView"/> implementation.</param>
        /// <param name="modelProvider">Provides all required models.</param>
        /// <param name="modelDistributionManager">Distributes the models throught all
        /// registered presenters.</param>
        /// <param name="viewItemPresenterFactory">Allows the creation of different view item presenter 
        /// for the diffrent view items.</param>
        /// <param name="e3AlarmsErrorsPresenterFactory">This factory provides presenters for the alarms and errors child views.
        /// </param>                                                                                      
        public E3AlarmsErrorsPresenter(IE3AlarmsErrorsView view,
            IE3AlarmsErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IE3AlarmsErrorsPresenterFactory e3AlarmsErrorsPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
            // This factory is not guarded, unlike view and model provider, so a null factory fails
            // only inside RegisterChildPresenters.
            m_e3AlarmsErrorsPresenterFactory = e3AlarmsErrorsPresenterFactory;
            // Child presenters are registered during construction, which needs View already set
            // and its alarm and error subviews available.
            RegisterChildPresenters();
        }

        /// <summary>
        /// See <see cref="DbModelApplicationViewPresenter.OnApplicationConnectModels"/>.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // The E3 title is refreshed on every model connect so it shows the current localised
            // caption instead of the designer default.
            View.E3Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
        }

        /// <summary>
        /// Registers child presenters.
        /// </summary> 
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_e3AlarmsErrorsPresenterFactory.CreateE3AlarmsDetailedPresenter(View.E3AlarmsView));
            RegisterChildPresenter(m_e3AlarmsErrorsPresenterFactory.CreateE3ErrorsDetailedPresenter(View.E3ErrorsView));
        }
    }
}
