/*
 * Builds the SONET/SDH box of the alarm summary: a titled section with a header row and rows for
 * section, line, Hop and Lop. The application type read from the input document decides which
 * translation keys name the title and the first two rows: SONET, SDH, or a combined fallback. The
 * layer data behind those rows is the same in every case.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Summary description for ReportSectionAlarmSummarySonetSdh.
    /// </summary>
    public class ReportSectionAlarmSummarySonetSdh : Report8100Section
    {
        public ReportSectionAlarmSummarySonetSdh( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;

            // These queries take the constructor arguments directly, which equal InputData and
            // XPath; the type query uses only the document.
            QueryAlarmSummary queryAlarmSummary = new QueryAlarmSummary(inputData, xPath);
            QueryIsInternationnalOrSdh8100 queryIsInternationnalOrSdh = new QueryIsInternationnalOrSdh8100(inputData);

            // this part is to create the Sonet/Sdh section
            Report8100Table alarmSummarySonetSdhTable = new Report8100Table(5, 2, false, true);

            alarmSummarySonetSdhTable[0][0] = new Report8100TableRowItem(manager.GetString("Protocol.Common.Alarm"));
            alarmSummarySonetSdhTable[0][1] = new Report8100TableRowItem(manager.GetString("Protocol.Statistics.H"));

            // SONET and SDH each get their own title and section keys, and any other type falls to
            // the combined keys. For example, an SDH application takes its title from
            // "SonetSdh.AlarmSummary.Sdh" and labels row 1 from
            // "SonetSdh.AlarmSummary.SDH.Section".
            if (queryIsInternationnalOrSdh.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SONET)
            {
                Title = protocolManager.GetString("SonetSdh.AlarmSummary.Sonet");
                alarmSummarySonetSdhTable[1][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.SONET.Section"));
            }
            else if (queryIsInternationnalOrSdh.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SDH)
            {
                Title = protocolManager.GetString("SonetSdh.AlarmSummary.Sdh");
                alarmSummarySonetSdhTable[1][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.SDH.Section"));
            }
            else
            {
                Title = protocolManager.GetString("SonetSdh.AlarmSummary.SonetSdh");
                alarmSummarySonetSdhTable[1][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.Section"));
            }

            // The section row always shows the SectionRs layer, whatever label was chosen. The
            // layer must be non-null, since its History is read directly.
            IAlarmSummaryLayer sectionLayerHistory = (IAlarmSummaryLayer)queryAlarmSummary.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerSectionRs);

            alarmSummarySonetSdhTable[1][1] = new Report8100TableRowLedItem(sectionLayerHistory.History);
            alarmSummarySonetSdhTable[1].State = queryAlarmSummary.GetMemberState("SectionRs");

            // The same three-way test picks the line row's label, so an SDH application gets
            // "SonetSdh.AlarmSummary.SDH.Line" here to match its SDH section label.
            if (queryIsInternationnalOrSdh.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SONET)
            {
                alarmSummarySonetSdhTable[2][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.SONET.Line"));
            }
            else if (queryIsInternationnalOrSdh.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SDH)
            {
                alarmSummarySonetSdhTable[2][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.SDH.Line"));
            }
            else
            {
                alarmSummarySonetSdhTable[2][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.Line"));
            }
            // As with the section row, the line row reads the LineMs layer for every application
            // type.
            IAlarmSummaryLayer lineLayerHistory = (IAlarmSummaryLayer)queryAlarmSummary.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerLineMs);

            alarmSummarySonetSdhTable[2][1] = new Report8100TableRowLedItem(lineLayerHistory.History);
            alarmSummarySonetSdhTable[2].State = queryAlarmSummary.GetMemberState("LineMs");

            // The Hop and Lop rows each use a single label key, whatever the application type.
            IAlarmSummaryLayer hopLayerHistory = (IAlarmSummaryLayer)queryAlarmSummary.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerHop);

            alarmSummarySonetSdhTable[3][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.Hop"));
            alarmSummarySonetSdhTable[3][1] = new Report8100TableRowLedItem(hopLayerHistory.History);
            alarmSummarySonetSdhTable[3].State = queryAlarmSummary.GetMemberState("Hop");

            IAlarmSummaryLayer lopLayerHistory = (IAlarmSummaryLayer)queryAlarmSummary.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerLop);

            alarmSummarySonetSdhTable[4][0] = new Report8100TableRowItem(protocolManager.GetString("SonetSdh.AlarmSummary.Lop"));
            alarmSummarySonetSdhTable[4][1] = new Report8100TableRowLedItem(lopLayerHistory.History);
            alarmSummarySonetSdhTable[4].State = queryAlarmSummary.GetMemberState("Lop");

            // This is the only component added in the constructor; the title set in a branch above
            // is added after it during generation.
            AddComponent(alarmSummarySonetSdhTable);
        }
    }
}
