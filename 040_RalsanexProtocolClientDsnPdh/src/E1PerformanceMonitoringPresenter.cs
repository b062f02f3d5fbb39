/*
 * Single-port counterpart of the dual-port presenter. The constructor asks the EPMS presenter
 * factory for one single-port child presenter per standard. Each child gets the view control,
 * model provider and layout parameter for the same standard. The class adds no behaviour beyond
 * this wiring.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1PerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        private IE1PerformanceMonitoringView View { get; set; }
        private IE1PerformanceMonitoringModelProvider ModelProvider { get; set; }
        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        public E1PerformanceMonitoringPresenter(IE1PerformanceMonitoringView view, 
                                                IE1PerformanceMonitoringModelProvider modelProvider,
                                                IEpmsPresenterFactory epmsPresenterFactory,
                                                IModelDistributionManagerFactory modelDistributionManager,
                                                IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // Stored first because the factory calls below read the properties, not the
            // parameters.
            View = view;
            ModelProvider = modelProvider;
            EpmsPresenterFactory = epmsPresenterFactory;

            // The G826Ism control, the G826Ism model provider and a G826Ism layout parameter must
            // all agree on the standard.
            RegisterChildPresenter(
                EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G826IsmControl, ModelProvider.E1EpmsG826IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G826Ism)));
            // The same pairing for M2100Ism, registered after G826Ism.
            RegisterChildPresenter(
                EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2100IsmControl, ModelProvider.E1EpmsM2100IsmModelProvider, new EpmsLayoutParam(EpmsStandard.M2100Ism)));            
        }
    }
}
