/*
 * Presenter for the E4 pattern alarm and error page: it forwards the shared services to the base
 * presenter, then creates the pattern single-port, E4 and interface child presenters through a
 * page-specific factory. Only the interface child gets the model provider.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhE4PatternAlarmErrorPresenter : AlarmErrorPresenter
    {
        private readonly IDsnPdhE4PatternAlarmErrorView m_view;
        
        private readonly IDsnPdhE4PatternAlarmErrorModelProvider m_modelProvider;
        
        /// <summary>
        /// Used only by RegisterChildPresenters; the base constructor never receives it.
        /// </summary>
        private readonly IDsnPdhE4PatternAlarmErrorPresenterFactory m_e4PatternAlarmErrorPresenterFactory;


        /// <summary>
        /// The layout parameter here is the general IAlarmErrorLayoutParam and goes only to the
        /// base constructor; this class reads nothing page-specific from it.
        /// </summary>
        public DsnPdhE4PatternAlarmErrorPresenter(IDsnPdhE4PatternAlarmErrorView view,
                                                  IDsnPdhE4PatternAlarmErrorModelProvider modelProvider,
                                                  IModelDistributionManagerFactory modelDistributionManager,
                                                  IViewItemPresenterFactory viewItemPresenterFactory,
                                                  IDsnPdhE4PatternAlarmErrorPresenterFactory e4PatternAlarmErrorPresenterFactory,
                                                  IAlarmErrorLayoutParam layoutParam,
                                                  IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
                                                  IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // A null factory is rejected here, before any field is assigned.
            Guard.ThrowIfParamNull(e4PatternAlarmErrorPresenterFactory, "e4PatternAlarmErrorPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_e4PatternAlarmErrorPresenterFactory = e4PatternAlarmErrorPresenterFactory;

            // Called last, since it reads the view, model provider and factory fields.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            // Each child binds to the panel that the view property holds now; if the page has not
            // run its wrap hook yet, the factory gets null.
            RegisterChildPresenter(m_e4PatternAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(m_view.PatternSinglePortAlarmsErrorsView));
            RegisterChildPresenter(m_e4PatternAlarmErrorPresenterFactory.CreateE4AlarmsErrorsAppControlPresenter(m_view.E4AlarmsErrorsView));
            RegisterChildPresenter(m_e4PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }
    }
}
