/*
 * Shows the DS3 transmit framing setting. The setValues override reads QueryDs3ConfigurationTx
 * from the inherited document and path. It writes the translated framing name and its state into
 * the inherited m_framing row item.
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
    /// Config section in DS3 Tx
    /// </summary>
    public class ReportSectionDs3TxConfig : ReportSectionDsnPdhTxConfig
    {
        public ReportSectionDs3TxConfig(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
        {
        }
        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            
            QueryDs3ConfigurationTx q = new QueryDs3ConfigurationTx(InputData, XPath);
            
            // Same helper, translator and DS3 framing prefix as the receive config, so both
            // directions render a framing value through the same keys.
            String framing = StringManipulations.GetStringFromEnumValue(q.Framing.GetType(), (long)q.Framing, sonetTranslator, "SonetSdh.Framing.Ds3");
            m_framing.Text = framing;
            // The "Framing" member name must match the query member for the state lookup to find
            // it.
            m_framing.State = q.GetMemberState("Framing");
        }
    }
}
