/*
 * Follows two report models and copies their values into read-only properties: whether to generate
 * a report, and the file name, file format and whether to view the report. DoConnectModels
 * subscribes to both models by id at the instant delivery rate, and each model has its own
 * handler.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Client.TestCaseHandler;


namespace Ralsanex.Protocol.Application.Framework
{
   public class GenerateReportAdaptiveContent : ModelDistributionAdaptiveContent<IGenerateReportAdaptiveContent, IGenerateReportAdaptiveContentModelProvider>,
      IGenerateReportAdaptiveContent
   {
      public GenerateReportAdaptiveContent(IUserInputBlocker userInputBlocker,
                                            IModelDistributionManagerFactory modelDistributionManager)
      : base(userInputBlocker, modelDistributionManager)
      {
      }

      public string FullFileName { get; private set; }

      public ReportFileFormat FileFormat { get; private set; }

      public bool GenerateReport { get; private set; }

      public bool ViewReport { get; private set; }

      protected override void DoConnectModels(IGenerateReportAdaptiveContentModelProvider modelProvider)
      {
         // Each subscription pairs a model id from the provider with the handler that reads that
         // model.
         AddModelForNotification(Delivery.Of(modelProvider.ReportGenerationModelID).At(DeliveryRate.Instant),
                                 OnGenerateReportChanged);

          AddModelForNotification(Delivery.Of(modelProvider.ReportGenerationInfoModelID).At(DeliveryRate.Instant),
                                 OnReportGenerationInfoChanged);
      }

      /// <summary>
      /// Casts to the generation model, so any other model type throws InvalidCastException.
      /// Returns true only when the flag changes: false then true returns true, and a second true
      /// returns false.
      /// </summary>
      private bool OnGenerateReportChanged(IDbObject dataModel)
      {
         var reportModel = (IDbReportGenerationModel)dataModel;
         if (GenerateReport != reportModel.GenerateReport.Value)
         {
            GenerateReport = reportModel.GenerateReport.Value;
            return true;
         }
         return false;
      }

      /// <summary>
      /// Copies all three values on every notification and always returns false, whether or not
      /// they changed.
      /// </summary>
      private bool OnReportGenerationInfoChanged(IDbObject dataModel)
      {
         var reportModel = (IDbReportGenerationInfoModel)dataModel;
         FileFormat = reportModel.FileFormat.Value;
         FullFileName = reportModel.FullFileName.Value;
         ViewReport = reportModel.ViewReport.Value;
         return false;
      }
   }
}
