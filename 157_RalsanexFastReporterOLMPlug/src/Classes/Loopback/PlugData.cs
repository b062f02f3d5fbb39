/*
 * PlugData carries the state that the loopback steps share: the files to process, the summary
 * files grouped by measurement pair, the error and summary tables, and the common process data.
 * ManualLoopbackProcess creates one instance and hands it to each step. LoopbackSummary calls
 * CreateSummaryTableStructure before splitting the measurements, then binds SummaryTable to its
 * grid. CreateSummaryTableStructure reads CommonData.AutoDocumentationData, so CommonData must be
 * set before it runs, or a NullReferenceException follows.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.Loopback;
namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    /// <summary>
    /// Store variables
    /// </summary>
    public class PlugData
    {
        /// <summary>
        /// Loopback measurements for overview step
        /// </summary>
        public Dictionary<LoopbackMeasurementPair, ITestFile> FilesToProcessForLoopback { get; set; }
        
        /// <summary>
        /// Import error table generated from the file processing.
        /// </summary>
        public DataTable VirtualBidirErrorTable { get; set; }

        /// <summary>
        /// Contains the virtual bidirectional files combined in dictionary.
        /// </summary>
        public Dictionary<LoopbackMeasurementPair, List<ITestFile>> SummaryFiles { get; set; }

        /// <summary>
        /// Gets or sets the summary table.
        /// </summary>
        public DataTable SummaryTable { get; set; }

        /// <summary>
        /// Gets or sets the common data.
        /// </summary>
        /// <value>
        /// The common data.
        /// </value>
        public ProcessCommonData CommonData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [configuration file applied].
        /// </summary>
        /// <value>
        /// <c>true</c> if [configuration file applied]; otherwise, <c>false</c>.
        /// </value>
        public bool ConfigurationFileApplied { get; set; }

        /// <summary>
        /// Builds only the columns of SummaryTable, never its rows. The order is destination
        /// filename, direction, zero to five identifier columns, Status, and then summary, so any
        /// code that reads columns by index depends on this order.
        /// </summary>
        public void CreateSummaryTableStructure()
        {
            // A new table replaces the old one on every call, so entering the summary step again
            // starts with no rows. It also means the grid must be bound again to this new
            // instance, which FillSummaryGrid does.
            this.SummaryTable = new DataTable();

            // Add Destination Filename Column
            DataColumn destinationFileNameData = new DataColumn(ServiceRepository.CommonResourceManager.GetString("DestinationFilename"), typeof(string));
            this.SummaryTable.Columns.Add(destinationFileNameData);

            // The direction column takes its name from a localized resource, so its name depends
            // on the UI language.
            DataColumn directionColoumn =
                new DataColumn(FastReporter.iOLM.Properties.Resources.DirectionColoumn, typeof(string));
            this.SummaryTable.Columns.Add(directionColoumn);

            // For user-defined documentation, identifier columns appear only for identifiers that
            // have a real caption. The five checks below are independent, so gaps are possible.
            if (this.CommonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.UserDefined) // If automatic renaming is applied.
            {
                // A caption counts as absent when it is empty or equals the localized "None"
                // string, ignoring case. For example, captions "Cable", "NONE" and "" give only
                // IDENTIFIER1 from these three.
                if (!string.IsNullOrEmpty(this.CommonData.AutoDocumentationData.Identifier1.Caption) &&
                    !this.CommonData.AutoDocumentationData.Identifier1.Caption.Equals(
                        ServiceRepository.CommonResourceManager.GetString("None"),
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    // The column name is the fixed text IDENTIFIERn, not the caption, so readers
                    // of the table find identifiers by that name.
                    DataColumn docIdentifier1 = new DataColumn("IDENTIFIER1", typeof(string));
                    this.SummaryTable.Columns.Add(docIdentifier1);
                }

                if (!string.IsNullOrEmpty(this.CommonData.AutoDocumentationData.Identifier2.Caption) &&
                    !this.CommonData.AutoDocumentationData.Identifier2.Caption.Equals(
                        ServiceRepository.CommonResourceManager.GetString("None"),
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    DataColumn docIdentifier2 = new DataColumn("IDENTIFIER2", typeof(string));
                    this.SummaryTable.Columns.Add(docIdentifier2);
                }

                if (!string.IsNullOrEmpty(this.CommonData.AutoDocumentationData.Identifier3.Caption) &&
                    !this.CommonData.AutoDocumentationData.Identifier3.Caption.Equals(
                        ServiceRepository.CommonResourceManager.GetString("None"),
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    DataColumn docIdentifier3 = new DataColumn("IDENTIFIER3", typeof(string));
                    this.SummaryTable.Columns.Add(docIdentifier3);
                }

                if (!string.IsNullOrEmpty(this.CommonData.AutoDocumentationData.Identifier4.Caption) &&
                    !this.CommonData.AutoDocumentationData.Identifier4.Caption.Equals(
                        ServiceRepository.CommonResourceManager.GetString("None"),
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    DataColumn docIdentifier4 = new DataColumn("IDENTIFIER4", typeof(string));
                    this.SummaryTable.Columns.Add(docIdentifier4);
                }

                if (!string.IsNullOrEmpty(this.CommonData.AutoDocumentationData.Identifier5.Caption) &&
                    !this.CommonData.AutoDocumentationData.Identifier5.Caption.Equals(
                        ServiceRepository.CommonResourceManager.GetString("None"),
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    DataColumn docIdentifier5 = new DataColumn("IDENTIFIER5", typeof(string));
                    this.SummaryTable.Columns.Add(docIdentifier5);
                }
            }
            else
            { 
                // Any documentation type other than user-defined gets all five identifier columns,
                // whatever their captions are.
                DataColumn docIdentifier1 = new DataColumn("IDENTIFIER1", typeof(string));
                this.SummaryTable.Columns.Add(docIdentifier1);
                DataColumn docIdentifier2 = new DataColumn("IDENTIFIER2", typeof(string));
                this.SummaryTable.Columns.Add(docIdentifier2);
                DataColumn docIdentifier3 = new DataColumn("IDENTIFIER3", typeof(string));
                this.SummaryTable.Columns.Add(docIdentifier3);
                DataColumn docIdentifier4 = new DataColumn("IDENTIFIER4", typeof(string));
                this.SummaryTable.Columns.Add(docIdentifier4);
                DataColumn docIdentifier5 = new DataColumn("IDENTIFIER5", typeof(string));
                this.SummaryTable.Columns.Add(docIdentifier5);
            }

            // The column is named "Status", the same name FillSummaryGrid passes to
            // CreateStatusDataMap, so renaming it breaks that mapping. It is typed object rather
            // than string, and its caption is the Summary resource text.
            DataColumn statusColumn = new DataColumn("Status", typeof(object)) { Caption = FastReporter.iOLM.Properties.Resources.Summary };
            this.SummaryTable.Columns.Add(statusColumn);

            // Add Summary Column
            DataColumn summary = new DataColumn(FastReporter.iOLM.Properties.Resources.Summary, typeof(string));
            // The last column is a string column named with the Summary resource, the same text
            // that serves as the Status column's caption.
            this.SummaryTable.Columns.Add(summary);
        }
    }
}
