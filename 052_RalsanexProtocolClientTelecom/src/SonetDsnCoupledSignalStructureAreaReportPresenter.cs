/*
 * Shows the mapping texts of a coupled SONET/SDH and DSN/PDH signal structure by turning two
 * received setup models into text on the report view. Connecting models asks for instant delivery
 * of both setups, each to its own handler, and creates the DSN/PDH mapping lookup. Disconnecting
 * drops that lookup. Each handler acts only when its setup is editable or read-only. The DSN/PDH
 * handler reads the lookup field, so it depends on models arriving between connect and disconnect.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter for DSN Coupled Signal Structure area.
    /// </summary>
    [CoverageExclude]
    internal sealed class SonetDsnCoupledSignalStructureAreaReportPresenter : CoupledSignalStructureAreaReportPresenter
    {
        #region Constructor and Init

        #region Constructor

        public SonetDsnCoupledSignalStructureAreaReportPresenter(ICoupledSignalStructureAreaReportView view, ISonetDsnCoupledSignalStructureAreaReportModelProvider modelProvider,
                                                            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory) :
            base(view, modelProvider, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            // Kept as the Sonet/DSN provider type, which supplies both setup IDs and the
            // globalization processor used when models connect.
            ModelProvider = modelProvider;
        }

        #endregion // Constructor

        #endregion // Constructor and Init

        #region TelecomAppModelPresenter Overrides

        /// <summary>
        /// No view hooks are wired here, so all view updates come from the two model handlers.
        /// </summary>
        protected override void OnTelecomAppConnectView()
        {
            //no view stuff needed
        }

        protected override void OnTelecomAppConnectModels()
        {
            //SDH
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(SonetSdhSetupReceivedHandler).At(DeliveryRate.Instant));
            //DSN
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupTxID).To(DsnPdhSetupReceivedHandler).At(DeliveryRate.Instant));

            // Created only on connect and set to null on disconnect, so it exists just while
            // models are connected.
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, true, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnTelecomAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
        }

        #endregion // TelecomAppModelPresenter Overrides

        #region Model Received Handlers

        private void SonetSdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSonetSdhSetup setupObject = dataModel as IDbSonetSdhSetup;
            if (null == setupObject)
                throw new ApplicationException("The received ConnectorSetup object is null.");

            // Any other state leaves mapping 1 text unchanged, unlike the DSN/PDH handler, which
            // clears its rows.
            if (setupObject.State == ObjectState.Editable || setupObject.State == ObjectState.Readonly)
            {
                // A new lookup is built for each received model, while the DSN/PDH lookup is kept
                // in a field.
                var sonetSdhMappingValidListReference = new ValidListReferenceSonetSdhMappings();
                View.Mapping1Text = sonetSdhMappingValidListReference.GetString(setupObject.Mapping.Value);
            }
        }

        private void DsnPdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDsnPdhSetup setupObject = dataModel as IDbDsnPdhSetup;
            if (null == setupObject)
                throw new ApplicationException("The received ConnectorSetup object is null.");

            if (setupObject.State == ObjectState.Editable || setupObject.State == ObjectState.Readonly)
            {
                View.UseMapping2 = true;
                View.Mapping2Text = m_dsnPdhMappingValidListReference.GetString(setupObject.Mapping.Value);
                // Mapping 3 is shown with the fixed pattern resource text whenever mapping 2 is
                // shown.
                View.UseMapping3 = true;
                View.Mapping3Text = LanguageResources.Pattern;
            }
            else
            {
                // Any other state hides the mapping 2 and 3 rows and empties their text.
                View.UseMapping2 = false;
                View.Mapping2Text = string.Empty;
                View.UseMapping3 = false;
                View.Mapping3Text = string.Empty;
            }
        }

        #endregion // Model Received Handlers

        private ICoupledSignalStructureAreaReportView View
        {
            get;
            set;
        }

        private ISonetDsnCoupledSignalStructureAreaReportModelProvider ModelProvider
        {
            get;
            set;
        }
        
        /// <summary>
        /// Holds the DSN/PDH mapping lookup and is non-null only between OnTelecomAppConnectModels
        /// and OnTelecomAppDisconnectModels.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;
    }
}
