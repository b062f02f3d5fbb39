/*
 * Extends the coupled signal structure presenter with a DSN/PDH mapping row, using only the model
 * connect and disconnect hooks plus an empty view connect hook. On model connect it subscribes to
 * the DSN/PDH setup at instant delivery and builds a mapping lookup; on model disconnect it drops
 * the lookup. When a setup arrives in Editable or Readonly state, the mapping's text decides
 * whether the view shows one row (pattern caption) or two rows (mapping then pattern caption).
 */
#region Namespace

#region Using Directive

using System;
using ApplicationFrameworkTypes = Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertCoupledSignalStructureAreaReportPresenter
        : CoupledSignalStructureAreaReportPresenter
    {
        #region Constructors

        /// <summary>
        /// The base keeps its View and ModelProvider private, so typed copies are kept here; the
        /// provider is stored under its DsnPdhBert interface to reach DsnPdhSetupID and the
        /// globalization processor.
        /// </summary>
        public DsnPdhBertCoupledSignalStructureAreaReportPresenter(ICoupledSignalStructureAreaReportView view, IDsnPdhBertCoupledSignalStructureAreaReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Private properties

        private ICoupledSignalStructureAreaReportView View
        {
            get;
            set;
        }

        private IDsnPdhBertCoupledSignalStructureAreaReportModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion

        #region CoupledSignalStructureAreaReportPresenter overrides

        protected override void OnTelecomAppConnectView()
        {
        }

        /// <summary>
        /// The base has already subscribed the connector and interface setups when this runs, so
        /// this adds a third subscription.
        /// </summary>
        protected override void OnTelecomAppConnectModels()
        {
            // Configure ModelDistributionManager for use within this feature
            ModelDistributionOrder.Add(
                Distribution.
                Of(ModelProvider.DsnPdhSetupID).
                To(new ModelReceivedHandler(DsnPdhSetupReceivedHandler)).
                At(DeliveryRate.Instant));

            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(false, false, ModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        /// <summary>
        /// Runs before the base clears its rate lookup, since the base calls this hook first.
        /// </summary>
        protected override void OnTelecomAppDisconnectModels()
        {
            m_dsnPdhMappingValidListReference = null;
        }

        #endregion

        #region Private methods

        void DsnPdhSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDsnPdhSetup dsnPdhSetup = dataModel as IDbDsnPdhSetup;

            // The as-cast is null both for a null model and for one that is not IDbDsnPdhSetup;
            // either case throws.
            if (dsnPdhSetup == null)
            {
                throw new ApplicationException("The received dsnPdhSetup object is null.");
            }

            // Ignore updates made by this client
            if (dsnPdhSetup.State == ObjectState.Editable ||
                dsnPdhSetup.State == ObjectState.Readonly)
            {
                var mappingString = m_dsnPdhMappingValidListReference.GetString(dsnPdhSetup.Mapping.Value);

                // With no mapping text, the first row shows the pattern caption and the second is
                // hidden; UseMapping3 is not touched on this path.
                if (String.IsNullOrEmpty(mappingString))
                {
                    View.Mapping1Text = Client.Telecom.Properties.LanguageResources.Pattern;
                    View.UseMapping2 = false;
                    return;
                }
                
                // With mapping text, for example a non-empty name, row 1 shows it, row 2 shows the
                // pattern caption and row 3 is hidden.
                View.UseMapping2 = true;
                View.Mapping1Text = mappingString;
                View.UseMapping3 = false;
                View.Mapping2Text = Client.Telecom.Properties.LanguageResources.Pattern;
            }
        }

        /// <summary>
        /// Exists only between model connect and disconnect; the handler reads it without a null
        /// check.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        #endregion
    }
}
