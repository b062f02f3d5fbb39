/*
 * Generic presenter for the coupled SONET/DSn parameter settings page. The constructor validates
 * its inputs and sets the view's layout from the Tx LO type and mapping. It then registers one
 * child presenter per control view, each built by the interface page factory from the matching
 * model provider. Only DS1 and DS3/DS1 mappings get a loopback presenter. Subclasses add
 * presenters through OnRegisterChildPresenters, which runs last, inside this constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using ICoupledFrequencyView = Ralsanex.Protocol.Client.Connectors.ICoupledFrequencyView;
using IPatternView = Ralsanex.Protocol.Client.Pattern.IPatternView;
using IFramingConfigurationControlView = Ralsanex.Protocol.Client.DsnPdh.IFramingConfigurationControlView;
using Ralsanex.Protocol.Application.ModelServices;
using IApplicationViewPresenter = Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class SonetDsnCoupledScenarioParameterSettingsPresenter<TIView, TModelProvider, TInterfaceAppControlPresenterFactory> : DbModelApplicationViewPresenter where TIView : ISonetDsnCoupledScenarioParameterSettingsView where TModelProvider : ISonetDsnCoupledScenarioParameterSettingsModelProvider where TInterfaceAppControlPresenterFactory : ISonetDsnInterfacePageAppControlPresenterFactory
    {
        /// <summary>
        /// Holds the Tx LO type and DS mapping that drive both the view mode and the choice of
        /// loopback presenter.
        /// </summary>
        ISonetDsnCoupledScenarioParameterSettingsLayoutParam LayoutParam { get; set; }
        TIView View { get; set; }

        public SonetDsnCoupledScenarioParameterSettingsPresenter(TIView view, TModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetDsnCoupledScenarioParameterSettingsLayoutParam layoutParam, TInterfaceAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // The view is passed to the base constructor before this check runs, so a null view
            // reaches the base first.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            LayoutParam = layoutParam;
            View = view;
            // The view mode is set before any child presenter is created, so presenters attach to
            // controls that are already placed and shown or hidden for this mapping.
            View.SetViewMode(LayoutParam.LoTypeTx, LayoutParam.DsnPdhMappingTx);
            // Registration runs inside the constructor. The virtual hook it calls executes before
            // any derived constructor body.
            RegisterChildPresenters(view, modelProvider, interfacePageAppControlPresenterFactory);
        }

        protected override void OnApplicationConnectModels()
        {
            // No additional models are used.
        }
        private void RegisterChildPresenters(TIView view, TModelProvider modelProvider, TInterfaceAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreatePatternCoupledPresenter(
                view.PatternControlView, modelProvider.PatternConfigurationModelProvider));

            RegisterChildPresenter(interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.
                CreateCoupledHopLopControlPresenter(view.HopLopControlView, modelProvider.HopLopCoupledInterfaceModelProvider));

            RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateFrequencyControlPresenter(view.FrequencyControlView));

            RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateTxFramingConfigurationControlPresenter(view.FramingControlView));

            // No default branch: every other mapping registers no loopback presenter, and the page
            // keeps the loopback control hidden for those mappings.
            switch (LayoutParam.DsnPdhMappingTx)
            {
                case Instrument.TFDsnTypes.DsnPdhMapping.Ds1:
                case Instrument.TFDsnTypes.DsnPdhMapping.Ds3Ds1:

                    RegisterChildPresenter(interfacePageAppControlPresenterFactory.CreateDs1LoopbackAppControlPresenter(view.Ds1LoopbackView));
                    break;
            }

            // Called after all base presenters are registered, so subclass presenters always come
            // last.
            OnRegisterChildPresenters(view, modelProvider, interfacePageAppControlPresenterFactory);
        }

        /// <summary>
        /// Extension point for subclasses; the electrical presenter uses it to add its interface
        /// configuration presenter.
        /// </summary>
        protected virtual void OnRegisterChildPresenters(TIView view, TModelProvider modelProvider, TInterfaceAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            // Do nothing.
        }
    }
}
