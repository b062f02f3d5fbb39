/*
 * Builds the EtherSam report in two ways: GenerateData adds printable sections to the report
 * document, and GenerateDataExtractorData writes the same topics into a shared test summary
 * through the TestSummaryHelper singleton. Both paths get the scenario UI provider from the
 * constructor's callback at call time, read the "EtherSam_ViewLoggerInReport" setting and follow
 * the same section order. The WIS section appears only when port 1 is a 10 GIG WAN optical
 * interface, and the logger section appears only when the setting exists and is true.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Wis.Report;
using Ralsanex.Protocol.Logger.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.TestCaseHandler.Report;
using Ralsanex.Protocol.EtherSam.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.Logger.DataExtractor;

namespace Ralsanex.Protocol.EtherSam.Report
{
    /// <summary>
    /// Optical Ethernet Verification Report
    /// </summary>
    public class EtherSamReport : ReportGenerator
    {
        #region private member field
        /// <summary>
        /// Invoked at the start of each generation, so each report gets the provider as it is then
        /// rather than as it was at construction.
        /// </summary>
        private readonly Func<IEtherSamScenarioUIElementsProvider> m_callBack;
        /// <summary>
        /// Lives only during one GenerateDataExtractorData call and is cleared in its finally
        /// block.
        /// </summary>
        private MDFExtracter m_mdfExtracter;
        #endregion

        #region constructor

        /// <summary>
        /// Parameterized constructor of <seealso cref="EtherSamReport"/>
        /// </summary>
        /// <param name="callBack">Call back</param>
        /// <param name="reportProvider">Report Provider</param>
        /// <param name="servicesProvider">Services</param>
        /// <param name="reportShortName">Report Short Name</param>
        /// <param name="reportFullName">Report Full Name</param>
        public EtherSamReport(Func<IEtherSamScenarioUIElementsProvider> callBack, IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider,
           string reportShortName, string reportFullName)
            : base(reportProvider, servicesProvider, reportShortName, reportFullName)
        {
            // Rejects a null callback here, so both generate methods can invoke it without a
            // check.
            Guard.ThrowIfParamNull(callBack, "callBack");
            m_callBack = callBack;
        }
        #endregion

        #region protected override methods

        /// <summary>
        /// Generate data virtual method
        /// </summary>
        protected override void GenerateData()
        {
            var etherSamVisibilityProvider = m_callBack.Invoke();
            // The explicit cast throws if the setting exists with another type. A missing setting
            // gives null, which the check below treats as "do not add the logger section".
            var viewLoggerInReportOption = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("EtherSam_ViewLoggerInReport");
            // Sections are appended in call order, which sets their order in the finished report.
            ReportDocument.AddReportSection(new EtherSamTestConfigurationReportSection(etherSamVisibilityProvider, PageModelProvider, Services, FileType));
            ReportDocument.AddReportSection(new EtherSamTestResultsReportSection(etherSamVisibilityProvider, PageModelProvider, Services));
            ReportDocument.AddReportSection(new EtherSamAlarmsReportSection(PageModelProvider, Services, FileType));
            ReportDocument.AddReportSection(new EthernetErrorsReportSection(PageModelProvider, Services));
            ReportDocument.AddReportSection(new EtherSamStatisticsReportSection(etherSamVisibilityProvider, PageModelProvider, Services));
            ISimplifiedTestConfiguration simplifiedTestConfigurationModel = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;

            if (simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                ReportDocument.AddReportSection(new WisAlarmErrorReportSection(PageModelProvider, Services));
            }
            ReportDocument.AddReportSection(new SystemInformationReportSection(PageModelProvider, Services));
            if (viewLoggerInReportOption != null && viewLoggerInReportOption.Value)
            {
                ReportDocument.AddReportSection(new LoggerInformationReportSection(PageModelProvider, Services, FileType));
            }
        }

        /// <summary>
        /// Generate data extractor virtual method
        /// </summary>
        protected override void GenerateDataExtractorData()
        {
            try
            {
                var etherSamVisibilityProvider = m_callBack.Invoke();
                var viewLoggerInReportOption = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("EtherSam_ViewLoggerInReport");
                m_mdfExtracter = new MDFExtracter("Ethersam");
                // The helper's document and lookup collection are pointed at the new extracter
                // before any extractor section is built.
                TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;
                // The section instances are not kept, so any effect they have on the summary must
                // come from their construction.
                new EtherSamTestConfigurationDataExtractorSection(etherSamVisibilityProvider, PageModelProvider, Services);
                // Runs after the configuration section and before the results section, so only the
                // groups added up to this point are reordered.
                TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds(true);
                new EtherSamTestResultsDataExtractorSection(etherSamVisibilityProvider, PageModelProvider, Services);
                new EtherSamAlarmsDataExtractorSection(PageModelProvider, Services);
                new EthernetErrorsDataExtractorSection(PageModelProvider, Services);
                new EtherSamStatisticsDataExtractorSection(etherSamVisibilityProvider, PageModelProvider, Services);
                ISimplifiedTestConfiguration simplifiedTestConfigurationModel = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;

                if (simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
                {
                    new WisAlarmErrorDataExtractorSection(PageModelProvider, Services);
                }
                new SystemInformationDataExtractorSection(PageModelProvider, Services);
                if (viewLoggerInReportOption != null && viewLoggerInReportOption.Value)
                {
                    new LoggerInformationDataExtractorSection(PageModelProvider, Services);
                }
                // The summary is saved only when the free-space check returns true; otherwise a
                // message box is shown and nothing is saved.
                if (TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus() == false)
                {
                    DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    TestSummaryHelper.GetInstance().Save();
                }
                // Reached after either branch above, but not if a section throws, because it sits
                // inside the try and not in the finally.
                TestSummaryHelper.GetInstance().ResetTestSummary();
            }
            finally
            {
                m_mdfExtracter = null;
            }
        }
        #endregion
    }
}
