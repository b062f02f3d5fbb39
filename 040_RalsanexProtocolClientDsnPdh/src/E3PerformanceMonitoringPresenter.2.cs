/*
 * Builds the E3 performance monitoring screen from two single-port EPMS child presenters, one for
 * G.826 ISM and one for M.2100 ISM. All wiring happens in the constructor. For each standard, the
 * EPMS presenter factory builds a child from a view control, the matching E3 model provider and a
 * layout parameter for the same standard, and the child is registered with the base class. This
 * class adds no model handlers of its own.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E3PerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        private IE3PerformanceMonitoringView View { get; set; }

        private IE3PerformanceMonitoringModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Used only in the constructor to create the two child presenters.
        /// </summary>
        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        public E3PerformanceMonitoringPresenter(IE3PerformanceMonitoringView view,
                                                IE3PerformanceMonitoringModelProvider modelProvider,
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

            // View control, model provider and layout parameter must all refer to the same
            // standard, as they do in both calls.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G826IsmControl,
                                                                                                ModelProvider.E3EpmsG826IsmModelProvider,
                                                                                                new EpmsLayoutParam(EpmsStandard.G826Ism)));

            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2100IsmControl,
                                                                                                ModelProvider.E3EpmsM2100IsmModelProvider,
                                                                                                new EpmsLayoutParam(EpmsStandard.M2100Ism)));
        }
    }
}
