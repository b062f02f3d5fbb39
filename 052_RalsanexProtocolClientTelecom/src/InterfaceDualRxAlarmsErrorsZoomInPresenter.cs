/*
 * Drives the dual-port zoomed-in alarm and error page by pairing each of its four views with a
 * matching model provider and registering one child presenter per pair. The base alarm/error
 * presenter receives the view, model provider and the shared layout and error-injection
 * dependencies, while this class keeps only the view, model provider and page-specific factory.
 * Child presenters are created once, at the end of construction, from whatever the view's
 * properties hold at that moment.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class InterfaceDualRxAlarmsErrorsZoomInPresenter : AlarmErrorPresenter
	{
        private readonly IInterfaceDualRxAlarmsErrorsZoomInView m_view;
        private readonly IInterfaceDualRxAlarmsErrorsZoomInPagePresenterFactory m_presenterFactory;
        private readonly IInterfaceDualRxAlarmsErrorsZoomInModelProvider m_modelProvider;

        public InterfaceDualRxAlarmsErrorsZoomInPresenter(IInterfaceDualRxAlarmsErrorsZoomInView view, 
														  IInterfaceDualRxAlarmsErrorsZoomInModelProvider modelProvider, 
														  IModelDistributionManagerFactory modelDistributionManager, 
														  IViewItemPresenterFactory viewItemPresenterFactory, 
														  IInterfaceDualRxAlarmsErrorsZoomInPagePresenterFactory presenterFactory, 
														  IAlarmErrorLayoutParam layoutParam, 
														  IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, 
														  IErrorInjectionPresenterFactory errorInjectionPresenterFactory) 
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
		{
            // Only the factory is checked here; the other arguments go straight to the base
            // constructor.
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_presenterFactory = presenterFactory;

            RegisterChildPresenters();
		}

        private void RegisterChildPresenters()
        {
            // Port 1 alarms use the generic alarms presenter, while port 2 alarms use a dedicated
            // dual-Rx presenter and model provider; errors follow the same pattern on both ports.
            RegisterChildPresenter(m_presenterFactory.CreateInterfaceAlarmsDetailedPresenterP1(m_view.InterfaceAlarmsViewP1, m_modelProvider.InterfaceAlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateInterfaceErrorsDetailedPresenterP1(m_view.InterfaceErrorsViewP1, m_modelProvider.InterfaceErrorsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateInterfaceDualRxPort2AlarmsDetailedPresenter(m_view.InterfaceDualRxPort2AlarmsView, m_modelProvider.InterfaceDualRxPort2AlarmsModelProvider));
            RegisterChildPresenter(m_presenterFactory.CreateInterfaceErrorsDetailedPresenterP2(m_view.InterfaceErrorsViewP2, m_modelProvider.InterfaceErrorsModelProviderP2)); 
        }
	}
}
