/*
 * Builds the Physical box of the alarm summary: a titled section whose table has a header row and
 * rows for LOS, frequency, LOC and physical errors. It reads the input document through two
 * queries on the same XPath. The alarm summary query supplies the layer histories and states for
 * LOS, frequency and errors. The test statistics query supplies the LOC alarm and its state.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionAlarmSummaryPhysical.
	/// </summary>
    public class ReportSectionAlarmSummaryPhysical : Report8100Section
    {
        public ReportSectionAlarmSummaryPhysical( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;

            Title = protocolManager.GetString( "SonetSdh.AlarmSummary.Physical" );

            // this part is to create the physical section
            Report8100Table alarmSummaryPhysicalTable = new Report8100Table( 5, 2, false, true );
			
            // Both queries are built on the document and path the base constructor stored, so they
            // read the same part of the input.
            QueryTestStatistic queryTestStatistic = new QueryTestStatistic( InputData, XPath );
            QueryAlarmSummary queryAlarmSummary = new QueryAlarmSummary( InputData, XPath );


            alarmSummaryPhysicalTable[0][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Common.Alarm" ) );
            alarmSummaryPhysicalTable[0][1] = new Report8100TableRowItem( manager.GetString( "Protocol.Statistics.H" ) );

            // The three layers are cast to IAlarmSummaryLayer and must be non-null, because their
            // History is read directly. The physical errors layer is fetched here but used only
            // for the last row.
            IAlarmSummaryLayer losLayerHistory = ( IAlarmSummaryLayer ) queryAlarmSummary.GetAlarmSummaryLayer ( EAlarmSummaryLayer.AlarmSummaryLayerPhysLOS ) ;
            IAlarmSummaryLayer frequencyLayerHistory = ( IAlarmSummaryLayer ) queryAlarmSummary.GetAlarmSummaryLayer ( EAlarmSummaryLayer.AlarmSummaryLayerPhysFreq ) ;
            IAlarmSummaryLayer physicalErrorsHistory = ( IAlarmSummaryLayer )queryAlarmSummary.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerPhysicalErrors);

            alarmSummaryPhysicalTable[ 1 ][ 0 ] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.Alarms.ClockSync.Los" ) );
            alarmSummaryPhysicalTable[ 1 ][ 1 ] = new Report8100TableRowLedItem( losLayerHistory.History );
            alarmSummaryPhysicalTable[1].State = queryAlarmSummary.GetMemberState( "PhysicalLos" );

            alarmSummaryPhysicalTable[2][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.Alarms.ClockSync.Frequency" ) );
            alarmSummaryPhysicalTable[2][1] = new Report8100TableRowLedItem( frequencyLayerHistory.History );
            alarmSummaryPhysicalTable[2].State = queryAlarmSummary.GetMemberState( "Frequency" );

            // LOC is the one row not taken from an alarm summary layer: its LED uses the test
            // alarm's HistoryState.
            IAlarm locAlarm = queryTestStatistic.GetAlarm( ETestAlarms.TestAlarmLoc );

            alarmSummaryPhysicalTable[ 3 ][ 0 ] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.Alarms.ClockSync.Loc" ) );
            alarmSummaryPhysicalTable[ 3 ][ 1 ] = new Report8100TableRowLedItem( locAlarm.HistoryState );
            // The state comes from the test statistics query, the same source as the LED value,
            // under the member name "AlarmLoc".
            alarmSummaryPhysicalTable[3].State = queryTestStatistic.GetMemberState( "AlarmLoc" );
            
            alarmSummaryPhysicalTable[4][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.Errors" ) );
            alarmSummaryPhysicalTable[4][1] = new Report8100TableRowLedItem( physicalErrorsHistory.History );
            alarmSummaryPhysicalTable[4].State = queryAlarmSummary.GetMemberState( "PhysicalErrors" );

            AddComponent( alarmSummaryPhysicalTable );
        }

    }
}
