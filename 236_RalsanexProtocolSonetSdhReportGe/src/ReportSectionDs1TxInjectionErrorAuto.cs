/*
 * Fills the automated error injection table of a DS1 transmit report. The base constructor builds
 * the type, rate, continuous and on/off rows and then calls setValues. So this override runs after
 * those row items exist but before this class's own constructor body. It reads one
 * QueryDs1Injection over the shared XML document and path, and copies each value into a row item
 * together with the state the query returns for the matching member name.
 */
using System;
using System.Text;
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
    /// Set the errors parameters in the Report DS1 Tx window, inherits from ReportSectionDsnPdhTxInjectionErrorAuto
    /// </summary>
	public class ReportSectionDs1TxInjectionErrorAuto : ReportSectionDsnPdhTxInjectionErrorAuto
	{
        /// <summary>
        /// constructor
        /// </summary>
		public ReportSectionDs1TxInjectionErrorAuto(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			
		}

        /// <summary>
        /// Set the values in the report (type, rate and stsatus)
        /// </summary>
        protected override void setValues()
		{
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            // The query is built from InputData and XPath as held by the base section, because the
            // constructor arguments are not in scope inside this override.
            QueryDs1Injection q = new QueryDs1Injection(InputData, XPath);
			
            // GetErrorType is called twice, once for the enum's type and once for its numeric
            // value, and the automated mode must be passed both times; the DS1 error key prefix
            // selects the DS1 group of translated names.
            String ErrorType = StringManipulations.GetStringFromEnumValue(q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated).GetType(),
                (long)q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated), sonetTranslator, "SonetSdh.Errors.Ds1");
			m_type.Text = ErrorType;
			m_type.State = q.GetMemberState("AutomatedErrorType");
			
			// ExponentialFormatTx is the transmit-side exponent format; the receive statistics use
			// ExponentialFormatRx instead.
			m_rate.Text = q.AutomatedErrorRate.ToString(StringManipulations.ExponentialFormatTx); 
			m_rate.State = q.GetMemberState("AutomatedErrorRate");

            // continuous mode
            m_continuous.SetcheckBox(q.AutomatedErrorContinuousModeStatus);
            m_continuous.State = q.GetMemberState("AutomatedErrorContinuousModeStatus");
			
            // on/off
            String onOffString = q.AutomatedErrorGenerationStatus ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
			// The boolean picks the Enabled or Disabled key before translation, so the on/off cell
			// shows text rather than a tick.
			m_onOff.Text = presentationTranslator.GetString(onOffString);
			m_onOff.State = q.GetMemberState("AutomatedErrorGenerationStatus");
		}
	}
}
