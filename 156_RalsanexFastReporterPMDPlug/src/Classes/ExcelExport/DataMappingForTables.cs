/*
 * Builds, from a DataSet, a two-level lookup from table name to column name to a dotted field
 * path. MapFields checks for six known table names and passes each table it finds to its own
 * helper. Each helper registers an inner dictionary under the table's name, then adds one entry
 * for each recognized column that the table actually has. Paths are built from resource strings
 * joined with fixed labels, and some columns are kept with an empty path instead. A single shared
 * instance, reached through GetInstance, serves every caller and keeps no state between calls.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Resource = Ralsanex.FastReporter.PMDPlug.Properties.Resource;

namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    /// <summary>
    /// The mapper holds no state: each MapFields call creates a fresh result dictionary, so the one
    /// shared instance can be reused across calls without carrying anything over.
    /// </summary>
    sealed class DataMappingForTables : IMapReportFields
    {
        /// <summary>
        /// Created eagerly when the type is initialized; the private constructor below keeps this
        /// the only instance.
        /// </summary>
        private static readonly DataMappingForTables ClassInstance = new DataMappingForTables();
        private DataMappingForTables()
        {

        }
        /// <summary>
        /// Returns an outer dictionary keyed by DataTable.TableName, with one inner column-to-path
        /// dictionary for each recognized table found in ds. Tables with other names are ignored,
        /// and a data set holding none of the six yields an empty dictionary. ds must not be null,
        /// because ds.Tables is read straight away.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds)
        {


            var tableFields = new Dictionary<string, Dictionary<string, string>>();
            // Each table is mapped only if it is present, so a missing table leaves no key at all.
            // A present table with no recognized columns still gets an empty inner dictionary.
            if (ds.Tables.Contains("Identification"))
            {
                GeneralInformation(tableFields, ds.Tables["Identification"]);
            }

          
            if (ds.Tables.Contains("CustomIdentifiers"))
            {
                CustomIdentifiers(tableFields, ds.Tables["CustomIdentifiers"]);
            }
            

            if (ds.Tables.Contains("PMDSummary"))
            {
                Summary(tableFields, ds.Tables["PMDSummary"]);
            }

            if (ds.Tables.Contains("PMDThresholds"))
            {
               Thresholds(tableFields, ds.Tables["PMDThresholds"]);
            }

            if (ds.Tables.Contains("PMDStatistics"))
            {
                Statistics(tableFields, ds.Tables["PMDStatistics"]);
            }
            if (ds.Tables.Contains("PMDGraph"))
            {
                GraphImage(tableFields, ds.Tables["PMDGraph"]);
            }


            return tableFields;
        }

        /// <summary>
        /// The only way to obtain the mapper from inside the assembly; every call returns the same
        /// object.
        /// </summary>
        internal static DataMappingForTables GetInstance()
        {
            return ClassInstance;
        }


        /// <summary>
        /// Maps the identification table. Most paths take the form tab.group.label, where tab and
        /// group are resource strings; for example, with tab T and group G, a FileName column
        /// becomes "T.G.FileName". The cable, fiber and location identifiers go under the
        /// Identifiers group instead, and the unit and calibration columns go under the LocationA
        /// or LocationB groups.
        /// </summary>
        private void GeneralInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var myFields = new Dictionary<string, string>();
            string tabName = Resources.Identification;
            string group = Resources.GeneralIdentification;
            string identifiersGroup = Resources.Identifiers;

            // The inner dictionary is registered before it is filled, and the outer dictionary
            // holds that same object, so the entries added below appear in the result.
            // Dictionary.Add throws if this table name is already a key; MapFields looks up each
            // name once.
            tableFields.Add(table.TableName, myFields);

                // Each column check is independent, so a table lacking a column simply yields no
                // key for it.
                if (table.Columns.Contains("FileName"))
                {
                    myFields.Add("FileName", tabName + "." + group + ".FileName");
                }

                if (table.Columns.Contains("TestDate"))
                {
                    myFields.Add("TestDate", tabName + "." + group + ".Test date");
                }

                if (table.Columns.Contains("TestTime"))
                {
                    myFields.Add("TestTime", tabName + "." + group + ".Test time");
                }

                if (table.Columns.Contains("JobID"))
                {
                    myFields.Add("JobID", tabName + "." + group + ".Job ID");
                }

                if (table.Columns.Contains("Customer"))
                {
                    myFields.Add("Customer", tabName + "." + group + ".Customer");
                }

                if (table.Columns.Contains("Company"))
                {
                    myFields.Add("Company", tabName + "." + group + ".Company");
                }

                if (table.Columns.Contains("OperatorA"))
                {
                    myFields.Add("OperatorA", tabName + "." + group + ".Operator A");
                }

                if (table.Columns.Contains("OperatorB"))
                {
                    myFields.Add("OperatorB", tabName + "." + group + ".Operator B");
                }
                // These four columns map to positional slots, CableID to Identifiers0 through
                // LocationB to Identifiers3, all under the identifiersGroup resource rather than
                // the general group.
                if (table.Columns.Contains("CableID"))
                {
                    myFields.Add("CableID", tabName + "." + identifiersGroup + ".Identifiers0");
                }

                if (table.Columns.Contains("FiberID"))
                {
                    myFields.Add("FiberID", tabName + "." + identifiersGroup + ".Identifiers1");
                }

                if (table.Columns.Contains("LocationA"))
                {
                    myFields.Add("LocationA", tabName + "." + identifiersGroup + ".Identifiers2");
                }

                if (table.Columns.Contains("LocationB"))
                {
                    myFields.Add("LocationB", tabName + "." + identifiersGroup + ".Identifiers3");
                }
                
                // Comments is the only column here placed under the AdditionalInformation group.
                if (table.Columns.Contains("Comments"))
                {
                    string additionalLocation = Resources.AdditionalInformation;
                    myFields.Add("Comments", tabName + "." + additionalLocation + ".Comments");
                }
               
                
                // The A and B variants share a label but take their group from Resources.LocationA
                // or Resources.LocationB, so LocationAUnitModel gives tab + "." + LocationA +
                // ".Unit model" while the B column lands in the other group.
                if (table.Columns.Contains("LocationAUnitModel"))
                {
                    myFields.Add("LocationAUnitModel", tabName + "." + Resources.LocationA + ".Unit model");
                }
                
                if (table.Columns.Contains("LocationBUnitModel"))
                {
                    myFields.Add("LocationBUnitModel", tabName + "." + Resources.LocationB + ".Unit model");
                }

                if (table.Columns.Contains("LocationAUnitSerialNumber"))
                {
                    myFields.Add("LocationAUnitSerialNumber", tabName + "." + Resources.LocationA + ".Unit Serial Number");
                }
                
                if (table.Columns.Contains("LocationBUnitSerialNumber"))
                {
                    myFields.Add("LocationBUnitSerialNumber", tabName + "." + Resources.LocationB + ".Unit Serial Number");
                }
                
                if (table.Columns.Contains("LocationACalibrationDate"))
                {
                    myFields.Add("LocationACalibrationDate", tabName + "." + Resources.LocationA + ".Calibration date A");
                }

                if (table.Columns.Contains("LocationBCalibrationDate"))
                {
                    myFields.Add("LocationBCalibrationDate", tabName + "." + Resources.LocationB + ".Calibration date B");
                }

                // FilePassFailStatus maps to the Status label under the general group.
                if (table.Columns.Contains("FilePassFailStatus"))
                {
                    myFields.Add("FilePassFailStatus", tabName + "." + group + ".Status");
                }

                // This and the next two columns are kept as keys with an empty path instead of
                // being left out.
                if (table.Columns.Contains("MeasurementPassFailStatus"))
                {
                    myFields.Add("MeasurementPassFailStatus", string.Empty);
                }

                if (table.Columns.Contains("Indentifiers"))
                {
                    myFields.Add("Indentifiers", string.Empty);
                }
                if (table.Columns.Contains("Identifiers"))
                {
                myFields.Add("Identifiers", string.Empty);
            }
        }

        /// <summary>
        /// Maps the custom identifier table. IdentifierN columns, with N from 1 to 5, map to
        /// zero-based slots; for example, Identifier3Value becomes tab + ".Identifiers2.Value". The
        /// tab here comes from Resources.Identifiers, and there is no separate group segment.
        /// </summary>
        private void CustomIdentifiers(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var myFields = new Dictionary<string, string>();
            string tabName = Resources.Identifiers;

            tableFields.Add(table.TableName, myFields);

                if (table.Columns.Contains("Identifier1Name"))
                {
                    myFields.Add("Identifier1Name", tabName + ".Identifiers0.Name");
                }

                if (table.Columns.Contains("Identifier1Value"))
                {
                    myFields.Add("Identifier1Value", tabName + ".Identifiers0.Value");
                }

                if (table.Columns.Contains("Identifier2Name"))
                {
                    myFields.Add("Identifier2Name", tabName + ".Identifiers1.Name");
                }

                if (table.Columns.Contains("Identifier2Value"))
                {
                    myFields.Add("Identifier2Value", tabName + ".Identifiers1.Value");
                }

                if (table.Columns.Contains("Identifier3Name"))
                {
                    myFields.Add("Identifier3Name", tabName + ".Identifiers2.Name");
                }

                if (table.Columns.Contains("Identifier3Value"))
                {
                    myFields.Add("Identifier3Value", tabName + ".Identifiers2.Value");
                }

                if (table.Columns.Contains("Identifier4Name"))
                {
                    myFields.Add("Identifier4Name", tabName + ".Identifiers3.Name");
                }

                if (table.Columns.Contains("Identifier4Value"))
                {
                    myFields.Add("Identifier4Value", tabName + ".Identifiers3.Value");
                }

                if (table.Columns.Contains("Identifier5Name"))
                {
                    myFields.Add("Identifier5Name", tabName + ".Identifiers4.Name");
                }

                if (table.Columns.Contains("Identifier5Value"))
                {
                    myFields.Add("Identifier5Value", tabName + ".Identifiers4.Value");
                }
        }

        /// <summary>
        /// Maps the summary table with labels from the plug's own Resource class rather than the
        /// shared Resources class. The results group holds the PMD values, coefficients, Gaussian
        /// compliance and measured length. The TestParameter group holds From, To, fiber type and
        /// scan count, and the TestSettings group holds fiber length and UsedForStat.
        /// </summary>
        private void Summary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {

            var myFields = new Dictionary<string, string>();

            string tabName = Resource.Summary;
            string group = Resource.TestParameter;
            string testParams = Resource.TestSettings;
            string results = Resource.Results;
            tableFields.Add(table.TableName, myFields);

                if (table.Columns.Contains("PMDValue"))
                {
                    myFields.Add("PMDValue", tabName + "." + results + ".PMD value");
                }

                // Each pass/fail status column maps to the same path as its value column. Several
                // keys may share one path; only the keys must be unique within the inner
                // dictionary.
                if (table.Columns.Contains("PMDValuePassFailStatus"))
                {
                    myFields.Add("PMDValuePassFailStatus", tabName + "." + results + ".PMD value");
                }

                if (table.Columns.Contains("Coefficient"))
                {
                    myFields.Add("Coefficient", tabName + "." + results + ".PMD coefficient");
                }

                if (table.Columns.Contains("CoefficientPassFailStatus"))
                {
                    myFields.Add("CoefficientPassFailStatus", tabName + "." + results + ".PMD coefficient");
                }

                if (table.Columns.Contains("PMDValue2ndOrder"))
                {
                    myFields.Add("PMDValue2ndOrder", tabName + "." + results + ".PMD value, 2nd order");
                }

                if (table.Columns.Contains("PMDValue2ndOrderPassFailStatus"))
                {
                    myFields.Add("PMDValue2ndOrderPassFailStatus", tabName + "." + results + ".PMD value, 2nd order");
                }

                if (table.Columns.Contains("Coefficient2ndOrder"))
                {
                    myFields.Add("Coefficient2ndOrder", tabName + "." + results + ".PMD coefficient, 2nd order");
                }

                if (table.Columns.Contains("Coefficient2ndOrderPassFailStatus"))
                {
                    myFields.Add("Coefficient2ndOrderPassFailStatus", tabName + "." + results + ".PMD coefficient, 2nd order");
                }

                if (table.Columns.Contains("GaussianCompliance"))
                {
                    myFields.Add("GaussianCompliance", tabName + "." + results + ".Gaussian compliance");
                }

                if (table.Columns.Contains("From"))
                {
                    myFields.Add("From", tabName + "." + group + ".From");
                }

                if (table.Columns.Contains("To"))
                {
                    myFields.Add("To", tabName + "." + group + ".To");
                }

                if (table.Columns.Contains("FiberType"))
                {
                    myFields.Add("FiberType", tabName + "." + group + ".Fiber type");
                }

                if (table.Columns.Contains("FiberLength"))
                {
                    myFields.Add("FiberLength", tabName + "." + testParams + ".Fiber length");
                }

                if (table.Columns.Contains("UsedForStat"))
                {
                    myFields.Add("UsedForStat", tabName + "." + testParams + ".Used for stat");
                }

                if (table.Columns.Contains("MeasuredFiberLength"))
                {
                    myFields.Add("MeasuredFiberLength", tabName + "." + results + ".Measured Fiber Length");
                }

                if (table.Columns.Contains("NoOfScans"))
                {
                    myFields.Add("NoOfScans", tabName + "." + group + ".No of Scans");
                }

                // These two columns use a two-part path, the tab plus the column name, with no
                // group segment.
                if (table.Columns.Contains("PassFailStatusImage"))
                {
                    myFields.Add("PassFailStatusImage", tabName + ".PassFailStatusImage");
                }

                if (table.Columns.Contains("MeasurementPassFailStatus"))
                {
                    myFields.Add("MeasurementPassFailStatus", tabName + ".MeasurementPassFailStatus");
                }
            }

        /// <summary>
        /// Maps the thresholds table. Its paths have no tab segment: each starts with the pmd or
        /// pmdCoefficient resource string followed by a fixed label, so PMDFail gives pmd + ".Fail"
        /// and PMDCoefficientFail gives pmdCoefficient + ".Fail". ThresholdName is kept with an
        /// empty path.
        /// </summary>
        private static void Thresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var myFields = new Dictionary<string, string>();

            tableFields.Add(table.TableName, myFields);
                if (table.Columns.Contains("PMDApply"))
                {
                    myFields.Add("PMDApply", Properties.Resource.pmd + ".ApplyPMD");
                }

                if (table.Columns.Contains("PMDFail"))
                {
                    myFields.Add("PMDFail", Properties.Resource.pmd + ".Fail");
                }

                if (table.Columns.Contains("PMDCoefficientApply"))
                {
                    myFields.Add("PMDCoefficientApply", Properties.Resource.pmdCoefficient + ".ApplyPMDCoefficient");
                }

                if (table.Columns.Contains("PMDCoefficientFail"))
                {
                    myFields.Add("PMDCoefficientFail", Properties.Resource.pmdCoefficient + ".Fail");
                }

                if (table.Columns.Contains("ThresholdName"))
                {
                    myFields.Add("ThresholdName", string.Empty);
                }
            }

        /// <summary>
        /// Maps the graph table, whose single recognized column, GraphFromApplication, is kept with
        /// an empty path.
        /// </summary>
        private static void GraphImage(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var myFields = new Dictionary<string, string>();

            tableFields.Add(table.TableName, myFields);
                if (table.Columns.Contains("GraphFromApplication"))
                {
                    myFields.Add("GraphFromApplication", string.Empty);
                }
            }

        /// <summary>
        /// Maps the statistics table. Every recognized column gets an empty path, so the inner
        /// dictionary records which of these columns exist without giving any of them a location.
        /// Coefficient and UsedForStat also appear in the summary map, but each table has its own
        /// inner dictionary, so the keys do not collide.
        /// </summary>
        private static void Statistics(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var myFields = new Dictionary<string, string>();

            tableFields.Add(table.TableName, myFields);
                if (table.Columns.Contains("PMDDelay"))
                {
                    myFields.Add("PMDDelay", string.Empty);
                }

                if (table.Columns.Contains("PMDDelay2ndOrder"))
                {
                    myFields.Add("PMDDelay2ndOrder", string.Empty);
                }

                if (table.Columns.Contains("PMDDelayPassFailStatus"))
                {
                    myFields.Add("PMDDelayPassFailStatus", string.Empty);
                }

                if (table.Columns.Contains("PMDDelay2ndOrderPassFailStatus"))
                {
                    myFields.Add("PMDDelay2ndOrderPassFailStatus", string.Empty);
                }

                if (table.Columns.Contains("Coefficient"))
                {
                    myFields.Add("Coefficient", string.Empty);
                }

                if (table.Columns.Contains("CoefficientPassFailStatus"))
                {
                    myFields.Add("CoefficientPassFailStatus", string.Empty);
                }

                if (table.Columns.Contains("Coefficient2ndOrder"))
                {
                    myFields.Add("Coefficient2ndOrder", string.Empty);
                }
                if (table.Columns.Contains("Coefficient2ndOrderPassFailStatus"))
                {
                    myFields.Add("Coefficient2ndOrderPassFailStatus", string.Empty);
                }

                if (table.Columns.Contains("GausianCompliance"))
                {
                    myFields.Add("GausianCompliance", string.Empty);
                }

                if (table.Columns.Contains("UsedForStat"))
                {
                    myFields.Add("UsedForStat", string.Empty);
                }
            }
    }
}
