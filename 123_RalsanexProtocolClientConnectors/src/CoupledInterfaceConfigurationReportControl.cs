/*
 * Fills a coupled transmit/receive electrical interface configuration report, with two report
 * sections whose constructors fix the direction and port position. The presenter builds three
 * valid-list presenters, for termination, line coding and LBO, and registers them with the base.
 * It then subscribes to the Tx and Rx electrical connector setup models. Tx data fills only the
 * LBO list, and Rx data fills termination and line coding. The base class's connector and
 * interface subscriptions are pointed at the Rx setup IDs.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class CoupledInterfaceConfigurationReportPresenter : InterfaceConfigurationReportPresenter
    {
		#region Members
        /// <summary>
        /// Kept alongside the base's view reference because only this view type exposes the
        /// Termination, LineCoding and LBO items.
        /// </summary>
        readonly ICoupledElectricalInterfaceConfigurationControlReportView m_view;
		readonly IConnectorTxRxSetupModelProvider m_modelProvider;

        /// <summary>
        /// Created in OnBaseRegisterViewItemPresenter; the model handlers below dereference these
        /// three fields, so they assume registration has already run.
        /// </summary>
        IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
		#endregion

        public CoupledInterfaceConfigurationReportPresenter(
            ICoupledElectricalInterfaceConfigurationControlReportView view,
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
            // Each presenter pairs a view item with the fixed set of allowed values from its
            // ValidListReference type; no value-changed callback is given, so the report only
            // displays data.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList);
            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList);
            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.LBO, new ValidListReferenceLbo().ReferenceList);

            // Registering hands the presenters to the base, which owns their view connection from
            // then on.
            RegisterViewItemPresenter(m_terminationListPresenter);
            RegisterViewItemPresenter(m_lineCodingListPresenter);
            RegisterViewItemPresenter(m_lboListPresenter);
        }

        /// <summary>
        /// Sealed and called by the base after its own connector and interface subscriptions; both
        /// Tx and Rx are delivered instantly.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupTxID).To(OnTxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Throws ApplicationException when the model is null or not Tx electrical data; only the
        /// LBO value comes from the transmit side.
        /// </summary>
        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var electricalConnectorData = dataModel as IDbElecConnConfigurationTx;
            Guard.ThrowIfTrue(electricalConnectorData == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));
            m_lboListPresenter.SetDbData(electricalConnectorData.Lbo);
        }
        /// <summary>
        /// Same type check for the receive side; termination mode and line coding both come from
        /// the Rx model.
        /// </summary>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var electricalConnectorData = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(electricalConnectorData == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(electricalConnectorData.TerminationMode);
            m_lineCodingListPresenter.SetDbData(electricalConnectorData.LineCoding);
        }

		/// <summary>
		/// The base subscribes to this ID, so even the coupled report follows the receive
		/// connector.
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

	/// <summary>
	/// Report section for the main port in both directions; the base constructor takes direction
	/// and position, and this class adds no data binding.
	/// </summary>
	public sealed class TxRxMainInterfaceConfigurationReportSection : InterfaceConfigurationReportSection
    {
	
        public TxRxMainInterfaceConfigurationReportSection() :
            base(TransmissionDirection.Both, PortPosition.Main)
        {
        }

        /// <summary>
        /// Adds the detail band between BeginInit and EndInit so the report applies the band and
        /// version changes as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            
            // Detail
            Bands.AddRange(new[] { m_detailBand });

            // InterfaceConfigurationReportSection
            Version = "10.2";
            ((ISupportInitialize)(this)).EndInit();
        }
    }

    /// <summary>
    /// Receive-only section for the auxiliary port, otherwise identical to the main section.
    /// </summary>
    public sealed class RxAuxInterfaceConfigurationReportSection : InterfaceConfigurationReportSection
    {
        public RxAuxInterfaceConfigurationReportSection() :
            base(TransmissionDirection.Rx, PortPosition.Auxiliary)
        {
        }
    }
}
