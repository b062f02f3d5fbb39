using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presents a view that acts as a user interface for a Ds-3 port performance monitoring. 
    /// </summary>
    public class Ds3PerformanceMonitoringPresenter : DbModelApplicationViewPresenter
    {
        #region Properties

        /// <summary>
        /// Accesses the view binded to the Ds-3 port performance monitoring.
        /// </summary>
        private IDs3PerformanceMonitoringView View
        {
            get;
            set;
        }

        /// <summary>
        /// Accesses the model provider of the Ds-3 port performance monitoring
        /// </summary>
        private IDs3PerformanceMonitoringModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Accesses the factory of EPMS GUI presenter.
        /// </summary>
        private IEpmsPresenterFactory EpmsPresenterFactory
        {
            get;
            set;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructs <see cref="Ds3PerformanceMonitoringPresenter"/> object.
        /// </summary>
        /// <param name="modelProvider">The Ds-3 port performance monitoring model provider.</param>
        /// <param name="view">The interface of performance monitoring view for which we are constructing the Ds-3 performance monitoring page.</param>
        /// <param name="epmsPresenterFactory">factory of EPMS GUI presenter.</param>
        /// <param name="modelDistributionManager">An <see cref="IModelDistributionManager"/>.</param>
        /// <param name="viewItemPresenterFactory">An <see cref="IViewItemPresenterFactory"/>.</param>
        /// <exception cref="ArgumentNullException">Exception thrown when view parameter passed in is a null reference.</exception>
        /// <exception cref="ArgumentNullException">Exception thrown when modelProvider parameter passed in is a null reference.</exception>
        public Ds3PerformanceMonitoringPresenter(IDs3PerformanceMonitoringView view, IDs3PerformanceMonitoringModelProvider modelProvider, IEpmsPresenterFactory epmsPresenterFactory, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // A null view or model provider fails here, before the child presenters below
            // dereference them.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // These are assigned before the registrations below because both registrations read
            // View, ModelProvider and EpmsPresenterFactory.
            View = view;
            ModelProvider = modelProvider;
            EpmsPresenterFactory = epmsPresenterFactory;

            // Each child presenter pairs a view control with the model provider for the same
            // standard. Swapping G.826 and M.2100 here would show one standard's statistics under
            // the other's layout.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G826IsmControl, ModelProvider.Ds3EpmsG826IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G826Ism)));
            // The layout parameter must name the same standard that the designer set on the M.2100
            // control, or the control and its presenter disagree.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2100IsmControl, ModelProvider.Ds3EpmsM2100IsmModelProvider, new EpmsLayoutParam(EpmsStandard.M2100Ism)));
        }

        #endregion
    }
}
