namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{

	/// <summary>
	/// This is the main section of GFP Frame TX.
	/// It contains the GFP Frame TX configuration, 
	/// and the alarm and errors injected.
	/// </summary>
	public class ReportSectionGfpFrameTx : Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XML document that contains the input data.</param>
		/// <param name="xPath">XPath to the present section.</param>
		public ReportSectionGfpFrameTx( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			// Translator
			Ralsanex.Kernos.Globalization.Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			// The section title comes from the application translator, not the presentation one.
			Title = applicationTranslator.GetString("Application8100.Title.GFPFrameTx");
			//***
			ReportSectionGfpFrameTxConfig gfpFrameConfiguration = new ReportSectionGfpFrameTxConfig( inputData, XPath );
			// The configuration table is added first. The injection alarms and errors follow in
			// that order.
			AddComponent( gfpFrameConfiguration );
			//***
			ReportSectionGfpFrameTxInjectionAlarms gfpFrameAlarms = new ReportSectionGfpFrameTxInjectionAlarms( inputData, XPath );
			ReportSectionGfpFrameTxInjectionErrors gfpFrameErrors = new ReportSectionGfpFrameTxInjectionErrors( inputData, XPath );
			//***
			AddComponent( gfpFrameAlarms );
			AddComponent( gfpFrameErrors );
		}
	}
}
