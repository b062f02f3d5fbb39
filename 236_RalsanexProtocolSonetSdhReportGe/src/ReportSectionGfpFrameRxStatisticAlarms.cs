namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// This part of the report is for showing the Alarms received in GFP Frame Rx.
	/// </summary>
	public class ReportSectionGfpFrameRxStatisticAlarms : Report8100Section
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inputData">XmlDocument that has the complete input data.</param>
		/// <param name="xPath">XPath to this section in the obtained XML.</param>
		public ReportSectionGfpFrameRxStatisticAlarms( System.Xml.XmlDocument inputData, string xPath ) : base( inputData, xPath )
		{
			Ralsanex.Kernos.Globalization.Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Ralsanex.Kernos.Globalization.Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Title & Data
			Title = presentationTranslator.GetString("Protocol.Statistics.AlarmAnalysis");
			//***
			QueryGfpStatisticRx gfpFrameStats = new QueryGfpStatisticRx( inputData, XPath );
			//***
			Report8100Table gfpFrameAlarmTable = new Report8100Table( 2, 3, false, true);

			gfpFrameAlarmTable[0][0] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Common.Alarm") );
			gfpFrameAlarmTable[0][1] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Statistics.H") ); 
			gfpFrameAlarmTable[0][2] = new Report8100TableRowItem( presentationTranslator.GetString("Protocol.Statistics.Seconds") );

			// LFD is the only receive alarm listed. The table has 2 rows, a header and this one.
			Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IAlarm lfdGfpalarm = gfpFrameStats.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EGfpAlarmTypeRx.GfpAlarmTypeRxLfd);
			//***
			gfpFrameAlarmTable[1][0] = new Report8100TableRowItem( sonetTranslator.GetString("SonetSdh.Gfp.Lfd") );
			// The history column shows an LED item built from HistoryState rather than text.
			gfpFrameAlarmTable[1][1] = new Report8100TableRowLedItem( lfdGfpalarm.HistoryState );
			gfpFrameAlarmTable[1][2] = new Report8100TableRowItem( ( lfdGfpalarm.AlarmedSeconds ).ToString() );
			// The state key "AlarmLfd" must match the member name in QueryGfpStatisticRx.
			gfpFrameAlarmTable[1].State = gfpFrameStats.GetMemberState("AlarmLfd");
			//***
			AddComponent( gfpFrameAlarmTable );

		}
	}
}
