/*
 * Builds, for a report DataSet, a nested lookup from table name to column name to a dot-separated
 * label path. It covers only the tables and columns that actually exist. MapFields probes the
 * DataSet for eight known table names and hands each table it finds to one private helper. That
 * helper registers an inner dictionary under the table's name and then adds one entry for each
 * known column the table has. Label paths are built from Resources strings and fixed literal
 * segments, or are plain literals, and some columns get an empty label. GetInstance hands out one
 * shared instance, and no state survives between MapFields calls.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.ProbePlug.Classes.ExcelExport
{
    /// <summary>
    /// Implements IMapReportFields; construction is closed off, so callers obtain the object
    /// through GetInstance.
    /// </summary>
    internal sealed class DataMappingForTables : IMapReportFields
    {
        /// <summary>
        /// Created by the static field initializer when the type is first initialized. The class
        /// keeps no per-call fields, so every caller can share this one object.
        /// </summary>
        private static readonly DataMappingForTables ClassInstance = new DataMappingForTables();
        /// <summary>
        /// Private so that no second instance can be created outside the class.
        /// </summary>
        private DataMappingForTables()
        {
        }

        /// <summary>
        /// Returns the same object on every call; there is no lazy creation and no reset.
        /// </summary>
        internal static DataMappingForTables GetInstance()
        {
            return ClassInstance;
        }

        /// <summary>
        /// Maps the Identification table. Most labels join Resources.Identification, a section name
        /// and a fixed leaf with dots; for example, TestDate becomes
        /// "&lt;Identification&gt;.&lt;GeneralIdentification&gt;.Test date". Columns not listed
        /// here are ignored, and a listed column the table lacks gets no entry.
        /// </summary>
        private void GeneralInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            // Registers the inner dictionary before filling it, so the table appears in the result
            // even when none of its columns match. Dictionary.Add throws ArgumentException if this
            // table name is already a key in tableFields.
            tableFields.Add(table.TableName, fieldInformation);

            // Each check below is independent, and each column name appears only once in this
            // method, so the inner Add calls never collide; their order only sets the insertion
            // order of the inner dictionary.
            if (table.Columns.Contains("FileName"))
            {
                // The leaf segment here is the column name itself; several later leaves are spaced
                // or reworded text instead, such as "Test date" or "Job ID".
                fieldInformation.Add("FileName", Resources.Identification + "." + Resources.GeneralIdentification + "." + "FileName");
            }
            if (table.Columns.Contains("TestDate"))
            {
                fieldInformation.Add("TestDate", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Test date");
            }
            if (table.Columns.Contains("TestTime"))
            {
                fieldInformation.Add("TestTime", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Test time");
            }
            if (table.Columns.Contains("MeasurementIndex"))
            {
                fieldInformation.Add("MeasurementIndex", Resources.Identification + "." + Resources.GeneralIdentification + "." + "MeasurementIndex");
            }
            if (table.Columns.Contains("GeoLocation"))
            {
                fieldInformation.Add("GeoLocation", Resources.Identification + "." + Resources.GeneralIdentification + "." + "GeoLocation");
            }
            // The hyperlink column receives the same label path as GeoLocation, so both columns
            // resolve to one label.
            if (table.Columns.Contains("GeoLocationHyperLink"))
            {
                fieldInformation.Add("GeoLocationHyperLink", Resources.Identification + "." + Resources.GeneralIdentification + "." + "GeoLocation");
            }
            if (table.Columns.Contains("JobID"))
            {
                fieldInformation.Add("JobID", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Job ID");
            }
            if (table.Columns.Contains("Customer"))
            {
                fieldInformation.Add("Customer", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Customer");
            }
            if (table.Columns.Contains("Company"))
            {
                fieldInformation.Add("Company", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Company");
            }
            if (table.Columns.Contains("OperatorA"))
            {
                fieldInformation.Add("OperatorA", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Operator A");
            }
            if (table.Columns.Contains("OperatorB"))
            {
                fieldInformation.Add("OperatorB", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Operator B");
            }
            if (table.Columns.Contains("CableID"))
            {
                // CableID, FiberID, LocationA and LocationB are labelled by numbered identifier
                // leaves under the general identification section rather than by their own names.
                fieldInformation.Add("CableID", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Identifiers0");
            }
            if (table.Columns.Contains("FiberID"))
            {
                fieldInformation.Add("FiberID", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Identifier1");
            }
            if (table.Columns.Contains("LocationA"))
            {
                fieldInformation.Add("LocationA", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Identifier2");
            }
            if (table.Columns.Contains("LocationB"))
            {
                fieldInformation.Add("LocationB", Resources.Identification + "." + Resources.GeneralIdentification + "." + "Identifier3");
            }
            if (table.Columns.Contains("Comments"))
            {
                // Comments sits under the AdditionalInformation section instead of
                // GeneralIdentification; the unit model and serial number fields below use the
                // LocationA and LocationB resource sections.
                fieldInformation.Add("Comments", Resources.Identification + "." + Resources.AdditionalInformation + "." + "Comments");
            }
            if (table.Columns.Contains("LocationAUnitModel"))
            {
                fieldInformation.Add("LocationAUnitModel", Resources.Identification + "." + Resources.LocationA + "." + "Unit model");
            }
            if (table.Columns.Contains("LocationBUnitModel"))
            {
                fieldInformation.Add("LocationBUnitModel", Resources.Identification + "." + Resources.LocationB + "." + "Unit model");
            }
            if (table.Columns.Contains("LocationAUnitSerialNumber"))
            {
                fieldInformation.Add("LocationAUnitSerialNumber", Resources.Identification + "." + Resources.LocationA + "." + "Unit Serial Number");
            }
            if (table.Columns.Contains("LocationBUnitSerialNumber"))
            {
                fieldInformation.Add("LocationBUnitSerialNumber", Resources.Identification + "." + Resources.LocationB + "." + "Unit Serial Number");
            }
            // The two calibration-date paths use the literal middle segments "Location A" and
            // "Location B" instead of the LocationA and LocationB resources used just above, so
            // this segment keeps the same text whatever Resources holds.
            if (table.Columns.Contains("LocationACalibrationDate"))
            {
                fieldInformation.Add("LocationACalibrationDate", Resources.Identification + "." + "Location A" + "." + "Calibration date A");
            }
            if (table.Columns.Contains("LocationBCalibrationDate"))
            {
                fieldInformation.Add("LocationBCalibrationDate", Resources.Identification + "." + "Location B" + "." + "Calibration date B");
            }
            // Direction, NumberOfFiber, MeasurementPassFailStatus and the two identifier-list
            // columns are registered with an empty label. The key is still present, which tells
            // them apart from columns the table lacks, but no label path is given.
            if (table.Columns.Contains("Direction"))
            {
                fieldInformation.Add("Direction", string.Empty);
            }
            if (table.Columns.Contains("NumberOfFiber"))
            {
                fieldInformation.Add("NumberOfFiber", string.Empty);
            }
            if (table.Columns.Contains("Label"))
            {
                // Label is the only field in this method placed under the Identifiers resource
                // section.
                fieldInformation.Add("Label", Resources.Identification + "." + Resources.Identifiers + "." + "Label");
            }
            if (table.Columns.Contains("MeasurementPassFailStatus"))
            {
                fieldInformation.Add("MeasurementPassFailStatus", string.Empty);
            }

            if (table.Columns.Contains("Indentifiers"))
            {
                fieldInformation.Add("Indentifiers",string.Empty);
            }
            if (table.Columns.Contains("Identifiers"))
            {
                fieldInformation.Add("Identifiers", string.Empty);
            }
        }

        /// <summary>
        /// Public entry point. A null argument throws when Tables is read. Each of the eight known
        /// table names is probed and, when present, passed to its own helper; tables with other
        /// names add nothing. Example: a DataSet holding only Identification and FIPGraph yields a
        /// result with two keys, each mapping the columns that table has from its helper's list.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds)
        {
            // A new outer dictionary on every call, so results from earlier calls are never shared
            // with or changed by later ones.
            Dictionary<string, Dictionary<string, string>> tableFields = new Dictionary<string, Dictionary<string, string>>();

            // Each lookup first checks Contains, so the indexer is only read for tables that exist
            // and the helpers are not handed a missing table.
            if (ds.Tables.Contains("Identification"))
            {
                GeneralInformation(tableFields, ds.Tables["Identification"]);
            }
            // The helpers run in this fixed order. Each one writes under a different table name,
            // so reordering them changes only the insertion order of the outer dictionary.
            if (ds.Tables.Contains("FIPSummary"))
            {
                SummaryInformation(tableFields, ds.Tables["FIPSummary"]);
            }
            if (ds.Tables.Contains("FIPThresholds"))
            {
                ThresholdInfo(tableFields, ds.Tables["FIPThresholds"]);
            }
            if (ds.Tables.Contains("CustomIdentifiers"))
            {
                CustomIdentifiers(tableFields, ds.Tables["CustomIdentifiers"]);
            }

            if (ds.Tables.Contains("FIPTable"))
            {
                ResultInfo(tableFields, ds.Tables["FIPTable"]);
            }
            if (ds.Tables.Contains("FIPDiagnostics"))
            {
                DiagnosticInfo(tableFields, ds.Tables["FIPDiagnostics"]);
            }
            if (ds.Tables.Contains("FIPGraph"))
            {
                GraphInformation(tableFields, ds.Tables["FIPGraph"]);
            }
            if (ds.Tables.Contains("FiberSummary"))
            {
                FillFiberSummaryData(tableFields, ds.Tables["FiberSummary"]);
            }
            // Returned as built. An empty DataSet, or one with none of the known names, gives an
            // empty dictionary rather than null.
            return tableFields;
        }

        /// <summary>
        /// Maps the FiberSummary table. All five known columns are registered with empty labels, so
        /// the inner dictionary records only which of them exist.
        /// </summary>
        private void FillFiberSummaryData(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldInformation);

            if (table.Columns.Contains("Fiber"))
            {
                fieldInformation.Add("Fiber", string.Empty);
            }
            if (table.Columns.Contains("FiberImage"))
            {
                fieldInformation.Add("FiberImage", string.Empty);
            }
            if (table.Columns.Contains("FiberOverlayImage"))
            {
                fieldInformation.Add("FiberOverlayImage", string.Empty);
            }
            if (table.Columns.Contains("FiberPassFailStatus"))
            {
                fieldInformation.Add("FiberPassFailStatus", string.Empty);
            }
            if (table.Columns.Contains("FiberPassFailStatusImage"))
            {
                fieldInformation.Add("FiberPassFailStatusImage", string.Empty);
            }
        }

        /// <summary>
        /// Maps the FIPThresholds table using literal "ProbeThresholdsPage." paths with no
        /// Resources lookup. The same column names in FIPTable get "ProbeTablePage." paths instead,
        /// because each table has its own inner dictionary.
        /// </summary>
        private void ThresholdInfo(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldInformation);

            if (table.Columns.Contains("ScratchesCriteria"))
            {
                fieldInformation.Add("ScratchesCriteria", "ProbeThresholdsPage.ScratchesCriteria");
            }
            if (table.Columns.Contains("ScratchesThreshold"))
            {
                fieldInformation.Add("ScratchesThreshold", "ProbeThresholdsPage.ScratchesThreshold");
            }
            if (table.Columns.Contains("ZoneName"))
            {
                fieldInformation.Add("ZoneName", "ProbeThresholdsPage.ZoneName");
            }
            // Material is given the same path as ZoneName, so the two columns share one label.
            if (table.Columns.Contains("Material"))
            {
                fieldInformation.Add("Material", "ProbeThresholdsPage.ZoneName");
            }

            // The two defects columns are registered with empty labels, unlike the scratches and
            // zone columns above.
            if (table.Columns.Contains("DefectsThreshold"))
            {
                fieldInformation.Add("DefectsThreshold", string.Empty);
            }
            if (table.Columns.Contains("DefectsCriteria"))
            {
                fieldInformation.Add("DefectsCriteria", string.Empty);
            }
        }

        /// <summary>
        /// Maps the FIPTable results table. Criteria, count and zone columns get literal
        /// "ProbeTablePage." paths, while the pass/fail status, image, FIBER, Diagnostics and
        /// defect columns get empty labels.
        /// </summary>
        private void ResultInfo(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldInformation);

            if (table.Columns.Contains("ScratchesCriteria"))
            {
                fieldInformation.Add("ScratchesCriteria", "ProbeTablePage.ScratchesCriteria");
            }
            if (table.Columns.Contains("ScratchesCount"))
            {
                fieldInformation.Add("ScratchesCount", "ProbeTablePage.ScratchesCount");
            }
            if (table.Columns.Contains("ScratchesCountPassFailStatus"))
            {
                fieldInformation.Add("ScratchesCountPassFailStatus",string.Empty);
            }
            if (table.Columns.Contains("ZoneName"))
            {
                fieldInformation.Add("ZoneName", "ProbeTablePage.ZoneName");
            }
            if (table.Columns.Contains("Material"))
            {
                fieldInformation.Add("Material", "ProbeTablePage.ZoneName");
            }
            // This value carries the composite-format placeholders {0} and {1}. Nothing in this
            // class fills them, so the text is stored exactly as written.
            if (table.Columns.Contains("ZoneDiameter"))
            {
                fieldInformation.Add("ZoneDiameter", "ProbeTablePage.{0} -> {1}");
            }
            if (table.Columns.Contains("FIBER"))
            {
                fieldInformation.Add("FIBER", string.Empty);
            }

            // Diagnostics is keyed here under FIPTable, while DiagnosticInfo adds its own
            // Diagnostics key under FIPDiagnostics; the two sit in different inner dictionaries,
            // so they do not clash.
            if (table.Columns.Contains("Diagnostics"))
            {
                fieldInformation.Add("Diagnostics", string.Empty);
            }

            if (table.Columns.Contains("DefectsCriteria"))
            {
                fieldInformation.Add("DefectsCriteria", string.Empty);
            }
            if (table.Columns.Contains("DefectsCount"))
            {
                fieldInformation.Add("DefectsCount", string.Empty);
            }
            if (table.Columns.Contains("DefectsCountPassFailStatus"))
            {
                fieldInformation.Add("DefectsCountPassFailStatus", string.Empty);
            }
            if (table.Columns.Contains("ZonePassFailStatusImage"))
            {
                fieldInformation.Add("ZonePassFailStatusImage", string.Empty);
            }
        }

        /// <summary>
        /// Maps the FIPDiagnostics table, which has a single known column with an empty label. A
        /// table without that column still yields an empty inner dictionary.
        /// </summary>
        private void DiagnosticInfo(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldInformation);

            if (table.Columns.Contains("Diagnostics"))
            {
                fieldInformation.Add("Diagnostics",string.Empty);
            }
        }

        /// <summary>
        /// Maps the CustomIdentifiers table. Column numbers run from 1 to 6 while path indices run
        /// from 0 to 5, so IdentifierNName maps to "&lt;Identifiers&gt;.Identifiers(N-1).Name" and
        /// IdentifierNValue to the matching ".Value". For example, Identifier3Value becomes
        /// "&lt;Identifiers&gt;.Identifiers2.Value". Columns past Identifier6 get no entry.
        /// </summary>
        private void CustomIdentifiers(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldInformation);

            if (table.Columns.Contains("Identifier1Name"))
            {
                fieldInformation.Add("Identifier1Name", Resources.Identifiers + ".Identifiers0.Name");
            }
            if (table.Columns.Contains("Identifier1Value"))
            {
                fieldInformation.Add("Identifier1Value", Resources.Identifiers + ".Identifiers0.Value");
            }
            if (table.Columns.Contains("Identifier2Name"))
            {
                fieldInformation.Add("Identifier2Name", Resources.Identifiers + ".Identifiers1.Name");
            }
            if (table.Columns.Contains("Identifier2Value"))
            {
                fieldInformation.Add("Identifier2Value", Resources.Identifiers + ".Identifiers1.Value");
            }
            if (table.Columns.Contains("Identifier3Name"))
            {
                fieldInformation.Add("Identifier3Name", Resources.Identifiers + ".Identifiers2.Name");
            }
            if (table.Columns.Contains("Identifier3Value"))
            {
                fieldInformation.Add("Identifier3Value", Resources.Identifiers + ".Identifiers2.Value");
            }
            if (table.Columns.Contains("Identifier4Name"))
            {
                fieldInformation.Add("Identifier4Name", Resources.Identifiers + ".Identifiers3.Name");
            }
            if (table.Columns.Contains("Identifier4Value"))
            {
                fieldInformation.Add("Identifier4Value", Resources.Identifiers + ".Identifiers3.Value");
            }
            if (table.Columns.Contains("Identifier5Name"))
            {
                fieldInformation.Add("Identifier5Name", Resources.Identifiers + ".Identifiers4.Name");
            }
            if (table.Columns.Contains("Identifier5Value"))
            {
                fieldInformation.Add("Identifier5Value", Resources.Identifiers + ".Identifiers4.Value");
            }
            if (table.Columns.Contains("Identifier6Name"))
            {
                fieldInformation.Add("Identifier6Name", Resources.Identifiers + ".Identifiers5.Name");
            }
            if (table.Columns.Contains("Identifier6Value"))
            {
                fieldInformation.Add("Identifier6Value", Resources.Identifiers + ".Identifiers5.Value");
            }
        }

        /// <summary>
        /// Maps the FIPGraph table with literal "FIPGraph." paths and no Resources lookup.
        /// </summary>
        private void GraphInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldInformation);

            if (table.Columns.Contains("GraphImage"))
            {
                fieldInformation.Add("GraphImage", "FIPGraph.GraphImage");
            }
            if (table.Columns.Contains("GraphOverlayImage"))
            {
                fieldInformation.Add("GraphOverlayImage", "FIPGraph.GraphOverlayImage");
            }
            // Both directional overlay columns reuse the GraphOverlayImage path, so when all three
            // overlay columns are present they share one label.
            if (table.Columns.Contains("GraphOverlayImageAtoB"))
            {
                fieldInformation.Add("GraphOverlayImageAtoB", "FIPGraph.GraphOverlayImage");
            }
            if (table.Columns.Contains("GraphOverlayImageBtoA"))
            {
                fieldInformation.Add("GraphOverlayImageBtoA", "FIPGraph.GraphOverlayImage");
            }
        }

        /// <summary>
        /// Maps the FIPSummary table. Labelled fields join "ProbeSummaryPage.", a Resources section
        /// and a fixed leaf; for example, FiberType becomes
        /// "ProbeSummaryPage.&lt;TestParameter&gt;.FIBERTYPE". Connector, configuration, polishing
        /// and analysis mode fall under TestParameter, the two version fields under Results, and
        /// the key orientation, layout, interface and APC/UPC fields under TestSettings.
        /// </summary>
        private void SummaryInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fieldInformation = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldInformation);

            if (table.Columns.Contains("FiberType"))
            {
                fieldInformation.Add("FiberType", "ProbeSummaryPage." + Resources.TestParameter + "." + "FIBERTYPE");
            }
            if (table.Columns.Contains("ConnectorType"))
            {
                fieldInformation.Add("ConnectorType", "ProbeSummaryPage." + Resources.TestParameter + "." + "CONNECTORTYPE");
            }
            if (table.Columns.Contains("ConfigurationName"))
            {
                fieldInformation.Add("ConfigurationName", "ProbeSummaryPage." + Resources.TestParameter + "." + "CONFIGURATIONNAME");
            }
            if (table.Columns.Contains("PolishingType"))
            {
                fieldInformation.Add("PolishingType", "ProbeSummaryPage." + Resources.TestParameter + "." + "POLISHINGTYPE");
            }
            // The status, status image, focus level and cladding diameter columns, including the
            // AtoB and BtoA variants, are all registered with empty labels.
            if (table.Columns.Contains("MeasurementPassFailStatus"))
            {
                fieldInformation.Add("MeasurementPassFailStatus",string.Empty);
            }
            if (table.Columns.Contains("PassFailStatusImage"))
            {
                fieldInformation.Add("PassFailStatusImage", string.Empty);
            }
            if (table.Columns.Contains("FocusLevel"))
            {
                fieldInformation.Add("FocusLevel", string.Empty);
            }
            if (table.Columns.Contains("ConnectorMeasurementPassFailStatusAtoB"))
            {
                fieldInformation.Add("ConnectorMeasurementPassFailStatusAtoB", string.Empty);
            }
            if (table.Columns.Contains("FiberMeasurementPassFailStatusAtoB"))
            {
                fieldInformation.Add("FiberMeasurementPassFailStatusAtoB", string.Empty);
            }
            if (table.Columns.Contains("ConnectorMeasurementPassFailStatusBtoA"))
            {
                fieldInformation.Add("ConnectorMeasurementPassFailStatusBtoA", string.Empty);
            }
            if (table.Columns.Contains("FiberMeasurementPassFailStatusBtoA"))
            {
                fieldInformation.Add("FiberMeasurementPassFailStatusBtoA", string.Empty);
            }

            if (table.Columns.Contains("ConnectorPassFailStatusImageAtoB"))
            {
                fieldInformation.Add("ConnectorPassFailStatusImageAtoB", string.Empty);
            }
            if (table.Columns.Contains("FiberPassFailStatusImageAtoB"))
            {
                fieldInformation.Add("FiberPassFailStatusImageAtoB", string.Empty);
            }
            if (table.Columns.Contains("ConnectorPassFailStatusImageBtoA"))
            {
                fieldInformation.Add("ConnectorPassFailStatusImageBtoA", string.Empty);
            }
            if (table.Columns.Contains("FiberPassFailStatusImageBtoA"))
            {
                fieldInformation.Add("FiberPassFailStatusImageBtoA", string.Empty);
            }

            if (table.Columns.Contains("CladdingDiameter"))
            {
                fieldInformation.Add("CladdingDiameter", string.Empty);
            }
            if (table.Columns.Contains("AnalysisMode"))
            {
                fieldInformation.Add("AnalysisMode", "ProbeSummaryPage." + Resources.TestParameter + "." + "Analysis mode");
            }
            if (table.Columns.Contains("AnalysisVersion"))
            {
                // AnalysisVersion and SoftwareVersion are the only summary fields placed under the
                // Results section.
                fieldInformation.Add("AnalysisVersion", "ProbeSummaryPage." + Resources.Results + "." + "AnalysisVersion");
            }
            if (table.Columns.Contains("SoftwareVersion"))
            {
                fieldInformation.Add("SoftwareVersion", "ProbeSummaryPage." + Resources.Results + "." + "Software Version");
            }

            if (table.Columns.Contains("ConnectorPassFailStatusImage"))
            {
                fieldInformation.Add("ConnectorPassFailStatusImage", string.Empty);
            }
            if (table.Columns.Contains("FiberPassFailStatusImage"))
            {
                fieldInformation.Add("FiberPassFailStatusImage", string.Empty);
            }

            if (table.Columns.Contains("KeyOrientation"))
            {
                fieldInformation.Add("KeyOrientation", "ProbeSummaryPage." + Resources.TestSettings + "." + "KeyOrientation");
            }
            if (table.Columns.Contains("Layout"))
            {
                fieldInformation.Add("Layout", "ProbeSummaryPage." + Resources.TestSettings + "." + "Layout");
            }
            if (table.Columns.Contains("Interface"))
            {
                fieldInformation.Add("Interface", "ProbeSummaryPage." + Resources.TestSettings + "." + "Interface");
            }
            // The column name uses an underscore, while the label leaf uses a slash, "APC/UPC".
            if (table.Columns.Contains("APC_UPC"))
            {
                fieldInformation.Add("APC_UPC", "ProbeSummaryPage." + Resources.TestSettings + "." + "APC/UPC");
            }
        }
    }
}
