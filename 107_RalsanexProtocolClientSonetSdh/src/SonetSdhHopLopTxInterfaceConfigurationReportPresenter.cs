/*
 * Drives the path configuration report section from transmit-side models. Registration creates one
 * item presenter per view value item, links it to its caption item so the caption follows the
 * value's state, and registers it to receive data. Connecting models subscribes to the SONET/SDH
 * setup and the HO TCM configuration, plus the LO TCM configuration when the provider supplies
 * both LO IDs. TCM deliveries go straight to their item presenters. A setup delivery is only
 * stored and flagged, and OnEndShipmentDelivery then derives the mode, fills the timeslot and LO
 * number, and asks the view to update its layout.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class SonetSdhHopLopTxInterfaceConfigurationReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Created in OnRegisterViewItemPresenter and cleared in OnApplicationDisconnectModels; the
        /// TCM handlers use them without a null check, so registration must run before any
        /// delivery.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_tcmHopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_tcmLopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_uneqHopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_uneqLopStatusPresenter;
        private IDbDataValueTextViewItemPresenter m_hopTimeslotPresenter;
        private IDbDataValueTextViewItemPresenter m_lopNumberPresenter;

        /// <summary>
        /// Holds the mode from the last setup whose rate was SONET or SDH; a rate that is neither
        /// keeps the previous value.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;
        /// <summary>
        /// Set by the setup handler and cleared at the end of a shipment, so several setup
        /// deliveries in one shipment cause a single refresh that uses the last setup.
        /// </summary>
        private bool m_sonetSdhLopSetupChanged;
        private IDbSonetSdhSetup m_sonetSdhSetup;

        // Services
        private ISonetSdhHopLopInterfaceConfigurationReportSectionReportView View
        {
            get;
            set;
        }

        private ISonetSdhHopLopTxInterfaceConfigurationReportSectionReportModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Only view and modelProvider are null-checked here; the two factories go to the base
        /// constructor as given.
        /// </summary>
        public SonetSdhHopLopTxInterfaceConfigurationReportPresenter(
            ISonetSdhHopLopInterfaceConfigurationReportSectionReportView view,
            ISonetSdhHopLopTxInterfaceConfigurationReportSectionReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The timeslot and LO number presenters below take translators that turn position
            // containers into display text.
            m_tcmHopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.TcmHoStatus);
            m_tcmHopStatusPresenter.LinkStateDependantViewItem(View.TcmHoStatusLabel);

            m_uneqHopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.HoUneqStatus);
            m_uneqHopStatusPresenter.LinkStateDependantViewItem(View.HoUneqStatusLabel);

            m_hopTimeslotPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFSonetSdhHoPositionContainer>(View.HoTimeSlot, new ValueTranslatorHoTimeslot());
            m_hopTimeslotPresenter.LinkStateDependantViewItem(View.HoTimeSlotLabel);

            m_tcmLopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.TcmLoStatus);
            m_tcmLopStatusPresenter.LinkStateDependantViewItem(View.TcmLoStatusLabel);

            m_uneqLopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.LoUneqStatus);
            m_uneqLopStatusPresenter.LinkStateDependantViewItem(View.LoUneqStatusLabel);

            m_lopNumberPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFSonetSdhLoPositionContainer>(View.LoNumber, new ValueTranslatorLoTimeslot());
            m_lopNumberPresenter.LinkStateDependantViewItem(View.LoNumberLabel);

            // Designations to receive data via MP
            RegisterViewItemPresenter(m_tcmHopStatusPresenter);
            RegisterViewItemPresenter(m_uneqHopStatusPresenter);
            RegisterViewItemPresenter(m_hopTimeslotPresenter);
            RegisterViewItemPresenter(m_tcmLopStatusPresenter);
            RegisterViewItemPresenter(m_uneqLopStatusPresenter);
            RegisterViewItemPresenter(m_lopNumberPresenter);
        }

        protected override void OnApplicationConnectView()
        {            
        }
        
        protected sealed override void OnApplicationDisconnectView()
        {   
        }
        
        protected sealed override void OnApplicationConnectModels()
        {
            // Data distribution connectivity
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(OnSonetSdhLopSetupChanged).At(DeliveryRate.Instant));
            // Setup and HO TCM are always subscribed, with instant delivery.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopTcmConfigurationTxID).To(OnTcmHopStatusReceivedHandler).At(DeliveryRate.Instant)); 
            // LO TCM is subscribed only if both the injection and configuration IDs exist,
            // although only the configuration ID is delivered. Without them, the LO TCM item gets
            // no data from this presenter.
            if (ModelProvider.LopTcmInjectionTxID != null && ModelProvider.LopTcmConfigurationTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopTcmConfigurationTxID).To(OnTcmLopStatusReceivedHandler).At(DeliveryRate.Instant)); 
            }
        }

        /// <summary>
        /// Only the item presenters are released; the view items stay owned by the view.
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

        /// <summary>
        /// Does work only when a setup arrived during the shipment, then clears the flag so a later
        /// shipment with only TCM data skips this block.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_sonetSdhLopSetupChanged)
            {
                m_sonetSdhLopSetupChanged = false;

                // HoPosition and its Rate are read through .Value, so the setup must carry both.
                // For example, a SONET rate selects Sonet, and UpdateLayout then shows the STS
                // timeslot and VT number captions. The LO number is pushed only when Lo is not
                // None, matching the view hiding that row.
                var setupRate = m_sonetSdhSetup.HoPosition.Value.Rate.Value;

                if (setupRate.IsSonet())
                {
                    m_sonetSdhMode = SonetSdhMode.Sonet;
                }
                else if (setupRate.IsSdh())
                {
                    m_sonetSdhMode = SonetSdhMode.Sdh;
                }

                // Update timeslot textbox
                if (m_hopTimeslotPresenter != null)
                    m_hopTimeslotPresenter.SetDbData(m_sonetSdhSetup.HoPosition);

                // Update lo numner textbox if LO is enabled
                if (m_sonetSdhSetup.Lo.Value != LoType.None)
                    if (m_lopNumberPresenter != null)
                        m_lopNumberPresenter.SetDbData(m_sonetSdhSetup.LoPosition);

                // Update view now
                View.UpdateLayout(m_sonetSdhMode, m_sonetSdhSetup.Lo.Value);
            }
        }


        // Distribution handlers
        private void OnTcmHopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model of another type throws ApplicationException instead of updating the item.
            var tcmConfigurationTx = dataModel as IDbTcmConfigurationTx;
            Guard.ThrowIfTrue(tcmConfigurationTx == null, new ApplicationException("dataModel must be of type IDbTcmConfigurationTx"));
            m_tcmHopStatusPresenter.SetDbData(tcmConfigurationTx.TcmEnable);
        }

        private void OnTcmLopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same check as the HO handler, feeding the LO TCM item.
            var tcmConfigurationTx = dataModel as IDbTcmConfigurationTx;
            Guard.ThrowIfTrue(tcmConfigurationTx == null, new ApplicationException("dataModel must be of type IDbTcmConfigurationTx"));
            m_tcmLopStatusPresenter.SetDbData(tcmConfigurationTx.TcmEnable);
        }

        private void OnSonetSdhLopSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // The setup is only stored here, and a null result after the cast throws; the view
            // refresh waits for OnEndShipmentDelivery so that it happens once per shipment.
            m_sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            Guard.ThrowIfParamNull(m_sonetSdhSetup, "sonetSdhSetup");
            m_sonetSdhLopSetupChanged = true;
        }
    }
}
