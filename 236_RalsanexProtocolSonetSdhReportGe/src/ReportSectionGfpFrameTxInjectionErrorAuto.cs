/*
 * Builds the automated error injection table for the GFP frame transmit side. The injection query
 * supplies the automated-mode error type, rate, continuous mode status and generation status. Each
 * fills one row of a two-column table with its own state. Enum values become translated text, the
 * rate uses the transmit exponential format, and the two booleans are shown as check boxes rather
 * than text.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This part of the report is for showing the Errors injected in GFP Frame Tx.
	/// </summary>
	public class ReportSectionGfpFrameTxInjectionErrorAuto : Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XmlDocument that has the complete input data.</param>
		/// <param name="xPath">XPath to this section in the obtained XML.</param>
		public ReportSectionGfpFrameTxInjectionErrorAuto( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = presentationTranslator.GetString("Protocol.Injection.Automated");
			//***
			QueryGfpInjection gfpFrameInjectionAuto = new QueryGfpInjection( inputData, xPath );
			// Five rows by two columns: header, type, rate, continuous mode and on/off.
			Report8100Table gfpFrameInjectionTable = new Report8100Table( 5, 2, false, true);

			gfpFrameInjectionTable[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Item") );
			gfpFrameInjectionTable[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Value") );
			//***
			string errorType =  Ralsanex.Protocol.Services.Presentation.StringManipulations.GetStringFromEnumValue( gfpFrameInjectionAuto.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeAutomated).GetType(), (long)gfpFrameInjectionAuto.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeAutomated), sonetTranslator, "SonetSdh.Errors.Gfp.Frames" );
			// GetErrorType takes the generation mode, so passing ErrorGenerationModeAutomated
			// selects the automated setting. The result's runtime type and numeric value are
			// translated with the SonetSdh.Errors.Gfp.Frames prefix.
			gfpFrameInjectionTable[1][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Type") );
			gfpFrameInjectionTable[1][1] = new Report8100TableRowItem( errorType );
			gfpFrameInjectionTable[1].State = gfpFrameInjectionAuto.GetMemberState("AutomatedErrorType");
			//***
			gfpFrameInjectionTable[2][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Rate") );
			// The rate is formatted with the transmit exponential format string, not the receive
			// one used by the statistics sections.
			gfpFrameInjectionTable[2][1] = new Report8100TableRowItem( (gfpFrameInjectionAuto.AutomatedErrorRate).ToString( Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatTx ) );
			gfpFrameInjectionTable[2].State = gfpFrameInjectionAuto.GetMemberState("AutomatedErrorRate");
			//***
			gfpFrameInjectionTable[3][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Injection.Continuous") );
			// A check box item shows the continuous mode boolean directly, whereas the alarm
			// section turns its boolean into translated text.
			gfpFrameInjectionTable[3][1] = new Report8100TableRowCheckBoxItem( gfpFrameInjectionAuto.AutomatedErrorContinuousModeStatus );
			gfpFrameInjectionTable[3].State = gfpFrameInjectionAuto.GetMemberState("AutomatedErrorContinuousModeStatus");
			//***
			gfpFrameInjectionTable[4][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Presentation.OnOff") );
			// The on/off row also uses a check box for the automated generation status.
			gfpFrameInjectionTable[4][1] = new Report8100TableRowCheckBoxItem( gfpFrameInjectionAuto.AutomatedErrorGenerationStatus );
			gfpFrameInjectionTable[4].State = gfpFrameInjectionAuto.GetMemberState("AutomatedErrorGenerationStatus");
			//***
			AddComponent( gfpFrameInjectionTable ) ;
		}
	}
}
