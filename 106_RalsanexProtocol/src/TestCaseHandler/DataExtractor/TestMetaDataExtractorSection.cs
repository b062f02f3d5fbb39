/*
 * Fills the test-information part of the shared TestSummaryHelper with job and report metadata as
 * soon as the object is constructed. Job fields come from string settings, plus an operator ID
 * from the local PCA service and the module serial number from the module manifest. The report
 * step copies further settings and then derives ReportFileName and TestSummaryName on the helper.
 * A derived section such as TestConfigurationDataExtractorSection adds its own sections only after
 * this base constructor has finished, so these nodes are always written first.
 */
using Ralsanex.ElvoNix.Pca.Interface;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using System;
using System.IO;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    public class TestMetaDataExtractorSection : Ralsanex.Protocol.Design.DataExtractor.DataExtractorSection
    {
        /// <summary>
        /// Constructor to create a new instance of the test configuration data extractor section.
        /// </summary>
        /// <param name="provider">The page model provider.</param>
        /// <param name="servicesProvider">The services provider.</param>
        public TestMetaDataExtractorSection(Ralsanex.Protocol.Design.Presentation.IPageModelProvider provider, Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // Add XML node for Job Information
            AddJobInformationSection();

            // Add Report information section
            AddReportInformation();
        }

        #region private functions for format XML
        /// <summary>
        /// Add Job Information Section
        /// </summary>
        private void AddJobInformationSection()
        {
            // Each setting must be a SuiSetting<string>. The cast through object throws
            // InvalidCastException if it is another type.
            TestSummaryHelper.GetInstance().SetTestInformationNode("job-id", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_JobID")).Value);
            TestSummaryHelper.GetInstance().SetTestInformationNode("customer-name", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_CustomerName")).Value);
            TestSummaryHelper.GetInstance().SetTestInformationNode("contractor-name", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_ContractorName")).Value);
            TestSummaryHelper.GetInstance().SetTestInformationNode("comment", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_Comment")).Value);
            // GetOperatorID falls back to "9999" instead of leaving this node empty.
            TestSummaryHelper.GetInstance().SetTestInformationNode("operator-id", GetOperatorID());
            TestSummaryHelper.GetInstance().SetTestInformationNode("circuit-id", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_CircuitID")).Value);

            // PageModelProvider must also implement IProtocolModelProviderProvider, or this cast
            // throws.
            var protocolModelProvider = ((IProtocolModelProviderProvider)this.PageModelProvider).GetModelProvider<Ethernet.Framework.ICompatibleAppScenarioPresentationModelProvider>();
            var moduleManifest = protocolModelProvider.ModuleManifest;
            // The manifest is cast to IModuleManifest to read SerialNumber, which is written as
            // the module-serial-number node.
            var serialNumber = ((IModuleManifest)moduleManifest).SerialNumber;

            TestSummaryHelper.GetInstance().SetTestInformationNode("module-serial-number", serialNumber);
        }

        /// <summary>
        /// Add Report Information Section
        /// </summary>
        private void AddReportInformation()
        {
            TestSummaryHelper.GetInstance().SetTestInformationNode("report-header", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_ShortReportHeader")).Value);
            TestSummaryHelper.GetInstance().SetTestInformationNode("report-title", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_ReportTitle")).Value);
            TestSummaryHelper.GetInstance().SetTestInformationNode("user-information", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_UserInformation")).Value);
            TestSummaryHelper.GetInstance().SetTestInformationNode("report-filename", ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_ReportFileName")).Value);
            // ReportType is read from the helper as it stands. This section does not set it.
            TestSummaryHelper.GetInstance().SetTestInformationNode("type", TestSummaryHelper.GetInstance().ReportType);
            string name = ((SuiSetting<string>)(object)Services.SettingManager.GetSuiSetting("ReportGenerator_ReportFileName")).Value;
            // report-filename keeps the raw setting, while file-name gets a derived name. Example:
            // "reports\Site A.pdf" gives ReportFileName "Site A" and TestSummaryName "Site A.xml".
            // ReportFileName must be set before TestSummaryName, which is built from it.
            TestSummaryHelper.GetInstance().ReportFileName = System.IO.Path.GetFileNameWithoutExtension(name);
            TestSummaryHelper.GetInstance().TestSummaryName = TestSummaryHelper.GetInstance().ReportFileName + ".xml";
            TestSummaryHelper.GetInstance().SetTestInformationNode("file-name", TestSummaryHelper.GetInstance().TestSummaryName);
        }

        /// <summary>
        /// Returns "9999" when no local PCA service is available, when ElvoNix is disabled,
        /// or when the service throws.
        /// </summary>
        private string GetOperatorID()
        {
            // Creating the factory and the local service happens outside the try block. Only
            // exceptions raised while reading IsElvoNixEnabled or OperatorID fall back to the
            // default.
            IPCAServiceFactory pcaFactory = new PCAServiceFactory();
            IPCAService service = pcaFactory.CreateLocalPcaService();
            string operatorID = "9999";
            try
            {
                if (service != null)
                {
                    // A null service, or one with ElvoNix disabled, leaves the result at "9999".
                    operatorID = service.IsElvoNixEnabled ? service.OperatorID : "9999";
                }
            }
            catch (Exception)
            {
                // PCA SDK raised an exception. Keep the default operator ID when this happens
            }

            return operatorID;
        }
        #endregion
    }
}
