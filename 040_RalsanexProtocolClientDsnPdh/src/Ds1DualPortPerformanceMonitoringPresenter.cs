/*
 * Wires the dual-port DS1 performance-monitoring view to its data and has no logic beyond that.
 * Its constructor creates one child presenter for each standard through the factory. It pairs the
 * view's G.826 ISM control with the G.826 ISM model provider, and the M.2100 ISM control with the
 * M.2100 ISM provider. Each child also gets an EpmsLayoutParam for its standard.
 */
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class Ds1DualPortPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        #region Constructor

        public Ds1DualPortPerformanceMonitoringPresenter(IDs1DualPortPerformanceMonitoringView view, IDs1DualPortPerformanceMonitoringModelProvider modelProvider, IEpmsPresenterFactory epmsPresenterFactory, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // All three checked arguments are used later in this constructor, so they are checked
            // before any child presenter is built.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(epmsPresenterFactory, "epmsPresenterFactory");

            View = view;
            ModelProvider = modelProvider;
            EpmsPresenterFactory = epmsPresenterFactory;

            // The control, model provider and EpmsStandard here must all name the same standard.
            // Mixing them would show one standard's statistics under the other's layout.
            RegisterChildPresenter(
                EpmsPresenterFactory
                    .CreateDualPortEpmsAppControlPresenter(
                        View.G826IsmControl,
                        ModelProvider.Ds1DualPortEpmsG826IsmModelProvider,
                        new EpmsLayoutParam(EpmsStandard.G826Ism)
                        )
                    );

            RegisterChildPresenter(EpmsPresenterFactory.CreateDualPortEpmsAppControlPresenter(
                View.M2100IsmControl,
                ModelProvider.Ds1DualPortEpmsM2100IsmModelProvider,
                new EpmsLayoutParam(EpmsStandard.M2100Ism)
                )
            );
        }

        #endregion

        #region Private Properties

        private IDs1DualPortPerformanceMonitoringView View { get; set; }
        private IDs1DualPortPerformanceMonitoringModelProvider ModelProvider { get; set; }
        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        #endregion
    }
}
