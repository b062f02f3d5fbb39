/*
 * Binds the same HOP/LOP view to transmit-side models: TCM-enable checkboxes for both path levels
 * plus the HOP timeslot and LOP number text items, with no UNEQ items. User edits flow through
 * item-presenter callbacks into the provider's Tx operation and control objects, and subscribed
 * handlers push incoming TCM and setup data back. A setup delivery stores the setup, raises a flag
 * and sets the view's direction to Tx at once. OnEndShipmentDelivery then derives SONET or SDH
 * mode from the HOP rate, refreshes the two text items and updates the layout. Connecting the view
 * disables its UNEQ controls.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopLopTxInterfaceConfigurationPresenter : DbModelApplicationViewPresenter
    {
        #region Members

        /// <summary>
        /// Both are checked for null in the constructor, after the base constructor has run.
        /// </summary>
        private readonly IHopLopInterfaceConfigurationControlView m_view;
        private readonly IHopLopTxInterfaceConfigurationModelProvider m_modelProvider;

        /// <summary>
        /// Only TCM checkboxes exist here; the UNEQ injection models are subscribed but have no
        /// presenter to feed.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_tcmHopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_tcmLopStatusPresenter;

        /// <summary>
        /// These get the current mode at creation, and a new Mode each time OnEndShipmentDelivery
        /// processes a setup.
        /// </summary>
        private IDbDataHopTimeslotViewItemPresenter m_hopTimeslotPresenter;
        private IDbDataLopNumberViewItemPresenter m_lopNumberPresenter;

        /// <summary>
        /// Keeps its prior value, initially the enum default, when the HOP rate is classed as
        /// neither SONET nor SDH.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        /// <summary>
        /// Raised per setup delivery and cleared at the end of delivery, so the layout refresh runs
        /// once per end-of-delivery call, using the last setup stored.
        /// </summary>
        private bool m_sonetSdhLopSetupChanged = false;
        private IDbSonetSdhSetup m_sonetSdhSetup;

        #endregion

        #region Construction

        /// <summary>
        /// Unlike the receive presenter, this one has no direction property; the direction is fixed
        /// to Tx in the setup handler.
        /// </summary>
        public HopLopTxInterfaceConfigurationPresenter(IHopLopInterfaceConfigurationControlView view, IHopLopTxInterfaceConfigurationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory):
            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "interfaceConfigurationModelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }
        #endregion

        #region Implement ApplicationPresenter
        /// <summary>
        /// Registers HOP items, then LOP items; each callback writes the user's value into the
        /// provider's Tx models.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            m_tcmHopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                    m_view.TcmHoStatus, OnHopTcmStatusChanged);

            m_hopTimeslotPresenter = ViewItemPresenterFactory.CreateDbDataHopTimeslotTextViewItemPresenter(
                m_view.HoTimeSlot, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, m_sonetSdhMode, OnHopTimeslotStatusChanged);

            m_tcmLopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.TcmLoStatus, OnLopTcmStatusChanged);

            m_lopNumberPresenter = ViewItemPresenterFactory.CreateDbDataLopNumberTextViewItemPresenter(
                m_view.LoNumber, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, m_sonetSdhMode, OnLopNumberStatusChanged);

            RegisterViewItemPresenter(m_tcmHopStatusPresenter);
            RegisterViewItemPresenter(m_hopTimeslotPresenter);
            RegisterViewItemPresenter(m_tcmLopStatusPresenter);
            RegisterViewItemPresenter(m_lopNumberPresenter);
        }
        #endregion

        #region Implement ModelBasedApplicationViewPresenter functions

        /// <summary>
        /// Sealed like the receive version. The UNEQ injection models are still subscribed, though
        /// their handlers only check the model type.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.SonetSdhSetupTxID).To(OnSonetSdhLopSetupChanged).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.HopTcmConfigurationTxID).To(OnTcmHopStatusReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.HopTcmInjectionTxID).To(OnTcmHopUneqStatusReceivedHandler).At(DeliveryRate.Instant));

            // Both LOP IDs must be non-null. If either is missing, the LOP checkbox is still
            // registered but never receives model data.
            if(m_modelProvider.LopTcmInjectionTxID != null && m_modelProvider.LopTcmConfigurationTxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.LopTcmInjectionTxID).To(OnTcmLopUneqStatusReceivedHandler).At(DeliveryRate.Instant));
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.LopTcmConfigurationTxID).To(OnTcmLopStatusReceivedHandler).At(DeliveryRate.Instant));
            }
         }

        /// <summary>
        /// Releases the four item presenters; OnEndShipmentDelivery null-checks the timeslot and
        /// LOP number ones.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_tcmHopStatusPresenter = null;
            m_tcmLopStatusPresenter = null;
            m_hopTimeslotPresenter = null;
            m_lopNumberPresenter = null;
        }

        protected override void OnEndShipmentDelivery()
        {
            if (m_sonetSdhLopSetupChanged)
            {
                m_sonetSdhLopSetupChanged = false;

                // Example: a rate passing IsSdh sets Sdh mode, while a rate passing neither check
                // leaves the earlier mode.
                RateType RateType = m_sonetSdhSetup.HoPosition.Value.Rate.Value;

                if (SonetSdhUtil.IsSonet(RateType))
                {
                    m_sonetSdhMode = SonetSdhMode.Sonet;
                }
                else if (SonetSdhUtil.IsSdh(RateType))
                {
                    m_sonetSdhMode = SonetSdhMode.Sdh;
                }

                if (m_hopTimeslotPresenter != null)
                {
                    m_hopTimeslotPresenter.Mode = m_sonetSdhMode;
                    m_hopTimeslotPresenter.SetDbData(m_sonetSdhSetup.HoPosition);
                }

                // LOP number data is pushed only when the LO type is not None; otherwise the item
                // keeps its old data.
                if (m_sonetSdhSetup.Lo.Value != LoType.None && m_lopNumberPresenter != null)
                {
                    m_lopNumberPresenter.Mode = m_sonetSdhMode;
                    m_lopNumberPresenter.SetDbData(m_sonetSdhSetup.LoPosition);
                }

                // No direction is set here, because the setup handler has already set Tx on the
                // view.
                m_view.UpdateLayout(m_sonetSdhMode, m_sonetSdhSetup.Lo.Value);
            }
        }

        /// <summary>
        /// The view's UNEQ controls are switched off, since this presenter wires no UNEQ item
        /// presenters.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            m_view.UneqEnabled = false;
        }
        #endregion

        #region Handlers

        /// <summary>
        /// TCM checkbox edits go straight into the provider's Tx configuration operations.
        /// </summary>
        private void OnHopTcmStatusChanged(bool args)
        {
            m_modelProvider.HopTcmConfigurationTxOperation.TcmEnable = args;
        }

        private void OnLopTcmStatusChanged(bool args)
        {
            m_modelProvider.LopTcmConfigurationTxOperation.TcmEnable = args;
        }

        /// <summary>
        /// The as cast assigns null when the container is not the concrete
        /// TFSonetSdhHoPositionContainer; the LOP number callback below follows the same rule.
        /// </summary>
        private void OnHopTimeslotStatusChanged(ITFSonetSdhHoPositionContainer args)
        {
            var sonetSdhSetupTxCtrl = m_modelProvider.SonetSdhSetupTxCtrl;
            sonetSdhSetupTxCtrl.HoPosition = args as TFSonetSdhHoPositionContainer;
        }

        private void OnLopNumberStatusChanged(ITFSonetSdhLoPositionContainer args)
        {
            var sonetSdhSetupTxCtrl=m_modelProvider.SonetSdhSetupTxCtrl;
            sonetSdhSetupTxCtrl.LoPosition = args as TFSonetSdhLoPositionContainer;
        }


        /// <summary>
        /// Throws ApplicationException when the model is null or of another type, then shows its
        /// TCM enable value.
        /// </summary>
        private void OnTcmHopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationTx config = dataModel as IDbTcmConfigurationTx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmConfigurationTx"));

            m_tcmHopStatusPresenter.SetDbData(config.TcmEnable);
        }

        private void OnTcmLopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationTx config = dataModel as IDbTcmConfigurationTx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmConfigurationTx"));

            m_tcmLopStatusPresenter.SetDbData(config.TcmEnable);
        }

        /// <summary>
        /// Only validates the model type and shows nothing, because no UNEQ presenter exists. The
        /// subscription's only effect is an exception on a mismatched model.
        /// </summary>
        private void OnTcmHopUneqStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionTx config = dataModel as IDbTcmInjectionTx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmInjectionTx"));
        }

        private void OnTcmLopUneqStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionTx config = dataModel as IDbTcmInjectionTx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmInjectionTx"));
        }

        /// <summary>
        /// Throws unless the model is an IDbSonetSdhSetup, stores it, and defers mode and layout
        /// work to OnEndShipmentDelivery.
        /// </summary>
        private void OnSonetSdhLopSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            m_sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            Guard.ThrowIfParamNull(m_sonetSdhSetup, "sonetSdhSetup");

            m_sonetSdhLopSetupChanged = true;
            // Set on every setup delivery, before the deferred layout update runs.
            m_view.TransmissionDirection = TransmissionDirection.Tx;
        }

        #endregion
    }
}
