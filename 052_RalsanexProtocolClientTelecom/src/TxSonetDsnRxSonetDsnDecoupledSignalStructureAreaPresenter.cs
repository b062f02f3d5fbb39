using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Decoupled presenter for the signal structure area.
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class TxSonetDsnRxSonetDsnDecoupledSignalStructureAreaPresenter : SonetDsnDecoupledSignalStructureAreaPresenter 
    {
        /// <summary>
        /// Return the view
        /// </summary>
        private IDecoupledSignalStructureAreaView View
        {
            get;
            set;
        }

        /// <summary>
        /// Return the model provider
        /// </summary>
        private ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize the view presenter.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        public TxSonetDsnRxSonetDsnDecoupledSignalStructureAreaPresenter(
            IDecoupledSignalStructureAreaView view,
            ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam) 
            : 
            base(view, modelProvider, modelDistributionManagerFactory, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam, TransmissionDirection.Tx)
        {
            // The base constructor has already received these arguments, so these checks run only
            // after it has stored them.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Called when the current telecom framework is connecting.
        /// </summary>
        protected override void OnSonetDsnTelecomAppConnectModels()
        {
            // Both subscriptions are delivered on connect, so the Tx and Rx mapping texts are each
            // filled from their own setup as soon as the framework connects.
            base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(SonetSdhTxSetupReceivedHandler).At(DeliveryRate.Instant));
            base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhRxSetupReceivedHandler).At(DeliveryRate.Instant));                             
        }

        /// <summary>
        /// The SONET SDH Rx setup received handler.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void SonetSdhRxSetupReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // A delivered object of any other type is treated as an error rather than ignored, so
            // a wrong model ID surfaces at once.
            IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            if (sonetSdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // Only Readonly and Editable states refresh the text; in any other state the Rx mapping
            // keeps its previous value.
            if (sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly ||
                sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
            {
                // A fresh lookup is built on each delivery; the local name says DSN/PDH but it
                // resolves SONET/SDH mapping values.
                ValidListReferenceSonetSdhMappings dsnPdhMappings = new ValidListReferenceSonetSdhMappings();
                View.Mapping1RxText = dsnPdhMappings.GetString(sonetSdhSetup.Mapping.Value);
            }
        }

        /// <summary>
        /// The SONET SDH Tx setup received handler.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void SonetSdhTxSetupReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // Same contract as the Rx handler, but it writes only the Tx mapping text, so the two
            // directions never overwrite each other.
            IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            if (sonetSdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // In any state other than Readonly or Editable the Tx text is left unchanged, not
            // cleared.
            if (sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly ||
                sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
            {
                ValidListReferenceSonetSdhMappings dsnPdhMappings = new ValidListReferenceSonetSdhMappings();
                View.Mapping1TxText = dsnPdhMappings.GetString(sonetSdhSetup.Mapping.Value);
            }
        }
    }
}
