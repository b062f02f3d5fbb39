/*
 * Fills the inherited manual error-injection fields for E3 transmit. These are the error type
 * under the manual generation mode and the number of errors to inject, each with its state.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3TxInjectionErrorManual : ReportSectionDsnPdhTxInjectionErrorManual
    {
        
    
        public ReportSectionE3TxInjectionErrorManual(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
        }

        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            QueryE3Injection query = new QueryE3Injection(InputData, XPath);
            // The manual mode is passed to GetErrorType, and the type is translated under the
            // "SonetSdh.Errors.E3" prefix.
            string errorType = StringManipulations.GetStringFromEnumValue(query.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeManual).GetType(), (int)query.GetErrorType(Instrument8100.Interop.EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator, "SonetSdh.Errors.E3");
            m_type.Text = errorType;
            m_type.State = query.GetMemberState("ManualErrorType");
            // The amount is shown as integer text, and its state is read under
            // "AmountOfManualErrors".
            m_amount.Text = query.AmountOfManualErrors.ToString();
            m_amount.State = query.GetMemberState("AmountOfManualErrors");
            
        }
    }
}
