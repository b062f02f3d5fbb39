/*
 * Builds the error-analysis table for E2 receive statistics, which holds only the FAS error. A
 * QueryE2StatisticRx yields its IError. The row shows the translated name, a history LED, errored
 * seconds, a count formatted through CountFormatInfo, and a rate in the receive exponential
 * format. A state is read by member name, and the table is added to the section.
 */
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section details E2 alarms errors analisys results
	/// </summary>
	public class ReportSectionE2RxStatisticErrors : Report8100Section
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Data received from the instrument.</param>
		/// <param name="xPath">To query data from inputData.</param>
		public ReportSectionE2RxStatisticErrors(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Title =  pTranslator.GetString("Protocol.Statistics.ErrorAnalysis");
				
			QueryE2StatisticRx querySR = new QueryE2StatisticRx(InputData, XPath);
				
			// Five columns match the five header cells below. They keep the same shape as the E1
			// error table even though only one error is listed.
			int nbCol = 5; //Name +Error state + Error number + Error Count+ Error rate
			// Two rows: header at 0, FAS at 1.
			int nbRow = 2;
			Report8100Table layout = new Report8100Table(nbRow, nbCol, false, true);
			
			//headers define the columns that will appear
			layout[0][0] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Alarm"));
			// As in the E1 table, column 0's header reuses the Protocol.Common.Alarm string.
			layout[0][1] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.H"));
			layout[0][2] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.Seconds"));
			layout[0][3] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.Count"));
			layout[0][4] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Rate"));

			// Fetches the FAS error; its state key below is ErrorFas, matching this type.
			IError error = querySR.GetError(EE2ErrorType.E2ErrorTypeFas);

			layout[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.E2.E2ErrorTypeFas"));		
			layout[1][1] = new Report8100TableRowLedItem(error.HistoryState);
			layout[1][2] = new Report8100TableRowItem(error.ErroredSeconds.ToString());
			// The count is formatted through a CountFormatInfo built on the presentation
			// translator instead of a plain ToString.
			layout[1][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(pTranslator), "{0}", error.Count));
			// The rate uses ExponentialFormatRx, the format the E1 receive error rows use.
			layout[1][4] = new Report8100TableRowItem(error.Rate.ToString(StringManipulations.ExponentialFormatRx));

			// Picto report
			layout[1].State = querySR.GetMemberState("ErrorFas");
		
			// The single-error table becomes the section's only component.
			AddComponent(layout);
		}
		#endregion 
	}
}
