/*
 * Supplies the E3 transmit framing value for the inherited transmit configuration layout, using a
 * QueryE3ConfigurationTx.
 */
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3TxConfig : ReportSectionDsnPdhTxConfig
    {
        public ReportSectionE3TxConfig(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
        }

        protected override void setValues()
        {
            
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            
            QueryE3ConfigurationTx query = new QueryE3ConfigurationTx(InputData, XPath);
            // The label comes from the framing enum's type and integer value under the
            // "SonetSdh.Framing.E3" prefix.
            string framingLabel = StringManipulations.GetStringFromEnumValue(query.Framing.GetType(), (int)query.Framing, sonetTranslator, "SonetSdh.Framing.E3");
            m_framing.Text = framingLabel;
            // The state is keyed by the member name "Framing".
            m_framing.State = query.GetMemberState("Framing");
            
        }
        
        
   }
}
