using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section provides details on 
	/// E1 transmit alarms injection particulars.
	/// 
	/// </summary>
	public class ReportSectionE1TxInjectionAlarms : ReportSectionDsnPdhTxInjectionAlarms
	{	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">Instrument data</param>
		/// <param name="xPath">Not used</param>
		public ReportSectionE1TxInjectionAlarms(XmlDocument inputData, string xPath):base(inputData, xPath)
		{}

		/// <summary>
		/// Fill-in the report interogating provided data
		/// </summary>
		protected override void setValues()
		{	
			// Fills the inherited type and on/off fields for the injected alarm.
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator	;
			Translator pTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			QueryE1Injection queryAtk = new QueryE1Injection(InputData, XPath);

			// Turns the alarm enum into text, using its numeric value and the "SonetSdh.Alarms.E1"
			// key prefix.
			string type = StringManipulations.GetStringFromEnumValue(queryAtk.AlarmType.GetType(), 
				(long)queryAtk.AlarmType, 
				sonetTranslator, "SonetSdh.Alarms.E1");
			m_type.Text = type;

			// Picto report
			m_type.State = queryAtk.GetMemberState("AlarmType");

			// Picks the enabled or disabled text key from the generation flag.
			string status = (queryAtk.AlarmGenerationStatus) ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
			m_onOff.Text = pTranslator.GetString(status);

			// Picto report
			m_onOff.State = queryAtk.GetMemberState("AlarmGenerationStatus");
			
		}
	}
}
