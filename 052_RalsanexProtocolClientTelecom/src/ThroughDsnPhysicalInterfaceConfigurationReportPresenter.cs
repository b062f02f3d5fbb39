/*
 * Shows a report of the receive-side physical interface settings of a DS-n/PDH through scenario.
 * Registration creates list presenters for termination, LBO and line coding, plus a DS3 or DS1
 * framing presenter chosen by the Rx mapping from the layout parameter. Model connection
 * subscribes handlers to the Rx and Tx electrical connector setups and to the framing
 * configuration for that same mapping, each delivered one tick delayed. Each handler pushes its
 * received values into the presenters that registration created, so registration must come before
 * any delivery.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ThroughDsnPhysicalInterfaceConfigurationReportPresenter: PhysicalInterfaceConfigurationPresenter
    {
        private readonly IThroughDsnPhysicalInterfaceConfigurationReportView m_view;
        private readonly IDsnPdhBertThroughScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// The list presenters stay null until OnBaseRegisterViewItemPresenter creates them.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
        /// <summary>
        /// At most one of the two framing presenters is created, chosen by the Rx mapping; the
        /// other stays null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
        /// <summary>
        /// Supplies the Rx mapping that both registration and model connection switch on.
        /// </summary>
        private readonly IRxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        public ThroughDsnPhysicalInterfaceConfigurationReportPresenter(
            IThroughDsnPhysicalInterfaceConfigurationReportView view,
            IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider.ConnectorModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // A null modelProvider fails earlier, in the base constructor argument that reads
            // modelProvider.ConnectorModelProvider.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // The view receives the mapping so it can lay itself out for it.
            DsnPdhMapping thisMapping = m_layoutParam.DsnPdhMappingRx;
            m_view.Mapping = thisMapping;

            // Termination, LBO and line coding presenters are created for every mapping, each
            // bound to a view list item and a reference list of valid values.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList);
            RegisterViewItemPresenter(m_terminationListPresenter);
            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LBO, new ValidListReferenceLbo().ReferenceList);
            RegisterViewItemPresenter(m_lboListPresenter);
            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList);
            RegisterViewItemPresenter(m_lineCodingListPresenter);
            // Ds3, Ds3Ds1 and Ds3E1 share the DS3 framing list, and Ds1 uses the DS1 list. Any
            // other mapping gets no framing presenter, leaving m_view.Framing unbound.
            switch (thisMapping)
            {
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;
                case DsnPdhMapping.Ds1:
                    m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;
            }
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {
            // The Rx setup feeds termination and line coding, while the Tx setup feeds LBO.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupTxID).To(OnTxElectricalConfigurationReceivedHandler).At(DeliveryRate.OneTickDelayed));

            // Must mirror the switch in registration. For example, Ds3E1 subscribes
            // Ds3ConfigurationRxID, whose handler writes to the DS3 framing presenter created for
            // that same case. Other mappings subscribe no framing model.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds3ConfigurationRxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.OneTickDelayed));
                    break;
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.OneTickDelayed));
                    break;
            }
        }

        private void OnTxElectricalConfigurationReceivedHandler(
            IModelID modelId,
            IDbObject dataModel)
        {
            var txElecConfiguration = dataModel as IDbElecConnConfigurationTx;
            // A model of any other type throws an ApplicationException instead of being ignored.
            Guard.ThrowIfTrue(txElecConfiguration == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            // LBO is taken from the transmit-side configuration even though the rest of the report
            // is receive side.
            m_lboListPresenter.SetDbData(txElecConfiguration.Lbo);
        }

        private void OnRxElectricalConfigurationReceivedHandler(
            IModelID modelId,
            IDbObject dataModel)
        {
            var rxElecConfiguration = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(rxElecConfiguration == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(rxElecConfiguration.TerminationMode);
            m_lineCodingListPresenter.SetDbData(rxElecConfiguration.LineCoding);
        }

        private void OnDs1FramingReceivedHandler(
            IModelID modelId,
            IDbObject dataModel)
        {
            var dbDs1Config = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(dbDs1Config == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // Reached only for the Ds1 mapping, the only case that creates the DS1 framing
            // presenter.
            m_ds1FramingListPresenter.SetDbData(dbDs1Config.Framing);
        }

        private void OnDs3FramingReceivedHandler(
            IModelID modelId,
            IDbObject dataModel)
        {
            var dbDs3Config = dataModel as IDbDs3ConfigurationRx;
            Guard.ThrowIfTrue(dbDs3Config == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            // Reached only for the DS3-based mappings, which are the cases that create the DS3
            // framing presenter.
            m_ds3FramingListPresenter.SetDbData(dbDs3Config.Framing);
        }

        protected override IModelID GetInterfaceId()
        {
            // Points the base presenter at the receive interface setup model.
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
