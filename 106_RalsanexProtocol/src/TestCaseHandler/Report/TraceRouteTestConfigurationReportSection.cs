/*
 * Builds the "test configuration" part of a trace-route report as a three-row, two-column
 * label/value table read from the trace-route page model. The constructor looks up the trace-route
 * and Ethernet port page models, refreshes both and stores the file type before calling
 * AddReportSectionStream. The port's selected IP version only decides which destination field
 * supplies row 0's label and display state. Timeout and MaxHopCount rows follow, labels are
 * indented by three spaces for TXT, and the table is nested in an outer section titled with the
 * localized test-configuration string.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public class TraceRouteTestConfigurationReportSection : TestConfigurationReportSection
    {
        /// <summary>
        /// Label prefix used only for TXT output, as in "   Timeout:".
        /// </summary>
        private const string BLANKSPACE = "   ";

        private const string COLON_SEPERATOR = ":";
        private readonly TraceRoutePageModel m_traceRoutePageModel;

        private readonly EthernetPortPageModel m_portPageModel;

        private readonly EReportFileType m_fileType;

        /// <summary>
        /// Initializes a new instance of the TraceRouteTestConfigurationReportSection class.
        /// </summary>
        /// <param name="provider">The provider<see cref="IPageModelProvider"/></param>
        /// <param name="servicesProvider">The servicesProvider<see cref="ICommonServicesProvider"/></param>
        /// <param name="filetype">The filetype<see cref="EReportFileType"/></param>
        public TraceRouteTestConfigurationReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType filetype)
            : base(provider, servicesProvider)
        {
            // Instance 1 of each model type is requested; a model of another type makes the
            // as-cast null, and the Update calls below then throw.
            var id = new PageModelID(typeof(TraceRoutePageModel), 1);
            var traceRoutePageModel = PageModelProvider.GetPageModel(id) as TraceRoutePageModel;
            m_traceRoutePageModel = traceRoutePageModel;

            var id2 = new PageModelID(typeof(EthernetPortPageModel), 1);
            var portPageModel = PageModelProvider.GetPageModel(id2) as EthernetPortPageModel;
            m_portPageModel = portPageModel;

            m_fileType = filetype;

            m_traceRoutePageModel.Update();
            m_portPageModel.Update();

            // Called last because it reads m_fileType and both models; as a virtual call from the
            // constructor, an override runs before a derived class's own constructor body, so it
            // cannot rely on fields that class sets there.
            AddReportSectionStream();
        }

        /// <summary>
        /// The AddReportSectionStream.
        /// </summary>
        protected virtual void AddReportSectionStream()
        {
            var testConfigSection = new ReportSection(Services);

            // Create data table
            var testConfigTable = new ReportTable(Services, 3, 2);

            // The IP version is not stored: the raw selected index is compared with the
            // IpVersionV6 value, and every other index takes the else branch.
            if (m_portPageModel.IPVersion.SelectedIndex == (int) EIpVersion.IpVersionV6)
            {
                testConfigTable[0][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE
                                                                     + m_traceRoutePageModel.DestinationIpV6Address.Label
                                                                     + COLON_SEPERATOR) : new ReportTableRowItem(
                                                                         m_traceRoutePageModel.DestinationIpV6Address.
                                                                             Label + COLON_SEPERATOR);
                // The value cell copies the destination field's DisplayState cast to EObjectState,
                // and each filled row is marked editable.
                testConfigTable[0][1] = new ReportTableRowItem(m_traceRoutePageModel.DestinationIpAddress.Value)
                                            {
                                                State =
                                                    (EObjectState)(m_traceRoutePageModel.
                                                    DestinationIpV6Address.
                                                    DisplayState)
                                            };
                testConfigTable[0].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                testConfigTable[0][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE
                                                                     + m_traceRoutePageModel.DestinationIpAddress.Label
                                                                     + COLON_SEPERATOR) : new ReportTableRowItem(
                                                                         m_traceRoutePageModel.DestinationIpAddress.
                                                                             Label + COLON_SEPERATOR);
                testConfigTable[0][1] = new ReportTableRowItem(m_traceRoutePageModel.DestinationIpAddress.Value)
                                            {
                                                State =
                                                    (EObjectState)(m_traceRoutePageModel.
                                                    DestinationIpAddress.
                                                    DisplayState)
                                            };
                testConfigTable[0].State = EObjectState.ObjectStateEditable;
            }
            // Rows 1 and 2, Timeout and MaxHopCount, are the same for both IP versions and follow
            // the same TXT indent and colon rules.
            testConfigTable[1][0] = m_fileType == EReportFileType.TXT
                                        ? new ReportTableRowItem(BLANKSPACE
                                            + m_traceRoutePageModel.Timeout.Label + COLON_SEPERATOR)
                                        : new ReportTableRowItem(m_traceRoutePageModel.Timeout.Label + COLON_SEPERATOR);
            testConfigTable[1][1] = new ReportTableRowItem(m_traceRoutePageModel.Timeout.Value)
                                        {
                                            State = (EObjectState)(m_traceRoutePageModel.Timeout.DisplayState)
                                        };
            testConfigTable[1].State = EObjectState.ObjectStateEditable;

            testConfigTable[2][0] = m_fileType == EReportFileType.TXT
                                        ? new ReportTableRowItem(BLANKSPACE
                                            + m_traceRoutePageModel.MaxHopCount.Label + COLON_SEPERATOR)
                                        : new ReportTableRowItem(m_traceRoutePageModel.MaxHopCount.Label + COLON_SEPERATOR);
            testConfigTable[2][1] = new ReportTableRowItem(m_traceRoutePageModel.MaxHopCount.Value)
                                        {
                                            State = (EObjectState)(m_traceRoutePageModel.MaxHopCount.DisplayState)
                                        };
            testConfigTable[2].State = EObjectState.ObjectStateEditable;

            // The table goes into the inner section, that section into an outer section titled
            // from the localized "Design.Common.TestConfiguration" string, and the outer section
            // into this one.
            testConfigSection.AddComponent(testConfigTable);

            var testStreamInfo = new ReportSection(Services);
            testStreamInfo.Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");
            testStreamInfo.AddComponent(testConfigSection);

            AddComponent(testStreamInfo);
        }
    }
}
