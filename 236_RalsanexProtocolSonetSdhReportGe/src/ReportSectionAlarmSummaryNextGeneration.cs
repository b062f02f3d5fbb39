/*
 * Builds the Next Generation box of the alarm summary as a titled section with one table: a header
 * row, then rows for GFP, VCAT and link loss. Each data row shows an LED from the matching alarm
 * summary layer's history and carries a state looked up by member name. All of it is read from the
 * input document on the section's XPath during construction.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Summary description for ReportSectionAlarmSummaryNextGeneration.
    /// </summary>
    public class ReportSectionAlarmSummaryNextGeneration : Report8100Section
    {
        public ReportSectionAlarmSummaryNextGeneration( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;

            Title = protocolManager.GetString( "SonetSdh.AlarmSummary.NextGeneration" );


            // this part is to create the NextGeneration section
            Report8100Table alarmSummaryNextGenerationTable = new Report8100Table( 4, 2, false, true );

            
            // InputData and XPath are the values the base constructor stored from the arguments,
            // so the query reads the document passed in.
            QueryAlarmSummary query = new QueryAlarmSummary( InputData, XPath );


            alarmSummaryNextGenerationTable[0][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Common.Alarm" ) );
            alarmSummaryNextGenerationTable[0][1] = new Report8100TableRowItem( manager.GetString( "Protocol.Statistics.H" ) );

            
            // Each layer is cast to IAlarmSummaryLayer and must be non-null, because its History
            // is read directly when its row is filled.
            IAlarmSummaryLayer gfpLayerHistory = ( IAlarmSummaryLayer ) query.GetAlarmSummaryLayer ( EAlarmSummaryLayer.AlarmSummaryLayerGfp ) ;
            IAlarmSummaryLayer vcatHistory = ( IAlarmSummaryLayer ) query.GetAlarmSummaryLayer ( EAlarmSummaryLayer.AlarmSummaryLayerVcat) ;
            IAlarmSummaryLayer lcasClientLinkLossHistory = ( IAlarmSummaryLayer ) query.GetAlarmSummaryLayer ( EAlarmSummaryLayer.AlarmSummaryLayerLinkLoss ); 


            alarmSummaryNextGenerationTable[ 1 ][ 0 ] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.NodeName.TestTreeNodeTypeGfp" ) );
            alarmSummaryNextGenerationTable[ 1 ][ 1 ] = new Report8100TableRowLedItem( gfpLayerHistory.History );
            alarmSummaryNextGenerationTable[ 1 ].State = query.GetMemberState( "Gfp" );

            alarmSummaryNextGenerationTable[2][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.VCAT" ) );
            alarmSummaryNextGenerationTable[2][1] = new Report8100TableRowLedItem( vcatHistory.History );
            alarmSummaryNextGenerationTable[2].State = query.GetMemberState( "Vcat" );

            // The link loss row takes its label from the GFP client alarm key and its LED from the
            // LinkLoss layer held in lcasClientLinkLossHistory.
            alarmSummaryNextGenerationTable[3][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.Alarms.Gfp.Client.AlarmTypeGfpLinkLoss" ));
            alarmSummaryNextGenerationTable[3][1] = new Report8100TableRowLedItem( lcasClientLinkLossHistory.History );
            alarmSummaryNextGenerationTable[3].State = query.GetMemberState( "LinkLoss" );
           
            // The title is not added here; the section adds it after this table when it generates
            // output.
            AddComponent( alarmSummaryNextGenerationTable );
        }

    }
}
