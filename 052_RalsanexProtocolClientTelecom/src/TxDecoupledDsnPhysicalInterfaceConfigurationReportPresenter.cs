/*
 * Shows the transmit-side electrical and framing settings of a decoupled DSN/PDH physical
 * interface as list view items that stay in step with database models. The base presenter is built
 * for the Tx direction. OnBaseRegisterViewItemPresenter creates and registers the LBO, line-coding
 * and framing list presenters. OnBaseApplicationConnectModels subscribes handlers that push
 * incoming model values into those same presenters. Both methods switch on TxMapping with the same
 * case groups, so a framing handler is only subscribed when its framing presenter exists. Ds1, E1
 * and the three Ds3-based mappings each get one framing list, and any other mapping gets none.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class TxDecoupledDsnPhysicalInterfaceConfigurationReportPresenter : BaseDecoupledPhysicalInterfaceConfigurationReportPresenter
    {
        /// <summary>
        /// Kept typed as the DSN view so the LBO, LineCoding and Framing controls can be reached;
        /// the base receives the same object.
        /// </summary>
        private readonly IDecoupledDsnPhysicalInterfaceConfigurationReportView m_view;
        private readonly IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// The list presenters below are created during registration, not in the constructor, and
        /// the handlers that call SetDbData on them depend on that step having run. At most one of
        /// the three framing presenters is set, chosen by TxMapping.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
        public TxDecoupledDsnPhysicalInterfaceConfigurationReportPresenter(IDecoupledDsnPhysicalInterfaceConfigurationReportView view,
        IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider, IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
        IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, layoutParam, modelDistributionManager, viewItemPresenterFactory, TransmissionDirection.Tx)
        {
            // These null checks run after the base constructor call, which has already received
            // view.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            m_view = view;
            m_modelProvider = modelProvider;
        }
        protected override void OnBaseRegisterViewItemPresenter()
        {
            // Each list is bound to a fixed reference list of valid values; LBO and line coding
            // are created for every mapping.
            m_lboListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LBO,
            new ValidListReferenceLbo().ReferenceList);
            base.RegisterViewItemPresenter(m_lboListPresenter);
            m_lineCodingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding,
            new ValidListReferenceLineCoding().ReferenceList);
            base.RegisterViewItemPresenter(m_lineCodingListPresenter);
            // All framing presenters bind to the same m_view.Framing control, so only one is
            // created. For example, Ds3E1 falls into the Ds3 group and gets the Ds3 framing
            // reference list.
            switch (TxMapping)
            {
                case DsnPdhMapping.Ds1:
                    m_ds1FramingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing,
                    new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                    base.RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_ds3FramingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing,
                    new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
                    base.RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;
                case DsnPdhMapping.E1:
                    m_e1FramingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing,
                    new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    base.RegisterViewItemPresenter(m_e1FramingListPresenter);
                    break;
                // Other mappings show no framing list, and the matching case in
                // OnBaseApplicationConnectModels subscribes nothing either.
                default:
                    break;
            }
        }
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // The electrical connector setup model is subscribed for every mapping and feeds both
            // the LBO and the line-coding lists.
            base.ModelDistributionOrder.Add(
            Distribution.Of(m_modelProvider.TxConnectorModelProvider.ElectricalConnectorSetupTxID).To(OnTxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
            // The case groups mirror OnBaseRegisterViewItemPresenter, so each handler finds its
            // framing presenter already created.
            switch (TxMapping)
            {
                case DsnPdhMapping.Ds1:
                    base.ModelDistributionOrder.Add(
                    Distribution.Of(m_modelProvider.TxDsnPdhModelProvider.Ds1ConfigurationTxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    base.ModelDistributionOrder.Add(
                    Distribution.Of(m_modelProvider.TxDsnPdhModelProvider.Ds3ConfigurationTxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E1:
                    base.ModelDistributionOrder.Add(
                    Distribution.Of(m_modelProvider.TxDsnPdhModelProvider.E1ConfigurationTxID).To(OnE1FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The model must be the Tx electrical configuration, or an ApplicationException is thrown.
        /// Lbo is read through the Tx interface and LineCoding through the coupled interface of the
        /// same object.
        /// </summary>
        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var configurationTx = dataModel as IDbElecConnConfigurationTx;
            Guard.ThrowIfTrue(configurationTx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));
            m_lboListPresenter.SetDbData(configurationTx.Lbo);
            m_lineCodingListPresenter.SetDbData((configurationTx as IDbElecConnConfigurationCoupled).LineCoding);
        }
        /// <summary>
        /// Only subscribed for the Ds1 mapping; it reads Framing through the coupled Ds1 interface
        /// of the Tx configuration.
        /// </summary>
        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var configuration = dataModel as IDbDs1ConfigurationTx;
            Guard.ThrowIfTrue(configuration == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationTx"));
            m_ds1FramingListPresenter.SetDbData((configuration as IDbDs1ConfigurationCoupled).Framing);
        }
        /// <summary>
        /// Serves Ds3, Ds3Ds1 and Ds3E1 alike, since all three subscribe the Ds3 configuration
        /// model.
        /// </summary>
        private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var configuration = dataModel as IDbDs3ConfigurationTx;
            Guard.ThrowIfTrue(configuration == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationTx"));
            m_ds3FramingListPresenter.SetDbData((configuration as IDbDs3ConfigurationCoupled).Framing);
        }
        /// <summary>
        /// Only subscribed for the E1 mapping; it uses the same type check and coupled-interface
        /// read as the other framing handlers.
        /// </summary>
        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var configuration = dataModel as IDbE1ConfigurationTx;
            Guard.ThrowIfTrue(configuration == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationTx"));
            m_e1FramingListPresenter.SetDbData((configuration as IDbE1ConfigurationCoupled).Framing);
        }
        /// <summary>
        /// Returns the Tx interface-setup model ID from the connector model provider; subclasses
        /// can override it.
        /// </summary>
        protected virtual IModelID GetInterfaceId()
        {
            return m_modelProvider.TxConnectorModelProvider.InterfaceSetupTxID;
        }
    }
}
