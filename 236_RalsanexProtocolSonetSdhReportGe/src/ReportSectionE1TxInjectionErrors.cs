/*
 * Groups the E1 transmit error-injection part of the report. It sets a translated title, then adds
 * a manual-injection subsection and an automated one. Both are built from the same instrument data
 * and XPath, and each fills its own fields from QueryE1Injection.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section provides details on E1 transmit errors injection particulars.
	/// </summary>
	public class ReportSectionE1TxInjectionErrors : Report8100Section
	{	
		#region Constructor
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="inputData">Instrument data</param>
		/// <param name="xPath">Not used</param>
		public ReportSectionE1TxInjectionErrors(XmlDocument inputData, string xPath)
			:base(inputData, xPath)
		{
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Title = pTranslator.GetString("Protocol.Injection.ErrorInjection");

			// Both subsections take the section's XPath property, not the raw xPath parameter.
			ReportSectionE1TxInjectionErrorManual errorManual = new ReportSectionE1TxInjectionErrorManual(inputData, XPath);
			ReportSectionE1TxInjectionErrorAuto errorAuto = new ReportSectionE1TxInjectionErrorAuto(inputData, XPath);
			// Manual is added before automated; this call order is the order the section receives
			// them in.
			AddComponent(errorManual);
			AddComponent(errorAuto);
		}
		#endregion
	}
}
