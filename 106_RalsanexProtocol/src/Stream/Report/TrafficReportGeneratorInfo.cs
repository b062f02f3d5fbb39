/*
 * Builds the TrafficGen test report and the matching data-extractor output.
 * TrafficGenStructureReportSection replaces the inherited network part of the structure section.
 * It refreshes the stream page model, then writes an IP-version table and a three-row table
 * holding the address rows and the source UDP port row. TrafficGenReport gets a scenario UI
 * provider from its callback and adds report sections in a fixed order. The WIS section is added
 * only when port 1 is a 10G WAN optical interface, and the logger section only when a setting asks
 * for it. GenerateDataExtractorData follows the same order with extractor sections, then saves the
 * shared TestSummaryHelper singleton and resets it.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Logger.DataExtractor;
using Ralsanex.Protocol.Logger.Report;
using Ralsanex.Protocol.Stream.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.TestCaseHandler.Report;
using Ralsanex.Protocol.TrafficAnalyzer.DataExtractor;
using Ralsanex.Protocol.TrafficAnalyzer.Report;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Stream.Report
{
    /// <summary>
    /// TrafficGerStructureReportSection overrided a specific method of structure report section.
    /// </summary>
    public class TrafficGenStructureReportSection : InterfaceSetup.Report.StructureReportSection
    {
        /// <summary>
        /// M_TRAFFIC_GEN
        /// </summary>
        protected const string M_TRAFFIC_GEN = "TrafficGen";

        /// <summary>
        /// COLON_SEPARATOR
        /// </summary>
        private const string COLON_SEPERATOR = ":";

        /// <summary>
        /// Initializes a new instance of the TrafficGenStructureReportSection class.
        /// </summary>
        /// <param name="provider">Page Model Provider</param>        
        /// <param name="servicesProvider">Service Provider</param>
        public TrafficGenStructureReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider, M_TRAFFIC_GEN)
        {
        }

        /// <summary>
        /// Trafficgen method calls the protected method of base class to get IPVersion,IPAddress,UDPPortAddress
        /// </summary>
        /// <param name="reportTable">ReportTable</param>
        /// <param name="currentRowNumber">current Row Number for table</param>
        protected override void AddReportSectionNetwork(
            ref ReportTable reportTable,
            ref int currentRowNumber)
        {
            // Fetches the stream page model with instance number 1 and calls Update on it, so that
            // the SourceUdpPort state, label and value read further down are current.
            PageModelID modelID = new PageModelID(typeof(Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel), 1);
            Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel streamPageModel = (Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel)PageModelProvider.GetPageModel(modelID);
            streamPageModel.Update();

            ReportSection ipVersion = new ReportSection(Services);
            // The table is indexed by row and then by column, so this one holds a single label and
            // value pair.
            ReportTable ipVersionTable = new ReportTable(Services, 1, 2, false, false);

            ipVersionTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpVersion") + COLON_SEPERATOR);
            ipVersionTable[0].State = EObjectState.ObjectStateEditable;
            ipVersionTable[0][1] = new ReportTableRowItem(m_portPageModel.IPVersion.SelectedValue);
            // This overwrites the state set two lines above, so the row state is the IPVersion
            // display state cast to EObjectState.
            ipVersionTable[0].State = (EObjectState)(m_portPageModel.IPVersion.DisplayState);
            ipVersion.AddComponent(ipVersionTable);
            AddComponent(ipVersion);

            // Three rows: rows 0 and 1 hold the address rows for the selected IP version, and row
            // 2 holds the source UDP port.
            ReportTable tempReportTable = new ReportTable(Services, 3, 2, false, false);
            // Index 1 writes the IPv6 link-local and global address rows, and index 0 writes the
            // IPv4 address row. Any other index leaves rows 0 and 1 unfilled.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                tempReportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPERATOR);
                tempReportTable[0][0].State = EObjectState.ObjectStateEditable;
                tempReportTable[0][1] = new ReportTableRowItem(m_portPageModel.IPv6LinkLocalAddress.Value);
                tempReportTable[0][1].State = (EObjectState)(m_portPageModel.IPv6LinkLocalAddress.DisplayState);
                tempReportTable[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPERATOR);
                tempReportTable[1][0].State = EObjectState.ObjectStateEditable;

                // When InterfaceIDStatusTyped is false, the global IPv6 address is shown as an
                // empty string and its cell is marked unapplicable, whatever the model holds.
                if (!m_portPageModel.InterfaceIDStatusTyped.Value)
                {
                    tempReportTable[1][1] = new ReportTableRowItem(string.Empty);
                    tempReportTable[1][1].State = EObjectState.ObjectStateUnapplicable;
                }
                else
                {
                    tempReportTable[1][1] = new ReportTableRowItem(m_portPageModel.IPv6GlobalAddress.Value);
                    tempReportTable[1][1].State = (EObjectState)(m_portPageModel.IPv6GlobalAddress.DisplayState);
                }
            }
            else if (m_portPageModel.IPVersion.SelectedIndex == 0)
            {
                tempReportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress") + COLON_SEPERATOR);
                tempReportTable[0][0].State = EObjectState.ObjectStateEditable;
                tempReportTable[0][1] = new ReportTableRowItem(m_portPageModel.IpAddress.Value);
                tempReportTable[0][1].State = (EObjectState)(m_portPageModel.IpAddress.DisplayState);
                // IPv4 has only one address row, so row 1 is left without items and the whole row
                // is marked unsupported.
                tempReportTable[1].State = EObjectState.ObjectStateUnsupported;
            }

            // The port row uses the model's own label only when the field is neither unsupported
            // nor unapplicable. Otherwise the else branch writes a localized label with the text
            // for "Disabled".
            if ((streamPageModel.SourceUdpPort.DisplayState != DisplayState.Unsupported) &&
                (streamPageModel.SourceUdpPort.DisplayState != DisplayState.Unapplicable))
            {
                tempReportTable[2][0] = new ReportTableRowItem(streamPageModel.SourceUdpPort.Label + COLON_SEPERATOR);

                // A read-only port gets a label but no value cell. The row state copied below
                // still carries the ReadOnly state.
                if (streamPageModel.SourceUdpPort.DisplayState != DisplayState.ReadOnly)
                {
                    tempReportTable[2][1] = new ReportTableRowItem(streamPageModel.SourceUdpPort.Value);
                }

                tempReportTable[2].State = (EObjectState)(streamPageModel.SourceUdpPort.DisplayState);
            }
            else
            {
                tempReportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.SourceUdpPort") + COLON_SEPERATOR);
                tempReportTable[2][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                tempReportTable[2].State = EObjectState.ObjectStateUnapplicable;
            }

            // The network table goes in its own section, added after the IP-version section, so
            // the version is listed before the addresses and the port.
            ReportSection networkSection = new ReportSection(Services);
            networkSection.AddComponent(tempReportTable);
            AddComponent(networkSection);
        }
    }

    /// <summary>
    /// TrafficGenReport is a Test Case Report
    /// </summary>
    public class TrafficGenReport : ReportGenerator
    {
        /// <summary>
        /// callback to scenarioUIElementsProvider
        /// </summary>
        private readonly Func<IScenarioUIElementsProvider> m_callBack;

        /// <summary>
        /// Set only while GenerateDataExtractorData runs, and set back to null in its finally
        /// block.
        /// </summary>
        private Design.DataExtractor.MDFExtracter m_mdfExtracter;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrafficGenReport"/> class.
        /// </summary>
        /// <param name="callBack">
        /// method to call scenario model
        /// </param>
        /// <param name="reportProvider">
        /// ReportProvider is a IPageModelProvider
        /// </param>
        /// <param name="servicesProvider">
        /// Service provider 
        /// </param>
        /// <param name="reportShortName">Report Name</param>
        /// <param name="reportFullName">Report Full Name</param>
        public TrafficGenReport(Func<IScenarioUIElementsProvider> callBack, IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, string reportShortName, string reportFullName)
            : base(reportProvider, servicesProvider, reportShortName, reportFullName)
        {
            // Rejects a null callback here, so the later m_callBack() calls in both generate
            // methods can rely on it.
            Guard.ThrowIfParamNull(callBack, "callBack");
            m_callBack = callBack;
        }

        /// <summary>
        /// This function will call all the report sections for creating the report for TrafficGen test report.
        /// </summary>

        protected override void GenerateData()
        {
            /* Get a reference to ScenarioUIElementsProvider */
            IScenarioUIElementsProvider scenarioUiProvider = m_callBack();

            // The direct cast throws if the stored setting is not a SuiSetting<bool>. A missing
            // setting stays null, which the check further down treats as off.
            var viewLoginReport = (SuiSetting<bool>)this.Services.SettingManager.GetSuiSetting("TrafficGen_ViewLoggerInReport");

            /* Add the Report sections */
            ReportDocument.AddReportSection(new TrafficGenConfigurationReportSection(scenarioUiProvider, PageModelProvider, Services, FileType));

            // Sections are added in call order: configuration, result, alarm, Ethernet errors,
            // statistics, then the optional WIS section, system information and the optional
            // logger section.
            ReportDocument.AddReportSection(new TrafficGenResultReportSection(scenarioUiProvider, PageModelProvider, Services, FileType));

            ReportDocument.AddReportSection(new TrafficGenAlarmReportSection(PageModelProvider, Services));

            ReportDocument.AddReportSection(new EthernetErrorsReportSection(PageModelProvider, Services));

            ReportDocument.AddReportSection(new TrafficGenStatisticsReportSection(PageModelProvider, Services, FileType));

            // The cast to IProtocolModelProviderProvider throws InvalidCastException if the page
            // model provider does not implement it.
            ISimplifiedTestConfiguration simplifiedTestConfigurationModel = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;
            // Only port 1's interface type is checked. For example, a 10G WAN optical interface on
            // port 1 adds the WIS alarm and error section.
            if (simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                ReportDocument.AddReportSection(new Ralsanex.Protocol.Wis.Report.WisAlarmErrorReportSection(PageModelProvider, Services));
            }

            ReportDocument.AddReportSection(new SystemInformationReportSection(PageModelProvider, Services));

            // The logger section is added only when the setting exists and its value is true.
            if (viewLoginReport != null && viewLoginReport.Value)
            {
                ReportDocument.AddReportSection(new LoggerInformationReportSection(PageModelProvider, Services, FileType));
            }
        }

        /// <summary>
        /// Generates the Data for DataExtractor
        /// </summary>
        protected override void GenerateDataExtractorData()
        {
            // The try only guarantees that the extracter field is cleared. Exceptions still reach
            // the caller, and ResetTestSummary is skipped when one is thrown.
            try
            {
                // Invoke has the same effect as calling m_callBack() directly.
                var scenarioUiProvider = m_callBack.Invoke();

                var viewLoginReport = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("TrafficGen_ViewLoggerInReport");
                // A new extracter is made on each run, and its summary document and lookup
                // collection are given to the singleton before any extractor section is created.
                m_mdfExtracter = new Design.DataExtractor.MDFExtracter("TrafficGen");
                Design.DataExtractor.TestSummaryHelper.GetInstance().TestSummaryDoc = m_mdfExtracter.TestSummaryDoc;
                Design.DataExtractor.TestSummaryHelper.GetInstance().LookUpCollection = m_mdfExtracter.LookupCollection;

                // The sections are created here and not kept. The same conditions as in
                // GenerateData decide which ones are created.
                new TrafficGenConfigurationDataExtractorSection(scenarioUiProvider, PageModelProvider, Services);
                new TrafficGenResultDataExtractorSection(scenarioUiProvider, PageModelProvider, Services);
                new TrafficGenAlarmDataExtractorSection(PageModelProvider, Services);
                new EthernetErrorsDataExtractorSection(PageModelProvider, Services);
                new TrafficGenStatisticsDataExtractorSection(PageModelProvider, Services);

                ISimplifiedTestConfiguration simplifiedTestConfigurationModel = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;
                if (simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
                {
                    new Wis.Report.WisAlarmErrorDataExtractorSection(PageModelProvider, Services);
                }
                new SystemInformationDataExtractorSection(PageModelProvider, Services);
                if (viewLoginReport != null && viewLoginReport.Value)
                {
                    new LoggerInformationDataExtractorSection(PageModelProvider, Services);
                }

                // The node IDs are reordered only after every section has been created.
                Design.DataExtractor.TestSummaryHelper.GetInstance().ReOrderParamGroupNodeIds();
                // If the free-space status check returns false, a message box is shown and Save is
                // skipped. Otherwise the summary is saved.
                if (!Design.DataExtractor.TestSummaryHelper.GetInstance().SaveTestSummaryFreeSpaceStatus())
                {
                    Design.DataExtractor.DataExtractorMessage.ShowMessgeBox(Services);
                }
                else
                {
                    Design.DataExtractor.TestSummaryHelper.GetInstance().Save();
                }
                // Runs whether or not the save happened, so the singleton starts empty for the
                // next report.
                Design.DataExtractor.TestSummaryHelper.GetInstance().ResetTestSummary();
            }
            finally
            {
                // Clears the field even when an exception was thrown, so no extracter is kept
                // between runs.
                m_mdfExtracter = null;
            }
        }
    }
}
