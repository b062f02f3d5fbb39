/*
 * Builds the configuration table for the GFP frame receive section: a header row and three data
 * rows for the client data frame UPI, the extension header mode and a frame delta. The first two
 * values are enum members read from the receive configuration query and turned into translated
 * text. The third is a constant. Each data row carries its own state.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This section has the GFP Frame configuration, 
	/// CDF and EXI parameters.
	/// </summary>
	public class ReportSectionGfpFrameRxConfig : Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ReportSectionGfpFrameRxConfig( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			//***
			Title = presentationTranslator.GetString("Protocol.Common.Configuration");
			//***
			QueryGfpConfigurationRx gfpConfig = new QueryGfpConfigurationRx( inputData, xPath );
			// Four rows by two columns: row 0 is the item/value header and rows 1 to 3 hold the
			// data.
			Report8100Table gfpConfiguration = new Report8100Table( 4, 2, false, true);

			gfpConfiguration[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Item") );
			gfpConfiguration[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Value") );
			//***
			string cdfUpiValue = Ralsanex.Protocol.Services.Presentation.StringManipulations.GetStringFromEnumValue( gfpConfig.CdfUpi.GetType(), (long)gfpConfig.CdfUpi, sonetTranslator, "SonetSdh.Global.CdfUpi" );
			// The UPI text placed below was found by passing GetStringFromEnumValue the enum's
			// runtime type, its numeric value and the key prefix SonetSdh.Global.CdfUpi.
			gfpConfiguration[1][0] = new Report8100TableRowItem( sonetTranslator.GetString( "SonetSdh.Gfp.Upi" ) );
			gfpConfiguration[1][1] = new Report8100TableRowItem( cdfUpiValue );
			gfpConfiguration[1].State = gfpConfig.GetMemberState("CdfUpi");
			//***
			string exiValue = Ralsanex.Protocol.Services.Presentation.StringManipulations.GetStringFromEnumValue( gfpConfig.ExtensionMode.GetType(), (long)gfpConfig.ExtensionMode, sonetTranslator, "SonetSdh.Global.Exi" );
			gfpConfiguration[2][0] = new Report8100TableRowItem( sonetTranslator.GetString( "SonetSdh.Gfp.Exi" ) );
			gfpConfiguration[2][1] = new Report8100TableRowItem( exiValue );
			gfpConfiguration[2].State = gfpConfig.GetMemberState("ExtensionMode");
			//***
			string decreasingFrames = "1";
			// This row is not read from the data. The value is the constant 1 and the state is set
			// to unapplicable, whatever the XML holds.
			gfpConfiguration[3][0] = new Report8100TableRowItem( sonetTranslator.GetString( "SonetSdh.Gfp.Frames.Delta" ) );
			gfpConfiguration[3][1] = new Report8100TableRowItem( decreasingFrames );
			gfpConfiguration[3].State = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState.ObjectStateUnapplicable;
			//***
			AddComponent( gfpConfiguration );
		}
	}
}
