/*
 * Builds the error analysis table for received GFP frames. One receive statistics query supplies
 * two errors, correctable and uncorrectable core header check errors. Each becomes a row with five
 * columns: name, a history LED, errored seconds, a count and a rate. Header labels come from the
 * presentation translator and error names from the SONET translator.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This part of the report is for showing the errors received in GFP Frame Rx.
	/// </summary>
	public class ReportSectionGfpFrameRxStatisticErrors : Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XmlDocument that contains the complete XMl input data.</param>
		/// <param name="xPath">XPath to this section.</param>
		public ReportSectionGfpFrameRxStatisticErrors( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			//***
			Title = presentationTranslator.GetString("Protocol.Statistics.ErrorAnalysis");
			//***
			QueryGfpStatisticRx gfpFrameStats = new QueryGfpStatisticRx( inputData, xPath );
			// Three rows by five columns: row 0 is the header, and rows 1 and 2 hold the
			// correctable and uncorrectable errors. Adding an error means raising the first
			// argument too.
			Report8100Table gfpFrameErrorTable = new Report8100Table( 3, 5, false, true);

			gfpFrameErrorTable[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Alarm") );
			// Column 1 holds an LED item built from the error's history state rather than text,
			// under the H header.
			gfpFrameErrorTable[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Statistics.H") ); 
			gfpFrameErrorTable[0][2] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Statistics.Seconds") );
			gfpFrameErrorTable[0][3] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Statistics.Count") );
			gfpFrameErrorTable[0][4] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Rate") );

			// The correctable error object is fetched once and read for all four value columns of
			// row 1.
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IError chec_corr_gfpError = gfpFrameStats.GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpErrorTypeRx.GfpErrorTypeRxCHecCorrectable);
			//***
			gfpFrameErrorTable[1][0] = new Report8100TableRowItem( sonetTranslator.GetString("SonetSdh.Errors.Gfp.Channel.ChecCorr") );
			gfpFrameErrorTable[1][1] = new Report8100TableRowLedItem( chec_corr_gfpError.HistoryState );
			gfpFrameErrorTable[1][2] = new Report8100TableRowItem( ( chec_corr_gfpError.ErroredSeconds ).ToString() );
			// The count is formatted through a CountFormatInfo built on the presentation
			// translator, passed as the format provider with a plain {0} placeholder, rather than
			// with ToString.
			gfpFrameErrorTable[1][3] = new Report8100TableRowItem( string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", chec_corr_gfpError.Count ) );
			// The rate uses the receive exponential format string from StringManipulations.
			gfpFrameErrorTable[1][4] = new Report8100TableRowItem( ( chec_corr_gfpError.Rate ).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRx ) );
			// The row state is looked up on the query by member name, separately from the error
			// object's values.
			gfpFrameErrorTable[1].State = gfpFrameStats.GetMemberState("ErrorCHecCorrectable");
			//***
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IError chec_uncorr_gfpError = gfpFrameStats.GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpErrorTypeRx.GfpErrorTypeRxCHecUncorrectable);
			//***
			gfpFrameErrorTable[2][0] = new Report8100TableRowItem( sonetTranslator.GetString("SonetSdh.Errors.Gfp.Channel.ChecUncorr") );
			// Row 2 repeats the layout of row 1 for the uncorrectable error, so any change to
			// column formatting must be made in both rows.
			gfpFrameErrorTable[2][1] = new Report8100TableRowLedItem( chec_uncorr_gfpError.HistoryState );
			gfpFrameErrorTable[2][2] = new Report8100TableRowItem( ( chec_uncorr_gfpError.ErroredSeconds ).ToString() );
			gfpFrameErrorTable[2][3] = new Report8100TableRowItem( string.Format( new Ralsanex.Protocol.Services.Presentation.CountFormatInfo(presentationTranslator), "{0}", chec_uncorr_gfpError.Count ) );
			gfpFrameErrorTable[2][4] = new Report8100TableRowItem( ( chec_uncorr_gfpError.Rate ).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRx ) );
			gfpFrameErrorTable[2].State = gfpFrameStats.GetMemberState("ErrorCHecUncorrectable");

			//***
			AddComponent( gfpFrameErrorTable );
		}
	}
}
