/*
 * Shows a read-only report of an electrical connector's receive and transmit settings on top of
 * the shared interface configuration report presenter. When the base asks for view item
 * presenters, it wraps the view's termination, line coding and LBO items in valid-list presenters
 * built from fixed reference lists. It then subscribes to the Rx and Tx electrical setup models
 * and pushes each delivered value into the matching presenter. The handlers use fields that are
 * only set in OnBaseRegisterViewItemPresenter, so that hook has to run before any model is
 * delivered.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ThroughInterfaceConfigurationReportPresenter : InterfaceConfigurationReportPresenter
    {
        private readonly IThroughInterfaceConfigurationControlReportView m_view;
        private readonly IConnectorTxRxSetupModelProvider m_modelProvider;

        /// <summary>
        /// Set in OnBaseRegisterViewItemPresenter and null until then; the Rx handler writes
        /// termination and line coding here, and the Tx handler writes LBO.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;

        public ThroughInterfaceConfigurationReportPresenter(IThroughInterfaceConfigurationControlReportView view,
            IConnectorTxRxSetupModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalTerminationMode>(
                m_view.Termination,
                new ValidListReferenceTerminationMode().ReferenceList);

            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(
                m_view.LineCoding,
                new ValidListReferenceLineCoding().ReferenceList);

            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLbo>(
                m_view.LBO, 
                new ValidListReferenceLbo().ReferenceList);

            // Registering hands the three presenters to the base class, which drives them from
            // then on; a presenter that is created but not registered is not driven by the base.
            RegisterViewItemPresenter(m_terminationListPresenter);
            RegisterViewItemPresenter(m_lineCodingListPresenter);
            RegisterViewItemPresenter(m_lboListPresenter);
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Both subscriptions depend only on the Rx electrical ID, so when it is null neither
            // the Rx handler nor the Tx handler is subscribed.
            if (m_modelProvider.ElectricalConnectorSetupRxID != null)
            {
                ModelDistributionOrder.Add(
                    Distribution
                    .Of(m_modelProvider.ElectricalConnectorSetupRxID)
                    .To(OnRxElectricalConfigurationReceivedHandler)
                    .At(DeliveryRate.Instant));

                // Only LBO is read from the Tx side; termination and line coding come from the Rx
                // model.
                ModelDistributionOrder.Add(
                    Distribution
                        .Of(m_modelProvider.ElectricalConnectorSetupTxID)
                        .To(OnTxElectricalConfigurationReceivedHandler)
                        .At(DeliveryRate.Instant));
            }
        }

        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var elecConnTx = dataModel as IDbElecConnConfigurationTx;
            // Any object that is not an IDbElecConnConfigurationTx throws an ApplicationException
            // here instead of failing later on a null reference.
            Guard.ThrowIfTrue(elecConnTx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            m_lboListPresenter.SetDbData(elecConnTx.Lbo);
        }

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var elecConnRx = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(elecConnRx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(elecConnRx.TerminationMode);
            m_lineCodingListPresenter.SetDbData(elecConnRx.LineCoding);
        }

        /// <summary>
        /// The base class gets both the connector ID and the interface ID from the Rx side, even
        /// though this class also listens to the Tx electrical model.
        /// </summary>
        protected override IModelID GetConnectorId()
        {
            return m_modelProvider.ConnectorSetupRxID;
        }

        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.InterfaceSetupRxID;
        }
    }
}
