/*
 * Wires the E3 pattern alarm and error page to its presenters. Shared constructor arguments go to
 * the AlarmErrorPresenter base. A dedicated factory creates one child presenter for each panel the
 * view exposes. The view's panel properties are read once, during construction, so whatever they
 * hold at that moment is what the child presenters are built on.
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
    public class DsnPdhE3PatternAlarmErrorPresenter : AlarmErrorPresenter
    {
        private readonly IDsnPdhE3PatternAlarmErrorView m_view;
        private readonly IDsnPdhE3PatternAlarmErrorModelProvider m_modelProvider;
        private readonly IDsnPdhE3PatternAlarmErrorPresenterFactory m_e3PatternAlarmErrorPresenterFactory;

        public DsnPdhE3PatternAlarmErrorPresenter(IDsnPdhE3PatternAlarmErrorView view, 
            IDsnPdhE3PatternAlarmErrorModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhE3PatternAlarmErrorPresenterFactory e3PatternAlarmErrorPresenterFactory,  
            IAlarmErrorLayoutParam layoutParam,
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            IErrorInjectionPresenterFactory errorInjectionPresenterFactory) : 
            base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // The factory is checked here because the base never receives it, and
            // RegisterChildPresenters dereferences it at the end of this constructor.
            Guard.ThrowIfParamNull(e3PatternAlarmErrorPresenterFactory, "e3PatternAlarmErrorPresenterFactory");

            // The view and model provider are also given to the base; these typed copies keep the
            // E3-specific interfaces, which expose the panel properties.
            m_view = view;
            m_modelProvider = modelProvider;
            m_e3PatternAlarmErrorPresenterFactory = e3PatternAlarmErrorPresenterFactory;

            // This runs last so that m_view, m_modelProvider and the factory field are all
            // assigned before any child presenter is created.
            RegisterChildPresenters();
            
        }

        private void RegisterChildPresenters()
        {
            // Children are registered in the order pattern, E3, interface; only the interface
            // presenter also receives the model provider.
            RegisterChildPresenter(m_e3PatternAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(m_view.PatternSinglePortAlarmsErrorsView));
            RegisterChildPresenter(m_e3PatternAlarmErrorPresenterFactory.CreateE3AlarmsErrorsAppControlPresenter(m_view.E3AlarmsErrorsView));
            RegisterChildPresenter(m_e3PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }
    }
}
