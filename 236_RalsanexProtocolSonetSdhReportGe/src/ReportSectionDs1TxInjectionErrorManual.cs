/*
 * Fills the manual error injection table of a DS1 transmit report with the error type and the
 * amount of errors to inject. The base constructor creates the two row items and then calls
 * setValues. This override reads a QueryDs1Injection over the inherited document and path.
 */
using System;
using System.Xml;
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
    /// Set the errors parameters in the Report DS1 Tx window, inherits from ReportSectionDsnPdhTxInjectionErrorManual
    /// </summary>
    public class ReportSectionDs1TxInjectionErrorManual : ReportSectionDsnPdhTxInjectionErrorManual
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ReportSectionDs1TxInjectionErrorManual(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
        {

        }

        /// <summary>
        /// Set the values in the report (type and amount)
        /// </summary>
        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
           
            QueryDs1Injection q = new QueryDs1Injection(InputData, XPath);
 
            // Passing the manual mode makes the query return the manual error type, not the
            // automated one; the state key "ManualErrorType" has to name the same query member.
            String ErrorType = StringManipulations.GetStringFromEnumValue(q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual).GetType(),
                (long)q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator, "SonetSdh.Errors.Ds1");
            m_type.Text = ErrorType;
            m_type.State = q.GetMemberState("ManualErrorType");

            // The amount uses plain ToString, with no localized or custom number format.
            m_amount.Text = q.AmountOfManualErrors.ToString();
            m_amount.State = q.GetMemberState("AmountOfManualErrors");
         }
    }
}
