/*
 * Shows the received-side electrical settings of a PDH physical interface: termination mode and
 * line coding only, with no framing. OnBaseRegisterViewItemPresenter creates a valid-list
 * presenter for each of the two view fields. OnBaseApplicationConnectModels subscribes to the Rx
 * electrical connector configuration, and its handler copies both values into those presenters.
 * The presenters must exist before the first model update arrives.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Telecom.Ftb1;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.CoreTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.DataValidList;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class RxDecoupledPdhPhysicalInterfaceConfigurationReportPresenter : BaseDecoupledPhysicalInterfaceConfigurationReportPresenter
    {
        private readonly IDecoupledPdhPhysicalInterfaceConfigurationReportView m_view;
        private readonly IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;

        /// <summary>
        /// Only view and modelProvider are checked for null here. The layout, distribution and
        /// factory arguments are passed to the base constructor with TransmissionDirection.Rx.
        /// </summary>
        public RxDecoupledPdhPhysicalInterfaceConfigurationReportPresenter(
            IDecoupledPdhPhysicalInterfaceConfigurationReportView view,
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
            // Each presenter ties a view combo box to the reference list of values it may show.
            // Both presenters are kept in fields because the electrical handler writes to them.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList);
            RegisterViewItemPresenter(m_terminationListPresenter);

            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList);
            RegisterViewItemPresenter(m_lineCodingListPresenter);
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {

            // This is the only model subscription, and it is not affected by any mapping. Its
            // updates are delivered instantly.
            ModelDistributionOrder.Add(Distribution
                                           .Of(m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxID)
                                           .To(OnRxElectricalConfigurationReceivedHandler)
                                           .At(DeliveryRate.Instant));
        }

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // A model that is not IDbElecConnConfigurationRx becomes null after the as-cast. The
            // guard then throws an ApplicationException rather than failing later with a null
            // dereference.
            var elecConnectorConfig = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(elecConnectorConfig == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Update ui comboboxes with reply
            m_terminationListPresenter.SetDbData(elecConnectorConfig.TerminationMode);
            m_lineCodingListPresenter.SetDbData(elecConnectorConfig.LineCoding);
        }

        /// <summary>
        /// Returns the Rx connector's interface setup ID, which a subclass may override.
        /// </summary>
        protected virtual IModelID GetInterfaceId()
        {
            return m_modelProvider.RxConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
