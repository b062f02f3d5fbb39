using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter for the DS1 PM control
    /// </summary>
    public class Ds1PerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        #region Properties

        /// <summary>
        /// The view and its two panels are fixed at construction and are not replaced afterwards.
        /// </summary>
        private IDs1PerformanceMonitoringView View
        {
            get;
            set;
        }

        private IDs1PerformanceMonitoringModelProvider ModelProvider
        {
            get;
            set;
        }

        private IEpmsPresenterFactory EpmsPresenterFactory
        {
            get;
            set;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Creates a new instance of the DS1 PM presenter
        /// </summary>
        /// <param name="view">The DS1 PM view</param>
        /// <param name="modelProvider">The DS1 PM model provider</param>
        /// <param name="epmsPresenterFactory">Factory for creating EPMS presenters</param>
        /// <param name="modelDistributionManager">Manager for disributing model change notifications</param>
        /// <param name="viewItemPresenterFactory">Factory for creating view item presenters</param>
        public Ds1PerformanceMonitoringPresenter(IDs1PerformanceMonitoringView view, IDs1PerformanceMonitoringModelProvider modelProvider, IEpmsPresenterFactory epmsPresenterFactory, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // The base constructor has already received the view. These are stored before the
            // child presenters are created, because creating them reads View and ModelProvider.
            View = view;
            ModelProvider = modelProvider;

            // The factory is used only inside this constructor. Keeping it in a property leaves it
            // available after construction.
            EpmsPresenterFactory = epmsPresenterFactory;

            // Each child presenter ties one panel to the model provider and layout of the same
            // standard. Mixing them up would show M.2100 data with G.826 layout, or the other way
            // round.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G826IsmControl, ModelProvider.Ds1EpmsG826IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G826Ism)));
            // The M.2100 panel uses EpmsStandard.M2100Ism. This must match the Standard given
            // to the M2100 panel in the view's designer code.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2100IsmControl, ModelProvider.Ds1EpmsM2100IsmModelProvider, new EpmsLayoutParam(EpmsStandard.M2100Ism)));
        }

        #endregion
    }
}
