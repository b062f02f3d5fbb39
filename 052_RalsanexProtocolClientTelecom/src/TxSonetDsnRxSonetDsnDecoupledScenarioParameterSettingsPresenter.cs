/*
 * Wires the decoupled SONET/DSN settings page to its models. Every constructor argument goes
 * straight to the generic base presenter. The class connects no models itself and registers
 * exactly two child presenters, one each for the Tx and Rx HopLop controls. Both come from the
 * SONET/SDH sub-factory, and each pairs a HopLop view with the model provider for the same
 * direction.
 */
using Ralsanex.Protocol.Client.Telecom.DataConsumerResults;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Capability;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TrafficBits;
using Ralsanex.Protocol.Application.Framework.Ftb1.DataProducerResults;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class TxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPresenter : SonetDsnDecoupledScenarioParameterSettingsPresenter<ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsView, ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider, ISonetDsnInterfacePageAppControlPresenterFactory>
    {
		/// <summary>
		/// Forwards all six arguments unchanged and stores nothing of its own.
		/// </summary>
		public TxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPresenter(ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsView view,
                ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider modelProvider,
				IInterfaceConfigurationLayoutParam layoutParam,
				IModelDistributionManagerFactory modelDistributionManagerFactory,
                IViewItemPresenterFactory viewItemPresenterFactory,
                ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base( view, modelProvider, layoutParam, modelDistributionManagerFactory, viewItemPresenterFactory, interfacePageAppControlPresenterFactory )
        {
        }

        /// <summary>
        /// Deliberately empty, so this class adds no model connections at this point.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
        }

        /// <summary>
        /// Tx view goes with the Tx model provider and Rx with Rx. Crossing them would bind each
        /// control to the other direction's settings. The interface, framing and pattern views get
        /// no child presenter here.
        /// </summary>
        protected override void OnRegisterChildPresenters(ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsView view,
                ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider modelProvider, ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {            
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateTxHopLopControlPresenter( view.TxHopLopControlView, modelProvider.TxHopLopInterfaceModelProvider));
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateRxHopLopControlPresenter( view.RxHopLopControlView, modelProvider.RxHopLopInterfaceModelProvider));
        }        
    }
}
