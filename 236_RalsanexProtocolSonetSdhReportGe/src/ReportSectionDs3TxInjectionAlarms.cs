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
    /// Inject Alarms in a transmitted DS3 signal (contains type, and on/off) 
    /// This class inheritates from the class ReportSectionDsnPdhTxInjectionAlarms
    /// which contains common informations with DS1 signal like on/off
    /// </summary>
	public class ReportSectionDs3TxInjectionAlarms : ReportSectionDsnPdhTxInjectionAlarms
	{
        /// <summary>
        /// constructor
        /// </summary>
		public ReportSectionDs3TxInjectionAlarms(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
		{
			
		} 
        
        /// <summary>
        /// override it from the parent class (because type is different between DS1 and DS3)
        /// </summary>
		protected override void setValues()
		{
			// The alarm type text comes from the Sonet table and the on/off text from the
			// presentation table.
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			
			// Reads the DS3 injection settings; the DS1 section reads the same members under the
			// "Ds1" prefix.
			QueryDs3Injection q = new QueryDs3Injection(InputData, XPath);
			

            //get the specific text from the DS1 or DS3 enum type
			String alarmType = StringManipulations.GetStringFromEnumValue(q.AlarmType.GetType(), (long)q.AlarmType, sonetTranslator, "SonetSdh.Alarms.Ds3");
            //get value
			m_type.Text = alarmType;
            //set the state in colors
			m_type.State = q.GetMemberState("AlarmType");

            // get on/off and set the value
            String onOffString = q.AlarmGenerationStatus ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
			// The on/off text is translated, so it follows the report language.
			m_onOff.Text = presentationTranslator.GetString(onOffString);
			m_onOff.State = q.GetMemberState("AlarmGenerationStatus");
		}
	}
}
