/*
 * Builds, for an Excel export, a nested dictionary that pairs each DataSet table with the columns
 * to export and a label or dotted path for each column. Each inner dictionary is keyed by the
 * table's name, sometimes with a suffix added. MapFields is the entry point: it checks which
 * tables the DataSet holds and passes each one to a helper that adds one inner dictionary to the
 * shared outer one. It stops early when there is no PowerMeterTable, and otherwise picks which
 * power-meter variants to map from the types of the currently selected measurements. Every helper
 * adds only the columns the table actually contains, so absent columns are simply left out of the
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Ralsanex.FastReporter.PPMPlug350.Classes.Fiber;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport
{
    /// <summary>
    /// Field mapper for power-meter reports; holds no instance fields, so one shared object serves
    /// every caller.
    /// </summary>
    internal class DataMappingForTables : IMapReportFields
    {
        /// <summary>
        /// Created once when the type is initialised and handed out by GetInstance.
        /// </summary>
        private static readonly DataMappingForTables ClassInstance = new DataMappingForTables();

        /// <summary>
        /// Private so that GetInstance is the only way to obtain the mapper.
        /// </summary>
        private DataMappingForTables()
        {
        }

        internal static DataMappingForTables GetInstance()
        {
            return ClassInstance;
        }

        /// <summary>
        /// Maps the threshold table under its own name. Fail, apply and warning columns of one
        /// limit share one label, so values repeat while keys stay unique. Layout, image and
        /// not-evaluated columns get an empty label.
        /// </summary>
        private static void Thresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // The inner dictionary is registered before it is filled; later Adds still show up
            // because the outer dictionary holds the same reference. Dictionary.Add throws
            // ArgumentException if this table name is already a key.
            tableFields.Add(table.TableName, fields);

            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", "Wavelength");
            }
            if (table.Columns.Contains("MaxPowerFail"))
            {
                fields.Add("MaxPowerFail", "Maximum Power");
            }
            if (table.Columns.Contains("MaxPowerApply"))
            {
                fields.Add("MaxPowerApply", "Maximum Power");
            }
            if (table.Columns.Contains("MaxPowerWarning"))
            {
                fields.Add("MaxPowerWarning", "Maximum Power");
            }
            if (table.Columns.Contains("MinPowerFail"))
            {
                fields.Add("MinPowerFail", "Minimum Power");
            }
            if (table.Columns.Contains("MinPowerApply"))
            {
                fields.Add("MinPowerApply", "Minimum Power");
            }
            if (table.Columns.Contains("MinPowerWarning"))
            {
                fields.Add("MinPowerWarning", "Minimum Power");
            }
            if (table.Columns.Contains("OPMMinRelativePowerFail"))
            {
                fields.Add("OPMMinRelativePowerFail", "Minimum Relative Power");
            }
            if (table.Columns.Contains("OPMMinRelativePowerApply"))
            {
                fields.Add("OPMMinRelativePowerApply", "Minimum Relative Power");
            }
            if (table.Columns.Contains("MinPowerFailWithUnit"))
            {
                fields.Add("MinPowerFailWithUnit", "Minimum Power");
            }
            if (table.Columns.Contains("MaxPowerFailWithUnit"))
            {
                fields.Add("MaxPowerFailWithUnit", "Maximum Power");
            }
            // From here on the label is an empty string rather than a caption.
            if (table.Columns.Contains("PredefinedThresholds"))
            {
                fields.Add("PredefinedThresholds", string.Empty);
            }
            if (table.Columns.Contains("FibersLayout"))
            {
                fields.Add("FibersLayout", string.Empty);
            }
            if (table.Columns.Contains("FibersLayoutImage"))
            {
                fields.Add("FibersLayoutImage", string.Empty);
            }
            if (table.Columns.Contains("FibersNotEvaluated"))
            {
                fields.Add("FibersNotEvaluated", string.Empty);
            }
            if (table.Columns.Contains("FibersNotEvaluatedImage"))
            {
                fields.Add("FibersNotEvaluatedImage", string.Empty);
            }
        }

        /// <summary>
        /// Maps summary columns to dotted paths built from resource strings. For example, if
        /// Summary resolves to "S" and TestSettings to "T", PPMCurrentCorrectionFactor1310 maps to
        /// "S.T.Upstream Correction factor". The Current and Original columns with the same suffix
        /// get the same path.
        /// </summary>
        private static void PowerMeterSummary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Both resource strings are read once here and reused in every path below.
            string summaryConstant = Properties.Resource.Summary;
            string testSetttingsConstant = Properties.Resource.TestSettings;
            tableFields.Add(table.TableName, fields);

            // Status columns sit directly under the summary prefix, without the test-settings
            // segment.
            if (table.Columns.Contains("PassFailStatusImage"))
            {
                fields.Add("PassFailStatusImage", summaryConstant + ".PassFailStatusImage");
            }
            if (table.Columns.Contains("MeasurementPassFailStatus"))
            {
                fields.Add("MeasurementPassFailStatus", summaryConstant + ".MeasurementPassFailStatus");
            }
            if (table.Columns.Contains("PPMCurrentCorrectionFactor1310"))
            {
                fields.Add("PPMCurrentCorrectionFactor1310", summaryConstant + "." + testSetttingsConstant + ".Upstream Correction factor");
            }
            if (table.Columns.Contains("PPMOriginalCorrectionFactor1310"))
            {
                fields.Add("PPMOriginalCorrectionFactor1310", summaryConstant + "." + testSetttingsConstant + ".Upstream Correction factor");
            }
            if (table.Columns.Contains("PPMCurrentCorrectionFactor1490"))
            {
                fields.Add("PPMCurrentCorrectionFactor1490", summaryConstant + "." + testSetttingsConstant + ".Downstream Correction factor");
            }
            if (table.Columns.Contains("PPMOriginalCorrectionFactor1490"))
            {
                fields.Add("PPMOriginalCorrectionFactor1490", summaryConstant + "." + testSetttingsConstant + ".Downstream Correction factor");
            }
            if (table.Columns.Contains("PPMCurrentCorrectionFactor1550"))
            {
                fields.Add("PPMCurrentCorrectionFactor1550", summaryConstant + "." + testSetttingsConstant + ".Video Correction factor");
            }
            if (table.Columns.Contains("PPMOriginalCorrectionFactor1550"))
            {
                fields.Add("PPMOriginalCorrectionFactor1550", summaryConstant + "." + testSetttingsConstant + ".Video Correction factor");
            }
            // The OPM correction factors use a path without any upstream, downstream or video
            // qualifier.
            if (table.Columns.Contains("OPMCurrentCorrectionFactor"))
            {
                fields.Add("OPMCurrentCorrectionFactor", summaryConstant + "." + testSetttingsConstant + ".Correction factor");
            }
            if (table.Columns.Contains("OPMOriginalCorrectionFactor"))
            {
                fields.Add("OPMOriginalCorrectionFactor", summaryConstant + "." + testSetttingsConstant + ".Correction factor");
            }
        }

        /// <summary>
        /// Maps the power table under its name plus "OPM", which gives "PowerMeterTableOPM" when
        /// called from MapFields. This has the most columns of the variants.
        /// </summary>
        private static void PowerMeterTableForOpm(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            tableFields.Add(table.TableName + "OPM", fields);

            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", Properties.Resource.Wavelength);
            }
            if (table.Columns.Contains("Power"))
            {
                fields.Add("Power", Properties.Resource.Power);
            }
            // Pass/fail status columns get the literal strings "PowerStatus" and
            // "RelativePowerStatus", not resource captions.
            if (table.Columns.Contains("PowerPassFailStatus"))
            {
                fields.Add("PowerPassFailStatus", "PowerStatus");
            }
            if (table.Columns.Contains("OPMRelativePower"))
            {
                fields.Add("OPMRelativePower", Properties.Resource.RelativePower);
            }
            if (table.Columns.Contains("OPMRelativePowerPassFailStatus"))
            {
                fields.Add("OPMRelativePowerPassFailStatus", "RelativePowerStatus");
            }
            if (table.Columns.Contains("OPMReference"))
            {
                fields.Add("OPMReference", Properties.Resource.ReferencePower);
            }
            if (table.Columns.Contains("PowerWithUnit"))
            {
                fields.Add("PowerWithUnit", Properties.Resource.Power);
            }
            if (table.Columns.Contains("MaxPower"))
            {
                fields.Add("MaxPower", Properties.Resource.MaximumPower);
            }
            if (table.Columns.Contains("MinPower"))
            {
                fields.Add("MinPower", Properties.Resource.MinimumPower);
            }
            if (table.Columns.Contains("MaxPowerPassFailStatus"))
            {
                fields.Add("MaxPowerPassFailStatus", Properties.Resource.Power);
            }
            if (table.Columns.Contains("MinPowerPassFailStatus"))
            {
                fields.Add("MinPowerPassFailStatus", Properties.Resource.Power);
            }
            // ITUChannel through FiberType are each paired with the Power resource string.
            if (table.Columns.Contains("ITUChannel"))
            {
                fields.Add("ITUChannel", Properties.Resource.Power);
            }
            if (table.Columns.Contains("ApplicationName"))
            {
                fields.Add("ApplicationName", Properties.Resource.Power);
            }
            if (table.Columns.Contains("PonTechnology"))
            {
                fields.Add("PonTechnology", Properties.Resource.Power);
            }
            if (table.Columns.Contains("Modulation"))
            {
                fields.Add("Modulation", Properties.Resource.Power);
            }
            if (table.Columns.Contains("Tone"))
            {
                fields.Add("Tone", Properties.Resource.Power);
            }
            if (table.Columns.Contains("FiberType"))
            {
                fields.Add("FiberType", Properties.Resource.Power);
            }
            // Standard and Direction take their captions from the Common resources instead of this
            // project's resources.
            if (table.Columns.Contains("Standard"))
            {
                fields.Add("Standard", Common.Properties.Resources.Standard);
            }
            if (table.Columns.Contains("Direction"))
            {
                fields.Add("Direction", Common.Properties.Resources.Direction);
            }
        }

        /// <summary>
        /// PPM variant of the power table, keyed by the table name plus "PPM". It maps only
        /// wavelength, power and power status.
        /// </summary>
        private static void PowerMeterTableForPpm(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            tableFields.Add(table.TableName + "PPM", fields);

            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", Properties.Resource.Wavelength);
            }
            if (table.Columns.Contains("Power"))
            {
                fields.Add("Power", Properties.Resource.Power);
            }
            if (table.Columns.Contains("PowerPassFailStatus"))
            {
                fields.Add("PowerPassFailStatus", "PowerStatus");
            }
        }

        /// <summary>
        /// OPM variant of the power table for OLTS measurements. The suffix contains a comma and a
        /// space, giving "PowerMeterTableOLTS, OPM". It has the three PPM columns plus
        /// PowerWithUnit.
        /// </summary>
        private static void PowerMeterTableForOpmOlts(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            tableFields.Add(table.TableName + "OLTS, OPM", fields);

            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", Properties.Resource.Wavelength);
            }
            if (table.Columns.Contains("Power"))
            {
                fields.Add("Power", Properties.Resource.Power);
            }
            if (table.Columns.Contains("PowerPassFailStatus"))
            {
                fields.Add("PowerPassFailStatus", "PowerStatus");
            }
            if (table.Columns.Contains("PowerWithUnit"))
            {
                fields.Add("PowerWithUnit", Properties.Resource.Power);
            }
        }

        /// <summary>
        /// PPM variant of the power table for OLTS measurements, keyed for example
        /// "PowerMeterTableOLTS, PPM". MapFields calls it when a selected PmOltsMeasurement has
        /// type "PPM".
        /// </summary>
        private static void PowerMeterTableForPpmOlts(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            tableFields.Add(table.TableName + "OLTS, PPM", fields);

            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", Properties.Resource.Wavelength);
            }
            if (table.Columns.Contains("Power"))
            {
                fields.Add("Power", Properties.Resource.Power);
            }
            if (table.Columns.Contains("PowerPassFailStatus"))
            {
                fields.Add("PowerPassFailStatus", "PowerStatus");
            }
        }

        /// <summary>
        /// OLM variant of the OPM table. Unlike the other suffixes, "opmolm" is lower case, so the
        /// key reads "PowerMeterTableopmolm".
        /// </summary>
        private static void PowerMeterTableForOpmOlm(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            tableFields.Add(table.TableName + "opmolm", fields);

            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", Properties.Resource.Wavelength);
            }
            if (table.Columns.Contains("Power"))
            {
                fields.Add("Power", Properties.Resource.Power);
            }
            if (table.Columns.Contains("PowerPassFailStatus"))
            {
                fields.Add("PowerPassFailStatus", "PowerStatus");
            }
            if (table.Columns.Contains("PowerWithUnit"))
            {
                fields.Add("PowerWithUnit", Properties.Resource.Power);
            }
        }

        /// <summary>
        /// OLM variant of the PPM table, keyed with the lower-case suffix "ppmolm". It adds
        /// PonTechnology with the Power label.
        /// </summary>
        private static void PowerMeterTableForPpmOlm(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            tableFields.Add(table.TableName + "ppmolm", fields);

            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", Properties.Resource.Wavelength);
            }

            if (table.Columns.Contains("Power"))
            {
                fields.Add("Power", Properties.Resource.Power);
            }

            if (table.Columns.Contains("PowerPassFailStatus"))
            {
                fields.Add("PowerPassFailStatus", "PowerStatus");
            }
            
            if (table.Columns.Contains("PonTechnology"))
            {
                fields.Add("PonTechnology", Properties.Resource.Power);
            }
        }

        /// <summary>
        /// Decides whether a selected measurement calls for the OPM mapping of the power table.
        /// </summary>
        private static bool IsPowerMeasurement(IMeasurement measurement)

        {
            // Three of the types qualify by type alone: OpmMeasurements, PxOpmMeasurement and
            // Ppm1Measurement. PmOltsMeasurement and OpmOlmMeasurement qualify only when
            // MeasurementType is "OPM", and OpmPowerMeasurement only when it equals the Power_MF
            // resource string. A PmOltsMeasurement of type "PPM" therefore does not match here; it
            // is picked up by the PPM-OLTS check in MapFields.
            return measurement is OpmMeasurements || measurement is Px.PxOpmMeasurement ||
                   (measurement is PmOltsMeasurement && measurement.MeasurementType.Equals("OPM")) ||
                   (measurement is OpmOlmMeasurement && measurement.MeasurementType.Equals("OPM")) ||
                   (measurement is OPM.OpmPowerMeasurement && measurement.MeasurementType.Equals(Common.Properties.Resources.Power_MF)) ||
                   (measurement is PPM1.Ppm1Measurement);
        }


        /// <summary>
        /// The ds argument must not be null, since its Tables collection is read straight away.
        /// Each helper runs at most once per call, so the Add calls on the outer dictionary do not
        /// collide among themselves.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds)
        {


            // Shared by every helper below; each one adds one entry keyed by a table name or a
            // suffixed table name.
            Dictionary<string, Dictionary<string, string>> tableFields = new Dictionary<string, Dictionary<string, string>>();

            // The identification and custom-identifier tables are mapped by IdentificationMapping,
            // which writes into the same outer dictionary.
            if (ds.Tables.Contains("Identification"))
            {
                Olts.ExcelReports.IdentificationMapping.GeneralInformation(tableFields, ds.Tables["Identification"]);
            }
            if (ds.Tables.Contains("PowerMeterThresholds"))
            {
                Thresholds(tableFields, ds.Tables["PowerMeterThresholds"]);               
            }
            if (ds.Tables.Contains("CustomIdentifiers"))
            {
                Olts.ExcelReports.IdentificationMapping.CustomIdentifiers(tableFields, ds.Tables["CustomIdentifiers"]);
            }
            if (ds.Tables.Contains("PowerMeterSummary"))
            {
                PowerMeterSummary(tableFields, ds.Tables["PowerMeterSummary"]);                
            }
            // Without a PowerMeterTable the method returns here. The fiber-details table and every
            // measurement-dependent variant are then skipped, even if PowerMeterFiberDetails
            // exists.
            if (!ds.Tables.Contains("PowerMeterTable"))
            {
                return tableFields;
            }
            if (ds.Tables.Contains("PowerMeterFiberDetails"))
            {
                PowerMeterFiberDetails(tableFields, ds.Tables["PowerMeterFiberDetails"]);
            }

            // The current selection decides which power-table variants follow; each Any call below
            // enumerates it again.
            var allMeasurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;

            // The four checks are independent, so a mixed selection maps several variants. Their
            // suffixes differ, so the keys do not clash. For example, one OPM and one PPM
            // measurement yield both "PowerMeterTableOPM" and "PowerMeterTablePPM".
            if (allMeasurements.Any(IsPowerMeasurement))
            {
                PowerMeterTableForOpm(tableFields, ds.Tables["PowerMeterTable"]);
            }

            if (allMeasurements.Any(m => m is PpmMeasurement))
            {
                PowerMeterTableForPpm(tableFields, ds.Tables["PowerMeterTable"]);
            }

            // Unlike IsPowerMeasurement, this check requires an OLTS measurement of type "PPM".
            if (allMeasurements.Any(m => m is PmOltsMeasurement && m.MeasurementType.Equals("PPM")))
            {
                PowerMeterTableForPpmOlts(tableFields, ds.Tables["PowerMeterTable"]);
            }
            // Any PpmOlmMeasurements produces the lower-case "ppmolm" key.
            if (allMeasurements.Any(m => m is PpmOlmMeasurements))
            {
                PowerMeterTableForPpmOlm(tableFields, ds.Tables["PowerMeterTable"]);
            }

            // The result holds only the tables that were present; it is empty if the DataSet has
            // none of the names checked above.
            return tableFields;
        }

        /// <summary>
        /// Maps the fiber-details table under its own name. Every label is empty, so the inner
        /// dictionary only records which of the six columns exist. Unlike the other helpers it is
        /// an instance method, though it uses no instance state.
        /// </summary>
        private void PowerMeterFiberDetails(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException if this table name is already a key in the
            // outer dictionary.
            tableFields.Add(table.TableName, fields);

            if (table.Columns.Contains("UniqueID"))
            {
                fields.Add("UniqueID", string.Empty);
            }
            if (table.Columns.Contains("FiberID"))
            {
                fields.Add("FiberID", string.Empty);
            }
            if (table.Columns.Contains("PowerPassFailStatus"))
            {
                fields.Add("PowerPassFailStatus", string.Empty);
            }
            if (table.Columns.Contains("Power"))
            {
                fields.Add("Power", string.Empty);
            }
            if (table.Columns.Contains("Wavelength"))
            {
                fields.Add("Wavelength", string.Empty);
            }
            if (table.Columns.Contains("UniqueFiberID"))
            {
                fields.Add("UniqueFiberID", string.Empty);
            }

        }

    }
}
