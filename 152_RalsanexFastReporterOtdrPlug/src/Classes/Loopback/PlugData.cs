/*
 * Holds the data for one loopback processing run and builds the column layout of its summary
 * table. The two dictionaries map each loopback measurement pair to its test files, and the two
 * DataTables hold error and summary rows. CreateSummaryTableStructure reads the identifier
 * captions from CommonData, so CommonData must be assigned before it is called.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using static Ralsanex.FastReporter.OtdrPlug.ServiceRepository;
using Ralsanex.FastReporter.Otdr.UserControls;
using System.Collections.Generic;
using System.Data;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    public class PlugData
    {
       
        /// <summary>
        /// Maps each loopback pair to the test files still to be processed for it.
        /// </summary>
        public Dictionary<LoopbackMeasurementPair, List<ITestFile>> FilesToProcessForLoopback
        {
            get;
            set;
        }
      
        public DataTable VirtualBidirErrorTable
        {
            get;
            set;
        }
       
        /// <summary>
        /// Maps each loopback pair to the files that appear in the summary.
        /// </summary>
        public Dictionary<LoopbackMeasurementPair, List<ITestFile>> SummaryFiles
        {
            get;
            set;
        }
       
        public DataTable SummaryTable
        {
            get;
            set;
        }

        public ProcessCommonData CommonData
        {
            get;
            set;
        }

        /// <summary>
        /// Flag kept alongside the run data; it is only stored here.
        /// </summary>
        public bool IsToleranceModified
        {
            get;
            set;
        }

        /// <summary>
        /// Replaces SummaryTable with a new empty table, discarding any rows it held. The columns
        /// come in a fixed order: file name, direction, the enabled identifiers, Status, then
        /// Summary.
        /// </summary>
        public void CreateSummaryTableStructure()
        {
            //Create an empty DataTable
            SummaryTable = new DataTable();

            //add relevant columns to it          
            var column = new DataColumn(ResourceManager.GetString("DestinationFilename"), typeof(string));
            SummaryTable.Columns.Add(column);

            column = new DataColumn(Resource.EventTable_DirectionColumn, typeof(string));
            SummaryTable.Columns.Add(column);
            DataColumn statusColumn;
            DataColumn summaryColumn;
            // An identifier column is added only when its caption is non-empty and is not the
            // localized "None", compared ignoring case. For example, captions "Cable", "", "none",
            // "Fiber" give only IDENTIFIER1 and IDENTIFIER4, and the gaps in numbering are kept.
            if (!string.IsNullOrEmpty(CommonData.AutoDocumentationData.Identifier1.Caption) && !CommonData.AutoDocumentationData.Identifier1.Caption.Equals(ResourceManager.GetString("None"), System.StringComparison.OrdinalIgnoreCase))
            {
                column = new DataColumn("IDENTIFIER1", typeof(string));
                SummaryTable.Columns.Add(column);
            }
            if (!string.IsNullOrEmpty(CommonData.AutoDocumentationData.Identifier2.Caption) && !CommonData.AutoDocumentationData.Identifier2.Caption.Equals(ResourceManager.GetString("None"), System.StringComparison.OrdinalIgnoreCase))
            {
                column = new DataColumn("IDENTIFIER2", typeof(string));
                SummaryTable.Columns.Add(column);
            }
            if (!string.IsNullOrEmpty(CommonData.AutoDocumentationData.Identifier3.Caption) && !CommonData.AutoDocumentationData.Identifier3.Caption.Equals(ResourceManager.GetString("None"), System.StringComparison.OrdinalIgnoreCase))
            {
                column = new DataColumn("IDENTIFIER3", typeof(string));
                SummaryTable.Columns.Add(column);
            }
            if (!string.IsNullOrEmpty(CommonData.AutoDocumentationData.Identifier4.Caption) && !CommonData.AutoDocumentationData.Identifier4.Caption.Equals(ResourceManager.GetString("None"), System.StringComparison.OrdinalIgnoreCase))
            {
                column = new DataColumn("IDENTIFIER4", typeof(string));
                SummaryTable.Columns.Add(column);
            }

            // The Status column is typed object so it can hold any status value, and its caption
            // is the localized summary text while its name stays "Status".
            statusColumn = new DataColumn("Status", typeof(object)) { Caption = Resource.Summary };
            SummaryTable.Columns.Add(statusColumn);
            // A separate string column, named with the localized summary text, holds the summary
            // itself.
            summaryColumn = new DataColumn(Resource.Summary, typeof(string));
            SummaryTable.Columns.Add(summaryColumn);

        }
        
    }
}
