using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This class is derived from the signal structure area report presenter class and should contain any business logic needed for a signal structure area using dsn pdh based bert board.
    /// </summary>
    [CoverageExclude]
    sealed class DsnPdhBertThroughSignalStructureAreaReportPresenter :
        ThroughSignalStructureAreaReportPresenter
    {
        #region Private Fields

        /// <summary>
        /// Lives only between OnTelecomAppConnectModels and OnTelecomAppDisconnectModels.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view implemented by this class.</param>
        /// <param name="modelProvider">The mode provider containing the required models</param>
        /// <param name="modelDistributionManager">The model distribution manager needed for distributing models received from MTP.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory needed for presenting objects in the view using a unique context based on owner and view.</param>
         public DsnPdhBertThroughSignalStructureAreaReportPresenter(
            IThroughSignalStructureAreaReportView view,
            IDsnPdhBertThroughSignalStructureAreaReportModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // Repeats the base checks because this class keeps its own private View and
            // ModelProvider, which the base class does not expose.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// The view implemented by this class.
        /// </summary>
        private IThroughSignalStructureAreaReportView View
        {
            get;
            set;
        }

        /// <summary>
        /// The model provider needed by domain specific classes.
        /// </summary>
        private IDsnPdhBertThroughSignalStructureAreaReportModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called by <see cref="OnApplicationConnectView"/>. Specific application should implement this, do not call it manually.
        /// </summary>
        protected override void OnTelecomAppConnectView()
        {
        }

        /// <summary>
        /// Called by <see cref="OnApplicationConnectModels"/>. Specific application should implement this, do not call it manually.
        /// </summary>
        protected override void OnTelecomAppConnectModels()
        {
            // The mapping lookup is created after this registration but in the same call, before
            // any delivery can reach DsnPdhSetupReceivedHandler.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DsnPdhSetupID).To(DsnPdhSetupReceivedHandler).At(DeliveryRate.Instant));

            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor); 
          }

        /// <summary>
        /// This override does not call the base method, which is empty.
        /// </summary>
        protected override void OnTelecomAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
        }
        #endregion

        #region Model Received Handlers

        /// <summary>
        /// Sets up the signal-structure rows in the view. With no mapping name there is one row
        /// showing the pattern; otherwise row 1 shows the mapping, row 2 shows the pattern, and row
        /// 3 is hidden.
        /// </summary>
        private void DsnPdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;
            if (dsnPdhSetup == null) throw new System.ApplicationException("The received dsnPdhSetup object is null.");

            if (dsnPdhSetup.State == ObjectState.Editable || dsnPdhSetup.State == ObjectState.Readonly)
            {
                // A mapping with no display name comes back null or empty, and that is what
                // selects the single-row layout.
                string mappingString = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);
                if (string.IsNullOrEmpty(mappingString))
                {
                    // In this branch UseMapping3 is left as it was, while the other branch clears
                    // it.
                    View.Mapping1Text = Properties.LanguageResources.Pattern;
                    View.UseMapping2 = false;
                }
                else
                {
                    View.UseMapping2 = true;
                    View.Mapping1Text = mappingString;
                    View.UseMapping3 = false;
                    View.Mapping2Text = Properties.LanguageResources.Pattern;
                }

            }
        }
        #endregion
    }
}
