/*
 * Presenter for the E3/E2/E1 pattern alarm and error page: it hands the shared services to the
 * base presenter, then builds four child presenters through a page-specific factory, one per view
 * panel. Unlike the E1 and E4 presenters, it takes a page-specific layout parameter, and the
 * zoom-in box part of that parameter configures the E3/E2 child.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhE3E2E1PatternAlarmErrorPresenter : AlarmErrorPresenter
    {
        private readonly IDsnPdhE3E2E1PatternAlarmErrorView m_view;
        private readonly IDsnPdhE3E2E1PatternAlarmErrorModelProvider m_modelProvider;
        private readonly IDsnPdhE3E2E1PatternAlarmErrorPresenterFactory m_e3E2E1PatternAlarmErrorPresenterFactory;
        /// <summary>
        /// Same object the base constructor gets as its layout parameter, kept here with its
        /// specific type so that the zoom-in box layout can be read from it.
        /// </summary>
        private readonly IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam m_layoutParam;


        public DsnPdhE3E2E1PatternAlarmErrorPresenter(IDsnPdhE3E2E1PatternAlarmErrorView view,
                                               IDsnPdhE3E2E1PatternAlarmErrorModelProvider modelProvider,
                                               IModelDistributionManagerFactory modelDistributionManager,
                                               IViewItemPresenterFactory viewItemPresenterFactory,
                                               IDsnPdhE3E2E1PatternAlarmErrorPresenterFactory e3E2E1PatternAlarmErrorPresenterFactory,
                                               IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam layoutParam,
                                               IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
                                               IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here; it is the one argument the base constructor does
            // not receive.
            Guard.ThrowIfParamNull(e3E2E1PatternAlarmErrorPresenterFactory, "e3E2E1PatternAlarmErrorPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_e3E2E1PatternAlarmErrorPresenterFactory = e3E2E1PatternAlarmErrorPresenterFactory;

            // Runs after all four fields are set, since registration reads each of them.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(m_view.PatternSinglePortAlarmsErrorsView));
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreateE1AlarmsErrorsAppControlPresenter(m_view.E1AlarmsErrorsView));
            // The zoom-in box presenter takes the E3E2AlarmsErrorsZoomInBoxLayoutParam read from
            // the layout parameter at this moment. The remaining children get only their view,
            // plus the model provider for the interface child.
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreateE3E2AlarmsErrorsAppControlPresenter(m_view.E3E2AlarmsErrorsZoomInBoxView, m_layoutParam.E3E2AlarmsErrorsZoomInBoxLayoutParam));
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }
    }
}
