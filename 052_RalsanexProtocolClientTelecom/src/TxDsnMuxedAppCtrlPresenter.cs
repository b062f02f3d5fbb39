/*
 * Lets the user view and choose the transmit channel position of a DSN/PDH setup for the muxed
 * Ds3Ds1 and Ds3E1 mappings. For those mappings, registration creates a channel-entry presenter
 * linked to the channel label, and model connection subscribes OnPdhSetupChanged to the Tx DSN/PDH
 * setup model. Incoming setups are only stored and flagged; OnEndShipmentDelivery then pushes the
 * stored Position into the channel presenter once. User edits flow the other way, through
 * OnDsnChannelStatusChanged into the Tx setup control object.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

//Tx

namespace Ralsanex.Protocol.Client.Telecom
{
    public class TxDsnMuxedAppCtrlPresenter : DbModelApplicationViewPresenter
    {

        private readonly IDecoupledDsnPdhMuxedAppControlView m_view;
        private readonly IDsnPdhTxSetupModelProvider m_modelProvider;
        private readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        /// <summary>
        /// Stays null for any mapping other than Ds3Ds1 or Ds3E1.
        /// </summary>
        private IDbDataDsnPdhChannelViewItemPresenter m_channelEntryPresenter;
        private IDbDsnPdhSetup DsnPdhSetup { get; set; }
        /// <summary>
        /// Set by OnPdhSetupChanged and cleared once the view is updated or on disconnect. It can
        /// only become true for the two mappings that create m_channelEntryPresenter, so
        /// OnEndShipmentDelivery never reaches SetDbData without that presenter.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged = false;

        public TxDsnMuxedAppCtrlPresenter(IDecoupledDsnPdhMuxedAppControlView view, IDsnPdhTxSetupModelProvider modelProvider,
        IModelDistributionManagerFactory modelDistributionManager, IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
        IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_channelEntryPresenter = base.ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntryTx, base.ViewItemPresenterFactory.DataStateManagementHelper, base.ViewItemPresenterFactory.UserBlocker, OnDsnChannelStatusChanged); break;
                // Other mappings return early, so no label link or registration happens.
                default: return;
            }
            m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabelTx);
            base.RegisterViewItemPresenter(m_channelEntryPresenter);
        }
        protected override void OnApplicationConnectView()
        {
            // The label caption is set for every mapping, even when no channel entry is
            // registered.
            m_view.ChannelLabelTx.Text = LanguageResources.ChannelTxCaption;
        }
        protected override void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupTxID).To(OnPdhSetupChanged).At(DeliveryRate.Instant));
                    break;
                default: return;
            }
        }

        protected override void OnEndShipmentDelivery()
        {
            // If several setups arrive in one shipment, only the last one stored reaches the view.
            if (m_dsnPdhSetupStatusChanged)
            {
                m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                m_dsnPdhSetupStatusChanged = false;
            }
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Dropping the flag keeps a setup received before disconnect from being applied later.
            m_dsnPdhSetupStatusChanged = false;
        }

        private void OnDsnChannelStatusChanged(ITFDsnPdhPositionContainer args)
        {
            // The chosen position is written to the Tx setup control object, assigned as the
            // concrete TFDsnPdhPositionContainer type.
            var posToSend = m_modelProvider.DsnPdhSetupTxCtrl;
            posToSend.Position = args as TFDsnPdhPositionContainer;
        }
        private void OnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            m_dsnPdhSetupStatusChanged = true;
        }
    }

}
