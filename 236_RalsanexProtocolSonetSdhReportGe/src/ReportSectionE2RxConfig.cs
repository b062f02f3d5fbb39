/*
 * Supplies the E2 receive configuration values by overriding setValues from
 * ReportSectionDsnPdhRxConfig. It reads the framing from a QueryE2ConfigurationRx and writes the
 * translated framing name and its member state into the inherited m_framing field.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section details E2 receive Config
	/// </summary>
	public class ReportSectionE2RxConfig : ReportSectionDsnPdhRxConfig
	{
		#region Constructeur


		/// <summary>
		/// Adds nothing to the base constructor.
		/// </summary>
		public ReportSectionE2RxConfig(XmlDocument inputData, string xPath)
			:base(inputData, xPath)
		{
		}

		#endregion 

		#region Protected method
		
		protected override void setValues()
		{
			Translator sonetMessages = TranslatorManager.GetTranslatorManager().SonetTranslator;
		
			QueryE2ConfigurationRx termConfig = new QueryE2ConfigurationRx(InputData, XPath);
			
			// The framing enum's type and numeric value select a string under the
			// SonetSdh.Framing.E2 keys of the sonet translator.
			string framing = StringManipulations.GetStringFromEnumValue(termConfig.Framing.GetType(), (long)termConfig.Framing, sonetMessages, "SonetSdh.Framing.E2");
		
			m_framing.Text = framing;
			
			// Picto report
			m_framing.State = termConfig.GetMemberState("Framing");
		}
		#endregion
	}
}
