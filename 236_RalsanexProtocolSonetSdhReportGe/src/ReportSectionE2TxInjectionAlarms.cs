/*
 * Fills the inherited alarm-injection fields for E2 transmit: the injected alarm type and whether
 * generation is on.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE2TxInjectionAlarms : ReportSectionDsnPdhTxInjectionAlarms
    {

        public ReportSectionE2TxInjectionAlarms(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {


        }

        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            QueryE2Injection query = new QueryE2Injection(InputData, XPath);
            // The alarm type label is resolved through the SONET translator under the
            // "SonetSdh.Alarms.E2" key prefix.
            string errorType = StringManipulations.GetStringFromEnumValue(query.AlarmType.GetType(), (int)query.AlarmType, sonetTranslator, "SonetSdh.Alarms.E2");
            m_type.Text = errorType;
            m_type.State = query.GetMemberState("AlarmType");

            // The generation flag selects one of two presentation keys, Enabled or Disabled, and
            // that key is translated into the displayed text.
            string generationStatus = (query.AlarmGenerationStatus) ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
            m_onOff.Text = presentationTranslator.GetString(generationStatus);
            m_onOff.State = query.GetMemberState("AlarmGenerationStatus");


        }

    }
}
