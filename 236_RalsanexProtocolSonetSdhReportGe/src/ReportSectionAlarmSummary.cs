using System.Xml;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Report8100 specialized in Alarm Summary sections.
    /// <br></br>
    /// This section concern the "Alarms" box in the "Alarm Summary".
    /// <br></br> 
    /// This section contains the following boxes : 
    /// <br></br> 
    /// - Global, Physical, SONET / SDH, Next Generation, DSn / PDH, Pattern and Others.
    /// <br></br> 
    /// It is followed by the test logger section.
    /// <br></br> 
    /// </summary>
    public class ReportSectionAlarmSummary : Report8100Section
    {
        /// <summary>
        /// Create the ReportSectionAlarmSummary with a given title.
        /// </summary>
        /// <param name="inputData">Wrote to the information on the report </param>
        /// <param name="xPath">Section's queries "xPath"</param>
        public ReportSectionAlarmSummary( XmlDocument inputData, string xPath )
            : base( inputData, xPath )
        {
            // Section titles come from the presentation translator; the box titles below come from
            // the SONET translator.
            Ralsanex.Kernos.Globalization.Translator manager = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Ralsanex.Kernos.Globalization.Translator protocolManager = TranslatorManager.GetTranslatorManager().SonetTranslator;
            Title = manager.GetString( "Protocol.Title.AlarmSummary" );
           
            // The seven boxes go into one container in this order, which is their order in the
            // report.
            Report8100SectionContainer alarmSummaryAlarmContainer = new Report8100SectionContainer( protocolManager.GetString( "SonetSdh.Report.SectionTitle.Alarms" ) );

            ReportSectionAlarmSummaryGlobal alarmSummaryGlobal = new ReportSectionAlarmSummaryGlobal( inputData, XPath );
            ReportSectionAlarmSummaryPhysical alarmSummaryPhysical = new ReportSectionAlarmSummaryPhysical( inputData, XPath );
            ReportSectionAlarmSummarySonetSdh alarmSummarySonetSdh = new ReportSectionAlarmSummarySonetSdh( inputData, XPath );
            ReportSectionAlarmSummaryNextGeneration alarmSummaryNextGeneration = new ReportSectionAlarmSummaryNextGeneration( inputData, XPath );
            ReportSectionAlarmSummaryDsnPdh alarmSummaryDsnPdh = new ReportSectionAlarmSummaryDsnPdh( inputData, XPath );
            ReportSectionAlarmSummaryPattern alarmSummaryPattern = new ReportSectionAlarmSummaryPattern( inputData, XPath );
            ReportSectionAlarmSummaryOthers alarmSummaryOthers = new ReportSectionAlarmSummaryOthers( inputData, XPath );

            alarmSummaryAlarmContainer.AddReportSection( alarmSummaryGlobal );
            alarmSummaryAlarmContainer.AddReportSection( alarmSummaryPhysical );
            alarmSummaryAlarmContainer.AddReportSection( alarmSummarySonetSdh );
            alarmSummaryAlarmContainer.AddReportSection( alarmSummaryNextGeneration );
            alarmSummaryAlarmContainer.AddReportSection( alarmSummaryDsnPdh );
            alarmSummaryAlarmContainer.AddReportSection( alarmSummaryPattern );
            alarmSummaryAlarmContainer.AddReportSection( alarmSummaryOthers );

            // The test logger is added after the alarms container, so it follows it in the output.
            ReportSectionTestLogger testLogger = new ReportSectionTestLogger( inputData, XPath );
            

            // This composite's children are the container and the logger, in that order; the
            // section title is appended after both at generation time.
            AddComponent( alarmSummaryAlarmContainer );
            AddComponent( testLogger );
            
        }
    }
}
