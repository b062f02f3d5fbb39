/*
 * Turns a list of selected power meter measurements (OPM, PPM, Power MF and related types) into
 * rows of the tables in a report DataSet that an Excel export reads. FillReportDataSet narrows the
 * selection and rewrites the MatchedFilesDetails table so each measurement has one match row per
 * wavelength sharing a MatchID. It then applies the per-sheet limits and calls FillDataSet, which
 * sends each mapped table name to its own filler. Every filler adds rows tagged with a UniqueID of
 * the form file name<measurement id> and with the MatchID found in MatchedFilesDetails, which
 * links rows across tables. The match table and the selectedMeasurements field are shared state
 * changed along the way, so the match table must be rewritten before any filler runs, and the
 * Identification table is filled before the others because it can narrow the list they iterate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.PPM350C.DataStorageReader;
using Ralsanex.Umm;
using MeasureType = Ralsanex.PPM350C.DataStorageReader.MeasureType;

namespace Ralsanex.FastReporter.PPMPlug350.Classes.ExcelExport
{
    /// <summary>
    /// Implements IExcelReportExport. The only order of calls the shown code needs is the
    /// constructor followed by FillReportDataSet, which runs every other method through FillDataSet
    /// and the match-table helpers.
    /// </summary>
    internal class ExcelReports : IExcelReportExport
    {
        #region Fields

        /// <summary>
        /// The data set is filled in place. Its MatchedFilesDetails table is both read and
        /// rewritten by this class. The fillers expect tables named Identification,
        /// PowerMeterTable, PowerMeterThresholds, PowerMeterSummary, CustomIdentifiers and
        /// PowerMeterFiberDetails.
        /// </summary>
        readonly DataSet reportDataSet;
        /// <summary>
        /// Not readonly because it is replaced twice: once by the list that OpmPpmFileProcessing
        /// returns, and again by RemoveMultipleMatchedRows in matched-only mode. Every filler
        /// iterates this field, so a filler that runs after a replacement sees only the narrowed
        /// set.
        /// </summary>
        private List<IMeasurement> selectedMeasurements;
        /// <summary>
        /// Used as the decimal count in an "F" format string, so PPM power is written with three
        /// decimals: -7.12345 becomes "-7.123".
        /// </summary>
        const ushort SIGNIFICANT_DIGIT_VALUE = 3;
        /// <summary>
        /// Taken from PMFormatter.CurrentFormatter at construction. GetConvertedValueToDbm sets its
        /// PowerUnit to dBm before each use, and the unit stays dBm after the call returns.
        /// </summary>
        private readonly PMFormatter pmFormatter;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Stores the references only and does no work. The list passed in here is not copied;
        /// FillReportDataSet copies it before handing it on.
        /// </summary>
        public ExcelReports(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            this.reportDataSet = excelReportDataSet;
            this.selectedMeasurements = measurementList;
            pmFormatter = PMFormatter.CurrentFormatter;
        }

        #endregion Constructor
        #region Public Methods

        /// <summary>
        /// Gets the data from the measurement and populates in the report data set
        /// </summary>
        public void FillReportDataSet()
        {
            //Process the OPMMeasurements for Power MF and OPM file
            Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurements;
            // The out dictionary maps a Power MF measurement to the measurements it adds or
            // removes. UpdateMatchTable uses it to re-key those match rows.
            Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements = OpmPpmFileProcessing.GetSelectedMeasurementsForOpmPowerMf(new List<IMeasurement>(this.selectedMeasurements), out addRemoveMeasurements);
            // The filtered selection is written to the static SelectedOpmMeasurements property and
            // then read back, so this class and any other code reading that property share the
            // same list.
            selectedMeasurements = Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing.SelectedOpmMeasurements;
            // An empty selection returns before the match table or any report table is touched, so
            // the data set stays exactly as it was passed in.
            if (selectedMeasurements.Count <= 0)
                return;

            // Must run before the per-sheet trimming and before FillDataSet. Fillers such as
            // FillPowerMeterPpmTable and FillThresholdsInfo query MatchedFilesDetails by UniqueID
            // and Wavelength, and the per-wavelength rows those queries need are written here.
            UpdateMatchTable(addRemoveMeasurements);

            // A value of -1 disables the limit. Any other value is passed to the Utilities helper
            // together with the data set, the current selection and the types OPM and PPM.
            if (ServiceRepository.HaViewControllerService.MeasurementPerSheet != -1)
                Utilities.RemoveExtraMeasurements(reportDataSet, selectedMeasurements, ServiceRepository.HaViewControllerService.MeasurementPerSheet,
                    new List<string> { "OPM", "PPM" });

            // Same pattern as the measurement limit above, but for the number of wavelengths per
            // sheet; -1 again means no limit is applied.
            if (ServiceRepository.HaViewControllerService.WavelengthPerSheet != -1)
            {
                Utilities.RemoveExtraWavelengths(reportDataSet, selectedMeasurements, ServiceRepository.HaViewControllerService.WavelengthPerSheet,
                    new List<string> { "OPM", "PPM" });
            }

            // FillDataSet reads selectedMeasurements as it stands after the steps above.
            FillDataSet();
        }

        /// <summary>
        /// Fills the data set
        /// </summary>
        private void FillDataSet()
        {
            //Creates data structure for data mapping of Db tables
            Dictionary<string, Dictionary<string, string>> mappedFields = DataMappingForTables.GetInstance().MapFields(reportDataSet);


            // Identification is handled before the loop and then removed from the dictionary, so
            // it always runs first and the switch below never sees it. This order matters because
            // in matched-only mode it narrows selectedMeasurements for every table filled
            // afterwards.
            if (mappedFields.ContainsKey("Identification"))
            {
                // The data set name is looked up in the controller's
                // DisplayOnlyMatchedMeasurements list. Besides the narrowing, the two paths differ
                // only in isInsertRow: when it is false, the CableID, FiberID and default fields
                // are written through AppendContentToColumn instead of being set directly.
                if (ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().DisplayOnlyMatchedMeasurements.Contains(reportDataSet.DataSetName))
                {
                    //Less time to display report since only matched measurements are dispalyed in report
                    FillIdentification(mappedFields["Identification"], reportDataSet.Tables["Identification"], false);
                    // Runs after the Identification rows are added. Those rows therefore come from
                    // the full selection, while every table filled in the loop below uses the
                    // narrowed list.
                    selectedMeasurements = RemoveMultipleMatchedRows();
                }
                else
                    FillIdentification(mappedFields["Identification"], reportDataSet.Tables["Identification"], true);
                mappedFields.Remove("Identification");
            }

            // Keys not listed in the switch are skipped silently. Four different keys write into
            // the same PowerMeterTable, each adding rows for its own measurement types, so one
            // table can hold OPM, PPM, OLTS and OLM rows together.
            foreach (var fieldMapping in mappedFields)
            {
                switch (fieldMapping.Key)
                {
                    case "PowerMeterTableOPM":
                        this.FillPowerMeterOpmTable(mappedFields["PowerMeterTableOPM"], reportDataSet.Tables["PowerMeterTable"]);
                        break;
                    case "PowerMeterTablePPM":
                        FillPowerMeterPpmTable(mappedFields["PowerMeterTablePPM"], reportDataSet.Tables["PowerMeterTable"]);
                        break;
                    case "PowerMeterTableOLTS, PPM":
                        FillPowerMeterOltsPpmTable(mappedFields["PowerMeterTableOLTS, PPM"], reportDataSet.Tables["PowerMeterTable"]);
                        break;
                    case "PowerMeterTableppmolm":
                        FillPowerMeterPpmOlmTable(mappedFields["PowerMeterTableppmolm"], reportDataSet.Tables["PowerMeterTable"]);
                        break;
                    case "PowerMeterThresholds":
                        FillThresholds(mappedFields["PowerMeterThresholds"], reportDataSet.Tables["PowerMeterThresholds"]);
                        break;
                    case "PowerMeterSummary":
                        FillSummaryData(mappedFields["PowerMeterSummary"], reportDataSet.Tables["PowerMeterSummary"]);
                        break;
                    case "CustomIdentifiers":
                        FillCustomIdentifiers(mappedFields["CustomIdentifiers"], reportDataSet.Tables["CustomIdentifiers"]);
                        break;
                    case "PowerMeterFiberDetails":
                        FillFiberDetails(mappedFields["PowerMeterFiberDetails"], reportDataSet.Tables["PowerMeterFiberDetails"]);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds fiber rows only for measurements whose MeasurementType equals the Power_MF
        /// resource. Each row of the OPMTablePage result table gives one report row, except rows
        /// whose MPO_Flag is "C"; those "C" rows are the ones UpdateWavelengthsFromOpmResultTable
        /// turns into match rows.
        /// </summary>
        private void FillFiberDetails(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement.MeasurementType.Equals(FastReporter.Common.Properties.Resources.Power_MF))
                {
                    DataTable resultTable = measurement.MeasurementResultData["OPMTablePage"];
                    if (resultTable != null)
                    {
                        foreach (DataRow resultRow in resultTable.Rows)
                        {
                            // MPO_Flag is read without a Columns.Contains check, so the result
                            // table of a Power MF measurement must have that column here.
                            if (!resultRow["MPO_Flag"].ToString().Equals("C"))
                            {
                                DataRow dr = dt.NewRow();
                                foreach (KeyValuePair<string, string> pair in fieldMapping)
                                {
                                    switch (pair.Key)
                                    {
                                        case "FiberID":
                                            dr[pair.Key] = resultRow[FastReporter.Common.Properties.Resources.FiberId];
                                            break;
                                        case "Power":
                                            dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.Power].ToString();
                                            break;
                                        case "Wavelength":
                                            // The wavelength is cut out of the MeasurementID text:
                                            // the part after the first '<', then the second
                                            // '_'-separated piece of that part. Text without a
                                            // '<', or without a '_' after it, throws
                                            // IndexOutOfRangeException, and nothing in this method
                                            // catches it.
                                            dr[pair.Key] = resultRow["MeasurementID"].ToString().Split('<')[1].Split('_')[1];
                                            break;
                                        case "PowerPassFailStatus":
                                            // Stores the Verdict value itself, not its text.
                                            // FillPowerMeterOpmTable writes the same kind of
                                            // column with ToString().
                                            dr[pair.Key] = (Verdict)resultRow["PowerStatus"];
                                            break;
                                    }
                                }
                                // UniqueFiberID is copied from the result row, while UniqueID and
                                // MatchID come from the measurement. Each of the three is skipped
                                // when dt has no such column.
                                FillUniqueFiberId(dt, dr, resultRow);
                                FillUniqueId(dt, measurement, dr);
                                FillMatchId(dt, measurement, dr);
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row per measurement of the listed types, with each mapped column taken from a
        /// field of the measurement's Identification data. Measurements of any other type get no
        /// row.
        /// </summary>
        private void FillCustomIdentifiers(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // The resource string is used as the key of the identification tab in MeasurementData.
            var identificationToken = OpmPpmFileProcessing.ResourceManager.GetString("Identification");
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is PpmMeasurement || measurement is OpmMeasurements || measurement is PpmOlmMeasurements ||
                    measurement is OpmOlmMeasurement || measurement is PmOltsMeasurement || measurement is Px.PxOpmMeasurement || measurement is OPM.OpmPowerMeasurement || measurement is PPM1.Ppm1Measurement)
                {
                    DataRow dr = dt.NewRow();
                    foreach (var pair in fieldMapping)
                    {
                        // Each column has its own try. A missing group or field, or a mapping
                        // value with fewer than three dot-separated parts, leaves only that column
                        // empty and moves on to the next one.
                        try
                        {
                            // The mapping value is read as group.field.kind. For example
                            // "Identifiers.Cable ID.Name" gives group "Identifiers", field "Cable
                            // ID" and kind "Name".
                            var caption = pair.Value.Split(".".ToCharArray());
                            string displayValue;
                            // A kind of "Name" writes the field's Caption. Any other kind writes
                            // its DisplayValue. The ?. returns null when the field lookup yields
                            // null, and that null is then skipped.
                            if (caption[2] == "Name")
                            {
                                displayValue = measurement.MeasurementData[identificationToken].GroupsList[caption[0]].Fields[caption[1]]?.Caption;
                            }
                            else
                            {
                                displayValue = measurement.MeasurementData[identificationToken].GroupsList[caption[0]].Fields[caption[1]]?.DisplayValue;
                            }
                            // Empty or null values are not written, so those cells stay DBNull.
                            if (!string.IsNullOrEmpty(displayValue))
                            {
                                dr[pair.Key] = AppendContentToColumn(displayValue, dr[pair.Key]);
                            }
                        }
                        catch
                        {
                        }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Adds one summary row per selected measurement, of any type. The status columns are
        /// filled for every row; the correction factor columns are filled only when the reader
        /// object is a PPM350C Measurement.
        /// </summary>
        private void FillSummaryData(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // One try wraps the whole loop. An exception abandons every measurement that has not
            // been processed yet, while the rows already added stay in dt.
            try
            {
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    DataRow dr = dt.NewRow();
                    foreach (var pair in fieldMapping)
                    {
                        switch (pair.Key)
                        {
                            case "MeasurementPassFailStatus":
                                // An Undetermined status leaves the text cell empty, but
                                // PassFailStatusImage below still receives the image for
                                // Undetermined.
                                if (measurement.Status != Verdict.Undetermined)
                                    dr[pair.Key] = measurement.Status.ToString();
                                break;
                            case "PassFailStatusImage":
                                dr[pair.Key] = PassFailImages.GetPassFailImage(measurement.Status);
                                break;
                            default:
                            {
                                // Any other column name is offered to UpdateSummaryDataRow once
                                // for each measure. That method writes only when the column
                                // matches the measure's wavelength, so among several measures only
                                // the matching one sets the cell.
                                if (measurement.MeasurementReaderObject is PPM350C.DataStorageReader.Measurement measurement2)
                                {
                                    foreach (var measure in measurement2.MeasureList)
                                    {
                                        UpdateSummaryDataRow(pair.Key, measurement, measure, dr);
                                    }
                                }

                                break;
                            }
                        }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a correction factor into dr only when columnName matches the measure's wavelength
        /// and the measurement's type. For a Wavelength1490 measure on a PPM measurement,
        /// "PPMCurrentCorrectionFactor1490" gets the current factor, while
        /// "PPMCurrentCorrectionFactor1310" leaves the row untouched. MeasureTypes not listed are
        /// ignored.
        /// </summary>
        private static void UpdateSummaryDataRow(string columnName, IMeasurement measurement, PPM350C.DataStorageReader.Measure measure, DataRow dr)
        {
            // Both factors are formatted with two decimals whether or not they are used: 1.0
            // becomes "1.00" and 0.987 becomes "0.99".
            var currentCorrectionFactor = measure.CorrectionFactor.ToString("F2");
            var originalCorrectionFactor = measure.OriginalCorrectionFactor.ToString("F2");
            switch (measure.MeasureType)
            {
                case MeasureType.Wavelength1310:
                    switch (columnName)
                    {
                        case "PPMCurrentCorrectionFactor1310":
                            if (measurement.MeasurementType == "PPM")
                            {
                                dr[columnName] = currentCorrectionFactor; return;
                            }
                            break;
                        case "PPMOriginalCorrectionFactor1310":
                            if (measurement.MeasurementType == "PPM")
                            {
                                dr[columnName] = originalCorrectionFactor; return;
                            }
                            break;
                    }
                    // The return and the break at the end of these cases have the same effect,
                    // since nothing follows the switch.
                    return;
                case MeasureType.Wavelength1490:
                    switch (columnName)
                    {
                        case "PPMCurrentCorrectionFactor1490":
                            if (measurement.MeasurementType == "PPM")
                            {
                                dr[columnName] = currentCorrectionFactor; return;
                            }
                            break;
                        case "PPMOriginalCorrectionFactor1490":
                            if (measurement.MeasurementType == "PPM")
                            {
                                dr[columnName] = originalCorrectionFactor; return;
                            }
                            break;
                    }
                    return;
                case MeasureType.Wavelength1550:
                    switch (columnName)
                    {
                        case "PPMCurrentCorrectionFactor1550":
                            if (measurement.MeasurementType == "PPM")
                            {
                                dr[columnName] = currentCorrectionFactor; return;
                            }
                            break;
                        case "PPMOriginalCorrectionFactor1550":
                            if (measurement.MeasurementType == "PPM")
                            {
                                dr[columnName] = originalCorrectionFactor; return;
                            }
                            break;
                    }
                    return;
                    
                // The OPM columns have no wavelength suffix and need MeasurementType "OPM" rather
                // than "PPM".
                case MeasureType.WavelengthOpm:
                    switch (columnName)
                    {
                        case "OPMCurrentCorrectionFactor":
                            if (measurement.MeasurementType == "OPM")
                            {
                                dr[columnName] = currentCorrectionFactor; return;
                            }
                            break;
                        case "OPMOriginalCorrectionFactor":
                            if (measurement.MeasurementType == "OPM")
                            {
                                dr[columnName] = originalCorrectionFactor; return;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// To fill PowerMeterTable for OLM PPM
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void FillPowerMeterPpmOlmTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is PpmOlmMeasurements && measurement.MeasurementType == "PPM")
                {
                    // An exception ends the processing of the current measurement. Rows already
                    // added for it stay, and the loop continues with the next measurement.
                    try
                    {
                        // A reader object that is not a PMMeasureCollection skips the measurement
                        // without adding any rows.
                        PMMeasureCollection pmMeasureCollection = (measurement.MeasurementReaderObject as PMMeasureCollection);
                        if (pmMeasureCollection == null)
                            continue;

                        foreach (PMMeasure pmMeasure in pmMeasureCollection)
                        {
                            foreach (PMMeasureData measureData in pmMeasure.Measures)
                            {
                                DataRow dr = dt.NewRow();

                                // Formatted through the OpmPpmOlmFileProcessing formatter, the
                                // same one UpdateMatchTable uses for these measurements, so the
                                // wavelength text matches that of the match rows.
                                string wavelength = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measureData.Wavelength);
                                foreach (KeyValuePair<string, string> pair in fieldMapping)
                                {
                                    // Keys are matched with Contains, so the order of the tests
                                    // matters. "PowerPassFailStatus" must be tested before
                                    // "Power", which it contains. A key such as
                                    // "MaxPowerPassFailStatus" also contains "PowerPassFailStatus"
                                    // and would receive the status.
                                    if (pair.Key.Contains("Wavelength"))
                                    {
                                        dr[pair.Key] = wavelength;
                                    }
                                    else if (pair.Key.Contains("PowerPassFailStatus"))
                                    {
                                        // The status is computed over all entries of pmMeasure, so
                                        // every wavelength row of the same measure gets the same
                                        // verdict.
                                        dr[pair.Key] = SetStatus(pmMeasure);
                                    }
                                    else if (pair.Key.Contains("Power"))
                                    {
                                        dr[pair.Key] = GetConvertedValueToDbm(pmMeasure, measureData);
                                    }
                                    else if (pair.Key.Contains("PonTechnology"))
                                    {
                                        // PonStandard.Unknown is written as an empty string. The
                                        // (object) cast lets the two branches of the conditional
                                        // share one type.
                                        dr[pair.Key] = ((Ralsanex.Otdr.PowerValue.PmMeasureData)measureData).PonStandard.Equals(Ralsanex.Otdr.PowerValue.PonStandard.Unknown)
                                            ? (object)string.Empty
                                            : (((Ralsanex.Otdr.PowerValue.PmMeasureData)measureData).PonStandard);
                                    }

                                    // These calls sit inside the field loop, so they run once per
                                    // mapped field and write the same values each time. A mapping
                                    // with no fields leaves both columns unset.
                                    FillUniqueId(dt, measurement, dr);
                                    FillMatchId(dt, measurement, dr);
                                }
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same row layout as FillPowerMeterPpmOlmTable, for PmOltsMeasurement of type "PPM". Here
        /// the reader object is a List&lt;IMeasure&gt;, and entries that are not PMMeasure are
        /// skipped.
        /// </summary>
        private void FillPowerMeterOltsPpmTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is PmOltsMeasurement && measurement.MeasurementType == "PPM")
                {
                    var measures = measurement.MeasurementReaderObject as List<IMeasure>;
                    if (measures != null)
                    {
                        // An exception ends the rest of this measurement's list. Rows already
                        // added stay in dt.
                        try
                        {
                            foreach (IMeasure opmMeasure in measures)
                            {
                                var pmMeasure = opmMeasure as PMMeasure;
                                if (pmMeasure != null)
                                {
                                    foreach (PMMeasureData measureData in pmMeasure.Measures)
                                    {
                                        DataRow dr = dt.NewRow();
                                        string wavelength = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measureData.Wavelength);
                                        foreach (KeyValuePair<string, string> pair in fieldMapping)
                                        {
                                            if (pair.Key.Contains("Wavelength"))
                                            {
                                                dr[pair.Key] = wavelength;
                                            }
                                            else if (pair.Key.Contains("PowerPassFailStatus"))
                                            {
                                                // Uses the IMeasure overload of SetStatus, which
                                                // keeps the verdict of the last entry that gave
                                                // Fail, Warning or Pass, instead of the worst
                                                // verdict.
                                                dr[pair.Key] = SetStatus(opmMeasure);
                                            }
                                            else if (pair.Key.Contains("Power"))
                                            {
                                                dr[pair.Key] = GetConvertedValueToDbm(pmMeasure, measureData);
                                            }
                                            FillUniqueId(dt, measurement, dr);
                                            FillMatchId(dt, measurement, dr);
                                        }
                                        dt.Rows.Add(dr);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the OPM table
        /// </summary>
        /// <param name="fieldMapping">The fields mapped</param>
        /// <param name="dt">The datatable to fill</param>
        private void FillPowerMeterOpmTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Copies rows from a measurement's OPM result table into PowerMeterTable, one row per
            // result row. Measurements of types not listed below have no result table chosen and
            // add nothing.
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                DataTable resultTable = null;
                // PmOltsMeasurement reads a table with a different name; every other listed type
                // reads "OPMTablePage".
                if (measurement is OpmMeasurements || measurement is Px.PxOpmMeasurement || measurement is OPM.OpmPowerMeasurement || measurement is PPM1.Ppm1Measurement)
                {
                    resultTable = measurement.MeasurementResultData["OPMTablePage"];
                }
                else if (measurement is PmOltsMeasurement)
                {
                    resultTable = measurement.MeasurementResultData["OPM Result Table Tab Page"];
                }
                else if (measurement is OpmOlmMeasurement)
                {
                    resultTable = measurement.MeasurementResultData["OPMTablePage"];
                }

                if (resultTable != null)
                {
                    foreach (DataRow resultRow in resultTable.Rows)
                    {
                        // Only OpmPowerMeasurement rows are filtered, dropping those whose
                        // MPO_Flag is "F". That type therefore needs an MPO_Flag column, while
                        // other types copy every row.
                        if (!(measurement is OPM.OpmPowerMeasurement) || !resultRow["MPO_Flag"].ToString().Equals("F"))
                        {
                            DataRow dr = dt.NewRow();
                            foreach (KeyValuePair<string, string> pair in fieldMapping)
                            {
                                switch (pair.Key)
                                {
                                    case "Wavelength":
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.Wavelength];
                                        break;
                                    case "Power":
                                        var powerString = resultRow[FastReporter.PPMPlug350.Properties.Resource.Power].ToString();
                                        // Keeps the text before the first space, so "-12.345 dBm"
                                        // becomes "-12.345". An empty string stays empty.
                                        dr[pair.Key] = !string.IsNullOrEmpty(powerString) ? powerString.Split(' ')[0] : string.Empty;
                                        break;
                                    case "PowerWithUnit":
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.Power];
                                        break;
                                    case "OPMRelativePower":
                                        // Optional columns are checked with Columns.Contains, so a
                                        // result table without one simply leaves that report cell
                                        // DBNull.
                                        if (!resultTable.Columns.Contains(FastReporter.PPMPlug350.Properties.Resource.RelativePower))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.RelativePower];
                                        break;
                                    case "OPMReference":
                                        if (!resultTable.Columns.Contains(FastReporter.PPMPlug350.Properties.Resource.ReferencePower))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.ReferencePower];
                                        break;
                                    case "OPMRelativePowerPassFailStatus":
                                        // Status cells are skipped both when the column is missing
                                        // and when it holds DBNull. Otherwise the stored Verdict
                                        // is written as its name, such as "Pass".
                                        if (!resultTable.Columns.Contains("RelativePowerStatus") || resultRow["RelativePowerStatus"] == DBNull.Value)
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = ((Verdict)resultRow["RelativePowerStatus"]).ToString();
                                        break;
                                    case "PowerPassFailStatus":
                                        // PowerStatus is checked only for DBNull, not for
                                        // existence, so every result table reaching this case must
                                        // have that column.
                                        if (resultRow["PowerStatus"] == DBNull.Value)
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = ((Verdict)resultRow["PowerStatus"]).ToString();
                                        break;
                                    case "Modulation":
                                        if (!resultTable.Columns.Contains(FastReporter.PPMPlug350.Properties.Resource.Modulation))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.Modulation];
                                        break;
                                    case "ITUChannel":
                                        if (!resultTable.Columns.Contains(FastReporter.PPMPlug350.Properties.Resource.ItuChannel))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.ItuChannel];
                                        break;
                                    // Both keys read the same Technology column.
                                    case "PonTechnology":
                                    case "ApplicationName":
                                        if (!resultTable.Columns.Contains(FastReporter.Common.Properties.Resources.Technology))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.Common.Properties.Resources.Technology];
                                        break;
                                    case "MaxPower":
                                        if (!resultTable.Columns.Contains(FastReporter.PPMPlug350.Properties.Resource.MaxPowerReading))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.MaxPowerReading];
                                        break;
                                    case "MinPower":
                                        if (!resultTable.Columns.Contains(FastReporter.PPMPlug350.Properties.Resource.MinPowerReading))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.MinPowerReading];
                                        break;
                                    case "MaxPowerPassFailStatus":
                                        if (!resultTable.Columns.Contains("MaxPowerStatus") || resultRow["MaxPowerStatus"] == DBNull.Value)
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = ((Verdict)resultRow["MaxPowerStatus"]).ToString();
                                        break;
                                    case "MinPowerPassFailStatus":
                                        if (!resultTable.Columns.Contains("MinPowerStatus") || resultRow["MinPowerStatus"] == DBNull.Value)
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = ((Verdict)resultRow["MinPowerStatus"]).ToString();
                                        break;
                                    case "Tone":
                                        if (!resultTable.Columns.Contains(FastReporter.PPMPlug350.Properties.Resource.Tone))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.PPMPlug350.Properties.Resource.Tone];
                                        break;
                                    case "Standard":
                                        if (!resultTable.Columns.Contains(FastReporter.Common.Properties.Resources.Standard))
                                        {
                                            break;
                                        }
                                        dr[pair.Key] = resultRow[FastReporter.Common.Properties.Resources.Standard];
                                        break;
                                    case "Direction":
                                        if (resultTable.Columns.Contains(FastReporter.Common.Properties.Resources.Direction))
                                        {
                                            dr[pair.Key] = resultRow[FastReporter.Common.Properties.Resources.Direction];
                                        }
                                        break;
                                }
                            }
                            // Called once per row here, unlike the PPM fillers, which call these
                            // inside the field loop.
                            FillUniqueId(dt, measurement, dr);
                            FillMatchId(dt, measurement, dr);
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the power of one wavelength entry as text in dBm. The detector type of the
        /// enclosing PMMeasure is passed along to FormatPower with the power value.
        /// </summary>
        private string GetConvertedValueToDbm(PMMeasure opmMeasure, PMMeasureData measure)
        {
            pmFormatter.PowerUnit = Kernos.Unit.dBm;
            return pmFormatter.FormatPower(measure.Power, opmMeasure.DetectorType);
        }

        /// <summary>
        /// Fills the PPM table
        /// </summary>
        /// <param name="fieldMapping">The fields mapped</param>
        /// <param name="dt">The datatable to fill</param>
        private void FillPowerMeterPpmTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Holds the MatchedFilesDetails table, the same one UpdateMatchTable and
            // RemoveMultipleMatchedRows change.
            DataTable matchedMeasurements = reportDataSet.Tables["MatchedFilesDetails"];
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is PpmMeasurement)
                {
                    PPM350C.DataStorageReader.Measurement ppmMeasurement = measurement.MeasurementReaderObject as PPM350C.DataStorageReader.Measurement;
                    if (ppmMeasurement != null)
                    {
                        // Built from TestFile.FileName, the same form AddNewRowToMatchTable writes
                        // by default, so the Select below can find the rows added there.
                        string uniqueId =
                            $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
                        foreach (PPM350C.DataStorageReader.Measure Measure in ppmMeasurement.MeasureList)
                        {
                            int wavelength = Convert.ToInt32(Measure.Wavelength);
                            float power = Measure.Power;
                            // The escape helper is applied to the UniqueID text before it is
                            // placed inside the filter string. The wavelength is compared as
                            // quoted text, for example Wavelength = '1490'.
                            if (matchedMeasurements.Select("UniqueID='" +
                                    Utilities.ReplaceEscapeChars(uniqueId) +
                                    "'and Wavelength = '" + wavelength + "'").Length != 0)
                            {
                                // A status other than Normal writes the low or high power text
                                // from OpmPpmFileProcessing instead of a number. Otherwise the
                                // power gets three decimals, so -20.5 becomes "-20.500".
                                var powerVal = Measure.PowerStatus != PowerStatus.Normal ? OpmPpmFileProcessing.GetLowHighPowerString(Measure.PowerStatus) : power.ToString("F" +
                                                  SIGNIFICANT_DIGIT_VALUE);

                                // The verdict comes from the measure's stored MeasureStatus, not
                                // from checking thresholds again.
                                Verdict powerVerdict = SetPowerThresholdVerdict(Measure);

                                FillPower(fieldMapping, wavelength, powerVal, powerVerdict, measurement, dt);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps MeasureStatus one to one onto Verdict: Fail, Pass and Warning keep their names and
        /// Unknown becomes Undetermined. Any status not listed also returns Undetermined.
        /// </summary>
        private static Verdict SetPowerThresholdVerdict(PPM350C.DataStorageReader.Measure measure)
        {
            Verdict powerVerdict = Verdict.Undetermined;
            switch (measure.MeasureStatus)
            {
                case MeasureStatus.Fail:
                    powerVerdict = Verdict.Fail;
                    break;

                case MeasureStatus.Pass:
                    powerVerdict = Verdict.Pass;
                    break;

                case MeasureStatus.Unknown:
                    powerVerdict = Verdict.Undetermined;
                    break;

                case MeasureStatus.Warning:
                    powerVerdict = Verdict.Warning;
                    break;
            }
            return powerVerdict;
        }

        /// <summary>
        /// Checks every wavelength entry against the maximum and minimum power thresholds and
        /// returns the worst verdict found, ranked Fail, then Warning, then Pass, then
        /// Undetermined. For example, 1310 giving max Pass and min Warning plus 1550 giving two
        /// Pass returns Warning. No entries, or only failing validations, return Undetermined.
        /// </summary>
        private static Verdict SetStatus(PMMeasure opmMeasure)
        {
            List<Verdict> lstVerdicts = new List<Verdict>();
            Verdict status = Verdict.Undetermined;
            foreach (PMMeasureData measure in opmMeasure.Measures)
            {
                try
                {
                    // A validator is built for each entry from the measure's thresholds, the
                    // entry's wavelength and the detector type. A throw skips only that entry.
                    PMThresholdsValidator ppmThresholdValidator = new PMThresholdsValidator(opmMeasure.Thresholds.Elements, measure.Wavelength, opmMeasure.DetectorType);
                    Verdict maxVerdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(ppmThresholdValidator.ValidateMaximumPower(measure.Power));
                    Verdict minVerdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(ppmThresholdValidator.ValidateMinimumPower(measure.Power));
                    lstVerdicts.Add(maxVerdict);
                    lstVerdicts.Add(minVerdict);
                }
                catch (Exception)
                {
                }
            }

            // If the list holds none of the four verdicts, status keeps its starting value of
            // Undetermined.
            if (lstVerdicts.Contains(Verdict.Fail))
            {
                status = Verdict.Fail;
            }
            else if (lstVerdicts.Contains(Verdict.Warning))
            {
                status = Verdict.Warning;
            }
            else if (lstVerdicts.Contains(Verdict.Pass))
            {
                status = Verdict.Pass;
            }
            else if (lstVerdicts.Contains(Verdict.Undetermined))
            {
                status = Verdict.Undetermined;
            }

            return status;
        }

        /// <summary>
        /// Returns Undetermined for anything that is not a PMMeasure. Unlike the PMMeasure
        /// overload, status is overwritten for each entry that gives Fail, Warning or Pass, so the
        /// result is the verdict of the last such entry. Entries whose verdicts are neither of
        /// those leave status unchanged.
        /// </summary>
        private static Verdict SetStatus(IMeasure measure)
        {
            PMMeasure pmMeasure = measure as PMMeasure;
            Verdict status = Verdict.Undetermined;
            if (pmMeasure == null)
                return status;

            foreach (PMMeasureData measureData in pmMeasure.Measures)
            {
                try
                {
                    PMThresholdsValidator ppmThresholdValidator = new PMThresholdsValidator(pmMeasure.Thresholds.Elements, measureData.Wavelength, pmMeasure.DetectorType);
                    Verdict maxVerdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(ppmThresholdValidator.ValidateMaximumPower(measureData.Power));
                    Verdict minVerdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(ppmThresholdValidator.ValidateMinimumPower(measureData.Power));

                    //If any one threshold verdict is Fail, Warn or Pass, then the measurement verdict is overridden.
                    //not applicable is consdered as default value
                    if (maxVerdict == Verdict.Fail || minVerdict == Verdict.Fail)
                    {
                        status = Verdict.Fail;
                    }
                    else if (maxVerdict == Verdict.Warning || minVerdict == Verdict.Warning)
                    {
                        status = Verdict.Warning;
                    }
                    else if (maxVerdict == Verdict.Pass || minVerdict == Verdict.Pass)
                    {
                        status = Verdict.Pass;
                    }
                }
                catch (Exception)
                {
                }
            }

            return status;
        }

        /// <summary>
        /// Builds and adds one PowerMeterTable row for a single PPM wavelength. Keys are matched
        /// with Contains in the same order as the OLM and OLTS fillers, so status keys are caught
        /// before plain power keys.
        /// </summary>
        private void FillPower(Dictionary<string, string> fieldMapping, int waveLength, string power,
            Verdict powerVerdict, IMeasurement measurement, DataTable dt)
        {
            DataRow dr = dt.NewRow();
            foreach (KeyValuePair<string, string> pair in fieldMapping)
            {
                if (pair.Key.Contains("Wavelength"))
                {
                    // Always writes the column named "Wavelength", whatever the mapped key is, as
                    // long as the key contains that word.
                    dr["Wavelength"] = waveLength;
                }
                else if (pair.Key.Contains("PowerPassFailStatus"))
                {
                    // Stores the Verdict value itself, not its name.
                    dr[pair.Key] = powerVerdict;
                }
                else if (pair.Key.Contains("Power"))
                {
                    dr[pair.Key] = power;
                }
                FillUniqueId(dt, measurement, dr);
                FillMatchId(dt, measurement, dr);
            }
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Fills the identification table
        /// </summary>
        /// <param name="fieldMapping">The fields mapped</param>
        /// <param name="dt">The datatable to fill</param>
        /// <param name="isInsertRow"></param>
        private void FillIdentification(Dictionary<string, string> fieldMapping, DataTable dt, bool isInsertRow)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                DataRow dr = dt.NewRow();
                foreach (KeyValuePair<string, string> pair in fieldMapping)
                {
                    // Each column has its own try. A missing tab, group or field leaves that one
                    // cell empty and the row is still added.
                    try
                    {
                        switch (pair.Key)
                        {
                            case "LocationAUnitModel":
                                // Location A fields are read through .Value, while the Location B
                                // cases below read .DisplayValue. The field names differ between
                                // the two groups as well.
                                dr[pair.Key] = measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification]?.GroupsList[FastReporter.Common.Properties.Resources.LocationA]?.Fields["Unit model"].Value;
                                break;
                            case "LocationAUnitSerialNumber":
                                // The group key comes from
                                // CommonResourceManager.GetString("LocationA"), while the case
                                // above uses the LocationA resource property.
                                dr[pair.Key] = measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification]?.GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")]?.Fields["Unit Serial Number"].Value;
                                break;
                            case "LocationACalibrationDate":
                                var groupLb = measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification]?.GroupsList[FastReporter.Common.Properties.Resources.LocationA];
                                // Fields.Any by Name guards the indexer, so a missing calibration
                                // date writes an empty string instead of throwing.
                                dr[pair.Key] = groupLb.Fields.Any(field => field.Name.Equals("Calibration date A"))
                                    ? groupLb.Fields["Calibration date A"].Value
                                    : string.Empty;
                                break;
                            case "LocationBUnitModel":
                                var group = measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.LocationB];
                                // A missing LocationB group writes an empty string. If the group
                                // exists but the field lookup yields null, the cell receives null.
                                dr[pair.Key] = group != null ? measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.LocationB].Fields["UnitModel"]?.DisplayValue
                                    : string.Empty;
                                break;
                            case "LocationBUnitSerialNumber":
                                var groupLl = measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.LocationB];
                                dr[pair.Key] = groupLl != null ? measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.LocationB].Fields["UnitSerialNo."]?.DisplayValue
                                    : string.Empty;
                                break;
                            case "LocationBCalibrationDate":
                                groupLb = measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.LocationB];
                                dr[pair.Key] = (groupLb.Fields.Any(field => field.Name.Equals("Calibration date B")))
                                    ? groupLb.Fields["Calibration date B"].Value : string.Empty;
                                break;
                            case "Direction":
                                // The measurement's Direction is first converted to text by
                                // Utilities and then passed through the OpmPpmFileProcessing
                                // helper.
                                dr[pair.Key] = OpmPpmFileProcessing.GetDirectionString(Utilities.GetDirectionString(measurement.Direction));
                                break;
                            case "CableID":
                                string cableId = GetIdentifierValue(measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.Identifiers], FastReporter.Common.Properties.Resources.CABLE_ID);
                                // CableID and FiberID are found by caption in the Identifiers
                                // group through GetIdentifierValue, which returns an empty string
                                // when no caption matches.
                                if (isInsertRow)
                                {
                                    dr[pair.Key] = cableId;
                                }
                                else
                                {
                                    dr[pair.Key] = AppendContentToColumn(cableId, dr[pair.Key]);
                                }
                                break;
                            case "FiberID":
                                string fiberId = GetIdentifierValue(measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.Identifiers], FastReporter.Common.Properties.Resources.FiberId);
                                if (isInsertRow)
                                {
                                    dr[pair.Key] = fiberId;
                                }
                                else
                                {
                                    dr[pair.Key] = AppendContentToColumn(fiberId, dr[pair.Key]);
                                }
                                break;
                            case "LocationA":
                            case "LocationB":
                                dr[pair.Key] = GetLocationValue(measurement, pair.Key);
                                break;
                            case "MeasurementPassFailStatus":
                                dr[pair.Key] = measurement.Status.ToString();
                                break;
                            case "TestType":
                                // Power MF measurements are shown as "OPM Power MF". Every other
                                // type shows its MeasurementType unchanged.
                                dr[pair.Key] = measurement.MeasurementType.Equals(FastReporter.Common.Properties.Resources.Power_MF) ? "OPM Power MF" : measurement.MeasurementType;
                                break;
                            case "Indentifiers":
                            case "Identifiers":
                                // Both key spellings read the same Identifiers display value from
                                // MeasurementWindowInfo.
                                dr[pair.Key] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                                break;
                            default:
                                // The default mapping is read as tab.group.field, an order
                                // different from FillCustomIdentifiers. For example
                                // "Identification.Identifiers.Operator" reads tab
                                // "Identification", group "Identifiers", field "Operator".
                                var caption = pair.Value.Split(".".ToCharArray());
                                string displayValue =
                                    measurement.MeasurementData[caption[0]].GroupsList[caption[1]].Fields[caption[2]].DisplayValue;

                                double result;
                                // A value that parses as a number gets a leading apostrophe, which
                                // Excel treats as a text marker. So "0012" becomes "'0012" and
                                // keeps its leading zeros.
                                if (double.TryParse(displayValue, out result))
                                {
                                    displayValue = ("'" + displayValue);
                                }
                                if (isInsertRow)
                                {
                                    dr[pair.Key] = displayValue;
                                }
                                else
                                {
                                    dr[pair.Key] = AppendContentToColumn(displayValue, dr[pair.Key]);
                                }
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
                // These three lines are outside the try. A missing MeasurementType column throws
                // out of the method, ending the fill for all remaining measurements.
                FillMatchId(dt, measurement, dr);
                FillUniqueId(dt, measurement, dr);
                dr["MeasurementType"] = measurement.MeasurementType;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Returns the DisplayValue of the first field in the Identifiers group whose caption is
        /// "location a" or "location b", compared without regard to case. It returns an empty
        /// string when the fields are null, no caption matches, or the key is neither LocationA nor
        /// LocationB.
        /// </summary>
        private static string GetLocationValue(IMeasurement measurement, string key)
        {
            string location = string.Empty;
            var fields = measurement.MeasurementData[FastReporter.Common.Properties.Resources.Identification].GroupsList[FastReporter.Common.Properties.Resources.Identifiers].Fields;
            if (fields == null)
            {
                return location;
            }

            switch (key)
            {
                case "LocationA":
                    var val = fields.FirstOrDefault(
                        field => field.Caption.ToLower().Equals("location a".ToLower()));
                    if (val != null)
                    {
                        location = val.DisplayValue;
                    }
                    break;
                case "LocationB":
                    Field fieldValue = fields.FirstOrDefault(
                        field => field.Caption.ToLower().Equals("location b".ToLower()));
                    if (fieldValue != null)
                    {
                        location = fieldValue.DisplayValue;
                    }
                    break;
            }
            return location;
        }

        /// <summary>
        /// Returns the DisplayValue of the first field whose caption equals identifierCaption
        /// exactly, case included, or an empty string when none does.
        /// </summary>
        private static string GetIdentifierValue(Group identifiersGroup, string identifierCaption)
        {
            string value = string.Empty;
            foreach (Field field in identifiersGroup.Fields)
            {
                if (field.Caption == identifierCaption)
                {
                    value = field.DisplayValue;
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Fills the match ids corresponding to the measurement
        /// </summary>
        /// <param name="addRemoveMeasurements">The measurements added and removed for Power MF files</param>
        private void UpdateMatchTable(Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurements)
        {
            DataTable matchFileDetails = reportDataSet.Tables["MatchedFilesDetails"];
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                // The window info must be a DockWindowInfo. The as cast yields null otherwise, and
                // reading FullFileName would then throw.
                string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                DataRow[] result = matchFileDetails.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fullFileName) + "' and MeasurementID=" + measurementId);
                if (result.Length != 0)
                {
                    if (measurement is PpmMeasurement)
                    {
                        // PPM rows always get the fixed wavelengths 1310, 1490 and 1550, whatever
                        // the measurement holds. FillPowerMeterPpmTable later adds rows only where
                        // a measure's wavelength matches one of these.
                        List<int> wavelengths = new List<int> { 1310, 1490, 1550 };
                        for (int index = 0; index < wavelengths.Count; index++)
                        {
                            int wavelength = wavelengths[index];
                            string uniqueId = wavelength.ToString();
                            // index == 0 marks the first wavelength, which overwrites the
                            // Wavelength of a single existing row instead of adding a new one.
                            UpdateWavelengthInMatchTable(result, index == 0, uniqueId, matchFileDetails, measurement, measurementId, fullFileName);
                        }
                    }
                    else if (measurement is OpmMeasurements || measurement is Px.PxOpmMeasurement)
                    {
                        UpdateWavelengthsFromOpmResultTable(measurement, "OPMTablePage", result, matchFileDetails, measurementId, fullFileName);
                    }
                    else if (measurement is OPM.OpmPowerMeasurement)
                    {
                        // Takes the 24-fiber path only when some key in the dictionary has the
                        // same FileName as this measurement. Otherwise the result table is read as
                        // for plain OPM.
                        if (addRemoveMeasurements.Count > 0 && addRemoveMeasurements.Keys.Count(key => key.FileName.Equals(measurement.TestFile.FileName)) > 0)
                        {
                            UpdateMatchTableFor24FiberFile(matchFileDetails, measurement, measurementId, fullFileName, addRemoveMeasurements);
                        }
                        else
                            UpdateWavelengthsFromOpmResultTable(measurement, "OPMTablePage", result, matchFileDetails, measurementId, fullFileName);
                    }
                    else if (measurement is PmOltsMeasurement)
                    {
                        if (measurement.MeasurementType == "OPM")
                        {
                            UpdateWavelengthsFromOpmResultTable(measurement, "OPM Result Table Tab Page", result, matchFileDetails, measurementId, fullFileName);
                        }
                        else if (measurement.MeasurementType == "PPM")
                        {
                            bool insertRow = true;
                            // Flattens every PMMeasure of the list into its wavelength entries and
                            // formats each wavelength. insertRow is true only for the first one,
                            // so only that one can reuse the existing row.
                            foreach (string waveLength in ((measurement.MeasurementReaderObject as List<IMeasure>)
                                .Select(pmMeasurement => pmMeasurement as PMMeasure))
                                .SelectMany(pmMeasurements => pmMeasurements.Measures, (pmMeasurements, measure) => OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measure.Wavelength)))
                            {
                                UpdateWavelengthInMatchTable(result, insertRow, waveLength, matchFileDetails, measurement, measurementId, fullFileName);
                                insertRow = false;
                            }
                        }
                    }
                    else if (measurement is OpmOlmMeasurement)
                    {
                        if (measurement.MeasurementType == "OPM")
                        {
                            UpdateWavelengthsFromOpmResultTable(measurement, "OPMTablePage", result, matchFileDetails, measurementId, fullFileName);
                        }
                    }
                    else if (measurement is PpmOlmMeasurements)
                    {
                        if (measurement.MeasurementType == "PPM")
                        {
                            bool insertRow = true;
                            // Same as the OLTS branch, but the reader object is read as a
                            // PMMeasureCollection.
                            foreach (string waveLength in (measurement.MeasurementReaderObject as PMMeasureCollection).SelectMany(pmMeasurement => pmMeasurement.Measures, (pmMeasurement, measure) => OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measure.Wavelength)))
                            {
                                UpdateWavelengthInMatchTable(result, insertRow, waveLength, matchFileDetails, measurement, measurementId, fullFileName);
                                insertRow = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the correct Id for OPM file and Power MF file
        /// </summary>
        /// <param name="matchTable"> matchTable</param>
        /// <param name="measurement"> measurement</param>
        /// <param name="measurementId"> measurementId</param>
        /// <param name="fileName"> fileName</param>
        /// <param name="addRemoveMeasurements"> addRemoveMeasurements</param>
        private static void UpdateMatchTableFor24FiberFile(DataTable matchTable, IMeasurement measurement, int measurementId, string fileName, Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurements)
        {
            // Set outside the key loop and never reset, so once any key finds a matched row, the
            // fallback below is skipped for every later key.
            bool isMatchedRowFound = false;
            foreach (KeyValuePair<MeasurementInfo, List<MeasurementInfo>> keyValuePair in addRemoveMeasurements)
            {
                foreach (MeasurementInfo measurementInfo in keyValuePair.Value)
                {
                    DataRow[] result = matchTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(measurementInfo.FileName) + "' and MeasurementID=" + measurementInfo.MeasurementId);
                    if (result.Length != 0)
                    {
                        // A MatchID of -1 leaves that row in place and adds nothing for it.
                        int matchId = Convert.ToInt32(result[0]["MatchID"]);
                        string uniqueId = keyValuePair.Key.FileName + "<" + keyValuePair.Key.MeasurementId + ">";
                        if (matchId != -1)
                        {
                            // Passing a non-empty uniqueId forces UpdateWavelengthInMatchTable to
                            // add new rows for every wavelength. These rows copy MatchID and
                            // MeasurementOrder from result[0] before that row is removed on the
                            // next line.
                            UpdateWavelengthsFromOpmResultTable(measurement, "OPMTablePage",
                                result, matchTable, keyValuePair.Key.MeasurementId, keyValuePair.Key.FileName, uniqueId);
                            matchTable.Rows.Remove(result[0]);
                            isMatchedRowFound = true;
                        }
                    }
                }
                if (!isMatchedRowFound)
                {
                    DataRow[] result = matchTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(keyValuePair.Key.FileName) + "' and MeasurementID=" + keyValuePair.Key.MeasurementId);
                    // return ends the whole method, so keys after this one are not processed.
                    if (result.Length == 0)
                        return;
                    // Here the rows keep this measurement's own id and file name, and the empty
                    // uniqueId lets the first wavelength reuse the existing row.
                    UpdateWavelengthsFromOpmResultTable(measurement, "OPMTablePage", result, matchTable, measurementId, fileName);
                }
            }
        }

        /// <summary>
        /// Updates the wavelengths in match table for Power MF file
        /// </summary>
        /// <param name="measurement"> Power MF measurement</param>
        /// <param name="resultTableName">ResultTableName</param>
        /// <param name="result"> EXisting row for matched file</param>
        /// <param name="matchTable"> Matched table</param>
        /// <param name="measurementId"> measurementId</param>
        /// <param name="fileName"> fileName</param>
        /// <param name="uniqueId"> uniqueId</param>
        private static void UpdateWavelengthsFromOpmResultTable(IMeasurement measurement, string resultTableName, DataRow[] result, DataTable matchTable, int measurementId, string fileName, string uniqueId = "")
        {
            // The result data must be a ResultDataTable; the explicit cast throws for any other
            // type.
            DataTable opmTable = (ResultDataTable)measurement.MeasurementResultData[resultTableName];
            if (opmTable.Rows.Count <= 0)
                return;

            for (int rowIndex = 0; rowIndex < opmTable.Rows.Count; rowIndex++)
            {
                if (!opmTable.Columns.Contains("MPO_Flag") || opmTable.Rows[rowIndex]["MPO_Flag"].ToString().Equals("C"))
                {
                    string waveLength = Convert.ToString(opmTable.Rows[rowIndex][FastReporter.PPMPlug350.Properties.Resource.Wavelength]);
                    // firstRow depends on the row's position in the table, not on whether it is
                    // the first row used. If row 0 is not flagged "C", no wavelength is treated as
                    // first and every used wavelength adds a new row.
                    UpdateWavelengthInMatchTable(result, rowIndex == 0, waveLength, matchTable, measurement,
                        measurementId, fileName, uniqueId);
                }
            }
        }

        /// <summary>
        /// Overwrites the Wavelength of the existing row only when there is exactly one existing
        /// row, this is the first wavelength and no uniqueId is given. For example, with one row
        /// and wavelengths 1310 and 1550, the existing row becomes 1310 and a new row is added for
        /// 1550. Any other case adds a row.
        /// </summary>
        private static void UpdateWavelengthInMatchTable(DataRow[] result, bool firstRow, string waveLength, DataTable matchTable, IMeasurement measurement, int measurementId, string fileName, string uniqueId = "")
        {
            if (result.Length == 1 && firstRow && string.IsNullOrEmpty(uniqueId))
            {
                result[0]["Wavelength"] = waveLength;
                return;
            }
            AddNewRowToMatchTable(matchTable, measurement, waveLength, result, measurementId, fileName, uniqueId);
        }

        /// <summary>
        /// Adds a match row linked to the same match as result[0] by copying its MatchID and
        /// MeasurementOrder. result must hold at least one row.
        /// </summary>
        private static void AddNewRowToMatchTable(DataTable matchTable, IMeasurement measurement, string waveLength, DataRow[] result, int measurementId, string fileName, string uniqueId = "")
        {
            DataRow newRow = matchTable.NewRow();
            // With no uniqueId given, the row is keyed as TestFile.FileName<measurement id>, the
            // form FillMatchId and FillUniqueId look for.
            newRow["UniqueID"] = (string.IsNullOrEmpty(uniqueId) ? string.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value) : uniqueId);
            newRow["Wavelength"] = waveLength;
            newRow["MatchID"] = result[0]["MatchID"];
            newRow["MeasurementID"] = measurementId;
            newRow["FullFileName"] = fileName;
            newRow["MeasurementType"] = measurement.MeasurementType;
            newRow["MeasurementOrder"] = result[0]["MeasurementOrder"];
            matchTable.Rows.Add(newRow);
        }

        /// <summary>
        /// For each measurement and each of its wavelengths, deletes rows of other OPM or PPM
        /// measurements that share its MatchID and wavelength. Measurements are handled in list
        /// order, so an earlier one keeps its rows and a later one that shares them loses them.
        /// Only measurements whose own UniqueID row is still found are returned, and types not
        /// listed are dropped.
        /// </summary>
        private List<IMeasurement> RemoveMultipleMatchedRows()
        {
            List<IMeasurement> modifiedMeasurements = new List<IMeasurement>();
            DataTable matchFileDetails = reportDataSet.Tables["MatchedFilesDetails"];
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is PpmMeasurement)
                {
                    // This UniqueID is built from FullFileName, while AddNewRowToMatchTable uses
                    // TestFile.FileName. Rows are found here only where the two forms agree.
                    string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                    int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    string uniqueId = $"{fullFileName}<{measurementId}>";
                    DataRow[] result = matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                    foreach (DataRow matchFileRow in result)
                    {
                        // Each existing match row of the measurement contributes its own
                        // wavelength to the duplicate search.
                        string wavelength = matchFileRow["Wavelength"].ToString();
                        DataRow[] file =
                            matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) +
                                                               "' ");
                        if (file.Length != 0)
                        {
                            int matchId = Convert.ToInt32(file[0]["MatchID"]);
                            // Looks for rows of the same match and wavelength, of type OPM or PPM,
                            // belonging to any other UniqueID. The measurement's own rows are
                            // excluded, so it never removes itself.
                            DataRow[] moreMatchedResult = matchFileDetails.Select("MatchID=" + matchId + " and Wavelength='" + wavelength + "' and MeasurementType in ('OPM','PPM') and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                            // A measurement is kept as soon as one of its UniqueID rows is found,
                            // whether or not any duplicates were removed.
                            if (!modifiedMeasurements.Contains(measurement))
                                modifiedMeasurements.Add(measurement);
                            if (moreMatchedResult.Length != 0)
                            {
                                foreach (DataRow row in moreMatchedResult)
                                {
                                    matchFileDetails.Rows.Remove(row);
                                }
                            }
                        }
                    }
                }
                else if (measurement is OpmMeasurements)
                {
                    string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                    int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    string uniqueId = $"{fullFileName}<{measurementId}>";
                    DataTable opmTable = (ResultDataTable)measurement.MeasurementResultData["OPMTablePage"];
                    for (int rowIndex = 0; rowIndex < opmTable.Rows.Count; rowIndex++)
                    {
                        // The wavelength is read from the second column, by position, of the OPM
                        // result table.
                        string waveLength = Convert.ToString(opmTable.Rows[rowIndex][1]);
                        DataRow[] file =
                            matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) +
                                                               "' ");
                        if (file.Length != 0)
                        {
                            int matchId = Convert.ToInt32(file[0]["MatchID"]);
                            DataRow[] moreMatchedResult = matchFileDetails.Select("MatchID=" + matchId + " and Wavelength='" + waveLength + "' and MeasurementType in ('OPM','PPM')  and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                            if (!modifiedMeasurements.Contains(measurement))
                                modifiedMeasurements.Add(measurement);
                            if (moreMatchedResult.Length != 0)
                            {
                                foreach (DataRow row in moreMatchedResult)
                                {
                                    matchFileDetails.Rows.Remove(row);
                                }
                            }
                        }
                    }
                }
                else if (measurement is Px.PxOpmMeasurement)
                {
                    string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                    int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    string uniqueId = $"{fullFileName}<{measurementId}>";
                    Ralsanex.Optical.PX1OpmConverter.PX1.OpmData data = measurement.MeasurementReaderObject as Ralsanex.Optical.PX1OpmConverter.PX1.OpmData;
                    foreach (Ralsanex.Optical.PX1OpmConverter.PX1.OpmMeasurement opmMeasurement in data.Measurements)
                    {
                        // The wavelength is the formatted text of the PX1 measurement with "nm"
                        // removed, so it must match the text stored in the match table.
                        string waveLength = opmMeasurement.Wavelength.Formatted.Length.Replace("nm", string.Empty);
                        DataRow[] file =
                          matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) +
                                                             "' ");
                        if (file.Length != 0)
                        {
                            int matchId = Convert.ToInt32(file[0]["MatchID"]);
                            DataRow[] moreMatchedResult = matchFileDetails.Select("MatchID=" + matchId + " and Wavelength='" + waveLength + "' and MeasurementType in ('OPM','PPM')  and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                            if (!modifiedMeasurements.Contains(measurement))
                                modifiedMeasurements.Add(measurement);
                            if (moreMatchedResult.Length != 0)
                            {
                                foreach (DataRow row in moreMatchedResult)
                                {
                                    matchFileDetails.Rows.Remove(row);
                                }
                            }
                        }
                    }
                }
                else if (measurement is PmOltsMeasurement)
                {
                    if (measurement.MeasurementType == "OPM")
                    {
                        string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                        int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                        string uniqueId = $"{fullFileName}<{measurementId}>";
                        DataTable opmTable = (ResultDataTable)measurement.MeasurementResultData["OPM Result Table Tab Page"];
                        for (int rowIndex = 0; rowIndex < opmTable.Rows.Count; rowIndex++)
                        {
                            string waveLength = Convert.ToString(opmTable.Rows[rowIndex][1]);
                            DataRow[] file =
                              matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) +
                                                                 "' ");
                            if (file.Length != 0)
                            {
                                int matchId = Convert.ToInt32(file[0]["MatchID"]);
                                DataRow[] moreMatchedResult = matchFileDetails.Select("MatchID=" + matchId + " and Wavelength='" + waveLength + "' and MeasurementType in ('OPM','PPM')  and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                                if (!modifiedMeasurements.Contains(measurement))
                                    modifiedMeasurements.Add(measurement);
                                if (moreMatchedResult.Length != 0)
                                {
                                    foreach (DataRow row in moreMatchedResult)
                                    {
                                        matchFileDetails.Rows.Remove(row);
                                    }
                                }
                            }
                        }
                    }
                    else if (measurement.MeasurementType == "PPM")
                    {
                        string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                        int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                        string uniqueId = $"{fullFileName}<{measurementId}>";
                        DataRow[] result = matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                        // The flattened wavelength loop runs once for each match row found,
                        // repeating the same lookups on each pass.
                        for (int index = 0; index < result.Length; index++)
                        {
                            foreach (IMeasure pmMeasurement in (measurement.MeasurementReaderObject as List<IMeasure>))
                            {
                                foreach (PMMeasureData measureItem in (pmMeasurement as PMMeasure).Measures)
                                {
                                    string waveLength = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measureItem.Wavelength);
                                    DataRow[] file =
                                            matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) +
                                                                               "' ");
                                    if (file.Length != 0)
                                    {
                                        int matchId = Convert.ToInt32(file[0]["MatchID"]);
                                        DataRow[] moreMatchedResult = matchFileDetails.Select("MatchID=" + matchId + " and Wavelength='" + waveLength + "' and MeasurementType in ('OPM','PPM') and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                                        if (!modifiedMeasurements.Contains(measurement))
                                            modifiedMeasurements.Add(measurement);
                                        if (moreMatchedResult.Length != 0)
                                        {
                                            foreach (DataRow row in moreMatchedResult)
                                            {
                                                matchFileDetails.Rows.Remove(row);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (measurement is OpmOlmMeasurement)
                {
                    string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                    int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    string uniqueId = $"{fullFileName}<{measurementId}>";
                    DataTable opmTable = (ResultDataTable)measurement.MeasurementResultData["OPMTablePage"];
                    for (int rowIndex = 0; rowIndex < opmTable.Rows.Count; rowIndex++)
                    {
                        string waveLength = Convert.ToString(opmTable.Rows[rowIndex][1]);
                        DataRow[] file =
                            matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) +
                                                               "' ");
                        if (file.Length != 0)
                        {
                            int matchId = Convert.ToInt32(file[0]["MatchID"]);
                            DataRow[] moreMatchedResult = matchFileDetails.Select("MatchID=" + matchId + " and Wavelength='" + waveLength + "' and MeasurementType in ('OPM','PPM')  and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                            if (!modifiedMeasurements.Contains(measurement))
                                modifiedMeasurements.Add(measurement);
                            if (moreMatchedResult.Length != 0)
                            {
                                foreach (DataRow row in moreMatchedResult)
                                {
                                    matchFileDetails.Rows.Remove(row);
                                }
                            }
                        }
                    }
                }
                else if (measurement is PpmOlmMeasurements)
                {
                    string fullFileName = ((measurement.MeasurementWindowInfo as DockWindowInfo).FullFileName.Value).ToString();
                    int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    string uniqueId = $"{fullFileName}<{measurementId}>";
                    DataRow[] result = matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                    for (int index = 0; index < result.Length; index++)
                    {
                        foreach (PMMeasure pmMeasurement in measurement.MeasurementReaderObject as PMMeasureCollection)
                        {
                            foreach (PMMeasureData measure in pmMeasurement.Measures)
                            {
                                string waveLength = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measure.Wavelength);
                                DataRow[] file =
                                        matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) +
                                                                           "' ");
                                if (file.Length != 0)
                                {
                                    int matchId = Convert.ToInt32(file[0]["MatchID"]);
                                    DataRow[] moreMatchedResult = matchFileDetails.Select("MatchID=" + matchId + " and Wavelength='" + waveLength + "' and MeasurementType in ('OPM','PPM') and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                                    if (!modifiedMeasurements.Contains(measurement))
                                        modifiedMeasurements.Add(measurement);
                                    if (moreMatchedResult.Length != 0)
                                    {
                                        foreach (DataRow row in moreMatchedResult)
                                        {
                                            matchFileDetails.Rows.Remove(row);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return modifiedMeasurements;
        }

        /// <summary>
        /// Fills the matchID
        /// </summary>
        /// <param name="dt">The datatable to be filled</param>
        /// <param name="measure"></param>
        /// <param name="dr">The datarow to be filled</param>
        private void FillMatchId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (!dt.Columns.Contains("MatchID"))
                return;

            // Only the file name goes through ReplaceEscapeChars; the id and the angle brackets
            // are added as they are.
            DataRow[] result = reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "<" + measure.MeasurementWindowInfo.MeasurementId.Value + ">'");
            if (result.Length != 0)
            {
                dr["MatchID"] = result[0]["MatchID"];
            }
        }

        /// <summary>
        /// Writes the UniqueID key as file name&lt;measurement id&gt;; for example, file "run.csv"
        /// with id 4 gives "run.csv&lt;4&gt;". This is the same text FillMatchId looks up, which
        /// links rows across tables.
        /// </summary>
        private static void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (!dt.Columns.Contains("UniqueID"))
                return;

            string uniqueId = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
            dr["UniqueID"] = uniqueId;
        }

        /// <summary>
        /// Copies UniqueFiberID from the result row as it is, only when the report table has that
        /// column. The result row must then have the column too.
        /// </summary>
        private static void FillUniqueFiberId(DataTable dt, DataRow dr, DataRow resultRow)
        {
            if (!dt.Columns.Contains("UniqueFiberID"))
                return;
            dr["UniqueFiberID"] = resultRow["UniqueFiberID"];
        }

        /// <summary>
        /// Returns the text to store in a cell. An empty value returns an empty string. A DBNull
        /// cell, as on a freshly created row, returns the value. Otherwise the value is appended
        /// after "; " when it is not already part of the existing text.
        /// </summary>
        private static string AppendContentToColumn(string value, object originalValue)
        {
            string fieldValue = string.Empty;
            if (string.IsNullOrEmpty(value))
                return fieldValue;

            if (originalValue == DBNull.Value)
            {
                fieldValue = value;
            }
            else
            {
                string originalStringValue = originalValue.ToString();
                if (!originalStringValue.Contains(value))
                {
                    fieldValue = originalStringValue + "; " + value; //appending exisiting fibers with the new fibers
                }
            }
            return fieldValue;
        }

        /// <summary>
        /// Fills threshold rows per measurement. Px, PPM1 and OPM power measurements are written
        /// directly by FillPowerThresholds. Other types are handed to an IThresholdsFilling
        /// implementation picked by type and MeasurementType, which receives the thresholds of the
        /// matched wavelengths.
        /// </summary>
        private void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is Px.PxOpmMeasurement || measurement is PPM1.Ppm1Measurement || measurement is OPM.OpmPowerMeasurement)
                {
                    FillPowerThresholds(measurement, fieldMapping, dt);
                }
                IThresholdsFilling thresholdFilling = null;
                // Built for every measurement, including those that no case below handles.
                Dictionary<double, List<ThresholdItem>> thresholdDictionary = FillThresholdsInfo(measurement);

                // Cases are tested in order, and the when clauses let PmOltsMeasurement go to
                // different fillers for "PPM" and "OPM". A measurement matching no case leaves
                // thresholdFilling null and gets no rows from this switch.
                switch (measurement)
                {
                    case PpmMeasurement _:
                    case PmOltsMeasurement _ when measurement.MeasurementType == "PPM":
                        thresholdFilling = new PpmWithOltsThresholds();
                        break;

                    case OpmMeasurements _ when measurement.MeasurementType == "OPM":
                        thresholdFilling = new OpmThresholds();
                        break;

                    case PmOltsMeasurement _ when measurement.MeasurementType == "OPM":
                    case OpmOlmMeasurement _:
                        thresholdFilling = new OpmOlmPmOltsThresholds();
                        break;

                    case PpmOlmMeasurements _:
                        if (measurement.MeasurementType == "PPM")
                            thresholdFilling = new PpmOlmThresholds();
                        break;
                }
                if (thresholdFilling != null)
                    thresholdFilling.FillThresholds(fieldMapping, dt, measurement, reportDataSet, thresholdDictionary);
            }
        }

        /// <summary>
        /// Adds one PowerMeterThresholds row per distinct threshold wavelength of the measurement.
        /// Each row holds the maximum and minimum power thresholds for that wavelength and, for OPM
        /// power measurements, the fiber layout of the first connector.
        /// </summary>
        private void FillPowerThresholds(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Thresholds without a wavelength form a group of their own with a null key. No
            // threshold matches it, because each lookup below requires WaveLength.HasValue.
            foreach (var threshold in measurement.MeasurementThresholds.GroupBy(item => item.WaveLength))
            {
                DataRow dr = dt.NewRow();
                // One try covers the whole row. An exception stops filling the remaining columns,
                // but the partly filled row is still added below.
                try
                {
                    foreach (var pair in fieldMapping)
                    {
                        switch (pair.Key)
                        {
                            case "Wavelength":
                                dr[pair.Key] = threshold.Key;
                                break;

                            case "MaxPowerFailWithUnit":

                                ThresholdItem maxPowerWithUnit = threshold.FirstOrDefault(
                                    item =>
                                        item.WaveLength.HasValue &&
                                        item.Name.Equals(FastReporter.PPMPlug350.Properties.Resource.MaximumPower) && item.WaveLength.Value.Equals(threshold.Key));

                                // continue here goes to the next mapped field, leaving this cell
                                // empty when the threshold is missing or not applied.
                                if (maxPowerWithUnit == null || !(bool)maxPowerWithUnit.IsApply.Value)
                                    continue;
                                // Written as the fail value's display text, a space, then its
                                // unit.
                                dr[pair.Key] = maxPowerWithUnit.FailValue.DisplayValue + " " + maxPowerWithUnit.FailValue.Unit;
                                break;

                            case "MaxPowerFail":

                                ThresholdItem maxPower = threshold.FirstOrDefault(
                                    item =>
                                        item.WaveLength.HasValue &&
                                        item.Name.Equals(FastReporter.PPMPlug350.Properties.Resource.MaximumPower) && item.WaveLength.Value.Equals(threshold.Key));
                                if (maxPower == null || !(bool)maxPower.IsApply.Value)
                                    continue;
                                dr[pair.Key] = maxPower.FailValue.DisplayValue;
                                break;

                            case "MaxPowerApply":
                                ThresholdItem maxPowerApply = threshold.FirstOrDefault(
                                    item =>
                                        item.WaveLength.HasValue &&
                                        item.Name.Equals(FastReporter.PPMPlug350.Properties.Resource.MaximumPower) && item.WaveLength.Value.Equals(threshold.Key));
                                if (maxPowerApply == null)
                                    continue;
                                // The apply flag is written as "True" or "False", and it is
                                // written even when the threshold is not applied.
                                dr[pair.Key] = ((bool)maxPowerApply.IsApply.Value).ToString();
                                break;

                            case "MinPowerFailWithUnit":

                                ThresholdItem minPowerWithUnit = threshold.FirstOrDefault(
                                    item =>
                                        item.WaveLength.HasValue &&
                                        item.Name.Equals(FastReporter.PPMPlug350.Properties.Resource.MinimumPower) && item.WaveLength.Value.Equals(threshold.Key));

                                if (minPowerWithUnit == null || !(bool)minPowerWithUnit.IsApply.Value)
                                    continue;
                                dr[pair.Key] = minPowerWithUnit.FailValue.DisplayValue + " " + minPowerWithUnit.FailValue.Unit;
                                break;

                            case "MinPowerFail":

                                ThresholdItem minPower = threshold.FirstOrDefault(
                                    item =>
                                        item.WaveLength.HasValue &&
                                        item.Name.Equals(FastReporter.PPMPlug350.Properties.Resource.MinimumPower) && item.WaveLength.Value.Equals(threshold.Key));
                                if (minPower == null || !(bool)minPower.IsApply.Value)
                                    continue;
                                dr[pair.Key] = minPower.FailValue.DisplayValue;
                                break;

                            case "MinPowerApply":
                                ThresholdItem minPowerApply = threshold.FirstOrDefault(
                                    item =>
                                        item.WaveLength.HasValue &&
                                        item.Name.Equals(FastReporter.PPMPlug350.Properties.Resource.MinimumPower) && item.WaveLength.Value.Equals(threshold.Key));
                                if (minPowerApply == null)
                                    continue;
                                dr[pair.Key] = ((bool)minPowerApply.IsApply.Value).ToString();
                                break;

                            case "FibersLayout":
                            case "FibersNotEvaluated":
                                if (measurement is OPM.OpmPowerMeasurement)
                                {
                                    // The layout comes from the first row layout of the first
                                    // expected connector. With no connectors the text cell is
                                    // empty and the image cell null.
                                    Com.Dorlerex.Models.Opm.OpmResult opmResult = (measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement).Measurement as Com.Dorlerex.Models.Opm.OpmResult;
                                    dr[pair.Key] = opmResult.OpmResultData.Connectors != null ? Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing.ConvertRowLayoutsToString(opmResult.OpmResultData.Connectors?.ExpectedConnectors.Connectors[0].RowLayouts[0]) : string.Empty;
                                }
                                break;
                            case "FibersLayoutImage":
                            case "FibersNotEvaluatedImage":
                                if (measurement is OPM.OpmPowerMeasurement)
                                {
                                    Com.Dorlerex.Models.Opm.OpmResult opmResult = (measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement).Measurement as Com.Dorlerex.Models.Opm.OpmResult;
                                    dr[pair.Key] = opmResult.OpmResultData.Connectors != null ? Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing.GetFibersNotEvaluatedImage(opmResult.OpmResultData.Connectors?.ExpectedConnectors.Connectors[0].RowLayouts[0]) : null;
                                }

                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
                FillUniqueId(dt, measurement, dr);
                FillMatchId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Groups the measurement's thresholds by wavelength, keeping only wavelengths that have a
        /// match row for this measurement. For example, thresholds for max and min at 1310 and max
        /// at 1550, with a match row only at 1310, give {1310: [max, min]}.
        /// </summary>
        private Dictionary<double, List<ThresholdItem>> FillThresholdsInfo(IMeasurement measurement)
        {
            DataTable matchFileDetails = reportDataSet.Tables["MatchedFilesDetails"];
            string uniqueId = $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
            Dictionary<double, List<ThresholdItem>> thresholdDictionary = new Dictionary<double, List<ThresholdItem>>();
            foreach (ThresholdItem thresholdItem in measurement.MeasurementThresholds)
            {
                // Thresholds with no wavelength are skipped. The wavelength is compared as quoted
                // text, for example Wavelength = '1310'.
                if (thresholdItem.WaveLength != null && matchFileDetails.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'and Wavelength = '" + thresholdItem.WaveLength.Value + "'").Length != 0)
                {
                    if (!(thresholdDictionary.ContainsKey((double)thresholdItem.WaveLength)))
                    {
                        List<ThresholdItem> thresholdList = new List<ThresholdItem> { thresholdItem };
                        thresholdDictionary.Add((double)thresholdItem.WaveLength, thresholdList);
                    }
                    else
                    {
                        List<ThresholdItem> thresholds;
                        thresholdDictionary.TryGetValue((double)thresholdItem.WaveLength, out thresholds);
                        // Adds to the list already stored for that wavelength, keeping the order
                        // in which the thresholds appear.
                        thresholds?.Add(thresholdItem);
                    }
                }
            }
            return thresholdDictionary;
        }

        #endregion Methods
    }
}
