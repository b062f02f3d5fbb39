/*
 * Presenter for the dual-port Ds3 performance monitoring page. It has no model subscriptions of
 * its own. Instead, its constructor creates two child presenters from the EPMS presenter factory,
 * one for each standard, and registers them. Each child pairs one of the view's controls with the
 * matching per-standard model provider and an EpmsLayoutParam for the same standard.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class Ds3DualPortPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        #region Variables
        #endregion

        #region Properties
        #endregion

        #region Methods
        /// <summary>
        /// The view must already expose both controls when this runs, because they are read here to
        /// build the children. The page creates them in its own constructor.
        /// </summary>
        public Ds3DualPortPerformanceMonitoringPresenter(
            IDs3DualPortPerformanceMonitoringView view,
            IDs3DualPortPerformanceMonitoringModelProvider modelProvider,
            IEpmsPresenterFactory epmsPresenterFactory,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            View = view;
            ModelProvider = modelProvider;
            EpmsPresenterFactory = epmsPresenterFactory;

            // Control, model provider and EpmsLayoutParam all have to name the same standard
            // (G826Ism here, M2100Ism below). Mixing them would show one standard's statistics
            // under the other's layout.
            RegisterChildPresenter(
                EpmsPresenterFactory.CreateDualPortEpmsAppControlPresenter(
                View.G826IsmControl, 
                ModelProvider.Ds3DualPortEpmsG826IsmModelProvider,
                new EpmsLayoutParam(EpmsStandard.G826Ism)));
            RegisterChildPresenter(
                EpmsPresenterFactory.CreateDualPortEpmsAppControlPresenter(
                View.M2100IsmControl, 
                ModelProvider.Ds3DualPortEpmsM2100IsmModelProvider,
                new EpmsLayoutParam(EpmsStandard.M2100Ism)));

        }
        #endregion

        #region Event Handling Methods
        #endregion

        #region GUI Component Properties
        // MVP GUI elements
        private IDs3DualPortPerformanceMonitoringView View { get; set; }
        /// <summary>
        /// The child presenters are handed the sub-providers taken from this provider.
        /// </summary>
        private IDs3DualPortPerformanceMonitoringModelProvider ModelProvider { get; set; }
        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }
        #endregion

        #region Local variables
        #endregion
    }
}
