/*
 * Builds an alarm table for the receive-side external Ethernet link loss alarm, or marks the
 * section unsupported when the ExternalEthernet node under the given path is absent. The parent
 * checks that state and leaves the section out, so the table is shown only when the instrument
 * data contains the node.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpClientRxExternalEthernetStatistic : Report8100Section
  {
    public ReportSectionGfpClientRxExternalEthernetStatistic(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

      Title = presentationTranslator.GetString("Protocol.Statistics.AlarmAnalysis");

      QueryExternalEthernetStatisticRx xmlInputData = new QueryExternalEthernetStatisticRx(inputData, xPath + "/ExternalEthernet");
      if (xmlInputData.isInXmlData() == true)
      {
        // A header row plus one alarm row; the columns are alarm name, history LED and alarmed
        // seconds.
        Report8100Table statTable = new Report8100Table(2, 3, false, true);
        statTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
        statTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
        statTable[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));

        // The cast throws InvalidCastException if GetAlarm returns an object that is not an
        // IAlarm.
        IAlarm alarm = (IAlarm)xmlInputData.GetAlarm(EExternalEthernetAlarmTypeRx.ExternalEthernetAlarmTypeRxLinkLoss);
        statTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.Alarms.Gfp.Client.AlarmTypeGfpLinkLoss"));
        // The history column uses an LED item built from HistoryState instead of text.
        statTable[1][1] = new Report8100TableRowLedItem(alarm.HistoryState);
        statTable[1][2] = new Report8100TableRowItem(alarm.AlarmedSeconds.ToString());
        statTable[1].State = xmlInputData.GetMemberState("AlarmLinkLoss");

        this.AddComponent(statTable);
      }
      else
      {
          this.State = EObjectState.ObjectStateUnsupported;
      }
    }
  }
}
