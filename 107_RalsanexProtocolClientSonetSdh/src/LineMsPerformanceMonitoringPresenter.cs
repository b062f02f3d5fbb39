/*
 * Presenter for the Line/MS monitoring page that handles no models itself. Its constructor asks
 * the EPMS presenter factory for one child presenter per standard: one pairs the G829 control with
 * the G829 model provider, and the other pairs the M2101 control with the M2101 provider. Each
 * child gets a layout parameter that names its standard, and both are registered with the base
 * class.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LineMsPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        private ILineMsPerformanceMonitoringView View { get; set; }

        private ILineMsPerformanceMonitoringModelProvider ModelProvider { get; set; }

        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        public LineMsPerformanceMonitoringPresenter(ILineMsPerformanceMonitoringView view,
                                                    ILineMsPerformanceMonitoringModelProvider modelProvider,
                                                    IEpmsPresenterFactory epmsPresenterFactory,
                                                    IModelDistributionManagerFactory modelDistributionManager,
                                                    IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
            EpmsPresenterFactory = epmsPresenterFactory;
            // The view's controls and the provider's sub-providers are read here during
            // construction, so they must already exist before this presenter is built.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G829IsmControl, ModelProvider.LineMsEpmsG829IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G829Ism)));
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2101IsmControl, ModelProvider.LineMsEpmsM2101IsmModelProvider, new EpmsLayoutParam(EpmsStandard.M2101Ism)));
        }
    }
}
