/*
 * Supplies the E4 receive framing label and state to the inherited receive configuration layout,
 * using a QueryE4ConfigurationRx.
 */
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE4RxConfig : ReportSectionDsnPdhRxConfig
    {
        public ReportSectionE4RxConfig(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
        }

        protected override void setValues()
        {

            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            QueryE4ConfigurationRx query = new QueryE4ConfigurationRx(InputData, XPath);
            // The framing enum is turned into a label under the "SonetSdh.Framing.E4" prefix.
            string framingLabel = StringManipulations.GetStringFromEnumValue(query.Framing.GetType(), (int)query.Framing, sonetTranslator, "SonetSdh.Framing.E4");
            m_framing.Text = framingLabel;
            // The framing state is read under the member name "Framing".
            m_framing.State = query.GetMemberState("Framing");
            
        }
        
    }
}
