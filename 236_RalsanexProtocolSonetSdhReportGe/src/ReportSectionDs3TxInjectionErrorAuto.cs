/*
 * Fills the automated error injection table of a DS3 transmit report. The base constructor creates
 * the type, rate, continuous and on/off items and then calls setValues, so this override runs
 * before this class's own constructor body. It reads one QueryDs3Injection over the inherited
 * document and path. It copies each value into an item together with the state the query gives for
 * the matching member name.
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
    /// Set the errors parameters in the Report DS3 Tx window, inherits from ReportSectionDsnPdhTxInjectionErrorAuto
    /// </summary>
	public class ReportSectionDs3TxInjectionErrorAuto : ReportSectionDsnPdhTxInjectionErrorAuto
	{
        /// <summary>
        /// constructor
        /// </summary>
		public ReportSectionDs3TxInjectionErrorAuto(XmlDocument inputData, String xPath)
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

			QueryDs3Injection q = new QueryDs3Injection(InputData, XPath);
			
            // The automated mode is passed to both GetErrorType calls, one for the enum type and
            // one for its numeric value; the DS3 error prefix selects DS3 names.
            String ErrorType = StringManipulations.GetStringFromEnumValue(q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated).GetType(),
                (long)q.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated), sonetTranslator, "SonetSdh.Errors.Ds3");
			
			m_type.Text = ErrorType;
			m_type.State = q.GetMemberState("AutomatedErrorType");
			
			// Uses the transmit exponent format, unlike the receive statistics.
			m_rate.Text = q.AutomatedErrorRate.ToString(StringManipulations.ExponentialFormatTx); 
			m_rate.State = q.GetMemberState("AutomatedErrorRate");
            
            // continuous mode
            m_continuous.SetcheckBox(q.AutomatedErrorContinuousModeStatus);
            m_continuous.State = q.GetMemberState("AutomatedErrorContinuousModeStatus");

			// on/off
			String onOffString = q.AutomatedErrorGenerationStatus ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
			// The boolean chooses the Enabled or Disabled key, and the translated text goes into
			// the cell rather than a tick.
			m_onOff.Text = presentationTranslator.GetString(onOffString);
			m_onOff.State = q.GetMemberState("AutomatedErrorGenerationStatus");
		}
	}
}
