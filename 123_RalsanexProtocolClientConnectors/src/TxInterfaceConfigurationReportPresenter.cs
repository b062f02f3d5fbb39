/*
 * Shows the transmit-side electrical settings of a connector as a read-only report, built on the
 * shared interface configuration report presenter. LBO is always shown. Line coding is shown only
 * when the layout topology is not Direct. The topology is checked both when presenters are
 * registered and when data arrives, so the handler only touches the line coding presenter in the
 * cases where it was created. Data arrives through one subscription to the Tx electrical setup
 * model.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class TxInterfaceConfigurationReportPresenter : InterfaceConfigurationReportPresenter
    {
        private readonly ITxInterfaceConfigurationControlReportView m_view;
        private readonly IConnectorTxSetupModelProvider m_modelProvider;
        /// <summary>
        /// Its Topology decides whether line coding is part of this report; both
        /// OnBaseRegisterViewItemPresenter and the Tx handler read it.
        /// </summary>
        private readonly IInterfaceConfigurationLayoutParam m_layoutParam;

        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;

        public TxInterfaceConfigurationReportPresenter(ITxInterfaceConfigurationControlReportView view,
            IConnectorTxSetupModelProvider modelProvider,
            IInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLbo>(
                m_view.LBO,
                new ValidListReferenceLbo().ReferenceList);

            // For Direct topology the line coding presenter is neither created nor registered, so
            // it stays null.
            if (m_layoutParam.Topology != Topology.Direct)
            {
                m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(
                m_view.LineCoding,
                new ValidListReferenceLineCoding().ReferenceList);

                RegisterViewItemPresenter(m_lineCodingListPresenter);

            }

            RegisterViewItemPresenter(m_lboListPresenter);
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {
            // With a null Tx electrical ID no subscription is made, and the handler never runs.
            if (m_modelProvider.ElectricalConnectorSetupTxID != null)
            {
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
            Guard.ThrowIfTrue(elecConnTx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            m_lboListPresenter.SetDbData(elecConnTx.Lbo);

            // This check mirrors the one in OnBaseRegisterViewItemPresenter, so the line coding
            // presenter is only used when it exists.
            if (m_layoutParam.Topology != Topology.Direct)
            {
                // Outside Direct topology, line coding is read through the coupled configuration
                // interface of the same Tx object.
                IDbElecConnConfigurationCoupled elecConnTxCoupled = elecConnTx as IDbElecConnConfigurationCoupled;
                m_lineCodingListPresenter.SetDbData(elecConnTxCoupled.LineCoding);
            }
        }

        /// <summary>
        /// The base class gets both the connector ID and the interface ID from the Tx side of the
        /// model provider.
        /// </summary>
        protected override IModelID GetConnectorId()
        {
            return m_modelProvider.ConnectorSetupTxID;
        }

        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.InterfaceSetupTxID;
        }
    }
}
