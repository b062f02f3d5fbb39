/*
 * Presenter for the NICSU page. It reuses the DS1 pattern page's presenter factory but asks it for
 * only the DS1 and interface child presenters, and registers both at construction. It derives from
 * DbModelApplicationViewPresenter and connects no models of its own here.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class NICSUAlarmErrorPresenter : DbModelApplicationViewPresenter
    {
        private readonly INICSUAlarmErrorView m_view;
        private readonly IDsnPdhDs1PatternAlarmErrorPresenterFactory m_ds1PatternAlarmErrorPresenterFactory;
        private readonly IInterfaceAlarmsErrorsModelProvider m_modelProvider;

        public NICSUAlarmErrorPresenter(INICSUAlarmErrorView view,
            IInterfaceAlarmsErrorsModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhDs1PatternAlarmErrorPresenterFactory ds1PatternAlarmErrorPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The model provider and the factory are checked. The view goes unchecked to the base
            // constructor and is then read by RegisterChildPresenters.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(ds1PatternAlarmErrorPresenterFactory, "ds1PatternAlarmErrorPresenterFactory");
            m_view = view;
            m_modelProvider = modelProvider;
            m_ds1PatternAlarmErrorPresenterFactory = ds1PatternAlarmErrorPresenterFactory;
            // This runs after the fields are assigned, because it reads all three of them.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(
                m_ds1PatternAlarmErrorPresenterFactory.CreateDs1AlarmsErrorsAppControlPresenter(
                    m_view.Ds1AlarmsErrorsView));
            // The interface child gets the interface model provider, while the DS1 child above
            // gets only its view.
            RegisterChildPresenter(
                m_ds1PatternAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(
                    m_view.InterfaceAlarmsErrorsView, m_modelProvider));
        }
    }
}
