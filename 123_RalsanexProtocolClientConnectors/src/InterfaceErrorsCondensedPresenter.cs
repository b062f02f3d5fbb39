/*
 * Feeds the interface-errors view from two database models delivered by the model distribution
 * framework. The interface setup model sets the interface type, and the electrical connector
 * statistic model, when its ID exists, stores the latest receive statistic; neither handler
 * touches the view. At the end of each delivery shipment, if both are known,
 * UpdateErrorsStatisticsRxView picks the error counters for the type, pushes them to the row
 * presenters and sets the view's test mode, then drops the statistic so the next update waits for
 * a fresh one.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {
        protected IInterfaceErrorsView View
        {
            get;
            set;
        }
        protected IInterfaceErrorsModelProvider ModelProvider
        {
            get;
            set;
        }

        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bpvErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_exzErrorPresenter;
        protected IDbElecConnStatisticRx m_elecConnStatisticRx;
        protected InterfaceType m_interfaceType;

        public InterfaceErrorsCondensedPresenter(IInterfaceErrorsView view, IInterfaceErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            // None blocks view updates until interface setup has been received.
            m_interfaceType = InterfaceType.None;
        }

        /// <summary>
        /// Reads the view's wrapped items, which are null until the view has wrapped its controls,
        /// so wrapping must come first for the row presenters to have targets.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_bpvErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BpvErrorViewItem);
            m_exzErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.ExzErrorViewItem);
            RegisterViewItemPresenter(m_bpvErrorPresenter);
            RegisterViewItemPresenter(m_exzErrorPresenter);
        }
        /// <summary>
        /// The statistic subscription is skipped when the provider has no ID for it, which leaves
        /// the statistic null and so suppresses every view update.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.InterfaceSetupRxID).To(OnInterfaceRxReceivedHandler).At(DeliveryRate.Instant));
            if(ModelProvider.ElectricalConnectorStatisticRxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ElectricalConnectorStatisticRxID).To(OnInterfaceElectRxReceivedHandler).At(DeliveryRate.Instant));
            }
        }
        protected sealed override void OnApplicationDisconnectView()
        {
            m_bpvErrorPresenter = null;
            m_exzErrorPresenter = null;
        }
        /// <summary>
        /// Example: a shipment bringing a statistic but no setup yet leaves the type at None and
        /// skips the update; the statistic stays stored until a later shipment delivers the setup.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if(m_interfaceType != InterfaceType.None && m_elecConnStatisticRx != null)
            {
                UpdateErrorsStatisticsRxView();
            }
        }

        private void OnInterfaceElectRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            m_elecConnStatisticRx = (IDbElecConnStatisticRx)dataModel;
        }
        private void OnInterfaceRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The type persists across shipments; only a new setup model changes it.
            m_interfaceType = ((IDbInterfaceSetup)dataModel).InterfaceSelection.Value;
        }

        /// <summary>
        /// The checks run in order and the first match wins. Every electrical family writes the Cv
        /// counter into the first row, and only Dsn also fills the second row with Exz. A type
        /// matching none sends Other, which hides the control without touching row data.
        /// </summary>
        private void UpdateErrorsStatisticsRxView()
        {
            if(m_elecConnStatisticRx != null)
            {
                if(GuiConnectorsUtil.isPdh(m_interfaceType))
                {
                    m_bpvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Pdh;
                }
                else if(GuiConnectorsUtil.isDsn(m_interfaceType))
                {
                    m_bpvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    m_exzErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Exz]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Dsn;
                }
                else if(GuiConnectorsUtil.isSonetElectric(m_interfaceType))
                {
                    m_bpvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Sonet;
                }
                else if(GuiConnectorsUtil.isSdhElectric(m_interfaceType))
                {
                    m_bpvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Sdh;
                }
                else
                {
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other;
                }
            }

            // Cleared after every update so a shipment without a new statistic leaves the view as
            // it is.
            m_elecConnStatisticRx = null;
        }
    }
}
