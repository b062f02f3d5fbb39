/*
 * Shows the received-side physical interface settings of a DS-n/PDH test: electrical termination
 * mode, line coding and, depending on the receive mapping, DS1, DS3 or E1 framing.
 * OnBaseRegisterViewItemPresenter creates one valid-list presenter per view field, and
 * OnBaseApplicationConnectModels subscribes to the matching Rx configuration models. Each model
 * update reaches a handler that checks its type and passes the value to the list presenter it
 * belongs to. The handlers dereference the presenter fields, so those presenters must exist before
 * any update is delivered. Both methods switch on RxMapping and must stay in step.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Telecom.Ftb1;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.CoreTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.DataValidList;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes.Model;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class RxDecoupledDsnPhysicalInterfaceConfigurationReportPresenter : BaseDecoupledPhysicalInterfaceConfigurationReportPresenter
    {
        private readonly IDecoupledDsnPhysicalInterfaceConfigurationReportView m_view;
        private readonly IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// Set in OnBaseRegisterViewItemPresenter, not in the constructor. For a given RxMapping at
        /// most one of the three framing presenters below is created; the other two stay null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;

        /// <summary>
        /// Only view and modelProvider are null-checked here. The other arguments go to the base
        /// constructor together with TransmissionDirection.Rx, so those checks run after the base
        /// constructor has already used them.
        /// </summary>
        public RxDecoupledDsnPhysicalInterfaceConfigurationReportPresenter(
            IDecoupledDsnPhysicalInterfaceConfigurationReportView view,
            IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, layoutParam, modelDistributionManager, viewItemPresenterFactory, TransmissionDirection.Rx)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // Each valid-list presenter pairs a view field with a reference list of allowed
            // values. Termination and line coding are built for every mapping.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList);
            RegisterViewItemPresenter(m_terminationListPresenter);

            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList);
            RegisterViewItemPresenter(m_lineCodingListPresenter);

            // All framing cases bind to the same m_view.Framing field, but each uses its own value
            // type and reference list. A mapping not listed here registers no framing presenter
            // and leaves all three framing fields null.
            switch (RxMapping)
            {
                case DsnPdhMapping.Ds1:
                    m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;
                case DsnPdhMapping.E1:
                    m_e1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_e1FramingListPresenter);
                    break;
            }
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {

            // The electrical connector subscription is added for every mapping, and updates are
            // delivered instantly.
            ModelDistributionOrder.Add(Distribution
                                           .Of(m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxID)
                                           .To(OnRxElectricalConfigurationReceivedHandler)
                                           .At(DeliveryRate.Instant));

            // The cases here must match those in OnBaseRegisterViewItemPresenter, because each
            // handler uses the framing presenter created for the same mapping. For example, Ds3E1
            // creates the DS3 framing presenter and subscribes to Ds3ConfigurationRxID, not to the
            // E1 model.
            switch (RxMapping)
            {
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(Distribution
                                           .Of(m_modelProvider.RxDsnPdhModelProvider.Ds1ConfigurationRxID)
                                           .To(OnDs1FramingReceivedHandler)
                                           .At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(Distribution
                                           .Of(m_modelProvider.RxDsnPdhModelProvider.Ds3ConfigurationRxID)
                                           .To(OnDs3FramingReceivedHandler)
                                           .At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.E1:
                    ModelDistributionOrder.Add(Distribution
                                           .Of(m_modelProvider.RxDsnPdhModelProvider.E1ConfigurationRxID)
                                           .To(OnE1FramingReceivedHandler)
                                           .At(DeliveryRate.Instant));
                    break;
            }
        }

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The as-cast gives null for a model of the wrong type. The guard turns that into an
            // ApplicationException with the expected type named, instead of a
            // NullReferenceException on the next line.
            var elecConnectorConfig = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(elecConnectorConfig == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Update ui comboboxes with reply
            m_terminationListPresenter.SetDbData(elecConnectorConfig.TerminationMode);
            m_lineCodingListPresenter.SetDbData(elecConnectorConfig.LineCoding);
        }

        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // Subscribed only when RxMapping is Ds1, which is also the only case where
            // m_ds1FramingListPresenter is created.
            var ds1Framing = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(ds1Framing == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // Update ui comboboxes with reply
            m_ds1FramingListPresenter.SetDbData(ds1Framing.Framing);
        }

        /// <summary>
        /// Only subscribed under DS3, Ds3Ds1 or Ds3E1, where m_ds3FramingListPresenter is
        /// set.
        /// </summary>
        private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var ds3Framing = dataModel as IDbDs3ConfigurationRx;
            Guard.ThrowIfTrue(ds3Framing == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            // Update ui comboboxes with reply
            m_ds3FramingListPresenter.SetDbData(ds3Framing.Framing);
        }

        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // Subscribed only when RxMapping is E1, the case that creates
            // m_e1FramingListPresenter.
            var e1Framing = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(e1Framing == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            // Update ui comboboxes with reply
            m_e1FramingListPresenter.SetDbData(e1Framing.Framing);
        }

        /// <summary>
        /// Returns the interface setup Rx ID from the Rx connector model provider. Being virtual, a
        /// subclass can supply a different ID.
        /// </summary>
        protected virtual IModelID GetInterfaceId()
        {
            return m_modelProvider.RxConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
