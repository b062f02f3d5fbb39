/*
 * Builds the alarm generation table for the GFP frame transmit side. The injection query supplies
 * the alarm type, shown as translated enum text, and a boolean generation status, shown as
 * translated enabled or disabled text. Each of the two data rows gets its state from the query by
 * member name.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This part of the report is for showing the Alarms injected in GFP Frame Tx.
	/// </summary>
	public class ReportSectionGfpFrameTxInjectionAlarms : Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XmlDocument that has the complete input data.</param>
		/// <param name="xPath">XPath to this section in the obtained XML.</param>
		public ReportSectionGfpFrameTxInjectionAlarms( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Title & Data
			Title = presentationTranslator.GetString("Protocol.Injection.AlarmGeneration");
			//***
			QueryGfpInjection gfpFrameInjectionAlarm = new QueryGfpInjection( inputData,xPath );
			// Three rows by two columns: the item/value header, the alarm type row and the on/off
			// row.
			Report8100Table gfpFrameInjectionTable = new Report8100Table( 3, 2, false, true);

			gfpFrameInjectionTable[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Item") );
			gfpFrameInjectionTable[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Value") );
			//***
			string alarmType = Ralsanex.Protocol.Services.Presentation.StringManipulations.GetStringFromEnumValue( gfpFrameInjectionAlarm.AlarmType.GetType(), (long)gfpFrameInjectionAlarm.AlarmType, sonetTranslator, "SonetSdh.Alarms.Gfp.Frames" );
			// The alarm type text is looked up from the enum's type and numeric value with the
			// SonetSdh.Alarms.Gfp.Frames key prefix.
			gfpFrameInjectionTable[1][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Type") );
			gfpFrameInjectionTable[1][1] = new Report8100TableRowItem( alarmType );
			gfpFrameInjectionTable[1].State = gfpFrameInjectionAlarm.GetMemberState("AlarmType");
			//***
			string alarmStatus = ( gfpFrameInjectionAlarm.AlarmGenerationStatus ) ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
			// The status key chosen above is translated only here. True gives
			// Protocol.Injection.Generation.Enabled and false gives
			// Protocol.Injection.Generation.Disabled.
			gfpFrameInjectionTable[2][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Presentation.OnOff") );
			gfpFrameInjectionTable[2][1] = new Report8100TableRowItem( presentationTranslator.GetString( alarmStatus ) );
			gfpFrameInjectionTable[2].State = gfpFrameInjectionAlarm.GetMemberState("AlarmGenerationStatus");
			//***
			AddComponent( gfpFrameInjectionTable );
		}
	}
}
