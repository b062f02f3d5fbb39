using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.Design.ReportGenerator;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section provides details on manual 
	/// E1 transmit errors injection particulars.
	/// 
	/// </summary>
	public class ReportSectionE1TxInjectionErrorManual : ReportSectionDsnPdhTxInjectionErrorManual
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Instrument data</param>
		/// <param name="xPath">Not used</param>
		public ReportSectionE1TxInjectionErrorManual(XmlDocument inputData, string xPath)
			:base(inputData, xPath)
		{}

		/// <summary>
		/// Fill-in the report interogating provided data
		/// </summary>
		protected override void setValues()
		{
			// Fills the inherited fields for manual error injection: type and amount.
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			QueryE1Injection queryAtk = new QueryE1Injection(InputData, XPath);

			// The error type is read for the manual generation mode, so this shows the manual
			// setting rather than the automatic one.
			string type = StringManipulations.GetStringFromEnumValue(queryAtk.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual).GetType(), 
				(long)queryAtk.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual), 
				sonetTranslator, "SonetSdh.Errors.E1");

			m_type.Text = type;

			// Picto report
			m_type.State = queryAtk.GetMemberState("ManualErrorType");

			// The amount is shown as plain ToString text, without CountFormatInfo.
			m_amount.Text = queryAtk.AmountOfManualErrors.ToString();

			// Picto report
			m_amount.State = queryAtk.GetMemberState("AmountOfManualErrors");
		}
	}
}
