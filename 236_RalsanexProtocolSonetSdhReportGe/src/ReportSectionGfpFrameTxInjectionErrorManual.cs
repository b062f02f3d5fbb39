/*
 * Builds the manual error injection table for the GFP frame transmit side. The injection query
 * supplies the manual-mode error type, shown as translated enum text, and the amount of manual
 * errors, shown as a plain number. Each data row carries a state looked up from the query by
 * member name.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This part of the report is for showing the Errors injected in GFP Frame Tx.
	/// </summary>
	public class ReportSectionGfpFrameTxInjectionErrorManual : Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XmlDocument that has the complete input data.</param>
		/// <param name="xPath">XPath to this section in the obtained XML.</param>
		public ReportSectionGfpFrameTxInjectionErrorManual( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Title & Data 
			Title = presentationTranslator.GetString("Protocol.Injection.Manual");
			//***
			QueryGfpInjection gfpFrameInjectionManual = new QueryGfpInjection( inputData, xPath );
			// Three rows by two columns: the item/value header, the type row and the amount row.
			Report8100Table gfpFrameInjectionTable = new Report8100Table( 3, 2, false, true);

			gfpFrameInjectionTable[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Item") );
			gfpFrameInjectionTable[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Value") );
			//***
			string errorType = Ralsanex.Protocol.Services.Presentation.StringManipulations.GetStringFromEnumValue( gfpFrameInjectionManual.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeManual).GetType(), (long)gfpFrameInjectionManual.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator, "SonetSdh.Errors.Gfp.Frames" );
			// Passing ErrorGenerationModeManual to GetErrorType selects the manual setting, while
			// the automated section reads the automated one. The result is translated with the
			// SonetSdh.Errors.Gfp.Frames prefix.
			gfpFrameInjectionTable[1][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Type") );
			gfpFrameInjectionTable[1][1] = new Report8100TableRowItem( errorType );
			gfpFrameInjectionTable[1].State = gfpFrameInjectionManual.GetMemberState("ManualErrorType");

			//***
			gfpFrameInjectionTable[2][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Amount") );
			// AmountOfManualErrors is printed with plain ToString, without the CountFormatInfo
			// formatting used for statistic counts.
			gfpFrameInjectionTable[2][1] = new Report8100TableRowItem( ( gfpFrameInjectionManual.AmountOfManualErrors ).ToString() );
			gfpFrameInjectionTable[2].State = gfpFrameInjectionManual.GetMemberState("AmountOfManualErrors");

			//***
			AddComponent( gfpFrameInjectionTable );
		}
	}
}
