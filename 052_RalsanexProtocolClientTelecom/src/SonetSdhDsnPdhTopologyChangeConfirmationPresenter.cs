using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Shows the current rate and both mappings for the receive and transmit directions as text on
    /// the confirmation page.
    /// </summary>
    internal class SonetSdhDsnPdhTopologyChangeConfirmationPresenter : TopologyChangeConfirmationPresenter
    {
        private readonly ISonetSdhDsnPdhTopologyChangeConfirmationModelProvider m_modelProvider;

        /// <summary>
        /// The two non-readonly fields stay null until OnApplicationConnectModels, because they
        /// need the provider's globalization processors.
        /// </summary>
        private ValidListReferenceRates m_validReferenceRates;
        private readonly ValidListReferenceSonetSdhMappings m_validReferenceSonetSdhMappings;
        private ValidListReferenceDsnPdhMappings m_validReferenceDsnPdhMappings;

        public SonetSdhDsnPdhTopologyChangeConfirmationPresenter(ITopologyChangeConfirmationView view, ISonetSdhDsnPdhTopologyChangeConfirmationModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_modelProvider = modelProvider;

            // The SONET/SDH reference takes no processor, so it can be built here, unlike the
            // other two.
            m_validReferenceSonetSdhMappings = new ValidListReferenceSonetSdhMappings(true);
        }

        protected override void OnApplicationConnectModels()
        {
            // Receive and transmit use separate model ids and handlers, so each direction fills
            // its own field independently.
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PrimaryContentRxId).To(OnPrimaryContentRxReceivedHandler).At(DeliveryRate.Instant));
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.SecondaryContentRxId).To(OnSecondaryRxContentReceivedHandler).At(DeliveryRate.Instant));
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceRxId).To(OnInterfaceRxReceivedHandler).At(DeliveryRate.Instant));

            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.PrimaryContentTxId).To(OnPrimaryContentTxReceivedHandler).At(DeliveryRate.Instant));
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.SecondaryContentTxId).To(OnSecondaryTxContentReceivedHandler).At(DeliveryRate.Instant));
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.InterfaceTxId).To(OnInterfaceTxReceivedHandler).At(DeliveryRate.Instant));

            // Built after the subscriptions are queued; any model delivered before this point
            // would hit these fields while they are still null.
            m_validReferenceRates = new ValidListReferenceRates(m_modelProvider.InterfaceNameGlobalizationProcessor);
            m_validReferenceDsnPdhMappings = new ValidListReferenceDsnPdhMappings(true, true, m_modelProvider.LayerAndMappingGlobalizationProcessor);   
        }

        /// <summary>
        /// Receives the selected Sonet/Sdh mapping object
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnPrimaryContentRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbSonetSdhSetup primaryContent = dataModel as IDbSonetSdhSetup;

            // Guard throws on a wrong model type; without it, the next line would fail with a
            // NullReferenceException.
            Guard.ThrowIfTrue(primaryContent == null, new ApplicationException("dataModel must be of type IDbSonetSdhSetup"));

            //We need to display the currently chosen Sonet/Sdh mapping as a startingvalue.
            PrimaryContentRx = m_validReferenceSonetSdhMappings.GetString(primaryContent.Mapping.Value);
        }

        /// <summary>
        /// Receives the selected Sonet/Sdh mapping object
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnPrimaryContentTxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbSonetSdhSetup primaryContent = dataModel as IDbSonetSdhSetup;

            Guard.ThrowIfTrue(primaryContent == null, new ApplicationException("dataModel must be of type IDbSonetSdhSetup"));

            //We need to display the currently chosen Sonet/Sdh mapping as a startingvalue.
            PrimaryContentTx = m_validReferenceSonetSdhMappings.GetString(primaryContent.Mapping.Value);
        }

        /// <summary>
        /// Receives the selected DsnPdh mapping object
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnSecondaryRxContentReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbDsnPdhSetup secondaryContent = dataModel as IDbDsnPdhSetup;

            Guard.ThrowIfTrue(secondaryContent == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            //We need to display the currently chosen DsnPdh mapping as a startingvalue.
            SecondaryContentRx = m_validReferenceDsnPdhMappings.GetString(secondaryContent.Mapping.Value);
        }

        /// <summary>
        /// Receives the selected DsnPdh mapping object
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnSecondaryTxContentReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbDsnPdhSetup secondaryContent = dataModel as IDbDsnPdhSetup;

            Guard.ThrowIfTrue(secondaryContent == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            //We need to display the currently chosen DsnPdh mapping as a startingvalue.
            SecondaryContentTx = m_validReferenceDsnPdhMappings.GetString(secondaryContent.Mapping.Value);
        }

        /// <summary>
        /// Receives the selected interface object
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnInterfaceRxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // Rates are converted to text through the interface-name processor, not the mapping
            // processor.
            IDbInterfaceSetup interfaceModel = dataModel as IDbInterfaceSetup;

            Guard.ThrowIfTrue(interfaceModel == null, new ApplicationException("dataModel must be of type IDbInterfaceSetup"));

            //We need to display the currently chosen Rate as a startingvalue.
            RateRx = m_validReferenceRates.GetString(interfaceModel.InterfaceSelection.Value);
        }

        /// <summary>
        /// Receives the selected interface object
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnInterfaceTxReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbInterfaceSetup interfaceModel = dataModel as IDbInterfaceSetup;

            Guard.ThrowIfTrue(interfaceModel == null, new ApplicationException("dataModel must be of type IDbInterfaceSetup"));

            //We need to display the currently chosen Rate as a startingvalue.
            RateTx = m_validReferenceRates.GetString(interfaceModel.InterfaceSelection.Value);
        }
    }
}
