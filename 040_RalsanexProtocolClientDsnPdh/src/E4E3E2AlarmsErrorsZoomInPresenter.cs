/*
 * Builds the zoom-in page presenter on top of AlarmErrorPresenter. The base class receives the
 * view, the model provider, the layout and the error-injection settings. This class adds one child
 * presenter for each layer panel of the page, all made by a dedicated factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4E3E2AlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        private readonly IE4E3E2AlarmsErrorsZoomInView m_view;
        private readonly IE4E3E2AlarmsErrorsPresenterFactory m_e4E3E2AlarmsErrorsPresenterFactory;

        public E4E3E2AlarmsErrorsZoomInPresenter(IE4E3E2AlarmsErrorsZoomInView view, IAlarmErrorModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IE4E3E2AlarmsErrorsPresenterFactory e4E3E2AlarmsErrorsPresenterFactory, IAlarmErrorLayoutParam layoutParam, IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here. The view and the other arguments are passed to the
            // base constructor unchecked by this class.
            Guard.ThrowIfParamNull(e4E3E2AlarmsErrorsPresenterFactory,"e4E3E2AlarmsErrorsPresenterFactory");
            
            m_view = view;
            m_e4E3E2AlarmsErrorsPresenterFactory = e4E3E2AlarmsErrorsPresenterFactory;

            // Runs inside the constructor, so the view's three layer properties are read at
            // construction time. If the page has not wrapped its controls yet, they are still null
            // and null reaches the factory.
            RegisterChildPresenters();
        }

        /// <summary>
        /// Creates and registers one child presenter per layer, in the order E4, E3, E2. Each is
        /// bound to the matching view from the page.
        /// </summary>
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_e4E3E2AlarmsErrorsPresenterFactory.CreateE4AlarmsErrorsAppControlPresenter(m_view.E4AlarmsErrorsView));
            RegisterChildPresenter(m_e4E3E2AlarmsErrorsPresenterFactory.CreateE3AlarmsErrorsAppControlPresenter(m_view.E3AlarmsErrorsView));
            RegisterChildPresenter(m_e4E3E2AlarmsErrorsPresenterFactory.CreateE2AlarmsErrorsAppControlPresenter(m_view.E2AlarmsErrorsView));
        }
    }
}
