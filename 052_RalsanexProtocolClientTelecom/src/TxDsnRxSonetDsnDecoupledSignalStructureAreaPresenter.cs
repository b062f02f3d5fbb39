/*
 * Fills in the Rx mapping text of a decoupled signal structure area view from SONET/SDH setup
 * data. The constructor passes every collaborator to the shared decoupled presenter base with
 * TransmissionDirection.Rx and keeps its own copies of the view and model provider.
 * OnSonetDsnTelecomAppConnectModels then subscribes SonetSdhRxSetupReceivedHandler to the Rx setup
 * model. Each delivered setup that is editable or read-only has its mapping turned into text and
 * written to View.Mapping1RxText.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Topology;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class TxDsnRxSonetDsnDecoupledSignalStructureAreaPresenter : SonetDsnDecoupledSignalStructureAreaPresenter
    {
        #region -- Constructors --

        public TxDsnRxSonetDsnDecoupledSignalStructureAreaPresenter(IDecoupledSignalStructureAreaView view,
                                                                    ITxDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider modelProvider,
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
                   TransmissionDirection.Rx)
        {
            // C# runs the base constructor before these checks, so they guard only the local View
            // and ModelProvider copies that the handler reads later.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region -- IApplicationViewPresenter Implementation --

        protected override void OnSonetDsnTelecomAppConnectModels()
        {
            // Only the Rx setup ID is subscribed, which matches the Rx direction handed to the
            // base, and delivery is requested at the Instant rate.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhRxSetupReceivedHandler).At(DeliveryRate.Instant));
        }

        #endregion

        #region -- Private Properties --

        private IDecoupledSignalStructureAreaView View { get; set; }
        private ITxDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider ModelProvider { get; set; }

        #endregion

        #region -- Private Methods --

        private void SonetSdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A null model and a model of any other type both reach the same exception, because
            // 'as' yields null in either case.
            var sonetSdhSetup = dataModel as IDbSonetSdhSetup;
            if (sonetSdhSetup == null)
            {
                throw new ApplicationException("The received ConnectorSetup object is null.");
            }

            // A setup in any other state leaves the view's current text unchanged.
            if (sonetSdhSetup.State == ObjectState.Editable ||
                sonetSdhSetup.State == ObjectState.Readonly)
            {
                var validListReference = new ValidListReferenceSonetSdhMappings();
                // Each time, a new ValidListReferenceSonetSdhMappings list is built and asked for
                // the display string of the mapping's Value.
                View.Mapping1RxText = validListReference.GetString(sonetSdhSetup.Mapping.Value);
            }
        }

        #endregion
    }
}
