/*
 * Builds the Pattern box of the alarm summary: a titled section with a header row and two rows,
 * bit error and LSS. Both rows take their LED from an alarm summary layer's history and their
 * state from the query by member name. Everything is read from the input document on the section's
 * XPath while the object is built.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Summary description for ReportSectionAlarmSummaryPattern.
    /// </summary>
    public class ReportSectionAlarmSummaryPattern : Report8100Section
    {
        public ReportSectionAlarmSummaryPattern( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;

            // Here the SONET translator is used only for the title; the row labels come from the
            // presentation translator's pattern keys.
            Title = protocolManager.GetString( "SonetSdh.AlarmSummary.Pattern" );

            // this part is to create the Pattern section
            Report8100Table alarmSummaryPatternTable = new Report8100Table( 3, 2, false, true );

            QueryAlarmSummary query = new QueryAlarmSummary( InputData, XPath );

            alarmSummaryPatternTable[0][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Common.Alarm" ) );
            alarmSummaryPatternTable[0][1] = new Report8100TableRowItem( manager.GetString( "Protocol.Statistics.H" ) );

            // The BER and LSS layers are cast to IAlarmSummaryLayer and must be non-null, since
            // their History is read directly below.
            IAlarmSummaryLayer alarmSummaryPatternBerLayer = ( IAlarmSummaryLayer ) query.GetAlarmSummaryLayer( EAlarmSummaryLayer.AlarmSummaryLayerPatternBer );
            IAlarmSummaryLayer alarmSummaryPatternLssLayer = ( IAlarmSummaryLayer ) query.GetAlarmSummaryLayer( EAlarmSummaryLayer.AlarmSummaryLayerPatternLSS );

            alarmSummaryPatternTable[1][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Pattern.Error.PatternErrorTypeBitError" ) );
            alarmSummaryPatternTable[1][1] = new Report8100TableRowLedItem( alarmSummaryPatternBerLayer.History );
            alarmSummaryPatternTable[1].State = query.GetMemberState( "PatternBer" );

            alarmSummaryPatternTable[2][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Pattern.Alarm.PatternAlarmTypeLss" ) );
            alarmSummaryPatternTable[2][1] = new Report8100TableRowLedItem( alarmSummaryPatternLssLayer.History );
            alarmSummaryPatternTable[2].State = query.GetMemberState( "PatternLss" );
            
            // The table is the only component added here; the title follows it at generation time.
            AddComponent( alarmSummaryPatternTable );
        }
    }
}
