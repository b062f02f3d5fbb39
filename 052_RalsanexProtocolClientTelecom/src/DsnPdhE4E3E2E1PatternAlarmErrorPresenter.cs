/*
 * Wires the E4/E3/E2/E1 pattern page to its presenters. Shared arguments go to the
 * AlarmErrorPresenter base. A page-specific factory builds one child presenter for each of the
 * view's four panels. The derived layout parameter is kept so that the zoom-in box presenter can
 * get its own sub-parameter. All children are created and registered inside the constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Telecom;


namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhE4E3E2E1PatternAlarmErrorPresenter : AlarmErrorPresenter
    {
        private readonly IDsnPdhE4E3E2E1PatternAlarmErrorView m_view;
        private readonly IDsnPdhE4E3E2E1PatternAlarmErrorModelProvider m_modelProvider;
        private readonly IDsnPdhE4E3E2E1PatternAlarmErrorPresenterFactory m_e3E2E1PatternAlarmErrorPresenterFactory;
        /// <summary>
        /// This holds the same object the base receives as its general layout parameter, typed here
        /// so that the zoom-box sub-parameter can be reached.
        /// </summary>
        private IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam LayoutParam { get; set; }

        public DsnPdhE4E3E2E1PatternAlarmErrorPresenter(IDsnPdhE4E3E2E1PatternAlarmErrorView view, 
            IDsnPdhE4E3E2E1PatternAlarmErrorModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhE4E3E2E1PatternAlarmErrorPresenterFactory e3E2E1PatternAlarmErrorPresenterFactory, 
            IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam layoutParam, 
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory) :
                base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here; the other arguments go straight to the base.
            Guard.ThrowIfParamNull(e3E2E1PatternAlarmErrorPresenterFactory, "e3E2E1PatternAlarmErrorPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_e3E2E1PatternAlarmErrorPresenterFactory = e3E2E1PatternAlarmErrorPresenterFactory;
            // This must be assigned before RegisterChildPresenters, because the zoom-box presenter
            // reads LayoutParam.E4E3E2AlarmsErrorsZoomInBoxLayoutParam, so layoutParam has to be
            // non-null.
            LayoutParam = layoutParam;
            RegisterChildPresenters();
            
        }

        private void RegisterChildPresenters()
        {
            // Registration order is pattern, E1, zoom box, interface; each child is built from the
            // view property current at construction.
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(m_view.PatternSinglePortAlarmsErrorsView));
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreateE1AlarmsErrorsAppControlPresenter(m_view.E1AlarmsErrorsView));
            // This is the only child that receives a layout parameter, taken from the derived
            // parameter object rather than from the base.
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreateE4E3E2AlarmsErrorsAppControlPresenter(m_view.E4E3E2AlarmsErrorsZoomInBoxView, LayoutParam.E4E3E2AlarmsErrorsZoomInBoxLayoutParam));
            // The interface presenter also receives the model provider, as on the E3 page.
            RegisterChildPresenter(m_e3E2E1PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }
    }
}
