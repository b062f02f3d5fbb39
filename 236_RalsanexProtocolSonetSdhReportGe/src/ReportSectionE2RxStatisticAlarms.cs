/*
 * Builds the alarm-analysis table for E2 receive statistics. A QueryE2StatisticRx over the section
 * data gives an IAlarm for LOF, RAI and AIS. Each alarm fills a row with its translated name, a
 * history LED and its alarmed seconds, plus a row state read by member name. The finished table is
 * added to the section.
 */
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{	
	/// <summary>
	/// Report section details E2 alarms analisys results
	/// </summary>
	public class ReportSectionE2RxStatisticAlarms : Report8100Section
	{	
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Data received from the instrument.</param>
		/// <param name="xPath">To query data from inputData.</param>
		public ReportSectionE2RxStatisticAlarms (XmlDocument inputData, string xPath) : base(inputData, xPath, "Alarms Analysis")
		{
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// The translated title is assigned after the base constructor has run with its "Alarms
			// Analysis" text, so this value is the one Title holds afterwards.
			Title = pTranslator.GetString("Protocol.Statistics.AlarmAnalysis");

			// The query reads the section's InputData at its XPath.
			QueryE2StatisticRx querySR = new QueryE2StatisticRx(InputData, XPath);
			
			int nbCol = 3; //Name +H state
			// Four rows: the header plus LOF, RAI and AIS at 1 to 3. A new alarm needs a larger
			// count and the next index.
			int nbRow = 4;
			Report8100Table layout = new Report8100Table(nbRow, nbCol, false, true);

			//headers define the columns that will appear
			layout[0][0] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Alarm"));
			layout[0][1] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.H"));
			layout[0][2] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.Seconds"));

			// The GetAlarm type, the label key, and the GetMemberState key in each row all name
			// the same alarm; changing one means changing all three.
			IAlarm alarm = querySR.GetAlarm(EE2AlarmType.E2AlarmTypeLof);

			layout[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E2.E2AlarmTypeLof"));
			// History is shown as an LED; seconds are shown through a plain ToString.
			layout[1][1] = new Report8100TableRowLedItem(alarm.HistoryState);
			layout[1][2] = new Report8100TableRowItem(alarm.AlarmedSeconds.ToString());
			
			// Picto report
			layout[1].State = querySR.GetMemberState("AlarmLof");

			IAlarm alarm2 = querySR.GetAlarm(EE2AlarmType.E2AlarmTypeRai);
			layout[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E2.E2AlarmTypeRai"));
			layout[2][1] = new Report8100TableRowLedItem(alarm2.HistoryState);
			layout[2][2] = new Report8100TableRowItem(alarm2.AlarmedSeconds.ToString());
			
			// Picto report
			layout[2].State = querySR.GetMemberState("AlarmRai");

			IAlarm alarm3 = querySR.GetAlarm(EE2AlarmType.E2AlarmTypeAis);
			layout[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.E2.E2AlarmTypeAis"));
			layout[3][1] = new Report8100TableRowLedItem(alarm3.HistoryState);
			layout[3][2] = new Report8100TableRowItem(alarm3.AlarmedSeconds.ToString());
			
			// Picto report
			layout[3].State = querySR.GetMemberState("AlarmAis");

			// The table is the section's only component.
			AddComponent(layout);	
		}
		#endregion 
	}
}
