/*
 * Fills a receive-only interface configuration report, which adapts to the layout topology.
 * Termination is always shown. Under Direct topology no line coding presenter is created, and the
 * Rx electrical data never touches line coding. The electrical connector setup is subscribed only
 * when the provider supplies its ID. The base class's connector and interface subscriptions use
 * the Rx setup IDs.
 */
using System;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class RxInterfaceConfigurationReportPresenter : InterfaceConfigurationReportPresenter
    {
        #region Members
        readonly IRxInterfaceConfigurationControlReportView m_view;
		readonly IConnectorRxSetupModelProvider m_modelProvider;
		/// <summary>
		/// Topology is read both at registration and on every electrical delivery, so both checks
		/// must agree for the line coding field to be safe.
		/// </summary>
		readonly IInterfaceConfigurationLayoutParam m_layoutParam;

        IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        /// <summary>
        /// Stays null under Direct topology.
        /// </summary>
        IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
#endregion

        public RxInterfaceConfigurationReportPresenter(
            IRxInterfaceConfigurationControlReportView view,
            IConnectorRxSetupModelProvider modelProvider,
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
            // Termination has no topology check; it is created for every topology.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList);
			if (m_layoutParam.Topology != Topology.Direct) // elec coding not present in Ethernet
			{
				m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
					m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList);
				RegisterViewItemPresenter(m_lineCodingListPresenter);
			}
            // Termination is registered after line coding, but in every topology.
            RegisterViewItemPresenter(m_terminationListPresenter);
        }

		/// <summary>
		/// Sealed; the base calls it after its own connector and interface subscriptions.
		/// </summary>
		protected sealed override void OnBaseApplicationConnectModels()
		{
			// Ethernet doesn't have electrical connector so no model id set
			if (m_modelProvider.ElectricalConnectorSetupRxID != null)
			{
				ModelDistributionOrder.Add(
					Distribution.Of(m_modelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
			}
		}

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var electricalConnectorData = dataModel as IDbElecConnConfigurationRx;
			// Throws ApplicationException for a null model or one that is not Rx electrical data.
			Guard.ThrowIfTrue(electricalConnectorData == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(electricalConnectorData.TerminationMode);
			// Ethernet doesn't have line coding
			if (m_layoutParam.Topology != Topology.Direct)
			{
				m_lineCodingListPresenter.SetDbData(electricalConnectorData.LineCoding);
			}
        }

		/// <summary>
		/// Both base subscriptions follow the receive setup models.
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
