/*
 * Hosts the pattern, E4, E3 and interface alarm/error panels of one port as child presenters under
 * the shared AlarmErrorPresenter base. The constructor hands the common view, model, distribution,
 * layout and error-injection dependencies to the base, keeps the view, model provider and E4/E3
 * presenter factory in fields, then registers the children. Each child presenter is created by the
 * factory around a sub-view that the view exposes, so the fields must be set before registration
 * runs.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// A form that displays the pattern/alarms/errors on a single port.
    /// </summary>
    public class DsnPdhE4E3PatternAlarmErrorPresenter : AlarmErrorPresenter
    {
        /// <summary>
        /// Source of the four sub-views that the child presenters are bound to.
        /// </summary>
        private readonly IDsnPdhE4E3PatternAlarmErrorView m_view;
        /// <summary>
        /// Passed on only to the interface child presenter.
        /// </summary>
        private readonly IDsnPdhE4E3PatternAlarmErrorModelProvider m_modelProvider;
        private readonly IDsnPdhE4E3PatternAlarmErrorPresenterFactory m_e4E3PatternAlarmErrorPresenterFactory;

        public DsnPdhE4E3PatternAlarmErrorPresenter(IDsnPdhE4E3PatternAlarmErrorView view,
                                                    IDsnPdhE4E3PatternAlarmErrorModelProvider modelProvider,
                                                    IModelDistributionManagerFactory modelDistributionManager,
                                                    IViewItemPresenterFactory viewItemPresenterFactory,
                                                    IDsnPdhE4E3PatternAlarmErrorPresenterFactory e4E3PatternAlarmErrorPresenterFactory,
                                                    IAlarmErrorLayoutParam layoutParam,
                                                    IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
                                                    IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view,
                   modelProvider,
                   modelDistributionManager,
                   viewItemPresenterFactory,
                   layoutParam,
                   errorInjectionConfigCtrlStripSizeSetterParam,
                   errorInjectionPresenterFactory)
        {
            // Only the factory is checked here; it is the one dependency that the base constructor
            // does not receive.
            Guard.ThrowIfParamNull(e4E3PatternAlarmErrorPresenterFactory, "e4E3PatternAlarmErrorPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_e4E3PatternAlarmErrorPresenterFactory = e4E3PatternAlarmErrorPresenterFactory;

            // Must stay after the field assignments, since registration reads all three fields.
            RegisterChildPresenters();
        }

        #region Private Implementation

        /// <summary>
        /// Registers the children in a fixed order: pattern single-port, E4, E3, then interface;
        /// only the interface presenter also receives the model provider.
        /// </summary>
        private void RegisterChildPresenters()
        {
            // Add the "Pattern Single Port AlarmsErrors (AIS/LOS/etc)" view to the form
            base.RegisterChildPresenter(m_e4E3PatternAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(m_view.PatternSinglePortAlarmsErrorsView));

            // Add the "E4 AlarmsErrors (AIS/LOS/etc)" to the form
            base.RegisterChildPresenter(m_e4E3PatternAlarmErrorPresenterFactory.CreateE4AlarmsErrorsAppControlPresenter(m_view.E4AlarmsErrorsView));

            // Add the "E3 AlarmsErrors (AIS/LOS/etc)" to the form
            base.RegisterChildPresenter(m_e4E3PatternAlarmErrorPresenterFactory.CreateE3AlarmsErrorsAppControlPresenter(m_view.E3AlarmsErrorsView));            

            // Add the "Interface AlarmsErrors (AIS/LOS/etc)" to the form
            base.RegisterChildPresenter(m_e4E3PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }

        #endregion Private Implementation
    }
}
