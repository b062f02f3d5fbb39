/*
 * Assembles the dual-port performance monitoring screen from two child presenters and handles no
 * models of its own. The constructor checks its arguments, stores the view, model provider and
 * factory, and then asks the factory for one dual-port EPMS presenter per standard. Each child
 * presenter is paired with the view control for that standard, the matching model provider and a
 * layout parameter naming the same standard. These children are registered with the base presenter
 * at construction, so their lifecycle follows this presenter's lifecycle from then on.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternDualPortPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        #region Constructors

        #region PatternDualPortPerformanceMonitoringPresenter

        public PatternDualPortPerformanceMonitoringPresenter(IPatternDualPortPerformanceMonitoringView view,
                                                             IPatternDualPortPerformanceMonitoringModelProvider modelProvider,
                                                             IEpmsPresenterFactory epmsPresenterFactory,
                                                              IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            // The factory is stored and used at once below, so it must be usable at construction
            // time.
            EpmsPresenterFactory = epmsPresenterFactory;

            // Pairs the control for G821 with the G821 model provider and a G821 layout parameter;
            // if these three did not name the same standard, the control would show data from the
            // other standard.
            RegisterChildPresenter(EpmsPresenterFactory.CreateDualPortEpmsAppControlPresenter(View.G821IsmControl, ModelProvider.PatternDualPortEpmsG821IsmModelProvider,
                                  new EpmsLayoutParam(EpmsStandard.G821)));
            // The view property used here is named M2100OosmIsmControl, and it returns the control
            // whose Standard is set to M2100Oosm.
            RegisterChildPresenter(EpmsPresenterFactory.CreateDualPortEpmsAppControlPresenter(View.M2100OosmIsmControl, ModelProvider.PatternDualPortEpmsM2100OosmModelProvider,
                                  new EpmsLayoutParam(EpmsStandard.M2100Oosm)));
        }

        #endregion

        #endregion

        #region Properties

        #region View

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        private IPatternDualPortPerformanceMonitoringView View { get; set; }

        #endregion

        #region ModelProvider

        /// <summary>
        /// Gets or sets the model provider.
        /// </summary>
        /// <value>The model provider.</value>
        private IPatternDualPortPerformanceMonitoringModelProvider ModelProvider { get; set; }

        #endregion

        #region EpmsPresenterFactory

        /// <summary>
        /// Gets or sets the epms presenter factory.
        /// </summary>
        /// <value>The epms presenter factory.</value>
        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        #endregion

        #endregion
    }
}
