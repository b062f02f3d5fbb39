/*
 * Fills the inherited alarm-injection fields for E3 transmit from a QueryE3Injection. It sets the
 * injected alarm type and the generation on/off text, each with its state.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3TxInjectionAlarms : ReportSectionDsnPdhTxInjectionAlarms
    {

        public ReportSectionE3TxInjectionAlarms(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {


        }

        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            QueryE3Injection query = new QueryE3Injection(InputData, XPath);
            // The alarm type is translated under the "SonetSdh.Alarms.E3" key prefix.
            string errorType = StringManipulations.GetStringFromEnumValue(query.AlarmType.GetType(), (int)query.AlarmType, sonetTranslator, "SonetSdh.Alarms.E3");
            m_type.Text = errorType;
            m_type.State = query.GetMemberState("AlarmType");

            // A true flag selects the Enabled key and a false flag selects Disabled. The
            // presentation translator then supplies the text.
            string generationStatus = (query.AlarmGenerationStatus) ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
            m_onOff.Text = presentationTranslator.GetString(generationStatus);
            m_onOff.State = query.GetMemberState("AlarmGenerationStatus");


        }
        
    }
}
