/*
 * Builds the Global box of the alarm summary: a titled section whose table has a header row and
 * one row showing the global alarm's history as an LED, with that member's state.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Summary description for ReportSectionAlarmSummaryGlobal.
    /// </summary>
    public class ReportSectionAlarmSummaryGlobal : Report8100Section
    {
        public ReportSectionAlarmSummaryGlobal( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;

            Title = protocolManager.GetString( "SonetSdh.AlarmSummary.Global" );

            // this part is to create the Global section
            Report8100Table alarmSummaryGlobalTable = new Report8100Table( 2, 2, false, true );

            QueryAlarmSummary query = new QueryAlarmSummary( InputData, XPath );

            alarmSummaryGlobalTable[0][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Common.Alarm" ) );
            alarmSummaryGlobalTable[0][1] = new Report8100TableRowItem( manager.GetString( "Protocol.Statistics.H" ) );

            // The row label reuses the title's translation key, so both show the same text.
            alarmSummaryGlobalTable[1][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.Global" ) );
            // Unlike the layered boxes, this value comes from the global alarm object's
            // HistoryState rather than from an alarm summary layer.
            alarmSummaryGlobalTable[1][1] = new Report8100TableRowLedItem( query.GetGlobalAlarm().HistoryState );
            alarmSummaryGlobalTable[1].State = query.GetMemberState( "GlobalAlarm" );
            

            // This is the only component added here; the title joins after it when output is
            // generated.
            AddComponent( alarmSummaryGlobalTable );
        }

    }
}
