/*
 * Builds the "test configuration" part of a ping report as a two-column table of label/value rows
 * taken from the ping page model. The IP version selected on the Ethernet port page model decides
 * which rows appear. The constructor fetches both page models, refreshes them with Update, and
 * stores the file type and IP version. Only then does it call AddReportSectionStream, which reads
 * those fields. For TXT output each label gets a three-space indent, while other formats get the
 * bare label, and the finished table is wrapped in a titled section added to this one.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Ping test configuration report section class
    /// </summary>
    public sealed class PingTestConfigurationReportSection : TestConfigurationReportSection
    {
        #region Private Local Fields

        /// <summary>
        /// Indent put in front of each label only when the report file type is TXT, e.g. a
        /// "Timeout" label becomes "   Timeout:" for TXT and "Timeout:" otherwise.
        /// </summary>
        private const string BLANKSPACE = "   ";
        private const string COLON_SEPERATOR = ":";

        /// <summary>
        /// Both page models are looked up once in the constructor and only read afterwards.
        /// </summary>
        private readonly PingPageModel m_pingPageModel;
        private readonly EthernetPortPageModel m_portPageModel;

        /// <summary>
        /// Read once from the port page model's selected index during construction; the whole table
        /// is built from this single value.
        /// </summary>
        private readonly EIpVersion m_ipVersion;

        private readonly EReportFileType m_fileType;
        #endregion

        /// <summary>
        /// Initializes a new instance of the PingTestConfigurationReportSection class.
        /// </summary>
        /// <param name="provider">The provider<see cref="IPageModelProvider"/></param>
        /// <param name="servicesProvider">The servicesProvider<see cref="ICommonServicesProvider"/></param>
        /// <param name="filetype">The filetype<see cref="EReportFileType"/></param>
        public PingTestConfigurationReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType filetype)
            : base(provider, servicesProvider)
        {
            // Instance number 1 of each page model type is requested; the provider must return a
            // PingPageModel for this ID, because the as-cast yields null otherwise and the Update
            // call below then throws a NullReferenceException.
            var id = new PageModelID(typeof(PingPageModel), 1);
            m_pingPageModel = PageModelProvider.GetPageModel(id) as PingPageModel;

            var id2 = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = PageModelProvider.GetPageModel(id2) as EthernetPortPageModel;

            // Update runs before any value is read, so the labels, values and display states
            // copied into the table reflect the models' refreshed state.
            m_pingPageModel.Update();
            m_portPageModel.Update();

            m_fileType = filetype;
            // Treats the combo's selected index as an EIpVersion value; only an index equal to
            // IpVersionV6 selects the IPv6 layout, and every other index falls into the non-IPv6
            // branches below.
            m_ipVersion = (EIpVersion) m_portPageModel.IPVersion.SelectedIndex;

            // Must stay last in the constructor because it reads m_fileType, m_ipVersion and both
            // page models set above.
            AddReportSectionStream();
        }

        /// <summary>
        /// The AddReportSectionStream.
        /// </summary>
        private void AddReportSectionStream()
        {
            // Inner section that receives the table; it is nested inside a titled outer section at
            // the end of this method.
            var testConfigSection = new ReportSection(Services);

            // Create data table
            var testConfigTable = new ReportTable(Services, 7, 2);

            // Row 0 shows the destination; under IPv6 the label and display state come from the
            // DestinationIpV6Address field, otherwise from DestinationIpAddress.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                testConfigTable[0][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE
                                                + m_pingPageModel.DestinationIpV6Address.Label + COLON_SEPERATOR)
                                            : new ReportTableRowItem(m_pingPageModel.DestinationIpV6Address.Label
                                                                     + COLON_SEPERATOR);
                // Each value cell copies its field's DisplayState cast to EObjectState, while the
                // row as a whole is then marked ObjectStateEditable.
                testConfigTable[0][1] = new ReportTableRowItem(m_pingPageModel.DestinationIpAddress.Value)
                                            {
                                                State =
                                                    (EObjectState)(m_pingPageModel
                                                    .DestinationIpV6Address
                                                    .DisplayState)
                                            };

                testConfigTable[0].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                testConfigTable[0][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE
                                                + m_pingPageModel.DestinationIpAddress.Label + COLON_SEPERATOR)
                                            : new ReportTableRowItem(m_pingPageModel.DestinationIpAddress.Label
                                                                     + COLON_SEPERATOR);
                testConfigTable[0][1] = new ReportTableRowItem(m_pingPageModel.DestinationIpAddress.Value)
                                            {
                                                State =
                                                    (EObjectState)(m_pingPageModel
                                                    .DestinationIpAddress
                                                    .DisplayState)
                                            };

                testConfigTable[0].State = EObjectState.ObjectStateEditable;
            }

            // Rows 1 to 3 are common to both IP versions: Timeout, AttemptDelay and DataSize, each
            // built the same way as row 0 with the TXT indent rule and a trailing colon.
            testConfigTable[1][0] = m_fileType == EReportFileType.TXT
                                        ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.Timeout.Label + COLON_SEPERATOR)
                                        : new ReportTableRowItem(m_pingPageModel.Timeout.Label + COLON_SEPERATOR);
            testConfigTable[1][1] = new ReportTableRowItem(m_pingPageModel.Timeout.Value)
                                        {
                                            State = (EObjectState)(m_pingPageModel.Timeout.DisplayState)
                                        };
            testConfigTable[1].State = EObjectState.ObjectStateEditable;

            testConfigTable[2][0] = m_fileType == EReportFileType.TXT
                                        ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.AttemptDelay.Label + COLON_SEPERATOR)
                                        : new ReportTableRowItem(m_pingPageModel.AttemptDelay.Label + COLON_SEPERATOR);
            testConfigTable[2][1] = new ReportTableRowItem(m_pingPageModel.AttemptDelay.Value)
                                        {
                                            State = (EObjectState)(m_pingPageModel.AttemptDelay.DisplayState)
                                        };

            testConfigTable[2].State = EObjectState.ObjectStateEditable;

            testConfigTable[3][0] = m_fileType == EReportFileType.TXT
                                        ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.DataSize.Label + COLON_SEPERATOR)
                                        : new ReportTableRowItem(m_pingPageModel.DataSize.Label + COLON_SEPERATOR);
            testConfigTable[3][1] = new ReportTableRowItem(m_pingPageModel.DataSize.Value)
                                        {
                                            State = (EObjectState)(m_pingPageModel.DataSize.DisplayState)
                                        };
            testConfigTable[3].State = EObjectState.ObjectStateEditable;

            // Rows 4 to 6 depend on the IP version; IPv6 fills all three, labelling the TimeToLive
            // and TypeOfService values with the HopLimit and TrafficClass strings and adding
            // FlowLabel, while the other layout fills rows 4 and 5 with their own field labels.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                // The label text here comes from the string loader rather than from a field's
                // Label, but the TXT indent and colon rules are the same.
                testConfigTable[4][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE
                                                                     + m_pingPageModel.StringLoader.HopLimit + COLON_SEPERATOR)
                                            : new ReportTableRowItem(m_pingPageModel.StringLoader.HopLimit + COLON_SEPERATOR);
                testConfigTable[4][1] = new ReportTableRowItem(m_pingPageModel.TimeToLive.Value)
                                            {
                                                State = (EObjectState)(m_pingPageModel.TimeToLive.DisplayState)
                                            };
                testConfigTable[4].State = EObjectState.ObjectStateEditable;

                testConfigTable[5][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE
                                                                     + m_pingPageModel.StringLoader.TrafficClass + COLON_SEPERATOR)
                                            : new ReportTableRowItem(m_pingPageModel.StringLoader.TrafficClass + COLON_SEPERATOR);
                testConfigTable[5][1] = new ReportTableRowItem(m_pingPageModel.TypeOfService.Value)
                                            {
                                                State = (EObjectState)(m_pingPageModel.TypeOfService.DisplayState)
                                            };
                testConfigTable[5].State = EObjectState.ObjectStateEditable;

                testConfigTable[6][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.FlowLabel.Label
                                                + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.FlowLabel.Label
                                                + COLON_SEPERATOR);
                // FlowLabel only appears in the IPv6 layout, so row 6 holds a value only here.
                testConfigTable[6][1] = new ReportTableRowItem(m_pingPageModel.FlowLabel.Value)
                                            {
                                                State = (EObjectState)(m_pingPageModel.FlowLabel.DisplayState)
                                            };
                testConfigTable[6].State = EObjectState.ObjectStateEditable;
            }
            else
            {
                // Non-IPv6 rows use the TimeToLive and TypeOfService fields' own labels for the
                // same two values shown in the IPv6 layout.
                testConfigTable[4][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.TimeToLive.Label
                                                + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.TimeToLive.Label
                                                + COLON_SEPERATOR);
                testConfigTable[4][1] = new ReportTableRowItem(m_pingPageModel.TimeToLive.Value)
                                            {
                                                State = (EObjectState)(m_pingPageModel.TimeToLive.DisplayState)
                                            };
                testConfigTable[4].State = EObjectState.ObjectStateEditable;

                testConfigTable[5][0] = m_fileType == EReportFileType.TXT
                                            ? new ReportTableRowItem(BLANKSPACE + m_pingPageModel.TypeOfService.Label
                                                + COLON_SEPERATOR) : new ReportTableRowItem(m_pingPageModel.TypeOfService.Label
                                                + COLON_SEPERATOR);
                testConfigTable[5][1] = new ReportTableRowItem(m_pingPageModel.TypeOfService.Value)
                                            {
                                                State = (EObjectState)(m_pingPageModel.TypeOfService.DisplayState)
                                            };
                testConfigTable[5].State = EObjectState.ObjectStateEditable;

                // Row 6 gets no items in this layout and is only flagged ObjectStateUnapplicable,
                // since the table was created with seven rows for both layouts.
                testConfigTable[6].State = EObjectState.ObjectStateUnapplicable;
            }
            // The table goes into the inner section, which becomes the single component of an
            // outer section titled with the localized "Design.Common.TestConfiguration" string;
            // that outer section is what gets added to this report section.
            testConfigSection.AddComponent(testConfigTable);

            var testStreamInfo = new ReportSection(Services);
            testStreamInfo.Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");
            testStreamInfo.AddComponent(testConfigSection);

            AddComponent(testStreamInfo);
        }
    }
}
