/*
 * Connects the dual-port E1 performance monitoring view to its data. The constructor builds one
 * child presenter per standard through the EPMS presenter factory. Each child gets the view
 * control, model provider and layout parameter for the same standard. The class adds no behaviour
 * beyond this wiring; connection and delivery come from DbModelApplicationViewPresenter.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1DualPortPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        private IE1DualPortPerformanceMonitoringView View { get; set; }
        private IE1DualPortPerformanceMonitoringModelProvider ModelProvider { get; set; }
        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        public E1DualPortPerformanceMonitoringPresenter(IE1DualPortPerformanceMonitoringView view,
                                                        IE1DualPortPerformanceMonitoringModelProvider modelProvider,
                                                        IEpmsPresenterFactory epmsPresenterFactory,
                                                        IModelDistributionManagerFactory modelDistributionManager,
                                                        IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // The properties are stored before the child presenters are built, because the calls
            // below read View and ModelProvider rather than the parameters.
            View = view;
            ModelProvider = modelProvider;
            EpmsPresenterFactory = epmsPresenterFactory;

            // All three arguments must name G826Ism: the view control, the model provider and the
            // layout parameter. Mixing standards here would pair one standard's data with
            // another's layout.
            RegisterChildPresenter(
                EpmsPresenterFactory.CreateDualPortEpmsAppControlPresenter(View.G826IsmControl, ModelProvider.E1DualPortEpmsG826IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G826Ism)));
            // The same pairing for M2100Ism; the child presenters are registered in G826Ism then
            // M2100Ism order.
            RegisterChildPresenter(
                EpmsPresenterFactory.CreateDualPortEpmsAppControlPresenter(View.M2100IsmControl, ModelProvider.E1DualPortEpmsM2100IsmModelProvider, new EpmsLayoutParam(EpmsStandard.M2100Ism)));
        }
    }
}
