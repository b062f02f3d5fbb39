/*
 * Supplies the E3 receive framing label and state to the inherited receive configuration layout,
 * using a QueryE3ConfigurationRx.
 */
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3RxConfig : ReportSectionDsnPdhRxConfig
    {
        public ReportSectionE3RxConfig(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
        }

        protected override void setValues()
        {

            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            QueryE3ConfigurationRx query = new QueryE3ConfigurationRx(InputData, XPath);
            // The label is resolved from the framing enum under the "SonetSdh.Framing.E3" prefix.
            string framingLabel = StringManipulations.GetStringFromEnumValue(query.Framing.GetType(), (int)query.Framing, sonetTranslator, "SonetSdh.Framing.E3");
            m_framing.Text = framingLabel;
            // The framing state is read under the member name "Framing".
            m_framing.State = query.GetMemberState("Framing");
            
        }
        
    }
}
