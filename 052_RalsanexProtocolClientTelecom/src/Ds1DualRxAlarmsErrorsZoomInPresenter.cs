/*
 * Drives the dual-receiver DS1 zoom-in page: on construction it builds one detailed alarms
 * presenter and one detailed errors presenter per port, pairing each port's view with that port's
 * model provider, and registers them as children. When models connect, it rewrites both group box
 * titles from the model provider's DS1 caption and the port names. The view's per-port views must
 * already be wrapped, because the constructor reads them when it creates the child presenters.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Ds1 ZoomIn Page presenter
    /// </summary>
    public class Ds1DualRxAlarmsErrorsZoomInPresenter : AlarmErrorPresenter
    {
        #region Private Member Declarations

        /// <summary>
        /// Kept in addition to the copy handed to the base class, because the port views and title
        /// items are reached through this interface.
        /// </summary>
        private readonly IDs1DualRxAlarmsErrorsZoomInView m_view;
        private readonly IDs1DualRxAlarmsErrorsZoomInPagePresenterFactory m_presenterFactory;
        /// <summary>
        /// Supplies the DS1 caption and the four per-port alarm and error model providers.
        /// </summary>
        private readonly IDs1DualRxAlarmsErrorsZoomInModelProvider m_modelProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a presenter instance
        /// </summary>
        /// <param name="view"></param>
        /// <param name="modelProvider"></param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        /// <param name="presenterFactory"></param>
        /// <param name="layoutParam"></param>
        /// <param name="errorInjectionConfigCtrlStripSizeSetterParam"></param>
        /// <param name="errorInjectionPresenterFactory"></param>
        public Ds1DualRxAlarmsErrorsZoomInPresenter(IDs1DualRxAlarmsErrorsZoomInView view,
                                                    IDs1DualRxAlarmsErrorsZoomInModelProvider modelProvider,
                                                    IModelDistributionManagerFactory modelDistributionManager,
                                                    IViewItemPresenterFactory viewItemPresenterFactory,
                                                    IDs1DualRxAlarmsErrorsZoomInPagePresenterFactory presenterFactory,
                                                    IAlarmErrorLayoutParam layoutParam,
                                                    IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
                                                    IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here; view and model provider go straight to the base
            // constructor.
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            // These fields must be assigned before RegisterChildPresenters runs, since it
            // dereferences all three.
            m_view = view;
            m_modelProvider = modelProvider;
            m_presenterFactory = presenterFactory;

            // Register child presenters
            RegisterChildPresenters();
        }

        #endregion

        #region Object Model Area

        /// <summary>
        /// Called on connect of master - configures view after connecting of object model 
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // Create view titles
            m_view.Port1Title.Text = String.Format("{0} ({1})", m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption, LanguageResources.PortPosition_Port1);
            // Port2Title wraps the P2 group box, so this replaces its designer text; a caption
            // "DS1" and port text "P2" would give "DS1 (P2)".
            m_view.Port2Title.Text = String.Format("{0} ({1})", m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption, LanguageResources.PortPosition_Port2);
        }

        /// <summary>
        /// Register child presenters
        /// </summary>
        private void RegisterChildPresenters()
        {
            // Each view is paired with the provider of the same port; swapping a suffix would show
            // one port's data under the other port's title.
            RegisterChildPresenter(m_presenterFactory.CreateDS1AlarmsDetailedPresenterP1(m_view.DS1AlarmsViewP1, m_modelProvider.DS1AlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateDS1ErrorsDetailedPresenterP1(m_view.DS1ErrorsViewP1, m_modelProvider.DS1ErrorsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateDS1AlarmsDetailedPresenterP2(m_view.DS1AlarmsViewP2, m_modelProvider.DS1AlarmsModelProviderP2));
            RegisterChildPresenter(m_presenterFactory.CreateDS1ErrorsDetailedPresenterP2(m_view.DS1ErrorsViewP2, m_modelProvider.DS1ErrorsModelProviderP2));
        }

        #endregion
    }
}
