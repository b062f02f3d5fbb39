/*
 * Chooses which child presenters drive the decoupled DSN/PDH settings page, based on the Tx and Rx
 * mappings carried by the layout parameter. The constructor hands every dependency to a generic
 * base presenter that is typed on this page's view, model provider, layout parameter and presenter
 * factory. OnRegisterChildPresenter, an override of a base hook, asks the factory for presenters
 * and registers them. Each presenter is bound to one sub-view exposed by the page. The same
 * mapping test also sets the muxed sub-view's visibility, so the page's layout and the set of
 * registered presenters follow one decision.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter for the decoupled DSN/PDH bert scenario parameter settings page.
    /// </summary>
    public class DsnDecoupledScenarioParameterSettingsPresenter:
                                                                                    DsnPdhDecoupledScenarioParameterSettingsPresenter
                                                                                        <IDsnDecoupledScenarioParameterSettingsView, 
                                                                                         IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider,
                                                                                         IDecoupledPhysicalInterfaceConfigurationLayoutParam,
                                                                                         IDsnPdhInterfacePageAppControlPresenterFactory>
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">View to present the scenario parameter settings to the user.</param>
        /// <param name="modelProvider">Model provider to acquire the data model of the view.</param>
        /// <param name="layoutParam">Layout to set on view</param>
        /// <param name="modelDistributionManager">Manage the model distributtion to shared resource views sructure areas</param>
        /// <param name="viewItemPresenterFactory">Window content presenter factory</param>
        /// <param name="interfacePageAppControlPresenterFactory">Interface page application control factory</param>
        public DsnDecoupledScenarioParameterSettingsPresenter(IDsnDecoupledScenarioParameterSettingsView view, 
                                                                                            IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
                                                                                            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                                                            IModelDistributionManagerFactory modelDistributionManager,
                                                                                            IViewItemPresenterFactory viewItemPresenterFactory,
                                                                                            IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
        {
            // These checks run only after the base constructor has already received the same
            // arguments. A null view, layout parameter or factory throws here. modelProvider,
            // modelDistributionManager and viewItemPresenterFactory are not checked in this
            // constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");
        }
        #endregion

        #region BasePagePresenter
        protected override void OnRegisterChildPresenter(IDsnDecoupledScenarioParameterSettingsView view, 
                                                                             IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
                                                                             IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam, 
                                                                             IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            // These three presenters are registered for every mapping pair. Both interface
            // presenters receive the same layoutParam, while the auto-detect presenter is created
            // from its view alone. The Tx presenter is registered before the Rx presenter, and the
            // Rx presenter before auto-detect.
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateTxDsnDecoupledInterfaceConfigurationPresenter(view.TxPhysicalInterfaceConfigurationView, layoutParam));
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateRxDsnDecoupledInterfaceConfigurationPresenter(view.RxPhysicalInterfaceConfigurationView, layoutParam));
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.AutoDetectAppControlPresenter(view.AutoDetectAppControlView));

            // Only these seven Tx/Rx mapping pairs show the muxed configuration: Ds3Ds1/Ds3Ds1,
            // Ds3Ds1/Ds1, E1/Ds3E1, Ds1/Ds1, Ds1/Ds3Ds1, Ds3E1/E1 and Ds3E1/Ds3E1. Any other pair,
            // including Ds3/Ds3, hides it and registers no muxed presenters.
            if ((layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1
                && layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1)
                || (layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1
                && layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds1)
                || (layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1
                && layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1)
                || (layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1
                && layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds1)
                || (layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1
                && layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1)
                || (layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1
                && layoutParam.DsnPdhMappingRx == DsnPdhMapping.E1)
                || (layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1
                && layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1))
            {
                // Example: Tx Ds3E1 with Rx E1 matches a listed pair, so the panel is shown and
                // five presenters are registered in total. Tx E1 with Rx E1 matches no pair, which
                // leaves three presenters and a hidden panel. The visibility flag is set before
                // the muxed presenters are created.
                view.DecoupledDsnPdhMuxedAppControlStatus = true;
                // The Rx and Tx muxed presenters are bound to the same muxed sub-view and the same
                // layoutParam, and the Rx presenter is registered first. Both are created only in
                // this branch, so the hidden case has no muxed presenter at all.
                RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateRxDsnDecoupledhMuxedConfigurationControlPresenter(view.DecoupledDsnPdhMuxedAppCtrlView, layoutParam));
                RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateTxDsnDecoupledhMuxedConfigurationControlPresenter(view.DecoupledDsnPdhMuxedAppCtrlView, layoutParam));
            }
            else
               view.DecoupledDsnPdhMuxedAppControlStatus = false;

        }
        #endregion

    }
}
