using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;


namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Presenter of the <see cref="ISonetDsnDecoupledScenarioParameterSettingsView"/> interface.
	/// </summary>
	internal abstract class SonetDsnDecoupledScenarioParameterSettingsPresenter<TIView, TModelProvider, TInterfaceControlPresenterFactory> : DbModelApplicationViewPresenter
		where TIView : ISonetDsnDecoupledScenarioParameterSettingsView
		where TModelProvider : ISonetDsnDecoupledScenarioParameterSettingsModelProvider
		where TInterfaceControlPresenterFactory : ISonetDsnInterfacePageAppControlPresenterFactory
	{
		/// <summary>
		/// The factory used for the creation of Sonet Sdh Interface Page Presenters.
		/// </summary>
		private readonly TInterfaceControlPresenterFactory m_interfacePageAppControlPresenterFactory;

		/// <summary>
		/// The used <see cref="TIView"/>.
		/// </summary>
		private readonly TIView m_view;

        /// <summary>
        /// Gets the used <see cref="TModelProvider"/>.
        /// </summary>
        private readonly TModelProvider m_modelProvider;

        /// <summary>
        /// Gets the used <see cref="IInterfaceConfigurationLayoutParam"/>.
        /// </summary>
        private readonly IInterfaceConfigurationLayoutParam m_layoutParam;



		/// <summary>
		/// Registers child presenters to the current instance.
		/// </summary>
		/// <param name="view">The used <see cref="TIView"/>.</param>
		/// <param name="modelProvider">The used <see cref="TModelProvider"/>.</param>
		/// <param name="interfaceControlPresenterFactory">The factory used to create several derived presenters.</param>
		protected abstract void OnRegisterChildPresenters(TIView view, TModelProvider modelProvider, TInterfaceControlPresenterFactory interfaceControlPresenterFactory);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">The used <see cref="TIView"/>.</param>
		/// <param name="modelProvider">The used <see cref="TModelProvider"/>.</param>
		protected SonetDsnDecoupledScenarioParameterSettingsPresenter(TIView view, TModelProvider modelProvider, IInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory, TInterfaceControlPresenterFactory interfacePageAppControlPresenterFactory)
			: base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			// All four dependencies are checked before RegisterChildPresenters runs, because that
			// method dereferences every one of them.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");
			Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");
			
			m_view = view;
			m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
			m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

			// This runs inside the base constructor chain, so the derived
			// OnRegisterChildPresenters is called before any derived constructor body has run.
			// Overrides must rely only on their parameters, not on their own fields.
			RegisterChildPresenters();
		}

		protected override void OnApplicationConnectModels()
		{
		}

		/// <summary>
		/// Registers child presenters to the current instance.
		/// </summary>
		private void RegisterChildPresenters()
		{
            // The Tx and Rx interface presenters share one layout parameter, so both columns are
            // laid out with the same settings.
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateTxInterfaceConfigurationPresenter(m_view.TxInterfaceConfigurationControlView, m_modelProvider.TxConnectorModelProvider, m_layoutParam));
			RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateRxInterfaceConfigurationPresenter(m_view.RxInterfaceConfigurationControlView, m_modelProvider.RxConnectorModelProvider, m_layoutParam));
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateTxFramingConfigurationControlPresenter(m_view.FramingControlView));
			RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternCoupledPresenter(m_view.PatternControlView, m_modelProvider.PatternConfigurationModelProvider));

			// The shared interface, framing and pattern presenters are registered first. The
			// derived class then adds its own presenters, such as the Rx HOP/LOP presenter.
			OnRegisterChildPresenters(m_view, m_modelProvider, m_interfacePageAppControlPresenterFactory);
		}
	}
}
