/*
 * Fills the manual error injection table of a DS3 transmit report with the error type and the
 * amount to inject. The base constructor creates both items and then calls setValues. This
 * override reads a QueryDs3Injection over the document and path held by the base.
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
    /// Set the errors parameters in the Report DS3 Tx window, inherits from ReportSectionDsnPdhTxInjectionErrorManual
    /// </summary>
    public class ReportSectionDs3TxInjectionErrorManual : ReportSectionDsnPdhTxInjectionErrorManual
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ReportSectionDs3TxInjectionErrorManual(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
        {

        }

        /// <summary>
        /// Set the values in the report (type and amount)
        /// </summary>
        protected override void setValues()
        {
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

            QueryDs3Injection q = new QueryDs3Injection(InputData, XPath);

            // The manual mode makes the query return the manual error type, and "ManualErrorType"
            // must name the same query member for its state.
            String ErrorType = StringManipulations.GetStringFromEnumValue(q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual).GetType(),
                (long)q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator, "SonetSdh.Errors.Ds3");
            m_type.Text = ErrorType;
            m_type.State = q.GetMemberState("ManualErrorType");

            // The amount is written with plain ToString, with no localized format.
            m_amount.Text = q.AmountOfManualErrors.ToString();
            m_amount.State = q.GetMemberState("AmountOfManualErrors");
        }
    }
}
