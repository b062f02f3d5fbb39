/*
 * Shows the E1 receive framing setting. The setValues override reads QueryE1ConfigurationRx from
 * the inherited document and path. It writes the translated framing name and its state into
 * m_framing, inherited from ReportSectionDsnPdhRxConfig; the constructor adds nothing of its own.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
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
    /// Config section in E1 Rx
    /// </summary>
    public class ReportSectionE1RxConfig : ReportSectionDsnPdhRxConfig
    {
        public ReportSectionE1RxConfig(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
        {
        }
        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

            QueryE1ConfigurationRx q = new QueryE1ConfigurationRx(InputData, XPath);

            // The E1 framing prefix keeps these names apart from the DS3 framing names that the
            // same helper produces for the DS3 config sections.
            String framing = StringManipulations.GetStringFromEnumValue(q.Framing.GetType(), (long)q.Framing, sonetTranslator, "SonetSdh.Framing.E1");
            m_framing.Text = framing;
            m_framing.State = q.GetMemberState("Framing");
        }
    }
}
