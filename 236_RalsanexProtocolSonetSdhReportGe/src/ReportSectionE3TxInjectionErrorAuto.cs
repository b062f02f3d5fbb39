/*
 * Fills the inherited automated error-injection fields for E3 transmit from a QueryE3Injection.
 * The fields are error type, rate, continuous mode and on/off. Each value is paired with a state
 * read under its member name string.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Presentation;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3TxInjectionErrorAuto : ReportSectionDsnPdhTxInjectionErrorAuto
    {

        public ReportSectionE3TxInjectionErrorAuto(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
        }

        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            QueryE3Injection query = new QueryE3Injection(InputData, XPath);
            // Both calls to GetErrorType use the automated mode: one supplies the enum type and
            // the other the integer value for the "SonetSdh.Errors.E3" lookup.
            string errorType = StringManipulations.GetStringFromEnumValue(query.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated).GetType(), (int)query.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated), sonetTranslator, "SonetSdh.Errors.E3");
            this.m_type.Text = errorType;
            this.m_type.State = query.GetMemberState("AutomatedErrorType");
            // The rate is formatted with the transmit exponential format string.
            this.m_rate.Text = query.AutomatedErrorRate.ToString(StringManipulations.ExponentialFormatTx);
            this.m_rate.State = query.GetMemberState("AutomatedErrorRate");
            // The continuous mode and generation status are shown as check boxes.
            this.m_continuous.SetcheckBox(query.AutomatedErrorContinuousModeStatus);
            this.m_continuous.State = query.GetMemberState("AutomatedErrorContinuousModeStatus");
            this.m_onOff.SetcheckBox(query.AutomatedErrorGenerationStatus);
            this.m_onOff.State = query.GetMemberState("AutomatedErrorGenerationStatus");

        }
        
    }
}
