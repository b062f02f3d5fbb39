/*
 * Fills in the text of a decoupled signal structure area report for a SONET/SDH BERT test. When
 * the view connects, the third mapping column is hidden in both directions, and the second is
 * shown and labelled as pattern. When models connect, the presenter subscribes to the Rx and Tx
 * SONET/SDH setup models at instant rate. Each handler turns its setup's Mapping value into a
 * display string and writes it to the first mapping text of its own direction. The view and model
 * provider are kept in private properties because the handlers need them after construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{

   [CoverageExcludeAttribute]
   internal sealed class SonetSdhBertDecoupledSignalStructureAreaReportPresenter 
      : DecoupledSignalStructureAreaReportPresenter
   {

      private IDecoupledSignalStructureAreaReportView View { get; set; }

      private ISonetSdhBertDecoupledSignalStructureAreaReportModelProvider ModelProvider { get; set;}

      public SonetSdhBertDecoupledSignalStructureAreaReportPresenter( 
         IDecoupledSignalStructureAreaReportView view, 
         ISonetSdhBertDecoupledSignalStructureAreaReportModelProvider modelProvider,
         IModelDistributionManagerFactory modelDistributionManager,
         IViewItemPresenterFactory viewItemPresenterFactory)
         : base (view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
      {
         // Both are checked here as well as handed to the base constructor, because the handlers
         // below use View and ModelProvider directly.
         Guard.ThrowIfParamNull(view, "view");
         Guard.ThrowIfParamNull(modelProvider, "modelProvider");

         View = view;
         ModelProvider = modelProvider;
      }

      protected override void OnTelecomAppConnectView()
      {
         View.UseMapping3Rx = false;
         View.UseMapping3Tx = false;

         View.UseMapping2Rx = true;
         View.UseMapping2Tx = true;

         View.Mapping2RxText = LanguageResources.Pattern;
         View.Mapping2TxText = LanguageResources.Pattern;
      }

      protected override void OnTelecomAppConnectModels()
      {
         // Each setup model goes to its own handler, so the Rx and Tx mapping texts update
         // independently of each other.
         ModelDistributionOrder.Add(Distribution
            .Of(ModelProvider.SonetSdhSetupRxID)
            .To(SonetSdhRxSetupReceivedHandler)
            .At(DeliveryRate.Instant));

         ModelDistributionOrder.Add(Distribution
            .Of(ModelProvider.SonetSdhSetupTxID)
            .To(SonetSdhTxSetupReceivedHandler)
            .At(DeliveryRate.Instant));
      }

      protected override void OnTelecomAppDisconnectModels()
      {
      }

      private void SonetSdhRxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
      {
         IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;

         // A model that is not an IDbSonetSdhSetup, null included, throws ApplicationException
         // rather than clearing the text.
         if (sonetSdhSetup == null)
         {
            throw new ApplicationException("The received ConnectorSetup object is null.");
         }

         // Only Editable or Readonly setups update the text. In any other state, the previous
         // Mapping1RxText stays on the view.
         if (sonetSdhSetup.State == ObjectState.Editable || sonetSdhSetup.State == ObjectState.Readonly)
         {
            var sonetSdhMappings = new ValidListReferenceSonetSdhMappings();

            View.Mapping1RxText = sonetSdhMappings.GetString(sonetSdhSetup.Mapping.Value);
         }
      }

      private void SonetSdhTxSetupReceivedHandler(IModelID modelID, IDbObject dataModel)
      {
         IDbSonetSdhSetup sonetSdhSetup = dataModel as IDbSonetSdhSetup;

         if (sonetSdhSetup == null)
         {
            throw new ApplicationException("The received ConnectorSetup object is null.");
         }

         // Same state filter as the Rx handler. Other states leave Mapping1TxText unchanged.
         if (sonetSdhSetup.State == ObjectState.Editable || sonetSdhSetup.State == ObjectState.Readonly)
         {
            var sonetSdhMappings = new ValidListReferenceSonetSdhMappings();

            View.Mapping1TxText = sonetSdhMappings.GetString(sonetSdhSetup.Mapping.Value);
         }
      }
   }
}
