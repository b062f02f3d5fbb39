/*
 * Builds the error-analysis table for E1 receive statistics. A QueryE1StatisticRx over the section
 * data yields an IError for FAS, CRC4 and E-bit errors. Each error fills one row: translated name,
 * history LED, errored seconds, a count formatted through CountFormatInfo, and an exponential
 * rate. A state for each row is read by member name, and the table is added to the section once
 * all three rows are set.
 */
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{	
	/// <summary>
	/// Report section details E1 alarms errors analisys results
	/// </summary>
	public class ReportSectionE1RxStatisticErrors : Report8100Section
	{	
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Data received from the instrument.</param>
		/// <param name="xPath">To query data from inputData.</param>
		public ReportSectionE1RxStatisticErrors(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Title =  pTranslator.GetString("Protocol.Statistics.ErrorAnalysis");

			// The query reads the section's InputData at its XPath, the same source the alarm
			// table uses.
			QueryE1StatisticRx querySR = new QueryE1StatisticRx(InputData, XPath);
				
			int nbCol = 5; //Name +Error state + Error number + Error Count+ Error rate
			// The header row plus three error rows. The five columns must match the five header
			// cells written below.
			int nbRow = 4;
			Report8100Table layout = new Report8100Table(nbRow, nbCol, false, true);
			
			//headers define the columns that will appear
			layout[0][0] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Alarm"));
			// Column 0's header reuses the Protocol.Common.Alarm string even though this table
			// lists errors.
			layout[0][1] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.H"));
			layout[0][2] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.Seconds"));
			layout[0][3] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Statistics.Count"));
			layout[0][4] = new Report8100TableRowItem(pTranslator.GetString("Protocol.Common.Rate"));

			IError error1 = querySR.GetError(EE1ErrorType.E1ErrorTypeFas);

			layout[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.E1.E1ErrorTypeFas"));		
			layout[1][1] = new Report8100TableRowLedItem(error1.HistoryState);
			layout[1][2] = new Report8100TableRowItem(error1.ErroredSeconds.ToString());
			// The count goes through string.Format with a CountFormatInfo built on the
			// presentation translator, so that provider shapes its text instead of a plain
			// ToString.
			layout[1][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(pTranslator), "{0}", error1.Count));
			// The rate uses the ExponentialFormatRx format string, the same one the E2 error table
			// uses.
			layout[1][4] = new Report8100TableRowItem(error1.Rate.ToString(StringManipulations.ExponentialFormatRx));

			// Picto report
			layout[1].State = querySR.GetMemberState("ErrorFas");

			IError error2 = querySR.GetError(EE1ErrorType.E1ErrorTypeCrc4);

			layout[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.E1.E1ErrorTypeCrc4"));		
			layout[2][1] = new Report8100TableRowLedItem(error2.HistoryState);		
			layout[2][2] = new Report8100TableRowItem(error2.ErroredSeconds.ToString());
			layout[2][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(pTranslator), "{0}", error2.Count));
			layout[2][4] = new Report8100TableRowItem(error2.Rate.ToString(StringManipulations.ExponentialFormatRx));

			// Picto report
			layout[2].State = querySR.GetMemberState("ErrorCrc4");

			// Each row's state key (ErrorFas, ErrorCrc4, ErrorEBit) has to name the same error as
			// that row's GetError call.
			IError error3 = querySR.GetError(EE1ErrorType.E1ErrorTypeEBit);

			layout[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.E1.E1ErrorTypeEBit"));		
			layout[3][1] = new Report8100TableRowLedItem(error3.HistoryState);		
			layout[3][2] = new Report8100TableRowItem(error3.ErroredSeconds.ToString());
			layout[3][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(pTranslator), "{0}", error3.Count));
			layout[3][4] = new Report8100TableRowItem(error3.Rate.ToString(StringManipulations.ExponentialFormatRx));
			
			// Picto report
			layout[3].State = querySR.GetMemberState("ErrorEBit");

			// All rows are filled before the table is added.
			AddComponent(layout);
		}
		#endregion 
	}
}
