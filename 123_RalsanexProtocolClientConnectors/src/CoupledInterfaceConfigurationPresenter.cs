/*
 * Extends the base interface configuration presenter with three electrical list settings:
 * termination mode, line coding and LBO. Each list presenter is fed from one of two electrical
 * setup models, both delivered one tick delayed. The transmit model supplies LBO, and the receive
 * model supplies termination and line coding. A user selection is written back to the operation on
 * the same side its value came from. The base class is given the receive connector and interface
 * IDs.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System;
    using Kernos.Framework.Core;
    using Instrument.DatabaseTypes;
    using Instrument.FrameworkTypes.BaseInstrument;
    using Application.ModelServices;
    using Instrument.TFConnectorTypes;
    using Instrument.FrameworkTypes.BaseApplication;


    public class CoupledInterfaceConfigurationPresenter : InterfaceConfigurationPresenter
    {
        private readonly ICoupledElectricalInterfaceConfigurationControlView m_view;
        private readonly IConnectorTxRxSetupModelProvider m_modelProvider;
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;

        public CoupledInterfaceConfigurationPresenter(ICoupledElectricalInterfaceConfigurationControlView view, IConnectorTxRxSetupModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // Each list is limited to the entries of its reference list. The selection callback
            // passed here is the path from the view back to the model.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalTerminationMode>(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList, OnTerminationViewItemSelectionChanged);
            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList, OnLineCodingViewItemSelectionChanged);
            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLbo>(m_view.LBO, new ValidListReferenceLbo().ReferenceList, OnLboViewItemSelectionChanged);

            RegisterViewItemPresenter(m_terminationListPresenter);
            RegisterViewItemPresenter(m_lineCodingListPresenter);
            RegisterViewItemPresenter(m_lboListPresenter);
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Sealed, so derived presenters cannot replace these two subscriptions.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupTxID).To(OnTxElectricalConfigurationReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var dbModel = dataModel as IDbElecConnConfigurationTx;
            // The guard must throw on a failed cast, because the next line dereferences dbModel
            // without another check.
            Guard.ThrowIfTrue(dbModel == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));
            m_lboListPresenter.SetDbData(dbModel.Lbo);
        }

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var dbModel = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(dbModel == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Termination and line coding both come from the receive model, which matches the
            // receive operation that their selection callbacks write to.
            m_terminationListPresenter.SetDbData(dbModel.TerminationMode);
            m_lineCodingListPresenter.SetDbData(dbModel.LineCoding);
        }

        private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            m_modelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }

        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            m_modelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        private void OnLboViewItemSelectionChanged(ElectricalLbo args)
        {
            // LBO is the only setting written to the transmit operation, mirroring
            // OnTxElectricalConfigurationReceivedHandler as its source.
            m_modelProvider.ElectricalConnectorSetupTxOperation.Lbo = args;
        }

        /// <summary>
        /// Both IDs handed to the base class are receive-side IDs, even though this presenter also
        /// edits the transmit LBO.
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
