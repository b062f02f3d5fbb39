/*
 * Fills the report's test summary with product and module details when the section is built. The
 * constructor fetches the first module inventory page model, refreshes it, and only then reads it,
 * so the summary reflects current values. Each value is first offered to
 * TestSummaryHelper.GetValidValueFromMDF with a manifest or page model fallback, then stored under
 * the same key with SetTestSummaryNode. Module fields also pass the display state of their page
 * model field.
 */
using System;

using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.ModuleInventory.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
   /// <summary>
   /// Provides methods to get System Information to be posted in the report.
   /// </summary>
   public sealed class SystemInformationDataExtractorSection : DataExtractorSection
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="SystemInformationDataExtractorSection"/> class.
      /// </summary>
      /// <param name="provider">The page model provider.</param>
      /// <param name="servicesProvider">The services provider.</param>
      public SystemInformationDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
         : base(provider, servicesProvider)
      {
         // Requests the page model instance with index 1 for the module inventory type; the cast
         // assumes the provider returns that type.
         PageModelID pageModelId = new PageModelID(typeof(ModuleInventoryPageModel), 1);
         m_moduleInventoryPageModel = (ModuleInventoryPageModel)PageModelProvider.GetPageModel(pageModelId);
         // Refresh before the section reads ModuleManifest and the typed fields below, which
         // otherwise could hold stale values.
         m_moduleInventoryPageModel.Update();

         // Runs from the constructor, so the summary nodes are written once per section instance.
         AddReportSectionModuleInformation();
      }

      #region Private Methods
      private void AddReportSectionModuleInformation()
      {
         //---- Get Module information ------------------------
         IProtocolModuleManifest moduleManifest = m_moduleInventoryPageModel.ModuleManifest;
         // The product manifest comes from application info, while the module manifest comes from
         // the refreshed page model.
         IProtocolProductManifest productManifest = Services.ApplicationInfo.ProductManifest;

         // "ProductName" = "Product Manifest.Name" -- default to Module Name
         string productName = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("productName", moduleManifest.Name);
         TestSummaryHelper.GetInstance().SetTestSummaryNode("productName", productName);

         // "ProductVersion" = "Product Manifest.Baseline Package Version String"
         string productVersion = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("productVersion", String.Format("{0} {1}", productManifest.Name, productManifest.BaselinePackageVersionString));
         TestSummaryHelper.GetInstance().SetTestSummaryNode("productVersion", productVersion);

         // "moduleID" = "Module Manifest.ModelName"
         string moduleId = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("moduleID", moduleManifest.ModelName);
         // The display state of the matching page model field is cast to EObjectState and stored
         // with the node.
         TestSummaryHelper.GetInstance().SetTestSummaryNode("moduleID", moduleId, false, (EObjectState)(m_moduleInventoryPageModel.ModuleShortName.DisplayState));
         // "hardwareVersion" = "Module Manifest.Revision"
         string hardwareVersion = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("hardwareVersion", m_moduleInventoryPageModel.ModuleRevision.Value);
         TestSummaryHelper.GetInstance().SetTestSummaryNode("hardwareVersion", hardwareVersion, false, (EObjectState)(m_moduleInventoryPageModel.ModuleRevision.DisplayState));
         // "serialNumber" = "Module Manifest.SerialNumber"
         string serialNumber = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("serialNumber", moduleManifest.SerialNumber);
         TestSummaryHelper.GetInstance().SetTestSummaryNode("serialNumber", serialNumber, false, (EObjectState)(m_moduleInventoryPageModel.ModuleSerial.DisplayState));

         // Unlike the other values, the calibration date is not looked up through
         // GetValidValueFromMDF.
         string calibrationDate;
         // Any exception while reading or formatting the typed date yields an empty string instead
         // of stopping the section.
         try
         {
            calibrationDate = m_moduleInventoryPageModel.ModuleCalibrationDateTyped.Value.ToShortDateString();
         }
         catch (Exception)
         {
            calibrationDate = String.Empty;
         }

         // The display state is still read even when the date text fell back to empty.
         TestSummaryHelper.GetInstance().SetTestSummaryNode("calibrationDate", calibrationDate, false, (EObjectState)(m_moduleInventoryPageModel.ModuleCalibrationDateTyped.DisplayState));
         //-----------------------------------------------------

         // "softwareVersion" = "Product Manifest.BuildVersion"
         // NOTE: this is essentially the full version, add the EObjectState.ObjectStateEditable to get that full version to the report
         string softwareVersion = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("softwareVersion", productManifest.BuildVersion.ToString());
         // The state here is a fixed value rather than one taken from a page model field.
         TestSummaryHelper.GetInstance().SetTestSummaryNode("softwareVersion", softwareVersion, false, EObjectState.ObjectStateEditable);
      }
      #endregion Private Methods

      #region Private Member
      /// <summary>
      /// Assigned once in the constructor and refreshed there before any read.
      /// </summary>
      private readonly ModuleInventoryPageModel m_moduleInventoryPageModel;
      #endregion Private Member
   }
}
