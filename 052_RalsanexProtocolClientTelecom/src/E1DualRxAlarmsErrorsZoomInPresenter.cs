/*
 * Presents the dual-port E1 alarm/error page by building on the shared alarm/error presenter,
 * which receives the view, model provider, layout and error-injection parameters. On top of that
 * it creates four detailed child presenters, one alarm presenter and one error presenter per port,
 * each tied to the matching view and model provider, and registers them during construction. When
 * models connect, it writes both port titles by combining the model's E1 caption with the
 * localized port name.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    #region AlarmErrorPresenter

    /// <summary>
    /// Create and register child presenters
    /// </summary>
    public class E1DualRxAlarmsErrorsZoomInPresenter : Application.Core.AlarmErrorPresenter
    {

        #region Private fields

        /// <summary>
        /// Typed as the E1-specific interfaces so the title and child-view members are reachable.
        /// </summary>
        private readonly IE1DualRxAlarmsErrorsZoomInView m_view;
        private readonly IE1DualRxAlarmsErrorsZoomInPagePresenterFactory m_presenterFactory;
        private readonly IE1DualRxAlarmsErrorsZoomInModelProvider m_modelProvider;

        #endregion

        #region Construction/Destruction

        public E1DualRxAlarmsErrorsZoomInPresenter(IE1DualRxAlarmsErrorsZoomInView view,
            IE1DualRxAlarmsErrorsZoomInModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IE1DualRxAlarmsErrorsZoomInPagePresenterFactory presenterFactory,
            Application.Core.IAlarmErrorLayoutParam layoutParam,
            Application.Core.IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
            Application.Core.IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
        {
            // Only the factory is checked here; it is dereferenced in RegisterChildPresenters
            // below.
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_presenterFactory = presenterFactory;

            // Needs m_view, m_modelProvider and m_presenterFactory set first; it reads the page's
            // child views, which hold controls only after the page has wrapped them.
            RegisterChildPresenters();
        }

        #endregion

        #region AlarmErrorPresenter Members

        protected override void OnApplicationConnectModels()
        {
            // Formats caption and port as "{0} ({1})": with caption E1 and port text P1 the title
            // is E1 (P1), matching the group box's design-time text.
            m_view.Port1Title.Text = String.Format("{0} ({1})", m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption, LanguageResources.PortPosition_Port1);
            m_view.Port2Title.Text = String.Format("{0} ({1})", m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption, LanguageResources.PortPosition_Port2);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Uses the detailed E1 presenters, creating the P1 alarms and errors presenters first and
        /// then the P2 pair.
        /// </summary>
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_presenterFactory.CreateE1AlarmsDetailedPresenterP1(m_view.E1AlarmsViewP1, m_modelProvider.E1AlarmsModelProviderP1));
            RegisterChildPresenter(m_presenterFactory.CreateE1ErrorsDetailedPresenterP1(m_view.E1ErrorsViewP1, m_modelProvider.E1ErrorsModelProviderP1));

            RegisterChildPresenter(m_presenterFactory.CreateE1AlarmsDetailedPresenterP2(m_view.E1AlarmsViewP2, m_modelProvider.E1AlarmsModelProviderP2));
            RegisterChildPresenter(m_presenterFactory.CreateE1ErrorsDetailedPresenterP2(m_view.E1ErrorsViewP2, m_modelProvider.E1ErrorsModelProviderP2));
        }

        #endregion
    }
    #endregion
}
