/*
 * Presenter for the DS1 alarms/errors zoom-in page. Almost all dependencies go to the
 * AlarmErrorPresenter base. This class keeps the page view and a page presenter factory, and
 * registers one child presenter for the page's DS1AlarmsErrorsView.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DS1AlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        private readonly IDS1AlarmsErrorsZoomInView m_view;
        private readonly IDS1AlarmsErrorsZoomInPagePresenterFactory m_ds1AlarmsErrorsZoomInPagePresenterFactory;

        public DS1AlarmsErrorsZoomInPresenter(IDS1AlarmsErrorsZoomInView view, 
            IAlarmErrorModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDS1AlarmsErrorsZoomInPagePresenterFactory ds1AlarmsErrorsZoomInPagePresenterFactory, 
            IAlarmErrorLayoutParam layoutParam, 
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, 
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here. The other arguments are passed to the base
            // constructor unchanged.
            Guard.ThrowIfParamNull(ds1AlarmsErrorsZoomInPagePresenterFactory, "ds1AlarmsErrorsZoomInPagePresenterFactory");
            // The view is kept as IDS1AlarmsErrorsZoomInView so that its DS1AlarmsErrorsView
            // property can be read.
            m_view = view;
            m_ds1AlarmsErrorsZoomInPagePresenterFactory = ds1AlarmsErrorsZoomInPagePresenterFactory;
            // Runs last because it needs both m_view and the factory field to be assigned.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            // DS1AlarmsErrorsView is read once, when the presenter is constructed. The page sets
            // this property only when it wraps its controls.
            RegisterChildPresenter(m_ds1AlarmsErrorsZoomInPagePresenterFactory.CreateDS1AlarmsErrorsPresenter(m_view.DS1AlarmsErrorsView));
        }
    }
}
