/*
 * Builds the alarm-analysis table for E1 receive statistics. A QueryE1StatisticRx over the
 * section's instrument data supplies one IAlarm for each of seven E1 alarm types, plus a state for
 * each row looked up by member name. Each alarm becomes one row: its translated name, an LED for
 * its history state, and its alarmed-second count. The table is filled row by row in a fixed order
 * and is then handed to the section with AddComponent.
 */
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section details E1 alarms analisys results
	/// </summary>
	public class ReportSectionE1RxStatisticAlarms : Report8100Section
	{
		public ReportSectionE1RxStatisticAlarms(System.Xml.XmlDocument inputData, string xPath)
			: base(inputData, xPath)
		{
			// Two translators share the work: the presentation one gives the title and column
			// headers, and the sonet one gives the alarm names in column 0.
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Title = pTranslator.GetString("Protocol.Statistics.AlarmAnalysis");

			// The query is built from the section's InputData and XPath properties rather than
			// from the raw constructor parameters.
			QueryE1StatisticRx querySR = new QueryE1StatisticRx(InputData, XPath);

			int nbCol = 3; //Name +H state
			// Eight rows: row 0 holds the headers and rows 1 to 7 hold one alarm each. Adding an
			// alarm means raising this count and filling the next free index.
			int nbRow = 8;
			Report8100Table layout = new Report8100Table(nbRow, nbCol, false, true);
			//headers define the columns that will appear
			layout[0][0] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Alarm"));
			layout[0][1] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.H"));
			layout[0][2] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.Seconds"));
			
			IAlarm alarm = querySR.GetAlarm(EE1AlarmType.E1AlarmTypeLof);

			// Each label key is the sonet alarm prefix plus the enum member name, so the label and
			// the alarm type queried on the line above are kept paired by hand.
			layout[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E1.E1AlarmTypeLof"));
			// Column 1 shows HistoryState as an LED item rather than as text.
			layout[1][1] = new Report8100TableRowLedItem(alarm.HistoryState);
			// AlarmedSeconds is shown through a plain ToString, with no custom format.
			layout[1][2] = new Report8100TableRowItem(alarm.AlarmedSeconds.ToString());
			
			// Picto report
			layout[1].State = querySR.GetMemberState("AlarmLof");

			IAlarm alarm2 = querySR.GetAlarm(EE1AlarmType.E1AlarmTypeRai);
			layout[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E1.E1AlarmTypeRai"));
			layout[2][1] = new Report8100TableRowLedItem(alarm2.HistoryState);
			layout[2][2] = new Report8100TableRowItem(alarm2.AlarmedSeconds.ToString());
			
			// Picto report
			layout[2].State = querySR.GetMemberState("AlarmRai");

			IAlarm alarm3 = querySR.GetAlarm(EE1AlarmType.E1AlarmTypeAis);
			layout[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E1.E1AlarmTypeAis"));
			layout[3][1] = new Report8100TableRowLedItem(alarm3.HistoryState);
			layout[3][2] = new Report8100TableRowItem(alarm3.AlarmedSeconds.ToString());
			
			// Picto report
			layout[3].State = querySR.GetMemberState("AlarmAis");
			
			#region Special Case for TS16 AIS
			// Rows 4 to 7 follow the same pattern. In each row, the GetMemberState key (for
			// example AlarmTs16Ais) must name the same alarm as that row's GetAlarm call, or the
			// row would show another alarm's state.
			IAlarm alarm4 = querySR.GetAlarm(EE1AlarmType.E1AlarmTypeTs16Ais);
			layout[4][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E1.E1AlarmTypeTs16Ais"));
			layout[4][1] = new Report8100TableRowLedItem(alarm4.HistoryState);
			layout[4][2] = new Report8100TableRowItem(alarm4.AlarmedSeconds.ToString());
			
			// Picto report
			layout[4].State = querySR.GetMemberState("AlarmTs16Ais");
			#endregion

			#region Special Case for RAI Multi-Frame
			IAlarm alarm5 = querySR.GetAlarm(EE1AlarmType.E1AlarmTypeRaiMframe);
			layout[5][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E1.E1AlarmTypeRaiMframe"));
			layout[5][1] = new Report8100TableRowLedItem(alarm5.HistoryState);
			layout[5][2] = new Report8100TableRowItem(alarm5.AlarmedSeconds.ToString());
			
			// Picto report
			layout[5].State = querySR.GetMemberState("AlarmRaiMframe");
			#endregion

			#region Spacial Case for LOS Multi-Frame
			IAlarm alarm6 = querySR.GetAlarm(EE1AlarmType.E1AlarmTypeLosMframe);
			layout[6][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E1.E1AlarmTypeLosMframe"));
			layout[6][1] = new Report8100TableRowLedItem(alarm6.HistoryState);
			layout[6][2] = new Report8100TableRowItem(alarm6.AlarmedSeconds.ToString());
			
			// Picto report
			layout[6].State = querySR.GetMemberState("AlarmLosMframe");
			#endregion

			#region Special Case LOS CRC Multi-Frame
			IAlarm alarm7 = querySR.GetAlarm(EE1AlarmType.E1AlarmTypeLosCrcMframe);
			layout[7][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E1.E1AlarmTypeLosCrcMframe"));
			layout[7][1] = new Report8100TableRowLedItem(alarm7.HistoryState);
			layout[7][2] = new Report8100TableRowItem(alarm7.AlarmedSeconds.ToString());
			
			// Picto report
			layout[7].State = querySR.GetMemberState("AlarmLosCrcMframe");
			#endregion

			// The finished table becomes the section's only component.
			AddComponent(layout);	
		}	
	}
}
