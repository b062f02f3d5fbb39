/*
 * Lets the user view and choose the transmit channel position of a DSN/PDH setup for the E4E3,
 * E3E2E1 and E4E3E2E1 mappings. For those mappings, registration creates a channel-entry presenter
 * tied to the channel label, and model connection subscribes OnPdhSetupChanged to the Tx DSN/PDH
 * setup model. A received setup is stored and flagged, and OnEndShipmentDelivery applies its
 * Position to the view once per shipment. User edits go back through OnPdhChannelStatusChanged
 * into the Tx setup control object.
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
    public class TxPdhMuxedAppCtrlPresenter : DbModelApplicationViewPresenter
    {
        private readonly IDecoupledDsnPdhMuxedAppControlView m_view;
        private readonly IDsnPdhTxSetupModelProvider m_modelProvider;
        private readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        /// <summary>
        /// Null for Ds3 and for every mapping outside the three PDH multiplex cases.
        /// </summary>
        private IDbDataDsnPdhChannelViewItemPresenter m_channelEntryPresenter;
        /// <summary>
        /// Subclasses can read the latest setup, but only OnPdhSetupChanged assigns it.
        /// </summary>
        protected IDbDsnPdhSetup DsnPdhSetup { get; private set; }
        /// <summary>
        /// True only between receiving a setup and the end of that shipment. Setups are subscribed
        /// for the same three mappings that create m_channelEntryPresenter, so SetDbData never runs
        /// without that presenter.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged = false;

        public TxPdhMuxedAppCtrlPresenter(IDecoupledDsnPdhMuxedAppControlView view, IDsnPdhTxSetupModelProvider modelProvider,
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
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    m_channelEntryPresenter = base.ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntryTx, base.ViewItemPresenterFactory.DataStateManagementHelper, base.ViewItemPresenterFactory.UserBlocker, OnPdhChannelStatusChanged); break;
                // Ds3 is listed explicitly but behaves like default: no channel entry is created
                // or registered.
                case DsnPdhMapping.Ds3:
                default: return;
            }
            // The label is linked to the channel entry presenter's state, and the presenter is
            // then registered with the base.
            m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabelTx);
            base.RegisterViewItemPresenter(m_channelEntryPresenter);
        }
        protected override void OnApplicationConnectView()
        {
            m_view.ChannelLabelTx.Text = LanguageResources.ChannelTxCaption;
        }
        protected override void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupTxID).To(OnPdhSetupChanged).At(DeliveryRate.Instant));
                    break;
                // Ds3 and other mappings subscribe nothing, matching the early return in
                // OnRegisterViewItemPresenter.
                case DsnPdhMapping.Ds3:
                default: return;
            }
        }

        protected override void OnEndShipmentDelivery()
        {
            if (m_dsnPdhSetupStatusChanged)
            {
                m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                m_dsnPdhSetupStatusChanged = false;
            }
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Clearing the flag stops a pending setup from reaching the view after disconnect.
            m_dsnPdhSetupStatusChanged = false;
        }

        private void OnPdhChannelStatusChanged(ITFDsnPdhPositionContainer args)
        {
            var posToSend = m_modelProvider.DsnPdhSetupTxCtrl;
            // Assigns the user's position, as the concrete TFDsnPdhPositionContainer, to the Tx
            // setup control object.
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
