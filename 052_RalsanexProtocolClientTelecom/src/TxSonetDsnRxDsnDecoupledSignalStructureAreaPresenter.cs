/*
 * Fills in the Tx mapping text of a decoupled signal structure area view from SONET/SDH setup
 * data. The constructor passes every collaborator to the shared decoupled presenter base with
 * TransmissionDirection.Tx and keeps its own copies of the view and model provider.
 * OnSonetDsnTelecomAppConnectModels subscribes SonetSdhTxSetupReceivedHandler to the Tx setup
 * model. Each delivered setup that is editable or read-only has its mapping turned into text and
 * written to View.Mapping1TxText.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.TestCaseHandler;
using System;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Topology;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class TxSonetDsnRxDsnDecoupledSignalStructureAreaPresenter : SonetDsnDecoupledSignalStructureAreaPresenter
    {
        #region -- Constructors --

        public TxSonetDsnRxDsnDecoupledSignalStructureAreaPresenter(IDecoupledSignalStructureAreaView view,
                                                                    ITxSonetDsnRxDsnDecoupledSignalStructureAreaModelProvider modelProvider,
                                                                    IModelDistributionManagerFactory modelDistributionManagerFactory,
                                                                    IViewActivationService viewActivationService,
                                                                    IViewItemPresenterFactory viewItemPresenterFactory,
                                                                    IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam)
            : base(view,
                   modelProvider,
                   modelDistributionManagerFactory,
                   viewActivationService,
                   viewItemPresenterFactory,
                   modifyStructureFormGetterLayoutParam,
                   TransmissionDirection.Tx)
        {
            // C# runs the base constructor before these checks, so they protect only the View and
            // ModelProvider copies that the handler uses.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region -- IApplicationViewPresenter Implementation --

        protected override void OnSonetDsnTelecomAppConnectModels()
        {
            // Only the Tx setup ID is subscribed, in line with the Tx direction given to the base,
            // and delivery is requested at the Instant rate.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(SonetSdhTxSetupReceivedHandler).At(DeliveryRate.Instant));
        }

        #endregion

        #region -- Private Properties --

        private IDecoupledSignalStructureAreaView View { get; set; }
        private ITxSonetDsnRxDsnDecoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        #endregion

        #region -- Private Methods --

        private void SonetSdhTxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The 'as' cast yields null both for a null model and for a model that is not an
            // IDbSonetSdhSetup, so both cases throw below.
            var sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            if (sonetSdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // A setup in any other state is ignored, and the view keeps whatever Tx text it last
            // showed.
            if (sonetSdhSetup.State == ObjectState.Editable ||
                sonetSdhSetup.State == ObjectState.Readonly)
            {
                var validListReference = new ValidListReferenceSonetSdhMappings();
                // For example, a setup whose Mapping.Value is present in the valid list shows that
                // entry's string; a new list is built on every call.
                View.Mapping1TxText = validListReference.GetString(sonetSdhSetup.Mapping.Value);
            }
        }

        #endregion
    }
}
