/*
 * Builds, for a report DataSet, a two-level lookup from table name to a map of column name to a
 * path string assembled from localized resource text. MapFields checks for seven known table names
 * and hands each table it finds to one private builder. Each builder registers a fresh column map
 * under the table's own name and then adds an entry only for the columns that table actually has.
 * Paths are mostly dot-joined segments, but the CDTable builder also joins with "|" and "'", and
 * several columns get an empty path. A single shared instance is exposed through GetInstance; it
 * holds no per-call state, and each MapFields call allocates new dictionaries.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.CDPlug.Classes.ExcelExport
{
    /// <summary>
    /// Sealed singleton implementing IMapReportFields. Its only field is the static instance, so
    /// the result of MapFields depends only on the DataSet passed in and the resource strings
    /// current at call time.
    /// </summary>
    internal sealed class DataMappingForTables : IMapReportFields
    {
        #region Construction & Destruction

        /// <summary>
        /// Private so that ClassInstance, created below, is the one instance that callers reach
        /// through GetInstance.
        /// </summary>
        private DataMappingForTables()
        { }

        #endregion

        #region Implementation of IMapReportFields

        /// <summary>
        /// Returns the shared instance; nothing is created or reset per call, since all mapping
        /// state lives in locals of MapFields and its builders.
        /// </summary>
        internal static DataMappingForTables GetInstance() => ClassInstance;


        private void GeneralInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // The column map is registered in tableFields before it is filled. Later additions
            // still show in the result because the outer dictionary holds a reference to this same
            // map. A table with none of the known columns therefore still yields an empty entry.
            Dictionary<string, string> columnMap = new Dictionary<string, string>();

            // Resource strings are read once into locals and reused as path segments for every
            // column below.
            var identification = Ralsanex.FastReporter.Common.Properties.Resources.Identification;
            var generalIdentification = Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification;
            var Identifiers = Ralsanex.FastReporter.Common.Properties.Resources.Identifiers;

            // Dictionary.Add throws ArgumentException if a map is already registered under this
            // table name, so each builder must run at most once per table name.
            tableFields.Add(table.TableName, columnMap);

            if (table.Columns.Contains("FileName"))
                columnMap.Add("FileName", identification + "." + generalIdentification + ".FileName");

            if (table.Columns.Contains("TestDate"))
                columnMap.Add("TestDate", identification + "." + generalIdentification + ".Test date");

            if (table.Columns.Contains("TestTime"))
                columnMap.Add("TestTime", identification + "." + generalIdentification + ".Test time");

            if (table.Columns.Contains("JobID"))
                columnMap.Add("JobID", identification + "." + generalIdentification + ".Job ID");

            if (table.Columns.Contains("Customer"))
                columnMap.Add("Customer", identification + "." + generalIdentification + ".Customer");

            if (table.Columns.Contains("Company"))
                columnMap.Add("Company", identification + "." + generalIdentification + ".Company");

            if (table.Columns.Contains("OperatorA"))
                columnMap.Add("OperatorA", identification + "." + generalIdentification + ".Operator A");

            if (table.Columns.Contains("OperatorB"))
                columnMap.Add("OperatorB", identification + "." + generalIdentification + ".Operator B");

            // The four standard identifier columns use the Identifiers resource as their middle
            // segment and zero-based leaves: CableID→Identifiers0, FiberID→Identifiers1,
            // LocationA→Identifiers2, LocationB→Identifiers3.
            if (table.Columns.Contains("CableID"))
                columnMap.Add("CableID", identification + "." + Identifiers + "." + "Identifiers0");

            if (table.Columns.Contains("FiberID"))
                columnMap.Add("FiberID", identification + "." + Identifiers + "." + "Identifiers1");

            if (table.Columns.Contains("LocationA"))
                columnMap.Add("LocationA", identification + "." + Identifiers + "." + "Identifiers2");

            if (table.Columns.Contains("LocationB"))
                columnMap.Add("LocationB", identification + "." + Identifiers + "." + "Identifiers3");

            // The AdditionalInformation resource is fetched only when a Comments column exists,
            // and it becomes the middle segment in place of generalIdentification.
            if (table.Columns.Contains("Comments"))
            {
                var additionalInformation = Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation;
                columnMap.Add("Comments", identification + "." + additionalInformation + ".Comments");
            }

            // Unit model, serial number and calibration date columns take the LocationA or
            // LocationB resource as their middle segment. The A/B side is therefore carried by the
            // path rather than only by the leaf text.
            if (table.Columns.Contains("LocationAUnitModel"))
                columnMap.Add("LocationAUnitModel", identification + "." + Ralsanex.FastReporter.Common.Properties.Resources.LocationA + ".Unit model");
            if (table.Columns.Contains("LocationBUnitModel"))
                columnMap.Add("LocationBUnitModel", identification + "." + Ralsanex.FastReporter.Common.Properties.Resources.LocationB + ".Unit model");

            if (table.Columns.Contains("LocationAUnitSerialNumber"))
                columnMap.Add("LocationAUnitSerialNumber",
                    identification + "." + Ralsanex.FastReporter.Common.Properties.Resources.LocationA + ".Unit Serial Number");
            if (table.Columns.Contains("LocationBUnitSerialNumber"))
                columnMap.Add("LocationBUnitSerialNumber",
                    identification + "." + Ralsanex.FastReporter.Common.Properties.Resources.LocationB + ".Unit Serial Number");

            // The calibration-date leaves still end in " A" or " B" even though the middle segment
            // already names the location; the resulting path includes both.
            if (table.Columns.Contains("LocationACalibrationDate"))
                columnMap.Add("LocationACalibrationDate",
                    identification + "." + Ralsanex.FastReporter.Common.Properties.Resources.LocationA + ".Calibration date A");
            if (table.Columns.Contains("LocationBCalibrationDate"))
                columnMap.Add("LocationBCalibrationDate",
                    identification + "." + Ralsanex.FastReporter.Common.Properties.Resources.LocationB + ".Calibration date B");

            if (table.Columns.Contains("FileType"))
                columnMap.Add("FileType", identification + "." + generalIdentification + ".FileType");

            // FilePassFailStatus maps to the leaf "Status" under the general identification
            // section.
            if (table.Columns.Contains("FilePassFailStatus"))
                columnMap.Add("FilePassFailStatus",
                    identification + "." + generalIdentification + ".Status");

            // These columns are mapped to string.Empty, so the key is present in the map but
            // carries no path.
            if (table.Columns.Contains("MeasurementPassFailStatus"))
                columnMap.Add("MeasurementPassFailStatus", string.Empty);

            // "Indentifiers" and "Identifiers" are checked independently; a table containing both
            // column names gets two entries, each with an empty path.
            if (table.Columns.Contains("Indentifiers"))
                columnMap.Add("Indentifiers", string.Empty);

            if (table.Columns.Contains("Identifiers"))
                columnMap.Add("Identifiers", string.Empty);
        }

        /// <summary>
        /// Maps the CustomIdentifiers table. Column numbers are one-based but the path indices are
        /// zero-based, so IdentifierN maps to IdentifierN-1. For example, Identifier3Value becomes
        /// Identifiers + ".Identifiers2.Value". Unlike GeneralInformation, these paths have no
        /// identification prefix.
        /// </summary>
        private void CustomIdentifiers(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> columnMap = new Dictionary<string, string>();

            var Identifiers = Ralsanex.FastReporter.Common.Properties.Resources.Identifiers;

            tableFields.Add(table.TableName, columnMap);

            if (table.Columns.Contains("Identifier1Name"))
                columnMap.Add("Identifier1Name", Identifiers + ".Identifiers0.Name");

            if (table.Columns.Contains("Identifier1Value"))
                columnMap.Add("Identifier1Value", Identifiers + ".Identifiers0.Value");

            if (table.Columns.Contains("Identifier2Name"))
                columnMap.Add("Identifier2Name", Identifiers + ".Identifiers1.Name");

            if (table.Columns.Contains("Identifier2Value"))
                columnMap.Add("Identifier2Value", Identifiers + ".Identifiers1.Value");

            if (table.Columns.Contains("Identifier3Name"))
                columnMap.Add("Identifier3Name", Identifiers + ".Identifiers2.Name");

            if (table.Columns.Contains("Identifier3Value"))
                columnMap.Add("Identifier3Value", Identifiers + ".Identifiers2.Value");

            if (table.Columns.Contains("Identifier4Name"))
                columnMap.Add("Identifier4Name", Identifiers + ".Identifiers3.Name");

            if (table.Columns.Contains("Identifier4Value"))
                columnMap.Add("Identifier4Value", Identifiers + ".Identifiers3.Value");

            if (table.Columns.Contains("Identifier5Name"))
                columnMap.Add("Identifier5Name", Identifiers + ".Identifiers4.Name");

            if (table.Columns.Contains("Identifier5Value"))
                columnMap.Add("Identifier5Value", Identifiers + ".Identifiers4.Value");

        }

        /// <summary>
        /// Maps the CDSummary table using the plug's own Resource strings rather than the Common
        /// ones. Every path starts with the summary segment and then a section: results,
        /// testParameter, analysisSettings or lambda0. For example, Step becomes summary + "." +
        /// testParameter + ".Step".
        /// </summary>
        private void Summary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> columnMap = new Dictionary<string, string>();

            var summary = Resource.Summary;
            var testParameter = Resource.TestParameter;
            var analysisSettings = Resource.AnalysisSettings;
            var results = Resource.Results;
            var lambda0 = Resource.Lambda0;

            tableFields.Add(table.TableName, columnMap);

            // A value column and its pass/fail status column map to the same path. Dispersion1550
            // and DispersionPassFailStatus1550 both yield summary.results."Dispersion @ 1550 nm";
            // their keys differ, so both entries coexist.
            if (table.Columns.Contains("Dispersion1550"))
                columnMap.Add("Dispersion1550", summary + "." + results + ".Dispersion @ 1550 nm");

            if (table.Columns.Contains("DispersionPassFailStatus1550"))
                columnMap.Add("DispersionPassFailStatus1550", summary + "." + results + ".Dispersion @ 1550 nm");

            // Leaf literals are used verbatim and differ in spacing, for example "Slope @1550 nm"
            // versus "Dispersion @ 1550 nm". Editing any leaf changes the produced path string.
            if (table.Columns.Contains("Slope1550"))
                columnMap.Add("Slope1550", summary + "." + results + ".Slope @1550 nm");

            if (table.Columns.Contains("Coefficient1550"))
                columnMap.Add("Coefficient1550", summary + "." + results + ".Coefficient @1550 nm");
            if (table.Columns.Contains("CoefficientPassFailStatus1550"))
                columnMap.Add("CoefficientPassFailStatus1550", summary + "." + results + ".Coefficient @1550 nm");
            

            // The same value/status pairing holds for maximum and minimum dispersion: each pair
            // shares one results path.
            if (table.Columns.Contains("MaxDispersion"))
                columnMap.Add("MaxDispersion", summary + "." + results + ".Maximum dispersion");
            if (table.Columns.Contains("MaxDispersionPassFailStatus"))
                columnMap.Add("MaxDispersionPassFailStatus", summary + "." + results + ".Maximum dispersion");
            
            if (table.Columns.Contains("MinDispersion"))
                columnMap.Add("MinDispersion", summary + "." + results + ".Minimum dispersion");
            if (table.Columns.Contains("MinDispersionPassFailStatus"))
                columnMap.Add("MinDispersionPassFailStatus", summary + "." + results + ".Minimum dispersion");

            if (table.Columns.Contains("MeasuredFiberLength"))
                columnMap.Add("MeasuredFiberLength", summary + "." + results + ".Measured Fiber Length");


            // All secondary-wavelength summary columns are mapped to string.Empty.
            if (table.Columns.Contains("SecondaryWavelength"))
                columnMap.Add("SecondaryWavelength", string.Empty);
            if (table.Columns.Contains("SecondaryWavelengthCoefficient"))
                columnMap.Add("SecondaryWavelengthCoefficient", string.Empty);
            if (table.Columns.Contains("SecondaryWavelengthCoefficientPassFailStatus"))
                columnMap.Add("SecondaryWavelengthCoefficientPassFailStatus", string.Empty);

            if (table.Columns.Contains("SecondaryWavelengthDispersion"))
                columnMap.Add("SecondaryWavelengthDispersion", string.Empty);
            if (table.Columns.Contains("SecondaryWavelengthDispersionPassFailStatus"))
                columnMap.Add("SecondaryWavelengthDispersionPassFailStatus", string.Empty);

            if (table.Columns.Contains("SecondaryWavelengthSlope"))
                columnMap.Add("SecondaryWavelengthSlope", string.Empty);


            // Acquisition range, step and averaging time fall under the testParameter section, and
            // the results range, fiber type, RGD fit and fiber length under analysisSettings.
            if (table.Columns.Contains("AcquisitionFrom"))
                columnMap.Add("AcquisitionFrom", summary + "." + testParameter + ".Acqisition from");
            if (table.Columns.Contains("AcquisitionTo"))
                columnMap.Add("AcquisitionTo", summary + "." + testParameter + ".Acqisition to");
            
            if (table.Columns.Contains("Step"))
                columnMap.Add("Step", summary + "." + testParameter + ".Step");
            if (table.Columns.Contains("AveragingTime"))
                columnMap.Add("AveragingTime", summary + "." + testParameter + ".Averaging time");
            
            if (table.Columns.Contains("ResultsFrom"))
                columnMap.Add("ResultsFrom", summary + "." + analysisSettings + ".Results from");
            
            if (table.Columns.Contains("ResultsTo"))
                columnMap.Add("ResultsTo", summary + "." + analysisSettings + ".Results to");

            if (table.Columns.Contains("FiberType"))
                columnMap.Add("FiberType", summary + "." + analysisSettings + ".Fiber type");

            if (table.Columns.Contains("RGDDataFit"))
                columnMap.Add("RGDDataFit", summary + "." + analysisSettings + ".RGD data fit");

            if (table.Columns.Contains("FiberLength"))
                columnMap.Add("FiberLength", summary + "." + analysisSettings + ".Fiber length");

            // Slope and SlopePassFailStatus share the lambda0 slope path, and LambdaZero has its
            // own leaf in the same section.
            if (table.Columns.Contains("LambdaZero"))
                columnMap.Add("LambdaZero", summary + "." + lambda0 + ".Lambda Zero");

            if (table.Columns.Contains("Slope"))
                columnMap.Add("Slope", summary + "." + lambda0 + ".Slope");
            
            if (table.Columns.Contains("SlopePassFailStatus"))
                columnMap.Add("SlopePassFailStatus", summary + "." + lambda0 + ".Slope");

            // These two entries have only two segments, summary and a leaf, with no section in
            // between.
            if (table.Columns.Contains("PassFailStatusImage"))
                columnMap.Add("PassFailStatusImage", summary + ".PassFailStatusImage");

            if (table.Columns.Contains("MeasurementPassFailStatus"))
                columnMap.Add("MeasurementPassFailStatus", summary + ".MeasurementPassFailStatus");
        }

        /// <summary>
        /// Maps the CDSummaryLambdaZeroSlopes table into the same summary/lambda0 section used by
        /// Summary, so several keys here produce paths identical to entries in the CDSummary map.
        /// </summary>
        private void LambdaZeroSlopes(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var lambda0 = Resource.Lambda0;
            var summary = Resource.Summary;
            Dictionary<string, string> columnMap = new Dictionary<string, string>();
            tableFields.Add(table.TableName, columnMap);

            // Wavelength maps to the "Lambda Zero" leaf, not a wavelength leaf, so it shares its
            // path with CDWavelength below.
            if (table.Columns.Contains("Wavelength"))
                columnMap.Add("Wavelength", summary + "." + lambda0 + ".Lambda Zero");
            if (table.Columns.Contains("Slope"))
                columnMap.Add("Slope", summary + "." + lambda0 + ".Slope");
            // The status column for the slope maps to the same slope path as the value above it.
            if (table.Columns.Contains("SlopePassFailStatus"))
                columnMap.Add("SlopePassFailStatus", summary + "." + lambda0 + ".Slope");


            // CDWavelength and its status column both resolve to the "Lambda Zero" path, matching
            // the Wavelength entry above.
            if (table.Columns.Contains("CDWavelength"))
                columnMap.Add("CDWavelength", summary + "." + lambda0 + ".Lambda Zero");

            if (table.Columns.Contains("CDWavelengthPassFailStatus"))
                columnMap.Add("CDWavelengthPassFailStatus", summary + "." + lambda0 + ".Lambda Zero");
        }

        /// <summary>
        /// Maps the CDThresholds table. Paths have no summary prefix: each is a threshold-name
        /// resource followed by either ".Threshold Apply" or ".Fail Value". Maximum and minimum
        /// variants of a threshold share paths, so DispersionApply and MinDispersionApply both
        /// become DispersionThresholdName + ".Threshold Apply".
        /// </summary>
        private void Thresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> columnMap = new Dictionary<string, string>();

            tableFields.Add(table.TableName, columnMap);


            if (table.Columns.Contains("DispersionApply"))
                columnMap.Add("DispersionApply", Resource.DispersionThresholdName + ".Threshold Apply");
            if (table.Columns.Contains("DispersionFail"))
                columnMap.Add("DispersionFail", Resource.DispersionThresholdName + ".Fail Value");


            if (table.Columns.Contains("MinDispersionApply"))
                columnMap.Add("MinDispersionApply", Resource.DispersionThresholdName + ".Threshold Apply");
            if (table.Columns.Contains("MinDispersionFail"))
                columnMap.Add("MinDispersionFail", Resource.DispersionThresholdName + ".Fail Value");

            // string.Format inserts 1550 into the DispersionAtWavelength resource. If that text
            // were "Dispersion @ {0} nm", the path would be "Dispersion @ 1550 nm.Threshold
            // Apply". A format item other than {0} in the resource would make string.Format throw
            // FormatException.
            if (table.Columns.Contains("Dispersion1550Apply"))
                columnMap.Add("Dispersion1550Apply", string.Format(Resource.DispersionAtWavelength, 1550) + ".Threshold Apply");
            if (table.Columns.Contains("Dispersion1550Fail"))
                columnMap.Add("Dispersion1550Fail", string.Format(Resource.DispersionAtWavelength, 1550) + ".Fail Value");


            if (table.Columns.Contains("MinDispersion1550Apply"))
                columnMap.Add("MinDispersion1550Apply", string.Format(Resource.DispersionAtWavelength, 1550) + ".Threshold Apply");
            if (table.Columns.Contains("MinDispersion1550Fail"))
                columnMap.Add("MinDispersion1550Fail", string.Format(Resource.DispersionAtWavelength, 1550) + ".Fail Value");

            // Coefficient thresholds at 1550 use the fixed DispersionCoeffat1550Name resource
            // rather than the formatted DispersionAtWavelength text.
            if (table.Columns.Contains("DispersionCoefficient1550Apply"))
                columnMap.Add("DispersionCoefficient1550Apply", Resource.DispersionCoeffat1550Name + ".Threshold Apply");
            if (table.Columns.Contains("DispersionCoefficient1550Fail"))
                columnMap.Add("DispersionCoefficient1550Fail", Resource.DispersionCoeffat1550Name + ".Fail Value");

            if (table.Columns.Contains("MinDispersionCoefficient1550Apply"))
                columnMap.Add("MinDispersionCoefficient1550Apply", Resource.DispersionCoeffat1550Name + ".Threshold Apply");
            if (table.Columns.Contains("MinDispersionCoefficient1550Fail"))
                columnMap.Add("MinDispersionCoefficient1550Fail", Resource.DispersionCoeffat1550Name + ".Fail Value");


            // Slope and slope-coefficient thresholds follow the same pattern, with their minimum
            // variants sharing paths with the unprefixed ones.
            if (table.Columns.Contains("SlopeApply"))
                columnMap.Add("SlopeApply", Resource.SlopeAtLambdaZero + ".Threshold Apply");
            if (table.Columns.Contains("SlopeFail"))
                columnMap.Add("SlopeFail", Resource.SlopeAtLambdaZero + ".Fail Value");


            if (table.Columns.Contains("MinSlopeApply"))
                columnMap.Add("MinSlopeApply", Resource.SlopeAtLambdaZero + ".Threshold Apply");
            if (table.Columns.Contains("MinSlopeFail"))
                columnMap.Add("MinSlopeFail", Resource.SlopeAtLambdaZero + ".Fail Value");


            if (table.Columns.Contains("SlopeCoefficientApply"))
                columnMap.Add("SlopeCoefficientApply", Resource.SlopeCoefficientAtLambdaZero + ".Threshold Apply");
            if (table.Columns.Contains("SlopeCoefficientFail"))
                columnMap.Add("SlopeCoefficientFail", Resource.SlopeCoefficientAtLambdaZero + ".Fail Value");

            if (table.Columns.Contains("MinSlopeCoefficientApply"))
                columnMap.Add("MinSlopeCoefficientApply", Resource.SlopeCoefficientAtLambdaZero + ".Threshold Apply");
            if (table.Columns.Contains("MinSlopeCoefficientFail"))
                columnMap.Add("MinSlopeCoefficientFail", Resource.SlopeCoefficientAtLambdaZero + ".Fail Value");

            // ThresholdName is the only threshold path built from a literal with no resource
            // segment.
            if (table.Columns.Contains("ThresholdName"))
                columnMap.Add("ThresholdName", "Threshold Name.Threshold Name");

            // Secondary-wavelength thresholds get real paths here, unlike the secondary-wavelength
            // summary columns, which map to empty strings.
            if (table.Columns.Contains("MaxDispersionSecondaryWavelengthApply"))
                columnMap.Add("MaxDispersionSecondaryWavelengthApply", Resource.DispersionAtSecondaryWavelength + ".Threshold Apply");

            if (table.Columns.Contains("MaxDispersionSecondaryWavelengthFail"))
                columnMap.Add("MaxDispersionSecondaryWavelengthFail", Resource.DispersionAtSecondaryWavelength + ".Fail Value");

            if (table.Columns.Contains("MinDispersionSecondaryWavelengthApply"))
                columnMap.Add("MinDispersionSecondaryWavelengthApply", Resource.DispersionAtSecondaryWavelength + ".Threshold Apply");

            if (table.Columns.Contains("MinDispersionSecondaryWavelengthFail"))
                columnMap.Add("MinDispersionSecondaryWavelengthFail", Resource.DispersionAtSecondaryWavelength + ".Fail Value");


            if (table.Columns.Contains("MaxDispersionCoefficientSecondaryWavelengthApply"))
                columnMap.Add("MaxDispersionCoefficientSecondaryWavelengthApply", Resource.DispersionCoeffatSecondaryWavelengthName + ".Threshold Apply");

            if (table.Columns.Contains("MaxDispersionCoefficientSecondaryWavelengthFail"))
                columnMap.Add("MaxDispersionCoefficientSecondaryWavelengthFail", Resource.DispersionCoeffatSecondaryWavelengthName + ".Fail Value");

            if (table.Columns.Contains("MinDispersionCoefficientSecondaryWavelengthApply"))
                columnMap.Add("MinDispersionCoefficientSecondaryWavelengthApply", Resource.DispersionCoeffatSecondaryWavelengthName + ".Threshold Apply");

            if (table.Columns.Contains("MinDispersionCoefficientSecondaryWavelengthFail"))
                columnMap.Add("MinDispersionCoefficientSecondaryWavelengthFail", Resource.DispersionCoeffatSecondaryWavelengthName + ".Fail Value");

            // The lambda-zero wavelength limits have no "Fail" suffix in their column names but
            // still map to ".Fail Value". Their "Apply" columns map to ".Threshold Apply". These
            // paths use the Resource.LambdaZero segment, not Resource.Lambda0.
            if (table.Columns.Contains("MinLambdaZeroWavelength"))
                columnMap.Add("MinLambdaZeroWavelength", Resource.LambdaZero + ".Fail Value");

            if (table.Columns.Contains("MaxLambdaZeroWavelength"))
                columnMap.Add("MaxLambdaZeroWavelength", Resource.LambdaZero + ".Fail Value");

            if (table.Columns.Contains("MinLambdaZeroWavelengthApply"))
                columnMap.Add("MinLambdaZeroWavelengthApply", Resource.LambdaZero + ".Threshold Apply");

            if (table.Columns.Contains("MaxLambdaZeroWavelengthApply"))
                columnMap.Add("MaxLambdaZeroWavelengthApply", Resource.LambdaZero + ".Threshold Apply");
        }

        /// <summary>
        /// Dispatches each known table to its builder in a fixed order and skips tables that are
        /// absent; a DataSet with none of them yields an empty dictionary. A null ds throws at
        /// ds.Tables. For example, a CDSummary table holding only Dispersion1550 and Step produces
        /// {"CDSummary": {"Dispersion1550": summary.results."Dispersion @ 1550 nm", "Step":
        /// summary.testParameter."Step"}}.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds)
        {
            Dictionary<string, Dictionary<string, string>> tableFields = new Dictionary<string, Dictionary<string, string>>();

            // The lookup name and the key the builder registers can differ: the builder keys on
            // table.TableName, as returned by the DataTableCollection.
            if (ds.Tables.Contains("Identification"))
                GeneralInformation(tableFields, ds.Tables["Identification"]);

            if (ds.Tables.Contains("CustomIdentifiers"))
                CustomIdentifiers(tableFields, ds.Tables["CustomIdentifiers"]);

            if (ds.Tables.Contains("CDSummary"))
                Summary(tableFields, ds.Tables["CDSummary"]);

            if (ds.Tables.Contains("CDSummaryLambdaZeroSlopes"))
                LambdaZeroSlopes(tableFields, ds.Tables["CDSummaryLambdaZeroSlopes"]);

            if (ds.Tables.Contains("CDThresholds"))
                Thresholds(tableFields, ds.Tables["CDThresholds"]);
            
            if (ds.Tables.Contains("CDGraph"))
                CdGraph(tableFields, ds.Tables["CDGraph"]);

            if (ds.Tables.Contains("CDTable"))
                CdTable(tableFields, ds.Tables["CDTable"]);
            
            // The returned dictionary is freshly allocated per call; callers may modify it without
            // affecting later calls.
            return tableFields;
        }

        /// <summary>
        /// Maps the CDTable columns to column-header strings built from resources rather than
        /// dotted section paths. Some headers join two resource names with "|", and pass/fail
        /// columns append a threshold name after "'". For example, DispersionPassFailStatus becomes
        /// DispersionName + "'" + DispersionThresholdName.
        /// </summary>
        private static void CdTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var columnMap = new Dictionary<string, string>();
            // Wavelength header text, reused both for Wavelength and for AcquisitionWavelength
            // below, so those two keys map to the same string.
            string wavelengthColumn = Resource.CDResultDataColumnWavelengthName + "|" + Resource.CDResultDataColumnLambdaName;
            string dispersionColumn = Resource.DispersionName;
            string dispersionCoeffColumn = Resource.CDResultDataColumnDispersionCoeff + "|" + Resource.Coefficient;
            string rgdColumn = Resource.CDResultDataColumnGroupDelayName;
            string fittedRGD = Resource.CDResultDataColumnFittedName + "|" + Resource.CDResultDataColumnDelayName;
            string deviationName = Resource.CDResultDataColumnDeviationName;
            string trueRgd = Resource.CDResultDataRGDDataColumn;
            string used = Resource.CDResultDataColumnIsUsedName;

            tableFields.Add(table.TableName, columnMap);

            if (table.Columns.Contains("Wavelength"))
                columnMap.Add("Wavelength", wavelengthColumn);

            if (table.Columns.Contains("Dispersion"))
                columnMap.Add("Dispersion", dispersionColumn);
            if (table.Columns.Contains("DispersionPassFailStatus"))
                columnMap.Add("DispersionPassFailStatus", dispersionColumn + "'" + Resource.DispersionThresholdName);

            if (table.Columns.Contains("DispersionCoefficient"))
                columnMap.Add("DispersionCoefficient", dispersionCoeffColumn);
            // The coefficient status column appends the 1550 coefficient threshold name, mirroring
            // how the dispersion status appends the dispersion threshold name.
            if (table.Columns.Contains("DispersionCoefficientPassFailStatus"))
                columnMap.Add("DispersionCoefficientPassFailStatus", dispersionCoeffColumn + "'" + Resource.DispersionCoeffat1550Name);

            // RGD, FittedRGD, RGDDeviation, TrueRGD and Used each have a distinct header with no
            // threshold suffix.
            if (table.Columns.Contains("RGD"))
                columnMap.Add("RGD", rgdColumn);

            if (table.Columns.Contains("FittedRGD"))
                columnMap.Add("FittedRGD", fittedRGD);

            if (table.Columns.Contains("RGDDeviation"))
                columnMap.Add("RGDDeviation", deviationName);

            if (table.Columns.Contains("TrueRGD"))
                columnMap.Add("TrueRGD", trueRgd);

            if (table.Columns.Contains("Used"))
                columnMap.Add("Used", used);
            
            if (table.Columns.Contains("AcquisitionWavelength"))
                columnMap.Add("AcquisitionWavelength", wavelengthColumn);
        }

        /// <summary>
        /// Maps the CDGraph table. Its only recognized column, GraphFromApplication, gets the path
        /// ".", which holds no resource segment.
        /// </summary>
        private static void CdGraph(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> columnMap = new Dictionary<string, string>();
            tableFields.Add(table.TableName, columnMap);

            if (table.Columns.Contains("GraphFromApplication"))
                columnMap.Add("GraphFromApplication", ".");
        }

        /// <summary>
        /// Static readonly and initialized by the type initializer, so the instance exists before
        /// GetInstance first returns it and cannot be replaced afterwards.
        /// </summary>
        private static readonly DataMappingForTables ClassInstance = new DataMappingForTables();

        #endregion
    }
}
