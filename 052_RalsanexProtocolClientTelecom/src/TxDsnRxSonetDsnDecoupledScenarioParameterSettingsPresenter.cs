using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;


namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Presenter for the <see cref="ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView"/> interface.
	/// </summary>
	internal class TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPresenter : SonetDsnDecoupledScenarioParameterSettingsPresenter<ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView, ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider, ISonetDsnInterfacePageAppControlPresenterFactory>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">The used <see cref="ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView"/> view.</param>
		/// <param name="modelProvider">The used <see cref="ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider"/>.</param>
		/// <param name="layoutParam">The used <see cref="IInterfaceConfigurationLayoutParam"/>.</param>
        /// <param name="interfacePageAppControlPresenterFactory">The used <see cref="ISonetDsnInterfacePageAppControlPresenterFactory"/>.</param>
        public TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPresenter(ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView view, ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider modelProvider, IInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory, ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, layoutParam, modelDistributionManagerFactory, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
		{
        }

        /// <summary>
        /// This overrides the base with an empty body again, so this page binds no models of its
        /// own. Its data comes only through the child presenters.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
        }

        /// <summary>
        /// Registers child presenters to the current instance.
        /// </summary>
        /// <param name="view">The used <see cref="ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView"/> view.</param>
        /// <param name="modelProvider">The used <see cref="ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider"/>.</param>
        /// <param name="interfacePageAppControlPresenterFactory">The used <see cref="ISonetDsnInterfacePageAppControlPresenterFactory"/>.</param>
        protected override void OnRegisterChildPresenters(ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView view, ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider modelProvider, ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            // Only the Rx HOP/LOP presenter is added here, since this page has receive path levels
            // but no transmit ones. It runs during the base constructor, so it must use only its
            // parameters.
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateRxHopLopControlPresenter(view.RxHopLopControlView, modelProvider.RxHopLopInterfaceModelProvider));
        }
	}
}
