using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class <c>E3AlarmsErrorsZoomInPresenter</c> is the presenter for zoom in page E3 alarms and errors visualization.
    /// </summary>
    /// <remarks>
    /// The <c>E3AlarmsErrorsZoomInPresenter</c> is responsible for instantiating all child (sub-) presenters of type <c>IE3AlarmsPresenter</c> and <c>IE3ErrorsPresenter</c> 
    /// to handle respective alarm and error UI control instances such that alarms and errors of each downlink E3 data channel can be visualized independently. 
    /// As models for both, the alarm and the error visualization are independent from another, there is no need for including the same within a more specialized model.
    /// </remarks>
    public class E3AlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        #region fields
        private readonly IE3AlarmsErrorsZoomInView m_view;
        private readonly IE3AlarmsErrorsZoomInPagePresenterFactory m_e3AlarmsErrorsZoomInPagePresenterFactory;
        #endregion

        #region constructors

        /// <summary>
        /// Method <c>E3AlarmsErrorsZoomInPresenter</c> constructs an alarms and errors presenter object.
        /// </summary>
        public E3AlarmsErrorsZoomInPresenter(IE3AlarmsErrorsZoomInView view, IAlarmErrorModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, 
            IE3AlarmsErrorsZoomInPagePresenterFactory e3AlarmsErrorsZoomInPagePresenterFactory, IAlarmErrorLayoutParam layoutParam, 
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, 
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory) :
            base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, 
                errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the page-specific factory is checked here; the view and the other arguments are
            // passed to the base unchecked, so a null view is not caught here.
            Guard.ThrowIfParamNull(e3AlarmsErrorsZoomInPagePresenterFactory, "e3AlarmsErrorsZoomInPagePresenterFactory");
            // The view is kept in this class's own field because the base class does not expose it
            // in a form that gives E3AlarmsErrorsView.
            m_view = view;
            m_e3AlarmsErrorsZoomInPagePresenterFactory = e3AlarmsErrorsZoomInPagePresenterFactory;

            // This runs at the end of the constructor, so m_view.E3AlarmsErrorsView is read before
            // any later connect step. It is null unless the page has already wrapped its controls.
            RegisterChildPresenters();
        }

        #endregion

        #region child instantiation

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_e3AlarmsErrorsZoomInPagePresenterFactory.CreateE3AlarmsErrorsPresenter(m_view.E3AlarmsErrorsView));
        }

        #endregion
    }
}
