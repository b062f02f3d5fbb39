/*
 * Supplies the E2 framing value for the inherited transmit configuration layout. It reads the
 * framing from a QueryE2ConfigurationTx.
 */
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE2TxConfig : ReportSectionDsnPdhTxConfig
    {
        public ReportSectionE2TxConfig(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
        }

        protected override void setValues()
        {
            
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

            QueryE2ConfigurationTx query = new QueryE2ConfigurationTx(InputData, XPath);
            // The framing enum's type, integer value, the SONET translator and the
            // "SonetSdh.Framing.E2" key prefix together produce the displayed label.
            string framingLabel = StringManipulations.GetStringFromEnumValue(query.Framing.GetType(), (int)query.Framing, sonetTranslator, "SonetSdh.Framing.E2");
            m_framing.Text = framingLabel;
            // The state is looked up under the member name "Framing".
            m_framing.State = query.GetMemberState("Framing");

        }
        
        
    }
}
