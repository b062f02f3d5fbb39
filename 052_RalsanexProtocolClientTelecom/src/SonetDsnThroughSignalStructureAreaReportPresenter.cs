using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{

    /// <summary>
    /// The SONET/SDH-DSN/PDH through signal structure area report presenter.
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class SonetDsnThroughSignalStructureAreaReportPresenter : ThroughSignalStructureAreaReportPresenter
    {
        #region Private Fields
        
        /// <summary>
        /// Initialize the dsn pdh mapping valid list reference
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        #endregion

        #region Infrastructure

        /// <summary>
        /// Return the view
        /// </summary>
        private IThroughSignalStructureAreaReportView View
        {
            get;
            set;
        }

        /// <summary>
        /// Return the model provider
        /// </summary>
        private ISonetDsnThroughSignalStructureAreaReportModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize the view presenter.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        public SonetDsnThroughSignalStructureAreaReportPresenter(
            IThroughSignalStructureAreaReportView view,
            ISonetDsnThroughSignalStructureAreaReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Called when the current telecom framework is connecting.
        /// </summary>
        protected override void OnTelecomAppConnectModels()
        {
            base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupReceivedHandler).At(DeliveryRate.Instant));
            base.ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupRxID).To(DsnPdhSetupReceivedHandler).At(DeliveryRate.Instant));                             

            // The DSN/PDH lookup exists only between connect and disconnect; the DSN/PDH handler
            // depends on it being set here before any delivery reaches it.
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, true, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        /// <summary>
        /// Called when the current telecom framework is disconnecting
        /// </summary>
        protected override void OnTelecomAppDisconnectModels()
        {
            // Released on disconnect, so a DSN/PDH delivery after this point would find no lookup.
            m_dsnPdhMappingValidListReference = null;
        }

        #endregion

        #region Delivered Models

        /// <summary>
        /// The SONET SDH setup received handler.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void SonetSdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            if (sonetSdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // Unlike the DSN/PDH handler, other states leave the first mapping text as it was
            // instead of clearing it.
            if (sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly ||
                sonetSdhSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
            {
                ValidListReferenceSonetSdhMappings dsnPdhMappings = new ValidListReferenceSonetSdhMappings();
                View.Mapping1Text = dsnPdhMappings.GetString(sonetSdhSetup.Mapping.Value);
            }
        }

        /// <summary>
        /// The DSN PDH setup received handler.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void DsnPdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A delivered object that is not a DSN/PDH setup throws instead of being skipped.
            IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            if (dsnPdhSetup.State == Instrument.DatabaseTypes.ObjectState.Readonly ||
                dsnPdhSetup.State == Instrument.DatabaseTypes.ObjectState.Editable)
            {
                // The second and third mapping rows are shown together or hidden together, so the
                // report never shows a pattern row without the DSN/PDH mapping above it.
                View.UseMapping2 = true;
                View.Mapping2Text = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);

                View.UseMapping3 = true;                
                View.Mapping3Text = Properties.LanguageResources.Pattern;
            }
            else
            {
                // Any state other than Readonly or Editable hides both rows and blanks their text,
                // so stale values never remain on the report.
                View.UseMapping2 = false;
                View.Mapping2Text = string.Empty;

                View.UseMapping3 = false;
                View.Mapping3Text = string.Empty;
            }
        }

        #endregion
    }
}
