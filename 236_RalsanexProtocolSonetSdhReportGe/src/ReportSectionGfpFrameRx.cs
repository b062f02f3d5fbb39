namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This is the main section of GFP Frame RX.
	/// It contains the GFP Frame RX configuration, 
	/// and the alarm and errors.
	/// </summary>
	public class ReportSectionGfpFrameRx : Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Report8100Section
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XML document that contains the input data.</param>
		/// <param name="xPath">XPath to the present section.</param>
		public ReportSectionGfpFrameRx( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			// Translator
			Ralsanex.Kernos.Globalization.Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			// The receive title key is used, so this section gets its own heading.
			Title = applicationTranslator.GetString("Application8100.Title.GFPFrameRx");
			//***
			ReportSectionGfpFrameRxConfig gfpFrameConfiguration = new ReportSectionGfpFrameRxConfig( inputData, XPath );
			// Components are added in the order shown, so the configuration comes before the alarm
			// and error tables.
			AddComponent( gfpFrameConfiguration );
			//***
			ReportSectionGfpFrameRxStatisticAlarms gfpFrameAlarms = new ReportSectionGfpFrameRxStatisticAlarms( inputData, XPath );
			// The subsections are built from the inherited XPath property rather than the xPath
			// argument.
			ReportSectionGfpFrameRxStatisticErrors gfpFrameErrors = new ReportSectionGfpFrameRxStatisticErrors( inputData, XPath );
			//***
			AddComponent( gfpFrameAlarms );
			AddComponent( gfpFrameErrors );
		}
	}
}
