#region Using Directives

using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Framework.Types;

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This presenter is used for the Radical scenario (DSN/PDH BERT to DSN/PDH BERT configuration)
    /// </summary>
    public class CoupledDsnPhysicalInterfaceConfigurationReportPresenter :  PhysicalInterfaceConfigurationPresenter
    {
        private readonly ICoupledDsnPhysicalInterfaceConfigurationReportView
            m_view;

        private readonly IDsnPdhBertCoupledScenarioParameterSettingsModelProvider 
            m_modelProvider;

        private readonly ITxPhysicalInterfaceConfigurationLayoutParam
            m_layoutParam;

        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> 
            m_terminationListPresenter;

        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> 
            m_lineCodingListPresenter;

        private IDbDataValidListViewItemPresenter<ElectricalLbo> 
            m_lboListPresenter;

        private IDbDataValidListViewItemPresenter<Ds3Framing> 
            m_ds3FramingListPresenter;

        private IDbDataValidListViewItemPresenter<Ds1Framing>
            m_ds1FramingListPresenter;

        /// <summary>
        /// The Constructor
        /// </summary>
        public CoupledDsnPhysicalInterfaceConfigurationReportPresenter(
            ICoupledDsnPhysicalInterfaceConfigurationReportView view,
            IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
            ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IFractionalReportPresenterFactory fractionalPresenterFactory,
            IFractionalConfigurationLayoutParam fractionalConfigLayoutParam,
            IViewItemPresenterFactory viewItemPresenterFactory) 
            : base(view, modelProvider.ConnectorModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
            Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;

            // Ds3E1 gets no DS0 fractional child presenter. DS1, DS3 and Ds3Ds1 all get one, and
            // any mapping not listed here gets one too.
            if(m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.Ds3E1)
            {
                // Create the fractional presenter
                RegisterChildPresenter(
                    fractionalPresenterFactory.CreateDs0FractionalConfigAppControlPresenter(
                        m_view.Ds0FractionalConfigurationReportView,
                        m_modelProvider.Ds0FractionalConfigReportModelProvider,
                        fractionalConfigLayoutParam)
                        );
                    }
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // Set before the framing presenter is picked below, which branches on the same
            // transmit mapping.
            m_view.Mapping = m_layoutParam.DsnPdhMappingTx;

            // Handle the transmit termination mode
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalTerminationMode>(
                    m_view.Termination,
                    new ValidListReferenceTerminationMode().ReferenceList);
            RegisterViewItemPresenter(m_terminationListPresenter);

            // Handle the transmit LBO
            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLbo>(
                    m_view.LBO,
                    new ValidListReferenceLbo().ReferenceList);
            RegisterViewItemPresenter(m_lboListPresenter);

            // Handle the transmit lin coding
            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(
                    m_view.LineCoding,
                    new ValidListReferenceLineCoding().ReferenceList);
            RegisterViewItemPresenter(m_lineCodingListPresenter);
            // Handle the transmit termination framing
            switch(m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds1:
                    m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(
                        m_view.Framing,
                        new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    // Ds3E1 shares the Ds3Framing type and the DS3 framing reference list.
                    m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(
                        m_view.Framing,
                        new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
                    RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;
            }
        }
        
        /// <summary>
        /// Runs after the base queues the interface setup distribution, so these handlers get added
        /// after the title handler.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Handle the electrical tx interface setup
            ModelDistributionOrder.Add(
                   Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupTxID)
                   .To(OnTxElectricalConfigurationReceivedHandler)
                   .At(DeliveryRate.Instant));

            // Handle the electrical rx interface setup
            ModelDistributionOrder.Add(
                   Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID)
                   .To(OnRxElectricalConfigurationReceivedHandler)
                   .At(DeliveryRate.Instant));

            // Handle the transmit medium framing
            switch(m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(
                           Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxID)
                           .To(OnDs1FramingReceivedHandler)
                           .At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(
                           Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds3ConfigurationRxID)
                           .To(OnDs3FramingReceivedHandler)
                           .At(DeliveryRate.Instant));
                    break;
            }
        }

        /// <summary>
        /// This method is used to update the view with the LBO for the transmit direction.
        /// </summary>
        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbElecConnConfigurationTx ecReceived = dataModel as IDbElecConnConfigurationTx;
            // Fails fast with a typed message when a different model arrives on this ID, rather
            // than hitting a null reference later.
            Guard.ThrowIfTrue(ecReceived == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            // Handle the LBO
            m_lboListPresenter.SetDbData(ecReceived.Lbo);
        }

        /// <summary>
        /// This method is used to update the view with the termination and line coding for the receive direction.
        /// </summary>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbElecConnConfigurationRx ecReceived = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(ecReceived == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Handle the port termination
            m_terminationListPresenter.SetDbData(ecReceived.TerminationMode);

            // Handle the line coding
            m_lineCodingListPresenter.SetDbData(ecReceived.LineCoding);
        }

        /// <summary>
        /// This method is used to update the view with the fractional status and the DS1 framing.
        /// </summary>
        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbDs1ConfigurationRx ds1Received = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(ds1Received == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // Handle fractional status
            m_view.AddDs0Section = ds1Received.FractionalStatus.Value;

            m_ds1FramingListPresenter.SetDbData(ds1Received.Framing);
        }

        /// <summary>
        /// This method is used to update the view with the DS3 framing.
        /// </summary>
        private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbDs3ConfigurationRx ds3Received = dataModel as IDbDs3ConfigurationRx;
            Guard.ThrowIfTrue(ds3Received == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            // Also serves Ds3Ds1 and Ds3E1, which both read framing from the DS3 receive
            // configuration model.
            m_ds3FramingListPresenter.SetDbData(ds3Received.Framing);
        }


        protected override IModelID GetInterfaceId()
        {
            // Takes the title from the receive interface setup. The base notes that rx and tx
            // setups are the same.
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
    } // Class
} // Namespace
