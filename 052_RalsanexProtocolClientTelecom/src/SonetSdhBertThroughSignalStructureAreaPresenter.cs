/*
 * Drives a through-signal structure area for a SONET/SDH BERT test. On view connect it hides the
 * third mapping slot and labels the second with the pattern resource. On model connect it
 * subscribes to the received SONET/SDH setup. Each setup that arrives in a readonly or editable
 * state has its mapping value turned into display text for the first mapping slot.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class SonetSdhBertThroughSignalStructureAreaPresenter : ThroughSignalStructureAreaPresenter
    {
        #region Properties

        /// <summary>
        /// Kept as the SONET/SDH-specific interfaces so the hooks and the handler can reach their
        /// members; the same objects are also handed to the base.
        /// </summary>
        private IThroughSignalStructureAreaView View { get; set; }
        private ISonetSdhBertThroughSignalStructureAreaModelProvider ModelProvider { get; set; }

        #endregion

        #region Constructors

        public SonetSdhBertThroughSignalStructureAreaPresenter(
            IThroughSignalStructureAreaView view,
            ISonetSdhBertThroughSignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewActivationService viewActivationService,
            IViewItemPresenterFactory viewItemPresenterFactory,
            Ralsanex.Protocol.Application.Framework.IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view, modelProvider, modelDistributionManager, viewActivationService, viewItemPresenterFactory, modifyStructureFormGetterLayoutParam)
        {
            // These checks run after the base constructor has already received the same arguments.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(view, "view");
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            this.ModelProvider = modelProvider;
        }

        #endregion

        #region Overrides

        protected override void OnTelecomAppConnectView()
        {
            View.UseMapping3 = false;

            View.Mapping2Text = Properties.LanguageResources.Pattern;
        }

        protected override void OnTelecomAppConnectModels()
        {
            // Registers the handler for the setup model ID at the instant delivery rate; the
            // handler ignores the model ID it is given.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhRxSetupReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override void OnTelecomAppDisconnectModels()
        {
        }

        #endregion

        #region Distribution Handler

        private void SonetSdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var setup = dataModel as IDbSonetSdhSetup;

            // A null model and a model of any other type both end here, since the as-cast yields
            // null for either.
            if (setup == null)
            {
                throw new System.ApplicationException("The received ConnectorSetup object is null.");
            }

            // In any other state the first mapping text keeps its previous value.
            if ((setup.State == ObjectState.Readonly) || setup.State == ObjectState.Editable)
            {
                var validValues = new ValidListReferenceSonetSdhMappings();
                View.Mapping1Text = validValues.GetString(setup.Mapping.Value);

            }
        }

        #endregion
    }
}
