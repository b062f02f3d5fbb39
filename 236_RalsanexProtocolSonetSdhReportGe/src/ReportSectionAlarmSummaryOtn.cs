/*
 * Builds an OTN box for the alarm summary, with its title passed straight to the base constructor
 * as the literal "OTN" rather than translated. Its table holds a header row and three rows, OTU,
 * ODU and OPU, each with an LED built from a fixed false value. No query reads the input document,
 * and no row gets a State.
 */
using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionAlarmSummaryOtn.
	/// </summary>
	public class ReportSectionAlarmSummaryOtn : Report8100Section
	{


        public ReportSectionAlarmSummaryOtn( XmlDocument inputData, string xPath )
            : base( inputData, xPath, "OTN" )
        {
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;		
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;
            
			// this part is to create the Otn section
            Report8100Table alarmSummaryOtnTable = new Report8100Table( 4, 2, false, true );

            alarmSummaryOtnTable[0][0] = new Report8100TableRowItem( manager.GetString( "Protocol.Common.Alarm" ) );
            alarmSummaryOtnTable[0][1] = new Report8100TableRowItem( manager.GetString( "Protocol.Statistics.H" ) );

            // The row labels are literal strings, not translation keys, so they appear unchanged
            // in every language.
            alarmSummaryOtnTable[1][0] = new Report8100TableRowItem( "OTU" ); 
            alarmSummaryOtnTable[1][1] = new Report8100TableRowLedItem( false );

            alarmSummaryOtnTable[2][0] = new Report8100TableRowItem( "ODU" ); 
            alarmSummaryOtnTable[2][1] = new Report8100TableRowLedItem( false );

            alarmSummaryOtnTable[3][0] = new Report8100TableRowItem( "OPU" ); 
            alarmSummaryOtnTable[3][1] = new Report8100TableRowLedItem( false );
            

            AddComponent( alarmSummaryOtnTable );
        }

	}
}
