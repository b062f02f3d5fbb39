/*
 * Drives the two-port DS3 zoom-in page. At construction it builds, through the factory, one
 * detailed alarms presenter and one detailed errors presenter per port, pairs each with the
 * matching page view and model provider, and registers them as children. When models connect, it
 * sets both group-box titles from the shared DS3 caption and the localized port name. Layout and
 * error-injection parameters go straight to the base AlarmErrorPresenter.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class Ds3DualRxAlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        private readonly IDs3DualRxAlarmsErrorsZoomInView m_view;
        private readonly IDs3DualRxAlarmsErrorsZoomInPagePresenterFactory m_presenterFactory;
        private readonly IDs3DualRxAlarmsErrorsZoomInModelProvider m_modelProvider;

        public Ds3DualRxAlarmsErrorsZoomInPresenter(
            IDs3DualRxAlarmsErrorsZoomInView view, IDs3DualRxAlarmsErrorsZoomInModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            IDs3DualRxAlarmsErrorsZoomInPagePresenterFactory presenterFactory, IAlarmErrorLayoutParam layoutParam, IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");
            // The fields are stored before RegisterChildPresenters runs, because that method reads
            // m_view and m_modelProvider.
            m_view = view;
            m_modelProvider = modelProvider;
            m_presenterFactory = presenterFactory;

            // Runs inside the constructor, so the view's properties must already be wrapped;
            // otherwise the factory receives null views.
            RegisterChildPresenters();
        }



        protected override void OnApplicationConnectModels()
        {
            // Formats the caption followed by the port in parentheses, so a caption X and port
            // text Y give "X (Y)". This replaces the designer's fixed "Ds3 (P1)" text on the text
            // item built over the P1 group box.
            m_view.Port1Title.Text = string.Format("{0} ({1})", m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption, LanguageResources.PortPosition_Port1);
           
            m_view.Port2Title.Text = string.Format("{0} ({1})", m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption, LanguageResources.PortPosition_Port2);
            
        }

        private void RegisterChildPresenters()
        {
            // P1 views are paired only with P1 model providers, and P2 views only with P2
            // providers.
            RegisterChildPresenter(m_presenterFactory.CreateDS3AlarmsDetailedPresenterP1(m_view.DS3AlarmsViewP1, m_modelProvider.DS3AlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateDS3ErrorsDetailedPresenterP1(m_view.DS3ErrorsViewP1, m_modelProvider.DS3ErrorsModelProviderP1));

            RegisterChildPresenter(m_presenterFactory.CreateDS3AlarmsDetailedPresenterP2(m_view.DS3AlarmsViewP2, m_modelProvider.DS3AlarmsModelProviderP2));
            RegisterChildPresenter(m_presenterFactory.CreateDS3ErrorsDetailedPresenterP2(m_view.DS3ErrorsViewP2, m_modelProvider.DS3ErrorsModelProviderP2));
        }
    }
}
