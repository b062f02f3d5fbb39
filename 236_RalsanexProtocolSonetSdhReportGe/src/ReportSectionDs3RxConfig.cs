/*
 * Shows the DS3 receive framing setting. The setValues override reads QueryDs3ConfigurationRx from
 * the inherited document and path. It writes the translated framing name and its state into
 * m_framing, a row item declared by ReportSectionDsnPdhRxConfig.
 */
using System;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Design;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Instrument8100;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Config section in DS3 Rx
    /// </summary>
    public class ReportSectionDs3RxConfig : ReportSectionDsnPdhRxConfig
	{
		public ReportSectionDs3RxConfig(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
		}
		protected override void setValues()
		{
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			
			QueryDs3ConfigurationRx q = new QueryDs3ConfigurationRx(InputData, XPath);

			// The DS3 framing prefix picks names from the DS3 group; the E1 config section uses
			// the same helper with its own prefix.
			String framing = StringManipulations.GetStringFromEnumValue(q.Framing.GetType(), (long)q.Framing, sonetTranslator, "SonetSdh.Framing.Ds3");
			m_framing.Text = framing;
			m_framing.State = q.GetMemberState("Framing");
		}
	}
}
