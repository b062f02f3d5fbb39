/*
 * Builds the DS3 receive error analysis table in its constructor. One QueryDs3StatisticRx gives an
 * error record for each of the C-bit, F-bit, P-bit and FEBE rows. Each row shows the translated
 * name, a history LED, errored seconds, a count and a rate, and then takes a row state from the
 * query by member name. Row 0 holds the translated column headers.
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
    /// section report window of DS3 Rx , statistic error
    /// </summary>
	public class ReportSectionDs3RxStatisticErrors : Report8100Section
	{
		/// <summary>
		/// One header row plus four error rows.
		/// </summary>
		private const int	c_arrayRowCount			= 5;
		/// <summary>
		/// These indexes are used only by the header row; the data rows write positions 0 to 4 as
		/// literals, so changing a constant moves only the header cell.
		/// </summary>
		private const int	c_arrayColumnErrorType	= 0;
		private const int	c_arrayColumnHistory	= 1;
		private const int	c_arrayColumnSeconds	= 2;
		private const int	c_arrayColumnCount		= 3;
		/// <summary>
		/// The highest index is 4, so the table below is created five columns wide; the width must
		/// stay one more than the highest column index used.
		/// </summary>
		private const int	c_arrayColumnRate		= 4;

		public ReportSectionDs3RxStatisticErrors(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Title = presentationTranslator.GetString("Protocol.Statistics.ErrorAnalysis");
			
			//run the query
			QueryDs3StatisticRx q = new QueryDs3StatisticRx(InputData, XPath);
			
			//set the GUI
			Report8100Table Tableau = new Report8100Table(c_arrayRowCount, 5, false, true);
			Tableau[0][c_arrayColumnErrorType] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
			Tableau[0][c_arrayColumnHistory] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
			Tableau[0][c_arrayColumnSeconds] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			Tableau[0][c_arrayColumnCount] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Count"));
			Tableau[0][c_arrayColumnRate] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));
			
			// Reused for each row; its values are copied into new row items before the next
			// GetError call replaces it.
			IError error;
			
			//fill CBIT value
			error = q.GetError(EDs3ErrorType.Ds3ErrorTypeCBit);
			Tableau[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Ds3.Ds3ErrorTypeCBit"));
			Tableau[1][1] = new Report8100TableRowLedItem(error.HistoryState);
			Tableau[1][2] = new Report8100TableRowItem(error.ErroredSeconds.ToString());
			// The count goes through string.Format with a CountFormatInfo built from the
			// presentation translator as format provider, instead of a plain ToString.
			Tableau[1][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presentationTranslator), "{0}", error.Count));
			// The rate uses the receive exponent format, while the transmit injection sections use
			// ExponentialFormatTx.
			Tableau[1][4] = new Report8100TableRowItem(error.Rate.ToString(StringManipulations.ExponentialFormatRx));
			// The member name must match one the query knows; the state is set on the whole
			// five-cell row.
			Tableau[1].State = q.GetMemberState("ErrorCBit");
			
			//fill FBIT value
			error = q.GetError(EDs3ErrorType.Ds3ErrorTypeFBit);
			Tableau[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Ds3.Ds3ErrorTypeFBit"));
			Tableau[2][1] = new Report8100TableRowLedItem(error.HistoryState);
			Tableau[2][2] = new Report8100TableRowItem(error.ErroredSeconds.ToString());
			Tableau[2][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presentationTranslator), "{0}", error.Count));
			Tableau[2][4] = new Report8100TableRowItem(error.Rate.ToString(StringManipulations.ExponentialFormatRx));
			Tableau[2].State = q.GetMemberState("ErrorFBit");

			//fill PBIT value
			error = q.GetError(EDs3ErrorType.Ds3ErrorTypePBit);
			Tableau[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Ds3.Ds3ErrorTypePBit"));
			Tableau[3][1] = new Report8100TableRowLedItem(error.HistoryState);
			Tableau[3][2] = new Report8100TableRowItem(error.ErroredSeconds.ToString());
			Tableau[3][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presentationTranslator), "{0}", error.Count));
			Tableau[3][4] = new Report8100TableRowItem(error.Rate.ToString(StringManipulations.ExponentialFormatRx));
			Tableau[3].State = q.GetMemberState("ErrorPBit");

            //fill FEBE value
            error = q.GetError(EDs3ErrorType.Ds3ErrorTypeFebe);
			Tableau[4][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Ds3.Ds3ErrorTypeFebe"));
			Tableau[4][1] = new Report8100TableRowLedItem(error.HistoryState);
			Tableau[4][2] = new Report8100TableRowItem(error.ErroredSeconds.ToString());
			Tableau[4][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presentationTranslator), "{0}", error.Count));
			Tableau[4][4] = new Report8100TableRowItem(error.Rate.ToString(StringManipulations.ExponentialFormatRx));
			Tableau[4].State = q.GetMemberState("ErrorFebe");

			// Added only after every error row is filled.
			AddComponent(Tableau);
		}
	}
}
