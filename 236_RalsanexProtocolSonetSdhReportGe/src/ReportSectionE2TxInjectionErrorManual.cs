/*
 * Fills the inherited manual error-injection fields for E2 transmit. These are the error type
 * chosen with the manual generation mode and the number of errors to inject.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE2TxInjectionErrorManual : ReportSectionDsnPdhTxInjectionErrorManual
    {   
        public ReportSectionE2TxInjectionErrorManual(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
        }

        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            QueryE2Injection query = new QueryE2Injection(InputData, XPath);
            // Unlike the automated section, this one passes the manual mode to GetErrorType. The
            // type is translated under the "SonetSdh.Errors.E2" prefix.
            string errorType = StringManipulations.GetStringFromEnumValue(query.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeManual).GetType(), (int)query.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator, "SonetSdh.Errors.E2");
            m_type.Text = errorType;
            m_type.State = query.GetMemberState("ManualErrorType");
            // The amount is shown as plain integer text, and its state is read under
            // "AmountOfManualErrors".
            m_amount.Text = query.AmountOfManualErrors.ToString();
            m_amount.State = query.GetMemberState("AmountOfManualErrors");
            
        }


    }
}
