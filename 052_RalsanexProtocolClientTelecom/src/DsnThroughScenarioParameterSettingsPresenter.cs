using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This class is used for a specific type of dsn pdh based bert board (Dsn). It contains non-generic business logic specified for this specific type. 
    /// </summary>
    public class DsnThroughScenarioParameterSettingsPresenter : 
        DsnPdhThroughScenarioParameterSettingsPresenter<IDsnThroughScenarioParameterSettingsView, IDsnPdhBertThroughScenarioParameterSettingsModelProvider, IRxPhysicalInterfaceConfigurationLayoutParam, IDsnPdhInterfacePageAppControlPresenterFactory>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The scenario parameter settings view.</param>
        /// <param name="modelProvider">The interface configuration model provider.</param>
        /// <param name="layoutParam">Layout parameters required.</param>
        /// <param name="modelDistributionManager">The model distribution manager needed for distributing models received from MTP.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory needed for presenting objects in the view using a unique context based on owner and view.</param>
        /// <param name="interfacePageAppControlPresenterFactory">The interface page app control presenter factory needed for creating presenters for the child views.</param>
        public DsnThroughScenarioParameterSettingsPresenter(
            IDsnThroughScenarioParameterSettingsView view, 
            IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam, 
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(
            view, 
            modelProvider, 
            layoutParam, 
            modelDistributionManager, 
            viewItemPresenterFactory, 
            interfacePageAppControlPresenterFactory)
        {
        }

        /// <summary>
        /// Registers the child presenters (PhysicalInterfaceConfigurationDsnControlPresenter and AutoDetectAppControlPresenter).
        /// </summary>
        protected override void OnRegisterChildPresenter(IDsnThroughScenarioParameterSettingsView view, IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider, IRxPhysicalInterfaceConfigurationLayoutParam layoutParam, IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            // The physical interface presenter receives the same layoutParam that the base class
            // uses to decide whether the multiplexing panel is shown.
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateDsnThroughInterfaceConfigurationPresenter(view.PhysicalInterfaceConfigurationView, layoutParam));
            // Both children are registered through the base constructor, after the pattern
            // presenter, so this method runs before this class's constructor body.
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.AutoDetectAppControlPresenter(view.AutoDetectAppControlView));
        }
    }
}
