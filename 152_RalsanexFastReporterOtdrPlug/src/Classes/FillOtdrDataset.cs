/*
 * Fills the report DataSet with rows for a single OTDR measurement, and each table is written only
 * when its name appears in the requested table list. FillOtdrReportInformation is the entry point.
 * It first calls BuildOtdrInformation, which writes the single-trace row, event master, general
 * info and threshold tables and then runs the statistics helpers. After that it adds marker,
 * event/section, IOR and fiber characterisation data. State carried between calls is the
 * per-instance FillMatchInfo, which records wavelengths per match id, plus static counters on
 * FillOtdrEventSectionTable that move forward even for skipped measurements.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Meant to be reused across the measurements of one report, because the match-id and
    /// wavelength bookkeeping held in fillMatchInfo builds up on the instance between calls.
    /// </summary>
    public class FillOtdrDataset
    {
        #region Member Variables

        /// <summary>
        /// Created once in the constructor and never replaced. It turns fiber codes into text and
        /// keeps the wavelengths already linked to each match id across every measurement filled
        /// through this instance.
        /// </summary>
        private readonly FillMatchInfo fillMatchInfo = null;

        #endregion      

        #region Constructors
        /// <summary>
        /// Constructor for FillOtdrDataset.
        /// </summary>
        public FillOtdrDataset()
        {
            fillMatchInfo = new FillMatchInfo();
        }


        #endregion

        #region Internal

        /// <summary>
        /// Fills the OTDR dataset information
        /// </summary>
        /// <param name="ds"> Report dataset</param>
        /// <param name="measurement"> The measurement object</param>
        /// <param name="otdrId"> The otdr id</param>
        /// <param name="measurementId"> The measurement id</param>
        /// <param name="tableList"> The list of tables to fill</param>
        internal void FillOtdrReportInformation(DataSet ds,
                                                IMeasurement measurement, int otdrId, int measurementId,
                                                System.Collections.Generic.List<string> tableList)
        {
            // Always runs first. Each table it writes is checked against tableList inside it, but
            // the statistics calculations at its end run for every measurement that reaches this
            // call.
            BuildOtdrInformation(ds, measurement, otdrId, tableList);
            
            // Marker rows are added only when the report asks for them. BuildOtdrMarkerInformation
            // can still skip the row when the trace has no software context.
            if (tableList.Contains("OtdrMarkerInfo"))
            {
                BuildOtdrMarkerInformation(ds, measurement, otdrId);
            }
            // Cable fiber-ID reports skip the event/section build for bidirectional virtual
            // measurements. Without that table in the list, the event/section build runs for every
            // measurement.
            if (tableList.Contains("CableReportFiberIDList"))
            {
                // Membership is decided by the list held on ReportDataBaseBuilder, so that list
                // must be filled before this method is called for the measurement.
                if (!(
                    ReportDataBaseBuilder.BiDirectionalVirtualMeasurementsWithOtdr.Contains(
                        measurement)))
                {
                    FillOtdrEventSectionTable fillOtdrEventSectionTable = new FillOtdrEventSectionTable();
                    fillOtdrEventSectionTable.BuildOtdrEventSectionTableInformation(ds, measurement, otdrId,
                                                                                    "Measurement Events Table",
                                                                                    "Measurement Sections Table",
                                                                                    measurementId, tableList,
                                                                                    ReportDataBaseBuilder.
                                                                                        EntireEventTable);
                }
                else
                {
                    // No event or section rows are written for a virtual bidirectional
                    // measurement, but both shared static ids are still bumped by one. Later
                    // measurements therefore receive ids as if a table had been built here.
                    FillOtdrEventSectionTable.OtdrIdGlobal++;
                    FillOtdrEventSectionTable.BidirIdGlobal++;
                }
            }
            else
            {
                // Same call as the non-virtual branch above, with the same literal table names and
                // the shared EntireEventTable. Here it runs even for measurements in the virtual
                // bidirectional list.
                FillOtdrEventSectionTable fillOtdrEventSectionTable = new FillOtdrEventSectionTable();
                fillOtdrEventSectionTable.BuildOtdrEventSectionTableInformation(ds, measurement, otdrId,
                                                                                "Measurement Events Table",
                                                                                "Measurement Sections Table",
                                                                                measurementId, tableList,
                                                                                ReportDataBaseBuilder.EntireEventTable);
            }
            
            // The IOR table is filled only when requested and only for measurements outside the
            // virtual bidirectional list. Resource.Summary selects the data section it reads.
            if (
                (tableList.Contains("OTDRIORTable") &&
                 !(
                     ReportDataBaseBuilder.BiDirectionalVirtualMeasurementsWithOtdr.Contains(
                         measurement))))
            {
                ReportDataBaseBuilder.FillOtdrIorTableRelianceReport(ds, measurementId, Resource.Summary, measurement);
            }

            // All measurements share one characterisation row, and each call merges this
            // measurement's identifiers into it.
            if (tableList.Contains("FiberCharacterisationInformation"))
            {
                FillFiberCharacterisationInformationTable(ds, measurement);
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the OTDR information.
        /// </summary>
        /// <param name="ds">The dataset.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="id">Measurement Id.</param>
        /// <param name="tableList">List of tables filled.</param>
        private void BuildOtdrInformation(DataSet ds, IMeasurement measurement, int id, System.Collections.Generic.List<string> tableList)
        {
            // Key for the event master and threshold tables, built as a prefix plus the numeric
            // id. For example, id 3 gives "OTDR3" for AB or BA and "BDR3" for Bidir. Any other
            // direction leaves it empty.
            string measurementId = string.Empty;
           
            switch (measurement.Direction)
            {
                    case MeasurementDirection.AB:
                    case MeasurementDirection.BA:
                        measurementId = "OTDR" + id.ToString();

                        var otdrMeasurement = measurement as OtdrMeasurement;

                        // Marker summaries are prepared only for single-direction measurements
                        // that are OtdrMeasurement instances. The null-conditional call skips any
                        // other IMeasurement implementation.
                        otdrMeasurement?.BuildMarkerSummaryInformation();

                        break;
                    case MeasurementDirection.Bidir:
                        measurementId = "BDR" + id.ToString();
                        break;
            }

            if (tableList.Contains("OtdrSingleTrace"))
            {
                // The row stays detached until it is added at the end of this block, so a failure
                // while reading a field leaves no partial row in the table.
                DataRow dr = ds.Tables["OtdrSingleTrace"].NewRow();
                // Every single-trace row gets cable report id 1.
                int cblreportId = 1;

                switch (measurement.Direction)
                {
                    case MeasurementDirection.AB:
                    case MeasurementDirection.BA:
                        // Single-direction traces fill only OTDRID. Bidirectional traces write the
                        // same "BDR" key into both BIDIRTraceID and OtdrTraceABID.
                        dr["OTDRID"] = "OTDR" + id.ToString();
                        break;
                    case MeasurementDirection.Bidir:
                        dr["BIDIRTraceID"] = "BDR" + id.ToString();
                        dr["OtdrTraceABID"] = "BDR" + id.ToString();
                        break;
                }
              
                // Group names are resolved through the shared resource manager, while field names
                // are literal keys. Both must match what the measurement's data model holds.
                dr["FileName"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["FileName"].DisplayValue;
                dr["TestDate"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Test date"].DisplayValue;
                dr["TestTime"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Test time"].DisplayValue;
                dr["JobID"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Job ID"].DisplayValue;
                // The positional identifier fields map as Identifiers0 to CableID, Identifiers1 to
                // FiberId, Identifiers2 to LocationA and Identifiers3 to LocationB.
                dr["CableID"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].
                        Fields["Identifiers0"].DisplayValue;
                dr["FiberId"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].
                        Fields["Identifiers1"].DisplayValue;
                dr["Customer"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Customer"].DisplayValue;
                dr["Contractor"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Company"].DisplayValue;
                dr["Comments"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("AdditionalInformation")].
                        Fields["Comments"].DisplayValue;
                dr["CableReportID"] = cblreportId;
                dr["LocationA"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].
                        Fields["Identifiers2"].DisplayValue;
                dr["OperatorA"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Operator A"].DisplayValue;
				// Only AB fills the unsuffixed unit columns from the LocationA group. BA and Bidir
				// both go to the B-suffixed columns from the LocationB group. The calibration date
				// comes from the same helper in either case.
				if (measurement.Direction == MeasurementDirection.AB)
                {
                    dr["Model"] =
                        measurement.MeasurementData[
                            ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[
                            ServiceRepository.ResourceManager.GetString("LocationA")].Fields[
                            "Unit model"].DisplayValue;
                    dr["SerialNumber"] =
                        measurement.MeasurementData[
                            ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[
                            ServiceRepository.ResourceManager.GetString("LocationA")].Fields[
                            "Unit Serial Number"].DisplayValue;
                    dr["CalibrationDate"] = OtdrBaseFileProcessing.GetCalibrationDateString(measurement); 

                }
                else
                {
                    dr["ModelB"] =
                        measurement.MeasurementData[
                            ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[
                            ServiceRepository.ResourceManager.GetString("LocationB")].Fields[
                            "Unit model"].DisplayValue;
                    dr["SerialNumberB"] =
                        measurement.MeasurementData[
                            ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[
                            ServiceRepository.ResourceManager.GetString("LocationB")].Fields[
                            "Unit Serial Number"].DisplayValue;
                    dr["CalibrationDateB"] = OtdrBaseFileProcessing.GetCalibrationDateString(measurement);

                }
                dr["LocationB"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].
                        Fields["Identifiers3"].DisplayValue;
                dr["OperatorB"] =
                    measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Operator B"].DisplayValue;
                // The rendered graph is skipped when a characterisation table is requested.
                // GetOtdrGraphImage returns null when drawing throws.
                if (!tableList.Contains("FiberCharacterisationInformation"))
                {
                    dr["OtdrGraph"] = GetOtdrGraphImage(measurement);
                }
                // A direct cast, so a measurement that does not implement IExtendedMeasurement
                // throws InvalidCastException here.
                dr["Wavelength"] = ((IExtendedMeasurement)measurement).MeasurementWavelength;
                // Takes the fiber code from the first row of the measurement's details table. The
                // unboxing cast requires that cell to hold a FiberCode.
                dr["FiberCore"] = fillMatchInfo.FiberCodeString((FiberCode)measurement.MeasurementResultData["Measurement Details Table"].Rows[0]["Fiber Code"]);
                // The fiber parameters group, used here and for IOR, backscatter, helix factor and
                // thresholds below, is found by its position 2 rather than by name.
                dr["FiberSize"] =
                    measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["FiberSize"].Value;
                // Each result is written as display text only when its raw Value is a finite
                // double. NaN or infinity leaves the column unset. The casts require the stored
                // Value to be a boxed double.
                if (!(double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value) || 
                    double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value)))
                    dr["SpanLength"] =
                       measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                           "Span length"].DisplayValue;
                if (!(double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value) ||
                          double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value)))
                {
                    dr["SpanLoss"] =
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                        "Span loss"].DisplayValue;
                }
                if (!(double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value) ||
                          double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value)))
                {
                    dr["AverageLoss"] =
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                        "Average loss"].DisplayValue;
                }
                if (!(double.IsNaN((double) measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average splice loss"].Value) ||
                          double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average splice loss"].Value)))
                {
                    dr["AverageSpliceLoss"] =
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                        "Average splice loss"].DisplayValue;
                }

                if (!(double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Maximum splice loss"].Value) ||
                          double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Maximum splice loss"].Value)))
                {
                    dr["MaximumSpliceLoss"] =
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                        "Maximum splice loss"].DisplayValue;
                }
            
                // An ORL shown with a "<" bound is stored as a negated number, for example "<45.0"
                // becomes "-45.0", because Trim('<') strips the sign from both ends. The "---"
                // placeholder leaves the column unset, and any other text is copied as shown.
                if ((measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                        "Span ORL"].DisplayValue.Contains("<")))
                {
                    dr["SpanORL"] = "-" + measurement.MeasurementData[Resource.Summary].GroupsList[
                        Resource.Results].Fields["Span ORL"].DisplayValue.Trim('<');
                }
                else if ((measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                        "Span ORL"].DisplayValue != "---"))
                    {
                        dr["SpanORL"] =
                            measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                                "Span ORL"].DisplayValue;
                    }
                
                    
                // Range and Resolution are copied as display text from the test parameter group
                // without any finiteness check.
                dr["Range"] =
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields[
                        "Range"].DisplayValue;
                // Pulse, precision and duration are written only when the reader object is a
                // SinglePulseTrace. Other readers, or none, leave these three columns unset.
                var locOtdrReader = measurement.MeasurementReaderObject as Measure;
                if (locOtdrReader != null)
                {
                    var singlePulseTrace = locOtdrReader as SinglePulseTrace;
                    if (singlePulseTrace != null)
                    {
                        dr["Pulse"] =
                            OtdrFileProcessing.CalculatePulseValue(singlePulseTrace.Pulse);
                        // The precision is fixed at 1 and stored as ushort to match the column
                        // type.
                        dr["PulseDistancePrecision"] = (ushort)1;
                        // The acquisition duration goes into the row as total seconds of the
                        // trace's TimeSpan, for example 1.5 minutes gives 90.
                        dr["Duration"] = ((Measure)singlePulseTrace).Duration.TotalSeconds;

                    }
                }
                // The localized Yes/No display text is mapped to fixed English values. Any other
                // text leaves HighResolution unset.
                if(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["High Resolution"].DisplayValue == Resource.Yes)
                    dr["HighResolution"] = "Yes";
                else if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["High Resolution"].DisplayValue == Resource.No)
                    dr["HighResolution"] = "No";      
                dr["Resolution"] =
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields[
                        "Resolution"].DisplayValue;
                dr["IOR"] =
                   measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields[
                       "IOR"].DisplayValue;
                dr["RBS"] =
                  measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields[
                      "Backscatter"].DisplayValue;
                dr["HelixFactor"] =
                  measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"].DisplayValue;

                // Unlike the span results above, a non-finite threshold is written as 0 instead of
                // being left empty. The same rule holds for the reflectance and end-of-fiber
                // thresholds.
                if (!(double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value)||
                          double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value)))
                {
                    dr["SpliceLossThreshold"] =
                   measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields[
                       "Splice loss threshold"].DisplayValue;
                }
                else
                {
                    dr["SpliceLossThreshold"] = 0;
                }
                if (!(double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value)||
                          double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value)))
                {
                    dr["ReflectanceThreshold"] =
                       measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields[
                           "Reflectance threshold"].DisplayValue;
                }
                else
                {
                    dr["ReflectanceThreshold"] = 0;
                }
                if (!(double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value)||
                          double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value)))
                {
                    dr["EndofFiberThreshold"] =
                        measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields[
                            "End-of-fiber threshold"].DisplayValue;
                }
                else
                {
                    dr["EndofFiberThreshold"] = 0;
                }

                // Each status column uses only the first threshold item of its field. The verdict
                // is turned into text and then into an int by GetStatusInt, and a null or empty
                // collection leaves the status unset.
                ThresholdItemCollection locThresholdList =
                      measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                          "Span length"].ThresholdItems;
                if ((locThresholdList != null) && (locThresholdList.Count > 0))
                {
                    dr["SpanLengthStatus"] =
                                                   ReportDataBaseBuilder.GetStatusInt(
                                                      locThresholdList[0].GetVerdict(Convert.ToDouble(
                                                          measurement.MeasurementData[Resource.Summary].GroupsList[
                                                              Resource.Results].Fields["Span length"].Value)).
                                                          ToString());

                }
                locThresholdList = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                       "Span loss"].ThresholdItems;
                if ((locThresholdList != null) && (locThresholdList.Count > 0))
                {
                    dr["SpanLossStatus"] =
                                                   ReportDataBaseBuilder.GetStatusInt(
                                                      locThresholdList[0].GetVerdict(Convert.ToDouble(
                                                          measurement.MeasurementData[Resource.Summary].GroupsList[
                                                              Resource.Results].Fields["Span loss"].Value)).
                                                          ToString());

                }
                locThresholdList = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                       "Span ORL"].ThresholdItems;
                if ((locThresholdList != null) && (locThresholdList.Count > 0))
                {
                    // For a "<" bounded ORL the status comes from a dedicated helper instead of
                    // the threshold item. Otherwise the raw Value text is reduced to a double by
                    // TrimValues and checked against the first item.
                    if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                        "Span ORL"].DisplayValue.Contains("<"))
                    {
                        dr["SpanORLStatus"] = ReportDataBaseBuilder.GetStatusInt(
                            OtdrBaseFileProcessing.GetOrlThresholdVerdict(measurement).
                                ToString());
                    }
                    else
                    {
                        double locSpanOrl =
                            Classes.ReportsClasses.FillMarkerInformation.TrimValues(
                                measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                                    "Span ORL"].Value.ToString());
                        dr["SpanORLStatus"] = ReportDataBaseBuilder.GetStatusInt(
                            locThresholdList[0].GetVerdict(locSpanOrl).
                                ToString());
                    }
                }
                // PassFail and the event count come straight from the measurement. The count needs
                // MeasurementWindowInfo to be a DockWindowInfo that holds an "Events_Count" plug
                // field.
                dr["PassFail"] = measurement.Status;
                dr["NumberOfEvents"] =
                    ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields[
                        "Events_Count"].Value;

                // Counts non-reflective fault events with no direction filter and stores the
                // result as the splice count.
                dr["NumberOfSplice"] = OtdrBaseFileProcessing.GetEventCountByType(measurement,
                                                                                  MeasurementDirection.None,
                                                                                  OtdrEnums.EventTypeName.NonReflectiveFault);

                // A match id is written only on the first row for a given match id and wavelength
                // pair. For example, a second 1550 row in the same match is still added but gets
                // no MatchID and records nothing in fillMatchInfo.
                string matchId = GetMatchId(ds, measurement);

                if (!string.IsNullOrEmpty(matchId))
                {
                    if (!IsRowPresent(ds.Tables["OtdrSingleTrace"], matchId, dr["Wavelength"].ToString()))
                    {
                        dr["MatchID"] = matchId;
                        fillMatchInfo.AddWavelengthToMatchId(matchId, dr["Wavelength"].ToString());
                    }

                }
               
                // When OtdrSingleTrace is requested, the row is added whether or not a match id
                // was found.
                ds.Tables["OtdrSingleTrace"].Rows.Add(dr);
            }
           
            // Virtual bidirectional measurements get no event master rows. The key passed here is
            // the prefixed id built at the top, which is empty for unmatched directions.
            if (
                (tableList.Contains("Otdr20EventMasterTable")  && !(
                ReportDataBaseBuilder.BiDirectionalVirtualMeasurementsWithOtdr.Contains(measurement))))
            {
                ReportDataBaseBuilder.FillEventMasterTableRelianceReport(ds, measurementId, measurement);
            }

            if (tableList.Contains("OTDR20EventGeneralInformation"))
            {
                // The default "A To B" also labels Bidir and any other direction, since the switch
                // only rewrites AB and BA.
                string locDirection = "A To B";
                switch (measurement.Direction)
                {
                    case MeasurementDirection.AB:
                    case MeasurementDirection.BA:
                        locDirection = measurement.Direction == MeasurementDirection.AB ? "A To B" : "B To A";
                        break;
                }
                ReportDataBaseBuilder.GetGeneralInfoForRelianceReport(ds, measurement, ServiceRepository.ResourceManager.GetString("Identification"),
                                                                      locDirection);
            }

            if (tableList.Contains("OtdrSingleTraceThreshold"))
            {
                // Thresholds are filled for plain OTDR displays, or for any display when the
                // single-trace table is also requested. Direction None is passed regardless of the
                // measurement's own direction.
                if (measurement.DisplayType == "OTDR" || tableList.Contains("OtdrSingleTrace"))
                    FillOtdrBidirCommonTables.FillOtdrBidirThresholds(ds, measurement, measurementId,
                                                         MeasurementDirection.None);
            }
            //Call to calculate the Statistics Information
            ReportDataBaseBuilder.CalculateStasticsForSpanLength(measurement);
            // Together with the span length call above, these statistics helpers run for every
            // measurement that reaches here, whatever tableList holds.
            ReportDataBaseBuilder.CalculateStasticsForSpanLoss(measurement);
            ReportDataBaseBuilder.CalculateStasticsForAverageLoss(measurement);    
            
        }

        /// <summary>
        /// Checks if the row is present in the report with matchid and wavelength values.
        /// </summary>
        /// <param name="dataTable">Entire data information of measurement</param>
        /// <param name="matchId">Match ID of the measurement</param>
        /// <param name="waveLength">Wavelength of the measurement</param>
        /// <returns></returns>
        private bool IsRowPresent(DataTable dataTable, string matchId, string waveLength)
        {
            // Rows with a DBNull MatchID are filtered out before the string cast, so the cast
            // never sees DBNull. Wavelengths are compared as text, so both sides must be formatted
            // the same way. The scan is linear in the table size.
            return dataTable.Rows.Cast<DataRow>().Where
                (row => !(row["MatchID"] == System.DBNull.Value)).
                Any(row => (string) row["MatchID"] == matchId && row["Wavelength"].ToString() == waveLength);
        }

        /// <summary>
        /// Get the MatchId 
        /// </summary>
        /// <param name="ds">The dataset</param>
        /// <param name="measurement">The measurement object</param>
        private string GetMatchId(DataSet ds, IMeasurement measurement)
        {
            // Returns the MatchID of the first MatchedMeasurements row whose MeasurementID and
            // FullFileName both equal this measurement's values and whose MatchID is not null. The
            // result is an empty string when no row qualifies or the table is empty.
            string matchId = string.Empty;

            // Identify the match id of the measurement from the matched measurements based on file name and measurement id.
            foreach (DataRow dr in ds.Tables["MatchedMeasurements"].Rows)
            {
                string fileName = string.Empty;
                string measurementId = string.Empty;
                // DBNull cells are treated as empty strings, so a row with no file name can match
                // a measurement whose file name is empty.
                if (dr["FullFileName"] != System.DBNull.Value)
                {
                    fileName = (string)dr["FullFileName"];
                }
                if (dr["MeasurementID"] != System.DBNull.Value)
                {
                    measurementId = (string)dr["MeasurementID"];
                }
                // Both comparisons use ordinal, case-sensitive string equality, so the stored full
                // file name must equal TestFile.FileName exactly.
                if (measurement.MeasurementWindowInfo.MeasurementId.DisplayValue == measurementId
                    && measurement.TestFile.FileName == fileName
                    && dr["MatchID"] != System.DBNull.Value)
                {
                    matchId = (string)dr["MatchID"];
                    break;
                }
            }
            return matchId;
        }


        /// <summary>
        /// Builds the OTDR marker information.
        /// </summary>
        /// <param name="ds">The dataset.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="otdrId">Measurement Id.</param>
        private void BuildOtdrMarkerInformation(DataSet ds, IMeasurement measurement, int otdrId)
        {
            // The marker row is skipped only for a SinglePulseTrace whose software context is
            // null. Any other reader, including a null one, still produces a row.
            bool markerInformationDisplayed = true;

            var measure = measurement.MeasurementReaderObject as Measure;
            if (measure is SinglePulseTrace && ((Trace)(SinglePulseTrace)measure).SoftwareContext == null)
                markerInformationDisplayed = false;
            // Software Context is not present

            if (markerInformationDisplayed)
            {
                DataRow dataRow = ds.Tables["OtdrMarkerInfo"].NewRow();
                // The key always carries the "OTDR" prefix, even if the measurement is
                // bidirectional.
                dataRow["OTDRID"] = "OTDR" + otdrId.ToString();
                Group markerGroup = measurement.MeasurementData[Resource.Markers].GroupsList[Resource.MarkersTabText];
                // Position columns take each marker field's Value. The matching value columns take
                // the field's RangeField.DefaultValue as text, and that cast throws if a marker
                // field is not a RangeField.
                dataRow["MarkerSubAPosition"] = markerGroup.Fields["a"].Value;
                dataRow["MarkerAPos"] = markerGroup.Fields["A"].Value;
                dataRow["MarkerBPos"] = markerGroup.Fields["B"].Value;
                dataRow["MarkerSubBPosition"] = markerGroup.Fields["b"].Value;
                dataRow["MarkerABDistance"] = markerGroup.Fields["B-A"].Value;
                dataRow["MarkerSubAValue"] = ((RangeField)markerGroup.Fields["a"]).DefaultValue.ToString();
                dataRow["MarkerAValue"] = ((RangeField)markerGroup.Fields["A"]).DefaultValue.ToString();
                dataRow["MarkerBValue"] = ((RangeField)markerGroup.Fields["B"]).DefaultValue.ToString();
                dataRow["MarkerSubBValue"] = ((RangeField)markerGroup.Fields["b"]).DefaultValue.ToString();
                dataRow["MarkerABValue"] = ((RangeField)markerGroup.Fields["B-A"]).DefaultValue.ToString();
                // IsAtoB depends on whether the markers group has any fields, not on the
                // measurement direction.
                if (
                    measurement.MeasurementData[Resource.Markers].GroupsList[Resource.MarkersTabText].Fields.Count >
                    0)
                {
                    dataRow["IsAtoB"] = 1;
                }
                else
                {
                    dataRow["IsAtoB"] = 0;
                }
                // Further marker columns are filled from the manual measurement group before the
                // row is added to the table.
                ReportsClasses.FillMarkerInformation.FillMarkersInformation(
                    measurement.MeasurementData[Resource.Markers].GroupsList[
                        Resource.Manual_Measurement], dataRow);
                ds.Tables["OtdrMarkerInfo"].Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Keeps one shared row of cable id, customer and company. The first call creates it. Later
        /// calls append values not already present, separated by "; ". For example, "C1" plus "C2"
        /// gives "C1; C2", while "C1" again leaves it unchanged.
        /// </summary>
        private void FillFiberCharacterisationInformationTable(DataSet ds, IMeasurement measurement)
        {
            string cableId = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].
                        Fields["Identifiers0"].DisplayValue;
            string customer =  measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Customer"].DisplayValue;
            string company = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                        .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].
                        Fields["Company"].DisplayValue;

            // An empty table means this is the first measurement, so its values are written as
            // they are, null included.
            if (ds.Tables["FiberCharacterisationInformation"].Rows.Count == 0)
            {
                // Rows.Add with no arguments creates the row, appends it to the table and returns
                // it, so the assignments below change the stored row directly.
                DataRow dr = ds.Tables["FiberCharacterisationInformation"].Rows.Add();
                dr["CableID"] = cableId;
                dr["Customer"] = customer;
                dr["Company"] = company;
            }
            else
            {

                // Each value is checked against the existing list separately, so one measurement
                // can add a new customer while leaving a known cable id unchanged.
                var existingCableId = ds.Tables["FiberCharacterisationInformation"].Rows[0]["CableID"].ToString();
                if (cableId != null && !CellContainsValue(existingCableId, cableId))
                {
                    var dr = ds.Tables["FiberCharacterisationInformation"].Rows[0];
                    dr["CableID"] = dr["CableID"] + "; " + cableId;
                }
                var existingCustomerName = ds.Tables["FiberCharacterisationInformation"].Rows[0]["Customer"].ToString();
                if (customer != null && !CellContainsValue(existingCustomerName, customer))
                {
                    var dr = ds.Tables["FiberCharacterisationInformation"].Rows[0];
                    dr["Customer"] = dr["Customer"] + "; " + customer;
                }
                var existingCompanyName = ds.Tables["FiberCharacterisationInformation"].Rows[0]["Company"].ToString();
                if (company != null && !CellContainsValue(existingCompanyName, company))
                {
                    var dr = ds.Tables["FiberCharacterisationInformation"].Rows[0];
                    dr["Company"] = dr["Company"] + "; " + company;
                }
            }
        }

        /// <summary>
        /// Splits the stored text on ';' and trims each part, then compares it exactly and
        /// case-sensitively with newValue, which is not trimmed. An empty stored value yields one
        /// empty part, so an empty newValue counts as already present.
        /// </summary>
        private static bool CellContainsValue(string existingValue, string newValue)
        {
            var values = existingValue.Split(';');
            if (values.Length > 0)
            {
                foreach (var i in values)
                {
                    if (i.Trim().Equals(newValue))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Draws the measurement into an OtdrSingleDirectionGraph and returns a bitmap of it, or
        /// null if building or drawing the graph throws. The exception is swallowed. The caller
        /// owns the returned Image.
        /// </summary>
        private Image GetOtdrGraphImage(IMeasurement measurement)
        {
            Image grabImage = null;
            OtdrSingleDirectionGraph otdrGraph = null;
            try
            {
                otdrGraph = new OtdrSingleDirectionGraph(true);
                otdrGraph.DrawrSingleDirectionalTrace(measurement);
            }
            catch
            {
                otdrGraph = null;
            }

            if (otdrGraph != null)
            {
                // The fixed 721 by 271 size is applied after drawing but before the chart image is
                // taken, so it sets the size of the captured picture.
                otdrGraph.Width = 721;
                otdrGraph.Height = 271;
                using (var imageStream = new MemoryStream())
                {
                    using (Image chartImage = otdrGraph.GetChartImage())
                    {
                        chartImage.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
                        // The Bitmap copy is needed because chartImage is disposed when its using
                        // block ends. The copy outlives it and is what gets stored in the data
                        // row.
                        grabImage = new Bitmap(chartImage);
                    }
                }
                otdrGraph = null;
            }
            return grabImage;
        }
        #endregion 
    }
}
