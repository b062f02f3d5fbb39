/*
 * Presenter for the Section/RS monitoring view, with one child presenter. The constructor asks the
 * EPMS presenter factory for a single-port control presenter bound to the view's G829 control, the
 * G829 model provider and a G829 layout parameter, then registers it. The view can be either the
 * page or the report section, since both implement the view interface.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class SectionRsPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        private ISectionRsPerformanceMonitoringView View { get; set; }

        private ISectionRsPerformanceMonitoringModelProvider ModelProvider { get; set; }

        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        public SectionRsPerformanceMonitoringPresenter(ISectionRsPerformanceMonitoringView view,
                                                    ISectionRsPerformanceMonitoringModelProvider modelProvider,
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
            // G829IsmControl and the provider's G829 member are read during construction, so both
            // must be ready before this presenter is built.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G829IsmControl, ModelProvider.SectionRsEpmsG829IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G829Ism)));
        }
    }
}
