using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{  
    /// <summary>
    /// Implements the <see cref="IApplicationViewPresenter"/> of the concrete
    /// E3E2AlarmsErrorsZoomInView UI container.
    /// </summary>
    public class E3E2AlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        /// <summary>
        /// Provides the <see cref = "IE3E2AlarmsErrorsZoomInView"/>.
        /// </summary>
        private readonly IE3E2AlarmsErrorsZoomInView m_view;

/// <summary>
/// This factory provides e3 and e2 presenters for alarms and errors.
/// </summary>
private readonly IE3E2AlarmsErrorsPresenterFactory m_e3E2AlarmsErrorsPresenterFactory;
        /// <summary>
        /// Creates a new <see cref="E3E2AlarmsErrorsZoomInPresenter"/>.
        /// </summary>
        /// <param name="view">Represents the user interface behavior of the model.</param>
        /// <param name="modelProvider">Provides model needed by the view.</param>
        /// <param name="modelDistributionManager">Distributes the models throught all
        /// registered presenters.></param>
        /// <param name="viewItemPresenterFactory">Provides view item presenters for the 
        /// various subelements of the view.</param>
        /// <param name="layoutParam">Allows to access the layout constants.</param>
        /// <param name="errorInjectionConfigCtrlStripSizeSetterParam">Sets the vertical start position of the
        /// child views relativ to the height of all controlstrips added by the error injection.</param>
        /// <param name="errorInjectionPresenterFactory">Creates all presenters required for the implementation of the error injection.</param>

/// <param name="e3E2AlarmsErrorsPresenterFactory">This factory provides e3 and e2 presenters for alarms and errors.
/// </param>
       public E3E2AlarmsErrorsZoomInPresenter(IE3E2AlarmsErrorsZoomInView view, 
                                        IAlarmErrorModelProvider modelProvider, 
                                        IModelDistributionManagerFactory modelDistributionManager,
                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                        IE3E2AlarmsErrorsPresenterFactory e3E2AlarmsErrorsPresenterFactory,
                                        IAlarmErrorLayoutParam layoutParam,
                                        IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
                                        IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
           : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // The other parameters are checked by the base constructor, if at all; only the
            // factory is guarded here because this class alone uses it.
            Guard.ThrowIfParamNull(e3E2AlarmsErrorsPresenterFactory, "e3E2AlarmsErrorsPresenterFactory");
            m_view = view;
            m_e3E2AlarmsErrorsPresenterFactory = e3E2AlarmsErrorsPresenterFactory;
            // Child presenters are created in the constructor, so the view must already expose
            // E2AlarmsErrorsView and E3AlarmsErrorsView when this presenter is built. If it does
            // not, the factory receives null views.
            RegisterChildPresenters();

        }

        /// <summary>
        /// Register the child presenters of this presenter.
        /// </summary>
       private void RegisterChildPresenters()
       {
           // E2 is registered before E3. Any order dependence of the children would follow this
           // sequence.
           base.RegisterChildPresenter(m_e3E2AlarmsErrorsPresenterFactory.CreateE2AlarmsErrorsAppControlPresenter(m_view.E2AlarmsErrorsView));
           base.RegisterChildPresenter(m_e3E2AlarmsErrorsPresenterFactory.CreateE3AlarmsErrorsAppControlPresenter(m_view.E3AlarmsErrorsView));
       } 
    }
}
