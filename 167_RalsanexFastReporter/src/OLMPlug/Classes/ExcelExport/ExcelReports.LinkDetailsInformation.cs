/*
 * Fills a report DataTable with link-level results from OLM measurements, one row per unique id
 * and wavelength. Most methods format the link wavelength, switch to three-decimal nanometre text
 * when the relevant trace is of EVENT type, and skip the result if that text is not in the
 * requested wavelength list. They then find or create the row and write only the columns whose
 * keys appear in the field mapping. The AB, BA, length and bidirectional fillers can land on the
 * same row, each writing its own columns, so a row is built up across several calls. The Update
 * methods instead find an existing row by match id and wavelength and only overwrite it, never
 * adding one.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using System;
using System.Collections.Generic;
using System.Data;
using BidirectionalLinkLossAccuracy = Ralsanex.Otdr.Value.ValueAccuracy;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
    public partial class ExcelReports
    {
        #region Excel Report creators
        #region LinkDetails

        /// <summary>
        /// Writes the A-to-B loss and ORL values and their verdicts from one LinkResult into the
        /// row for this unique id and wavelength, creating the row if needed. The loss text is
        /// flagged Questionable when the result reports an underestimated loss.
        /// </summary>
        private void FillLinkDetailsInformationAb(Dictionary<string, string> fieldMapping, DataTable dt, ContractLayer.IMeasurement measuremetnAb, List<string> wavelengths, LinkResult linkResult, string uniqueId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            // Multimode test: for a single OlmMeasurement its own trace type decides, while for a
            // bidirectional one both the AB and BA traces must be EVENT. Because && binds tighter
            // than ?:, the second trace check belongs only to the bidirectional branch.
            if ((measuremetnAb.MeasurementReaderObject is OlmMeasurement ?
                                         (measuremetnAb.MeasurementReaderObject as OlmMeasurement).OtdrTraceType == OtdrTraceType.EVENT :
                                         (measuremetnAb.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.EVENT
                                        && (measuremetnAb.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.EVENT))
            {
                // Multiplying by 10^9 turns a value of 8.5e-7 into 850, written as "850.000" with
                // the current culture's decimal separator.
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            // Results whose wavelength text is not in the requested list are dropped without
            // touching the table. The comparison is exact text, so the list must use the same
            // format, for example "850.000" for a multimode trace.
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                // The lookup key is unique id plus wavelength text, so AB, BA and length fillers
                // for the same link and wavelength all end up on one row. The id goes through
                // Utilities.ReplaceEscapeChars before it is embedded in the quoted filter, while
                // the wavelength text is inserted as is.
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    // Only the first match is used; any further rows with the same key are left
                    // untouched.
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    // The new row is attached to the table at once, so later Select calls can find
                    // it once its UniqueID is set below.
                    dt.Rows.Add(result);
                }

                // Only the mapping's keys are read, never its values. A key with no matching
                // branch writes nothing. Each key that is written must name an existing column, or
                // the DataRow indexer throws.
                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "Wavelength") result[kp.Key] = wavl;

                    else if (kp.Key == "LinkLossAtoB") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, ((linkResult.UnderEstimatedLoss) ? EventStatus.Questionable : EventStatus.None));
                    else if (kp.Key == "LinkLossAtoBPassFailStatus") result[kp.Key] = GetLossStatus(linkResult, measuremetnAb, kp.Key);
                    else if (kp.Key == "LinkORLAtoB") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
                    else if (kp.Key == "LinkORLAtoBPassFailStatus") result[kp.Key] = GetOrlStatus(linkResult, measuremetnAb, kp.Key);
                }

                // UniqueID is written last. Later lookups by unique id and wavelength depend on
                // this column; without it every call would add a fresh row.
                FillMatchId(dt, measuremetnAb, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Rewrites the A-to-B loss and ORL columns of a row already tagged with this match id and
        /// wavelength. Unlike the Fill methods, it does not check the wavelength list and does
        /// nothing when no row matches.
        /// </summary>
        private void UpdateLinkDetailsInformationAb(Dictionary<string, string> fieldMapping, DataTable dt, ContractLayer.IMeasurement measuremetnAb, List<string> wavelengths, LinkResult linkResult, string uniqueId, int matchId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            if ((measuremetnAb.MeasurementReaderObject is OlmMeasurement ?
                                        (measuremetnAb.MeasurementReaderObject as OlmMeasurement).OtdrTraceType == OtdrTraceType.EVENT :
                                        (measuremetnAb.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.EVENT
                                       && (measuremetnAb.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.EVENT))
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            // The match id is quoted, but the wavelength is inserted without quotes. The Fill
            // methods quote it, so here the filter compares Wavelength against a bare literal such
            // as 1310.000.
            DataRow[] existingRows = dt.Select("MatchID='" + matchId + "' and Wavelength=" + wavl);
            //Looking if a row for this operator already exists
            if (existingRows.Length > 0)
            {
                // Only this first row is rewritten. MatchID and UniqueID are not touched, because
                // the row already carries them.
                var result = existingRows[0];

                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "Wavelength") result[kp.Key] = wavl;


                    else if (kp.Key == "LinkLossAtoB") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, ((linkResult.UnderEstimatedLoss) ? EventStatus.Questionable : EventStatus.None));
                    else if (kp.Key == "LinkLossAtoBPassFailStatus") result[kp.Key] = GetLossStatus(linkResult, measuremetnAb, kp.Key);
                    else if (kp.Key == "LinkORLAtoB") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
                    else if (kp.Key == "LinkORLAtoBPassFailStatus") result[kp.Key] = GetOrlStatus(linkResult, measuremetnAb, kp.Key);
                }
            }
        }

        /// <summary>
        /// The length, length verdict and acquisition status always come from the AB trace, even
        /// for the BtoA columns. For multimode, where both traces are EVENT, the wavelength is
        /// converted to nanometre text.
        /// </summary>
        private void FillLinkAbAndBa(ContractLayer.IMeasurement measuremetnAb, OlmBidirectionalMeasurement olmMeasureab, Dictionary<string, string> fieldMapping, List<string> wavelengths, LinkResult linkResult, DataTable dt, string uniqueId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
            // A single EVENT trace is not enough here; with only one of the two it keeps the
            // formatter's text.
            if (olmMeasureab.MeasurementAB.OtdrTraceType == OtdrTraceType.EVENT
                && olmMeasureab.MeasurementBA.OtdrTraceType == OtdrTraceType.EVENT)
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                // Both A-to-B and B-to-A keys are handled in the same branches, so whichever
                // layout the mapping uses gets filled.
                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {

                    if (kp.Key == "LinkLengthAtoB" || kp.Key == "LinkLengthBtoA")
                    {
                        // Only the text before the first space is stored. If the formatter
                        // returned "1.234 km", the cell would hold "1.234".
                        var lengthSplitted = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasureab.MeasurementAB.LinkLength).Split(' ');
                        result[kp.Key] = lengthSplitted[0];
                    }
                    else if (kp.Key == "LinkLengthAtoBPassFailStatus" || kp.Key == "LinkLengthBtoAPassFailStatus")
                    {
                        // The bidirectional length check runs once per mapped key, so both status
                        // columns receive the same verdict.
                        Verdict _verdict = GetLinkLengthStatusBdr(measuremetnAb, olmMeasureab);
                        result[kp.Key] = _verdict;
                    }
                    else if (kp.Key == "AcquisitionStatus") result[kp.Key] = GetAquisitionStatus(olmMeasureab.MeasurementAB.CompletionStatus);
                }
                // As in the other fillers, the match id is set before UniqueID is stamped.
                FillMatchId(dt, measuremetnAb, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Fills length, length verdict and acquisition status for a single-direction OLM
        /// measurement. The plain and AtoB keys receive the same values, so either report layout's
        /// columns are filled.
        /// </summary>
        private void FillLinkAb(ContractLayer.IMeasurement measuremetnAb, OlmMeasurement olmMeasureab, Dictionary<string, string> fieldMapping, List<string> wavelengths, LinkResult linkResult, DataTable dt, string uniqueId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            // Here the measurement's single trace decides: EVENT gives the nanometre text.
            if (olmMeasureab.OtdrTraceType == OtdrTraceType.EVENT)
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "LinkLength" ||  kp.Key == "LinkLengthAtoB")
                    {
                        // The text before the first space is kept, the same split as in the other
                        // length fillers.
                        var lengthSplitted = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasureab.LinkLength).Split(' ');
                        result[kp.Key] = lengthSplitted[0];
                    }
                    else if (kp.Key == "LinkLengthPassFailStatus" || kp.Key == "LinkLengthAtoBPassFailStatus")
                    {
                        // This is the single-measurement length check, not the bidirectional one
                        // used by FillLinkAbAndBa.
                        Verdict _verdict = GetLinkLengthStatus(measuremetnAb, olmMeasureab);
                        result[kp.Key] = _verdict;
                    }
                    else if (kp.Key == "AcquisitionStatus") result[kp.Key] = GetAquisitionStatus(olmMeasureab.CompletionStatus);
                }
                FillMatchId(dt, measuremetnAb, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Writes wavelength, loss, ORL and their verdicts under the plain, direction-free column
        /// names. It also writes a wavelength-with-fiber-size column and, for multimode only, a
        /// propagation delay.
        /// </summary>
        private void FillOlmLinkDetailsInformation(Dictionary<string, string> fieldMapping, DataTable dt, ContractLayer.IMeasurement measurement, List<string> wavelengths, LinkResult linkResult, string uniqueId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            if ((measurement.MeasurementReaderObject is OlmMeasurement ?
                                        (measurement.MeasurementReaderObject as OlmMeasurement).OtdrTraceType == OtdrTraceType.EVENT :
                                        (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.EVENT
                                       && (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.EVENT))
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            // olmMeasure is null when the reader object is not an IMeasure. It is used only for
            // the multimode checks and the OTDR parameter lookup below.
            IMeasure olmMeasure = measurement.MeasurementReaderObject as IMeasure;
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                // The loss text is flagged Questionable on an underestimated loss, as in the
                // directional fillers. Propagationdelay is written only for multimode; its value
                // is multiplied by 10E+5, which is one million, so 4.9e-6 becomes 4.9 before
                // FormatLoss formats it. For single mode that key leaves the cell as it was.
                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "Wavelength") result[kp.Key] = wavl;
                    else if (kp.Key == "Wavelength_FiberSize")
                    {
                        // Only multimode measurements get the fiber size appended; otherwise the
                        // cell holds the plain wavelength text.
                        if (OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasure))
                        {
                            OtdrParametersCollection otdrParametersCollection = null;
                            // The helper receives null and hands it back unchanged when the
                            // measure is neither OLM type, so the null check below covers that
                            // case.
                            otdrParametersCollection = GetOtdrParametersCollection(olmMeasure, otdrParametersCollection);
                            if (otdrParametersCollection != null)
                            {
                                // Each parameter set overwrites the same cell, so the fiber size
                                // of the last one in the collection remains. An empty collection
                                // leaves the cell unwritten.
                                foreach (OtdrParameters measurementId in otdrParametersCollection)
                                {
                                    string wav2 = string.Empty;

                                    // The size comes from the first physical fiber characteristics
                                    // of each parameter set.
                                    wav2 = OtdrOlmSummaryInformation.StrFiberSizeValue(
                                                                        measurementId.FirstPhysicalFiberCharacteristics);

                                    // The result is the wavelength text, a space, and the size in
                                    // parentheses.
                                    result[kp.Key] = wavl + " (" + wav2 + ")";
                                }
                            }
                        }
                        else
                        {
                            result[kp.Key] = wavl;
                        }
                    }
                    else if (kp.Key == "LinkLoss") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, ((linkResult.UnderEstimatedLoss) ? EventStatus.Questionable : EventStatus.None));
                    else if (kp.Key == "LinkLossPassFailStatus") result[kp.Key] = GetLossStatus(linkResult, measurement, kp.Key);
                    else if (kp.Key == "LinkORL") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
                    else if (kp.Key == "LinkORLPassFailStatus") result[kp.Key] = GetOrlStatus(linkResult, measurement, kp.Key);
                    else if (kp.Key == "Propagationdelay" && OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasure)) result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.PropagationDelay * 10E+5);
                }
                FillMatchId(dt, measurement, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Returns the OTDR parameter sets of a single OLM measurement, or those of the AB trace of
        /// a bidirectional one. For any other type, including null, the passed-in value comes back
        /// unchanged.
        /// </summary>
        private static OtdrParametersCollection GetOtdrParametersCollection(IMeasure olmMeasure, OtdrParametersCollection otdrParametersCollection)
        {
            if (olmMeasure is OlmMeasurement)
            {
                otdrParametersCollection = (olmMeasure as OlmMeasurement).OtdrParameters;
            }
            else if (olmMeasure is OlmBidirectionalMeasurement)
            {
                otdrParametersCollection = (olmMeasure as OlmBidirectionalMeasurement).MeasurementAB.OtdrParameters;
            }

            return otdrParametersCollection;
        }

        /// <summary>
        /// Unlike the other fillers, this keys the row on unique id alone and applies no wavelength
        /// list. It writes length, length verdict and acquisition status into the first row for
        /// that id, whatever its wavelength, or into a new row.
        /// </summary>
        private void FillLinkOlmMeasurement(ContractLayer.IMeasurement measurement, OlmMeasurement olmMeasure, Dictionary<string, string> fieldMapping, DataTable dt, string uniqueId)
        {
            // With several wavelength rows for the same id, the one Select returns first receives
            // these values.
            DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
            DataRow result = null;
            //Looking if a row for this operator already exists
            if (existingRows.Length > 0)
            {
                result = existingRows[0];
            }
            else
            {
                result = dt.NewRow();
                dt.Rows.Add(result);
            }

            foreach (KeyValuePair<string, string> kp in fieldMapping)
            {
                if (kp.Key == "LinkLength")
                {
                    // The text before the first space is kept, so a formatted "1.234 km" would be
                    // stored as "1.234".
                    var lengthSplitted = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasure.LinkLength).Split(' ');
                    result[kp.Key] = lengthSplitted[0];
                }
                else if (kp.Key == "LinkLengthPassFailStatus")
                {
                    Verdict _verdict = GetLinkLengthStatus(measurement, olmMeasure);
                    result[kp.Key] = _verdict;
                }
                else if (kp.Key == "AcquisitionStatus") result[kp.Key] = GetAquisitionStatus(olmMeasure.CompletionStatus);
            }

            // The match id is set first and UniqueID last, so later lookups by id can find this
            // row.
            FillMatchId(dt, measurement, result);
            result["UniqueID"] = uniqueId;
        }

        /// <summary>
        /// Writes the combined bidirectional loss and ORL with their verdicts under the plain
        /// column names. The multimode switch looks only at the single measurement, or at the AB
        /// trace of a bidirectional one.
        /// </summary>
        private void FillLinkDetailsInformation(Dictionary<string, string> fieldMapping, DataTable dt, ContractLayer.IMeasurement measurement, List<string> wavelengths, BidirectionalResult linkResult, string uniqueId)
        {
            OlmMeasurement measure = null;

            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            if (measurement.MeasurementReaderObject is OlmMeasurement)
            {
                measure = measurement.MeasurementReaderObject as OlmMeasurement;
            }
            else if (measurement.MeasurementReaderObject is OlmBidirectionalMeasurement)
            {
                measure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
            }

            // Only this one trace decides the nanometre text; the BA trace is not consulted here.
            if (measure.OtdrTraceType == OtdrTraceType.EVENT)
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                // Loss is marked Questionable when the bidirectional loss accuracy is Unknown. The
                // int casts compare two enum types by numeric value, so both must use the same
                // number for Unknown. Verdicts come from the Bdr status helpers, which read the
                // bidirectional measurement's thresholds.
                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "Wavelength") result[kp.Key] = wavl;
                    else if (kp.Key == "LinkLoss") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, ((int)linkResult.LossAccuracy == (int)(BidirectionalLinkLossAccuracy.Unknown) ? EventStatus.Questionable : EventStatus.None));
                    else if (kp.Key == "LinkLossPassFailStatus") result[kp.Key] = GetLossStatusBdr(linkResult, measurement);
                    else if (kp.Key == "LinkORL") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
                    else if (kp.Key == "LinkORLPassFailStatus") result[kp.Key] = GetOrlStatusBdr(linkResult, measurement);
                }
                FillMatchId(dt, measurement, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Builds a ThresholdsValidator from the bidirectional measurement's thresholds at this
        /// result's wavelength, validates the loss together with an uncertainty flag, and converts
        /// the resulting measure state into a Verdict. The reader object must be an
        /// OlmBidirectionalMeasurement.
        /// </summary>
        private object GetLossStatusBdr(BidirectionalResult linkResult, ContractLayer.IMeasurement measurement)
        {
            OlmBidirectionalMeasurement oLMMeas = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
            // This is the same Unknown-accuracy test the filler uses for the Questionable flag, so
            // the loss text and its verdict agree on uncertainty.
            bool lossUncertain = (int)linkResult.LossAccuracy == (int)(BidirectionalLinkLossAccuracy.Unknown);
            Thresholds measureAThresholds = oLMMeas.Thresholds;
            double wavelength = linkResult.Wavelength;
            var thresholdsValidator = new ThresholdsValidator(measureAThresholds, wavelength, oLMMeas, true);
            return OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(linkResult.Loss, lossUncertain));
        }

        /// <summary>
        /// B-to-A counterpart of FillLinkDetailsInformationAb, writing the BtoA loss and ORL
        /// columns. Its multimode switch reads only the single measurement or the AB trace of a
        /// bidirectional one, whereas the Ab filler needs both traces to be EVENT.
        /// </summary>
        private void FillLinkDetailsInformationBa(Dictionary<string, string> fieldMapping, DataTable dt, ContractLayer.IMeasurement measuremetnBa, List<string> wavelengths, LinkResult linkResult, string uniqueId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
            OlmMeasurement measure = null;
            if (measuremetnBa.MeasurementReaderObject is OlmMeasurement)
            {
                measure = measuremetnBa.MeasurementReaderObject as OlmMeasurement;
            }
            else if (measuremetnBa.MeasurementReaderObject is OlmBidirectionalMeasurement)
            {
                // Even in this B-to-A filler, the AB trace's type is the one checked.
                measure = (measuremetnBa.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
            }

            if (measure.OtdrTraceType == OtdrTraceType.EVENT)
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                // Only BtoA keys and Wavelength are handled; A-to-B columns already on a reused
                // row keep their values.
                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "Wavelength") result[kp.Key] = wavl;
                    else if (kp.Key == "LinkLossBtoA") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, ((linkResult.UnderEstimatedLoss) ? EventStatus.Questionable : EventStatus.None));
                    else if (kp.Key == "LinkLossBtoAPassFailStatus") result[kp.Key] = GetLossStatus(linkResult, measuremetnBa, kp.Key);
                    else if (kp.Key == "LinkORLBtoA") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
                    else if (kp.Key == "LinkORLBtoAPassFailStatus") result[kp.Key] = GetOrlStatus(linkResult, measuremetnBa, kp.Key);
                }
                FillMatchId(dt, measuremetnBa, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// B-to-A counterpart of the Ab update. It rewrites the BtoA loss and ORL columns of the
        /// row with this match id and wavelength, adds nothing when none exists, and applies no
        /// wavelength list.
        /// </summary>
        private void UpdateLinkDetailsInformationBa(Dictionary<string, string> fieldMapping, DataTable dt, ContractLayer.IMeasurement measurementBa, LinkResult linkResult, int matchId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            // Multimode test as in the Ab update: a single measurement's own trace, or both traces
            // of a bidirectional one, must be EVENT.
            if ((measurementBa.MeasurementReaderObject is OlmMeasurement ?
                                        (measurementBa.MeasurementReaderObject as OlmMeasurement).OtdrTraceType == OtdrTraceType.EVENT :
                                        (measurementBa.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.EVENT
                                       && (measurementBa.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.EVENT))
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            // As in the Ab update, the match id is quoted and the wavelength is not, so the same
            // wavelength text must be produced here for the row to be found.
            DataRow[] existingRows = dt.Select("MatchID='" + matchId + "' and Wavelength=" + wavl);
            //Looking if a row for this operator already exists
            if (existingRows.Length > 0)
            {
                var result = existingRows[0];

                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "Wavelength") result[kp.Key] = wavl;
                    else if (kp.Key == "LinkLossBtoA") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, ((linkResult.UnderEstimatedLoss) ? EventStatus.Questionable : EventStatus.None));
                    else if (kp.Key == "LinkLossBtoAPassFailStatus") result[kp.Key] = GetLossStatus(linkResult, measurementBa, kp.Key);
                    else if (kp.Key == "LinkORLBtoA") result[kp.Key] = OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
                    else if (kp.Key == "LinkORLBtoAPassFailStatus") result[kp.Key] = GetOrlStatus(linkResult, measurementBa, kp.Key);
                }
            }
        }

        /// <summary>
        /// For a bidirectional measurement, writes the BA trace's length and acquisition status,
        /// with the verdict from the bidirectional length check. The plain and BtoA keys receive
        /// the same values.
        /// </summary>
        private void FillLinkBa(ContractLayer.IMeasurement measuremetnBa, OlmBidirectionalMeasurement olmMeasureba, Dictionary<string, string> fieldMapping, List<string> wavelengths, LinkResult linkResult, DataTable dt, string uniqueId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

            // The multimode test reads the reader object rather than olmMeasureba, and needs both
            // traces to be EVENT when it is bidirectional.
            if ((measuremetnBa.MeasurementReaderObject is OlmMeasurement ?
                                         (measuremetnBa.MeasurementReaderObject as OlmMeasurement).OtdrTraceType == OtdrTraceType.EVENT :
                                         (measuremetnBa.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.EVENT
                                        && (measuremetnBa.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.EVENT))
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "LinkLength" || kp.Key == "LinkLengthBtoA")
                    {
                        // Length comes from the BA trace, unlike FillLinkAbAndBa, which uses the
                        // AB trace for both directions.
                        var lengthSplitted = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasureba.MeasurementBA.LinkLength).Split(' ');
                        result[kp.Key] = lengthSplitted[0];
                    }
                    else if (kp.Key == "LinkLengthPassFailStatus" || kp.Key == "LinkLengthBtoAPassFailStatus")
                    {
                        // The bidirectional length check receives the whole measurement, not just
                        // the BA trace.
                        Verdict _verdict = GetLinkLengthStatusBdr(measuremetnBa, olmMeasureba);
                        result[kp.Key] = _verdict;
                    }
                    else if (kp.Key == "AcquisitionStatus") result[kp.Key] = GetAquisitionStatus(olmMeasureba.MeasurementBA.CompletionStatus);
                }
                FillMatchId(dt, measuremetnBa, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Overload for when the BA direction is a single OLM measurement. Length, verdict and
        /// acquisition status come from that measurement, and its own trace type decides the
        /// wavelength format.
        /// </summary>
        private void FillLinkBa(ContractLayer.IMeasurement measuremetnBa, OlmMeasurement olmMeasureba, Dictionary<string, string> fieldMapping, List<string> wavelengths, LinkResult linkResult, DataTable dt, string uniqueId)
        {
            //One column is made of all LinkResults so I must split them 
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
            if (olmMeasureba.OtdrTraceType == OtdrTraceType.EVENT)
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "LinkLength" || kp.Key == "LinkLengthBtoA")
                    {
                        // The text before the first space is kept, as in the other length fillers.
                        var lengthSplitted = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasureba.LinkLength).Split(' ');
                        result[kp.Key] = lengthSplitted[0];
                    }
                    else if (kp.Key == "LinkLengthPassFailStatus" || kp.Key == "LinkLengthBtoAPassFailStatus")
                    {
                        // This uses the single-measurement length check rather than the
                        // bidirectional one.
                        Verdict _verdict = GetLinkLengthStatus(measuremetnBa, olmMeasureba);
                        result[kp.Key] = _verdict;
                    }
                    else if (kp.Key == "AcquisitionStatus") result[kp.Key] = GetAquisitionStatus(olmMeasureba.CompletionStatus);
                }
                FillMatchId(dt, measuremetnBa, result);
                result["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Writes length, verdict and acquisition status for the bidirectional measurement as a
        /// whole, under the plain column names. Length comes from the bidirectional object's own
        /// LinkLength, and AcquisitionStatus is the fixed text "Completed" rather than a trace's
        /// completion status.
        /// </summary>
        private void FillBdrLink(ContractLayer.IMeasurement measurement, OlmBidirectionalMeasurement olmbdrMeasure, Dictionary<string, string> fieldMapping, List<string> wavelengths, BidirectionalResult linkResult, DataTable dt, string uniqueId)
        {
            string wavl = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
            // Only the AB trace type is checked for the nanometre text here.
            if (olmbdrMeasure.MeasurementAB.OtdrTraceType == OtdrTraceType.EVENT)
            {
                wavl = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3"); //formatting wavelength in nano meter for multimode
            }
            if (wavelengths.Contains(wavl))
            {
                //Here has to be added the wavlength also, since we cannot use in 
                //a single row (no multiple wavelengths in them)
                DataRow[] existingRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + wavl + "'");
                DataRow result = null;
                //Looking if a row for this operator already exists
                if (existingRows.Length > 0)
                {
                    result = existingRows[0];
                }
                else
                {
                    result = dt.NewRow();
                    dt.Rows.Add(result);
                }

                foreach (KeyValuePair<string, string> kp in fieldMapping)
                {
                    if (kp.Key == "LinkLength")
                    {
                        // The text before the first space is kept. A formatted "1.234 km" would be
                        // stored as "1.234".
                        var lengthSplitted = OtdrFormatter.CurrentFormatter.FormatDistance(olmbdrMeasure.LinkLength).Split(' ');
                        result["LinkLength"] = lengthSplitted[0];
                    }
                    else if (kp.Key == "LinkLengthPassFailStatus")
                    {
                        Verdict _verdict = GetLinkLengthStatusBdr(measurement, olmbdrMeasure);
                        result[kp.Key] = _verdict;
                    }
                    else if (kp.Key == "AcquisitionStatus") result[kp.Key] = "Completed";
                }
                // The match id is set first, then UniqueID, so later lookups by unique id and
                // wavelength reach this row.
                FillMatchId(dt, measurement, result);
                result["UniqueID"] = uniqueId;
            }
        }
        #endregion
        #endregion
    }
}
