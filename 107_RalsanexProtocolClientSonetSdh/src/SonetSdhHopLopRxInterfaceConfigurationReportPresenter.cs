/*
 * Presents a SONET/SDH HOP/LOP interface configuration report from database models. When models
 * connect, it subscribes to the setup model and to the TCM configuration and injection models, and
 * each handler pushes the received value into one of six item presenters built during view-item
 * registration. A setup update only stores the object and raises a flag; OnEndShipmentDelivery
 * then applies it by deriving the SONET or SDH mode from the HO rate, pushing the HO and LO
 * positions and updating the view layout. When models disconnect, the item presenters are nulled,
 * and every handler and the delivery step check for null before using them.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class SonetSdhHopLopRxInterfaceConfigurationReportPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataBoolBooleanViewItemPresenter m_tcmHopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_tcmLopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_uneqHopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_uneqLopStatusPresenter;
        private IDbDataValueTextViewItemPresenter m_hopTimeslotPresenter;
        private IDbDataValueTextViewItemPresenter m_lopNumberPresenter;
        /// <summary>
        /// Keeps its previous value when a rate is neither SONET nor SDH; before the first change
        /// it is the enum default.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;
        /// <summary>
        /// Set by the setup handler and cleared in OnEndShipmentDelivery, so setup work runs once
        /// per delivery and not once per received model.
        /// </summary>
        private bool m_sonetSdhLopSetupChanged;
        /// <summary>
        /// Last setup received; it is non-null whenever the flag above is true, because the
        /// handler's guard runs before the flag is set.
        /// </summary>
        private IDbSonetSdhSetup m_sonetSdhSetup;

        private ISonetSdhHopLopInterfaceConfigurationReportSectionReportView View { get; set; }

        private ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider ModelProvider
        {
            get; 
            set;
        }

        /// <summary>
        /// The setter is protected so a derived constructor can replace the Rx value set here, and
        /// the private getter keeps it unreadable outside this class.
        /// </summary>
        protected TransmissionDirection TransmissionDirection { private get; set; }

        public SonetSdhHopLopRxInterfaceConfigurationReportPresenter
            (ISonetSdhHopLopInterfaceConfigurationReportSectionReportView view,
             ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider modelProvider,
             IModelDistributionManagerFactory modelDistributionManagerFactory,
             IViewItemPresenterFactory viewItemPresenterFactory) :
            base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Both checks run before anything is stored, so a half-built presenter is never left
            // behind.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            TransmissionDirection = TransmissionDirection.Rx;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each status presenter gets the same translator type and is linked to its label
            // before being registered below.
            m_tcmHopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter
                (View.TcmHoStatus, new ValueTranslatorEnabled());
            m_tcmHopStatusPresenter.LinkStateDependantViewItem(View.TcmHoStatusLabel);

            m_uneqHopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter
                (View.HoUneqStatus, new ValueTranslatorEnabled());
            m_uneqHopStatusPresenter.LinkStateDependantViewItem(View.HoUneqStatusLabel);

            m_hopTimeslotPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFSonetSdhHoPositionContainer>
                (View.HoTimeSlot, new ValueTranslatorHoTimeslot());
            m_hopTimeslotPresenter.LinkStateDependantViewItem(View.HoTimeSlotLabel);

            m_tcmLopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter
                (View.TcmLoStatus, new ValueTranslatorEnabled());
            m_tcmLopStatusPresenter.LinkStateDependantViewItem(View.TcmLoStatusLabel);

            m_uneqLopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter
                (View.LoUneqStatus, new ValueTranslatorEnabled());
            m_uneqLopStatusPresenter.LinkStateDependantViewItem(View.LoUneqStatusLabel);

            // The LO number presenter takes a LO position container, while the HO timeslot
            // presenter above takes a HO one; OnEndShipmentDelivery feeds them the matching setup
            // positions.
            m_lopNumberPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFSonetSdhLoPositionContainer>
                (View.LoNumber, new ValueTranslatorLoTimeslot());

            m_lopNumberPresenter.LinkStateDependantViewItem(View.LoNumberLabel);

            RegisterViewItemPresenter(m_tcmHopStatusPresenter);
            RegisterViewItemPresenter(m_uneqHopStatusPresenter);
            RegisterViewItemPresenter(m_hopTimeslotPresenter);

            RegisterViewItemPresenter(m_tcmLopStatusPresenter);
            RegisterViewItemPresenter(m_uneqLopStatusPresenter);
            RegisterViewItemPresenter(m_lopNumberPresenter);
        }

        protected override void OnApplicationConnectView()
        {
            LoadStrings();
        }

        /// <summary>
        /// Sealed and empty, so derived classes cannot add their own view-disconnect steps.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // All subscriptions use instant delivery; the setup handler only stores and flags, and
            // OnEndShipmentDelivery does the processing.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(OnSonetSdhLopSetupChanged).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopTcmConfigurationRxID).To(OnTcmHopStatusReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopTcmInjectionRxID).To(OnTcmHopUneqStatusReceivedHandler).At(DeliveryRate.Instant));

            // The LOP models are subscribed only when both IDs exist; otherwise the LOP TCM and
            // UNEQ presenters never receive data.
            if (null != ModelProvider.LopTcmInjectionRxID && null != ModelProvider.LopTcmConfigurationRxID)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmInjectionRxID).To(OnTcmLopUneqStatusReceivedHandler).At(DeliveryRate.Instant));
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmConfigurationRxID).To(OnTcmLopStatusReceivedHandler).At(DeliveryRate.Instant));
            }
        }

        /// <summary>
        /// Dropping the item presenters makes the null checks in OnEndShipmentDelivery skip further
        /// updates; the TCM handlers check the same way.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            m_tcmHopStatusPresenter = null;
            m_tcmLopStatusPresenter = null;
            m_uneqHopStatusPresenter = null;
            m_uneqLopStatusPresenter = null;
            m_hopTimeslotPresenter = null;
            m_lopNumberPresenter = null;
        }

        protected override void OnEndShipmentDelivery()
        {
            if (m_sonetSdhLopSetupChanged)
            {
                // Cleared first, so a received setup is applied at most once, even if a later step
                // throws.
                m_sonetSdhLopSetupChanged = false;

                // Safe to dereference only because the flag is true, which means the handler
                // stored a non-null setup.
                RateType rateType = m_sonetSdhSetup.HoPosition.Value.Rate.Value;
                // A rate matching neither check leaves the mode from an earlier delivery
                // unchanged.
                if (SonetSdhUtil.IsSonet(rateType))
                {
                    m_sonetSdhMode = SonetSdhMode.Sonet;
                }
                else if (SonetSdhUtil.IsSdh(rateType))
                {
                    m_sonetSdhMode = SonetSdhMode.Sdh;
                }

                if (null != m_hopTimeslotPresenter)
                {
                    m_hopTimeslotPresenter.SetDbData(m_sonetSdhSetup.HoPosition);
                }

                // When the LO type is None, no LO position is pushed and the LO number presenter
                // keeps what it had.
                if (LoType.None != m_sonetSdhSetup.Lo.Value && null != m_lopNumberPresenter)
                {
                    m_lopNumberPresenter.SetDbData(m_sonetSdhSetup.LoPosition);
                }

                // Runs on every applied setup change with the current mode and LO type.
                View.UpdateLayout(m_sonetSdhMode, m_sonetSdhSetup.Lo.Value);
            }
        }

        private void OnTcmHopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationRx tcmHoStatus = dataModel as IDbTcmConfigurationRx;
            // The cast yields null for a wrong type, so the guard throws on a null or mismatched
            // model, and it does so even after the presenters are dropped.
            Guard.ThrowIfTrue(null == tcmHoStatus, new ApplicationException("dataModel must be of type IDbTcmConfigurationRx"));
            // A null presenter means the models have disconnected, so the update is skipped.
            if (null != m_tcmHopStatusPresenter)
            {
                m_tcmHopStatusPresenter.SetDbData(tcmHoStatus.TcmEnable);
            }
        }
        
        private void OnTcmLopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationRx tcmLoStatus = dataModel as IDbTcmConfigurationRx;
            // Same pattern as the HOP handler: guard on the type, then update only while the
            // presenter still exists.
            Guard.ThrowIfTrue(null == tcmLoStatus, new ApplicationException("dataModel must be of type IDbTcmConfigurationRx"));
            if (null != m_tcmLopStatusPresenter)
            {
                m_tcmLopStatusPresenter.SetDbData(tcmLoStatus.TcmEnable);
            }
        }

        private void OnTcmHopUneqStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx hoUneqStatus = dataModel as IDbTcmInjectionRx;
            // The UNEQ handlers read MonitoringAlarmUneq from the injection model, whereas the TCM
            // handlers read TcmEnable from the configuration model.
            Guard.ThrowIfTrue(null == hoUneqStatus, new ApplicationException("dataModel must be of type IDbTcmInjectionRx"));
            if (null != m_uneqHopStatusPresenter)
            {
                m_uneqHopStatusPresenter.SetDbData(hoUneqStatus.MonitoringAlarmUneq);
            }
        }

        private void OnTcmLopUneqStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx loUneqStatus = dataModel as IDbTcmInjectionRx;
            Guard.ThrowIfTrue(null == loUneqStatus, new ApplicationException("dataModel must be of type IDbTcmInjectionRx"));
            if (null != m_uneqLopStatusPresenter)
            {
                m_uneqLopStatusPresenter.SetDbData(loUneqStatus.MonitoringAlarmUneq);
            }
        }

        private void OnSonetSdhLopSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // Only the reference is stored here, and OnEndShipmentDelivery reads it later, so the
            // values seen are those present at end of delivery.
            m_sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            Guard.ThrowIfParamNull(m_sonetSdhSetup, "sonetSdhSetup");
            // Set only after the guard passes, so OnEndShipmentDelivery never sees the flag with a
            // null setup.
            m_sonetSdhLopSetupChanged = true;
        }

        private void LoadStrings()
        {
        }
    }
}
