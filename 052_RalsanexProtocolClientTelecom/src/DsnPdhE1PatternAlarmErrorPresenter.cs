/*
 * Presenter for the E1 pattern alarm and error page: it passes the shared services to the base
 * alarm and error presenter, then creates one child presenter for each panel the view exposes. A
 * page-specific factory builds the pattern single-port, E1 and interface presenters, and only the
 * interface presenter also gets the model provider.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhE1PatternAlarmErrorPresenter : AlarmErrorPresenter
    {
        private readonly IDsnPdhE1PatternAlarmErrorView m_view;
        
        private readonly IDsnPdhE1PatternAlarmErrorModelProvider m_modelProvider;
        
        /// <summary>
        /// Used only by RegisterChildPresenters, which runs once from the constructor.
        /// </summary>
        private readonly IDsnPdhE1PatternAlarmErrorPresenterFactory m_e1PatternAlarmErrorPresenterFactory;


        public DsnPdhE1PatternAlarmErrorPresenter(IDsnPdhE1PatternAlarmErrorView view,
                                                  IDsnPdhE1PatternAlarmErrorModelProvider modelProvider,
                                                  IModelDistributionManagerFactory modelDistributionManager,
                                                  IViewItemPresenterFactory viewItemPresenterFactory,
                                                  IDsnPdhE1PatternAlarmErrorPresenterFactory e1PatternAlarmErrorPresenterFactory,
                                                  IAlarmErrorLayoutParam layoutParam,
                                                  IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
                                                  IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Checked here because it is the one argument not handed to the base constructor; a
            // null factory is rejected before any field is stored.
            Guard.ThrowIfParamNull(e1PatternAlarmErrorPresenterFactory, "e1PatternAlarmErrorPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_e1PatternAlarmErrorPresenterFactory = e1PatternAlarmErrorPresenterFactory;

            // Must come after the three fields are assigned, because registration reads the view,
            // the model provider and the factory through them.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            // Each child is bound to whatever the view property holds at this moment; if the view
            // has not wrapped its controls yet, the factory receives null.
            RegisterChildPresenter(m_e1PatternAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(m_view.PatternSinglePortAlarmsErrorsView));
            RegisterChildPresenter(m_e1PatternAlarmErrorPresenterFactory.CreateE1AlarmsErrorsAppControlPresenter(m_view.E1AlarmsErrorsView));
            RegisterChildPresenter(m_e1PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }
    }
}
