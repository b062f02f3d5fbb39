/*
 * Shows the transmit-side line coding of a decoupled PDH physical interface as a list view item
 * fed from the electrical connector setup model. The base presenter is built for the Tx direction.
 * The line-coding presenter is created and registered in OnBaseRegisterViewItemPresenter.
 * OnBaseApplicationConnectModels subscribes the handler that pushes the model's LineCoding into
 * it, whatever the mapping.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

//Tx
namespace Ralsanex.Protocol.Client.Telecom
{
    public class TxDecoupledPdhPhysicalInterfaceConfigurationReportPresenter : BaseDecoupledPhysicalInterfaceConfigurationReportPresenter
    {
        private readonly IDecoupledPdhPhysicalInterfaceConfigurationReportView m_view;
        private readonly IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// Created during registration; the electrical handler depends on it already existing.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        public TxDecoupledPdhPhysicalInterfaceConfigurationReportPresenter(IDecoupledPdhPhysicalInterfaceConfigurationReportView view,
        IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider, IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
        IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, layoutParam, modelDistributionManager, viewItemPresenterFactory, TransmissionDirection.Tx)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            m_view = view;
            m_modelProvider = modelProvider;
        }
        protected override void OnBaseRegisterViewItemPresenter()
        {
            // Bound to the fixed reference list of valid line codings; unlike the DSN variant,
            // there is no LBO or framing list.
            m_lineCodingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding,
            new ValidListReferenceLineCoding().ReferenceList);
            base.RegisterViewItemPresenter(m_lineCodingListPresenter);
        }
        protected sealed override void OnBaseApplicationConnectModels()
        {
            base.ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.TxConnectorModelProvider.ElectricalConnectorSetupTxID).To(OnTxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
        }
        /// <summary>
        /// Throws ApplicationException unless the model is the Tx electrical configuration, then
        /// reads LineCoding through its coupled interface.
        /// </summary>
        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var configurationTx = dataModel as IDbElecConnConfigurationTx;
            Guard.ThrowIfTrue(configurationTx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));
            m_lineCodingListPresenter.SetDbData((configurationTx as IDbElecConnConfigurationCoupled).LineCoding);
        }
        /// <summary>
        /// Returns the Tx interface-setup model ID; subclasses can override it.
        /// </summary>
        protected virtual IModelID GetInterfaceId()
        {
            return m_modelProvider.TxConnectorModelProvider.InterfaceSetupTxID;
        }
    }
}
