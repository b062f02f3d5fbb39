using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Business logic shared by the coupled DSn and PDH settings pages: the coupled pattern and the frequency panels
    /// for every mapping, and the multiplexing panel for the multiplexed transmit mappings; the derived classes add
    /// their physical interface panel.
    /// </summary>
    // Declared nowhere; written from PdhCoupledScenarioParameterSettingsPresenter, which derives from it, and from its
    // decoupled and through siblings (DsnPdhDecoupledScenarioParameterSettingsPresenter,
    // DsnPdhThroughScenarioParameterSettingsPresenter), whose forms it follows.
    public abstract class DsnPdhCoupledScenarioParameterSettingsPresenter<TIView, TModelProvider, TLayoutParam, TPresenterFactory> :
        DbModelApplicationViewPresenter
        where TIView : IDsnPdhBertCoupledScenarioParameterSettingsView
        where TModelProvider : IDsnPdhBertCoupledScenarioParameterSettingsModelProvider
        where TLayoutParam : ITxPhysicalInterfaceConfigurationLayoutParam
        where TPresenterFactory : IDsnPdhInterfacePageAppControlPresenterFactory
    {
        private readonly TPresenterFactory m_interfacePageAppControlPresenterFactory;
        private readonly TIView m_view;
        private readonly TModelProvider m_modelProvider;
        private readonly TLayoutParam m_layoutParam;
        private bool m_isConnected;
        private IApplicationViewPresenter m_dsnPdhMuxedConfigPresenter;

        protected DsnPdhCoupledScenarioParameterSettingsPresenter(TIView view, TModelProvider modelProvider, TLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            TPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

            RegisterChildPresenters();
        }

        /// <summary>
        /// The multiplexed transmit mappings (a tributary carried in a higher level) show the multiplexing panel with its own presenter, connected by hand
        /// and disconnected in OnApplicationDisconnectModels; every other mapping hides the panel.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E4E3E2:
                case DsnPdhMapping.E4E3E2E1:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_view.CoupledDsnPdhMuxedAppControlStatus = true;
                    m_dsnPdhMuxedConfigPresenter = m_interfacePageAppControlPresenterFactory.CreateCoupledDsnPdhMuxedConfigurationControlPresenter(m_view.CoupledDsnPdhMuxedConfView);
                    m_dsnPdhMuxedConfigPresenter.ConnectModels();
                    m_dsnPdhMuxedConfigPresenter.ConnectView();
                    m_isConnected = true;
                    break;
                default:
                    m_view.CoupledDsnPdhMuxedAppControlStatus = false;
                    break;
            }
        }

        protected override void OnApplicationDisconnectModels()
        {
            if (m_isConnected)
            {
                m_dsnPdhMuxedConfigPresenter.DisconnectModels();
                m_dsnPdhMuxedConfigPresenter.DisconnectView();
                m_isConnected = false;
            }
        }

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternCoupledPresenter(m_view.PatternControlView, m_modelProvider.PatternConfigurationModelProvider));
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateFrequencyControlPresenter(m_view.FrequencyControlView));
            OnRegisterChildPresenter(m_view, m_modelProvider, m_layoutParam, m_interfacePageAppControlPresenterFactory);
        }

        /// <summary>
        /// Derived classes register their own child presenters here.
        /// </summary>
        protected virtual void OnRegisterChildPresenter(TIView view, TModelProvider modelProvider, TLayoutParam layoutParam, TPresenterFactory interfacePageAppControlPresenterFactory)
        {
        }
    }
}
