/*
 * Builds the DS1/DS3/E1/E2/E3/E4 box of the alarm summary as a titled section holding one table.
 * The table has a header row, then six rows that each pair a layer label with an LED built from
 * that layer's alarm history. All values are read in the constructor from the input document,
 * through an alarm summary query on the section's XPath. Each data row also gets a state looked up
 * by member name.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Summary description for ReportSectionAlarmSummaryDsnPdh.
    /// </summary>
    public class ReportSectionAlarmSummaryDsnPdh : Report8100Section
    {
        public ReportSectionAlarmSummaryDsnPdh( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            // The presentation translator supplies only the two header cells; the SONET translator
            // supplies the title and every row label.
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;

            // The base constructor left the title empty. Setting Title changes the text of the
            // same title object, which the section adds as a component only when it generates
            // output.
            Title = protocolManager.GetString( "SonetSdh.AlarmSummary.DsnPdh" );

            // this part is to create the Dsn/Pdh section
            Report8100Table alarmSummaryDsnPdhTable = new Report8100Table( 7, 2, false, true );

            // InputData and XPath return what the base constructor stored from the arguments, so
            // the query reads the document passed in. A new row needs one more index below and a
            // larger first table argument, which matches the seven rows 0 to 6.
            QueryAlarmSummary query = new QueryAlarmSummary( InputData, XPath );

            // Row 0 is the header: it holds column labels only and, unlike the data rows, gets no
            // State.
            alarmSummaryDsnPdhTable[0][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Common.Alarm" ) );
            alarmSummaryDsnPdhTable[0][1] = new Report8100TableRowItem( manager.GetString( "Protocol.Statistics.H" ) );

            // Each layer is fetched by its enum value and cast to IAlarmSummaryLayer. It must be
            // non-null, since its History is read directly when the rows are filled.
            IAlarmSummaryLayer alarmSummaryDs1Layer = (IAlarmSummaryLayer)query.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerDs1);
            IAlarmSummaryLayer alarmSummaryDs3Layer = (IAlarmSummaryLayer)query.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerDs3);
            IAlarmSummaryLayer alarmSummaryE1Layer = (IAlarmSummaryLayer)query.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerE1);
            IAlarmSummaryLayer alarmSummaryE2Layer = (IAlarmSummaryLayer)query.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerE2);
            IAlarmSummaryLayer alarmSummaryE3Layer = (IAlarmSummaryLayer)query.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerE3);
            IAlarmSummaryLayer alarmSummaryE4Layer = (IAlarmSummaryLayer)query.GetAlarmSummaryLayer(EAlarmSummaryLayer.AlarmSummaryLayerE4);

            // Every data row follows the same steps: a translated label, an LED from the layer
            // history, then the row state looked up by member name.
            alarmSummaryDsnPdhTable[ 1 ][ 0 ] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.Ds1" ) );
            alarmSummaryDsnPdhTable[ 1 ][ 1 ] = new Report8100TableRowLedItem( alarmSummaryDs1Layer.History );
            alarmSummaryDsnPdhTable[1].State = query.GetMemberState( "Ds1" );

            alarmSummaryDsnPdhTable[2][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.Ds3" ) );
            alarmSummaryDsnPdhTable[2][1] = new Report8100TableRowLedItem( alarmSummaryDs3Layer.History );
            alarmSummaryDsnPdhTable[2].State = query.GetMemberState( "Ds3" );

            alarmSummaryDsnPdhTable[3][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.E1" ) );
            alarmSummaryDsnPdhTable[3][1] = new Report8100TableRowLedItem( alarmSummaryE1Layer.History );
            alarmSummaryDsnPdhTable[3].State = query.GetMemberState( "E1" );

            alarmSummaryDsnPdhTable[4][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.E2" ) );
            alarmSummaryDsnPdhTable[4][1] = new Report8100TableRowLedItem( alarmSummaryE2Layer.History );
            alarmSummaryDsnPdhTable[4].State = query.GetMemberState( "E2" );

            alarmSummaryDsnPdhTable[5][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.E3" ) );
            alarmSummaryDsnPdhTable[5][1] = new Report8100TableRowLedItem( alarmSummaryE3Layer.History );
            alarmSummaryDsnPdhTable[5].State = query.GetMemberState( "E3" );

            alarmSummaryDsnPdhTable[6][0] = new Report8100TableRowItem( protocolManager.GetString( "SonetSdh.AlarmSummary.E4" ) );
            alarmSummaryDsnPdhTable[6][1] = new Report8100TableRowLedItem( alarmSummaryE4Layer.History );
            alarmSummaryDsnPdhTable[6].State = query.GetMemberState( "E4" );


            // This is the only component added in the constructor, so it takes key 0 and is
            // generated before the title.
            AddComponent( alarmSummaryDsnPdhTable );
        }

    }
}
