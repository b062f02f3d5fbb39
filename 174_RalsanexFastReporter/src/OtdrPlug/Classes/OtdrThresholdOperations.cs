/*
 * Chooses, applies and restores the threshold sets that OTDR traces use for analysis.
 * Application-wide sets come from the OtdrProperties singleton's list, keyed by wavelength in
 * nanometres, with a generated default set as the fallback. OtdrBaseFileProcessing writes these
 * sets into a trace's BasicThreshold. Before overwriting, UpdateApplicationThresholds stores a
 * clone and the span flags in a ThresholdHelper on the measurement, and
 * RevertApplicationThresholds puts them back, so a revert restores anything only after an apply.
 * Both apply and revert do nothing while UseCalculationThresholdsFromFile is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Otdr.Threshold;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.PlugInFramework;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Holds no state of its own; everything it reads or changes lives in the OtdrProperties
    /// singleton, the selection services, or the traces and measurements passed in.
    /// </summary>
    public static class OtdrThresholdOperations
    {
        #region Public methods


        /// <summary>
        /// Looks up the exact wavelength key, which callers build from metres times 10^9. A missing
        /// key, a null entry and an empty entry all fall back to a freshly created default
        /// collection. A non-empty list without the key takes the same path.
        /// </summary>
        public static ThresholdItemCollection GetApplicationThresholds(double measurementWavelength)
        {
            ThresholdItemCollection thresholdItemCollection;

            if (OtdrProperties.CreateInstance().ThresholdsList != null && OtdrProperties.CreateInstance().ThresholdsList.Count > 0)
            {
                // TryGetValue leaves the out variable null when the key is absent, and the check
                // below turns that into the default set.
                OtdrProperties.CreateInstance().ThresholdsList.TryGetValue(measurementWavelength, out thresholdItemCollection);

                if (thresholdItemCollection == null || thresholdItemCollection.Count <= 0)
                {
                    thresholdItemCollection = OtdrBaseFileProcessing.CreateDefaultThresholdCollection(true, measurementWavelength);
                }
            }
            else
            {
                thresholdItemCollection = OtdrBaseFileProcessing.CreateDefaultThresholdCollection(true, measurementWavelength);
            }

            return thresholdItemCollection;
        }

        #region UpdateFileThreshold

        /// <summary>
        /// Reuses the trace's existing BasicThreshold, so the write fills that object in place, and
        /// creates one only when the trace has none. The assignment after the write attaches a
        /// newly created object to the trace. This overload passes false as the last flag, while
        /// the bidirectional one passes true.
        /// </summary>
        public static void UpdateFileThreshold(SinglePulseTrace trace, ThresholdItemCollection objThresholdItemCollection)
        {
            BasicThreshold objBasicThreshold;

            if (trace.Thresholds != null)
            {
                objBasicThreshold = trace.Thresholds;
            }
            else
            {
                objBasicThreshold = new BasicThreshold();
            }

            OtdrBaseFileProcessing.WriteThresholdsIntoBasicThreshold(objThresholdItemCollection, objBasicThreshold, false);
            trace.Thresholds = objBasicThreshold;
        }

        /// <summary>
        /// Same in-place reuse as the single-trace overload, but passes true as the last flag to
        /// WriteThresholdsIntoBasicThreshold.
        /// </summary>
        public static void UpdateFileThreshold(BidirectionalTrace trace, ThresholdItemCollection objThresholdItemCollection)
        {
            BasicThreshold objBasicThreshold;

            if (trace.Thresholds != null)
            {
                objBasicThreshold = trace.Thresholds;
            }
            else
            {
                objBasicThreshold = new BasicThreshold();
            }

            OtdrBaseFileProcessing.WriteThresholdsIntoBasicThreshold(objThresholdItemCollection, objBasicThreshold, true);
            trace.Thresholds = objBasicThreshold;
        }
        #endregion

        public static void CreateDefaultThresholds(BidirectionalTrace currentSingleTrace)
        {
            // Converts the trace wavelength from metres to nanometres and rounds it, so 1.55e-6 ×
            // 10^9 gives 1550 even when floating error yields 1549.9999…, which matches the 1550
            // key.
            ThresholdItemCollection thresholdItemCollection = GetApplicationThresholds(Math.Round(currentSingleTrace.Wavelength * Math.Pow(10, 9), 0));

            UpdateFileThreshold(currentSingleTrace, thresholdItemCollection);

            // Both span flags are taken from the application settings after the thresholds are
            // written.
            currentSingleTrace.IncludeSpanStart = OtdrProperties.CreateInstance().IncludeSpanStartValues;
            currentSingleTrace.IncludeSpanEnd = OtdrProperties.CreateInstance().IncludeSpanStartValues;
        }

        public static void CreateDefaultThresholds(SinglePulseTrace currentSingleTrace)
        {
            ThresholdItemCollection thresholdItemCollection = GetApplicationThresholds(Math.Round(currentSingleTrace.Wavelength * Math.Pow(10, 9), 0));

            UpdateFileThreshold(currentSingleTrace, thresholdItemCollection);

            currentSingleTrace.IncludeSpanStart = OtdrProperties.CreateInstance().IncludeSpanStartValues;
            currentSingleTrace.IncludeSpanEnd = OtdrProperties.CreateInstance().IncludeSpanStartValues;
        }

        /// <summary>
        /// Threshold precedence is an AB clone, then a BA clone, then the application defaults.
        /// Cloning keeps the bidirectional trace from sharing a BasicThreshold object with either
        /// single-direction trace, so later in-place writes stay separate.
        /// </summary>
        public static void CopyThresholds(SinglePulseTrace traceBa, SinglePulseTrace traceAb, BidirectionalTrace biDirectionalTrace)
        {
            if (traceAb.Thresholds != null)
            {
                biDirectionalTrace.Thresholds = traceAb.Thresholds.Clone() as BasicThreshold;
            }
            else if (traceBa.Thresholds != null)
            {
                biDirectionalTrace.Thresholds = traceBa.Thresholds.Clone() as BasicThreshold;
            }
            else
            {
                // This call also sets both span flags, but the two checks below always overwrite
                // them.
                CreateDefaultThresholds(biDirectionalTrace);
            }

            // A span flag is true only when both directions have it, so AB true with BA false
            // gives false.
            if (traceAb.IncludeSpanStart && traceBa.IncludeSpanStart)
            {
                biDirectionalTrace.IncludeSpanStart = true;
            }
            else
            {
                biDirectionalTrace.IncludeSpanStart = false;
            }

            if (traceAb.IncludeSpanEnd && traceBa.IncludeSpanEnd)
            {
                biDirectionalTrace.IncludeSpanEnd = true;
            }
            else
            {
                biDirectionalTrace.IncludeSpanEnd = false;
            }
        }

        /// <summary>
        /// Lookup order: first a BA measurement in the same test file, then the BA half of a
        /// bidirectional reader object (taken from the file or the application list), then the
        /// measurement's own MeasurementThresholds.
        /// </summary>
        public static ThresholdItemCollection GetMeasurementThresholdBa(IMeasurement measurement)
        {
            ThresholdItemCollection thresholdItemCollection = null;
            // Find returns the first BA entry in the test file's list, which may be this
            // measurement itself, and null when there is none.
            OtdrMeasurement firstBaMeasurement = (OtdrMeasurement)measurement.TestFile.Measurements.Find(delegate(IMeasurement measure) { return measure.Direction == MeasurementDirection.BA; });

            if (firstBaMeasurement != null)
            {
                thresholdItemCollection = firstBaMeasurement.MeasurementThresholds;
            }
            else
            {
                BidirectionalTrace singlePulseBidirectTraceBa = measurement.MeasurementReaderObject as BidirectionalTrace;
                if (singlePulseBidirectTraceBa != null)
                {
                    SinglePulseTrace currentTrace = singlePulseBidirectTraceBa.TraceBA as SinglePulseTrace;
                    if (currentTrace != null && currentTrace.Thresholds == null)
                    {
                        // The BA trace carries no thresholds of its own, so the application set
                        // for its wavelength is used.
                        thresholdItemCollection = GetApplicationThresholds(Convert.ToInt32(currentTrace.Wavelength * Math.Pow(10, 9)));
                    }
                    else if (currentTrace != null)
                    {
                        if (OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile == true)
                        {
                            BasicThreshold thresh = currentTrace.Thresholds;
                            // A file threshold with nominal wavelength 0 gets the trace's
                            // wavelength written into it before reading. This changes the trace's
                            // own BasicThreshold object.
                            if (thresh.NominalWavelength == 0)
                            {
                                thresh.Wavelength = currentTrace.Wavelength;
                            }
                            // Measurements of any type other than these two make the cast throw.
                            ThresholdItemCollection collection = measurement is OtdrMeasurement ? ((OtdrMeasurement)measurement).InitialMeasurementThresholds : ((BidirectionalMeasurement)measurement).InitialMeasurementThresholds;
                            // Reads the file thresholds against the measurement's initial
                            // threshold collection.
                            thresholdItemCollection = OtdrBaseFileProcessing.ReadThresholdsFromFile(thresh, true, true, collection);
                        }
                        else
                        {
                            thresholdItemCollection = GetApplicationThresholds(Convert.ToInt32(currentTrace.Wavelength * Math.Pow(10, 9)));
                        }
                    }
                }
                else
                {
                    // Reached only when the reader object is not a BidirectionalTrace.
                    OtdrMeasurement otdrMeasurement = measurement as OtdrMeasurement;
                    if (otdrMeasurement != null)
                    {
                        thresholdItemCollection = otdrMeasurement.MeasurementThresholds;
                    }
                }
            }

            // Stays null when no branch assigns, for example when TraceBA is not a
            // SinglePulseTrace.
            return thresholdItemCollection;
        }

        /// <summary>
        /// Mirrors the BA lookup using TraceAB. When the reader object is not a BidirectionalTrace
        /// it has no further fallback and returns null.
        /// </summary>
        public static ThresholdItemCollection GetMeasurementThresholdAb(IMeasurement measurement)
        {
            OtdrMeasurement firstAbMeasurement = (OtdrMeasurement)measurement.TestFile.Measurements.Find(delegate(IMeasurement measure) { return measure.Direction == MeasurementDirection.AB; });
            ThresholdItemCollection thresholdItemCollection = null;

            if (firstAbMeasurement != null)
            {
                thresholdItemCollection = firstAbMeasurement.MeasurementThresholds;
            }
            else
            {
                BidirectionalTrace singlePulseBidirectTraceAb = measurement.MeasurementReaderObject as BidirectionalTrace;
                if (singlePulseBidirectTraceAb != null)
                {
                    SinglePulseTrace currentTrace = singlePulseBidirectTraceAb.TraceAB as SinglePulseTrace;
                    if (currentTrace != null && currentTrace.Thresholds == null)
                    {
                        thresholdItemCollection = GetApplicationThresholds(Convert.ToInt32(currentTrace.Wavelength * Math.Pow(10, 9)));
                    }
                    else if (currentTrace != null)
                    {
                        if (OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile == true)
                        {
                            BasicThreshold thresh = currentTrace.Thresholds;
                            if (thresh.NominalWavelength == 0)
                            {
                                thresh.Wavelength = currentTrace.Wavelength;
                            }
                            ThresholdItemCollection collection = measurement is OtdrMeasurement ? ((OtdrMeasurement)measurement).InitialMeasurementThresholds : ((BidirectionalMeasurement)measurement).InitialMeasurementThresholds;
                            thresholdItemCollection = OtdrBaseFileProcessing.ReadThresholdsFromFile(thresh, true, true, collection);
                        }
                        else
                        {
                            thresholdItemCollection = GetApplicationThresholds(Convert.ToInt32(currentTrace.Wavelength * Math.Pow(10, 9)));
                        }
                    }
                }
            }

            return thresholdItemCollection;
        }

        /// <summary>
        /// First updates every measurement in the service's selection. Then it updates each
        /// measurement in OtdrBaseFileProcessing.SelectedMeasurements that the first loop did not
        /// cover, so a measurement found in both is updated once. This overload does not filter AXS
        /// measurements.
        /// </summary>
        public static void ApplyApplicationThresholds()
        {
            if (OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile == false)
            {
                foreach (IMeasurement measurement in ServiceRepository.MeasurementSelectionService.SelectedMeasurements)
                {
                    UpdateApplicationThresholds(measurement);
                }
                foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    if (ServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(measurement) == false)
                        UpdateApplicationThresholds(measurement);
                }
            }
        }


        /// <summary>
        /// AXS measurements in the given list are skipped. The second loop skips measurements
        /// already handled by the first, so each measurement is updated at most once.
        /// </summary>
        public static void ApplyApplicationThresholds(List<IMeasurement> measurements)
        {
            if (OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile == false)
            {
                foreach (IMeasurement measurement in measurements.Where(measurement => !(measurement is Otdr.AXS.AxsMeasurement)))
                {
                    UpdateApplicationThresholds(measurement);
                }
                foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    // A measurement is updated here only if it is absent from the service
                    // selection and is either absent from the given list or an AXS measurement.
                    // For example, an AXS measurement in the list and in the file-processing
                    // selection, but not in the service selection, is updated here.
                    if (ServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(measurement) == false && (measurements.Contains(measurement) == false || measurement is Otdr.AXS.AxsMeasurement))
                        UpdateApplicationThresholds(measurement);
                }
            }
        }

        /// <summary>
        /// Each measurement is handled by direction: single-direction measurements and
        /// bidirectional measurements take separate branches. Other directions are left unchanged.
        /// </summary>
        private static void UpdateApplicationThresholds(IMeasurement measurement)
        {
            if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA)
            {
                // Single-direction measurements are expected to carry a SinglePulseTrace;
                // otherwise the cast throws.
                SinglePulseTrace currentTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                // Same metres-to-nanometres conversion as elsewhere; Convert.ToInt32 rounds the
                // product to the nearest whole number.
                ThresholdItemCollection objThresholdItemCollection = GetApplicationThresholds(Convert.ToInt32(currentTrace.Wavelength * Math.Pow(10, 9)));

                ((OtdrMeasurement)measurement).MeasurementSpecificThresholds = new ThresholdHelper((currentTrace.Thresholds != null ? currentTrace.Thresholds.Clone() as BasicThreshold : null), currentTrace.IncludeSpanStart, currentTrace.IncludeSpanEnd);

                // The snapshot above is taken before this write. Because UpdateFileThreshold fills
                // the trace's existing BasicThreshold in place, only the clone keeps the saved
                // copy from changing with it.
                UpdateFileThreshold(currentTrace, objThresholdItemCollection);
            }
            else if (measurement.Direction == MeasurementDirection.Bidir)
            {
                // Reader objects that are not a BidirectionalTrace are skipped without an update
                // or a snapshot.
                BidirectionalTrace currentBidirecTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
                if (currentBidirecTrace != null)
                {
                    // Wavelength conversion as in the single-direction branch; the snapshot on the
                    // next line comes before the in-place write.
                    ThresholdItemCollection objThresholdItemCollection = GetApplicationThresholds(Convert.ToInt32(currentBidirecTrace.Wavelength * Math.Pow(10, 9)));
                    ((BidirectionalMeasurement)measurement).MeasurementSpecificThresholds = new ThresholdHelper((currentBidirecTrace.Thresholds != null ? currentBidirecTrace.Thresholds.Clone() as BasicThreshold : null), currentBidirecTrace.IncludeSpanStart, currentBidirecTrace.IncludeSpanEnd);

                    UpdateFileThreshold(currentBidirecTrace, objThresholdItemCollection);
                }
            }
        }

        /// <summary>
        /// Undoes UpdateApplicationThresholds for the non-AXS measurements in the list. Like apply,
        /// it does nothing while thresholds come from the file.
        /// </summary>
        public static void RevertApplicationThresholds(List<IMeasurement> measurements)
        {
            if (OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile == false)
            {
                foreach (IMeasurement measurement in measurements.Where(measurement => !(measurement is Otdr.AXS.AxsMeasurement)))
                {
                    RevertApplicationThresholds(measurement);
                }
            }
        }

        /// <summary>
        /// Puts the saved BasicThreshold object back on the trace, with no second clone, and
        /// restores the span flags saved at apply time. The saved object may be null if the trace
        /// had no thresholds when it was snapshotted. The helper is not cleared, so a second revert
        /// assigns the same object again.
        /// </summary>
        private static void RevertApplicationThresholds(IMeasurement measurement)
        {
            if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA)
            {
                SinglePulseTrace currentTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;

                ThresholdHelper measurementSpecificThresh = ((OtdrMeasurement)measurement).MeasurementSpecificThresholds;

                if (measurementSpecificThresh != null)
                {
                    currentTrace.Thresholds = measurementSpecificThresh.BasicThreshold;

                    currentTrace.IncludeSpanStart = measurementSpecificThresh.IncludeSpanStartValue;

                    currentTrace.IncludeSpanEnd = measurementSpecificThresh.IncludeSpanEndValue;
                }
                else
                {
                    // With no snapshot, the trace's thresholds stay as they are and only the span
                    // flags are reset from the measurement's stored value.
                    currentTrace.IncludeSpanStart = ((OtdrMeasurement)measurement).MeasurementSpanEnd;

                    currentTrace.IncludeSpanEnd = ((OtdrMeasurement)measurement).MeasurementSpanEnd;
                }
            }
            else if (measurement.Direction == MeasurementDirection.Bidir)
            {
                // Reader objects that are not a BidirectionalTrace are left unchanged, as in the
                // apply path.
                BidirectionalTrace currentBidirecTrace = measurement.MeasurementReaderObject as BidirectionalTrace;

                if (currentBidirecTrace != null)
                {
                    ThresholdHelper measurementSpecificThresh = ((BidirectionalMeasurement)measurement).MeasurementSpecificThresholds;

                    if (measurementSpecificThresh != null)
                    {
                        // Restores the saved clone and flags onto the bidirectional trace; the
                        // saved object is assigned directly, as in the single-direction branch.
                        currentBidirecTrace.Thresholds = measurementSpecificThresh.BasicThreshold;

                        currentBidirecTrace.IncludeSpanStart = measurementSpecificThresh.IncludeSpanStartValue;

                        currentBidirecTrace.IncludeSpanEnd = measurementSpecificThresh.IncludeSpanEndValue;
                    }
                    else
                    {
                        // With no snapshot, only the bidirectional trace's span flags are reset
                        // and its thresholds are left unchanged.
                        currentBidirecTrace.IncludeSpanStart = ((BidirectionalMeasurement)measurement).MeasurementSpanEnd;

                        currentBidirecTrace.IncludeSpanEnd = ((BidirectionalMeasurement)measurement).MeasurementSpanEnd;
                    }
                }
            }
        }

        #endregion

    }
}
