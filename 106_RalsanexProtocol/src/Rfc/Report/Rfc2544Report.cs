/*
 * Builds an RFC 2544 report by adding sections to ReportDocument in a fixed order, and separately
 * fills the test summary used for data extraction. Both paths first invoke the stored callback to
 * get the scenario UI elements provider, then pass it, with the page model provider and services,
 * to section constructors. For PDF output, each graph section saves its image while it is being
 * constructed. If one of them reports low USB free space, generation sets
 * ReportDirectoryAvailableFreeSpace and stops, so later sections, including alarms and system
 * information, are left out. The WIS alarm section is included only when port A uses the 10
 * gigabit optical WAN interface.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.Report;
using Ralsanex.Protocol.Wis.Report;

namespace Ralsanex.Protocol.Rfc.Report
{
	/// <summary>
	/// Represents a report for RFC 2544 tests
	/// </summary>
	public class Rfc2544Report : ReportGenerator
	{
		#region Attributes

		/// <summary>
		/// Used to extract data to create MDF file for RDS
		/// </summary>
		private MDFExtracter m_mdfExtracter;

        /// <summary>
        /// Returns the scenario UI elements provider; it is invoked anew at the start of each
        /// generation pass rather than cached.
        /// </summary>
        private readonly ScenarioRFCUIElementsProviderCallBack m_callBack;
		#endregion Attributes

		#region Construction

		/// <summary>
		/// Initializes a new instance of the Rfc2544Report class
		/// </summary>
		/// <param name="reportProvider">The page model provider</param>
		/// <param name="servicesProvider">Provides services</param>
        /// <param name="callBack">The callBack method to get the scenario UI elements provider</param>
        public Rfc2544Report(ScenarioRFCUIElementsProviderCallBack callBack, IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, string reportShortName, string reportFullName)
            : base(reportProvider, servicesProvider, reportShortName ,reportFullName)
		{
            // Rejecting a null callback here lets GenerateData and GenerateDataExtractorData
            // invoke it without a check.
            Guard.ThrowIfParamNull(callBack, "callBack");
            m_callBack = callBack;
		}

		#endregion Construction

		#region Methods

        /// <summary>Generates the report data</summary>
        protected override void GenerateData()
        {
            var rdtProvider = m_callBack();
            // Add test configuration
            ReportDocument.AddReportSection(new Rfc2544TestConfigurationReportSection(rdtProvider, PageModelProvider, Services, this.FileType));
            // Configuration and results sections are added for every file type; the table and
            // graph sections in the block below are added only for PDF.
            ReportDocument.AddReportSection(new Rfc2544TestResultsReportSection(rdtProvider,PageModelProvider, Services, this.FileType ));
          
            if (FileType == EReportFileType.PDF)
            {
                ReportDocument.AddReportSection(new Rfc2544ThroughputGraphReportSection(rdtProvider, PageModelProvider, Services));
                // The graph section renders and saves its image inside its constructor, so its
                // free-space flag is already final when it is read on the next line.
                var rfcThroughputGraphReportSection = new RfcThroughputGraphReportSection(rdtProvider, PageModelProvider, Services, ReportImagePath, USBDrive);
                // On low USB space the early return keeps only the sections added so far: the
                // throughput table section above stays in, but neither its graph nor anything
                // after it is added.
                if(rfcThroughputGraphReportSection.GetAvailableUSBFreeSpace)
                {
                    ReportDirectoryAvailableFreeSpace = true;
                    return;
                }
                
                ReportDocument.AddReportSection(rfcThroughputGraphReportSection);

                ReportDocument.AddReportSection(new Rfc2544BackToBackReportSection(rdtProvider, PageModelProvider, Services));
                
                // The same construct, check and add sequence repeats for back-to-back, frame loss
                // and latency, so each graph section can end generation at its own point.
                var rfcBackToBackGraphReportSection = new RfcBackToBackGraphReportSection(rdtProvider, PageModelProvider, Services, ReportImagePath, USBDrive);
                if(rfcBackToBackGraphReportSection.GetAvailableUSBFreeSpace)
                {
                    ReportDirectoryAvailableFreeSpace = true;
                    return;
                }
                ReportDocument.AddReportSection(rfcBackToBackGraphReportSection);
                
                ReportDocument.AddReportSection(new Rfc2544FrameLossReportSection(rdtProvider, PageModelProvider, Services));
               
                var rfcFrameLossGraphReportSection = new RfcFrameLossGraphReportSection(PageModelProvider, Services, ReportImagePath, USBDrive);
                if(rfcFrameLossGraphReportSection.GetAvailableUSBFreeSpace)
                {
                    ReportDirectoryAvailableFreeSpace = true;
                    return;
                }
                ReportDocument.AddReportSection(rfcFrameLossGraphReportSection);
                
                ReportDocument.AddReportSection(new Rfc2544LatencyReportSection(PageModelProvider, Services));
                
                // The latency graph section is added only after its free-space flag is checked.

                var rfcLatencyGraphReportSection = new RfcLatencyGraphReportSection(PageModelProvider, Services, ReportImagePath, USBDrive);
                if (rfcLatencyGraphReportSection.GetAvailableUSBFreeSpace)
                {
                    ReportDirectoryAvailableFreeSpace = true;
                    return;
                }
                ReportDocument.AddReportSection(rfcLatencyGraphReportSection);
            }

            // Add alarms.
            ReportDocument.AddReportSection(new Rfc2544AlarmsReportSection(PageModelProvider, Services));

            // WIS-258
            ReportDocument.AddReportSection(new EthernetErrorsReportSection(PageModelProvider, Services));
            // The cast throws InvalidCastException if the page model provider does not implement
            // IProtocolModelProviderProvider.
            var a300ProtocolModelProvider = ((IProtocolModelProviderProvider)this.PageModelProvider).GetModelProvider<Ethernet.Framework.IProtocolInstrumentBasedScenarioModelProvider>();
            var simplifiedTestConfigurationModel = a300ProtocolModelProvider.SimplifiedTestConfigurationModel;
            var interfaceTypePortA = simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1);
            // Only PortId1, port A, is inspected, so the WIS section depends on that port's
            // interface type alone.
            if (interfaceTypePortA == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
               
                ReportDocument.AddReportSection(new WisAlarmErrorReportSection(PageModelProvider, Services));
            }
            ReportDocument.AddReportSection(new SystemInformationReportSection(PageModelProvider, Services));
        }

        /// <summary>
        /// Generates the test summary data for data extraction
        /// </summary>
        protected override void GenerateDataExtractorData()
        {
            // The try/finally guarantees the extractor field is cleared even when a section
            // constructor or the save throws.
            try
            {
                var rdtProvider = m_callBack();
                // The extractor is created for the "RFC" test type, and its summary document and
                // lookup collection are installed on the TestSummaryHelper singleton before any
                // extractor section is constructed.
                m_mdfExtracter = new MDFExtracter("RFC");
                TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;
                // The section objects created below are discarded right after construction;
                // nothing here calls them afterwards.
                new SystemInformationDataExtractorSection(PageModelProvider, Services);
                new Rfc2544TestConfigurationDataExtractorSection(rdtProvider, PageModelProvider, Services);
                // Reordering runs at this point in the sequence, after system information and
                // configuration sections and before alarms and results.
                TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds();

                new Rfc2544AlarmsDataExtractorSection(PageModelProvider, Services);

                new Rfc2544TestResultsDataExtractorSection(rdtProvider, PageModelProvider, Services);
                new EthernetErrorsDataExtractorSection(PageModelProvider, Services);

                var a300ProtocolModelProvider = ((IProtocolModelProviderProvider)this.PageModelProvider).GetModelProvider<Ethernet.Framework.IProtocolInstrumentBasedScenarioModelProvider>();
                var simplifiedTestConfigurationModel = a300ProtocolModelProvider.SimplifiedTestConfigurationModel;
                var interfaceTypePortA = simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1);
                if (interfaceTypePortA == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
                {
                    new WisAlarmErrorDataExtractorSection(PageModelProvider, Services);
                }


                // When the free-space check returns false, a message box is shown and the summary
                // is not saved; in either case the summary is reset afterwards.
                if (TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus() == false)
                {
                    DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    TestSummaryHelper.GetInstance().Save();

                }

                
                // This runs only when no earlier step throws; the finally block clears only
                // m_mdfExtracter.
                TestSummaryHelper.GetInstance().ResetTestSummary();
            }
            finally
            {
                // Clearing on every exit keeps the extractor alive for a single call.
                m_mdfExtracter = null;
            }
        }

		#endregion Methods
	}
}
