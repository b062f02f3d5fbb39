/*
 * Fills the automated error-injection fields of the E1 transmit report. setValues overrides the
 * base hook and reads a QueryE1Injection over the section data. It writes the translated error
 * type, the rate, and two check boxes into the inherited m_type, m_rate, m_continuous and m_onOff
 * fields. Each field's state is looked up by the matching member name.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.Design.ReportGenerator;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section provides details on automated 
	/// E1 transmit errors injection particulars.
	/// 
	/// </summary>
	public class ReportSectionE1TxInjectionErrorAuto : ReportSectionDsnPdhTxInjectionErrorAuto
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Instrument data</param>
		/// <param name="xPath">Not used</param>
		public ReportSectionE1TxInjectionErrorAuto(XmlDocument inputData, string xPath) : base(inputData, xPath)	{}
		
		/// <summary>
		/// Fill-in the report interogating provided data
		/// </summary>
		protected override void setValues()
		{
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			QueryE1Injection queryAtk = new QueryE1Injection(InputData, XPath);

			// GetErrorType is called twice in automated mode: once for the enum's type and once
			// for its numeric value. GetStringFromEnumValue turns that pair into text under the
			// SonetSdh.Errors.E1 keys.
			string type = StringManipulations.GetStringFromEnumValue(queryAtk.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated).GetType(), 
				(long)queryAtk.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated), 
				sonetTranslator, "SonetSdh.Errors.E1");
			
			m_type.Text = type;

			// Picto report
			m_type.State = queryAtk.GetMemberState("AutomatedErrorType");

			// The rate uses the transmit exponential format, not the receive format used in the
			// statistics tables.
			m_rate.Text = queryAtk.AutomatedErrorRate.ToString(StringManipulations.ExponentialFormatTx);

			// Picto report
			m_rate.State = queryAtk.GetMemberState("AutomatedErrorRate");

			// Both booleans are shown as check boxes rather than as text.
			m_continuous.SetcheckBox(queryAtk.AutomatedErrorContinuousModeStatus);
			
			// Picto report
			m_continuous.State = queryAtk.GetMemberState("AutomatedErrorContinuousModeStatus");

			m_onOff.SetcheckBox(queryAtk.AutomatedErrorGenerationStatus);
			
			// Picto report
			m_onOff.State = queryAtk.GetMemberState("AutomatedErrorGenerationStatus");
		}
	}
}
