/*
 * Presenter for the E1 alarms/errors zoom-in page. Alarm-error handling, layout and error
 * injection arguments are handed to the AlarmErrorPresenter base, and this class only adds one
 * child presenter, which the page factory builds for the view's E1AlarmsErrorsView. The view is
 * also kept in a field of its own so RegisterChildPresenters can read that property.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1AlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        #region Fields

        private readonly IE1AlarmsErrorsZoomInView m_view;
        private readonly IE1AlarmsErrorsZoomInPagePresenterFactory m_e1AlarmsErrorsZoomInPagePresenterFactory;

        #endregion Fields

        #region Constructors

        public E1AlarmsErrorsZoomInPresenter(IE1AlarmsErrorsZoomInView view, IAlarmErrorModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IE1AlarmsErrorsZoomInPagePresenterFactory e1AlarmsErrorsZoomInPagePresenterFactory, IAlarmErrorLayoutParam layoutParam, IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here; the other arguments go straight to the base
            // constructor, which has already run.
            Guard.ThrowIfParamNull(e1AlarmsErrorsZoomInPagePresenterFactory, "e1AlarmsErrorsZoomInPagePresenterFactory");

            m_view = view;
            m_e1AlarmsErrorsZoomInPagePresenterFactory = e1AlarmsErrorsZoomInPagePresenterFactory;

            // Called last so that m_view and the factory field are set first. It reads
            // E1AlarmsErrorsView at this point, and on E1AlarmsErrorsZoomInPage that property is
            // null until controls are wrapped.
            RegisterChildPresenters();
        }

        #endregion Constructors

        #region Class internals

        #region ViewItemInitialization

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_e1AlarmsErrorsZoomInPagePresenterFactory.CreateE1AlarmsErrorsPresenter(m_view.E1AlarmsErrorsView));
        }

        #endregion ViewItemInitialization

        #endregion Class internals
    }
}
