/*
 * Builds the rows of an iOLM threshold table for an Excel report, one row per wavelength, from the
 * selected OLM and bidirectional OLM measurements. FillThresholds is the entry point: it matches
 * each measurement to its rows in the MatchedFilesDetails table, collects their wavelengths, and
 * then calls either the combined threshold filler or the separate wavelength-dependent and
 * wavelength-independent fillers. Each filler ends with FillStandardThresholds, which adds the
 * values of any visible standards named by the measurement's thresholds. In SNR display mode each
 * measurement gets its own rows keyed by UniqueID; otherwise rows are shared by wavelength and
 * their content is updated.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.ReportConfiguration;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Value;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WF = Ralsanex.FastReporter.iOLM.Properties.Resources;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Entity;
using Ralsanex.FastReporter.OLMPlug.Classes.Export;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
    public partial class ExcelReports
    {
        #region Private Methods

        /// <summary>
        /// Counts the visible link elements of the given type in a measurement, looking inside
        /// grouped elements. For example, a visible parent with three sub elements, two of them
        /// visible and of the type, adds 2, while a visible element with no sub elements adds 1
        /// only if its own type matches.
        /// </summary>
        private int GetElementCountByType(IMeasurement measurement, LinkElementType elementType)
        {
            int count = 0;
            // The reader object is cast with `as`, so a measurement whose reader is not this
            // Measure type passes null to GetLinkElementCollection. Hidden top-level elements are
            // filtered out before counting.
            var linkElements = OlmBaseFileProcessing.GetLinkElementCollection(measurement.MeasurementReaderObject as Ralsanex.Kernos.Optical.Measure).Where(element => !element.Hidden);
            foreach (var element in linkElements)
            {
                // A parent that has sub elements is counted only through those sub elements, so
                // its own type is never compared.
                if (element.SubLinkElements.Count != 0)
                {
                    count += element.SubLinkElements.Count(subelement => !subelement.Hidden && subelement.Type == elementType);
                }
                else
                {
                    if (element.Type == elementType)
                        count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Entry point that fills the threshold table `dt` for every selected measurement. The work
        /// is done only when the table is named "iOLMThresholds" and the measurement has at least
        /// one row in MatchedFilesDetails.
        /// </summary>
        private void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Any exception thrown for one measurement leaves the loop, so later measurements add
            // no rows, and the caller gets no error.
            try
            {
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    string uniqueId = GetUniqueId(measurement);
                    // The unique id is passed through Utilities.ReplaceEscapeChars before it is
                    // placed inside the quoted DataTable filter expression.
                    DataRow[] drs = reportDataSet.Tables["MatchedFilesDetails"].Select($"UniqueID='{Utilities.ReplaceEscapeChars(uniqueId)}'");
                    if (drs.Length != 0)
                    {
                        List<string> wavelengths = new List<string>();
                        if (dt.TableName == "iOLMThresholds")
                        {
                            // Only plain OLM and bidirectional OLM measurements are handled here;
                            // any other measurement type leaves olmMeasure null and adds nothing.
                            OlmMeasurement olmMeasure = null;
                            // OLM8/iOLM
                            if (measurement is OlmMeasurment)
                            {
                                olmMeasure = (OlmMeasurement)measurement.MeasurementReaderObject;
                            }
                            else if (measurement is OlmBdrMeasurement) //Bidirectional
                            {
                                // For a bidirectional measurement, the A-to-B direction supplies
                                // the trace type, parameters and wavelengths.
                                olmMeasure = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB;
                            }
                            if (olmMeasure != null)
                            {
                                // One wavelength string is added for each matched row, so two
                                // matched rows give two entries, even if they repeat the same
                                // value.
                                foreach (DataRow row in drs)
                                {
                                    // For an OLM15 trace, every entry uses the first OTDR
                                    // parameter's wavelength, formatted by the current formatter,
                                    // instead of the row's Wavelength column.
                                    if (olmMeasure.OtdrTraceType == OtdrTraceType.OLM15)
                                    {
                                        wavelengths.Add(OtdrFormatter.CurrentFormatter.FormatWavelength(olmMeasure.OtdrParameters[0].Wavelength));
                                    }
                                    else
                                    {
                                        wavelengths.Add(Convert.ToString(row["Wavelength"]));
                                    }
                                }
                                // Latest model where WavelengthIndependent and WavelengthDependent thresholds are combined
                                if (Ralsanex.Olm.TestConfigurationConverter.AreWavelengthsZeroPresent(olmMeasure))
                                {
                                    // The combined filler writes both kinds of threshold for each
                                    // wavelength into the same row.
                                    FillOlMmeasurementThresholds(fieldMapping, dt, wavelengths, measurement, uniqueId);
                                }
                                else/*Earlier model where we have WavelengthIndependent and WavelengthDependent thresholds separately */
                                {
                                    // Dependent thresholds are filled before independent ones.
                                    // Each of the two calls ends with FillStandardThresholds, so
                                    // for these measurements the standards pass runs twice, and
                                    // the second pass finds the rows that the first one wrote.
                                    FillWavelengthDependentThresholds(fieldMapping, dt, wavelengths, measurement, uniqueId);
                                    FillWavelengthIndependentThresholds(fieldMapping, dt, wavelengths, measurement, uniqueId);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region Threshold Related
        /// <summary>
        /// Fills wavelength-dependent and wavelength-independent threshold columns together for
        /// each analyzed wavelength, then adds standard thresholds. The measurement's own
        /// thresholds and link elements are used. For a bidirectional measurement, the A-to-B
        /// direction supplies the wavelengths and the non-bidirectional values.
        /// </summary>
        private void FillOlMmeasurementThresholds(Dictionary<string, string> fieldMapping, DataTable dt,
            List<string> wavelengths, IMeasurement measurement,String uniqueId)
        {
            bool isTwoByNSplitter = false;
            Thresholds thresholds = null;
            Thresholds lstThresholds = null;
            LinkElementCollection linkElements = null;
            OlmMeasurement olmMeasure = null;
            // Stays null for single-direction measurements, so in that case no non-bidirectional
            // threshold is passed on.
            List<BasicThreshold> nonBydirectionalThreshold=null;

            // OLM8/iOLM
            if (measurement is OlmMeasurment)
            {
                olmMeasure = (OlmMeasurement)measurement.MeasurementReaderObject;
                lstThresholds = olmMeasure.Thresholds;
                thresholds = lstThresholds;
                linkElements = olmMeasure.LinkElements;
                // The 2xN splitter flag is read only in the single-direction branch, so
                // bidirectional measurements never get splitter columns.
                isTwoByNSplitter = olmMeasure.IsTwoByNSplitter;
            }
            else if (measurement is OlmBdrMeasurement) //Bidirectional
            {
                OlmBidirectionalMeasurement olmbdr = (OlmBidirectionalMeasurement)measurement.MeasurementReaderObject;
                lstThresholds = olmbdr.Thresholds;
                thresholds = olmbdr.Thresholds;
                linkElements = olmbdr.LinkElements;
                olmMeasure = olmbdr.MeasurementAB;
            }

            // These thresholds are filtered by the measurement's fiber types. Here they serve only
            // to pick the wavelength-independent threshold for each wavelength.
            List<BasicThreshold> lstBasicThresholds = OlmBaseFileProcessing.GetThresholds(measurement, OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement));
            double[] AnalyzedWavelength = olmMeasure.WavelengthsUsed;
            foreach (double item in AnalyzedWavelength)
            {
                // The analyzed wavelength is rounded to nine decimal places before the equality
                // test, so binary noise beyond that does not block a match. A threshold whose
                // wavelength is Any also matches. Only the first match is kept, and it is null if
                // nothing matches.
                BasicThreshold basicThresholdTemp = lstBasicThresholds.FirstOrDefault(c => (c.Wavelength == Math.Round(item, 9) || c.Wavelength == (Ralsanex.Otdr.Value.Wavelength)Ralsanex.Otdr.Value.Wavelength.Any));
                // The thresholds for this wavelength come from the measurement's combined
                // threshold set, using the fiber types of the measurement.
                List<BasicThreshold> lstDuplicateThresholds = OlmBaseFileProcessing.FetchThresholds(olmMeasure, thresholds.Otdr,
                    OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement), Convert.ToDouble(item));
                if (measurement is OlmBdrMeasurement)
                {
                    // For bidirectional measurements, a second list is fetched from the A-to-B
                    // direction's own OTDR thresholds, with the fiber types asked for in
                    // bidirectional form.
                    nonBydirectionalThreshold = OlmBaseFileProcessing.FetchThresholds(olmMeasure, olmMeasure.Thresholds.Otdr,
                        OtdrOlmBaseMeasurement.GetFiberTypes(measurement, true), Convert.ToDouble(item));
                }
                foreach (BasicThreshold basicThreshold in lstDuplicateThresholds)
                {
                    // The Wavelength field of the summary's Test Parameters group is split on ';'.
                    // The body below runs once per resulting entry, and the same row lookup
                    // repeats for each one.
                    string[] testparameters = measurement.MeasurementData[Resources.Summary].GroupsList["Test Parameters"].Fields["Wavelength"].Value.ToString().Split(';');
                    if (testparameters is null || !testparameters.Any())
                    {
                        continue;
                    }

                    foreach (var wavelengthText in testparameters)
                    {
                        // Only thresholds whose formatted wavelength appears in the list built by
                        // FillThresholds write anything.
                        if (basicThreshold != null && wavelengths.Contains(OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength)))
                        {
                            DataRow[] emptyRows = null;
                            // In SNR mode, a row is looked up by both UniqueID and wavelength, so
                            // each measurement keeps its own rows. Otherwise the lookup uses
                            // wavelength alone, so all measurements share one row per wavelength.
                            if (BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR)
                                emptyRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength) + "'");
                            else
                                emptyRows = dt.Select("Wavelength= '" + OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength) + "'");

                            DataRow dr;
                            // An existing row is reused, taking the first one if several match.
                            // Otherwise a new row is added to the table at once, so later lookups
                            // in this pass can find it.
                            if (emptyRows.Length != 0)
                            {
                                dr = emptyRows[0];
                            }
                            else
                            {
                                dr = dt.NewRow();
                                dt.Rows.Add(dr);
                            }

                            // True in every mode except SNR. It is passed to every writer so that
                            // shared rows are updated instead of being treated as new.
                            bool isUpdateRow = BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR ? false : true;

                            /// Update non-bidirectional thresholds.
                            BasicThreshold nonBidirectionalThreshold = null;
                            if (nonBydirectionalThreshold != null)
                            {
                                // The matching non-bidirectional threshold is the first one in the
                                // A-to-B list with exactly the same wavelength, and it is null if
                                // there is none.
                                nonBidirectionalThreshold = nonBydirectionalThreshold.Find(t => t.Wavelength == basicThreshold.Wavelength);
                            }

                            AddWavelengthDependentDataInThresholdsTable(fieldMapping, dr, basicThreshold,
                                 nonBidirectionalThreshold, isUpdateRow, thresholds.Otdr.DynamicBudgetLossStatus);

                            // The independent columns use basicThresholdTemp, the threshold
                            // matched to the analyzed wavelength, rather than the per-wavelength
                            // threshold in the loop.
                            AddWavelengthInDependentDataInThresholdsTable(fieldMapping, dr, uniqueId, thresholds,
                                     basicThresholdTemp, linkElements, measurement.Direction, isUpdateRow);

                            if (isTwoByNSplitter)
                            {
                                Fill2ByNSplitterData(fieldMapping, dr, basicThreshold, isUpdateRow);
                            }

                            // Only SNR rows get a MatchId and UniqueID. Writing the UniqueID is
                            // what lets the SNR lookup above find this row again for the same
                            // measurement.
                            if (!isUpdateRow)
                            {
                                FillMatchId(dt, measurement, dr);
                                dr["UniqueID"] = uniqueId;
                            }
                        }
                    }
                }

            }

            // Standards are processed once per measurement, after all wavelengths are done.
            FillStandardThresholds(thresholds, measurement, olmMeasure, fieldMapping, dt, uniqueId);
        }

        /// <summary>
        /// Earlier-model path that fills only the wavelength-dependent columns for each analyzed
        /// wavelength, plus the maximum dynamic loss. It then adds standard thresholds, using the
        /// same row lookup and update rules as the combined filler.
        /// </summary>
        private void FillWavelengthDependentThresholds(Dictionary<string, string> fieldMapping, DataTable dt,
            List<string> wavelengths, IMeasurement measurement,String uniqueId)
        {
            Thresholds thresholds = null;
            Thresholds lstThresholds = null;
            OlmMeasurement olmMeasure = null;
            List<BasicThreshold> nonBydirectionalThreshold = null;

            // OLM8/iOLM
            if (measurement is OlmMeasurment)
            {
                olmMeasure = (OlmMeasurement)measurement.MeasurementReaderObject;
                lstThresholds = olmMeasure.Thresholds;
                thresholds = lstThresholds;
            }
            else if (measurement is OlmBdrMeasurement) //Bidirectional
            {
                OlmBidirectionalMeasurement olmbdr = (OlmBidirectionalMeasurement)measurement.MeasurementReaderObject;
                lstThresholds = olmbdr.Thresholds;
                thresholds = olmbdr.Thresholds;
                olmMeasure = olmbdr.MeasurementAB;
            }

            List<BasicThreshold> lstBasicThresholds = OlmBaseFileProcessing.GetThresholds(measurement,
                OtdrOlmBaseMeasurement.GetFiberTypes(measurement,measurement is OlmBdrMeasurement));

            double[] AnalyzedWavelength = olmMeasure.WavelengthsUsed;

            for (int i = 0; i < AnalyzedWavelength.Length; i++)
            {
                double item = AnalyzedWavelength[i];
                // Thresholds for this wavelength are fetched from the measurement's threshold set,
                // with the fiber types of the measurement.
                List<BasicThreshold> lstDuplicateThresholds = OlmBaseFileProcessing.FetchThresholds(olmMeasure,
                    lstThresholds.Otdr, OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement),
                    Convert.ToDouble(item));
                if (measurement is OlmBdrMeasurement)
                {
                    // For bidirectional measurements, a second list is fetched from the A-to-B
                    // direction's own OTDR thresholds. It supplies the non-bidirectional values
                    // for this wavelength.
                    nonBydirectionalThreshold = OlmBaseFileProcessing.FetchThresholds(olmMeasure, olmMeasure.Thresholds.Otdr,
                        OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement),
                        Convert.ToDouble(item));
                }
                foreach (BasicThreshold basicThreshold in lstDuplicateThresholds)
                {
                    // The Wavelength field is used if it holds a value. Otherwise the
                    // WavelengthAndFiberCode field is used. If the summary, group, field or value
                    // is missing, the result is null and this threshold is skipped.
                    string[] testparameters = (measurement.MeasurementData[Resources.Summary]?.GroupsList["Test Parameters"]?.Fields["Wavelength"]?.Value 
                        ?? measurement.MeasurementData[Resources.Summary]?.GroupsList["Test Parameters"]?.Fields["WavelengthAndFiberCode"]?.Value)?.ToString()?.Split(';');

                    if (testparameters is null || !testparameters.Any())
                    {
                        continue;
                    }
                    foreach (var wavelengthtext in testparameters)
                    {
                        if (basicThreshold != null && wavelengths.Contains(OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength)))
                        {
                            DataRow[] emptyRows = null;
                            if (BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR)
                                emptyRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength) + "'");
                            else
                                emptyRows = dt.Select("Wavelength= '" + OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength) + "'");

                            DataRow dr;
                            if (emptyRows.Length != 0)
                            {
                                dr = emptyRows[0];
                            }
                            else
                            {
                                dr = dt.NewRow();
                                dt.Rows.Add(dr);
                            }

                            bool isUpdateRow = BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR ? false : true;

                            /// Update non-bidirectional thresholds.
                            BasicThreshold nonBidirectionalThreshold = null;
                            if (nonBydirectionalThreshold != null)
                            {
                                nonBidirectionalThreshold = nonBydirectionalThreshold.Find(t => t.Wavelength == basicThreshold.Wavelength);
                            }

                            AddWavelengthDependentDataInThresholdsTable(fieldMapping, dr, basicThreshold,
                                 nonBidirectionalThreshold, isUpdateRow, thresholds.Otdr.DynamicBudgetLossStatus);

                            // The maximum dynamic loss is written for the threshold's wavelength,
                            // in the same row as the dependent data.
                            AddMaxDynamicLossField(fieldMapping, dr, uniqueId, null, basicThreshold.Wavelength, isUpdateRow, measurement);

                            if (!isUpdateRow)
                            {
                                /// Add the matchId
                                FillMatchId(dt, measurement, dr);
                                /// Update the UniqueId
                                dr["UniqueID"] = uniqueId;
                            }
                        }
                    }
                }

            }

            // Standard thresholds are added after all wavelengths, as in the combined filler.
            FillStandardThresholds(thresholds, measurement, olmMeasure, fieldMapping, dt, uniqueId);
        }

        /// <summary>
        /// Earlier-model path that writes the wavelength-independent thresholds, and the 2xN
        /// splitter data where it applies, into one row per analyzed wavelength, then adds standard
        /// thresholds.
        /// </summary>
        private void FillWavelengthIndependentThresholds(Dictionary<string, string> fieldMapping, DataTable dt, List<string> wavelengths,
            IMeasurement measurement, string uniqueId)
        {
            bool isTwoByNSplitter = false;
            Thresholds thresholds = null;
            Thresholds lstThresholds = null;
            LinkElementCollection linkElements = null;
            OlmMeasurement olmMeasure = null;

            // OLM8/iOLM
            if (measurement is OlmMeasurment)
            {
                olmMeasure = (OlmMeasurement)measurement.MeasurementReaderObject;
                lstThresholds = olmMeasure.Thresholds;
                thresholds = lstThresholds;
                linkElements = olmMeasure.LinkElements;
                isTwoByNSplitter = olmMeasure.IsTwoByNSplitter;
            }
            else if (measurement is OlmBdrMeasurement) //Bidirectional
            {
                OlmBidirectionalMeasurement olmbdr = (OlmBidirectionalMeasurement)measurement.MeasurementReaderObject;
                lstThresholds = olmbdr.Thresholds;
                thresholds = olmbdr.Thresholds;
                linkElements = olmbdr.LinkElements;
                olmMeasure = olmbdr.MeasurementAB;
            }

            BasicThreshold basicThreshold = null;
            List<BasicThreshold> lstBasicThresholds = OlmBaseFileProcessing.GetThresholds(measurement, OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement));
            /// If there are no wavelength specific thresholds fetch all non-wavelength thresholds.
            foreach (double item in olmMeasure.WavelengthsUsed)
            {
                // The first threshold from the fiber-type list is used for every wavelength, so
                // each row gets the same independent values. The list itself is not filtered by
                // wavelength.
                if (lstBasicThresholds.Any())
                {
                    basicThreshold = lstBasicThresholds.First();
                }
                // With an empty list, basicThreshold stays null and no row is written for any
                // wavelength.
                if (basicThreshold != null)
                {
                    string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(item);
                    // For an OLM15 trace, the row key uses the first OTDR parameter's wavelength
                    // instead of the analyzed one, so every iteration targets the same row.
                    if (olmMeasure.OtdrTraceType == OtdrTraceType.OLM15)
                    {
                        wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(olmMeasure.OtdrParameters[0].Wavelength);
                    }
                    DataRow[] emptyRows = null;
                    // Rows are looked up the same way as in the other fillers: by UniqueID and
                    // wavelength in SNR mode, and by wavelength alone otherwise.
                    if (BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR)
                        emptyRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavelength + "'");
                    else
                        emptyRows = dt.Select("Wavelength= '" + wavelength + "'");

                    DataRow dr;
                    if (emptyRows.Length != 0)
                    {
                        dr = emptyRows[0];
                    }
                    else
                    {
                        dr = dt.NewRow();
                        dt.Rows.Add(dr);
                    }

                    bool isUpdateRow = BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR ? false : true;

                    // The link elements and the measurement direction are passed along with the
                    // threshold for the independent columns.
                    AddWavelengthInDependentDataInThresholdsTable(fieldMapping, dr, uniqueId, thresholds,
                        basicThreshold, linkElements, measurement.Direction, isUpdateRow);

                    if (isTwoByNSplitter)
                    {
                        Fill2ByNSplitterData(fieldMapping, dr, basicThreshold, isUpdateRow);
                    }

                    if (!isUpdateRow)
                    {
                        /// Add the matchId
                        FillMatchId(dt, measurement, dr);
                        /// Update the UniqueId
                        dr["UniqueID"] = uniqueId;
                    }
                }
            }

            FillStandardThresholds(thresholds, measurement, olmMeasure, fieldMapping, dt, uniqueId);
        }

        /// <summary>
        /// Walks the threshold set's standard names and adds the values of each standard found in
        /// the repository that is not hidden. A measurement whose configuration needs an update
        /// uses the combined writer; otherwise the dependent and independent standard writers are
        /// used. All three write only into the "iOLMThresholds" table.
        /// </summary>
        private void FillStandardThresholds(Thresholds otdrThresholds, IMeasurement measurement, OlmMeasurement olmMeasure,
            Dictionary<string, string> fieldMapping, DataTable dt, string uniqueId)
        {
            foreach (string item in otdrThresholds.Names)
            {
                // Names with no matching standard, and hidden standards, are skipped.
                Standard standard = StandardsRepository.Instance.FindStandardByKey(item);
                if (standard != null && standard.Hidden == false)
                {
                    ThresholdValueCollection standardValues = standard.Values;

                    // The olmMeasure argument is replaced by the measurement's own OLM data,
                    // taking the A-to-B direction for bidirectional measurements, and it is left
                    // unchanged for other types.
                    if (measurement is OlmMeasurment)
                    {
                        olmMeasure = (OlmMeasurement)measurement.MeasurementReaderObject;
                    }
                    else if (measurement is OlmBdrMeasurement) //Bidirectional
                    {
                        olmMeasure = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB;
                    }
                    if (olmMeasure != null)
                    {
                        // UpdateRequired chooses between the combined writer and the two separate
                        // writers, which run in order: dependent, then independent.
                        if (TestConfigurationConverter.UpdateRequired(olmMeasure))
                        {
                            if (dt.TableName == "iOLMThresholds")
                                AddStandardsThresholds(measurement, olmMeasure, fieldMapping, dt, uniqueId, item, standard, standardValues);
                        }
                        else
                        {
                            /// Wavelength Dependent Standards.
                            /// 
                            if (dt.TableName == "iOLMThresholds")
                                AddWavelengthDependentStandardsThresholds(measurement, olmMeasure, fieldMapping, dt, uniqueId, item, standard, standardValues);

                            /// Wavelength In-dependent Standards.
                            /// 
                            if (dt.TableName == "iOLMThresholds")
                                AddWavelengthIndependentStandardsThresholds(measurement, olmMeasure, fieldMapping, dt, uniqueId, item, standard, standardValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each analyzed wavelength, finds or creates the row, picks the standard's values that
        /// fit the measurement's fiber type, and writes the values for that exact wavelength and
        /// those marked Any. It then stamps SNR rows and sets the standard name column.
        /// </summary>
        private void AddStandardsThresholds(IMeasurement measurement, OlmMeasurement olmMeasure, Dictionary<string, string> fieldMapping, DataTable dt, string uniqueId, string item, Standard standard, ThresholdValueCollection standardValues)
        {
            double[] AnalyzedWavelength = olmMeasure.WavelengthsUsed;
            for (int i = 0; i < AnalyzedWavelength.Length; i++)
            {
                double wl = AnalyzedWavelength[i];
                DataRow[] emptyRows = null;
                // When the table has a ThresholdsStandardName column, the lookup also matches the
                // standard name, so each standard gets its own row per wavelength. Without that
                // column, every standard shares the wavelength row.
                if (BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR)
                {
                    if (dt.Columns.Contains("ThresholdsStandardName"))
                        emptyRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + OtdrFormatter.CurrentFormatter.FormatWavelength(wl) + "' and ThresholdsStandardName ='" + Utilities.ReplaceEscapeChars(standard.Name) + "'");
                    else
                        emptyRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + OtdrFormatter.CurrentFormatter.FormatWavelength(wl) + "' ");
                }
                else
                {
                    if (dt.Columns.Contains("ThresholdsStandardName"))
                        emptyRows = dt.Select("Wavelength= '" + OtdrFormatter.CurrentFormatter.FormatWavelength(wl) + "' and ThresholdsStandardName ='" + Utilities.ReplaceEscapeChars(standard.Name) + "'");
                    else
                        emptyRows = dt.Select("Wavelength= '" + OtdrFormatter.CurrentFormatter.FormatWavelength(wl) + "' ");
                }


                DataRow dr;
                if (emptyRows.Length != 0)
                {
                    dr = emptyRows[0];
                }
                else
                {
                    dr = dt.NewRow();
                    dt.Rows.Add(dr);
                }



                FiberTypes fiberType = olmMeasure.FiberTypes;
                if (fiberType == FiberTypes.None)
                {
                    // A fiber type of None is resolved through GetFiberTypeForNone. The flag
                    // passed is true only when the measurement type equals the iOLM configuration
                    // type resource.
                    fiberType = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmMeasure,measurement.MeasurementType== Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config ? true : false);
                }

                // A value fits when its fiber-type flags include every bit of the measurement's
                // fiber type. For example, a value marked for two fiber types fits a measurement
                // of either one. Wavelengths are compared as text: the nominal value's ToString
                // against the formatted wavelength.
                List<ThresholdValue> lstStandardValues = standardValues.Where(r =>
                (((r.FiberTypes & fiberType) == fiberType) && r.Wavelength.NominalValue.ToString() == OtdrFormatter.CurrentFormatter.FormatWavelength(wl))).ToList();
                // Values whose wavelength is Any fit every wavelength, and they also need the same
                // fiber-type test.
                List<ThresholdValue> lstStandardValues1 = standardValues.Where(r =>
                (((r.FiberTypes & fiberType) == fiberType) && r.Wavelength.IsAny)).ToList();
                bool isUpdateRow = BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR ? false : true;

                // Each writer runs only when it has at least one value, so a wavelength with no
                // fitting value still keeps its row but gets no standard data.
                if (lstStandardValues.Count > 0)
                {
                    AddStandardWavelengthDependentDataInThresholdsTable(fieldMapping, dr, uniqueId, lstStandardValues,
                      wl, isUpdateRow);
                }

                if (lstStandardValues1.Count > 0)
                {
                    AddStandardWavelengthInDependentDataInThresholdsTable(fieldMapping, dr, uniqueId, lstStandardValues1,
                    wl, isUpdateRow);
                }

                if (!isUpdateRow)
                {
                    /// Add the matchId
                    FillMatchId(dt, measurement, dr);
                    /// Update the UniqueId
                    dr["UniqueID"] = uniqueId;
                }
                if (fieldMapping.Keys.Contains("ThresholdsStandardName"))
                {
                    // An empty standard key or "CUSTOM" is shown as the custom pass/fail label
                    // from the resources; any other key shows the standard's name.
                    AssignOrUpdateDataRowContent(dr, "ThresholdsStandardName", item == string.Empty || item == "CUSTOM" ? Resources.CustomPassFailThresholds : standard.Name, isUpdateRow);
                }
            }
        }
        /// <summary>
        /// Writes the MaxDynamicLoss column, and it does so only when the field mapping asks for
        /// it. The value comes from the measurement's reader for the given wavelength.
        /// </summary>
        private void AddMaxDynamicLossField(Dictionary<string, string> fieldMapping, DataRow dr, string uniqueId, IEnumerable<ThresholdValue> applicableThresholds,
  double wavelength, bool isUpdateRow, IMeasurement measurement)
        {
            foreach (KeyValuePair<string, string> item in fieldMapping)
            {
                if (item.Key == "MaxDynamicLoss")
                {
                    /// Get the Maximum Dynamic Loss.
                    double maxDynamicLoss = OlmBaseFileProcessing.GetMaxDynamicLoss(measurement.MeasurementReaderObject as Ralsanex.Umm.IMeasure, wavelength);

                    // A NaN loss is shown as "---".
                    if (!double.IsNaN(maxDynamicLoss))
                    {
                        var significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
                        // The value is rounded to the number of digits used for loss in the
                        // current formatter. For example, 2 digits turns 12.3456 into "12.35".
                        AssignOrUpdateDataRowContent(dr, item.Key, maxDynamicLoss.ToString("F" + significantDigits), isUpdateRow);
                    }
                    else
                    {
                        AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
                    }

                }
            }
        }
        #endregion

        #endregion
    }
}
