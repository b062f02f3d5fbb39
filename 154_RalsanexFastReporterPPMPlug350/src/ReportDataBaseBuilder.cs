namespace Ralsanex.FastReporter.PPMPlug350
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Resources;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using PM350C = Ralsanex.PPM350C.DataStorageReader;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Umm;
    using Convert = Ralsanex.Kernos.Convert;
    using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
    using Ralsanex.FastReporter.Common;

    /// <summary>
    /// The two row caches are cleared at the start of every BuildDb call.
    /// selectedTestFileMeasurements is only ever added to, so a file name seen in an earlier build
    /// keeps the measurement list it got then. Helper methods read and write these fields directly,
    /// so they only behave correctly when called from BuildDb in the order it uses.
    /// </summary>
    public class ReportDataBaseBuilder

    {
        /*==========================================================
        Builds database for PPM Standard Report
        ==========================================================*/
        internal void BuildDb(List<IMeasurement> measurements, DataSet dsPpm, List<string> tableList)
        {
            
            // Clearing both caches first means merge lookups in FillPpmResultInformation and
            // FillOpmThresholdInformation only find rows added during this call. Otherwise they
            // could hand back rows from a DataSet built earlier and update those instead of adding
            // new rows here.
            this.opmRows.Clear();
            this.ppmRows.Clear();

            // Asking for "DuplicateMeasurements" switches the call into a separate mode: only the
            // duplicate table is written, and every other table in the DataSet is left untouched.
            if (tableList.Contains("DuplicateMeasurements"))
            {
                // The rows come from the list returned by the duplicate-finder service, not from
                // the input list. Measurements that the service does not report produce no rows.
                List<IMeasurement> listOfMeasurements = ServiceRepository.FastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>().SearchDuplicatedMeasurements(measurements);
                this.FillFtTxDuplicateMeasurementInfo(dsPpm, listOfMeasurements);
            }
            else
            {
                // countid numbers the PPM/OPM general and result rows. It is pre-incremented where
                // a general row is written and reused unchanged by the result fill that follows.
                // Example: a PPM measurement and then an OPM measurement get ids 1 and 2, and each
                // one's result rows carry the same id as its general row.
                int countid = 0;
                // previousFileName, status and finalTestDate carry values from one measurement to
                // the next within a build. Resetting them here stops a file name or verdict from
                // an earlier build leaking into the first measurement of this one.
                this.previousFileName = string.Empty;
                this.status = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
                this.finalTestDate = string.Empty;
                if (!tableList.Contains("DuplicateMeasurements"))
                {
                    // The per-file map of selected measurements is filled only when the DataSet
                    // has a PPMGeneralInformation table. GetPpmFileStatus indexes that map by file
                    // name, so it needs this step to have run.
                    if (dsPpm.Tables.Contains("PPMGeneralInformation"))
                    {
                        this.selectedTestFileMeasurements = this.GetMeasurementsByFileWise();
                    }
                    // Measurements are processed in list order. Ids, merged text and combined
                    // verdicts all depend on which measurements came before, so reordering the
                    // input changes the report.
                    foreach (IMeasurement singleMeasurement in measurements)
                    {

                        // A PmOltsMeasurement takes this PPM path only when its MeasurementType is
                        // "PPM". With "OPM" it falls through to the OpmOlmMeasurement branch
                        // further down.
                        if (singleMeasurement is PpmMeasurement || (singleMeasurement is PmOltsMeasurement && singleMeasurement.MeasurementType == "PPM"))
                        {
                            // Field data is built on demand. Every Fill method below indexes
                            // MeasurementData by group and field name, so the data must exist
                            // before they run.
                            if (singleMeasurement.MeasurementData.Count <= 0)
                            {
                                singleMeasurement.BuildMeasurementData();
                            }
                            // The general row is written before the result rows because it is the
                            // one that advances countid. The result call then passes the same
                            // countid so both tables share the measurement id.
                            this.FillPpmGeneralInformaion(dsPpm, singleMeasurement, ++countid);
                            this.FillPpmResultInformation(dsPpm, singleMeasurement, countid);
                            // Correction-factor summary rows are only produced for PpmMeasurement
                            // here. FillFtTxSummaryInfoTable reads the reader object as a 350C
                            // measurement and its measure list.
                            if (tableList.Contains("FTTxSummaryInfo") && singleMeasurement is PpmMeasurement)
                            {
                                this.FillFtTxSummaryInfoTable(dsPpm, singleMeasurement, countid);
                            }
                            if (tableList.Contains("OLMGeneralInformation"))
                            {
                                bool isPmOpmMeasurementFound;
                                // GetMeasurementId gives a measurement that matches an existing
                                // OLM row that row's id, and otherwise the largest id plus one.
                                // This is how matched OLM and power-meter data end up under the
                                // same id in the OLM tables.
                                int olmMeasurementId = this.GetMeasurementId(singleMeasurement, dsPpm);
                                // The out flag and the id decide what happens next. Identification
                                // and, when requested, OLM result rows are attached to this id.
                                this.FillOlmppmGeneralInformation350C(dsPpm, singleMeasurement, olmMeasurementId, out isPmOpmMeasurementFound);
                                this.FillCustomIdentificationForOpm350C(dsPpm, singleMeasurement, olmMeasurementId);

                               // OLM result rows are written for this measurement only when the
                               // out flag is false and the OLMOPMPPMResults table was requested.
                               if (!isPmOpmMeasurementFound && tableList.Contains("OLMOPMPPMResults"))
                                {
                                    this.FillPpmResultInformationforOlm(dsPpm, singleMeasurement, olmMeasurementId);
                                }
                            }
                        }                        
                        else if (singleMeasurement is OpmMeasurements)
                        {
                            // As in the PPM branch, identification fields must be built before any
                            // row is filled, because the general and result fills read them by
                            // name.
                            if (singleMeasurement.MeasurementData.Count <= 0)
                            {
                                singleMeasurement.BuildMeasurementData();
                            }

                            // The general row advances countid only when its table is requested.
                            // Otherwise the result call below reuses the id of the previous
                            // measurement.
                            if (tableList.Contains("OPMGeneralInformation"))
                            {
                                this.FillOpmGeneralInformaion(dsPpm, singleMeasurement, ++countid);
                            }
                            // OPM results need both OPMResults and PPMThresholds in the list,
                            // because FillOpmResultInformation writes result rows and threshold
                            // rows in the same pass.
                            if (tableList.Contains("OPMResults") && tableList.Contains("PPMThresholds"))
                            {
                                this.FillOpmResultInformation(dsPpm, singleMeasurement, countid);
                            }
                            if (tableList.Contains("FTTxSummaryInfo") && singleMeasurement is OpmMeasurements)
                            {
                                this.FillFtTxSummaryInfoTable(dsPpm, singleMeasurement, countid);
                            }
                            // OPM measurements also feed the OLM tables when requested. They use
                            // the 350C variants, which combine the verdicts of matched rows.
                            if (tableList.Contains("OLMGeneralInformation"))
                            {
                                bool isPmOpmMeasurementFound;
                                int olmMeasurementId = this.GetMeasurementId(singleMeasurement, dsPpm);
                                this.FillOlmppmGeneralInformation350C(dsPpm, singleMeasurement, olmMeasurementId, out isPmOpmMeasurementFound);
                                this.FillCustomIdentificationForOpm350C(dsPpm, singleMeasurement, olmMeasurementId);

                                // Unlike the PPM branch, this one does not check for
                                // "OLMOPMPPMResults" in the list. FillOpmResultInformationforOlm
                                // itself only writes when the table exists in the DataSet.
                                if (!isPmOpmMeasurementFound)
                                {
                                    this.FillOpmResultInformationforOlm(dsPpm, singleMeasurement, olmMeasurementId);
                                }                            
                            }
                         }
                        else if (singleMeasurement is PpmOlmMeasurements)
                        {
                            // Measurements whose type equals the PM_Config resource text are
                            // skipped completely. They get no id and no rows in any table.
                            if (singleMeasurement.MeasurementType != Properties.Resource.MeasurementTypePM_Config)
                            {
                                // OLM-style measurements always write OLM general information,
                                // identification, identifier configuration and results or
                                // thresholds. These calls check the DataSet for each table rather
                                // than the requested list.
                                int olmMeasurementId = this.GetMeasurementId(singleMeasurement, dsPpm);
                                this.FillOlmppmGeneralInformation(dsPpm, singleMeasurement, olmMeasurementId);
                                this.FillCustomIdentification(dsPpm, singleMeasurement, olmMeasurementId);
                                this.FillCustomIdentifierConfiguration(dsPpm, singleMeasurement, olmMeasurementId);
                                this.FillOlmppmResultsThresholds(dsPpm, singleMeasurement, olmMeasurementId);

                                // The FTTx PPM general row takes a new countid only when its table
                                // is requested. The results call below runs either way and uses
                                // whatever countid holds at that moment.
                                if (tableList.Contains("PPMGeneralInformation"))
                                {
                                    this.FillFtTxPpmGeneralInformation(dsPpm, singleMeasurement, ++countid);
                                }
                                this.FillFtTxPpmResultsInformation(dsPpm, singleMeasurement, countid);
                            }                            
                        }

                        else if (singleMeasurement is OpmOlmMeasurement || (singleMeasurement is PmOltsMeasurement && singleMeasurement.MeasurementType == "OPM"))
                        {
                            
                            // Same configuration filter as above: configuration-type measurements
                            // are left out of every table.
                            if (singleMeasurement.MeasurementType != Properties.Resource.MeasurementTypePM_Config)
                            {
                                int olmMeasurementId = this.GetMeasurementId(singleMeasurement, dsPpm);
                                this.FillOlmppmGeneralInformation(dsPpm, singleMeasurement, olmMeasurementId);
                                this.FillCustomIdentification(dsPpm, singleMeasurement, olmMeasurementId);
                                // In this branch, identifier configuration, OLM results and
                                // thresholds are each written only when their table appears in the
                                // requested list.
                                if (tableList.Contains("CustomIdentifiersConfiguration"))
                                {
                                    this.FillCustomIdentifierConfiguration(dsPpm, singleMeasurement, olmMeasurementId);
                                }
                                if (tableList.Contains("OLMOPMPPMResults"))
                                {
                                    this.FillOlmopmResultsThresholds(dsPpm, singleMeasurement, olmMeasurementId);
                                }
                                if (tableList.Contains("OPMGeneralInformation"))
                                {
                                    // The FTTx OPM general row advances countid, and the result
                                    // rows written next reuse that id.
                                    this.FillFtTxOpmGeneralInformation(dsPpm, singleMeasurement, ++countid);
                                }
                                if (tableList.Contains("OPMResults"))
                                {
                                    this.FillFtTxOpmResultInformation(dsPpm, singleMeasurement, countid);
                                }
                                // Threshold rows are grouped by file name and wavelength rather
                                // than by measurement id, so several measurements of one file
                                // share rows.
                                if (tableList.Contains("PPMThresholds"))
                                {
                                    this.FillFtTxOpmThresholdInformation(dsPpm, singleMeasurement);
                                }
                            }                            
                        }
                     
                    }

                      // A second pass runs after every row has been written. It collects, for each
                      // OPM file name, the distinct trimmed predefined threshold names, which are
                      // then used to set ThresholdName on that file's general rows.
                      Dictionary<string, List<string>> fileNameWthThreshold = new Dictionary<string, List<string>>();
                      List<string> thresholdNames = null;
                    
                    // Only OpmMeasurements contribute here. PPM and OLM measurements leave the map
                    // unchanged.
                    foreach (IMeasurement measurement in measurements)
                    {                        
                        if (measurement is OpmMeasurements)                        
                        {
                            // The file name is read from the same identification field that
                            // BuildOpmGeneralInformation writes into the FileName column. That is
                            // what lets the later lookup by dataRow["FileName"] find these
                            // entries.
                            string fileName = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value.ToString();
                            // Only the first threshold of each measurement is considered. A
                            // measurement with no thresholds adds nothing for its file.
                            if (measurement.MeasurementThresholds.Count > 0)
                            {
                                thresholdNames = new List<string>();
                                // For a file already in the map, the stored list is reused and the
                                // name is added only if it is absent, so each file ends with a set
                                // of distinct names. Example: names "None", "Custom from file",
                                // "None" for one file store ["None", "Custom from file"].
                                if (fileNameWthThreshold.ContainsKey(fileName))
                                {
                                    thresholdNames = fileNameWthThreshold[fileName];

                                    if (!thresholdNames.Contains(measurement.MeasurementThresholds[0].PredefinedThresholdName.Trim()))
                                    {
                                        thresholdNames.Add(measurement.MeasurementThresholds[0].PredefinedThresholdName.Trim());
                                        fileNameWthThreshold.Remove(fileName);
                                        fileNameWthThreshold.Add(fileName, thresholdNames);
                                    }


                                }
                                else
                                {
                                    // The first measurement with thresholds for a file starts that
                                    // file's list with its name.
                                    thresholdNames.Add(measurement.MeasurementThresholds[0].PredefinedThresholdName.Trim());
                                    fileNameWthThreshold.Add(fileName, thresholdNames);
                                }
                            }                           
                        }                       
                    }

                    

                    // Every OPM general row whose file collected names gets its ThresholdName
                    // decided from the flags below. Rows of files with no collected names are left
                    // as written.
                    foreach (DataRow dataRow in dsPpm.Tables["OPMGeneralInformation"].Rows)
                    {
                        if (fileNameWthThreshold.ContainsKey(dataRow["FileName"].ToString()))
                        {
                            bool isCustomLmForFile = false;
                            bool isNoneThresholdForFile = false;
                            // Only two names are recognised. Any other predefined name sets
                            // neither flag.
                            foreach (string threshold in fileNameWthThreshold[dataRow["FileName"].ToString()])
                            {
                                if (threshold.Equals("Custom from file"))
                                {
                                    isCustomLmForFile = true;
                                }
                                else if (threshold.Equals("None"))
                                {
                                    isNoneThresholdForFile = true;
                                }
                            }

                            // Resolution by example: {"Custom from file"} gives "Custom from
                            // file"; {"None"} gives "None"; both names give an empty string. A set
                            // holding neither, such as {"Standard"}, matches no branch and leaves
                            // the column unchanged.
                            if (isCustomLmForFile && !isNoneThresholdForFile)
                            {
                                dataRow["ThresholdName"] = "Custom from file";
                            }
                            else if (!isCustomLmForFile & isNoneThresholdForFile)
                            {
                                dataRow["ThresholdName"] = "None";
                            }
                            else if (isCustomLmForFile & isNoneThresholdForFile)
                            {
                                dataRow["ThresholdName"] = string.Empty;
                            }
                            
                        }

                    }

                }
            }

            
        }

        #region OLM and PPM

        /// <summary>
        /// Writes OLM result and threshold rows for an OPM measurement. Only thresholds whose Name
        /// equals the MinimumPower resource text are used; maximum-power and other thresholds are
        /// ignored.
        /// </summary>
        private void FillOpmResultInformationforOlm(DataSet dsPpm, IMeasurement measurement, int olmMeasurementId)
        {
                foreach (ThresholdItem singleThreshold in measurement.MeasurementThresholds)
                {
                    if (singleThreshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinimumPower)
                    {
                        // The result row comes first and the threshold row second. Both use the
                        // same OLM id, so the report can join them.
                        this.BuildOpmResultTableforOlm(dsPpm, measurement, singleThreshold, olmMeasurementId);
                        this.BuildOpmThresholdTableforOlm(dsPpm, measurement, singleThreshold, olmMeasurementId);
                }
                }
        }

         /// <summary>
         /// Writes the "Minimum power" row of OPMPPMThresholds. It only does so while that table is
         /// still empty, the fail value is not NaN and the threshold is applied, so at most one row
         /// is ever added this way per DataSet.
         /// </summary>
         private void BuildOpmThresholdTableforOlm(DataSet dsPpm, IMeasurement measurement, ThresholdItem threshold, int olmMeasurementId)
         {
            if (dsPpm.Tables.Contains("OPMPPMThresholds") && dsPpm.Tables["OPMPPMThresholds"].Rows.Count == 0 && !double.IsNaN(System.Convert.ToDouble(threshold.FailValue.Value)) && (bool)threshold.IsApply.Value)
            {
                DataRow newDataRow = dsPpm.Tables["OPMPPMThresholds"].NewRow();
                newDataRow["MeasurementID"] = olmMeasurementId;
                newDataRow["Caption"] = "Minimum power";
                
                // Wavelength1Value shows the threshold wavelength followed by " nm". Wavelength1
                // shows the fail value followed by its unit; for example, a fail value of -28 with
                // unit dBm becomes "-28 dBm".
                newDataRow["Wavelength1Value"] = threshold.WaveLength.Value.ToString() + " " + Unit.nm.ToString();
                newDataRow["Wavelength1"] = threshold.FailValue.Value?.ToString() + " " + threshold.FailValue.Unit;
                dsPpm.Tables["OPMPPMThresholds"].Rows.Add(newDataRow);
            }
        }

         /// <summary>
         /// Adds or merges one OLMOPMPPMResults row for this threshold. The first row of an empty
         /// table is added directly. After that, rows with the same OLM id and wavelength receive
         /// the new power text, and a new row is added only when none match.
         /// </summary>
         private void BuildOpmResultTableforOlm(DataSet dsPpm, IMeasurement measurement, Ralsanex.FastReporter.ContractLayer.ThresholdItem threshold, int olmMeasurementId)
         {
             DataRow newRow = null;
             bool measurementFound = false;
             if (dsPpm.Tables.Contains("OLMOPMPPMResults"))
             {
                 if (dsPpm.Tables["OLMOPMPPMResults"].Rows.Count == 0)
                 {
                     newRow = dsPpm.Tables["OLMOPMPPMResults"].NewRow();
                     this.FillOpmResultDatatoOlmReport(measurement, threshold, olmMeasurementId, newRow);
                     dsPpm.Tables["OLMOPMPPMResults"].Rows.Add(newRow);
                        return;
                 }
                 else
                 {
                     foreach (DataRow oLMOPMPPMResultsRow in dsPpm.Tables["OLMOPMPPMResults"].Rows)
                     {
                         // Both the stored wavelength and the threshold wavelength are converted
                         // to double and must be exactly equal for the row to count as the same
                         // reading.
                         if (System.Convert.ToInt32(oLMOPMPPMResultsRow["MeasurementID"]) == olmMeasurementId && (System.Convert.ToDouble(oLMOPMPPMResultsRow["Wavelength"]) == System.Convert.ToDouble(threshold.WaveLength)))
                         {
                             // Every matching row is updated; the loop does not stop at the first
                             // match.
                             this.AddOpmResultsforOlmSemicolon(oLMOPMPPMResultsRow, measurement, threshold);
                             measurementFound = true;
                             
                         }
                     }
                     if (!(measurementFound))
                     {
                         newRow = dsPpm.Tables["OLMOPMPPMResults"].NewRow();
                         this.FillOpmResultDatatoOlmReport(measurement, threshold, olmMeasurementId, newRow);                        
                         dsPpm.Tables["OLMOPMPPMResults"].Rows.Add(newRow);
                      }
                 }
             }         
         }


        /// <summary>
        /// Merges one more power reading into an existing result row. An empty cell takes the new
        /// text. Otherwise "; " plus the new text is appended unless the cell already contains it
        /// as a substring. Example: "-20.1 dBm" plus "-19.8 dBm" gives "-20.1 dBm; -19.8 dBm";
        /// adding "-20.1 dBm" again leaves the cell unchanged.
        /// </summary>
        private void AddOpmResultsforOlmSemicolon(DataRow datarow, IMeasurement measurement,ThresholdItem threshold)
        {
            
            string power = datarow["Power"].ToString();
            string powerCal = this.GetPowerStringOlmopm(measurement);
            
            if (string.IsNullOrEmpty(power))
            {
                power = powerCal;
            }
            else if (!(power.Contains( powerCal)))
            {
                power = power + "; " + powerCal;
            }
            datarow["Power"] = power;                    
        }
                
        /// <summary>
        /// Fills a new OLM result row from one threshold. PowerStatus is only set when the
        /// measurement's Power cell is not empty. It is the threshold's verdict on the number
        /// GetPowerWithOutUnit extracts from that cell, so a blank reading leaves the status column
        /// unset.
        /// </summary>
        private void FillOpmResultDatatoOlmReport(IMeasurement measurement, Ralsanex.FastReporter.ContractLayer.ThresholdItem threshold, int olmMeasurementId, DataRow dataRow)
        {
            dataRow["MeasurementID"] = olmMeasurementId;
            dataRow["Wavelength"] = threshold.WaveLength;
            dataRow["Power"] = this.GetPowerStringOlmopm(measurement);
            if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString() != string.Empty)
            {
                dataRow["PowerStatus"] = threshold.GetVerdict((OpmPpmFileProcessing.GetPowerWithOutUnit(measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power])));
            }
        }

        /// <summary>
        /// Builds the power text from the first measure of the 350C reader object only. A NaN power
        /// gives an empty string. Power status B gives the displayed Power cell from the result
        /// data. Any other status gives the status name itself, so the report shows that name
        /// instead of a number.
        /// </summary>
        private string GetPowerStringOlmopm(IMeasurement measurement)
        {
            string containPowerValue = string.Empty;
            PM350C.Measurement ppmMeasurement = (PM350C.Measurement)measurement.MeasurementReaderObject;
            // float.Equals treats NaN as equal to NaN, unlike ==, so this test really does detect
            // a missing reading.
            if (!ppmMeasurement.MeasureList[0].Power.Equals(float.NaN))
            {
                if (ppmMeasurement.MeasureList[0].PowerStatus == PM350C.PowerStatus.B)
                {
                    if (ppmMeasurement.MeasureList[0].Power.Equals(float.NaN))
                    {
                        containPowerValue = string.Empty;
                    }
                    else
                    {
                        containPowerValue = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString();
                    }
                }
                else
                {
                    containPowerValue = ppmMeasurement.MeasureList[0].PowerStatus.ToString();
                }
            }
            return containPowerValue;
        }

         /// <summary>
         /// Adds OLM result rows for each measure of a PpmMeasurement and, for the first two
         /// wavelengths, threshold rows. Other measurement types are ignored. Thresholds are picked
         /// per measure by matching the measure's wavelength converted from metres to nanometres.
         /// </summary>
         private void FillPpmResultInformationforOlm(DataSet dsPpm, IMeasurement measurement,int olmMeasurementId)
         {
             DataRow newRow = null;
             bool isFirstWavelength = true;
             bool alreadyExist = false;
             int headerTableCount = 0;

             if (measurement is PpmMeasurement)
             {


                 foreach (PM350C.Measure measure in (measurement.MeasurementReaderObject as PM350C.Measurement).MeasureList)
                 {
                     // The wavelength is converted from metres to nanometres, so a measure at
                     // 1.31e-6 m looks up thresholds at 1310.
                     ThresholdItemCollection waveLengthSpecificThresholds = GetWavelengthSpecificThresholds(measurement, Convert.ToUnit(measure.WavelengthDouble, Unit.m, Unit.nm));

                     if (dsPpm.Tables.Contains("OLMOPMPPMResults"))
                     {
                         // The first row of an empty table is added directly. After that, the
                         // table is searched for a row with the same OLM id and wavelength before
                         // a new row is created.
                         if (dsPpm.Tables["OLMOPMPPMResults"].Rows.Count == 0)
                         {
                             newRow = dsPpm.Tables["OLMOPMPPMResults"].NewRow();
                             this.FillPpmResultDataForOlm(newRow, measure, waveLengthSpecificThresholds, measurement, olmMeasurementId);
                             dsPpm.Tables["OLMOPMPPMResults"].Rows.Add(newRow);
                         }
                         else
                         {
                             foreach (DataRow oLMOPMPPMResultsRow in dsPpm.Tables["OLMOPMPPMResults"].Rows)
                             {
                                 if (System.Convert.ToInt32(oLMOPMPPMResultsRow["MeasurementID"]) == olmMeasurementId && System.Convert.ToDouble(oLMOPMPPMResultsRow["Wavelength"]) == Convert.ToUnit(measure.WavelengthDouble, Unit.m, Unit.nm))
                                 {
                                    // A match merges the power text into the existing row through
                                    // AddPowerDataPpMforOlmReport, instead of adding a second row
                                    // for the same reading.
                                    this.AddPowerDataPpMforOlmReport(oLMOPMPPMResultsRow, measure, waveLengthSpecificThresholds, measurement);
                                    alreadyExist = true;


                             }
                         }
                             if (!(alreadyExist))
                             {
                                newRow = dsPpm.Tables["OLMOPMPPMResults"].NewRow();                                
                                this.FillPpmResultDataForOlm(newRow, measure, waveLengthSpecificThresholds, measurement, olmMeasurementId);
                                dsPpm.Tables["OLMOPMPPMResults"].Rows.Add(newRow);
                             }
                 }
             }

                     // headerTableCount limits threshold rows to two wavelengths. The first call
                     // creates rows and fills the Wavelength1 columns; the second fills
                     // Wavelength2 on those rows. Any further wavelength is not written.
                     if (dsPpm.Tables.Contains("OPMPPMThresholds") && headerTableCount < 2)
                     {                       
                         this.FillPpmThresholdInformationForOlm(dsPpm, measurement, waveLengthSpecificThresholds, olmMeasurementId, isFirstWavelength);
                         // The flag switches after the first wavelength, so later calls update the
                         // rows already created instead of adding new ones.
                         if (isFirstWavelength)
                         {
                             isFirstWavelength = false;
                         }
                         headerTableCount++;
                     }
         }
             }
         }

        /// <summary>
        /// Merges a measure's power text into an existing OLM result row using the same rule as
        /// AddOpmResultsforOlmSemicolon: an empty cell takes the text, otherwise "; " plus the text
        /// is appended unless it is already contained.
        /// </summary>
        private void AddPowerDataPpMforOlmReport(DataRow datarow, PM350C.Measure measure, ThresholdItemCollection waveLengthSpecificThresholds,IMeasurement measurement)
        {
            string power = datarow["Power"].ToString();
            string powerCal = this.CalculatePowerStringOlm(measure, measurement);
        if (string.IsNullOrEmpty(power))
        {
            power = powerCal;
        }
            else if (!power.Contains(powerCal))
        {
            power = power + "; " + powerCal;
        }
            datarow["Power"] = power;                     


        }

        /// <summary>
        /// Writes OPMPPMThresholds rows for one wavelength's thresholds. For the first wavelength
        /// it adds one row per threshold, captioned by the threshold's name. For later wavelengths
        /// it fills the Wavelength2 columns of this OLM id's rows.
        /// </summary>
        private void FillPpmThresholdInformationForOlm(DataSet dataSet, IMeasurement measurement, ThresholdItemCollection waveLengthSpecificThresholds, int olmMeasurementId, bool isFirstWavelength)
        {
            foreach (ThresholdItem threshold in waveLengthSpecificThresholds)
            {
                if (isFirstWavelength)
            {
                    DataRow newRow = null;

                    newRow = dataSet.Tables["OPMPPMThresholds"].NewRow();
                    newRow["MeasurementID"] = olmMeasurementId;
                    // Only the MinimumPower and MaximumPower names give a caption. A threshold
                    // with another name still gets a row, with an empty Caption.
                    if (threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinimumPower)
                    {
                        newRow["Caption"] = "Minimum power";
                    }
                    else if (threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaximumPower)
                    {
                        newRow["Caption"] = "Maximum power";
                    }
                    newRow["Wavelength1Value"] = threshold.WaveLength.Value.ToString() + " " + Unit.nm.ToString();
                    newRow["Wavelength1"] = threshold.FailValue.Value?.ToString() + " " + threshold.FailValue.Unit;
                    dataSet.Tables["OPMPPMThresholds"].Rows.Add(newRow);
                }
                else
                {
                    // Later wavelengths do not add rows. Example: rows made at 1310 for "Minimum
                    // power" and "Maximum power" receive the 1490 fail values in Wavelength2 when
                    // the caption matches the threshold's kind.
                    foreach (DataRow existingDataRow in dataSet.Tables["OPMPPMThresholds"].Rows)
                    {
                        if (olmMeasurementId == System.Convert.ToInt32(existingDataRow["MeasurementID"]))
                        {
                            if (existingDataRow["Caption"].ToString() == "Minimum power" && threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinimumPower)
                            {
                                existingDataRow["Wavelength2"] = threshold.FailValue.Value?.ToString() + " " + threshold.FailValue.Unit;
                            }
                            else if (existingDataRow["Caption"].ToString() == "Maximum power" && threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaximumPower)
                            {
                                existingDataRow["Wavelength2"] = threshold.FailValue.Value?.ToString() + " " + threshold.FailValue.Unit;
                            }  
                             // Wavelength2Value is set on every row of this OLM id, even when the
                             // caption does not match the current threshold.
                             existingDataRow["Wavelength2Value"] = threshold.WaveLength.Value.ToString() + " " + Unit.nm.ToString();
                         }
                    }
                }
            }
        }


        /// <summary>
        /// Fills one OLM result row from a 350C measure. The verdict combines all thresholds at the
        /// measure's wavelength through GetPowerStatus.
        /// </summary>
        private void FillPpmResultDataForOlm(DataRow newDataRow, PM350C.Measure measure, ThresholdItemCollection thresholds,IMeasurement measurement,int olmMeasurementId)
        {
            newDataRow["MeasurementID"] = olmMeasurementId;
            newDataRow["Wavelength"] = Convert.ToUnit(measure.WavelengthDouble, Unit.m, Unit.nm);
            newDataRow["Power"] = this.CalculatePowerStringOlm(measure, measurement);
            Verdict status = this.GetPowerStatus(measure.Power, thresholds);
            newDataRow["PowerStatus"] = status;
        }


        /// <summary>
        /// Like GetPowerStringOlmopm, but for a given measure. Under power status B, the displayed
        /// power is taken from the result-data column for that wavelength: 1310 reads UpstreamPPM,
        /// 1490 reads DownstreamPPM and 1550 reads VideoPPM.
        /// </summary>
        private string CalculatePowerStringOlm(PM350C.Measure measure, IMeasurement measurement)
        {
            string powerString = String.Empty;
                if (measure != null)
                {
                    if (!measure.Power.Equals(float.NaN))
                    {
                        if (measure.PowerStatus == PM350C.PowerStatus.B)
                        {
                            if (measure.Power.Equals(float.NaN))
                            {
                                powerString = string.Empty;
                                return powerString;
                            }
                            // The nanometre wavelength is truncated to an int before the switch,
                            // so 1310.4 selects the 1310 case. A wavelength outside the three
                            // cases leaves an empty string.
                            switch ((int)OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble))
                            {
                                case 1310:
                                    powerString = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.UpstreamPPM].ToString();
                                    break;

                                case 1490:
                                    powerString = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.DownstreamPPM].ToString();
                                    break;

                                case 1550:
                                    powerString = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.VideoPPM].ToString();
                                    break;
                            }
                        }
                        else
                        {
                            // Any status other than B is shown by its name in place of a number.
                            powerString = measure.PowerStatus.ToString();
                        }
                }
                }
            return powerString;
        }







        /// <summary>
        /// Keeps one CustomIdentification row per measurement id for 350C measurements. An existing
        /// row for the id is overwritten, so the last measurement processed with that id decides
        /// the OLT, ONT and Location A values.
        /// </summary>
        private void FillCustomIdentificationForOpm350C(DataSet dsPpm, IMeasurement measurement, int measurementId)
         {
            DataRow newRow = null;
            bool recordForMeasurementExists = false;
            if (dsPpm.Tables.Contains("CustomIdentification"))
            {
                if (dsPpm.Tables["CustomIdentification"].Rows.Count == 0)
                {
                    newRow = dsPpm.Tables["CustomIdentification"].NewRow();
                    this.BuildCustomIdentificationForOpm(measurement, newRow, measurementId);
                    dsPpm.Tables["CustomIdentification"].Rows.Add(newRow);
                    return;
                }
                // The search stops at the first row with this id. A new row is added only when no
                // such row exists.
                foreach (DataRow ppmCustomIdentificationRow in dsPpm.Tables["CustomIdentification"].Rows)
                {
                    if (measurementId == System.Convert.ToInt32(ppmCustomIdentificationRow["MeasurementID"].ToString()))
                    {
                        this.BuildCustomIdentificationForOpm(measurement, ppmCustomIdentificationRow, measurementId);
                        recordForMeasurementExists = true;
                        break;
                    }
                }
                if (!(recordForMeasurementExists))
                {
                    newRow = dsPpm.Tables["CustomIdentification"].NewRow();
                    this.BuildCustomIdentificationForOpm(measurement, newRow, measurementId);
                    dsPpm.Tables["CustomIdentification"].Rows.Add(newRow);
                }
            }

            }

         /// <summary>
         /// Fills the three fixed identifier slots from the Identifiers0 to Identifiers2 fields,
         /// with the fixed captions OLT, ONT and Location A, using display values rather than raw
         /// values.
         /// </summary>
         private void BuildCustomIdentificationForOpm(IMeasurement measurement,DataRow newRow,object measurementId)
         {
            newRow["MeasurementID"] = measurementId;
            newRow["Identifier1Name"] = "OLT";
            newRow["Identifier1Value"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue;
            newRow["Identifier2Name"] = "ONT";
            newRow["Identifier2Value"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;
            newRow["Identifier3Name"] = "Location A";
            newRow["Identifier3Value"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue;
         }

         /// <summary>
         /// Adds an OLM general row for a 350C measurement unless CheckIfMatchedMeasurements links
         /// it to an earlier OLM entry. When linked, it combines the verdicts on the matching rows
         /// instead. In every case it also logs an "OLM+PPM Report" row when that table exists.
         /// </summary>
         private void FillOlmppmGeneralInformation350C(DataSet dsPpm, IMeasurement measurement, int measurementId,out bool measurementforFilefound)
        {
            DataRow newRow = null;
            measurementforFilefound = false;
            if (dsPpm.Tables.Contains("OLMGeneralInformation"))
            {
                // On an empty table there is nothing to match against, so the row is added without
                // calling CheckIfMatchedMeasurements, which indexes the table.
                if (dsPpm.Tables["OLMGeneralInformation"].Rows.Count == 0)
                {
                    newRow = dsPpm.Tables["OLMGeneralInformation"].NewRow();
                    this.BuildOlmppmopmGeneralInformation350C(measurement, newRow, measurementId);
                    newRow["GlobalPassFailStatus"] = measurement.Status.ToString();
                    newRow["GlobalPassFailStatusIcon"] = this.GetPassFailImage(measurement.Status);
                    // MeasurementMatchedId stores the measurement window id. The matched branch
                    // below finds rows by comparing against the id returned from
                    // CheckIfMatchedMeasurements.
                    newRow["MeasurementMatchedId"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).MeasurementId.DisplayValue;
                    dsPpm.Tables["OLMGeneralInformation"].Rows.Add(newRow);
                    measurementforFilefound = false;
                }
                else
                {
                    string matchedId;
                    string fileName;
                    if (!this.CheckIfMatchedMeasurements(measurement, dsPpm, out matchedId, out fileName))
                    {
                        newRow = dsPpm.Tables["OLMGeneralInformation"].NewRow();
                        this.BuildOlmppmopmGeneralInformation350C(measurement, newRow, measurementId);
                        newRow["GlobalPassFailStatus"] = measurement.Status.ToString();
                        newRow["GlobalPassFailStatusIcon"] = this.GetPassFailImage(measurement.Status);
                        newRow["MeasurementMatchedId"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).MeasurementId.DisplayValue;
                        dsPpm.Tables["OLMGeneralInformation"].Rows.Add(newRow);
                        measurementforFilefound = false;
                    }
                    else
                    {
                        // Every row carrying the matched id gets the combined verdict and the
                        // matching icon, so the OLM entry reflects both the OLM result and this
                        // measurement.
                        foreach (DataRow oLMGeneralInformationRow in dsPpm.Tables["OLMGeneralInformation"].Rows)
                        {
                            if (oLMGeneralInformationRow["MeasurementMatchedId"].ToString() == matchedId)
                            {
                                // Example: a row holding "Pass" and a measurement with Fail become
                                // Fail; a row holding "Unknown" and a measurement with Pass become
                                // Pass.
                                Verdict globalStatus = this.GetOlmPlusPpmStatus(oLMGeneralInformationRow["GlobalPassFailStatus"].ToString(), measurement.Status);
                                oLMGeneralInformationRow["GlobalPassFailStatus"] = globalStatus.ToString();
                                oLMGeneralInformationRow["GlobalPassFailStatusIcon"] = this.GetPassFailImage(globalStatus);
                            }
                        }
                    }

                }
            }
            // A report row is added for every call, matched or not, with type "PPM".
            // CheckIfMatchedMeasurements later skips entries whose OLM id only carries such rows.
            if (dsPpm.Tables.Contains("OLM+PPM Report"))
            {
                DataRow oLMPPMReportRow = dsPpm.Tables["OLM+PPM Report"].NewRow();
                oLMPPMReportRow["OLMID"] = measurementId;
                oLMPPMReportRow["FileName"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).FullFileName.DisplayValue;
                oLMPPMReportRow["MeasurementID"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).MeasurementId.DisplayValue;
                oLMPPMReportRow["MeasurementType"] = "PPM";
                dsPpm.Tables["OLM+PPM Report"].Rows.Add(oLMPPMReportRow);
            
            }
         }

        /// <summary>
        /// Combines a verdict stored as text with a new verdict. Fail in the row always stays Fail.
        /// Pass in the row stays Pass unless the new verdict is Fail. Unknown or empty text takes
        /// the new verdict. Row text other than empty, Unknown, Pass or Fail gives Unknown.
        /// </summary>
        private Verdict GetOlmPlusPpmStatus(string rowStatus, Verdict measurementStatus)
        {
            Verdict olmPlusPpmStatus = Verdict.Unknown;

            if (string.IsNullOrEmpty(rowStatus))
            {
                olmPlusPpmStatus = measurementStatus;
            }
            else if (rowStatus == "Unknown")
            {
                if (measurementStatus == Verdict.Unknown)
                {
                    olmPlusPpmStatus = Verdict.Unknown;
                }
                else
                {
                    olmPlusPpmStatus = measurementStatus;
                }
            }
            else if (rowStatus == "Pass")
            {
                if (measurementStatus == Verdict.Unknown)
                {
                    olmPlusPpmStatus = Verdict.Pass;
                }
                else if (measurementStatus == Verdict.Fail)
                {
                    olmPlusPpmStatus = Verdict.Fail;
                }
                else
                {
                    // From Pass, a Warning verdict also ends in Pass, because only Fail can
                    // replace a stored Pass.
                    olmPlusPpmStatus = Verdict.Pass;
                }
            }
            else if (rowStatus == "Fail")
            {
                olmPlusPpmStatus = Verdict.Fail;
            }
            return olmPlusPpmStatus;
        }

         /// <summary>
         /// Copies the identification fields of a 350C measurement into an OLM general row. Group
         /// names are resolved through the common resource manager, and display values are used
         /// throughout.
         /// </summary>
         private void BuildOlmppmopmGeneralInformation350C(IMeasurement measurement,DataRow row,int measurementId)
          {
            row["MeasurementID"] = measurementId;
            Ralsanex.FastReporter.ContractLayer.FieldCollection groupfields1 =
                measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields;
            // FullFileName comes from the test file's window info. GetMeasurementId and
            // CheckIfMatchedMeasurements compare against this column to find iOLM rows.
            row["FullFileName"] = (measurement.TestFile.FileWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.FilesWindowInfo).FullFileName.DisplayValue;
            row["FileName"] = groupfields1["FileName"].DisplayValue;
            row["TestDate"] = groupfields1["Test date"].DisplayValue;
            row["TestTime"] = groupfields1["Test time"].DisplayValue;
            row["JobID"] = groupfields1["Job ID"].DisplayValue;
            row["Company"] = groupfields1["Company"].DisplayValue;
            row["Customer"] = groupfields1["Customer"].DisplayValue;
            row["Operator"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue;
            row["UnitModel"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue;
            row["UnitSerialNo"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue;
            row["Comments"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
            // The direction passes through two string conversions: the shared utility's text, then
            // the file-processing helper's wording.
            row["Direction"] = OpmPpmFileProcessing.GetDirectionString(Utilities.GetDirectionString(measurement.Direction));

          }

        
        /// <summary>
        /// Writes one row per identifier field of an OpmOlmMeasurement. Other measurement types
        /// write nothing. A measurement id gets rows only once; if rows for the id already exist,
        /// they are left as they are.
        /// </summary>
        private void FillCustomIdentifierConfiguration(DataSet dsPpm, IMeasurement measurement ,int measurementId)
        {
            if (measurement is OpmOlmMeasurement)
            {
               DataRow newRow = null;
               bool recordForMeasurementExists = false;
               if (dsPpm.Tables.Contains("CustomIdentifiersConfiguration"))
               {
                   if (dsPpm.Tables["CustomIdentifiersConfiguration"].Rows.Count == 0)
                   {
                       foreach (Ralsanex.FastReporter.ContractLayer.CustomIdentifierField identifierfield in measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                       {
                           newRow = dsPpm.Tables["CustomIdentifiersConfiguration"].NewRow();
                           this.BuildCustomIdentifierConfiguration(identifierfield, newRow, measurementId);
                           dsPpm.Tables["CustomIdentifiersConfiguration"].Rows.Add(newRow);
                       }
                   }
                   else
                   {
                       // The search only establishes whether the id already has rows. Existing
                       // rows are not updated.
                       foreach (DataRow customIdentifierconfigRow in dsPpm.Tables["CustomIdentifiersConfiguration"].Rows)
                       {
                           if (measurementId == System.Convert.ToInt32(customIdentifierconfigRow["MeasurementID"].ToString()))
                           {

                               recordForMeasurementExists = true;
                               break;
                           }
                       }

                       if (!(recordForMeasurementExists))
                       {
                           foreach (Ralsanex.FastReporter.ContractLayer.CustomIdentifierField identifierfield in measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                           {
                               newRow = dsPpm.Tables["CustomIdentifiersConfiguration"].NewRow();
                               this.BuildCustomIdentifierConfiguration(identifierfield, newRow, measurementId);
                               dsPpm.Tables["CustomIdentifiersConfiguration"].Rows.Add(newRow);
                           }
                       }
                   }

               }            
            
        }
        }

        /// <summary>
        /// Copies one identifier's caption, value and auto-increment settings (flag, start, stop,
        /// step) into a configuration row.
        /// </summary>
        private void BuildCustomIdentifierConfiguration(Ralsanex.FastReporter.ContractLayer.CustomIdentifierField custIdField, DataRow dataRow, int measurementId)
        {
            dataRow["MeasurementID"] = measurementId;
            dataRow["IdentifierName"] = custIdField.Caption;
            dataRow["IdentifierValue"] = custIdField.Value;
            dataRow["IdentifierAutoIncrement"] = custIdField.AutoIncrement;
            dataRow["IdentifierIncrementStart"] = custIdField.Start;
            dataRow["IdentifierIncrementStop"] = custIdField.Stop;
            dataRow["IdentifierIncrementStep"] = custIdField.Step;

        }

        /// <summary>
        /// Writes OLM result and threshold rows for a single PMMeasure, pairing each measured
        /// wavelength with every threshold at the same wavelength in nanometres. A reader object
        /// that is not a PMMeasure writes nothing.
        /// </summary>
        private void FillOlmopmResultsThresholds(DataSet dsPpm, IMeasurement measurement, int olmMeasurementId)
        {
            PMMeasure measure = measurement.MeasurementReaderObject as PMMeasure;
            bool isFirstWavelength = true;
            if (measure != null)
            {
                foreach (PMMeasureData measureData in measure.Measures)
                {
                    double wavelenthValue = Convert.ToUnit(measureData.Wavelength, Unit.m, Unit.nm);
                    foreach (BasicPMThreshold threshold in measure.Thresholds.Elements)
                    {
                        // The match uses exact equality of the converted values, so a threshold at
                        // 1310 pairs only with data converted to exactly 1310.
                        if (threshold != null && Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm) == wavelenthValue)
                        {
                            DataRow newRow = null;
                            if (dsPpm.Tables.Contains("OLMOPMPPMResults"))
                            {
                                newRow = dsPpm.Tables["OLMOPMPPMResults"].NewRow();
                                ThresholdItemCollection waveLengthSpecificThresholds = GetWavelengthSpecificThresholds(measurement, wavelenthValue);
                                this.FillOlmppmResultTable(measureData, newRow, olmMeasurementId, waveLengthSpecificThresholds, measure);
                                dsPpm.Tables["OLMOPMPPMResults"].Rows.Add(newRow);
                            }

                            if (dsPpm.Tables.Contains("OPMPPMThresholds"))
                            {
                                // isFirstWavelength is passed by ref and shared across all pairs.
                                // The first applicable threshold creates the Maximum/Minimum rows,
                                // and later ones fill the Wavelength2 columns.
                                this.FillOpmppmThresholdsTable(threshold, dsPpm, olmMeasurementId, ref isFirstWavelength);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pairing as FillOlmopmResultsThresholds, but over every PMMeasure in a
        /// PMMeasureCollection, looping thresholds before data. One isFirstWavelength flag covers
        /// the whole collection.
        /// </summary>
        private void FillOlmppmResultsThresholds(DataSet dsPpm, IMeasurement measurement, int olmMeasurementId)
        {
            bool isFirstWavelength = true;
            PMMeasureCollection measurementCollection = measurement.MeasurementReaderObject as PMMeasureCollection;
            if (measurementCollection != null)
            {
                foreach (PMMeasure measure in measurementCollection)
                {
                    foreach (BasicPMThreshold threhsold in measure.Thresholds.Elements)
                    {
                        if (threhsold != null)
                        {
                            foreach (PMMeasureData measureData in measure.Measures)
                            {

                                double measurementwavelength = Convert.ToUnit(threhsold.Wavelength, Unit.m, Unit.nm);
                                double resultwavelength = Convert.ToUnit(measureData.Wavelength, Unit.m, Unit.nm);

                                // Only threshold and data entries at exactly the same wavelength
                                // in nanometres produce a result row and a threshold update.
                                if (measurementwavelength == resultwavelength)
                                {
                                    DataRow newRow = null;

                                    if (dsPpm.Tables.Contains("OLMOPMPPMResults"))
                                    {
                                        ThresholdItemCollection waveLengthSpecificThresholds = GetWavelengthSpecificThresholds(measurement, resultwavelength);
                                        newRow = dsPpm.Tables["OLMOPMPPMResults"].NewRow();
                                        this.FillOlmppmResultTable(measureData, newRow, olmMeasurementId, waveLengthSpecificThresholds, measure);
                                        dsPpm.Tables["OLMOPMPPMResults"].Rows.Add(newRow);
                                    }

                                    // The threshold write is not conditional on table presence
                                    // here. FillOpmppmThresholdsTable indexes OPMPPMThresholds
                                    // directly, so callers rely on the table existing.
                                    this.FillOpmppmThresholdsTable(threhsold, dsPpm, olmMeasurementId, ref isFirstWavelength);
                                }
                            }


                        }

                    }
                }
            }
           
        }

        /// <summary>
        /// Returns the measurement's thresholds whose wavelength value equals the given nanometre
        /// wavelength. It returns an empty collection when none match, in which case GetPowerStatus
        /// returns Unknown.
        /// </summary>
        private ThresholdItemCollection GetWavelengthSpecificThresholds(IMeasurement measurement, double measureWavelength)
        {
            ThresholdItemCollection waveLengthSpecificThresholds = new ThresholdItemCollection();
            foreach (ThresholdItem threshold in measurement.MeasurementThresholds)
            {

                if (threshold.WaveLength.Value == measureWavelength)
                {
                    waveLengthSpecificThresholds.Add(threshold);
                }
            }

            return waveLengthSpecificThresholds;
        }

        /// <summary>
        /// Fills one OLM result row from one measured wavelength. Power is formatted with its unit
        /// and detector type, or "---" when the power is NaN. The verdict comes from a threshold
        /// validator for that wavelength.
        /// </summary>
        private void FillOlmppmResultTable(PMMeasureData measure, DataRow newRow, int olmMeasurementId, ThresholdItemCollection thresholds, PMMeasure pmMeasure)
        {
            PMFormatter measurementformatter = PMFormatter.CurrentFormatter;
            newRow["MeasurementID"] = olmMeasurementId;
            newRow["Wavelength"] = Convert.ToUnit(measure.Wavelength, Unit.m, Unit.nm);
            if (!(Double.IsNaN(measure.Power.Value)))
            {
                newRow["Power"] = OpmPpmFileProcessing.GetPowerWithUnit(measure, measure.MeasurementUnit, pmMeasure.DetectorType);
            }
            else
            {
                newRow["Power"] = "---";
            }
            PMThresholdsValidator pmThresholdValidator = new PMThresholdsValidator(pmMeasure.Thresholds.Elements, measure.Wavelength, pmMeasure.DetectorType);
            // The validator's formatter unit is set from the measurement's own unit before
            // validating, so thresholds and power are compared in matching units.
            pmThresholdValidator.PMFormatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(measure.MeasurementUnit);
            Verdict status = this.GetPowerStatusforOlmopmppm(pmThresholdValidator, measure.Power.Value);
            newRow["PowerStatus"] = status;
        }

        /// <summary>
        /// Combines the maximum-power and minimum-power checks into one verdict. A minimum Fail
        /// returns Fail at once. A minimum Warning gives Warning. A minimum Pass gives Pass unless
        /// the maximum check gave Fail or Warning. A minimum Unknown keeps the maximum result.
        /// Example: maximum Pass and minimum Unknown give Pass.
        /// </summary>
        private Verdict GetPowerStatusforOlmopmppm(PMThresholdsValidator pmThresholdValidator, double power)
        {
            Verdict verdict = Verdict.Unknown;
            // The maximum-power verdict is the starting value, which the minimum-power result then
            // refines.
            verdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdValidator.ValidateMaximumPower(power));
            switch (OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdValidator.ValidateMinimumPower(power)))
            {
                case Verdict.Fail:
                    verdict = Verdict.Fail;
                    return verdict;

                case Verdict.Warning:
                    verdict = Verdict.Warning;
                    break;

                case Verdict.Pass:
                    if ((verdict != Verdict.Fail) && (verdict != Verdict.Warning))
                    {
                        verdict = Verdict.Pass;
                    }
                    break;

                case Verdict.Unknown:
                    if ((verdict == Verdict.Fail) || (verdict == Verdict.Warning))
                    {
                        break;
                    }
                    if (verdict != Verdict.Pass)
                    {
                        verdict = Verdict.Unknown;
                    }
                    break;

                default:
                    break;
            }
            return verdict;
        }

        /// <summary>
        /// Walks the thresholds and returns Fail as soon as any of them fails. A Pass sets Pass. An
        /// Unknown keeps the current value. A Warning matches no case and leaves the status
        /// unchanged. An empty collection returns Unknown.
        /// </summary>
        private Ralsanex.FastReporter.ContractLayer.Enums.Verdict GetPowerStatus(double powerValue, Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection thresholds)
        {
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict status = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
            foreach (Ralsanex.FastReporter.ContractLayer.ThresholdItem threshold in thresholds)
            {
                switch (threshold.GetVerdict(powerValue))
                {
                    case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail:
                        status = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail;
                        return status;

                    case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass:
                        if (status != Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail)
                        {
                            status = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass;
                        }
                        break;


                    case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown:
                        if (status != Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail && status != Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass)
                        {
                            status = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
                        }
                        break;
                }
            }
            return status;
        }

        /// <summary>
        /// Chooses the OLM id for a measurement. An empty OLMGeneralInformation table gives 0. A
        /// matched measurement reuses the id of the row it matched. Any other measurement gets the
        /// largest existing id plus one.
        /// </summary>
        private int GetMeasurementId(IMeasurement selectedMeasurement, DataSet dataSet)
        {
            int measurementId;
            int countMeasurementId = 0;
            int finalId = 0;

            if (dataSet.Tables["OLMGeneralInformation"].Rows.Count == 0)
            {
                measurementId = 0;
            }
            else
            {
                string matchedMeasurementId;
                string fileName;
                bool found = false;

                if (this.CheckIfMatchedMeasurements(selectedMeasurement, dataSet, out matchedMeasurementId, out fileName))
                {
                    // For an iOLM file, a row with the same full file name wins first, so every
                    // measurement of that file shares its id.
                    if (selectedMeasurement.TestFile.FileType == "iOLM")
                    {
                        foreach (DataRow row in dataSet.Tables["OLMGeneralInformation"].Rows)
                        {
                            if (row["FullFileName"].ToString() == (selectedMeasurement.TestFile.FileWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.FilesWindowInfo).FullFileName.DisplayValue)
                            {
                                measurementId = System.Convert.ToInt32(row["MeasurementID"]);
                                finalId = measurementId;
                                found = true;
                                break;
                            }
                        }
                    }

                    // Otherwise the row must match both the file name and the matched measurement
                    // id returned by CheckIfMatchedMeasurements. If no row matches either search,
                    // the result stays 0.
                    if (!found)
                    {
                        foreach (DataRow row in dataSet.Tables["OLMGeneralInformation"].Rows)
                        {
                            if (row["FullFileName"].ToString() == fileName && row["MeasurementMatchedId"].ToString() == matchedMeasurementId)
                            {
                                measurementId = System.Convert.ToInt32(row["MeasurementID"]);
                                finalId = measurementId;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Example: rows with ids 0, 3 and 1 give 4. Ids are read from all rows,
                    // whatever order they were added in.
                    foreach (DataRow dataRow in dataSet.Tables["OLMGeneralInformation"].Rows)
                    {
                        measurementId = System.Convert.ToInt32(dataRow["MeasurementID"]);
                        if (countMeasurementId <= measurementId)
                        {
                            countMeasurementId = measurementId;
                        }

                        finalId = countMeasurementId + 1;
                    }
                }

                measurementId = finalId;
            }
            return measurementId;
        }

        /// <summary>
        /// Same one-row-per-id rule as FillCustomIdentificationForOpm350C, but filled with up to
        /// five generic identifiers instead of the three fixed OLT/ONT/Location slots.
        /// </summary>
        private void FillCustomIdentification(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            DataRow newRow = null;
            bool recordForMeasurementExists = false;
            if (dsPpm.Tables.Contains("CustomIdentification"))
            {
                if (dsPpm.Tables["CustomIdentification"].Rows.Count == 0)
                {
                    newRow = dsPpm.Tables["CustomIdentification"].NewRow();
                    this.BuildCustomIdentification(measurement, newRow, measurementId);
                    dsPpm.Tables["CustomIdentification"].Rows.Add(newRow);
                    return;
                }
                // An existing row for the id is rebuilt in place, so the last measurement with
                // this id decides its identifier columns.
                foreach (DataRow ppmCustomIdentificationRow in dsPpm.Tables["CustomIdentification"].Rows)
                {
                    if (measurementId == System.Convert.ToInt32(ppmCustomIdentificationRow["MeasurementID"].ToString()))
                    {
                        this.BuildCustomIdentification(measurement, ppmCustomIdentificationRow, measurementId);
                        recordForMeasurementExists = true;
                        break;
                    }
                }
                if (!(recordForMeasurementExists))
                {
                    newRow = dsPpm.Tables["CustomIdentification"].NewRow();
                    this.BuildCustomIdentification(measurement, newRow, measurementId);
                    dsPpm.Tables["CustomIdentification"].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Copies identifier fields in collection order into the Identifier1 to Identifier5
        /// Name/Value columns. Null fields are skipped without using up a slot, and fields beyond
        /// the fifth are ignored.
        /// </summary>
        private void BuildCustomIdentification(IMeasurement measurement, DataRow newRow, int measurementId)
        {
            newRow["MeasurementID"] = measurementId;
            int i = 1;
            foreach (Ralsanex.FastReporter.ContractLayer.Field identifierFields in measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
            {
                if (identifierFields != null)
                {
                    if (i <= 5)
                    {
                        newRow["Identifier" + i.ToString() + "Name"] = identifierFields.Caption;
                        newRow["Identifier" + i.ToString() + "Value"] = identifierFields.Value;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Writes or updates the "Maximum power" and "Minimum power" rows of OPMPPMThresholds for
        /// one threshold. If neither limit is applicable it returns early and leaves
        /// isFirstWavelength unchanged, so the next applicable threshold still counts as the first.
        /// </summary>
        private void FillOpmppmThresholdsTable(BasicPMThreshold threshold, DataSet dataSet, int measurementId, ref bool isFirstWavelength)
        {
            PMFormatter measurementformatter = PMFormatter.CurrentFormatter;
            DataRow newRow = null;
            if (!threshold.MaximumPower.Applicable && !threshold.MinimumPower.Applicable)
            {
                return;
            }
            if (isFirstWavelength)
            {
                newRow = dataSet.Tables["OPMPPMThresholds"].NewRow();
                newRow["MeasurementID"] = measurementId;
                // The first call creates two rows: ThresholdID 0 for the maximum and 1 for the
                // minimum. Both are always added, even when only one limit applies, and the other
                // row keeps empty values.
                newRow["ThresholdID"] = 0;
                newRow["Caption"] = "Maximum power";
                newRow["Wavelength1Value"] = (Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm).ToString() + " " + Unit.nm.ToString());
                if (threshold.MaximumPower.Applicable)
                {
                    // Fail limits are formatted by the current power formatter with its second
                    // argument set to true.
                    newRow["Wavelength1"] = measurementformatter.FormatThresholdPower(threshold.MaximumPower.Fail, true);
                }
                dataSet.Tables["OPMPPMThresholds"].Rows.Add(newRow);

                newRow = dataSet.Tables["OPMPPMThresholds"].NewRow();
                newRow["MeasurementID"] = measurementId;
                newRow["ThresholdID"] = 1;
                newRow["Caption"] = "Minimum power";

                if (threshold.MinimumPower.Applicable)
                {
                    newRow["Wavelength1Value"] = (Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm).ToString() + " " + Unit.nm.ToString());
                    newRow["Wavelength1"] = measurementformatter.FormatThresholdPower(threshold.MinimumPower.Fail, true);
                }
                dataSet.Tables["OPMPPMThresholds"].Rows.Add(newRow);

                isFirstWavelength = false;
            }
            else
            {
                // After the first call, every row of this measurement id gets the second
                // wavelength. A third wavelength overwrites the Wavelength2 columns, because only
                // two slots exist.
                foreach (DataRow dataRow in dataSet.Tables["OPMPPMThresholds"].Rows)
                {
                    if (measurementId == System.Convert.ToInt32(dataRow["MeasurementID"]))
                    {
                        if (dataRow["Caption"].ToString() == "Minimum power" && threshold.MinimumPower.Applicable)
                        {
                            dataRow["Wavelength2"] = measurementformatter.FormatThresholdPower(threshold.MinimumPower.Fail, true);
                        }
                        else if (dataRow["Caption"].ToString() == "Maximum power" && threshold.MaximumPower.Applicable)
                        {
                            dataRow["Wavelength2"] = measurementformatter.FormatThresholdPower(threshold.MaximumPower.Fail, true);
                        }
                        dataRow["Wavelength2Value"] = (Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm).ToString() + " " + Unit.nm.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OLM general row for measurements that are not 350C, unless
        /// CheckIfMatchedMeasurements links the measurement to an earlier entry. Unlike the 350C
        /// variant, a matched measurement leaves existing rows and their verdicts unchanged.
        /// </summary>
        private void FillOlmppmGeneralInformation(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            DataRow newRow = null;
            if (dsPpm.Tables.Contains("OLMGeneralInformation"))
            {
                if (dsPpm.Tables["OLMGeneralInformation"].Rows.Count == 0)
                {
                    newRow = dsPpm.Tables["OLMGeneralInformation"].NewRow();
                    this.BuildOlmppmopmGeneralInformation(measurement, newRow, measurementId);
                    newRow["GlobalPassFailStatus"] = measurement.Status.ToString();
                    newRow["GlobalPassFailStatusIcon"] = this.GetPassFailImage(measurement.Status);
                    newRow["MeasurementMatchedId"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).MeasurementId.DisplayValue;
                    dsPpm.Tables["OLMGeneralInformation"].Rows.Add(newRow);
                }
                else
                {
                    string matchedId;
                    string fileName;
                    if (!this.CheckIfMatchedMeasurements(measurement, dsPpm, out matchedId, out fileName))
                    {
                        newRow = dsPpm.Tables["OLMGeneralInformation"].NewRow();
                        this.BuildOlmppmopmGeneralInformation(measurement, newRow, measurementId);
                        newRow["GlobalPassFailStatus"] = measurement.Status.ToString();
                        newRow["GlobalPassFailStatusIcon"] = this.GetPassFailImage(measurement.Status);
                        newRow["MeasurementMatchedId"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).MeasurementId.DisplayValue;
                        dsPpm.Tables["OLMGeneralInformation"].Rows.Add(newRow);
                    }

                }
            }
            // As in the 350C variant, a report row typed "PPM" is logged for every call, so later
            // match checks can see which OLM ids only hold such rows.
            if (dsPpm.Tables.Contains("OLM+PPM Report"))
            {
                DataRow oLMPPMReportRow = dsPpm.Tables["OLM+PPM Report"].NewRow();
                oLMPPMReportRow["OLMID"] = measurementId;
                oLMPPMReportRow["FileName"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).FullFileName.DisplayValue;
                oLMPPMReportRow["MeasurementID"] = (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).MeasurementId.DisplayValue;
                oLMPPMReportRow["MeasurementType"] = "PPM";
                dsPpm.Tables["OLM+PPM Report"].Rows.Add(oLMPPMReportRow);
            }
        }

        /// <summary>
        /// Only Pass and Fail have an icon. Warning, Unknown and any other verdict return null,
        /// which leaves the icon column empty.
        /// </summary>
        private System.Drawing.Image GetPassFailImage(Verdict verdict)
        {
            CustomPictureBox picture = null;
            switch (verdict)
            {
                case Verdict.Pass:
                    picture = new CustomPictureBox(Properties.Resource.Pass_Glossy_32);
                    break;
                case Verdict.Fail:
                    picture = new CustomPictureBox(Properties.Resource.Fail_Glossy_32);
                    break;
                case Verdict.Warning:
                    break;
                case Verdict.Unknown:
                    break;
            }
            return (picture != null) ? picture.GetImage() : null;
        }

        /// <summary>
        /// Decides whether a measurement belongs to an OLM entry already in the DataSet. For iOLM
        /// files, any OLM row with the same full file name is a match; in that case both out values
        /// stay empty. Otherwise the MatchedMeasurements and "OLM+PPM Report" tables are consulted.
        /// </summary>
        private bool CheckIfMatchedMeasurements(IMeasurement measurement, DataSet dataSet, out string matchedMeasurementId, out string fileName)
        {
            matchedMeasurementId = string.Empty;
            fileName = string.Empty;
            bool found = false;

            if (measurement.TestFile.FileType == "iOLM")
            {
                foreach (DataRow dataRow in dataSet.Tables["OLMGeneralInformation"].Rows)
                {
                    if (dataRow["FullFileName"].ToString() == (measurement.TestFile.FileWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.FilesWindowInfo).FullFileName.DisplayValue)
                    {
                        found = true;
                        break;
                    }
                }
            }



            if (!found)
            {
                int matchedMeasurentId = -1;

                if (dataSet.Tables.Contains("MatchedMeasurements"))
                {
                    // The measurement's own match id is -1 when it has no row in
                    // MatchedMeasurements. The Select below then looks for rows with matchid -1.
                    matchedMeasurentId = this.GetMatchId(measurement, dataSet);

                    DataRow[] matchedMeasurements = new DataRow[0];

                    // Select parses a filter expression. If that throws, the same rows are
                    // gathered by comparing each row's matchid text instead.
                    try
                    {
                        matchedMeasurements = dataSet.Tables["MatchedMeasurements"].Select("matchid=" + matchedMeasurentId);
                    }
                    catch
                    {
                        matchedMeasurements = this.GetRowsbyMatchedId(matchedMeasurentId, dataSet.Tables["MatchedMeasurements"]);
                    }



                    foreach (DataRow measurementOptions in matchedMeasurements)
                    {
                        // The measurement's own row in the match group is skipped. Only its
                        // partners can link it to an OLM entry.
                        if (!(measurementOptions["MeasurementID"].ToString() == measurement.MeasurementWindowInfo.MeasurementId.DisplayValue && measurementOptions["FullFileName"].ToString() == (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).FullFileName.DisplayValue))
                        {
                            foreach (DataRow oLMPPMReportRow in dataSet.Tables["OLM+PPM Report"].Rows)
                            {
                                // Only report rows of type iOLM are candidates. Their file name
                                // and measurement id become the out values while each candidate is
                                // checked.
                                if (oLMPPMReportRow["MeasurementType"].ToString() == "iOLM")
                                {
													
                                    matchedMeasurementId = oLMPPMReportRow["MeasurementID"].ToString();
                                    fileName = oLMPPMReportRow["FileName"].ToString();
                                    int matchId = this.GetMatchId(dataSet, fileName, matchedMeasurementId);

                                    DataRow[] oLMPlusPPMReportRow = new DataRow[0];

                                    try
                                    {
                                        oLMPlusPPMReportRow = dataSet.Tables["OLM+PPM Report"].Select("OLMID=" + oLMPPMReportRow["OLMID"]?.ToString());
                                    }
                                    catch
                                    {
                                        oLMPlusPPMReportRow = this.GetRowsbyOlmId(dataSet.Tables["OLM+PPM Report"], oLMPPMReportRow["OLMID"].ToString());
                                    }

                                    // A candidate matches when its OLM id has exactly one report
                                    // row, that row is not of type "PPM", and the candidate's
                                    // match id equals this measurement's. Example: an iOLM entry
                                    // with OLM id 2 that shares matchid 5 with this measurement,
                                    // and has no PPM rows yet, is a match.
                                    if (oLMPlusPPMReportRow.Length == 1 && matchedMeasurentId == matchId && oLMPlusPPMReportRow[0]["MeasurementType"].ToString() != "PPM")
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }

                            // When no candidate matches, the out values are cleared so callers
                            // never see a partial result.
                            if (!found)
                            {
                                matchedMeasurementId = string.Empty;
                                fileName = string.Empty;
                            }
                        }
                    }

                }
            }
            return found;
        }

        /// <summary>
        /// Returns the matchid of the first MatchedMeasurements row with this measurement id and
        /// full file name, or -1 when no row matches.
        /// </summary>
        private int GetMatchId(DataSet dataSet, string fileName, string measurementId)
        {
            int matchedId = -1;
            foreach (DataRow dataRow in dataSet.Tables["MatchedMeasurements"].Rows)
            {
                if (dataRow["MeasurementID"].ToString() == measurementId && dataRow["FullFileName"].ToString() == fileName)
                {
                    matchedId = int.Parse(dataRow["matchid"].ToString());
                    break;
                }
            }

            return matchedId;
        }

        /// <summary>
        /// Fallback filter for the "OLM+PPM Report" table. It keeps rows whose OLMID text equals
        /// the given id exactly.
        /// </summary>
        private DataRow[] GetRowsbyOlmId(DataTable dataTable, string olmId)
        {
            List<DataRow> dataRows = new List<DataRow>();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (dataRow["OLMID"].ToString() == olmId)
                {
                    dataRows.Add(dataRow);
                }
            }

            return dataRows.ToArray();
        }

        /// <summary>
        /// Fallback filter for MatchedMeasurements. It compares the matchid column and the id as
        /// text, so the integer 5 matches a cell holding 5.
        /// </summary>
        private DataRow[] GetRowsbyMatchedId(int matchId, DataTable table)
        {
            List<DataRow> dataRows = new List<DataRow>();

            foreach (DataRow dataRow in table.Rows)
            {
                if (dataRow["matchid"].ToString() == matchId.ToString())
                {
                    dataRows.Add(dataRow);
                }
            }
            return dataRows.ToArray();
        }



        /// <summary>
        /// Same lookup as the other GetMatchId overload, keyed by the measurement's own window id
        /// and full file name.
        /// </summary>
        private int GetMatchId(IMeasurement measurement, DataSet dataSet)
        {
            int matchedId = -1;
            foreach (DataRow dataRow in dataSet.Tables["MatchedMeasurements"].Rows)
            {
                if (dataRow["MeasurementID"].ToString() == measurement.MeasurementWindowInfo.MeasurementId.DisplayValue && dataRow["FullFileName"].ToString() == (measurement.MeasurementWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo).FullFileName.DisplayValue)
                {
                    matchedId = int.Parse(dataRow["matchid"].ToString());
                    break;
                }
            }

            return matchedId;
        }

        /// <summary>
        /// Merges this measurement's test date, comments, test time, unit model and unit serial
        /// number into an existing general row. Each column uses the append-if-absent rule of the
        /// helpers below.
        /// </summary>
        private void AddGeneralInformationSemicolon(IMeasurement measurement, DataRow dataRow, int measurementId)
        {
            dataRow["TestDate"] = TestDateSemicolon(measurement, dataRow);
            dataRow["Comments"] = AddCommentsSemicolon(measurement, dataRow);
            dataRow["TestTime"] = AddTestTimeSemicolon(measurement, dataRow);
            dataRow["UnitModel"] = AddUnitModelSemicolon(measurement, dataRow);
            dataRow["UnitSerialNo"] = AddUnitserialNumber(measurement, dataRow);
          }

        /// <summary>
        /// Merge rule shared by the helpers below: an empty cell takes the new value; otherwise ";
        /// " plus the value is appended unless the cell already contains it as a substring.
        /// Example: "SN1" plus "SN2" gives "SN1; SN2", and adding "SN1" again changes nothing.
        /// </summary>
        private object AddUnitserialNumber(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string genralInfoUnitNo = dataRow["UnitSerialNo"].ToString();
            string genralInfoUnitNoOLm = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue;
            if (string.IsNullOrEmpty(genralInfoUnitNo))
            {
                genralInfoUnitNo = genralInfoUnitNoOLm;
            }
            else if (!(genralInfoUnitNo.Contains(genralInfoUnitNoOLm)))
            {
                genralInfoUnitNo = genralInfoUnitNo + "; " + genralInfoUnitNoOLm;
            }
            return genralInfoUnitNo;
        }

        /// <summary>
        /// Same merge rule, applied to the unit model from the LocationA group.
        /// </summary>
        private string AddUnitModelSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string genralInfoUnitNo = dataRow["UnitModel"].ToString();
            string genralInfoUnitNoOLm = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue;
            if (string.IsNullOrEmpty(genralInfoUnitNo))
            {
                genralInfoUnitNo = genralInfoUnitNoOLm;
            }
            else if (!(genralInfoUnitNo.Contains(genralInfoUnitNoOLm)))
            {
                genralInfoUnitNo = genralInfoUnitNo + "; " + genralInfoUnitNoOLm;
            }
            return genralInfoUnitNo;
        }
        /// <summary>
        /// Same merge rule, applied to the test time from the GeneralIdentification group.
        /// </summary>
        private string AddTestTimeSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string genralInfoTestTime = dataRow["TestTime"].ToString();
            string testTime = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue;
            if (string.IsNullOrEmpty(genralInfoTestTime))
            {
                genralInfoTestTime = testTime;
            }
            else if (!(genralInfoTestTime.Contains(testTime)))
            {
                genralInfoTestTime = genralInfoTestTime + "; " + testTime;
            }
            return genralInfoTestTime;
        }

        /// <summary>
        /// Same merge rule, applied to the comments from the AdditionalInformation group.
        /// </summary>
        private string AddCommentsSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            string genralInfoComment = dataRow["Comments"].ToString();
            string comments = selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
            if (string.IsNullOrEmpty(genralInfoComment))
            {
                genralInfoComment = comments;
            }
            else if (!(genralInfoComment.Contains(comments)))
            {
                genralInfoComment = genralInfoComment + "; " + comments;
            }
            return genralInfoComment;
        }

        /// <summary>
        /// Same merge rule, applied to the test date. The field collection is read once and reused
        /// for the comparison and the append.
        /// </summary>
        private string TestDateSemicolon(IMeasurement selectedMeasurement, DataRow dataRow)
        {
            Ralsanex.FastReporter.ContractLayer.FieldCollection oLMGeneralInfogroupFields =
                          selectedMeasurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields;
            string genralInfoTestDate = dataRow["TestDate"].ToString();
            if (string.IsNullOrEmpty(genralInfoTestDate))
            {
                genralInfoTestDate = oLMGeneralInfogroupFields["Test date"].DisplayValue;
            }
            else if (!(genralInfoTestDate.Contains(oLMGeneralInfogroupFields["Test date"].DisplayValue)))
            {
                genralInfoTestDate = genralInfoTestDate + "; " + oLMGeneralInfogroupFields["Test date"].DisplayValue;
            }
            return genralInfoTestDate;
        }

        /// <summary>
        /// Fills an OLM general row for measurements that are not 350C. It reads the same fields as
        /// the 350C variant, with the unit fields taken from one LocationA collection, and
        /// additionally clears LinkView.
        /// </summary>
        private void BuildOlmppmopmGeneralInformation(IMeasurement measurement, DataRow newRow, int measurementId)
        {
            newRow["MeasurementID"] = measurementId;
            Ralsanex.FastReporter.ContractLayer.FieldCollection groupfields1 =
                measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields;
            Ralsanex.FastReporter.ContractLayer.FieldCollection groupfields2 =
                measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields;
            newRow["FullFileName"] = (measurement.TestFile.FileWindowInfo as Ralsanex.FastReporter.ContractLayer.Classes.FilesWindowInfo).FullFileName.DisplayValue;
            newRow["FileName"] = groupfields1["FileName"].DisplayValue;
            newRow["TestDate"] = groupfields1["Test date"].DisplayValue;
            newRow["TestTime"] = groupfields1["Test time"].DisplayValue;
            newRow["JobID"] = groupfields1["Job ID"].DisplayValue;
            newRow["Company"] = groupfields1["Company"].DisplayValue;
            newRow["Customer"] = groupfields1["Customer"].DisplayValue;
            newRow["Operator"] = groupfields1["Operator A"].DisplayValue;
            newRow["UnitModel"] = groupfields2["Unit model"].DisplayValue;
            newRow["UnitSerialNo"] = groupfields2["Unit Serial Number"].DisplayValue;
            newRow["Comments"] = measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
            newRow["Direction"] = OpmPpmFileProcessing.GetDirectionString(Utilities.GetDirectionString(measurement.Direction));

            newRow["LinkView"] = null;
        }

        /// <summary>
        /// Builds a map from test file name to that file's measurements that are also selected in
        /// the measurement window, in the file's own order. The map is sorted by file name.
        /// </summary>
        private SortedDictionary<string, List<IMeasurement>> GetMeasurementsByFileWise()
        {
            List<ITestFile> selectedTestFiles = OpmPpmFileProcessing.GetSelectedFiles();
            List<IMeasurement> allSelectedMeasurements = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements;

            foreach (ITestFile selectedTestFile in selectedTestFiles)
            {
                List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
                // A file name already in the map keeps its earlier list and is not rebuilt,
                // because the map field is not cleared between builds.
                if (!this.selectedTestFileMeasurements.ContainsKey(selectedTestFile.FileName))
                {
                    foreach (IMeasurement measSingle in (selectedTestFile.Measurements))
                    {
                        if (allSelectedMeasurements.Contains(measSingle))
                        {
                            selectedMeasurements.Add(measSingle);
                        }
                    }
                    this.selectedTestFileMeasurements.Add(selectedTestFile.FileName, selectedMeasurements);
                }
            }

            // The field itself is returned, so the assignment in BuildDb stores the same instance
            // back.
            return this.selectedTestFileMeasurements;
        }


        /// <summary>
        /// Adds a PPMGeneralInformation row for each measurement. For a file that already has a
        /// row, the text columns of the first row of that file are merged with this measurement's
        /// values, and the merged values are copied into the new row. Example: test dates "A" then
        /// "B" leave the first row with "A ;B", and the second row also shows "A ;B".
        /// </summary>
        private void FillPpmGeneralInformaion(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            DataRow newRow = null;
            bool recordForMeasurementExists = false;
            if (dsPpm.Tables.Contains("PPMGeneralInformation"))
            {
                if (dsPpm.Tables["PPMGeneralInformation"].Rows.Count == 0)
                {
                    newRow = dsPpm.Tables["PPMGeneralInformation"].NewRow();
                    this.BuildPpmGeneralInformation(newRow, measurement, measurementId);
                    dsPpm.Tables["PPMGeneralInformation"].Rows.Add(newRow);
                    return;
                }
                foreach (DataRow ppmGeneralInformationRow in dsPpm.Tables["PPMGeneralInformation"].Rows)
                {
                    // A file is identified by the FileName column against the file window's file
                    // name. Rows with no file name never match.
                    if (ppmGeneralInformationRow["FileName"] != DBNull.Value && (string)ppmGeneralInformationRow["FileName"] == measurement.TestFile.FileWindowInfo.FileName.DisplayValue)
                    {
                        // finalTestDate keeps the first row's accumulated display date and is used
                        // for the containment check just below.
                        finalTestDate = ppmGeneralInformationRow["GeneralInfoTestDate"] is string ? (string)ppmGeneralInformationRow["GeneralInfoTestDate"] : string.Empty;
                        newRow = dsPpm.Tables["PPMGeneralInformation"].NewRow();

                        this.BuildPpmGeneralInformation(newRow, measurement, measurementId);

                        string testDate = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
                        if (!finalTestDate.Contains(testDate))
                        {
                            // The display date is appended with " ;" only when it is new.
                            // GeneralInfoTestDate is written as a display string by
                            // BuildPpmGeneralInformation, so it can be merged as text.
                            ppmGeneralInformationRow["GeneralInfoTestDate"] = ppmGeneralInformationRow["GeneralInfoTestDate"]?.ToString() + " ;" + testDate;
                            newRow["GeneralInfoTestDate"] = ppmGeneralInformationRow["GeneralInfoTestDate"];
                        }
                        else
                        {
                            newRow["GeneralInfoTestDate"] = ppmGeneralInformationRow["GeneralInfoTestDate"];
                        }

                        string comment = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "Comments", comment);

                        string jobId = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Job ID"].DisplayValue;
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "JobID", jobId);

                        // OLT and ONT come from the Identifiers0 and Identifiers1 fields and are
                        // merged like the text columns above.
                        this.ConcatenateOltont(measurement, newRow, ppmGeneralInformationRow, "Identifiers0", "OLT");
                        this.ConcatenateOltont(measurement, newRow, ppmGeneralInformationRow, "Identifiers1", "ONT");
                        // Passing null makes ConcatenateString read the field whose name equals
                        // the column name, which works here because Customer and Company have the
                        // same name in both places.
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "Customer", null);
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "Company", null);

                        testDate = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "TestDate", testDate);

                        string testTime = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue;
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "TestDateTime", testTime);

                        // A new row is still added for the merged measurement. The file's first
                        // row then shows everything accumulated so far, and each later row shows
                        // the state at the time it was added.
                        dsPpm.Tables["PPMGeneralInformation"].Rows.Add(newRow);
                        recordForMeasurementExists = true;
                        break;
                    }
                }

                if (!(recordForMeasurementExists))
                {
                    // A file with no row yet starts a fresh date history.
                    this.finalTestDate = string.Empty;
                    newRow = dsPpm.Tables["PPMGeneralInformation"].NewRow();
                    this.BuildPpmGeneralInformation(newRow, measurement, measurementId);
                    dsPpm.Tables["PPMGeneralInformation"].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Merges one identifier field into the existing row's column under the given display name,
        /// then copies the column into the new row whether or not anything was appended. A cell
        /// that is not a string counts as empty for the containment check.
        /// </summary>
        private void ConcatenateOltont(IMeasurement measurement, DataRow row, DataRow dataRow, string identifierName, string displayName)
        {
            string existingValue = dataRow[displayName] is string ? (string)dataRow[displayName] : string.Empty;
            string newValue = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields[identifierName].DisplayValue;

            if (!existingValue.Contains(newValue))
            {
                dataRow[displayName] = dataRow[displayName]?.ToString() + "; " + newValue;
                row[displayName] = dataRow[displayName];
            }
            else
            {
                row[displayName] = dataRow[displayName];
            }
        }

        /// <summary>
        /// Merges one value into a column of the existing row, then copies it to the new row. A
        /// null value is read from the GeneralIdentification field with the same name as the
        /// column. The containment test is a substring match, so a value already inside the cell is
        /// not appended.
        /// </summary>
        private void ConcatenateString(IMeasurement measurement, DataRow row, DataRow dataRow, string constantName, string elementFromMethod)
        {
            string existingValue = dataRow[constantName] is string ? (string)dataRow[constantName] : string.Empty;
            if (elementFromMethod == null)
            {
                 elementFromMethod = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields[constantName].DisplayValue;
            }

            if (!existingValue.Contains(elementFromMethod))
            {
                dataRow[constantName] = dataRow[constantName]?.ToString() + "; " + elementFromMethod;
                row[constantName] = dataRow[constantName];
            }
            else
            {
                row[constantName] = dataRow[constantName];
            }


        }

        /// <summary>
        /// Adds one PPMResults row per wavelength and measurement id. Each threshold builds a
        /// candidate row. The first threshold for a key adds it and stores it in the cache; later
        /// thresholds with the same key only update the cached row's status and minimum-power
        /// columns. Example: maximum then minimum at 1310 for id 2 yield one row holding both
        /// limits.
        /// </summary>
        private void FillPpmResultInformation(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            if (dsPpm.Tables.Contains("PPMResults"))
            {
                foreach (ThresholdItem threshold in measurement.MeasurementThresholds)
                {
                    DataRow newRow = dsPpm.Tables["PPMResults"].NewRow();
                    this.BuildPpmResultInformation(newRow, measurement, threshold, measurementId);
                    // Keys are compared by wavelength and measurement id through PpmHashing, so
                    // different measurements at the same wavelength keep separate rows.
                    DataRow tableRow = this.GetPpmRow(new PpmHashKey(threshold.WaveLength.Value, measurementId));
                    if (tableRow == null)
                    {
                        newRow["Status"] = this.GetMeasureStatus(measurement, threshold, newRow);
                        dsPpm.Tables["PPMResults"].Rows.Add(newRow);
                        this.ppmRows.Add(new PpmHashKey(threshold.WaveLength.Value, measurementId), newRow);
                    }
                    else
                    {
                        // For a key already seen, the newly built row is discarded. Only the
                        // status and minimum limits are copied onto the stored row, with the
                        // warning limit followed by its unit.
                        tableRow["Status"] = this.GetMeasureStatus(measurement, threshold, newRow);
                        tableRow["FailMinPower"] = measurement.MeasurementThresholds[threshold].FailValue.DisplayValue + " " + measurement.MeasurementThresholds[threshold].FailValue.Unit;
                        if (measurement.MeasurementThresholds[threshold].WarningValue != null)
                        {
                            tableRow["WarningMinPower"] = measurement.MeasurementThresholds[threshold].WarningValue.DisplayValue + " " + measurement.MeasurementThresholds[threshold].WarningValue.Unit;
                        }
                    }

                    this.wavelength = threshold.WaveLength.Value;
                }
            }
        }

        /// <summary>
        /// Returns the cached row for a key, or null when this build has not added one yet.
        /// </summary>
        private System.Data.DataRow GetPpmRow(PpmHashKey pPmHashKey)
        {
            DataRow dataRow = null;
            if (this.ppmRows.ContainsKey(pPmHashKey))
            {
                dataRow = this.ppmRows[pPmHashKey];
            }

            return dataRow;
        }

        /// <summary>
        /// Works out one threshold's wavelength verdict. For a 350C reader it uses the stored
        /// status of the measure whose wavelength text equals the threshold's, and the last
        /// matching measure wins. For a list of PMMeasure it validates the power against the
        /// maximum and minimum limits.
        /// </summary>
        private Verdict GetMeasureStatus(IMeasurement measurement, ThresholdItem threshold, DataRow row)
        {
            Verdict measureStatus = Verdict.Unknown;
            if (measurement.MeasurementReaderObject is PM350C.Measurement)
            {
                foreach (PM350C.Measure measure in (measurement.MeasurementReaderObject as PM350C.Measurement).MeasureList)
                {
                    // The comparison is on text: the threshold's wavelength as a string against
                    // the measure's wavelength string, so the formats must agree exactly.
                    if (measurement.MeasurementThresholds[threshold].WaveLength.ToString() == measure.Wavelength)
                    {
                        switch (measure.MeasureStatus)
                        {
                            case PM350C.MeasureStatus.Fail:
                                measureStatus = Verdict.Fail;
                                break;
                            case PM350C.MeasureStatus.Pass:
                                measureStatus = Verdict.Pass;
                                break;
                            case PM350C.MeasureStatus.Unknown:
                                measureStatus = Verdict.Unknown;
                                break;
                            case PM350C.MeasureStatus.Warning:
                                measureStatus = Verdict.Warning;
                                break;
                        }
                    }
                }
            }
            else
            {
                // A reader object that is not a list leaves the list empty, and the verdict stays
                // Unknown.
                List<IMeasure> measures = new List<IMeasure>();
                if (measurement.MeasurementReaderObject is List<IMeasure>)
                {
                    measures = measurement.MeasurementReaderObject as List<IMeasure>;
                }
                foreach (PMMeasure newMeasure in measures)
                {
                    foreach (PMMeasureData measureData in newMeasure.Measures)
                    {
                        OpmPpmFileProcessing.GetPowerWithUnit(measureData, measureData.MeasurementUnit, newMeasure.DetectorType);
                        // Data entries are chosen by formatting their wavelength with the shared
                        // formatter and comparing it with the threshold's wavelength text.
                        if (OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measureData.Wavelength) == threshold.WaveLength.ToString())
                        {
                            PMThresholdsValidator pmThresholdValidator = new PMThresholdsValidator(newMeasure.Thresholds.Elements, measureData.Wavelength, newMeasure.DetectorType);
                            if (pmThresholdValidator != null)
                            {
                                Verdict mxPowerStatus = OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdValidator.ValidateMaximumPower(measureData.Power));
                                Verdict minPowerStatus = OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdValidator.ValidateMinimumPower(measureData.Power));
                                // Precedence is Fail, then Warning, then Pass, then Unknown across
                                // the two checks. Example: minimum Pass with maximum Unknown gives
                                // Pass; minimum Warning with maximum Pass gives Warning.
                                if (minPowerStatus == Verdict.Fail || mxPowerStatus == Verdict.Fail)
                                {
                                    measureStatus = Verdict.Fail;
                                }
                                else if (minPowerStatus == Verdict.Warning || mxPowerStatus == Verdict.Warning)
                                {
                                    measureStatus = Verdict.Warning;
                                }
                                else if (minPowerStatus == Verdict.Pass || mxPowerStatus == Verdict.Pass)
                                {
                                    measureStatus = Verdict.Pass;
                                }
                                else
                                {
                                    measureStatus = Verdict.Unknown;
                                }
                            }
                            else
                            {
                                measureStatus = Verdict.Unknown;
                            }
                        }
                    }
                }
            }

            return measureStatus;
        }

        /// <summary>
        /// Fills a PPM general row mostly from raw field values. GeneralInfoTestDate is the
        /// exception: it uses the display value, which is the one merged as text later.
        /// </summary>
        private void BuildPpmGeneralInformation(DataRow row, IMeasurement measurement, int measurementId)
        {
            row["FileName"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value;
            // FilePath stores the test file's name as known to the test file, while FileName
            // stores the identification field.
            row["FilePath"] = measurement.TestFile.FileName;
            row["TestDate"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Test date"].Value;
            row["GeneralInfoTestDate"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
            row["TestDateTime"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Test time"].Value;
            row["Customer"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value;
            row["Company"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Company"].Value;
            row["JobID"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value;
            row["Comments"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value;
            row["UnitModel"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("LocationA")].Fields["Unit model"].Value;
            row["UnitSerialNo."] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;
            // OLT, ONT and Location come from the identifier fields at positions 0, 1 and 2, not
            // from their captions.
            row["OLT"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value;
            row["ONT"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value;
            row["Location"] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value;
            row["MeasurementID"] = measurementId;
            row["FileStatus"] = measurement.TestFile.Status;
            row["Direction"] = OpmPpmFileProcessing.GetDirectionString(Utilities.GetDirectionString(measurement.Direction));
        }

        /// <summary>
        /// Keeps a running verdict per file across calls. A new file name resets it to Unknown.
        /// Once Fail, it is returned without rescanning. Otherwise every selected measurement of
        /// the file is scanned. The file must be a key of selectedTestFileMeasurements.
        /// </summary>
        private Verdict GetPpmFileStatus(IMeasurement measurement)
        {
            if (this.previousFileName != measurement.TestFile.FileName)
            {
                this.status = Verdict.Unknown;
                this.previousFileName = measurement.TestFile.FileName;
            }

            if (this.status != Verdict.Fail)
            {
                List<IMeasurement> selectedMeasurementsFromFile = this.selectedTestFileMeasurements[measurement.TestFile.FileName];
                foreach (IMeasurement singleMeasurement in selectedMeasurementsFromFile)
                {
                    foreach (PM350C.Measure measure in (singleMeasurement.MeasurementReaderObject as PM350C.Measurement).MeasureList)
                    {
                        // Any Fail returns at once. Warning overrides Pass. Pass replaces only
                        // Unknown. Unknown changes nothing. Example: Pass, Warning, Pass gives
                        // Warning.
                        switch (measure.MeasureStatus)
                        {
                            case PM350C.MeasureStatus.Fail:
                                this.status = Verdict.Fail;
                                return this.status;


                            case PM350C.MeasureStatus.Warning:
                                this.status = Verdict.Warning;
                                break;


                            case PM350C.MeasureStatus.Pass:
                                if (this.status != Verdict.Fail && this.status != Verdict.Warning)
                                {
                                    this.status = Verdict.Pass;
                                }
                                break;

                            case PM350C.MeasureStatus.Unknown:
                                if (this.status != Verdict.Fail && this.status != Verdict.Warning && this.status != Verdict.Pass) 
                                {
                                    this.status = Verdict.Unknown;
                                }
                                break;

                        }
                    }
                }

            }

            return this.status;
        }

        /// <summary>
        /// Fills one PPM result row from a threshold. The wavelength text decides which power
        /// column is read: upstream, downstream or video, depending on which Constants list
        /// contains it. A wavelength in none of them leaves Wavelength and Power unset.
        /// </summary>
        private void BuildPpmResultInformation(DataRow row, IMeasurement measurement, ThresholdItem threshold, int measurementId)
        {
            if (Constants.Upstream.Contains(measurement.MeasurementThresholds[threshold].WaveLength.ToString()))
            {
                row["Wavelength"] = threshold.WaveLength;
                row["Power"] = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.UpstreamPPM].ToString();
            }
            else if (Constants.Downstream.Contains(measurement.MeasurementThresholds[threshold].WaveLength.ToString()))
            {
                row["Wavelength"] = threshold.WaveLength;
                row["Power"] = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.DownstreamPPM].ToString();
            }
            else if (Constants.Video.Contains(measurement.MeasurementThresholds[threshold].WaveLength.ToString()))
            {
                row["Wavelength"] = threshold.WaveLength;
                row["Power"] = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.VideoPPM].ToString();
            }

            // A maximum threshold writes its fail limit with unit and "---" for the warning. A
            // minimum threshold writes its fail limit with unit and, when present, the warning
            // value without unit.
            if (threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaximumPower)
            {
                row["FailMaxPower"] = measurement.MeasurementThresholds[threshold].FailValue.DisplayValue + " " + measurement.MeasurementThresholds[threshold].FailValue.Unit;
                row["WarningMaxPower"] = "---";
            }
            else if (threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinimumPower)
            {
                row["FailMinPower"] = measurement.MeasurementThresholds[threshold].FailValue.DisplayValue + " " + measurement.MeasurementThresholds[threshold].FailValue.Unit;
                if (measurement.MeasurementThresholds[threshold].WarningValue != null)
                {
                    row["WarningMinPower"] = measurement.MeasurementThresholds[threshold].WarningValue.DisplayValue;
                }
            }
            row["MeasurementID"] = measurementId;
        }

        /// <summary>
        /// Adds one FTTx summary row per measure of the 350C reader object. Each of the four known
        /// measure types gets the wavelength in nanometres and both correction factors. Any other
        /// type gets only the measurement id.
        /// </summary>
        private void FillFtTxSummaryInfoTable(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            foreach (PM350C.Measure measure in (measurement.MeasurementReaderObject as PM350C.Measurement).MeasureList)
            {
                DataRow newRow = dsPpm.Tables["FTTxSummaryInfo"].NewRow();
                newRow["MeasurementID"] = measurementId;

                switch (measure.MeasureType)
                {
                    case PM350C.MeasureType.Upstream:
                        newRow["Wavelength"] = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble);
                        // Correction factors use two decimals, so 1.234 is shown as "1.23".
                        newRow["OriginalCorrectionFactor"] = measure.OriginalCorrectionFactor.ToString("F2");
                        newRow["CurrentCorrectionFactor"] = measure.CorrectionFactor.ToString("F2");
                        break;
                    case PM350C.MeasureType.Downstream:
                        newRow["Wavelength"] = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble);
                        newRow["OriginalCorrectionFactor"] = measure.OriginalCorrectionFactor.ToString("F2");
                        newRow["CurrentCorrectionFactor"] = measure.CorrectionFactor.ToString("F2");
                        break;
                    case PM350C.MeasureType.Video:
                        newRow["Wavelength"] = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble);
                        newRow["OriginalCorrectionFactor"] = measure.OriginalCorrectionFactor.ToString("F2");
                        newRow["CurrentCorrectionFactor"] = measure.CorrectionFactor.ToString("F2");
                        break;
                    case PM350C.MeasureType.Spare:
                        newRow["Wavelength"] = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble);
                        newRow["OriginalCorrectionFactor"] = measure.OriginalCorrectionFactor.ToString("F2");
                        newRow["CurrentCorrectionFactor"] = measure.CorrectionFactor.ToString("F2");
                        break;
                }
                dsPpm.Tables["FTTxSummaryInfo"].Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Finds the first measure whose wavelength, truncated to whole nanometres, equals the
        /// given value, and builds its power text with the same rules as CalculatePowerStringOlm.
        /// It returns an empty string when no measure has that wavelength.
        /// </summary>
        private string CalculatePowerString(IMeasurement measurement, int wavelength)
        {
            string containPowerValue = string.Empty;
            PM350C.Measurement ppmMeasurement = (PM350C.Measurement)measurement.MeasurementReaderObject;
            PM350C.Measure localMeasure = null;
            foreach (PM350C.Measure measure in ppmMeasurement.MeasureList)
            {
                if ((int)OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) == wavelength)
                {
                    localMeasure = measure;
                    break;
                }
            }

            if (localMeasure != null)
            {
                if (!localMeasure.Power.Equals(float.NaN))
                {
                    if (localMeasure.PowerStatus == PM350C.PowerStatus.B)
                    {
                        if (localMeasure.Power.Equals(float.NaN))
                        {
                            containPowerValue = string.Empty;
                            return containPowerValue;
                        }
                        // Under status B the result-data column depends on the wavelength: 1310,
                        // 1490 or 1550. Any other wavelength returns an empty string.
                        switch ((int)OpmPpmFileProcessing.WavelengthToNanoMeters(localMeasure.WavelengthDouble))
                        {
                            case 1310:
                                containPowerValue = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.UpstreamPPM].ToString();
                                break;

                            case 1490:
                                containPowerValue = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.DownstreamPPM].ToString();
                                break;

                            case 1550:
                                containPowerValue = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.VideoPPM].ToString();
                                break;
                        }
                    }
                    else
                    {
                        containPowerValue = localMeasure.PowerStatus.ToString();
                    }
                }
            }

            return containPowerValue;
        }

        /// <summary>
        /// OPM counterpart of FillPpmGeneralInformaion. It merges the test date into the TestDate
        /// column instead of GeneralInfoTestDate, and does not merge OLT or ONT. A new row is still
        /// added for every measurement of a file.
        /// </summary>
        private void FillOpmGeneralInformaion(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            DataRow newRow = null;
            bool recordForMeasurementExists = false;
            if (dsPpm.Tables.Contains("OPMGeneralInformation"))
            {
                if (dsPpm.Tables["OPMGeneralInformation"].Rows.Count == 0)
                {
                    newRow = dsPpm.Tables["OPMGeneralInformation"].NewRow();
                    this.BuildOpmGeneralInformation(newRow, measurement, measurementId);
                    dsPpm.Tables["OPMGeneralInformation"].Rows.Add(newRow);
                    return;
                }
                foreach (DataRow ppmGeneralInformationRow in dsPpm.Tables["OPMGeneralInformation"].Rows)
                {
                    if (ppmGeneralInformationRow["FileName"] != DBNull.Value && (string)ppmGeneralInformationRow["FileName"] == measurement.TestFile.FileWindowInfo.FileName.DisplayValue)
                    {
                        // A TestDate cell that is not a string counts as empty, so the first merge
                        // turns it into text.
                        finalTestDate = ppmGeneralInformationRow["TestDate"] is string ? (string)ppmGeneralInformationRow["TestDate"] : string.Empty;
                        newRow = dsPpm.Tables["OPMGeneralInformation"].NewRow();

                        this.BuildOpmGeneralInformation(newRow, measurement, measurementId);

                        string testDate = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
                        // Example: "2020-01-01" followed by a different date gives "2020-01-01 ;"
                        // and then that date. A date already contained is not appended again.
                        if (!finalTestDate.Contains(testDate))
                        {
                            ppmGeneralInformationRow["TestDate"] = ppmGeneralInformationRow["TestDate"]?.ToString() + " ;" + testDate;
                            newRow["TestDate"] = ppmGeneralInformationRow["TestDate"];
                        }
                        else
                        {
                            newRow["TestDate"] = ppmGeneralInformationRow["TestDate"];
                        }

                        string comment = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "Comments", comment);

                        string jobId = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Job ID"].DisplayValue;
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "JobID", jobId);

                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "Customer", null);
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "Company", null);

                        testDate = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
                        // The date was already merged above, so this call finds it contained and
                        // only copies the cell into the new row.
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "TestDate", testDate);

                        string testTime = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue;
                        this.ConcatenateString(measurement, newRow, ppmGeneralInformationRow, "TestDateTime", testTime);

                        dsPpm.Tables["OPMGeneralInformation"].Rows.Add(newRow);
                        recordForMeasurementExists = true;
                        break;
                    }
                }

                if (!(recordForMeasurementExists))
                {
                    this.finalTestDate = string.Empty;
                    newRow = dsPpm.Tables["OPMGeneralInformation"].NewRow();
                    this.BuildOpmGeneralInformation(newRow, measurement, measurementId);
                    dsPpm.Tables["OPMGeneralInformation"].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// For each threshold, writes identifier columns and result rows. A threshold row is
        /// written only when IsApply's text parses as true. Both OPMResults and
        /// OPMGeneralInformation must exist.
        /// </summary>
        private void FillOpmResultInformation(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            if (dsPpm.Tables.Contains("OPMResults") && dsPpm.Tables.Contains("OPMGeneralInformation"))
            {
                foreach (ThresholdItem threshold in measurement.MeasurementThresholds)
                {
                    this.BuildOpmResultInformation(dsPpm, measurement, threshold, measurementId);
                    bool isApply = false;
                    // IsApply is parsed from text, so only "True" or "False" in any letter case
                    // count. Any other value skips the threshold row.
                    if (bool.TryParse(threshold.IsApply.Value.ToString(), out isApply) && isApply)
                    {
                        this.FillOpmThresholdInformation(dsPpm, measurement, threshold);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps one PPMThresholds row per file name and wavelength. The first threshold for a key
        /// adds and caches the row; later ones merge their limits into it through
        /// BuildOpmThresholdInformation.
        /// </summary>
        private void FillOpmThresholdInformation(DataSet dsPpm, IMeasurement measurement, ThresholdItem threshold)
        {
            if (dsPpm.Tables.Contains("PPMThresholds"))
            {
                // The key uses the identification file name, so all measurements of one file share
                // threshold rows for each wavelength.
                string selectedMeasurement = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue;
                var tableRow = this.GetThresholdRow(new OpmHashKey(threshold.WaveLength.Value, selectedMeasurement));
                if (tableRow == null)
                {
                    DataRow newRow = dsPpm.Tables["PPMThresholds"].NewRow();
                    this.BuildOpmThresholdInformation(newRow, measurement, threshold);
                    dsPpm.Tables["PPMThresholds"].Rows.Add(newRow);
                    this.opmRows.Add(new OpmHashKey(threshold.WaveLength.Value, selectedMeasurement), newRow);
                }
                else
                {
                    this.BuildOpmThresholdInformation(tableRow, measurement, threshold);
                }
            }
        }

        private DataRow GetThresholdRow(OpmHashKey key)
        {
            DataRow dataRow = null;
            if (this.opmRows.ContainsKey(key))
            {
                dataRow = this.opmRows[key];
            }

            return dataRow;
        }

        /// <summary>
        /// Writes a threshold's fail limit into the row. Units other than dB go to MinimumPower
        /// with the unit; dB goes to MinimumRelativePower without it. Values use two decimals, and
        /// only new values are appended with "; ". Example: -25 then -27 dBm give "-25.00 dBm;
        /// -27.00 dBm".
        /// </summary>
        private void BuildOpmThresholdInformation(DataRow row, IMeasurement measurement, ThresholdItem threshold)
        {
            row["FileName"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value;
            row["Wavelength"] = threshold.WaveLength.Value;

            // An empty unit matches neither branch, and the row's power columns are left as they
            // were.
            if (measurement.MeasurementThresholds[threshold].FailValue.Unit != "dB" && measurement.MeasurementThresholds[threshold].FailValue.Unit != string.Empty)
            {
                if (measurement.MeasurementThresholds[threshold].FailValue != null && measurement.MeasurementThresholds[threshold].FailValue.Value != null)
                {
                    double thresholdValue = double.NaN;
                    double.TryParse((measurement.MeasurementThresholds[threshold].FailValue.Value).ToString(), out thresholdValue);
                    // Infinity is treated like NaN, so a missing or unbounded limit is written as
                    // "---".
                    if (double.IsInfinity(thresholdValue))
                    {
                        thresholdValue = double.NaN;
                    }
                    if (!double.IsNaN(thresholdValue))
                    {
                        // An empty cell or "---" is replaced by the new value, not appended to.
                        if (row["MinimumPower"].ToString() == string.Empty || row["MinimumPower"].ToString() == "---")
                        {
                            double minPower = double.NaN; double.TryParse((measurement.MeasurementThresholds[threshold].FailValue.Value).ToString(), out minPower);
                            row["MinimumPower"] = double.IsInfinity(minPower) || double.IsNaN(minPower) ? "---" : (minPower.ToString("F2") + " " + measurement.MeasurementThresholds[threshold].FailValue.Unit);
                        }
                        else
                        {
                            // Existing entries are split on ';' and trimmed, and the new value is
                            // appended only when no entry equals it exactly.
                            string[] existingvalues = row["MinimumPower"].ToString().Split(';');
                            double maxValue = double.NaN; double.TryParse((measurement.MeasurementThresholds[threshold].FailValue.Value).ToString(), out maxValue);
                            string newValue = double.IsInfinity(maxValue) || double.IsNaN(maxValue) ? "---" : maxValue.ToString("F2") + " " + measurement.MeasurementThresholds[threshold].FailValue.Unit;
                            bool isFound = false;
                            foreach (string existValue in existingvalues)
                            {
                                if (existValue.Trim() == newValue)
                                {
                                    isFound = true;
                                    break;
                                }
                            }

                            if (!isFound)
                            {
                                row["MinimumPower"] = row["MinimumPower"]?.ToString() + "; " + newValue;
                            }
                        }
                    }
                    else
                    {
                        row["MinimumPower"] = "---";
                    }
                }
            }
            else if (measurement.MeasurementThresholds[threshold].FailValue.Unit == "dB" && measurement.MeasurementThresholds[threshold].FailValue != null && measurement.MeasurementThresholds[threshold].FailValue.Value != null)
            {
                // Same steps for relative limits in dB: two decimals, no unit, and "---" for NaN
                // or infinity.
                double thresholdValue = double.NaN;
                double.TryParse((measurement.MeasurementThresholds[threshold].FailValue.Value).ToString(), out thresholdValue);
                if (double.IsInfinity(thresholdValue))
                {
                    thresholdValue = double.NaN;
                }
                if (!double.IsNaN(thresholdValue))
                {
                    if (row["MinimumRelativePower"].ToString() == string.Empty || row["MinimumRelativePower"].ToString() == "---")
                    {
                        double minPower = double.NaN; double.TryParse((measurement.MeasurementThresholds[threshold].FailValue.Value).ToString(), out minPower);
                        row["MinimumRelativePower"] = double.IsInfinity(minPower) || double.IsNaN(minPower) ? "---" : minPower.ToString("F2");
                    }
                    else
                    {
                        string[] existingvalues = row["MinimumRelativePower"].ToString().Split(';');
                        double maxValue = double.NaN; double.TryParse((measurement.MeasurementThresholds[threshold].FailValue.Value).ToString(), out maxValue);
                        string newValue = double.IsInfinity(maxValue) || double.IsNaN(maxValue) ? "---" : maxValue.ToString("F2");

                        bool isFound = false;
                        foreach (string existValue in existingvalues)
                        {
                            if (existValue.Trim() == newValue)
                            {
                                isFound = true;
                                break;
                            }
                        }

                        if (!isFound)
                        {
                            row["MinimumRelativePower"] = row["MinimumRelativePower"]?.ToString() + "; " + System.Convert.ToDouble(measurement.MeasurementThresholds[threshold].FailValue.Value).ToString("F2");
                        }
                    }
                }
                else
                {
                    row["MinimumRelativePower"] = "---";
                }

            }
        }

        /// <summary>
        /// Fills an OPM general row. MeasurementID is stored as text, which the string filter in
        /// BuildOpmResultInformation relies on. The global status column and icon are set only when
        /// the file's combined verdict is Pass or Fail.
        /// </summary>
        private void BuildOpmGeneralInformation(DataRow row, IMeasurement measurement, int measurementId)
        {
            row["MeasurementID"] = measurementId.ToString();
            row["FileName"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value;
            row["TestDate"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test date"].Value;
            row["TestDateTime"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test time"].Value;
            row["Customer"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value;
            row["Company"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Company"].Value;
            row["JobID"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value;
            row["Comments"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value;
            row["UnitModel"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("LocationA")].Fields["Unit model"].Value;
            row["UnitSerialNo."] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;
            row["Direction"] = OpmPpmFileProcessing.GetDirectionString(Utilities.GetDirectionString(measurement.Direction));

            // ThresholdType comes from the first threshold of an OpmMeasurements. Other types
            // leave the column unset.
            if (measurement is OpmMeasurements)
            {
                row["ThresholdType"] = measurement.MeasurementThresholds[0].ThresholdType;

                
            }            
            row["OperatorA"] = (measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value).ToString();
            // The verdict combines all selected OPM measurements of the same test file, so every
            // row of that file shows the same status.
            Verdict status = this.GetSelectedMeasurementsStatus(measurement.TestFile);

            if (status.Equals(Verdict.Pass) || status.Equals(Verdict.Fail))
            {
                row["GlobalPassFailStatus"] = status;
                row["GlobalPassFailStatusIcon"] = this.GetPassFailImage(status);
            }

        }

        /// <summary>
        /// Folds one verdict into a running status. Fail always wins. From Pass, any verdict other
        /// than Unknown replaces it. From Unknown, the new verdict is taken. Warning is kept
        /// against Pass or Unknown. Example: Unknown, Pass, Warning, Unknown ends as Warning.
        /// </summary>
        private void SetFileStatus(Ralsanex.FastReporter.ContractLayer.Enums.Verdict currentState, ref Ralsanex.FastReporter.ContractLayer.Enums.Verdict status)
        {
            if (currentState == Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail)
            {
                status = currentState;
                return;
            }

            if (status == Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass && currentState != Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown)
            {
                status = currentState;
                return;
            }

            if (status == Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown)
            {
                status = currentState;
            }

            return;


        }

        /// <summary>
        /// Writes the OLT, ONT, Location and Identifiers columns onto the OPM general row with the
        /// same measurement id. If no such row exists, a new row holding only these columns is
        /// added. A result row is then added for a minimum-power or minimum-relative-power
        /// threshold whose reading is present.
        /// </summary>
        private void BuildOpmResultInformation(DataSet dsPpm, IMeasurement measurement, ThresholdItem threshold, int measurementId)
        {
            DataRow newRow = dsPpm.Tables["OPMGeneralInformation"].NewRow();
            newRow["OLT"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value;
            newRow["ONT"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value;
            newRow["Location"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value;
            newRow["Identifiers"] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            // The filter compares MeasurementID as text, so it matches rows written with
            // measurementId.ToString().
            DataRow[] rows = dsPpm.Tables["OPMGeneralInformation"].Select("MeasurementID= '" + measurementId.ToString() + "'");
            if (rows.Length == 0)
            {
                dsPpm.Tables["OPMGeneralInformation"].Rows.Add(newRow);
            }
            else
            {
                rows[0]["OLT"] = newRow["OLT"];
                rows[0]["ONT"] = newRow["ONT"];
                rows[0]["Location"] = newRow["Location"];
                rows[0]["Identifiers"] = newRow["Identifiers"];
            }

            // A reading of empty or "---" produces no result row. Other threshold names produce
            // none either.
            if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString() != string.Empty
                && measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString() != "---"
                && threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinimumPower)
            {
                this.FillDataOpmResultTable(dsPpm, measurement, threshold, measurementId);
            }
            else if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString() != string.Empty
               && measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString() != "---"
               && threshold.Name == Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinimumRelativePower)
            {
                this.FillDataOpmResultTable(dsPpm, measurement, threshold, measurementId);
            }
        }

        /// <summary>
        /// Adds one OPMResults row. Raw power text is normalised: the LowPower and HighPower
        /// resource texts become "Low" and "High", and "---" or a value whose part before the last
        /// space is "---" becomes "---". Other text is copied as is. Relative power gets the same
        /// Low/High mapping.
        /// </summary>
        private void FillDataOpmResultTable(DataSet dsPpm, IMeasurement measurement, ThresholdItem threshold, int measurementId)
        {
            DataRow newRow = dsPpm.Tables["OPMResults"].NewRow();
            newRow["Wavelength"] = threshold.WaveLength.ToString();
            if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString() != string.Empty)
            {
                if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString().Equals("---"))
                {
                    newRow["Power"] = "---";
                }
                else if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.LowPower))
                {
                    newRow["Power"] = "Low";
                }
                else if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.HighPower))
                {
                    newRow["Power"] = "High";
                }
                else if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString().Substring(0, measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString().LastIndexOf(' ')).Equals("---"))
                {
                    newRow["Power"] = "---";
                }
                else
                {
                    newRow["Power"] = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power];
                }
            }
            if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString() != string.Empty)
            {
                if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.LowPower))
                {
                    newRow["RelativePower"] = "Low";
                }
                else if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.HighPower))
                {
                    newRow["RelativePower"] = "High";
                }
                else
                {
                    newRow["RelativePower"] = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower];
                }
            }
            newRow["MeasurementID"] = measurementId.ToString();
            // Reference power is copied only when present.
            if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower].ToString() != string.Empty)
            {
                newRow["Reference"] = measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.ReferencePower];
            }

            // PowerStatus is set only for a real reading, and holds the numeric verdict as text
            // from SetPowerThresholdVerdict.
            if (!newRow["Power"].ToString().Equals(string.Empty) && !newRow["Power"].ToString().Equals("---"))
            {
                if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.LowPower)
                    || measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Power].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.HighPower))
                {
                    newRow["PowerStatus"] = this.SetPowerThresholdVerdict(measurement);
                }
                else
                {
                    newRow["PowerStatus"] = this.SetPowerThresholdVerdict(measurement);
                }
            }

            if (!(newRow["RelativePower"].ToString().Equals(string.Empty)) && !newRow["RelativePower"].ToString().Equals("---"))
            {
                if (measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.LowPower) || measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower].ToString().Equals(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.HighPower))
                {
                    newRow["RelativePowerStatus"] = this.SetPowerThresholdVerdict(measurement);
                }
                else
                {
                    // Numeric relative power is converted to double and checked against this
                    // threshold. The verdict's integer value is stored as text.
                    newRow["RelativePowerStatus"] = ((int)threshold.GetVerdict(System.Convert.ToDouble(measurement.MeasurementResultData[0].Rows[0][Ralsanex.FastReporter.PPMPlug350.Properties.Resource.RelativePower]))).ToString();
                }
            }
            dsPpm.Tables["OPMResults"].Rows.Add(newRow);
        }

        /// <summary>
        /// Returns a verdict's integer value as text. For a PMMeasure it validates the first
        /// measured power against the maximum and minimum limits, in the order Fail, Warning, Pass,
        /// Unknown. For a 350C reader it maps the first measure's status.
        /// </summary>
        private string SetPowerThresholdVerdict(IMeasurement measurement)
        {
            string powStatus = string.Empty;
            if (measurement.MeasurementReaderObject is PMMeasure)
            {
                PMMeasure measure = measurement.MeasurementReaderObject as PMMeasure;
                PMThresholdsValidator pmThresholdValidator = new PMThresholdsValidator(measure.Thresholds.Elements, measure.Measures[0].Wavelength, measure.DetectorType);
                Verdict powerVerdictMax = Verdict.Unknown;
                Verdict powerVerdictMin = Verdict.Unknown;
                powerVerdictMax = OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdValidator.ValidateMaximumPower(measure.Measures[0].Power));
                powerVerdictMin = OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdValidator.ValidateMinimumPower(measure.Measures[0].Power));
                if (powerVerdictMin == Verdict.Fail || powerVerdictMax == Verdict.Fail)
                {
                    powStatus = ((int)Verdict.Fail).ToString();
                }
                else if (powerVerdictMin == Verdict.Warning || powerVerdictMax == Verdict.Warning)
                {
                    powStatus = ((int)Verdict.Warning).ToString();
                }
                else if (powerVerdictMin == Verdict.Pass || powerVerdictMax == Verdict.Pass)
                {
                    powStatus = ((int)Verdict.Pass).ToString();
                }
                else
                {
                    powStatus = ((int)Verdict.Unknown).ToString();
                }


            }
            else if (measurement.MeasurementReaderObject is PM350C.Measurement)
            {
                // Only Fail and Pass are mapped for the 350C reader. Other statuses, and reader
                // objects of any other type, return an empty string.
                switch ((measurement.MeasurementReaderObject as PM350C.Measurement).MeasureList[0].MeasureStatus)
                {
                    case PM350C.MeasureStatus.Fail:
                        powStatus = ((int)Verdict.Fail).ToString();
                        return powStatus;

                    case PM350C.MeasureStatus.Pass:
                        powStatus = ((int)Verdict.Pass).ToString();
                        break;

                }
            }

            return powStatus;
        }
    


        /// <summary>
        /// Checks list membership rather than substring containment: the text is split on ';' and
        /// trimmed, and an entry must equal the value exactly. Example: "-20; -21" contains "-21"
        /// but not "-2".
        /// </summary>
        private bool ContainsValue(string existingValue, string newValue)
        {
            string[] values = existingValue.Split(';');
            foreach (string value in values)
            {
                if (value.Trim().Equals(newValue))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region FTTx
        /// <summary>
        /// Adds one DuplicateMeasurements row per measurement of the five handled types.
        /// Measurements of any other type are skipped.
        /// </summary>
        private void FillFtTxDuplicateMeasurementInfo(DataSet dsPpm, List<IMeasurement> listOfMeasurements)
        {
            if (dsPpm.Tables.Contains("DuplicateMeasurements"))
            {
                foreach (IMeasurement selectedMeasurement in listOfMeasurements)
                {
                    if (selectedMeasurement is OpmMeasurements)
                    {
                        DataRow newRow = dsPpm.Tables["DuplicateMeasurements"].NewRow();
                        this.BuildFtTxDuplicateMeasurementInfo(newRow, selectedMeasurement);
                        dsPpm.Tables["DuplicateMeasurements"].Rows.Add(newRow);
                    }
                    else if (selectedMeasurement is PpmMeasurement)
                    {
                        DataRow newRow = dsPpm.Tables["DuplicateMeasurements"].NewRow();
                        this.BuildFtTxDuplicateMeasurementInfo(newRow, selectedMeasurement);
                        dsPpm.Tables["DuplicateMeasurements"].Rows.Add(newRow);
                    }
                    else if (selectedMeasurement is OpmOlmMeasurement)
                    {
                        DataRow newRow = dsPpm.Tables["DuplicateMeasurements"].NewRow();
                        this.BuildFtTxDuplicateMeasurementInfo(newRow, selectedMeasurement);
                        dsPpm.Tables["DuplicateMeasurements"].Rows.Add(newRow);
                    }
                    else if (selectedMeasurement is PpmOlmMeasurements)
                    {
                        DataRow newRow = dsPpm.Tables["DuplicateMeasurements"].NewRow();
                        this.BuildFtTxDuplicateMeasurementInfo(newRow, selectedMeasurement);
                        dsPpm.Tables["DuplicateMeasurements"].Rows.Add(newRow);                        
                    }
                    else if (selectedMeasurement is PmOltsMeasurement)
                    {
                        DataRow newRow = dsPpm.Tables["DuplicateMeasurements"].NewRow();
                        this.BuildFtTxDuplicateMeasurementInfo(newRow, selectedMeasurement);
                        dsPpm.Tables["DuplicateMeasurements"].Rows.Add(newRow);
                    }
                }
            }
        }

        private void BuildFtTxDuplicateMeasurementInfo(DataRow row, IMeasurement measurement)
        {
            row["Unit Serial Number"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;
            // Date and time are joined with a space. A null value adds an empty part instead of
            // failing.
            row["Test Date/Time"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test date"].Value?.ToString() + " " + measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test time"].Value?.ToString();
            row["Identifiers"] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
            row["File Name"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value;
        }

        /// <summary>
        /// Adds a new PPM general row for an OLM-style measurement without merging. Its FileStatus
        /// is the measurement's own status, not the test file's.
        /// </summary>
        private void FillFtTxPpmGeneralInformation(DataSet dsPpm, IMeasurement measurement, int olmMeasurementId)
        {
            if (dsPpm.Tables.Contains("PPMGeneralInformation"))
            {
                DataRow newRow = dsPpm.Tables["PPMGeneralInformation"].NewRow();
                this.BuildFtTxGeneralInformation(newRow, measurement, olmMeasurementId);
                newRow["FileStatus"] = measurement.Status;
                dsPpm.Tables["PPMGeneralInformation"].Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Adds a new OPM general row. The later "iOLM" ThresholdType overwrites the value
        /// BuildFtTxGeneralInformation wrote from the first threshold.
        /// </summary>
        private void FillFtTxOpmGeneralInformation(DataSet dsPpm, IMeasurement measurement, int olmMeasurementId)
        {
            if (dsPpm.Tables.Contains("OPMGeneralInformation"))
            {
                DataRow newRow = dsPpm.Tables["OPMGeneralInformation"].NewRow();
                this.BuildFtTxGeneralInformation(newRow, measurement, olmMeasurementId);
                newRow["ThresholdType"] = "iOLM";
                dsPpm.Tables["OPMGeneralInformation"].Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Fills general columns for OLM-style measurements. OLT, ONT and Location are found by
        /// caption, compared in upper case, rather than by position. Rows of OPMGeneralInformation
        /// also get operator, statuses, threshold type and identifiers.
        /// </summary>
        private void BuildFtTxGeneralInformation(DataRow row, IMeasurement measurement, int measurementId)
        {
            row["MeasurementID"] = measurementId.ToString();
            row["FileName"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value;
            row["TestDate"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test date"].Value;
            row["TestDateTime"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Test time"].Value;
            row["Customer"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value;
            row["Company"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Company"].Value;
            row["JobID"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value;
            row["Comments"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value;
            row["UnitModel"] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("LocationA")].Fields["Unit model"].Value;
            row["UnitSerialNo."] = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;
            row["Direction"] = OpmPpmFileProcessing.GetDirectionString(Utilities.GetDirectionString(measurement.Direction));
            foreach (Ralsanex.FastReporter.ContractLayer.Field identifers in measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
            {
                if (identifers.Caption.ToUpper() == "OLT")
                {
                    row["OLT"] = identifers.Value;
                }
                else if (identifers.Caption.ToUpper() == "ONT")
                {
                    row["ONT"] = identifers.Value;
                }
                else if (identifers.Caption.ToUpper() == this.resourceManager.GetString("Location").ToUpper())
                {
                    row["Location"] = identifers.Value;
                }
            }
            if (row.Table.TableName.Equals("OPMGeneralInformation"))
            {
                
                row["OperatorA"] = (measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value).ToString();
                row["FileStatus"] = measurement.TestFile.Status;
                row["ThresholdType"] = measurement.MeasurementThresholds[0].ThresholdType;
                row["Identifiers"] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                // As in BuildOpmGeneralInformation, the status column and icon are filled only for
                // a combined Pass or Fail.
                Verdict status = this.GetSelectedMeasurementsStatus(measurement.TestFile);
                if (status.Equals(Verdict.Pass) || status.Equals(Verdict.Fail))
                {
                    row["GlobalPassFailStatus"] = status;
                    row["GlobalPassFailStatusIcon"] = this.GetPassFailImage(status);
                }
            }
        }

        /// <summary>
        /// Combines the statuses of the file's measurements that are selected in the measurement
        /// window and have type "OPM", using SetFileStatus. A file with none returns Unknown.
        /// </summary>
        private Verdict GetSelectedMeasurementsStatus(ITestFile iTestFile)
        {
            List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
            foreach (IMeasurement measurement in iTestFile.Measurements)
            {
                if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(measurement))
                {
                    selectedMeasurements.Add(measurement);
                }


            }

            Verdict status = Verdict.Unknown;
            foreach (IMeasurement iMeas in selectedMeasurements)
            {
                if (iMeas.MeasurementType == "OPM")
                {
                    this.SetFileStatus(iMeas.Status, ref status);
                }
            }


            return status;

        }

        /// <summary>
        /// Adds one OPMResults row for each pair of measured wavelength and threshold at the same
        /// wavelength. Two thresholds at one wavelength therefore give two rows. The verdict comes
        /// from GetPowerStatusforOlmopmppm.
        /// </summary>
        private void FillFtTxOpmResultInformation(DataSet dsPpm, IMeasurement measurement, int olmMeasurementId)
        {
            PMMeasure measurementReaderObject = (measurement.MeasurementReaderObject as PMMeasure);
            if (measurementReaderObject != null)
            {
                foreach (PMMeasureData data in measurementReaderObject.Measures)
                {
                    double wavelenthValue = Convert.ToUnit(data.Wavelength, Unit.m, Unit.nm);
                    foreach (BasicPMThreshold threshold in measurementReaderObject.Thresholds.Elements)
                    {
                        if ((threshold != null) && (Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm) == wavelenthValue) && (dsPpm.Tables.Contains("OPMResults") && dsPpm.Tables.Contains("OPMGeneralInformation")))
                        {
                            DataRow newRow = dsPpm.Tables["OPMResults"].NewRow();
                            newRow["MeasurementID"] = olmMeasurementId;
                            newRow["Wavelength"] = wavelenthValue.ToString();
                            // Power is formatted with its unit and the detector type, while the
                            // wavelength is stored as the nanometre number in text.
                            newRow["Power"] = OpmPpmFileProcessing.GetPowerWithUnit(data, data.MeasurementUnit, measurementReaderObject.DetectorType);
                            PMThresholdsValidator pmThresholdValidator = new PMThresholdsValidator(measurementReaderObject.Thresholds.Elements, data.Wavelength, measurementReaderObject.DetectorType);
                            pmThresholdValidator.PMFormatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(data.MeasurementUnit);
                            Verdict status = this.GetPowerStatusforOlmopmppm(pmThresholdValidator, data.Power.Value);
                            newRow["PowerStatus"] = status;
                            dsPpm.Tables["OPMResults"].Rows.Add(newRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps one PPMThresholds row per file name and wavelength for OLM-style OPM data.
        /// Applicable minimum and maximum limits are added to an existing row as new entries, or
        /// written into a new row when none exists.
        /// </summary>
        private void FillFtTxOpmThresholdInformation(DataSet dsPpm, IMeasurement measurement)
        {
            PMMeasure measurementReaderObject = (measurement.MeasurementReaderObject as PMMeasure);
            if (measurementReaderObject != null)
            {
                foreach (PMMeasureData data in measurementReaderObject.Measures)
                {
                    double wavelenthValue = Convert.ToUnit(data.Wavelength, Unit.m, Unit.nm);
                    foreach (BasicPMThreshold threshold in measurementReaderObject.Thresholds.Elements)
                    {
                        if (threshold != null && Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm) == wavelenthValue)
                        {
                            PMFormatter measurementformatter = PMFormatter.CurrentFormatter;
                            if (dsPpm.Tables.Contains("PPMThresholds"))
                            {
                                if (threshold.MaximumPower != null || threshold.MinimumPower != null)
                                {
                                    if (threshold.MaximumPower.Applicable || threshold.MinimumPower.Applicable)
                                    {
                                        // Single quotes in the file name are doubled, as DataTable
                                        // filter expressions require inside a quoted string.
                                        DataRow[] dRows = dsPpm.Tables["PPMThresholds"].Select("Wavelength='" + Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm).ToString() + "' and FileName = '" + measurement.TestFile.FileWindowInfo.FileName.Value?.ToString()?.Replace("'", "''") + "'");

                                        if (dRows.Length > 0)
                                        {
                                            if (threshold.MinimumPower.Applicable)
                                            {
                                                string minpower = string.Empty;
                                                // When the numeric part of the formatted limit is
                                                // "---", the plain "---" is stored without a unit.
                                                if (OpmPpmFileProcessing.GetPowerWithOutUnit(measurementformatter.FormatThresholdPower(threshold.MinimumPower.Fail, true)).ToString().Equals(("---")))
                                                {
                                                    minpower = "---";
                                                }
                                                else
                                                {
                                                    minpower = measurementformatter.FormatThresholdPower(threshold.MinimumPower.Fail, true);
                                                }
                                                this.UpdateTableForAdditionalValues(dRows, minpower, "MinimumPower");
                                            }
                                            if (threshold.MaximumPower.Applicable)
                                            {
                                                string maxpower = string.Empty;
                                                if (OpmPpmFileProcessing.GetPowerWithOutUnit(measurementformatter.FormatThresholdPower(threshold.MaximumPower.Fail, true)).ToString().Equals(("---")))
                                                {
                                                    maxpower = "---";
                                                }
                                                else
                                                {
                                                    maxpower = measurementformatter.FormatThresholdPower(threshold.MaximumPower.Fail, true);
                                                }
                                                this.UpdateTableForAdditionalValues(dRows, maxpower, "MinimumRelativePower");
                                            }
                                        }
                                        else
                                        {
                                            DataRow newRow = dsPpm.Tables["PPMThresholds"].NewRow();
                                            newRow["FileName"] = measurement.TestFile.FileWindowInfo.FileName.Value;
                                            newRow["Wavelength"] = Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm);
                                            if (threshold.MinimumPower.Applicable)
                                            {
                                                if (OpmPpmFileProcessing.GetPowerWithOutUnit(measurementformatter.FormatThresholdPower(threshold.MinimumPower.Fail, true)).ToString().Equals(("---")))
                                                {
                                                    newRow["MinimumPower"] = "---";
                                                }
                                                else
                                                {
                                                    newRow["MinimumPower"] = measurementformatter.FormatThresholdPower(threshold.MinimumPower.Fail, true);
                                                }
                                            }
                                            if (threshold.MaximumPower.Applicable)
                                            {
                                                if (OpmPpmFileProcessing.GetPowerWithOutUnit(measurementformatter.FormatThresholdPower(threshold.MaximumPower.Fail, true)).ToString().Equals(("---")))
                                                {
                                                    newRow["MinimumRelativePower"] = "---";
                                                }
                                                else
                                                {
                                                    newRow["MinimumRelativePower"] = measurementformatter.FormatThresholdPower(threshold.MaximumPower.Fail, true);
                                                }
                                            }
                                            dsPpm.Tables["PPMThresholds"].Rows.Add(newRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges a value into a column of the first matching row. The value is skipped when a
        /// trimmed entry already equals it. An empty cell is replaced, and any other cell gets ";"
        /// (no space) plus the value. The caller only calls this with at least one row.
        /// </summary>
        private void UpdateTableForAdditionalValues(DataRow[] dRows, string updatevalue, string columnname)
        {

            string[] existingValues = dRows[0][columnname].ToString().Split(';');
            bool valueFound = false;
            foreach (string exitvalue in existingValues)
            {
                if (exitvalue.Trim(' ') == updatevalue)
                {
                    valueFound = true;
                    break;
                }
            }

            if (!valueFound)
            {
                if (existingValues[0].Trim().Equals(string.Empty))
                {
                    dRows[0][columnname] = updatevalue;
                }
                else
                {
                    dRows[0][columnname] = dRows[0][columnname]?.ToString() + ";" + updatevalue;
                }
                // AcceptChanges commits the edit, so the row's RowState returns to Unchanged after
                // the merge.
                dRows[0].AcceptChanges();
            }
        }

        /// <summary>
        /// Adds one PPMResults row for each pair of threshold and measured wavelength at the same
        /// wavelength, across every PMMeasure in the collection.
        /// </summary>
        private void FillFtTxPpmResultsInformation(DataSet dsPpm, IMeasurement measurement, int measurementId)
        {
            PMMeasureCollection measurementCollection = measurement.MeasurementReaderObject as PMMeasureCollection;
            if (measurementCollection != null)
            {
                foreach (PMMeasure measure in measurementCollection)
                {
                    foreach (BasicPMThreshold threhsold in measure.Thresholds.Elements)
                    {
                        if (threhsold != null)
                        {
                            foreach (PMMeasureData measureData in measure.Measures)
                            {

                                double measurementwavelength = Convert.ToUnit(threhsold.Wavelength, Unit.m, Unit.nm);
                                double resultwavelength = Convert.ToUnit(measureData.Wavelength, Unit.m, Unit.nm);

                                if (measurementwavelength == resultwavelength)
                                {
                                    DataRow newRow = null;

                                    if (dsPpm.Tables.Contains("PPMResults"))
                                    {

                                        newRow = dsPpm.Tables["PPMResults"].NewRow();
                                        this.BuildFtTxPpmResultsTable(measureData, newRow, measurementId, measure, threhsold);
                                        dsPpm.Tables["PPMResults"].Rows.Add(newRow);
                                    }
                                }
                            }


                        }

                    }
                }
            }
        }

        private void BuildFtTxPpmResultsTable(PMMeasureData measure, DataRow newRow, int measurementId, PMMeasure ppMmeasure, BasicPMThreshold threshold)
        {
            PMFormatter measurementformatter = PMFormatter.CurrentFormatter;
            newRow["MeasurementID"] = measurementId;
            // Wavelength is stored with its unit, for example "1310 nm", unlike the plain numbers
            // used in the OPM tables.
            newRow["Wavelength"] = Convert.ToUnit(measure.Wavelength, Unit.m, Unit.nm) + " " + Unit.nm;
            newRow["Power"] = OpmPpmFileProcessing.GetPowerWithUnit(measure, measure.MeasurementUnit, ppMmeasure.DetectorType);
            if (threshold.MaximumPower.Applicable)
            {
                // The formatted limit is parsed as a double and shown with one decimal, so a limit
                // formatted as "-28" appears as "-28.0".
                newRow["FailMaxPower"] = System.Convert.ToDouble(measurementformatter.FormatThresholdPower(threshold.MaximumPower.Fail)).ToString("F1");
            }
            if (threshold.MinimumPower.Applicable)
            {
                newRow["FailMinPower"] = System.Convert.ToDouble(measurementformatter.FormatThresholdPower(threshold.MinimumPower.Fail)).ToString("F1");
            }
            PMThresholdsValidator pmThresholdValidator = new PMThresholdsValidator(ppMmeasure.Thresholds.Elements, measure.Wavelength, ppMmeasure.DetectorType);
            pmThresholdValidator.PMFormatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(measure.MeasurementUnit);
            // Validation uses the measurement's own unit, set on the validator's formatter just
            // above.
            Verdict status = this.GetPowerStatusforOlmopmppm(pmThresholdValidator, measure.Power.Value);
            newRow["Status"] = status;
        }
        #endregion

        /// <summary>
        /// Supplies the group names used to index MeasurementData. Some methods use the common
        /// resource manager for the same keys instead.
        /// </summary>
        private readonly System.Resources.ResourceManager resourceManager = OpmPpmFileProcessing.ResourceManager;

        /// <summary>
        /// The file whose verdict GetPpmFileStatus last computed. A different name resets the
        /// running verdict.
        /// </summary>
        private string previousFileName = string.Empty;
        /// <summary>
        /// Sorted map from test file name to its selected measurements, filled by
        /// GetMeasurementsByFileWise and read by GetPpmFileStatus.
        /// </summary>
        private SortedDictionary<string, List<IMeasurement>> selectedTestFileMeasurements = new SortedDictionary<string, List<IMeasurement>>();
        /// <summary>
        /// Running file verdict for GetPpmFileStatus. It is reset per file and per build.
        /// </summary>
        private Verdict status = Verdict.Unknown;
        private double wavelength = double.NaN;
        /// <summary>
        /// Cache of PPMThresholds rows keyed by wavelength and file name, used so limits for one
        /// file and wavelength merge into one row.
        /// </summary>
        private readonly Dictionary<OpmHashKey, DataRow> opmRows = new Dictionary<OpmHashKey, DataRow>(new OpmHashing());
        /// <summary>
        /// Cache of PPMResults rows keyed by wavelength and measurement id, used so a second
        /// threshold updates the row made by the first.
        /// </summary>
        private readonly Dictionary<PpmHashKey, DataRow> ppmRows = new Dictionary<PpmHashKey, DataRow>(new PpmHashing());

        /// <summary>
        /// Captured once, when the type is initialised, from the service repository.
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaServices = ServiceRepository.FastReporterHaService;

        /// <summary>
        /// Accumulated test date of the existing general row being merged, reset when a file gets
        /// its first row.
        /// </summary>
        private string finalTestDate = string.Empty;
         

    }

    #region Class
    /// <summary>
    /// Immutable key pairing a wavelength with a file name, for the threshold-row cache. Equality
    /// and hashing come from OpmHashing.
    /// </summary>
    internal class OpmHashKey
    {
        private double wavelength;
        private string fileName;

        public double Wavelength 
        { 
            get 
            { 
                return this.wavelength; 
            } 
        }
        public string FileName 
        { 
            get 
            { 
                return this.fileName; 
            } 
        }

        public OpmHashKey(double wavelength, string fileName)
        {
            this.wavelength = wavelength;
            this.fileName = fileName;
        }
    }

    /// <summary>
    /// Equality for OpmHashKey: exact wavelength equality and ordinal equality of the file names.
    /// </summary>
    internal class OpmHashing : IEqualityComparer<OpmHashKey>
    {
        public bool Equals(OpmHashKey x, OpmHashKey y)
        {
            return x.Wavelength == y.Wavelength && x.FileName.ToString() == y.FileName.ToString() ? true : false;
        }

        public int GetHashCode(OpmHashKey obj)
        {
            // The hash truncates the wavelength to an integer and folds in its upper 32 bits, so
            // 1310.0 and 1310.7 both hash to 1310. The file name does not take part, so keys at
            // one wavelength share a bucket and Equals tells them apart.
            int result = (int)(((ulong)obj.Wavelength >> 32) | ((ulong)obj.Wavelength));
            return result;
        }
    }

    /// <summary>
    /// Immutable key pairing a wavelength with a measurement id, for the result-row cache. Equality
    /// and hashing come from PpmHashing.
    /// </summary>
    internal class PpmHashKey
    {
        private double wavelength;
        private int measurementID;

        public double Wavelength { get { return this.wavelength; } }
        public int MeasurementID { get { return this.measurementID; } }

        public PpmHashKey(double wavelength, int measurementID)
        {
            this.wavelength = wavelength;
            this.measurementID = measurementID;
        }
    }

    /// <summary>
    /// Equality for PpmHashKey: exact wavelength equality and equal measurement ids.
    /// </summary>
    internal class PpmHashing : IEqualityComparer<PpmHashKey>
    {
        public bool Equals(PpmHashKey x, PpmHashKey y)
        {
            return x.Wavelength == y.Wavelength && x.MeasurementID == y.MeasurementID ? true : false;
        }

        public int GetHashCode(PpmHashKey obj)
        {
            // The hash ORs the truncated wavelength with the id. Example: 1310 already has bit 2
            // set, so ids 0 and 2 both hash to 1310, while id 1 gives 1311; Equals resolves such
            // collisions.
            int result = (int)(((ulong)obj.Wavelength >> 32) | ((ulong)obj.MeasurementID));
            return result;
        }
    }
    #endregion
}
