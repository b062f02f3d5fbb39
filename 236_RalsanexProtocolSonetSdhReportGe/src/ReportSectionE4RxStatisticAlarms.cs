// Declared nowhere; written after ReportSectionE3RxStatisticAlarms for ReportSectionE4Rx, which adds it (QueryE4StatisticRx holds the same members).
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Table of E4 receive alarms (LOF, RAI, AIS), each with its history LED and alarmed seconds.
    /// </summary>
    public class ReportSectionE4RxStatisticAlarms : Report8100Section
    {
        public ReportSectionE4RxStatisticAlarms(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            this.Title = translator.GetString("Protocol.Statistics.AlarmAnalysis");
            QueryE4StatisticRx query = new QueryE4StatisticRx(InputData, XPath);
            

            // Four rows by three columns: one header row plus one row per alarm. Adding an alarm
            // means raising the first argument.
            Report8100Table tableAlarms = new Report8100Table(4, 3, false, true);
            tableAlarms[0][0] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Alarm"));
            tableAlarms[0][1] = new Report8100TableRowItem(translator.GetString("Protocol.Statistics.H"));
            tableAlarms[0][2] = new Report8100TableRowItem(translator.GetString("Protocol.Statistics.Seconds"));

            IAlarm Lof = query.GetAlarm(EE4AlarmType.E4AlarmTypeLof);
            tableAlarms[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E4.E4AlarmTypeLof"));
            // The history state is drawn as an LED item, not as text.
            tableAlarms[1][1] = new Report8100TableRowLedItem(Lof.HistoryState);
            tableAlarms[1][2] = new Report8100TableRowItem(Lof.AlarmedSeconds.ToString());
            // The row state key "AlarmLof" must match the member name the query uses.
            tableAlarms[1].State = query.GetMemberState("AlarmLof");

            IAlarm rai = query.GetAlarm(EE4AlarmType.E4AlarmTypeRai);
            tableAlarms[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E4.E4AlarmTypeRai"));
            tableAlarms[2][1] = new Report8100TableRowLedItem(rai.HistoryState);
            tableAlarms[2][2] = new Report8100TableRowItem(rai.AlarmedSeconds.ToString());
            tableAlarms[2].State = query.GetMemberState("AlarmRai");


            IAlarm Ais = query.GetAlarm(EE4AlarmType.E4AlarmTypeAis);
            tableAlarms[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E4.E4AlarmTypeAis"));
            tableAlarms[3][1] = new Report8100TableRowLedItem(Ais.HistoryState);
            tableAlarms[3][2] = new Report8100TableRowItem(Ais.AlarmedSeconds.ToString());
            tableAlarms[3].State = query.GetMemberState("AlarmAis");

            
            AddComponent(tableAlarms);

        }        
    }
}
