/*
 * Builds the Others box of the alarm summary: a titled section whose table has a header row and
 * two alarm rows, SDT and log full. Each row's LED comes from the HistoryState of an alarm object
 * fetched from the alarm summary query, not from a layer. Each row's state is looked up in the
 * same query by member name.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Summary description for ReportSectionAlarmSummaryOthers.
    /// </summary>
    public class ReportSectionAlarmSummaryOthers : Report8100Section
    {
        public ReportSectionAlarmSummaryOthers( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            // The SONET translator supplies the title and the row labels; the presentation
            // translator supplies only the two header cells.
            Ralsanex.Kernos.Globalization.Translator protocolManager =TranslatorManager.GetTranslatorManager().SonetTranslator;
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            Title = protocolManager.GetString( "SonetSdh.AlarmSummary.Others" );

            // this part is to create the Others section
            Report8100Table alarmSummaryOthersTable = new Report8100Table( 3, 2, false, true );

            
            QueryAlarmSummary query = new QueryAlarmSummary( InputData, XPath );


            alarmSummaryOthersTable[0][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Common.Alarm" ) );
            alarmSummaryOthersTable[0][1] = new Report8100TableRowItem( manager.GetString( "Protocol.Statistics.H" ) );

 
            // Rows 1 and 2 each pair a label, the alarm's HistoryState as an LED, and the state of
            // the member "SdtAlarm" or "LogFullAlarm".
            alarmSummaryOthersTable[ 1 ][ 0 ] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.Sdt" ) );
            alarmSummaryOthersTable[ 1 ][ 1 ] = new Report8100TableRowLedItem( query.GetSdtAlarm().HistoryState );
            alarmSummaryOthersTable[1].State = query.GetMemberState( "SdtAlarm" );

            alarmSummaryOthersTable[2][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.LogFull" ) );
            alarmSummaryOthersTable[2][1] = new Report8100TableRowLedItem( query.GetLogFullAlarm().HistoryState );
            alarmSummaryOthersTable[2].State = query.GetMemberState( "LogFullAlarm" );


            // This is the table's sole addition before generation, so it precedes the title in the
            // output.
            AddComponent( alarmSummaryOthersTable );
        }

    }
}
