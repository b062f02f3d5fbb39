/*
 * Reads a report template workbook, works out from the tags in its TagInfo table which data tables
 * and columns the template needs, and hands the filled data sets to a report-specific filler. One
 * shared instance keeps the loaded workbook in a field: IsValidWorkbook loads it; GetTemplateName,
 * IsNonStandardReport and GetDataSet read it; Export fills it and then drops the reference;
 * GenerateXlsx saves it and reloads the result. The constructor builds fixed lookup tables: how
 * each table treats wavelengths, which columns are added as hidden columns, and which value
 * columns get a pass/fail status column. GetDataSet combines these lookups with the parsed tags to
 * build one empty, typed DataSet per target sheet or sheet group.
 */
using Aspose.Cells;
using Ralsanex.FastReporter.AsposeReports.Classes;
using Ralsanex.FastReporter.AsposeReports.FiberCharacterizationExcelReport;
using Ralsanex.FastReporter.AsposeReports.FTTH;
using Ralsanex.FastReporter.AsposeReports.GoogleSpecialFiberCharacterizationExcelReport;
using Ralsanex.FastReporter.AsposeReports.OTDR;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Ralsanex.FastReporter.AsposeReports.Classes.Core;
using Cell = Aspose.Cells.Cell;
using Range = Aspose.Cells.Range;
using System.IO;
using Workbook = Aspose.Cells.Workbook;
using Worksheet = Aspose.Cells.Worksheet;
using Aspose.Cells.Tables;

namespace Ralsanex.FastReporter.AsposeReports
{
    /// <summary>
    /// The constructor is private and the only instance is the static Instance returned by
    /// GetInstance and GetLocalInstance. All callers therefore share excelWorkBook, the settings
    /// properties and the lookup tables. A workbook loaded for one report replaces whatever was
    /// loaded before.
    /// </summary>
    public sealed class ExportExcelReports : IExcelServices
    {
        /// <summary>
        /// The excel work book
        /// </summary>
        Workbook excelWorkBook;

        /// <summary>
        /// The tables and their field types
        /// </summary>
        internal readonly Dictionary<string, Dictionary<string, Type>> TableAndFields;

        /// <summary>
        /// The wavelength dependent tables
        /// </summary>
        internal readonly HashSet<string> WavelengthDependentTables = new HashSet<string>();

        /// <summary>
        /// The measurement independent tables
        /// </summary>
        internal readonly HashSet<string> MeasurementIndependentTables = new HashSet<string>();

        /// <summary>
        /// The zone criteria tables
        /// </summary>
        internal readonly HashSet<string> ZoneCriteriaTables = new HashSet<string>();

        /// <summary>
        /// The wavelength independent tables
        /// </summary>
        private readonly HashSet<string> wavelengthIndependentTables = new HashSet<string>();

        /// <summary>
        /// The tables and their hidden fields
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> tablesAndHiddenFieldsList = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// The wavelength dependent tables with single row
        /// </summary>
        internal readonly HashSet<string> WavelengthDependentTablesWithSingleRow = new HashSet<string>();

        /// <summary>
        /// The wavelength dependent tables with multiple rows and their key columns
        /// </summary>
        internal readonly Dictionary<string, string> WavelengthDependentTablesWithMultipleRow = new Dictionary<string, string>();

        /// <summary>
        /// The tables and their status columns
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> statusColumnsList = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportExcelReports"/> class.
        /// </summary>
        private ExportExcelReports()
        {
            // The license comes from a resource embedded in this assembly and is set before any
            // workbook is opened. The using block disposes the resource stream once SetLicense has
            // read it.
            Aspose.Cells.License asposeLicense = new Aspose.Cells.License();
            using (Stream licStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.FastReporter.AsposeReports.Properties.Aspose.Cells.lic"))
            {
                asposeLicense.SetLicense(licStream);
            }

            // TableAndFields maps each known table name to its column names and their CLR types.
            // AddHiddenColumns and GetDataSet index it without a ContainsKey check, so a table
            // name missing here makes those calls throw KeyNotFoundException.
            var dataTableDetails = new DataTableDetails();
            TableAndFields = dataTableDetails.GetTableAndFields();

            #region WavelengthIndependentTables
            // Each Add here puts a table name into one classification set. The sets are separate
            // HashSets, so one name can belong to several of them, as the measurement-independent
            // and zone criteria regions below show.
            wavelengthIndependentTables.Add(ReportConstants.Tables.GENERAL_SETTINGS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.IDENTIFICATION);
            wavelengthIndependentTables.Add(ReportConstants.Tables.PROJECT_SETTINGS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.CD_SUMMARY);
            wavelengthIndependentTables.Add(ReportConstants.Tables.CD_SUMMARY_LAMBDA_ZERO_SLOPES);
            wavelengthIndependentTables.Add(ReportConstants.Tables.CD_TABLE);
            wavelengthIndependentTables.Add(ReportConstants.Tables.CD_THRESHOLDS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.CUSTOM_IDENTIFIERS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.FIP_SUMMARY);
            wavelengthIndependentTables.Add(ReportConstants.Tables.FIP_TABLE);
            wavelengthIndependentTables.Add(ReportConstants.Tables.FIP_THRESHOLDS);
            // Not every entry in this region goes to the independent set. MATCHED_FILES_DETAILS,
            // OTDR_SUMMARY, OTDR_EVENTS_SUMMARY and OTDR_DWDM go to the single-row
            // wavelength-dependent set instead.
            WavelengthDependentTablesWithSingleRow.Add(ReportConstants.Tables.MATCHED_FILES_DETAILS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OLTS_SUMMARY);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OLTS_THRESHOLDS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OLTS_GRAPH);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OLTS_LINK_DEFINITION);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OLTS_THRESHOLDSSTATUS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OLTS_SETTINGS);
            // OLTS_TABLE, OTDR_EVENTTABLE and OTDR_EVENTS_STATISTICS go to the general
            // wavelength-dependent set, which is kept apart from the single-row set.
            WavelengthDependentTables.Add(ReportConstants.Tables.OLTS_TABLE);
            WavelengthDependentTablesWithSingleRow.Add(ReportConstants.Tables.OTDR_SUMMARY);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_EVENT_MATCHING_TOLERANCES);
            WavelengthDependentTables.Add(ReportConstants.Tables.OTDR_EVENTTABLE);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_EVENTTABLE_CALCULATED_COLUMNS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_MACROBEND_DETAILS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_MACROBEND_TOLERANCES);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_PRECISION_DETAILS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_SETTINGS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_SPAN_DETAILS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_THRESHOLDS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDRBIDIR_THRESHOLDS);
            WavelengthDependentTables.Add(ReportConstants.Tables.OTDR_EVENTS_STATISTICS);
            WavelengthDependentTablesWithSingleRow.Add(ReportConstants.Tables.OTDR_EVENTS_SUMMARY);
            WavelengthDependentTablesWithSingleRow.Add(ReportConstants.Tables.OTDR_DWDM);
            wavelengthIndependentTables.Add(ReportConstants.Tables.OTDR_MARKERS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.PMD_STATISTICS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.PMD_SUMMARY);
            wavelengthIndependentTables.Add(ReportConstants.Tables.PMD_THRESHOLDS);
            wavelengthIndependentTables.Add(ReportConstants.Tables.POWER_METER_SUMMARY);
            wavelengthIndependentTables.Add(ReportConstants.Tables.POWER_METER_TABLE);
            wavelengthIndependentTables.Add(ReportConstants.Tables.POWER_METER_THRESHOLDS);
            #endregion WavelengthIndependentTables

            #region MeasurementIndependentTables
            // OTDR_MACROBEND_TOLERANCES and OTDRBIDIR_THRESHOLDS are also in the
            // wavelength-independent set. Membership here is an extra classification, not a
            // replacement for that one.
            MeasurementIndependentTables.Add(ReportConstants.Tables.OTDR_MACROBEND_TOLERANCES);
            MeasurementIndependentTables.Add(ReportConstants.Tables.OTDRBIDIR_THRESHOLDS);
            MeasurementIndependentTables.Add(ReportConstants.Tables.OTDR_MACROBEND);
            #endregion MeasurementIndependentTables



            // The OLM tables and DYNAMIC_ELEMENT_THRESHOLDS are split between the general and the
            // single-row wavelength-dependent sets. HashSet.Add ignores a name that is already
            // present, so a repeated name here would not throw, unlike the dictionary Add calls
            // further down.
            WavelengthDependentTables.Add(ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS);
            WavelengthDependentTablesWithSingleRow.Add(ReportConstants.Tables.OLM_LINK_DETAILS);
            WavelengthDependentTablesWithSingleRow.Add(ReportConstants.Tables.OLM_ELEMENTS_SUMMARY);
            WavelengthDependentTables.Add(ReportConstants.Tables.OLM_THRESHOLDS);
            WavelengthDependentTables.Add(ReportConstants.Tables.OLM_SPLITTER_THRESHOLDS);
            WavelengthDependentTables.Add(ReportConstants.Tables.OLM_CUSTOM_THRESHOLDS);
            WavelengthDependentTablesWithSingleRow.Add(ReportConstants.Tables.OLM_DWDM);
            WavelengthDependentTables.Add(ReportConstants.Tables.DYNAMIC_ELEMENT_THRESHOLDS);

            #region ZoneCriteriaTables
            // FIP_TABLE and FIP_THRESHOLDS already sit in the wavelength-independent set. The zone
            // criteria set is a separate marker on top of that.
            ZoneCriteriaTables.Add(ReportConstants.Tables.FIP_TABLE);
            ZoneCriteriaTables.Add(ReportConstants.Tables.FIP_THRESHOLDS);
            ZoneCriteriaTables.Add(ReportConstants.Tables.FIP_FIBER_SUMMARY);
            #endregion ZoneCriteriaTables

            #region WavelengthDependentTablesWithMultipleRow

            // The value is a Table.Column key naming the column that identifies the rows.
            // Dictionary.Add throws ArgumentException for a table that is already present, so each
            // table may appear here only once.
            WavelengthDependentTablesWithMultipleRow.Add(ReportConstants.Tables.OTDR_EVENTTABLE, "OTDREventTable.EventID");
            #endregion WavelengthDependentTablesWithMultipleRow

            // This must run before the TablesWithWavelength loop below. Each helper uses
            // Dictionary.Add, which throws on a key that is already present, while the loop checks
            // ContainsKey and merges into existing sets. Reversing the two steps would throw for
            // any table the loop had already registered.
            FillHiddenFieldList();

            #region StatusColumnsListForOTDREventTable
            // Maps a value column to the pass/fail status column that AddStatusColumns creates
            // next to it. For example, an OTDREventTable that has EventLoss but no
            // EventLossPassFailStatus gets a string column of that name.
            var otdrEventTableStatusColumnsList = new Dictionary<string, string>
             {
                 {"EventLoss", "EventLossPassFailStatus"},
                 {"EventLossAtoB", "EventLossAtoBPassFailStatus"},
                 {"EventLossBtoA", "EventLossBtoAPassFailStatus"},
                 {"Reflectance", "ReflectancePassFailStatus"},
                 {"ReflectanceAtoB", "ReflectanceAtoBPassFailStatus"},
                 {"ReflectanceBtoA", "ReflectanceBtoAPassFailStatus"},
                 {"Attenuation", "AttenuationPassFailStatus"},
                 {"AttenuationAtoB", "AttenuationAtoBPassFailStatus"},
                 {"AttenuationBtoA", "AttenuationBtoAPassFailStatus"}
             };
            // The key is the literal table name "OTDREventTable", which AddStatusColumns passes to
            // ds.Tables.Contains and to the table indexer.
            statusColumnsList.Add("OTDREventTable", otdrEventTableStatusColumnsList);
            #endregion StatusColumnsListForOTDREventTable

            #region statusColumnsListForOTDRSummaryTable
            // The same pattern for the summary table, where only the three span-loss columns get a
            // status column.
            var otdrSummaryTableStatusColumnsList = new Dictionary<string, string>
            {
                {"SpanLoss", "SpanLossPassFailStatus"},
                {"SpanLossAtoB", "SpanLossAtoBPassFailStatus"},
                {"SpanLossBtoA", "SpanLossBtoAPassFailStatus"}
            };
            // Dictionary.Add here also throws if "OTDRSummary" were already a key, so each table
            // appears once in statusColumnsList.
            statusColumnsList.Add("OTDRSummary", otdrSummaryTableStatusColumnsList);
            #endregion statusColumnsListForOTDRSummaryTable

            #region AddTablesWithWavelength
            // Adds the wavelength column as a hidden column to every table in
            // TablesWithWavelength. A table that no helper registered gets a new empty set first.
            // Because the values are HashSets, a table such as OTDR_EVENTTABLE that already hides
            // the wavelength column keeps a single entry.
            foreach (string tableName in ReportConstants.TablesWithWavelength)
            {
                if (!tablesAndHiddenFieldsList.ContainsKey(tableName))
                {
                    tablesAndHiddenFieldsList.Add(tableName, new HashSet<string>());
                }
                tablesAndHiddenFieldsList[tableName].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
            }
            #endregion AddTablesWithWavelength
        }

        /// <summary>
        /// Fills the hidden field list.
        /// </summary>
        private void FillHiddenFieldList()
        {
            // Each helper registers its own table keys with Dictionary.Add, so no two helpers may
            // register the same table. Apart from that, the order of these calls does not change
            // the result.
            AddHiddenColumnsForOtdrEventTable();

            AddHiddenColumnsForMatchFileDetails();

            AddHiddenColumnsForCustomIdentifiers();

            AddHiddenColumnsForIdentification();

            AddHiddenColumnsForOtdrThresholds();

            AddHiddenColumnsForOtdrBidirThresholds();

            AddHiddenColumnsForFipSummary();

            AddHiddenColumnsForOlmElementsTable();

            AddHiddenColumnsForOtdrElementsTable();

            AddHiddenColumnsForDynamicElementThresholds();

            AddHiddenColumnsForOlmLinkDetails();

            AddHiddenColumnsForOlmElementsSummary();

            AddHiddenColumnsForCDTable();

            AddHiddenColumnsForOtdrEventsSummaryTable();

            AddHiddenColumnsForOtdrSummaryTable();

            AddHiddenColumnsForOtdrGraphh();

            AddHiddenColumnsForOfmElementsTable();

            AddHiddenColumnsForFip();


        }

        /// <summary>
        /// Adds the hidden columns for fip summary.
        /// </summary>
        private void AddHiddenColumnsForFipSummary()
        {
            // The key is the literal name "FIPSummary". AddHiddenColumns adds the measurement
            // pass/fail status column to a FIPSummary table whenever a data set contains one.
            tablesAndHiddenFieldsList.Add("FIPSummary", new HashSet<string>());
            tablesAndHiddenFieldsList["FIPSummary"].Add("MeasurementPassFailStatus");
        }
        /// <summary>
        /// Adds the hidden columns for otdr bidir thresholds.
        /// </summary>
        private void AddHiddenColumnsForOtdrBidirThresholds()
        {
            // Both the wavelength and the direction columns are added to OTDRBIDIR_THRESHOLDS,
            // even when no template tag mentions them.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OTDRBIDIR_THRESHOLDS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDRBIDIR_THRESHOLDS].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDRBIDIR_THRESHOLDS].Add(ReportConstants.Identification.DIRECTION);
        }

        /// <summary>
        /// Adds the hidden columns for otdr thresholds.
        /// </summary>
        private void AddHiddenColumnsForOtdrThresholds()
        {
            // These are the same two columns as for the bidirectional thresholds table. If
            // OTDR_THRESHOLDS is also in TablesWithWavelength, the later loop finds the wavelength
            // entry already present and keeps one copy.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OTDR_THRESHOLDS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_THRESHOLDS].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_THRESHOLDS].Add(ReportConstants.Identification.DIRECTION);
        }

        /// <summary>
        /// Adds the hidden columns for identification.
        /// </summary>
        private void AddHiddenColumnsForIdentification()
        {
            // IDENTIFICATION hides only the measurement type column here. GetDataSet may also add
            // MeasurementPassFailStatus to this table when the template asks for a GlobalStatus
            // table.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.IDENTIFICATION, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.IDENTIFICATION].Add(ReportConstants.CustomIdentifiers.MEASUREMENT_TYPE);
        }

        /// <summary>
        /// Adds the hidden columns for custom identifiers.
        /// </summary>
        private void AddHiddenColumnsForCustomIdentifiers()
        {
            // Custom identifiers get the same single hidden measurement type column as
            // IDENTIFICATION.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.CUSTOM_IDENTIFIERS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.CUSTOM_IDENTIFIERS].Add(ReportConstants.CustomIdentifiers.MEASUREMENT_TYPE);
        }

        /// <summary>
        /// Adds the hidden columns for match file details.
        /// </summary>
        private void AddHiddenColumnsForMatchFileDetails()
        {
            // GetDataSet adds MATCHED_FILES_DETAILS to every data set it builds. As a result,
            // these nine hidden columns reach every such data set, whether or not a tag names
            // them.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.MATCHED_FILES_DETAILS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.CDSummary.UNIQUE_ID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.MatchedFilesDetails.MATCH_ID);
            // "MeasurementID" is a literal among constants. If TableAndFields lists no type for
            // it, AddHiddenColumns creates it as an untyped column, which DataColumn treats as a
            // string.
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add("MeasurementID");
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.MatchedFilesDetails.MEASUREMENT_ORDER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.MatchedFilesDetails.IDENTIFIER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.MatchedFilesDetails.FULL_FILE_NAME);
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.CustomIdentifiers.MEASUREMENT_TYPE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.MATCHED_FILES_DETAILS].Add(ReportConstants.Identification.DIRECTION);
        }

        /// <summary>
        /// Adds the hidden columns for otdr event table.
        /// </summary>
        private void AddHiddenColumnsForOtdrEventTable()
        {
            // OTDR_EVENTTABLE has the longest list here, with twelve entries: event and section
            // identifiers, reflective flags, hidden numbering, trace kind, direction, measurement
            // type and span status. The literal "MainOrReferenceTrace" gets a type only if
            // TableAndFields lists one.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OTDR_EVENTTABLE, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OtdrEventTable.ISEVENT);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OtdrEventTable.EVENT_ID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OtdrEventTable.SECTION_ID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OtdrEventTable.ISEVENT_REFLECTIVE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OtdrEventTable.HIDDEN_EVENT_NUMBER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OtdrEventTable.EVENTSECTIONID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OtdrEventTable.HIDDEN_SECTION_NUMBER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add("MainOrReferenceTrace");
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.Identification.DIRECTION);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.CustomIdentifiers.MEASUREMENT_TYPE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTTABLE].Add(ReportConstants.OfmElementsTable.SPAN_STATUS);
        }

        /// <summary>
        /// Adds the hidden columns for dynamic element thresholds.
        /// </summary>
        private void AddHiddenColumnsForDynamicElementThresholds()
        {
            // Dynamic element thresholds hide only their threshold name column.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.DYNAMIC_ELEMENT_THRESHOLDS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.DYNAMIC_ELEMENT_THRESHOLDS].Add(ReportConstants.DynamicElementThresholds.HIDDEN_THRESHOLD_NAME);
        }

        /// <summary>
        /// Adds the hidden columns for olm link details.
        /// </summary>
        private void AddHiddenColumnsForOlmLinkDetails()
        {
            // OLM link details hide only the wavelength column.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OLM_LINK_DETAILS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_LINK_DETAILS].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
        }

        /// <summary>
        /// Adds the hidden columns for cd table.
        /// </summary>
        private void AddHiddenColumnsForCDTable()
        {
            // The CD table hides only the wavelength column.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.CD_TABLE, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.CD_TABLE].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
        }

        /// <summary>
        /// Adds the hidden columns for otdr events summary table.
        /// </summary>
        private void AddHiddenColumnsForOtdrEventsSummaryTable()
        {
            // The OTDR events summary hides only the wavelength column.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OTDR_EVENTS_SUMMARY, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_EVENTS_SUMMARY].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
        }

        /// <summary>
        /// Adds the hidden columns for otdr summary table.
        /// </summary>
        private void AddHiddenColumnsForOtdrSummaryTable()
        {
            // OTDR_SUMMARY hides type and direction but not the wavelength. A wavelength column
            // reaches it only through the TablesWithWavelength loop, if the table is listed there.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OTDR_SUMMARY, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_SUMMARY].Add(ReportConstants.CustomIdentifiers.MEASUREMENT_TYPE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_SUMMARY].Add(ReportConstants.Identification.DIRECTION);
        }

        /// <summary>
        /// Adds the hidden columns for otdr graphh.
        /// </summary>
        private void AddHiddenColumnsForOtdrGraphh()
        {
            // The OTDR graph table hides only the direction column.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OTDR_GRAPH, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_GRAPH].Add(ReportConstants.Identification.DIRECTION);
        }

        /// <summary>
        /// Adds the hidden columns for ofm elements table.
        /// </summary>
        private void AddHiddenColumnsForOfmElementsTable()
        {
            // The OFM elements table hides only its hidden element number column.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OFM_ELEMENTS_TABLE, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OFM_ELEMENTS_TABLE].Add(ReportConstants.OfmElementsTable.HIDDEN_ELEMENT_NUMBER_OFM);
        }

        /// <summary>
        /// Adds the hidden columns for olm elements summary.
        /// </summary>
        private void AddHiddenColumnsForOlmElementsSummary()
        {
            // The OLM elements summary hides only the wavelength column.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OLM_ELEMENTS_SUMMARY, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SUMMARY].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
        }

        /// <summary>
        /// Adds the hidden columns for otdr elements table.
        /// </summary>
        private void AddHiddenColumnsForOtdrElementsTable()
        {
            // This is the same nine-column list as AddHiddenColumnsForOlmElementsTable, applied to
            // OTDR_ELEMENTS_TABLE. Changing one list without the other makes the two element
            // tables get different hidden columns.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OTDR_ELEMENTS_TABLE, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.OlmElementsSectionDetails.ELEMENT_SECTION_ID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.Identification.DIRECTION);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.OfmElementsTable.ELEMENT_MODIFIED_BY_USER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.CustomIdentifiers.MEASUREMENT_TYPE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.OlmElementsSectionDetails.HIDDEN_ELEMENT_NUMBER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.ErrorDetail.TYPE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.OfmElementsTable.SPAN_STATUS);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OTDR_ELEMENTS_TABLE].Add(ReportConstants.OlmElementsSectionDetails.ELEMENT_COMMENT);
        }

        /// <summary>
        /// Adds the hidden columns for olm elements table.
        /// </summary>
        private void AddHiddenColumnsForOlmElementsTable()
        {
            // The OLM element section details get the same nine columns as the OTDR elements table
            // above.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.CDSummaryLambdaZeroSlopes.WAVELENGTH);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.OlmElementsSectionDetails.ELEMENT_SECTION_ID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.Identification.DIRECTION);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.OfmElementsTable.ELEMENT_MODIFIED_BY_USER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.CustomIdentifiers.MEASUREMENT_TYPE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.OlmElementsSectionDetails.HIDDEN_ELEMENT_NUMBER);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.ErrorDetail.TYPE);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.OfmElementsTable.SPAN_STATUS);
            tablesAndHiddenFieldsList[ReportConstants.Tables.OLM_ELEMENTS_SECTION_DETAILS].Add(ReportConstants.OlmElementsSectionDetails.ELEMENT_COMMENT);
        }

        /// <summary>
        /// Adds the hidden columns for fip.
        /// </summary>
        private void AddHiddenColumnsForFip()
        {
            // This helper registers three FIP tables at once, so none of them may be registered by
            // another helper. FIP_TABLE hides both the fiber index and the criteria and zone pair.
            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.FIP_FIBER_SUMMARY, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.FIP_FIBER_SUMMARY].Add(ReportConstants.FipCommonColumns.HIDDEN_FIBER_INDEX);

            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.FIP_THRESHOLDS, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.FIP_THRESHOLDS].Add(ReportConstants.FipCommonColumns.HIDDEN_CRITERIA_ID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.FIP_THRESHOLDS].Add(ReportConstants.FipCommonColumns.HIDDEN_ZONE_NAME);

            tablesAndHiddenFieldsList.Add(ReportConstants.Tables.FIP_TABLE, new HashSet<string>());
            tablesAndHiddenFieldsList[ReportConstants.Tables.FIP_TABLE].Add(ReportConstants.FipCommonColumns.HIDDEN_FIBER_INDEX);
            tablesAndHiddenFieldsList[ReportConstants.Tables.FIP_TABLE].Add(ReportConstants.FipCommonColumns.HIDDEN_CRITERIA_ID);
            tablesAndHiddenFieldsList[ReportConstants.Tables.FIP_TABLE].Add(ReportConstants.FipCommonColumns.HIDDEN_ZONE_NAME);
        }
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>IExcelServices.</returns>
        public static IExcelServices GetInstance()
        {
            // Returns the single static instance. Because it is a static readonly field, the type
            // initializer creates it, so the license and all lookup tables are ready before the
            // first caller receives it.
            return Instance;
        }

        /// <summary>
        /// Gets the local instance.
        /// </summary>
        /// <returns>ExportExcelReports.</returns>
        internal static ExportExcelReports GetLocalInstance()
        {
            // Returns the same object as GetInstance, typed as the concrete class so that internal
            // members such as the table sets can be reached within this assembly.
            return Instance;
        }

        /// <summary>
        /// Gets the data set by data set name.
        /// </summary>
        /// <param name="dataSets">The data sets.</param>
        /// <param name="dataSetName">Name of the data set.</param>
        /// <returns>DataSet.</returns>
        private static DataSet GetDataSetByDataSetName(List<DataSet> dataSets, string dataSetName)
        {
            // Returns the first data set whose DataSetName equals the given name by ordinal string
            // equality, or null if none matches. A null list makes FirstOrDefault throw
            // ArgumentNullException.
            return dataSets.FirstOrDefault(dataSet => dataSet.DataSetName == dataSetName);
        }

        /// <summary>
        /// Adds the hidden columns.
        /// </summary>
        /// <param name="ds">The ds.</param>
        private void AddHiddenColumns(DataSet ds)
        {
            // For each registered table present in the data set with at least one hidden field,
            // adds each missing hidden column. A column's type comes from TableAndFields when
            // known, otherwise it becomes a string. Existing columns are left alone, so calling
            // this twice changes nothing.
            foreach (KeyValuePair<string, HashSet<string>> tableAndHiddenFields in tablesAndHiddenFieldsList)
            {
                if (ds.Tables.Contains(tableAndHiddenFields.Key) && tableAndHiddenFields.Value.Count > 0)
                {
                    var currentTable = ds.Tables[tableAndHiddenFields.Key];

                    // This indexer throws KeyNotFoundException for a registered table that
                    // TableAndFields lacks. Called from GetDataSet, the outer catch there swallows
                    // that exception.
                    Dictionary<string, Type> tableAndFields = TableAndFields[tableAndHiddenFields.Key];

                    foreach (string hiddenField in tableAndHiddenFields.Value)
                    {
                        if (!currentTable.Columns.Contains(hiddenField))
                        {
                            if (tableAndFields.ContainsKey(hiddenField))
                            {
                                currentTable.Columns.Add(hiddenField, tableAndFields[hiddenField]);
                            }
                            else
                            {
                                currentTable.Columns.Add(hiddenField);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Adds a string status column beside each listed value column, but only when the value
        /// column exists and the status column does not. For example, an OTDRSummary table with
        /// SpanLoss and SpanLossAtoB gains SpanLossPassFailStatus and SpanLossAtoBPassFailStatus,
        /// while the status column for SpanLossBtoA is skipped.
        /// </summary>
        private void AddStatusColumns(DataSet ds)
        {
            foreach (KeyValuePair<string, Dictionary<string, string>> tableAndStatusColumns in statusColumnsList)
            {
                if (ds.Tables.Contains(tableAndStatusColumns.Key) && tableAndStatusColumns.Value.Count > 0)
                {
                    var currentTable = ds.Tables[tableAndStatusColumns.Key];

                    foreach (KeyValuePair<string, string> statusColumn in tableAndStatusColumns.Value)
                    {
                        if (currentTable.Columns.Contains(statusColumn.Key) && !currentTable.Columns.Contains(statusColumn.Value))
                        {
                            currentTable.Columns.Add(statusColumn.Value);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fetches the fields settings.
        /// </summary>
        /// <param name="tablesSheet">The tables sheet.</param>
        /// <returns>List&lt;FieldDetails&gt;.</returns>
        private static List<FieldDetails> FetchFieldsSettings(Worksheet tablesSheet)
        {
            // A sheet with no list objects yields an empty list rather than an exception.
            if (tablesSheet.ListObjects.Count <= 0)
            {
                return new List<FieldDetails>();
            }

            ListObject tagInfoTable = null;
            // Any exception from looking up the TagInfo table by name is swallowed. It is then
            // handled exactly like a missing table, and the method returns an empty list.
            try
            {
                tagInfoTable = tablesSheet.ListObjects["TagInfo"];
            }
            catch
            {
                // ignored
            }
            if (tagInfoTable == null)
            {
                return new List<FieldDetails>();
            }

            var fieldsDetails = new List<FieldDetails>();
            // Reads the TagInfo data range row by row with fixed column positions: 0 is the sheet
            // name, 1 the tag type, 2 the tag name and 3 the address. Rows whose first cell is
            // empty or null are skipped, so blank rows inside the table create no entries.
            Range range = tagInfoTable.DataRange;
            for (int r = range.RowCount, row = 0; row < r; row++)
            {
                if (!string.IsNullOrEmpty(range[row, 0]?.Value?.ToString()))
                {
                    var field = new FieldDetails { SheetName = Convert.ToString(range[row, 0].Value) };
                    // An empty type cell leaves TagType null. FindTagToMatch then returns empty
                    // markers, and the tag name is parsed as plain Table.Field text.
                    if (!string.IsNullOrEmpty(range[row, 1].Value?.ToString()))
                    {
                        field.TagType = Convert.ToString(range[row, 1].Value);
                    }
                    // Tag name and address are copied even when empty, because Convert.ToString
                    // turns a null cell value into an empty string.
                    field.TagName = Convert.ToString(range[row, 2].Value);
                    field.Address = Convert.ToString(range[row, 3].Value);
                    fieldsDetails.Add(field);
                }
            }
            return fieldsDetails;
        }

        /// <summary>
        /// Gets the table and field list.
        /// </summary>
        /// <param name="tablesAndFields">The tables and fields.</param>
        /// <returns>Dictionary&lt;System.String, List&lt;System.String&gt;&gt;.</returns>
        private Dictionary<string, List<string>> GetTableAndFieldList(List<FieldDetails> tablesAndFields)
        {
            // Parses every tag name into table and field pairs, grouping fields by table and
            // skipping duplicates and the unique ID field. For a SingleCell tag
            // "<<OTDRSummary.SpanLoss>>", the start marker sits at index 0 and the end marker
            // follows it. Stripping both markers leaves "OTDRSummary.SpanLoss", so OTDRSummary
            // gains SpanLoss.
            var dictionary = new Dictionary<string, List<string>>();
            try
            {
                // A tag name may hold several markers. The while loop removes each parsed marker
                // from tag and repeats until the text is empty or a marker cannot be parsed.
                foreach (var tagDetails in tablesAndFields.Select(tf => new { tf.TagName, tf.TagType }))
                {
                    string tag = tagDetails.TagName.Trim();
                    // The markers depend on the tag type. With empty markers, as for the filter
                    // and sort entries GetDataSet adds, IndexOf returns 0 and the text is split at
                    // its first dot. A tag shorter than two characters then makes the second
                    // IndexOf start index invalid, and the outer catch ends the whole parse.
                    string startTag = FindTagToMatch(tagDetails.TagType, true);
                    string endTag = FindTagToMatch(tagDetails.TagType, false);
                    int endTagLength = endTag.Length;

                    while (!string.IsNullOrEmpty(tag))
                    {
                        int index = tag.IndexOf(startTag, StringComparison.Ordinal);
                        if (index >= 0)
                        {
                            // Searching for the end marker from index + 2 stops a two-character
                            // marker from matching itself when start and end are the same, as with
                            // "$$" and "##".
                            if (tag.IndexOf(endTag, index + 2, StringComparison.Ordinal) >= 0)
                            {
                                // tableAndClipboard is the text before the start marker. f1 is the
                                // text after the start marker, and columnField is whatever follows
                                // the first end marker in f1.
                                string tableAndClipboard = tag.Substring(0, index),
                                    f1 = tag.Substring(index + startTag.Length),
                                    columnField = string.Empty;
                                if (endTag != string.Empty)
                                {
                                    columnField = f1.Substring(f1.IndexOf(endTag, StringComparison.Ordinal) + endTagLength);
                                }

                                // The text before and after the marker is cut off, then the
                                // markers are removed. For example, "X<<T.F>>Y" gives
                                // tableAndClipboard "X" and columnField "Y", so removeSubText goes
                                // from "<<T.F>>Y" to "<<T.F>>" and then to "T.F".
                                string removeSubText = tag;
                                if (tableAndClipboard != string.Empty)
                                {
                                    removeSubText = removeSubText.Substring(tableAndClipboard.Length);
                                }
                                if (columnField.Trim() != string.Empty)
                                {
                                    removeSubText = removeSubText.Substring(0, removeSubText.Length - columnField.Length).Trim();
                                }
                                if (endTag != string.Empty && startTag != string.Empty)
                                {
                                    removeSubText = removeSubText.Replace(startTag, string.Empty).Replace(endTag, string.Empty);
                                }
                                // Without a dot the text is not a Table.Field reference, so the
                                // tag is cleared and this entry yields nothing more.
                                if (removeSubText.Contains("."))
                                {
                                    string table = removeSubText.Substring(0, removeSubText.IndexOf(".", StringComparison.Ordinal));
                                    string field = removeSubText.Substring(removeSubText.IndexOf(".", StringComparison.Ordinal) + 1);
                                    // Removes exactly this marker from tag so that the next pass
                                    // of the loop starts at the following marker.
                                    tag = tag.Replace(startTag + table + "." + field + endTag, "");

                                    string tableName;
                                    string fieldName;

                                    // Block tags may carry "##" and "+" inside the table and field
                                    // parts, and both are stripped. For example,
                                    // "[[##OTDREventTable.EventLoss+]]" yields table
                                    // OTDREventTable and field EventLoss. Other tag types keep the
                                    // table part as written and trim only the field.
                                    if (tagDetails.TagType == "Block")
                                    {

                                        tableName = table.Contains("##") ? table.Replace("##", string.Empty) : table;
                                        fieldName = field.Contains("##") ? field.Replace("##", string.Empty) : field;
                                        if (field.Contains("+"))
                                        {
                                            fieldName = fieldName.Replace("+", string.Empty);
                                        }
                                        if (table.Contains("+"))
                                        {
                                            tableName = tableName.Replace("+", string.Empty);
                                        }
                                        fieldName = fieldName.Trim();

                                    }
                                    else
                                    {
                                        tableName = table;
                                        fieldName = field.Trim();
                                    }

                                    // A table gets an entry as soon as one of its fields is
                                    // parsed, even when that field is the skipped unique ID.
                                    // GetDataSet adds its own "UniqueID" column to every table
                                    // except GeneralSettings and ProjectSettings.
                                    if (!dictionary.ContainsKey(tableName))
                                    {
                                        dictionary.Add(tableName, new List<string>());
                                    }
                                    if (!dictionary[tableName].Contains(fieldName))
                                    {
                                        if (!fieldName.Equals(ReportConstants.CDSummary.UNIQUE_ID))
                                        {
                                            dictionary[tableName].Add(fieldName);
                                        }

                                    }
                                }
                                else
                                {
                                    // Clearing tag ends the loop for this entry, so markers after
                                    // an unparsable one are never examined.
                                    tag = string.Empty;
                                }
                            }
                            else
                            {
                                // A start marker with no end marker after it drops the rest of the
                                // tag.
                                tag = string.Empty;
                            }
                        }
                        else
                        {
                            // When no start marker remains, this tag is finished.
                            tag = string.Empty;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
            // Any exception during parsing is swallowed, so the caller gets the pairs gathered up
            // to that point. For example, an entry with a null TagName throws at Trim, and all
            // later entries are lost.
            return dictionary;
        }

        /// <summary>
        /// Finds the tag to match.
        /// </summary>
        /// <param name="tagType">Type of the tag.</param>
        /// <param name="findStartTag">if set to <c>true</c> [find start tag].</param>
        /// <returns>System.String.</returns>
        private static string FindTagToMatch(string tagType, bool findStartTag)
        {
            // Maps a tag type to its start or end marker. MultiRow and BlockRow use one symmetric
            // marker for both ends, and MultiRowRange and Block share "[[" and "]]". Any other
            // type, null included, gets an empty string.
            switch (tagType)
            {
                case "SingleCell":
                    return findStartTag ? "<<" : ">>";

                case "Image":
                    return findStartTag ? "((" : "))";

                case "MultiRow":
                    return "$$";

                case "MultiColumn":
                    return findStartTag ? "{{" : "}}";

                case "MultiRowRange":
                    return findStartTag ? "[[" : "]]";

                case "Block":
                    return findStartTag ? "[[" : "]]";

                case "BlockRow":
                    return "##";

                case "MultiBlock":
                    return findStartTag ? "[[{{" : "}}]]";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Exports the specified data sets.
        /// </summary>
        /// <param name="dataSets">The data sets.</param>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="progressBar">The progress bar.</param>
        public void Export(List<DataSet> dataSets, string reportName, IBaseProgressBar progressBar)
        {
            // The fixed-layout reports receive only the first data set, while the default branch
            // passes the whole list and the progress bar to DynamicReports. An empty list throws
            // at dataSets[0] before any filler is built, and the finally still releases the
            // workbook.
            try
            {
                DataSet ds = dataSets[0];
                IFillExcelSheets iFillExcelSheets;
                // The report name selects the filler. Each filler is built around the current
                // excelWorkBook, so IsValidWorkbook must have loaded a workbook before Export is
                // called.
                switch (reportName)
                {
                    case ReportsConstantStrings.TEMPLATE_SEVEN_TAB_OTDR_REPORT:
                        iFillExcelSheets = new OTDR.SevenTabOtdrReport(ds, excelWorkBook);
                        break;

                    case ReportsConstantStrings.TEMPLATE_FTTH_REPORT:
                        iFillExcelSheets = new FtthReport(ds, excelWorkBook);
                        break;

                    case ReportsConstantStrings.TEMPLATE_FIBER_CHARACTERIZATION_REPORT:
                        iFillExcelSheets = new FiberCharacterizationExcelReport.FiberCharacterizationExcelReport(ds, excelWorkBook);
                        break;

                    case ReportsConstantStrings.TEMPLATE_GOOGLE_FIBER_CHARACTERIZATION_REPORT:
                        iFillExcelSheets = new GoogleSpecialFiberCharacterizationExcelReport.GoogleSpecialFiberCharacterizationExcelReport(ds, excelWorkBook);
                        break;

                    default:
                        iFillExcelSheets = new DynamicReports(dataSets, excelWorkBook, progressBar);
                        break;
                }
                iFillExcelSheets.Fill();
                // The caller's list is emptied only after Fill returns normally. If Fill throws,
                // the list is left as it was.
                dataSets.Clear();
            }
            finally
            {
                // Runs on success and failure alike and drops the workbook reference. Any later
                // call that uses excelWorkBook needs IsValidWorkbook to load a workbook first.
                ReleaseCreatedExcelObjects();
            }
        }

        /// <summary>
        /// Generates the XLSX.
        /// </summary>
        /// <param name="newPath">The new path.</param>
        /// <returns><c>true</c> if the saved workbook can be opened, <c>false</c> otherwise.</returns>
        public bool GenerateXlsx(string newPath)
        {
            // Saves under newPath, deletes the file the workbook was loaded from, then reloads the
            // saved file through IsValidWorkbook. A successful reload replaces excelWorkBook,
            // while a failed reload keeps the previous object and returns false.
            var oldFileName = excelWorkBook.FileName;
            excelWorkBook.Save(newPath);
            // File.Delete does nothing for a path that does not exist, but throws for a null or
            // empty name, and that exception ends the method before the reload.
            File.Delete(oldFileName);
            return IsValidWorkbook(newPath);
        }

        /// <summary>
        /// Gets the data set from data sets by template name.
        /// </summary>
        /// <param name="allDataSets">All data sets.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>DataSet.</returns>
        public DataSet GetDataSetFromDataSetsByTemplateName(List<DataSet> allDataSets, string templateName)
        {
            // Each fixed template maps to the data set named for its layout, and both fiber
            // characterization templates share one data set. Any other template name, or a list
            // without the wanted name, returns null.
            DataSet ds = null;
            switch (templateName)
            {
                case ReportsConstantStrings.TEMPLATE_SEVEN_TAB_OTDR_REPORT:
                    ds = GetDataSetByDataSetName(allDataSets, "SevenTabBidirectionalReportDataBase");
                    break;

                case ReportsConstantStrings.TEMPLATE_FTTH_REPORT:
                    ds = GetDataSetByDataSetName(allDataSets, "FTTHDataBase");
                    break;

                case ReportsConstantStrings.TEMPLATE_FIBER_CHARACTERIZATION_REPORT:
                case ReportsConstantStrings.TEMPLATE_GOOGLE_FIBER_CHARACTERIZATION_REPORT:
                    ds = GetDataSetByDataSetName(allDataSets, "FiberCharacterizationReportDataBase");
                    break;
            }
            return ds;
        }

        /// <summary>
        /// Gets the data set.
        /// </summary>
        /// <returns>List&lt;DataSet&gt;.</returns>
        public List<DataSet> GetDataSet()
        {
            // Every exception inside this method is swallowed, so callers get an empty or partial
            // list instead of an error. The "Tables" sheet holds the TagInfo list that drives
            // everything below.
            var list = new List<DataSet>();
            try
            {
                Worksheet tablesSheet = null;
                try
                {
                    tablesSheet = excelWorkBook.Worksheets["Tables"];
                }
                catch (Exception)
                {
                    // ignored
                }
                if (tablesSheet != null)
                {
                    List<FieldDetails> tablesAndFields = FetchFieldsSettings(tablesSheet);
                    // The sheet is read a second time when the first read returns nothing. Only a
                    // non-empty list continues.
                    if (tablesAndFields.Count == 0)
                    {
                        tablesAndFields = FetchFieldsSettings(tablesSheet);
                    }
                    if (tablesAndFields.Count > 0)
                    {
                        // Columns used by filters and sort orders in the "Configurations" sheet
                        // are appended as entries with only a TagName. Because SheetName is null,
                        // they are excluded from the sheet list below, yet they are included in
                        // the tag parse for every sheet group.
                        var listSheetDetails = new List<SheetDetails>();
                        try
                        {
                            Worksheet configSheet = excelWorkBook.Worksheets["Configurations"];
                            foreach (FilterDetails filterDetail in ExcelConfigurations.FetchFilterSettings(configSheet))
                            {
                                foreach (string tagName in Ralsanex.FastReporter.AsposeReports.Classes.Util.GetFilterColumnList(filterDetail.Filter))
                                {
                                    var field = new FieldDetails
                                    {
                                        TagName = tagName
                                    };
                                    tablesAndFields.Add(field);
                                }
                                List<string> sortByColumns = filterDetail.SortByColumns;
                                if (sortByColumns != null && sortByColumns.Count > 0)
                                {
                                    tablesAndFields.AddRange(from sortCol in filterDetail.SortByColumns
                                                             select new FieldDetails
                                                             {
                                                                 TagName = sortCol
                                                             });
                                }
                            }
                            // Template settings are read after the filters. If reading the
                            // Configurations sheet fails, the catch leaves listSheetDetails empty
                            // and each sheet forms its own group, while any filter columns added
                            // before the failure stay.
                            listSheetDetails = ExcelConfigurations.FetchTemplateSettings(configSheet);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                        // Collects the distinct non-null sheet names from TagInfo in first-seen
                        // order.
                        var sheetsToCreated = tablesAndFields.Where(tf => tf.SheetName != null).Select(tf => tf.SheetName).Distinct().ToList();
                        var createdSheetName = new List<string>();

                        foreach (string sheetName in sheetsToCreated)
                        {
                            // A sheet already covered by an earlier group is skipped. If the sheet
                            // details found for sheet A list A and B, the data set named A takes
                            // the tags of both sheets, and B gets no data set of its own. Without
                            // listed names, the sheet forms a group on its own.
                            if (!createdSheetName.Contains(sheetName))
                            {
                                List<string> sheetsToCreateDataSet = ExcelOperations.GetSheetDetails(listSheetDetails, sheetName)?.Name;
                                if (sheetsToCreateDataSet == null || sheetsToCreateDataSet.Count == 0)
                                {
                                    sheetsToCreateDataSet = new List<string> { sheetName };
                                }

                                // Tags are narrowed to this group's sheets plus the sheet-less
                                // filter and sort entries.
                                Dictionary<string, List<string>> tableAndFieldList = GetTableAndFieldList(tablesAndFields.Where(tf => tf.SheetName == null || sheetsToCreateDataSet.Contains(tf.SheetName)).ToList());
                                // A group whose tags give no Table.Field pair produces no data set
                                // and is not marked as created, so its sheets can still be picked
                                // up by a later group.
                                if (tableAndFieldList.Count > 0)
                                {
                                    var ds = new DataSet(sheetName);
                                    foreach (KeyValuePair<string, List<string>> tableAndFields in tableAndFieldList)
                                    {
                                        // Every table except GeneralSettings and ProjectSettings
                                        // starts with a string UniqueID column and an int MatchID
                                        // column, placed before its tagged fields.
                                        ds.Tables.Add(tableAndFields.Key);
                                        if (!tableAndFields.Key.Equals("GeneralSettings") && !tableAndFields.Key.Equals("ProjectSettings"))
                                        {
                                            ds.Tables[tableAndFields.Key].Columns.Add("UniqueID");
                                            ds.Tables[tableAndFields.Key].Columns.Add("MatchID", typeof(int));
                                        }

                                        // The OLTS and power meter fiber detail tables also get a
                                        // string UniqueFiberID column.
                                        if (tableAndFields.Key.Equals(ReportConstants.Tables.OLTS_FIBER_DETAILS))
                                        {
                                            ds.Tables[tableAndFields.Key].Columns.Add("UniqueFiberID");
                                        }
                                        if (tableAndFields.Key.Equals(ReportConstants.Tables.POWER_METER_FIBER_DETAILS))
                                        {
                                            ds.Tables[tableAndFields.Key].Columns.Add("UniqueFiberID");
                                        }

                                        // A table name missing from TableAndFields, such as a
                                        // misspelled table in a tag, throws KeyNotFoundException.
                                        // The outer catch then returns only the data sets finished
                                        // for earlier groups.
                                        Dictionary<string, Type> tableAndFieldsDictonary = TableAndFields[tableAndFields.Key];
                                        // Fields listed in TableAndFields get their declared type,
                                        // and other fields become string columns. A tagged field
                                        // named MatchID already exists at this point, so
                                        // Columns.Add throws DuplicateNameException.
                                        foreach (string field in tableAndFields.Value)
                                        {
                                            if (tableAndFieldsDictonary.ContainsKey(field))
                                            {
                                                ds.Tables[tableAndFields.Key].Columns.Add(field, tableAndFieldsDictonary[field]);
                                            }
                                            else
                                            {
                                                ds.Tables[tableAndFields.Key].Columns.Add(field);
                                            }
                                        }
                                    }
                                    // MATCHED_FILES_DETAILS is added when no tag asked for it, so
                                    // the hidden columns registered for it reach every data set
                                    // built here.
                                    if (!ds.Tables.Contains(ReportConstants.Tables.MATCHED_FILES_DETAILS))
                                    {
                                        ds.Tables.Add(ReportConstants.Tables.MATCHED_FILES_DETAILS);
                                    }
                                    // When the template uses a GlobalStatus table, IDENTIFICATION
                                    // must exist and have a string MeasurementPassFailStatus
                                    // column. Both are created here if no tag asked for them.
                                    if (ds.Tables.Contains("GlobalStatus"))
                                    {
                                        if (!ds.Tables.Contains(ReportConstants.Tables.IDENTIFICATION))
                                        {
                                            ds.Tables.Add(ReportConstants.Tables.IDENTIFICATION);
                                        }
                                        if (!ds.Tables[ReportConstants.Tables.IDENTIFICATION].Columns.Contains("MeasurementPassFailStatus"))
                                        {
                                            ds.Tables[ReportConstants.Tables.IDENTIFICATION].Columns.Add("MeasurementPassFailStatus", Type.GetType("System.String"));
                                        }
                                    }

                                    // Hidden columns are added before status columns, so
                                    // AddStatusColumns also sees any value column that
                                    // AddHiddenColumns has just created.
                                    AddHiddenColumns(ds);
                                    AddStatusColumns(ds);

                                    list.Add(ds);

                                    // Every sheet in the group is marked as created, so none of
                                    // them gets a data set of its own later.
                                    createdSheetName.AddRange(sheetsToCreateDataSet);
                                }

                            }
                        }


                    }

                }

            }
            catch
            {
                // ignored
            }
            return list;
        }

        /// <summary>
        /// Gets the name of the template.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetTemplateName()
        {
            // With no workbook loaded, the template name is an empty string.
            if (excelWorkBook == null)
            {
                return string.Empty;
            }

            string templateName = string.Empty;

            foreach (var reportTemplateSheet in excelWorkBook.Worksheets)
            {
                // Searches each sheet's formulas for text containing "TemplateName" and reads the
                // cell to the right of that sheet's first match. For example, a label at B2 means
                // C2 holds the name. An empty neighbouring cell does not stop the search; the next
                // sheet is tried, and the first non-null value wins.
                var findOption = new FindOptions()
                {
                    LookAtType = LookAtType.Contains,
                    SearchNext = true,
                    LookInType = LookInType.Formulas
                };
                var templateNameCell = reportTemplateSheet.Cells.Find("TemplateName", null, findOption);
                if (templateNameCell != null)
                {
                    templateNameCell = reportTemplateSheet.Cells[templateNameCell.Row, templateNameCell.Column + 1];
                    if (templateNameCell?.Value != null)
                    {
                        templateName = templateNameCell.Value.ToString();
                        break;
                    }
                }
            }

            return templateName;
        }

        /// <summary>
        /// Determines whether [is non standard report].
        /// </summary>
        /// <returns><c>true</c> if [is non standard report], <c>false</c> otherwise.</returns>
        public bool IsNonStandardReport()
        {
            // A template is standard only when the "Tables" sheet has a TagInfo table. In that
            // case the "Configurations" sheet is also loaded into the shared ExcelConfigurations
            // instance. Any exception, including one from a null workbook, a missing sheet or
            // reading the configurations, makes the result true.
            bool isNonStandardReport = false;
            try
            {
                if (excelWorkBook.Worksheets["Tables"].ListObjects["TagInfo"] == null)
                {
                    isNonStandardReport = true;
                }
                else
                {
                    Worksheet configSheet = excelWorkBook.Worksheets["Configurations"];
                    ExcelConfigurations.GetInstance().SetCommonConfigurations(configSheet, excelWorkBook.Worksheets);
                }
            }
            catch (Exception)
            {
                isNonStandardReport = true;
            }
            return isNonStandardReport;
        }

        /// <summary>
        /// Determines whether [is valid workbook] [the specified excel path].
        /// </summary>
        /// <param name="excelPath">The excel path.</param>
        /// <returns><c>true</c> if [is valid workbook] [the specified excel path]; otherwise, <c>false</c>.</returns>
        public bool IsValidWorkbook(string excelPath)
        {
            // Loading and checking are one step: a workbook that loads replaces excelWorkBook,
            // which all other methods then use. If loading fails, the previous workbook, or null,
            // stays in place.
            bool isWorkbookValid = false;
            try
            {
                excelWorkBook = new Workbook(excelPath);
                isWorkbookValid = true;
            }
            catch (Exception)
            {
                // ignored
            }
            return isWorkbookValid;
        }


        /// <summary>
        /// Releases the created excel objects.
        /// </summary>
        public void ReleaseCreatedExcelObjects()
        {
            // Only drops the reference. Nothing is saved, and later calls see a null workbook
            // until IsValidWorkbook loads another one.
            excelWorkBook = null;
        }

        /// <summary>
        /// Gets or sets the display threshold.
        /// </summary>
        /// <value>The display threshold.</value>
        public DisplayThresholdType DisplayThresholds { get; set; }

        /// <summary>
        /// Gets or sets the display single value range.
        /// </summary>
        /// <value>The display single value range.</value>
        public string DisplaySingleValueRange { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [apply thresholds].
        /// </summary>
        /// <value><c>true</c> if [apply thresholds]; otherwise, <c>false</c>.</value>
        public bool ApplyThresholds { get; set; }
        /// <summary>
        /// The instance
        /// </summary>
        private static readonly ExportExcelReports Instance = new ExportExcelReports();

        /// <summary>
        /// Gets or sets a value indicating whether [add multiple sheets].
        /// </summary>
        /// <value><c>true</c> if [add multiple sheets]; otherwise, <c>false</c>.</value>
        public bool AddMultipleSheets { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [cell merging].
        /// </summary>
        /// <value><c>true</c> if [cell merging]; otherwise, <c>false</c>.</value>
        public bool CellMerging { get; set; }

        /// <summary>
        /// Gets or sets the measurement per sheet.
        /// </summary>
        /// <value>The measurement per sheet.</value>
        public int MeasurementPerSheet { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [merge all sheets in single sheet].
        /// </summary>
        /// <value><c>true</c> if [merge all sheets in single sheet]; otherwise, <c>false</c>.</value>
        public bool MergeAllSheetsInSingleSheet { get; set; }

        /// <summary>
        /// Gets or sets the wavelength per sheet.
        /// </summary>
        /// <value>The wavelength per sheet.</value>
        public int WavelengthPerSheet { get; set; }

        /// <summary>
        /// Gets or sets the measurement types.
        /// </summary>
        /// <value>The measurement types.</value>
        public List<string> MeasurementTypes { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the custom template.
        /// </summary>
        /// <value>The custom template.</value>
        public CustomTemplate CustomTemplate { get; set; }

        /// <summary>
        /// Gets or sets the merge sheets by identifier.
        /// </summary>
        /// <value>The merge sheets by identifier.</value>
        public List<string> MergeSheetsByIdentifier { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [display sheet by file name].
        /// </summary>
        /// <value><c>true</c> if [display sheet by file name]; otherwise, <c>false</c>.</value>
        public bool DisplaySheetByFileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [fill matched olm measurements in single row].
        /// </summary>
        /// <value><c>true</c> if [fill matched olm measurements in single row]; otherwise, <c>false</c>.</value>
        public bool FillMatchedOlmMeasurementsInSingleRow { get; set; }

        /// <summary>
        /// Gets or sets the items for which a graph is displayed per measurement.
        /// </summary>
        /// <value>The display graph per measurement list.</value>
        public List<string> DisplayGraphPerMeasurement { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the items for which only matched measurements are displayed.
        /// </summary>
        /// <value>The display only matched measurements list.</value>
        public List<string> DisplayOnlyMatchedMeasurements { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is summary report.
        /// </summary>
        /// <value><c>true</c> if this instance is summary report; otherwise, <c>false</c>.</value>
        public bool IsSummaryReport { get; set; }

        /// <summary>
        /// Gets or sets the items for which only matched wavelengths are filled.
        /// </summary>
        /// <value>The fill only matched wavelengths list.</value>
        public List<string> FillOnlyMatchedWavelengths { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets a value indicating whether [display AB and BA for virtual BDR].
        /// </summary>
        /// <value><c>true</c> if [display AB and BA for virtual BDR]; otherwise, <c>false</c>.</value>
        public bool DisplayABandBAForVirtualBdr { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [insert cells for horizontal data filling].
        /// </summary>
        /// <value><c>true</c> if [insert cells for horizontal data filling]; otherwise, <c>false</c>.</value>
        public bool InsertCellsForHorizontalDataFilling { get; set; }

        /// <summary>
        /// Gets or sets the measurement order preference.
        /// </summary>
        /// <value>The measurement order preference.</value>
        public ExcelReportMeasurementOrderPreference MeasurementOrderPreference { get; set; }

        /// <summary>
        /// A plain auto-property with no logic behind it; it stays false until a caller sets it.
        /// </summary>
        public bool IsFtTxReport { get; set; }
    }
}
