namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This part of the report is for showing the Errors injected in GFP Frame Tx.
	/// </summary>
	public class ReportSectionGfpFrameTxInjectionErrors : Report8100Section
	{
		/// <summary>
		/// Groups the manual and automatic error injection subsections under one title. Manual is
		/// added first.
		/// </summary>
		public ReportSectionGfpFrameTxInjectionErrors( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			// Translator & Data
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Title = presentationTranslator.GetString("Protocol.Injection.ErrorInjection");
			//***
			ReportSectionGfpFrameTxInjectionErrorManual gfpFrameInjectionManual = new ReportSectionGfpFrameTxInjectionErrorManual( inputData, XPath );
			ReportSectionGfpFrameTxInjectionErrorAuto gfpFrameInjectionAuto = new ReportSectionGfpFrameTxInjectionErrorAuto( inputData, XPath );
			//***
			AddComponent( gfpFrameInjectionManual );
			AddComponent( gfpFrameInjectionAuto );
		}
	}
}
