/*
 * Builds the E4 performance monitoring screen from two single-port EPMS child presenters, one for
 * G.826 ISM and one for M.2100 ISM, using the E4 model providers. All the work is done in the
 * constructor. The EPMS presenter factory pairs each view control with the matching model provider
 * and a layout parameter of the same standard, and each result is registered with the base class
 * as a child. Either E4PerformanceMonitoringPage or E4PerformanceMonitoringReportSection can serve
 * as the view, since both implement the view interface.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4PerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        private IE4PerformanceMonitoringView View { get; set; }

        private IE4PerformanceMonitoringModelProvider ModelProvider { get; set; }

        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        public E4PerformanceMonitoringPresenter(IE4PerformanceMonitoringView view,
                                                IE4PerformanceMonitoringModelProvider modelProvider,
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

            // Control, model provider and layout parameter all refer to G.826 ISM here and to
            // M.2100 ISM in the next call; they must stay aligned.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G826IsmControl,
                                                                                                ModelProvider.E4EpmsG826IsmModelProvider,
                                                                                                new EpmsLayoutParam(EpmsStandard.G826Ism)));


            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2100IsmControl,
                                                                                                ModelProvider.E4EpmsM2100IsmModelProvider,
                                                                                                new EpmsLayoutParam(EpmsStandard.M2100Ism)));
        }
    }
}
