/*
 * Assembles the BERT test report and its test summary on the thread that the base ReportGenerator
 * starts. GenerateData adds the display sections to ReportDocument in a fixed sequence. A WIS
 * section is added only when port 1 is a 10G WAN optical interface, and a logger section only when
 * a setting allows it. GenerateDataExtractorData publishes a new MDFExtracter's summary document
 * and lookup collection to the shared TestSummaryHelper singleton. It then constructs extractor
 * sections under the same conditions, and finally saves or reports lack of space before resetting
 * the singleton.
 */
using System;

using Ralsanex.Product86x.Instrument.ProductManager;

using MSXML2;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Bert.DataExtractor;
using Ralsanex.Protocol.Logger.DataExtractor;
using Ralsanex.Protocol.Logger.Report;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.Report;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Wis.Report;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Bert.Report
{
	public class BertReport : ReportGenerator
	{
        /// <summary>
        /// Invoked at the start of each pass rather than stored as a result, so every report reads
        /// the scenario current at that moment.
        /// </summary>
        private readonly Func<IScenarioUIElementsProvider> m_callBack;
        /// <summary>
        /// Non-null only while GenerateDataExtractorData runs; its document and lookups are what
        /// the helper singleton works on during that pass.
        /// </summary>
        private MDFExtracter m_mdfExtracter;


        public BertReport(Func<IScenarioUIElementsProvider> callBack, IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, 
            string reportShortName, string reportFullName)
            : base(reportProvider, servicesProvider, reportShortName, reportFullName)
        {
            // Rejecting null here means the m_callBack() calls in both passes cannot fail on a
            // missing delegate.
            Guard.ThrowIfParamNull(callBack, "callBack");
            m_callBack = callBack;

        }

		#region Report Generation
        protected override void GenerateData()
        {
            var scenario = m_callBack();
            
            // A null setting is allowed and means the logger section is left out; a setting of
            // another type makes this cast throw.
            var isViewLoggerSetting = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("Bert_ViewLoggerInReport");

            ReportDocument.AddReportSection(new BertTestConfigurationReportSection(scenario, PageModelProvider, Services));
            // Only the results and logger sections are given FileType.
            ReportDocument.AddReportSection(new BertTestResultsReportSection(scenario, PageModelProvider, Services, FileType));
            ReportDocument.AddReportSection(new BertAlarmsReportSection(PageModelProvider, Services));
            ReportDocument.AddReportSection(new EthernetErrorsReportSection(PageModelProvider, Services));
            var modelProvider = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>();
            // Any other interface on port 1 skips the WIS section; the same test guards the WIS
            // extractor below, so both outputs agree.
            if(modelProvider.SimplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
                ReportDocument.AddReportSection(new WisAlarmErrorReportSection(PageModelProvider, Services));

            ReportDocument.AddReportSection(new SystemInformationReportSection(PageModelProvider, Services));

            if (isViewLoggerSetting != null && isViewLoggerSetting.Value)
                ReportDocument.AddReportSection(new LoggerInformationReportSection(PageModelProvider, Services, FileType));
        }

        protected override void GenerateDataExtractorData()
        {
            try
            {
                 var scenario = m_callBack();

                var isViewLoggerSetting = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("Bert_ViewLoggerInReport");

				// The helper must point at this extracter's document and lookups before any
				// extractor section is constructed; the section instances are discarded, so their
				// constructors are what matter.
				m_mdfExtracter = new MDFExtracter("BERT");
                TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;
                new BertTestConfigurationDataExtractorSection(scenario, PageModelProvider, Services);
                // Runs between the configuration and results sections, so the reordering sees
                // configuration nodes only.
                TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds();
                new BertTestResultsDataExtactorSection(scenario, PageModelProvider, Services);
                new BertAlarmsDataExtractorSection(PageModelProvider, Services);
                new EthernetErrorsDataExtractorSection(PageModelProvider, Services);
                // Statistics appear only in the extracted summary, not in the displayed report.
                new BertStatisticsDataExtractorSection(scenario, PageModelProvider, Services);
                var modelProvider = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>();
                if (modelProvider.SimplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
                    new WisAlarmErrorDataExtractorSection(PageModelProvider, Services);

                new SystemInformationDataExtractorSection(PageModelProvider, Services);
                if (isViewLoggerSetting != null && isViewLoggerSetting.Value)
                    new LoggerInformationDataExtractorSection(PageModelProvider, Services);

                // When space is short the message is shown and Save is skipped; the reset below
                // runs in both cases.
                if (!TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus())
                {
                    // Not enough space to save the test results
                    DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    TestSummaryHelper.GetInstance().Save();
                }

                // Sits inside try, so an exception before this point skips the reset; only the
                // extracter reference is cleared by finally.
                TestSummaryHelper.GetInstance().ResetTestSummary();
            }
            finally
            {
                // Drops the extracter even on failure, so a later pass cannot reuse a stale one.
                m_mdfExtracter = null;
            }
        }
		#endregion


	}
}
