/*
 * Builds the DS3 receive alarm analysis table in its constructor. A single QueryDs3StatisticRx
 * supplies one alarm record per row. Each row shows the translated alarm name, a LED for the
 * alarm's history state and its alarmed seconds, and takes a row state looked up from the query by
 * member name. The table is filled completely before it is added as this section's only component.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// section report window of DS3 Rx , statistic alarm
    /// </summary>
    public class ReportSectionDs3RxStatisticAlarms : Report8100Section
	{
		public ReportSectionDs3RxStatisticAlarms(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Title = presentationTranslator.GetString("Protocol.Statistics.AlarmAnalysis");
			
			//run the query
			QueryDs3StatisticRx q = new QueryDs3StatisticRx(InputData, XPath);
			
			//set the GUI
			Report8100Table Tableau = new Report8100Table(5, 3, false, true);
			// Row 0 is the header for the name, history and seconds columns. Rows 1 to 4 hold OOF,
			// RAI, AIS and Idle in that order, which with the header makes the five rows the table
			// was created with.
			Tableau[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
			Tableau[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
			Tableau[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));

			// One variable is reused for every row; each row copies its values into new row items
			// before the next GetAlarm call reassigns it.
			IAlarm alarm;
			
			//fill OOF value
			alarm = q.GetAlarm(EDs3AlarmType.Ds3AlarmTypeOof);
			Tableau[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.Ds3.Ds3AlarmTypeOof"));
			// The LED item receives the history state itself, not a text form of it.
			Tableau[1][1] = new Report8100TableRowLedItem(alarm.HistoryState);
			Tableau[1][2] = new Report8100TableRowItem(alarm.AlarmedSeconds.ToString());
			// State is set on the row as a whole rather than on each cell; the member name has to
			// match one the query knows.
			Tableau[1].State = q.GetMemberState("AlarmOof");

			//fill RAI value
			alarm = q.GetAlarm(EDs3AlarmType.Ds3AlarmTypeRai);
			Tableau[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.Ds3.Ds3AlarmTypeRai"));
            Tableau[2][1] = new Report8100TableRowLedItem(alarm.HistoryState);
			Tableau[2][2] = new Report8100TableRowItem(alarm.AlarmedSeconds.ToString());
			Tableau[2].State = q.GetMemberState("AlarmRdi");
			
			//fill AIS value
			alarm = q.GetAlarm(EDs3AlarmType.Ds3AlarmTypeAis);
			Tableau[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.Ds3.Ds3AlarmTypeAis"));
			Tableau[3][1] = new Report8100TableRowLedItem(alarm.HistoryState);
			Tableau[3][2] = new Report8100TableRowItem(alarm.AlarmedSeconds.ToString());
			Tableau[3].State = q.GetMemberState("AlarmAis");

			//fill Idle value
			alarm = q.GetAlarm(EDs3AlarmType.Ds3AlarmTypeIdle);
			Tableau[4][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.Ds3.Ds3AlarmTypeIdle"));
			Tableau[4][1] = new Report8100TableRowLedItem(alarm.HistoryState);
			Tableau[4][2] = new Report8100TableRowItem(alarm.AlarmedSeconds.ToString());
			Tableau[4].State = q.GetMemberState("AlarmIdle");

			// Added only once all four alarm rows are filled.
			AddComponent(Tableau); 
		}
	}
}
