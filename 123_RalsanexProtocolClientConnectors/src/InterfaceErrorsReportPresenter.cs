/*
 * Shows receive-side electrical error statistics in the interface errors report. It subscribes to
 * the interface setup model and, when the provider supplies an ID for it, to the electrical
 * connector statistic model. The two handlers only store the latest interface type and statistic.
 * When a delivery batch ends, the stored values decide which error presenters get data and which
 * test mode the view switches to. The two error presenters are created on registration, given
 * value translators when the view connects, and set to null on disconnect.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceErrorsReportPresenter
        : DbModelApplicationViewPresenter
    {
        #region Constructors

        public InterfaceErrorsReportPresenter(IInterfaceErrorsReportView                view,
                                              IInterfaceErrorsReportModelProvider       modelProvider,
                                              IModelDistributionManagerFactory          modelDistributionManagerFactory,
                                              IViewItemPresenterFactory                 viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only the view and model provider are checked here; the two factories go straight to
            // the base constructor.
            Guard.ThrowIfParamNull(view,                       "view");
            Guard.ThrowIfParamNull(modelProvider,              "modelProvider");

            View                               = view;
            ModelProvider                      = modelProvider;

        }

        #endregion

        #region Overrides 
        
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Both error presenters wrap items taken from the view. OnApplicationConnectView and
            // UpdateErrorsStatisticsRxView dereference these fields, so this registration must
            // have run before either of them.
            m_bpvOrCvErrorPresenter
                = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BpvOrCvError);

            m_exzErrorPresenter
                = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.ExzError);

            RegisterViewItemPresenter(m_bpvOrCvErrorPresenter);
            RegisterViewItemPresenter(m_exzErrorPresenter);
        }

        protected override void OnApplicationConnectView()
        {
            // A single decimal translator instance is shared by the seconds and count fields of
            // both presenters. Rates use the exponential mask from
            // MaskStrings.ExponentialFormatRx.
            var noDecVt = new ValueTranslatorDecimal();
            var expVt = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);
            m_bpvOrCvErrorPresenter.EnableSecondsManagement(noDecVt);
            m_bpvOrCvErrorPresenter.EnableCountManagement(noDecVt);
            m_bpvOrCvErrorPresenter.EnableRateManagement(expVt);

            m_exzErrorPresenter.EnableSecondsManagement(noDecVt);
            m_exzErrorPresenter.EnableCountManagement(noDecVt);
            m_exzErrorPresenter.EnableRateManagement(expVt);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_bpvOrCvErrorPresenter = null;
            m_exzErrorPresenter     = null;
        }

        protected override void OnEndShipmentDelivery()
        {
            // The view is refreshed only when an interface type other than None is known and a new
            // statistic has arrived since the last refresh.
            if (m_interfaceType != InterfaceType.None && m_elecConnStatisticRx != null)
            {
                UpdateErrorsStatisticsRxView();
            }
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The interface setup model is always subscribed, so the interface type is known
            // before statistics are interpreted.
            ModelDistributionOrder
                .Add(Distribution
                     .Of(ModelProvider.InterfaceSetupRxID)
                     .To(OnInterfaceRxReceivedHandler)
                     .At(DeliveryRate.Instant));

            // The statistic subscription is optional. With a null ID, m_elecConnStatisticRx is
            // never set, so OnEndShipmentDelivery never refreshes the view.
            if(ModelProvider.ElectricalConnectorStatisticRxID != null)
            {
                ModelDistributionOrder
                    .Add(Distribution
                         .Of(ModelProvider.ElectricalConnectorStatisticRxID)
                         .To(OnInterfaceElectRxReceivedHandler)
                         .At(DeliveryRate.Instant));
            }

        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region Private methods 

        private void OnInterfaceRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Assumes the delivered model is an IDbInterfaceSetup and reads the Value of its
            // InterfaceSelection.
            m_interfaceType = ((IDbInterfaceSetup) dataModel).InterfaceSelection.Value;
        }

        private void OnInterfaceElectRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Only the latest statistic is kept; it waits here until the end of the delivery batch
            // consumes it.
            m_elecConnStatisticRx = (IDbElecConnStatisticRx)dataModel;
        }

        private void UpdateErrorsStatisticsRxView()
        {
            if (m_elecConnStatisticRx != null)
            {
                // The first matching family wins. PDH, SONET-electric and SDH-electric fill only
                // the CV row. DSN fills both CV and EXZ; for example, a DSN interface sets both
                // presenters and selects test mode Dsn. Any other type leaves both presenters
                // untouched and selects Other.
                if (GuiConnectorsUtil.isPdh(m_interfaceType))
                {
                    m_bpvOrCvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Pdh;
                }
                else if (GuiConnectorsUtil.isDsn(m_interfaceType))
                {
                    m_bpvOrCvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    m_exzErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Exz]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Dsn;
                }
                else if (GuiConnectorsUtil.isSonetElectric(m_interfaceType))
                {
                    m_bpvOrCvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Sonet;
                }
                else if (GuiConnectorsUtil.isSdhElectric(m_interfaceType))
                {
                    m_bpvOrCvErrorPresenter.SetDbData(m_elecConnStatisticRx.Errors[ElectricalErrorTypeRx.Cv]);
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Sdh;
                }
                else
                {
                    View.CurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other;
                }
            }
            // Cleared after every update, so a later batch with no new statistic does not redraw
            // the same data.
            m_elecConnStatisticRx = null;
        }

        #endregion

        #region Properties 

        private IInterfaceErrorsReportView View { get; set; }
        private IInterfaceErrorsReportModelProvider ModelProvider { get; set; }

        #endregion

        #region Private members 

        /// <summary>
        /// Updated by the setup handler; compared against None to decide whether updates are
        /// allowed.
        /// </summary>
        private InterfaceType m_interfaceType;
        private IDbElecConnStatisticRx m_elecConnStatisticRx;
        
        /// <summary>
        /// Serves the BPV/CV row for every supported interface family, while the EXZ presenter
        /// receives data only for DSN.
        /// </summary>
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bpvOrCvErrorPresenter;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_exzErrorPresenter;

        #endregion
    }

}
