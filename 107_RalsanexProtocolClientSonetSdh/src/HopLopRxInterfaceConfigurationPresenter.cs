/*
 * Binds a HOP/LOP interface view to receive-side models: TCM-enable and UNEQ checkboxes for both
 * path levels, plus the HOP timeslot and LOP number text items. OnRegisterViewItemPresenter pairs
 * each control with a callback that writes user edits into the model provider's operation or
 * control objects. OnApplicationConnectModels subscribes handlers that push incoming model values
 * back into those item presenters. A setup delivery only stores the setup and raises a flag;
 * OnEndShipmentDelivery then derives SONET or SDH mode from the HOP rate, refreshes the timeslot
 * and LOP number items, and relays direction and layout to the view. Disconnecting sets every item
 * presenter to null.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.UI.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopLopRxInterfaceConfigurationPresenter : DbModelApplicationViewPresenter
    {
        #region Members

        private readonly IHopLopInterfaceConfigurationControlView m_view;
        private readonly IHopLopRxInterfaceConfigurationModelProvider m_modelProvider;

        /// <summary>
        /// Created in OnRegisterViewItemPresenter and set to null by OnApplicationDisconnectModels;
        /// the received handlers call SetDbData on them.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_tcmHopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_tcmLopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_uneqHopStatusPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_uneqLopStatusPresenter;

        /// <summary>
        /// Both receive the current m_sonetSdhMode when created, and OnEndShipmentDelivery
        /// reassigns their Mode whenever a setup has arrived.
        /// </summary>
        private IDbDataHopTimeslotViewItemPresenter m_hopTimeslotPresenter;
        private IDbDataLopNumberViewItemPresenter m_lopNumberPresenter;

        /// <summary>
        /// Derived from the HOP rate in OnEndShipmentDelivery; it keeps its previous value,
        /// initially the enum default, when the rate is classed as neither SONET nor SDH.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        /// <summary>
        /// Raised by OnSonetSdhLopSetupChanged and cleared in OnEndShipmentDelivery, so the refresh
        /// runs once per end-of-delivery call however many setup updates came before it, using the
        /// last one stored.
        /// </summary>
        private bool m_sonetSdhLopSetupChanged = false;
        private IDbSonetSdhSetup m_sonetSdhSetup;

        /// <summary>
        /// Only this class reads it, when a setup-bearing delivery ends; subclasses may set it, and
        /// the constructor's Rx value applies unless a derived constructor assigns another after
        /// it.
        /// </summary>
        protected TransmissionDirection TransmissionDirection { private get; set; }
        #endregion

        #region Construction

        public HopLopRxInterfaceConfigurationPresenter(
            IHopLopInterfaceConfigurationControlView view,
            IHopLopRxInterfaceConfigurationModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already been handed view by the time this check runs.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "interfaceConfigurationModelProvider");

            m_view = view;
            m_modelProvider = modelProvider;

            TransmissionDirection = TransmissionDirection.Rx;
        }
        #endregion

        #region Implement ApplicationPresenter
        /// <summary>
        /// Each item presenter couples one view control with a callback that writes the user's
        /// change to the model provider; registration goes HOP items first, then LOP items.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            m_tcmHopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                    m_view.TcmHoStatus, OnHopTcmStatusChanged);

            m_uneqHopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.HoUneqStatus, OnUneqHopStatusChanged);

            // Unlike the checkboxes, the text items also take the factory's state helper, user
            // blocker and the current mode, which is still the default if no setup has been
            // processed yet.
            m_hopTimeslotPresenter = ViewItemPresenterFactory.CreateDbDataHopTimeslotTextViewItemPresenter(
                m_view.HoTimeSlot, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, m_sonetSdhMode, OnHopTimeslotStatusChanged);

            m_tcmLopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.TcmLoStatus, OnLopTcmStatusChanged);

            m_uneqLopStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.LoUneqStatus, OnUneqLopStatusChanged);

            m_lopNumberPresenter = ViewItemPresenterFactory.CreateDbDataLopNumberTextViewItemPresenter(
                m_view.LoNumber, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, m_sonetSdhMode, OnLopNumberStatusChanged);

            RegisterViewItemPresenter(m_tcmHopStatusPresenter);
            RegisterViewItemPresenter(m_uneqHopStatusPresenter);
            RegisterViewItemPresenter(m_hopTimeslotPresenter);
            RegisterViewItemPresenter(m_tcmLopStatusPresenter);
            RegisterViewItemPresenter(m_uneqLopStatusPresenter);
            RegisterViewItemPresenter(m_lopNumberPresenter);
        }
        #endregion

        #region Implement ModelBasedApplicationViewPresenter functions

        /// <summary>
        /// Sealed, so subclasses keep these subscriptions. The setup subscription only records
        /// data, and its effect appears later in OnEndShipmentDelivery.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.SonetSdhSetupRxID).To(OnSonetSdhLopSetupChanged).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.HopTcmConfigurationRxID).To(OnTcmHopStatusReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.HopTcmInjectionRxID).To(OnTcmHopUneqStatusReceivedHandler).At(DeliveryRate.Instant));

            // The LOP subscriptions need both IDs. If either is null, neither is added, and the
            // LOP checkboxes, though still registered, receive no model data.
            if (m_modelProvider.LopTcmInjectionRxID != null && m_modelProvider.LopTcmConfigurationRxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.LopTcmInjectionRxID).To(OnTcmLopUneqStatusReceivedHandler).At(DeliveryRate.Instant));
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.LopTcmConfigurationRxID).To(OnTcmLopStatusReceivedHandler).At(DeliveryRate.Instant));
            }
        }

        /// <summary>
        /// Only the item presenters are released; OnEndShipmentDelivery null-checks the timeslot
        /// and LOP number items afterwards.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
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
            // Nothing happens unless a setup arrived since the last call.
            if (m_sonetSdhLopSetupChanged)
            {
                m_sonetSdhLopSetupChanged = false;

                // Example: a HOP rate for which IsSonet is true gives Sonet mode, and one for
                // which IsSdh is true gives Sdh. Any other rate leaves the previous mode in place.
                RateType RateType = m_sonetSdhSetup.HoPosition.Value.Rate.Value;

                if (SonetSdhUtil.IsSonet(RateType))
                {
                    m_sonetSdhMode = SonetSdhMode.Sonet;
                }
                else if (SonetSdhUtil.IsSdh(RateType))
                {
                    m_sonetSdhMode = SonetSdhMode.Sdh;
                }

                // Skipped when the presenter has not been created yet or was released on
                // disconnect.
                if (m_hopTimeslotPresenter != null)
                {
                    m_hopTimeslotPresenter.Mode = m_sonetSdhMode;
                    m_hopTimeslotPresenter.SetDbData(m_sonetSdhSetup.HoPosition);
                }

                // When the LO type is None, the LOP number item keeps its previous data and mode,
                // and the layout call below still receives None.
                if (m_sonetSdhSetup.Lo.Value != LoType.None && m_lopNumberPresenter != null)
                {
                    m_lopNumberPresenter.Mode = m_sonetSdhMode;
                    m_lopNumberPresenter.SetDbData(m_sonetSdhSetup.LoPosition);
                }

                // Pushes the direction chosen by the constructor or a subclass on each setup
                // change, before the layout update.
                m_view.TransmissionDirection = TransmissionDirection;
                m_view.UpdateLayout(m_sonetSdhMode, m_sonetSdhSetup.Lo.Value);
            }
        }

        #endregion

        #region Handlers

        /// <summary>
        /// The four checkbox callbacks write the user's value straight into the provider's Rx
        /// operation objects.
        /// </summary>
        private void OnHopTcmStatusChanged(bool args)
        {
            m_modelProvider.HopTcmConfigurationRxOperation.TcmEnable = args;
        }

        private void OnUneqHopStatusChanged(bool args)
        {
            m_modelProvider.HopTcmInjectionRxOperation.MonitoringAlarmUneq = args;
        }

        private void OnLopTcmStatusChanged(bool args)
        {
            m_modelProvider.LopTcmConfigurationRxOperation.TcmEnable = args;
        }

        private void OnUneqLopStatusChanged(bool args)
        {
            m_modelProvider.LopTcmInjectionRxOperation.MonitoringAlarmUneq = args;
        }

        /// <summary>
        /// The as cast yields null for a container that is not the concrete
        /// TFSonetSdhHoPositionContainer, and that null is then assigned as the HO position.
        /// </summary>
        private void OnHopTimeslotStatusChanged(ITFSonetSdhHoPositionContainer args)
        {
            var sonetSdhSetupRxCtrl = m_modelProvider.SonetSdhSetupRxCtrl;
            sonetSdhSetupRxCtrl.HoPosition = args as TFSonetSdhHoPositionContainer;
        }

        /// <summary>
        /// The same cast rule as the timeslot callback applies here to the LO position.
        /// </summary>
        private void OnLopNumberStatusChanged(ITFSonetSdhLoPositionContainer args)
        {
            var sonetSdhSetupRxCtrl = m_modelProvider.SonetSdhSetupRxCtrl;
            sonetSdhSetupRxCtrl.LoPosition = args as TFSonetSdhLoPositionContainer;
        }


        /// <summary>
        /// Each received handler casts the model and throws ApplicationException if it is null or
        /// of another type. It then pushes the single value into the matching checkbox presenter.
        /// </summary>
        private void OnTcmHopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationRx config = dataModel as IDbTcmConfigurationRx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmConfigurationRx"));

            m_tcmHopStatusPresenter.SetDbData(config.TcmEnable);
        }

        private void OnTcmLopStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmConfigurationRx config = dataModel as IDbTcmConfigurationRx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmConfigurationRx"));

            m_tcmLopStatusPresenter.SetDbData(config.TcmEnable);
        }

        private void OnTcmHopUneqStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx config = dataModel as IDbTcmInjectionRx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmInjectionRx"));

            m_uneqHopStatusPresenter.SetDbData(config.MonitoringAlarmUneq);
        }

        private void OnTcmLopUneqStatusReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbTcmInjectionRx config = dataModel as IDbTcmInjectionRx;

            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbTcmInjectionRx"));

            m_uneqLopStatusPresenter.SetDbData(config.MonitoringAlarmUneq);
        }

        /// <summary>
        /// Throws if the model is not an IDbSonetSdhSetup; otherwise it only stores the setup and
        /// raises the flag, deferring all view work to OnEndShipmentDelivery.
        /// </summary>
        private void OnSonetSdhLopSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            m_sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            Guard.ThrowIfParamNull(m_sonetSdhSetup, "sonetSdhSetup");

            m_sonetSdhLopSetupChanged = true;
        }

        #endregion
    }
}
