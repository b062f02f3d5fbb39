/*
 * Finds reflective peaks by comparing an "on" trace with an "off" trace and keeps the Pon's
 * HrdcList in step with what each measurement shows. A caller sets PonToUpdate, OnHrdcTrace and
 * OffHrdcTrace, then calls DetectHrdcFromTraces. That runs event and merge analysis on the on
 * trace, fills DetectedHrdcList by either the fit path or the peak path, and flags likely echoes.
 * UpdatePonHrdcList then merges those detections into ponToUpdate.HrdcList. It matches them by
 * position, marks conflicts where a level jump suggests two merged peaks, and appends new entries.
 * UpdateHrdcMeasurementsFromTrace remeasures the stored entries, and the conflict helpers rerun
 * detection to resolve merged entries; all of these mutate the shared Pon and its calibrations in
 * place.
 */
using System;
using System.Linq;
using System.Diagnostics;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// All working state lives in fields and in the Pon object, and detection rewrites the Pon's
    /// calibration reference positions. The result of each call therefore depends on which calls
    /// ran before it on the same instance.
    /// </summary>
    public class HrdcDetector
    {
        /// <summary>
        /// Must be set before any detection or update call, because nearly every method reads its
        /// calibrations, thresholds or HrdcList.
        /// </summary>
        private Pon ponToUpdate;

        public Pon PonToUpdate
        {
            get { return ponToUpdate; }
            set { ponToUpdate = value; }
        }

        /// <summary>
        /// Cleared and refilled by each detection path, then read by DetectPossibleHrdEcho and
        /// UpdatePonHrdcList. On the merged-conflict branch an entry is added to the Pon list as
        /// the same object, so later edits to it show in both lists.
        /// </summary>
        private HrdcCollection detectedHrdcList = new HrdcCollection();
        /// <summary>
        /// Null until the first detection run, which replaces it with a new collection. Only the
        /// fit path adds to it; DetectPossibleHrdEcho reads its entries as candidate sources of
        /// echoes.
        /// </summary>
        private HrdcCollection nonHrdPeaks;
        public HrdcCollection DetectedHrdcList
        {
            get { return detectedHrdcList; }
        }

        /// <summary>
        /// Tolerated drop in CurrentDelta, in dB. In UpdatePonHrdcList, a stored delta that exceeds
        /// the detected delta by more than this, for example 10 against 8.5 with the default 1, is
        /// read as a merged pair and starts a conflict. UpdateFittedHrdcLevel uses its negative as
        /// a lower bound.
        /// </summary>
        private double mergedDetectionThreshold = 1;
        [Unit(Unit.dB)]
        public double MergedDetectionThreshold
        {
            get { return mergedDetectionThreshold; }
            set { mergedDetectionThreshold = value; }
        }

        /// <summary>
        /// Half-width of the position match used when pairing detections with stored entries. It is
        /// also the half-width of the search window in ComputeOffTracePeakDelta.
        /// </summary>
        private double positionTolerance = 0.2;
        [Unit(Unit.m)]
        public double PositionTolerance
        {
            get { return positionTolerance; }
            set { positionTolerance = value; }
        }

        /// <summary>
        /// Two sub-events of the same physical event that lie closer than this mark each detection
        /// among them as NewInConflict in DetectHrdcByFit.
        /// </summary>
        private double mergedInDistanceThreshold = 0.38;

        /// <summary>
        /// The main measurement: its events, samples, raw samples and acquisition data feed every
        /// level and position computed here. AnalyseTraceAndMerged also overwrites its detection
        /// thresholds.
        /// </summary>
        private SinglePulseTrace onHrdcTrace;
        public SinglePulseTrace OnHrdcTrace
        {
            get { return onHrdcTrace; }
            set { onHrdcTrace = value; }
        }

        public void OnHrdcTraceByFilename(string filename)
        {
        }

        /// <summary>
        /// Only levels are read from it. A peak counts as a detection only if it stands out from
        /// the off trace by more than the Pon's OnOffHrdDelta.
        /// </summary>
        private SinglePulseTrace offHrdcTrace;

        public SinglePulseTrace OffHrdcTrace
        {
            get { return offHrdcTrace; }
            set { offHrdcTrace = value; }
        }

        public void OffHrdcTraceByFilename(string filename)
        {
        }

        /// <summary>
        /// Chooses the fit path over the peak path when DetectHrdcFromTraces is called without an
        /// argument.
        /// </summary>
        private bool useFitReflectance = true;
        public bool UseFitReflectance
        {
            get { return useFitReflectance; }
            set { useFitReflectance = value; }
        }

        /// <summary>
        /// When false, UpdatePonHrdcList also merges detections flagged PossibleEcho, and new ones
        /// are appended with their Removed status and echo ID text.
        /// </summary>
        private bool deleteDetectedEchos;

        public bool DeleteDetectedEchos
        {
            get { return deleteDetectedEchos; }
            set { deleteDetectedEchos = value; }
        }


        /// <summary>
        /// Copies the instrument serial number into the Pon when one is present. It then runs event
        /// analysis and merge detection on the on trace with fixed thresholds before any level
        /// comparison.
        /// </summary>
        public void AnalyseTraceAndMerged()
        {
            if (onHrdcTrace.UnitA != null)
            {
                ponToUpdate.OtdrSerialNumber = onHrdcTrace.UnitA.SerialNumber;
            }
            // 1300 trace: it is expected that there are not more than 10 physical events.
            EventAnalysis analysis = new EventAnalysis();
            // The thresholds are written onto the trace object itself, not onto the analysis, so
            // they stay in force for any later analysis of the same trace.
            onHrdcTrace.EventDetectionThresholds.EndOfFiber = 5;
            onHrdcTrace.EventDetectionThresholds.SpliceLoss = 0.02;
            onHrdcTrace.EventDetectionThresholds.Reflectance = -75;
            analysis.Trace = onHrdcTrace;
            analysis.Analyse();

            // 1625 trace:
            MergeDetector mergeDetector = new MergeDetector();
            mergeDetector.Trace = onHrdcTrace; // must be on non-smoothed trace.
            mergeDetector.FindMerge();
            mergeDetector.RemoveLowReflectiveEvents(8, 5);

            // Reads the on-trace reference position before DetectHrdcFromTraces replaces it with
            // the fitted reference, so merge detection uses the previous calibration value.
            mergeDetector.DetectMergedInIsolatedPeak(0.14, 0.6, ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain);
        }

        private void FitOnHrdTrace()
        {
            EventAnalysis analysis = new EventAnalysis();
            onHrdcTrace.EventDetectionThresholds.EndOfFiber = 5;
            onHrdcTrace.EventDetectionThresholds.SpliceLoss = 0.02;
            onHrdcTrace.EventDetectionThresholds.Reflectance = -75;
            analysis.Trace = onHrdcTrace;
            analysis.Analyse();

            // 1625 trace:
            MergeDetector mergeDetector = new MergeDetector();
            mergeDetector.Trace = onHrdcTrace; // must be on non-smoothed trace.
            mergeDetector.FindMerge();
        }

        private void saveTraceForDebug(SinglePulseTrace trace, string filename)
        {
        }

        /// <summary>
        /// Drops echo entries from the Pon list, then walks every detection and writes results into
        /// the live list. Each stored entry is matched against a snapshot, and the live counterpart
        /// to update is found through IndexOfCopy. hrdcId and splitterId are given only to entries
        /// this call appends, and every append raises FiberReferenceExpired.
        /// </summary>
        public void UpdatePonHrdcList( string hrdcId, string splitterId)
        {
            ClearEchos();
            // Detections are matched against this snapshot rather than the live list. Entries
            // appended while the loop runs are therefore never matched by later detections, even
            // at the same position.
            HrdcCollection lastMeasurement = ponToUpdate.HrdcList.Clone() as HrdcCollection;

            // for all non-echo hrd detected in the current measure:
            for (int idxPeak = 0; idxPeak<DetectedHrdcList.Count; idxPeak++)
            {
                Hrdc detectedHrdc = DetectedHrdcList[idxPeak];
                // Echo detections are skipped only when deleteDetectedEchos is set; otherwise they
                // go through the same matching as normal detections.
                if (!deleteDetectedEchos || !detectedHrdc.PossibleEcho)
                {
                    // Only the fit path produces NewInConflict detections: sub-events of one
                    // physical event lying within mergedInDistanceThreshold of each other.
                    if (detectedHrdc.Status == HrdcStatus.NewInConflict)
                    {
                        Hrdc neighbourHrd = null;
                        // on regarde si l'on a déjà un hrd dans conflict en update. Si oui, on update ce hrd pour ingnorer ce nouveau hrd;
                        if (idxPeak < detectedHrdcList.Count - 1 && detectedHrdcList[idxPeak+1].Status == HrdcStatus.NewInConflict)
                        {
                            neighbourHrd = detectedHrdcList[idxPeak+1];
                        }
                        if (neighbourHrd == null && idxPeak > 0 && detectedHrdcList[idxPeak-1].Status == HrdcStatus.NewInConflict)
                        {
                            neighbourHrd = detectedHrdcList[idxPeak - 1];
                        }
                        if (neighbourHrd != null)
                        {
                            bool newHrdInConflict = true;
                            // The first snapshot entry that meets the tests is updated and ends
                            // the search. If none does, the detection is added as a new entry
                            // below.
                            foreach (Hrdc hrdToUpdate in lastMeasurement)
                            {
                                int idxinPonList = ponToUpdate.HrdcList.IndexOfCopy(hrdToUpdate);
                                Hrdc ponUpdated = ponToUpdate.HrdcList[idxinPonList];
                                double distanceHrdToUpdate = Math.Abs(hrdToUpdate.RelativeToReferencePosition - detectedHrdc.RelativeToReferencePosition);
                                double distanceNeighbourHrd = Math.Abs(hrdToUpdate.RelativeToReferencePosition - neighbourHrd.RelativeToReferencePosition);
                                // Skips entries that are too far from both the detection and its
                                // neighbour. Example with tolerance 0.2: stored 10.00, detection
                                // 10.15, neighbour 10.45 gives distances 0.15 and 0.45; the
                                // minimum 0.15 passes and the next test matches.
                                if (Math.Min(distanceHrdToUpdate, distanceNeighbourHrd) >= positionTolerance)
                                    continue;
                                // Removed entries are never updated here. An entry that is itself
                                // NewInConflict keeps its status, but its conflict deltas are
                                // still refreshed.
                                if (hrdToUpdate.Status != HrdcStatus.Removed && distanceHrdToUpdate <=positionTolerance)
                                {
                                    if (hrdToUpdate.Status != HrdcStatus.NewInConflict)
                                    {
                                        ponUpdated.Status = HrdcStatus.ActiveInConflict;
                                    }
                                    ponUpdated.DeltaBeforeConflict = hrdToUpdate.LastCompliantDelta;
                                    ponUpdated.CurrentDelta = detectedHrdc.CurrentDelta;
                                    newHrdInConflict = false;
                                    break;
                                }
                            }
                            // No stored entry matched, so a copy of the detection is stored as a
                            // fresh, activated entry whose initial and last compliant deltas equal
                            // its current delta.
                            if (newHrdInConflict)
                            {
                                detectedHrdc.ServiceActivated = true;
                                detectedHrdc.LastCompliantDelta = detectedHrdc.CurrentDelta;
                                detectedHrdc.InitialDelta = detectedHrdc.CurrentDelta;
                                detectedHrdc.ID = hrdcId;
                                detectedHrdc.CorrespondingSplitterID = splitterId;
                                ponToUpdate.HrdcList.Add(detectedHrdc.Clone() as Hrdc);
                                ponToUpdate.FiberReferenceExpired = true;
                            }
                        }// si pas de hrd dans conflict dans les peak connus alors on crée un nouveau hrd sans chercher à savoir s'il s'agit de l'autre, un estimateur s'en occupera.
                    }//si status still in conflict on ajoute directement le hrd sans chercher a savoir si y'è en deja 2.
                    else
                    { //else, si new normal hrd: on met le status, on ajoute a lentree et on regarde si il est dans le range des hrd exsitant
                        // Stays true only if no snapshot entry lies strictly within
                        // positionTolerance of the detection.
                        bool newHrd = true;

                        foreach (Hrdc hrdToUpdate in lastMeasurement)
                        {
                            int idxinPonList = ponToUpdate.HrdcList.IndexOfCopy(hrdToUpdate);
                            Hrdc ponUpdated = ponToUpdate.HrdcList[idxinPonList];
                            // si hrd trouvé a sa place theorique :
                            if (Math.Abs(detectedHrdc.RelativeToReferencePosition - hrdToUpdate.RelativeToReferencePosition) < positionTolerance)
                            {
                                // A Removed detection landing on a Removed entry stops the search
                                // with no change. A Removed entry meeting a non-Removed detection
                                // still goes on to have its deltas updated below.
                                if (hrdToUpdate.Status == HrdcStatus.Removed && detectedHrdc.Status == HrdcStatus.Removed)
                                {
                                    newHrd = false;
                                    break;// This is not a new hrdc, it was erased allready
                                }
                                else newHrd = false;
                                
                               
                                double removedHrd = 0;
                                // on regarde si ce hrd depasse le seuil de fusion: 
                                if (hrdToUpdate.CurrentDelta - detectedHrdc.CurrentDelta > mergedDetectionThreshold)
                                {
                                    
                                    detectedHrdc.Status = HrdcStatus.NewInConflict;
                                    removedHrd = hrdToUpdate.CurrentDelta - detectedHrdc.CurrentDelta;
                                    // Since delta = 5·log10(reference/peak), 10^(d/5) is a height
                                    // ratio. Subtracting 1 leaves the part of the combined peak
                                    // credited to the new entry. With d = 1.5: 10^0.3 − 1 ≈ 0.995.
                                    removedHrd = (Math.Pow(10, removedHrd / 5.0) - 1);
                                    detectedHrdc.LastCompliantDelta = detectedHrdc.CurrentDelta;
                                    // Converts that remaining ratio back into a delta on the
                                    // stored scale: 10 − 5·log10(0.995) ≈ 10.011 dB for the
                                    // example above.
                                    detectedHrdc.InitialDelta = hrdToUpdate.CurrentDelta - 5 * Math.Log10(removedHrd);
                                    // The stored entry keeps its pre-conflict compliant delta so
                                    // that DetecNewPositionAndSolveConflict can restore it if the
                                    // conflict is resolved.
                                    ponUpdated.DeltaBeforeConflict = ponUpdated.LastCompliantDelta;
                                    ponUpdated.CurrentDelta = detectedHrdc.CurrentDelta;
                                    ponUpdated.Status = HrdcStatus.ActiveInConflict;
                                    detectedHrdc.ID = hrdcId;
                                    detectedHrdc.CorrespondingSplitterID = splitterId;
                                    detectedHrdc.ServiceActivated = true;
                                    // Adds the detection object itself rather than a clone, unlike
                                    // the other append branches.
                                    ponToUpdate.HrdcList.Add(detectedHrdc);
                                    ponToUpdate.FiberReferenceExpired = true;
                                    break;
                                }// sinon, dans le traitement normal :
                                // LastCompliantDelta advances only while drift against the initial
                                // value and against the last compliant value stays under the Pon
                                // limits and the entry is not in conflict. It takes the previous
                                // CurrentDelta, so it trails the measurement by one step. Example:
                                // initial 10, current 10.3, last 10.1, limits 1 and 0.5 → it
                                // becomes 10.3.
                                if (hrdToUpdate.CurrentDelta - hrdToUpdate.InitialDelta < ponToUpdate.HrdDeltaLossVsReference
                                    && hrdToUpdate.CurrentDelta - hrdToUpdate.LastCompliantDelta < ponToUpdate.HrdDeltaLossVsLastMeasurement
                                    && hrdToUpdate.Status != HrdcStatus.ActiveInConflict)
                                {
                                    ponUpdated.LastCompliantDelta = hrdToUpdate.CurrentDelta;
                                }
                                double des = detectedHrdc.CurrentDelta;
                                ponUpdated.CurrentDelta = des;

                                break;
                            }

                        } // end foreach hrd in updateList
                        //si nouveau hrd, on l'active et on met a jour les valeur avant de le rajouter a lentrer,
                        if (newHrd)
                        {
                            // Only real new peaks are activated and named. Echoes and Removed
                            // detections are still appended so that they remain in the list as
                            // Removed, with their own ID text.
                            if (detectedHrdc.Status != HrdcStatus.Removed && !detectedHrdc.PossibleEcho)
                            {
                                detectedHrdc.Status = HrdcStatus.New;
                                detectedHrdc.ServiceActivated = true;
                                detectedHrdc.ID = hrdcId;
                            }
                            detectedHrdc.CorrespondingSplitterID = splitterId;
                            detectedHrdc.LastCompliantDelta = detectedHrdc.CurrentDelta;
                            detectedHrdc.InitialDelta = detectedHrdc.CurrentDelta;
                            ponToUpdate.HrdcList.Add((Hrdc)detectedHrdc.Clone());
                            ponToUpdate.FiberReferenceExpired = true;
                        }
                    }
                }
            }//end foreach hrd detecte
        }

        /// <summary>
        /// The index advances only when nothing was removed, so runs of consecutive echo entries
        /// are all deleted.
        /// </summary>
        private void ClearEchos()
        {
            for (int i = 0; i < ponToUpdate.HrdcList.Count;)
                if (ponToUpdate.HrdcList[i].PossibleEcho)
                    ponToUpdate.HrdcList.RemoveAt(i);
                else
                    i++;
        }

        

        /// <summary>
        /// For each non-echo detection, each non-detection peak between the first splitter and that
        /// detection is taken as a possible source. The spacing between source and detection is
        /// assumed to repeat, so the k-th echo is sought at about k times that spacing beyond the
        /// detection. Matching later detections that are strong enough are marked PossibleEcho and
        /// Removed.
        /// </summary>
        private void DetectPossibleHrdEcho()
        {
            int count = detectedHrdcList.Count;
            // the interesting range of digits is from somewhere above noise  (-10db??) down to the normal RI:
            double minSnr = (ponToUpdate.HrdcReflectance - -10.0) / 2.0;
            // Sources placed more than 2 before the first-stage splitter input are skipped, so
            // only peaks after the splitter can start an echo chain.
            double notEchoPosition = ponToUpdate.FirstStageSplitter.MeasuredInputPositionFromRbs - 2.0; // trying to detect echoes only after the first splitter
            for (int i=0; i<count; i++)
            {
                Hrdc detected = detectedHrdcList[i];
                if (detected.PossibleEcho)
                    continue;
                // Trying to detect the normal HRD from a non hrd peak:
                string address = "";
                foreach (Hrdc nonHrdPeak in nonHrdPeaks)
                {
                    // nonHrdPeaks comes from DetectHrdcByFit (the peak path leaves it empty), and
                    // this method relies on nonHrdPeaks being in position order for the break
                    // below.
                    if (nonHrdPeak.RelativeToReferencePosition < notEchoPosition)
                        continue;// Not an echo but a normal PON peak (1625+mux leakage)
                    if (nonHrdPeak.RelativeToReferencePosition >= detected.RelativeToReferencePosition)
                        break;

                    double snrMaxOnTheoricalEchoPosition = detected.CurrentDelta + detected.CurrentSnr;
                    // The expected extra loss per echo step is the larger of minSnr and the
                    // source-to-detection level difference plus half the configured reflectance.
                    double deltaThreshold = Math.Max(minSnr, nonHrdPeak.CurrentDelta - detected.CurrentDelta + ponToUpdate.HrdcReflectance/2);
                    double newMinimumDelta = detected.CurrentDelta + deltaThreshold;
                    double remainingSnr = detected.CurrentSnr - newMinimumDelta;
                    int nextIndex = i+1;
                    int echoNo = 1;
                    double currentPeak = detected.CurrentDelta;
                    // A pass that finds no candidate in range leaves remainingSnr at 0 and ends
                    // the chain. A pass that finds one raises newMinimumDelta, so the chain also
                    // ends once the detection's delta + SNR leaves 3 or less above that limit.
                    while (remainingSnr > 3)
                    {
                        // see from all next hrd if there is one that meet the echo condition:
                        remainingSnr = 0;
                        // Only detections after the last one examined are searched, so the chain
                        // assumes detectedHrdcList is in position order.
                        for (int idx = nextIndex; idx < count; idx++)
                        {
                            Hrdc possibleEcho = detectedHrdcList[idx];
                            double relativeSpacingNormal = detected.RelativeToReferencePosition - nonHrdPeak.RelativeToReferencePosition;
                            double relativeSpacingEcho = possibleEcho.RelativeToReferencePosition - detected.RelativeToReferencePosition;
                            // Example: source at 15, detection at 20, spacing 5; a candidate at
                            // 25.5 for echo 1 gives |5.5 − 5| = 0.5 < 0.8, and one at 30.3 for
                            // echo 2 gives |10.3/2 − 5| = 0.15, both in range.
                            bool echoIsInRange = (Math.Abs(relativeSpacingEcho / echoNo - relativeSpacingNormal) < 0.8);
                            if (echoIsInRange)
                            {
                                double threshold;
                                // Weaker candidates (SNR below 6) get a wider 2 dB margin below
                                // the expected minimum delta than stronger ones (0.7 dB).
                                if (possibleEcho.CurrentSnr < 6)
                                    threshold = 2;
                                else
                                    threshold = 0.7;
                                if (possibleEcho.CurrentDelta > newMinimumDelta - threshold)
                                {
                                    // there is an echo fitting theory !!
                                    possibleEcho.PossibleEcho = true;
                                    possibleEcho.PossibleEcho = true;
                                    possibleEcho.Status = HrdcStatus.Removed;
                                    // The echo's ID is replaced by text that gives the source and
                                    // detection positions converted through
                                    // ComputeHrdcPositionFromWdm.
                                    double tmp = ponToUpdate.ComputeHrdcPositionFromWdm(nonHrdPeak);
                                    address = "Echo" + echoNo.ToString() + " con:" + tmp.ToString("f") + "m;";
                                    tmp = ponToUpdate.ComputeHrdcPositionFromWdm(detected);
                                    address += " HRD:" + tmp.ToString("f") + "m;";
                                    possibleEcho.ID = address;
                                    // Stores how far the echo's delta lies above the expected
                                    // minimum.
                                    possibleEcho.DeltaBeforeConflict = possibleEcho.CurrentDelta - newMinimumDelta;
                                }
                                // update the new limit for the next:
                                deltaThreshold = Math.Max(deltaThreshold, (possibleEcho.CurrentDelta - detected.CurrentDelta) / echoNo);
                                newMinimumDelta += deltaThreshold;
                                remainingSnr = snrMaxOnTheoricalEchoPosition - newMinimumDelta;
                                nextIndex = idx+1;
                                break;

                            }
                        }// end foreach
                        echoNo++;
                    }
                }// end foreach peak
            } // end foreach detected peak
        }

        /// <summary>
        /// Remeasures every stored entry from the on trace, then re-baselines Active entries that
        /// came in stronger than expected. Fault statistics are recomputed afterwards. When no
        /// entry exceeds the deviation threshold, both fault positions are reset to
        /// Double.MinValue.
        /// </summary>
        public void UpdateHrdcMeasurementsFromTrace()
        {
            UpdateFittedHrdcLevel();
            foreach (Hrdc hrd in ponToUpdate.HrdcList)
                if (hrd.Status == HrdcStatus.Active && hrd.CurrentDelta - hrd.InitialDelta < -0.5)
                {
                    hrd.InitialDelta = hrd.CurrentDelta;
                    hrd.LastCompliantDelta = hrd.CurrentDelta;
                } // patch for problems occurring often in the first measurements;
            FaultCorrelation correlation = new FaultCorrelation();
            correlation.PonObject = ponToUpdate;
            correlation.ComputeAllHrdStats();
            if (correlation.NumberOfHrdOverDeviationThreshold == 0)
            {
                ponToUpdate.FaultPosition = Double.MinValue;
                ponToUpdate.MaxFaultPosition = Double.MinValue;
            }
        }

        /// <summary>
        /// Measures the reference peak and each entry's peak on the summed raw data, using the raw
        /// reference index so that positions relative to the reference map onto sample indices. The
        /// level is turned into CurrentDelta = 5·log10(referenceHeight/peakHeight), for example
        /// heights 1000 and 10 give 10 dB.
        /// </summary>
        private void UpdateFittedHrdcLevel()
        {
            int indexRef = FindReferencePeakIndexOnRawData(onHrdcTrace, ponToUpdate.OnOtdrCalibration);
            double refPeakHeight;
            double refPeakWidth;
            MeasurePeakOnRawDataFromFittedPosition(onHrdcTrace, 0, indexRef, out refPeakHeight, out refPeakWidth);

            double[] samples = onHrdcTrace.Samples;
            // refPeakLevel is the highest processed sample between 1.5 before and 2 after the
            // calibrated reference; the window is clamped to the array bounds.
            int i1_ref = Math.Max(0, onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain - 1.5));
            int i2_ref = Math.Min(samples.Length, onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain + 2));
            double refPeakLevel = DspTools.Max(samples, i1_ref, i2_ref);

            foreach (Hrdc hrd in ponToUpdate.HrdcList)
            {
                // Runs before the remeasure, so LastCompliantDelta takes the previous CurrentDelta
                // when that value was compliant. A drop of mergedDetectionThreshold or more blocks
                // it. Example with threshold 1: current 8.8 against last 10 gives −1.2, so it
                // stays at 10.
                if (hrd.CurrentDelta - hrd.InitialDelta < ponToUpdate.HrdDeltaLossVsReference
                    && hrd.CurrentDelta - hrd.LastCompliantDelta < ponToUpdate.HrdDeltaLossVsLastMeasurement
                    && hrd.Status != HrdcStatus.Removed 
                    && hrd.CurrentDelta - hrd.LastCompliantDelta> -mergedDetectionThreshold)
                {
                    hrd.LastCompliantDelta = hrd.CurrentDelta;
                }

                double peakHeight;
                double peakWidth;
                MeasurePeakOnRawDataFromFittedPosition(onHrdcTrace, hrd.RelativeToReferencePosition, indexRef, out peakHeight, out peakWidth);
                // Heights are compared as magnitudes, so a negative mean of the summed samples
                // still yields a finite logarithm.
                peakHeight = Math.Abs(peakHeight);
                hrd.CurrentDelta = 5 * Math.Log10(refPeakHeight / peakHeight);
                // SNR is the reference level minus this entry's delta minus the trace's RMS noise.
                hrd.CurrentSnr = refPeakLevel - hrd.CurrentDelta - onHrdcTrace.RmsNoise;

            }
        }

        private void UpdateHrdcMeasurementsByPeak()
        {
            //find reference peak:
            double[] samples = onHrdcTrace.Samples;
            int i1 = Math.Max(0, onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain - 1.25));
            int i2 = Math.Min(samples.Length, onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain + 1.25));
            int indexRef = DspTools.MaxIndex(samples, i1, i2);
            foreach (Hrdc hrd in ponToUpdate.HrdcList)
            {
                int j1 = Math.Max(0, onHrdcTrace.ConvertPositionToSampleIndex(hrd.RelativeToReferencePosition - positionTolerance)+indexRef);
                int j2 = Math.Min(samples.Length, onHrdcTrace.ConvertPositionToSampleIndex(hrd.RelativeToReferencePosition + positionTolerance)+indexRef);
                int indexPeak = DspTools.MaxIndex(samples, j1, j2);
                if (hrd.CurrentDelta - hrd.InitialDelta < ponToUpdate.HrdDeltaLossVsReference
                    && hrd.CurrentDelta - hrd.LastCompliantDelta < ponToUpdate.HrdDeltaLossVsLastMeasurement 
                    && hrd.Status != HrdcStatus.Removed)
                {
                    hrd.LastCompliantDelta = hrd.CurrentDelta;
                }
                hrd.CurrentDelta = samples[indexRef] - samples[indexPeak];
                hrd.CurrentSnr = samples[indexPeak] - onHrdcTrace.RmsNoise;
            }
        }


        public void DetectHrdcFromTraces()
        {
            // Falls back to the UseFitReflectance setting.
            DetectHrdcFromTraces(useFitReflectance);
        }

        /// <summary>
        /// It is necessary to set the onTrace and the offTrace and the ponObject.
        /// </summary>
        public void DetectHrdcFromTraces(bool useFitReflectance)
        {
            AnalyseTraceAndMerged(); // to get the events not yet detected.

            // The parameter shadows the field, so this choice does not change UseFitReflectance.
            if (useFitReflectance)
            {
                FitReflectance fitRef = new FitReflectance();
                fitRef.FitEvents(onHrdcTrace);
                // The fitted reference position replaces the on-trace calibration value in the
                // Pon. That value persists and is used by every later measurement.
                ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain = fitRef.ComputedReferencePosition;
                DetectHrdcByFit();
            }
            else
                DetectHrdcByPeaks();

            DetectPossibleHrdEcho();
        }

        /// <summary>
        /// Takes peak positions from the on-trace event table, refines the on and off reference
        /// positions, and keeps each peak whose on-trace level exceeds the compensated off-trace
        /// level by at least OnOffHrdDelta. This path leaves nonHrdPeaks empty, so echo detection
        /// finds no sources after it.
        /// </summary>
        private void DetectHrdcByPeaks()
        {
            // Find hrdc position from onTrace peaks, and compare each of them with the level of the offTrace:
            DetectedHrdcList.Clear();
            nonHrdPeaks = new HrdcCollection();

            double[] peakPositions = FindEventsPeakPositions();
            FindRefPosition();   // Refines the reference peak position on the OnHrdcTrace: (correct the delay of the box or of the measurement)
            // There is a new position of reference... so find the position in offTrace if different, from the best known:
            double[] onTraceSamples = onHrdcTrace.Samples;
            double[] offTraceSamples = offHrdcTrace.Samples;
            int i1 = Math.Max(0, offHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain - 1.5));
            int i2 = Math.Min(offTraceSamples.Length, offHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain + 1.5));
            // Re-finds the off-trace reference as the maximum within 1.5 of its calibrated
            // position and writes it back to the off calibration.
            int indexRef = DspTools.MaxIndex(offTraceSamples, i1, i2);

            ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain = offHrdcTrace.ConvertSampleIndexToPosition(indexRef);
            // And finally compare the two peak level in order to find hrd position:
            double compensatedReferenceLevel = onTraceSamples[onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain)] - offTraceSamples[indexRef];
            compensatedReferenceLevel += ponToUpdate.OnOtdrCalibration.LossCalibrationFactor - ponToUpdate.OffOtdrCalibration.LossCalibrationFactor;

            // For each peak in trace 1: see if the signal level in trace 2 fall below the threshold:
            for (int i = 0; i < peakPositions.Length; i++)
            {
                double relativePosition = peakPositions[i];
                // Adds a position-proportional correction for the different typical fiber
                // attenuations of the two calibrations. peakPositions holds positions on the on
                // trace, not relative ones.
                double compensationOnFiber = relativePosition * (ponToUpdate.OnOtdrCalibration.FiberCharacteristics.TypicalFiberAttenuation
                                                             - ponToUpdate.OffOtdrCalibration.FiberCharacteristics.TypicalFiberAttenuation);
                compensationOnFiber += compensatedReferenceLevel;
                int onDatasamplIndex = onHrdcTrace.ConvertPositionToSampleIndex(relativePosition);
                double onTracePeakLevel = onTraceSamples[onDatasamplIndex];
                int indexPeakOnOffTrace = indexRef + offHrdcTrace.ConvertPositionToSampleIndex(relativePosition - ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain);
                int i1_off = Math.Max(0, indexPeakOnOffTrace - offHrdcTrace.ConvertPositionToSampleIndex(0.25));
                // The off-trace level is the maximum within 0.25 either side of the mapped index,
                // which absorbs small misalignments between the two traces.
                int i2_off = Math.Min(offTraceSamples.Length, indexPeakOnOffTrace + offHrdcTrace.ConvertPositionToSampleIndex(0.25));
                int indexPeakMaxOnOffTrace = DspTools.MaxIndex(offTraceSamples, i1_off, i2_off);
                double offTracePeakLevel = offTraceSamples[indexPeakMaxOnOffTrace] + compensationOnFiber;

                // Example: on level 20, off peak 10, compensation 3 gives 20 − 13 = 7; with
                // OnOffHrdDelta 5 the peak is kept. Equality also qualifies.
                if (onTracePeakLevel - offTracePeakLevel >= ponToUpdate.OnOffHrdDelta)
                {
                    Hrdc detectedHrd = new Hrdc();
                    detectedHrd.CurrentDelta = onTraceSamples[onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain)]
                                           - onTraceSamples[onHrdcTrace.ConvertPositionToSampleIndex(relativePosition)];
                    detectedHrd.CurrentSnr = onTraceSamples[onHrdcTrace.ConvertPositionToSampleIndex(relativePosition)] - onHrdcTrace.RmsNoise;
                    // Stored relative to the refined on-trace reference.
                    detectedHrd.RelativeToReferencePosition = relativePosition - ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain;
                    detectedHrd.Status = HrdcStatus.New;
                    DetectedHrdcList.Add(detectedHrd);
                }
            }
        }

        /// <summary>
        /// Classifies every physical event after the first, or each of its sub-events, by comparing
        /// its fitted on-trace delta with its compensated off-trace delta. Peaks that pass go to
        /// DetectedHrdcList; the rest go to nonHrdPeaks for echo detection. Sub-events that crowd
        /// each other are marked NewInConflict.
        /// </summary>
        private void DetectHrdcByFit()
        {
            // Find hrdc position from onTrace peaks, and compare each of them with the level of the offTrace:
            DetectedHrdcList.Clear();
            nonHrdPeaks = new HrdcCollection();

            double[] offTraceSamples = offHrdcTrace.Samples;
            int i1 = Math.Max(0, offHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain - 1.5));
            int i2 = Math.Min(offTraceSamples.Length, offHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain + 1.5));
            int indexRef = DspTools.MaxIndex(offTraceSamples, i1, i2);
            ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain = offHrdcTrace.ConvertSampleIndexToPosition(indexRef);
           
            //And finally compare the two peak level in order to find hrd position:
            // compute compensatedReferenceLevel:
            double refPeakOffCalibratedLevel = offTraceSamples[indexRef] - (ponToUpdate.OnOtdrCalibration.LossCalibrationFactor - ponToUpdate.OffOtdrCalibration.LossCalibrationFactor);
            int indexRef_on = FindReferencePeakIndexOnRawData(onHrdcTrace, ponToUpdate.OnOtdrCalibration);
            double[] samples = onHrdcTrace.Samples;
            int i1_ref = Math.Max(0, onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain - 1.5));
            int i2_ref = Math.Min(samples.Length, onHrdcTrace.ConvertPositionToSampleIndex(ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain + 2));
            double refPeakLevel = DspTools.Max(samples, i1_ref, i2_ref);
            
            double rawFitPeakHeight;
            double rawFitPeakWidth;
            // Reference peak height measured at relative position 0, the base for every 5·log10
            // delta below.
            MeasurePeakOnRawDataFromFittedPosition(onHrdcTrace, 0, indexRef_on, out rawFitPeakHeight, out rawFitPeakWidth);
            rawFitPeakHeight = Math.Abs(rawFitPeakHeight);
            // For each peak in trace 1: see if the signal level in trace 2 fall below the threshold:
            for (int i = 1; i < onHrdcTrace.PhysicalEvents.Count; i++)
            {
                PhysicalEvent peak = onHrdcTrace.PhysicalEvents[i];
                double offTracePeakLevel = 0;
                double rawPeakHeight = 0;
                if (peak.SubEvents.Count > 0)
                {
                    for (int j = 0; j < peak.SubEvents.Count; j++)
                    {
                        SubEvent subEvent = peak.SubEvents[j];
                        offTracePeakLevel = ComputeOffTracePeakDelta(offTraceSamples, subEvent.Position, refPeakOffCalibratedLevel);
                        double hrdRawFitPeakHeight;
                        double hrdRawFitPeakWidth;
                        MeasurePeakOnRawDataFromFittedPosition(onHrdcTrace, subEvent.Position, indexRef_on, out hrdRawFitPeakHeight, out hrdRawFitPeakWidth);
                        hrdRawFitPeakHeight = Math.Abs(hrdRawFitPeakHeight);
                        // Delta from height ratio. Example: reference height 1000, sub-event
                        // height 100 gives 5·log10(10) = 5 dB.
                        rawPeakHeight = 5 * Math.Log10(rawFitPeakHeight / hrdRawFitPeakHeight);
                        Hrdc detectedHrd = new Hrdc();
                        detectedHrd.CurrentDelta = rawPeakHeight;
                        detectedHrd.CurrentSnr = refPeakLevel - rawPeakHeight - onHrdcTrace.RmsNoise;
                        detectedHrd.RelativeToReferencePosition = subEvent.Position;
                        detectedHrd.Status = HrdcStatus.New;

                        // A peak qualifies when its off-trace delta exceeds its on-trace delta by
                        // strictly more than OnOffHrdDelta. Example: 15 against 8 with limit 5
                        // gives 7 > 5, so it is kept.
                        if (offTracePeakLevel - rawPeakHeight> ponToUpdate.OnOffHrdDelta)
                        {
                            bool checkNeighbourRight = true;
                            bool checkNeighbourLeft = true;
                            // With a single sub-event j is both first and last, so both checks
                            // are turned off.
                            if (j == 0)
                                checkNeighbourLeft = false;
                            if (j == peak.SubEvents.Count - 1)
                                checkNeighbourRight = false;
                            
                            // Neighbours are compared whether or not they qualify themselves.
                            // Example: sub-events at 3.00, 3.30 and 4.00 with threshold 0.38 mark
                            // the first two NewInConflict and leave the third New.
                            if (checkNeighbourRight && peak.SubEvents[j+1].Position - subEvent.Position < mergedInDistanceThreshold)
                            {
                                detectedHrd.Status = HrdcStatus.NewInConflict;
                            }
                            if (checkNeighbourLeft && subEvent.Position - peak.SubEvents[j-1].Position < mergedInDistanceThreshold)
                            {
                                detectedHrd.Status = HrdcStatus.NewInConflict;
                            }
                            DetectedHrdcList.Add(detectedHrd);
                        }
                        else
                        {
                            nonHrdPeaks.Add(detectedHrd);
                        }
                    }
                }
                else
                {
                    offTracePeakLevel = ComputeOffTracePeakDelta(offTraceSamples, peak.Position, refPeakOffCalibratedLevel);
                    double hrdRawFitPeakHeight;
                    double hrdRawFitPeakWidth;
                    MeasurePeakOnRawDataFromFittedPosition(onHrdcTrace, peak.Position, indexRef_on, out hrdRawFitPeakHeight, out hrdRawFitPeakWidth);
                    hrdRawFitPeakHeight = Math.Abs(hrdRawFitPeakHeight);
                    rawPeakHeight = 5 * Math.Log10(rawFitPeakHeight / hrdRawFitPeakHeight);

                    Hrdc detectedHrd = new Hrdc();
                    detectedHrd.CurrentDelta = rawPeakHeight;
                    detectedHrd.CurrentSnr = detectedHrd.CurrentSnr = refPeakLevel - rawPeakHeight - onHrdcTrace.RmsNoise;
                    detectedHrd.RelativeToReferencePosition = peak.Position;
                    if (offTracePeakLevel - rawPeakHeight > ponToUpdate.OnOffHrdDelta)
                    {
                        detectedHrd.Status = HrdcStatus.New;
                        DetectedHrdcList.Add(detectedHrd);
                    }
                    else
                    {
                        nonHrdPeaks.Add(detectedHrd);
                    }
                }
            }
        }

        /// <summary>
        /// Averages the three summed samples centred on the mapped index to get the peak height. It
        /// then measures full width at half maximum around the highest of those three samples by
        /// linear interpolation. The width comes out NaN when a side has no half-maximum crossing
        /// within 0.75 of the summit; the height is set either way.
        /// </summary>
        private void MeasurePeakOnRawDataFromFittedPosition(SinglePulseTrace trace, double relativePosition, int referenceSummitIndex, out double peakHeight, out double peakWidth)
        {
            double threshold = 0.75;
            // Spacing is taken from two adjacent samples, so the trace is treated as evenly
            // sampled.
            double sampleSpacing = trace.ConvertSampleIndexToPosition(2) - trace.ConvertSampleIndexToPosition(1);
            AcquisitionData acqData = new AcquisitionData();
            // With several acquisitions the high-gain one is used; a single acquisition is used
            // whatever its gain.
            if (trace.AcquisitionDatas.Count > 1)
            {
                foreach(AcquisitionData data in trace.AcquisitionDatas)
                {
                    if ((GainMode)data.GainMode == GainMode.High)
                    {
                        acqData = data;
                        break;
                    }
                }
            }
            else
            {
                acqData = trace.AcquisitionDatas[0];
            }
            int iBeforeSummit = 0;
            int iAfterSummit = 0;
            // Both accepted phase counts give a window of one sample either side; any other count
            // throws.
            switch (acqData.NumberOfPhases)
            {
                case 32:
                    iBeforeSummit = 1;
                    iAfterSummit = 1;
                    break;
                case 64:
                    iBeforeSummit = 1;
                    iAfterSummit = 1;
                    break;
                default:
                    throw new Exception("Trace must be acquired with 64 or 32 phases");
            }
            // Offsets the reference summit index by the sample distance of relativePosition from
            // position 0, so an index offset in ConvertPositionToSampleIndex cancels out.
            int abscissa = referenceSummitIndex + trace.ConvertPositionToSampleIndex(relativePosition) - trace.ConvertPositionToSampleIndex(0);
            int fitRange_2ns_i1 = abscissa - iBeforeSummit;
            int fitRange_2ns_i2 = abscissa + iAfterSummit;
            peakHeight = DspTools.Mean(acqData.SummedSamples, fitRange_2ns_i1, fitRange_2ns_i2 + 1);
            double maxValueInRange = DspTools.Max(acqData.SummedSamples, fitRange_2ns_i1, fitRange_2ns_i2 + 1);
            int summitIndex = DspTools.MaxIndex(acqData.SummedSamples, fitRange_2ns_i1, fitRange_2ns_i2  + 1);


            double searchRange = threshold / sampleSpacing;
            // Example: spacing 0.1 gives searchRange 7.5 and (int)8.0 = 8 samples each side of the
            // summit.
            int newFitRange_i1 = summitIndex - (int)(searchRange + 0.5);
            int newFitRange_i2 = summitIndex + (int)(searchRange + 0.5);

            // search for half maximum value points:
            double threshLevel = 0.5 * maxValueInRange;
            double widthLeft = double.NaN;
            for (int i = summitIndex; i >= newFitRange_i1; i--)
            {
                if (acqData.SummedSamples[i] <= threshLevel && acqData.SummedSamples[i + 1] > threshLevel)
                {
                    // Interpolates the fractional crossing. Example: half-maximum 50 between
                    // samples 40 and 60 gives alpha 0.5, so the left width is (summit − i − 0.5)
                    // samples times the spacing.
                    double alpha = (threshLevel - acqData.SummedSamples[i]) / (acqData.SummedSamples[i + 1] - acqData.SummedSamples[i]);
                    widthLeft = (summitIndex - i - alpha) * sampleSpacing;
                    break;
                }
            }
            if (double.IsNaN(widthLeft))
            {
                peakWidth = double.NaN;
                return;
            }

            double widthRight = double.NaN;
            for (int i = summitIndex; i <= newFitRange_i2; i++)
            {
                if (acqData.SummedSamples[i] <= threshLevel && acqData.SummedSamples[i - 1] > threshLevel)
                {
                    double alpha = (threshLevel - acqData.SummedSamples[i - 1]) / (acqData.SummedSamples[i] - acqData.SummedSamples[i - 1]);
                    widthRight = (i - 1 - summitIndex + alpha) * sampleSpacing;
                    break;
                }
            }
            if (double.IsNaN(widthRight))
            {
                peakWidth = double.NaN;
                return;
            }
            peakWidth = widthLeft + widthRight;
        }


        /// <summary>
        /// Finds the raw-sample maximum between 1.5 before (not below 0) and 3 after the calibrated
        /// reference. It then shifts that index by the difference in length between the first
        /// acquisition's summed samples and the raw samples, to address SummedSamples. Example:
        /// lengths 10000 and 9800 with raw index 150 give 350.
        /// </summary>
        private int FindReferencePeakIndexOnRawData(SinglePulseTrace trace, OtdrCalibration otdrCalibration)
        {
            double refPosition = otdrCalibration.ReferencePositionNormalGain;
            int i1 = trace.ConvertPositionToSampleIndex(Math.Max(0, refPosition - 1.5));
            int i2 = trace.ConvertPositionToSampleIndex(refPosition + 3);
            int indexRefRawData = DspTools.MaxIndex(trace.RawSamples, i1, i2);
            int firstIndxOfRaw = trace.AcquisitionDatas[0].SummedSamples.Length - trace.RawSamples.Length;
            return indexRefRawData + firstIndxOfRaw;
        }

        /// <summary>
        /// Moves the on-trace calibration reference to the highest processed sample within 3 of its
        /// current value.
        /// </summary>
        private void FindRefPosition()
        {
            double refPos = ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain; // from calibration.
            double range = 3.0;
            double[] samples = onHrdcTrace.Samples;
            int i1 = Math.Max(0, onHrdcTrace.ConvertPositionToSampleIndex(refPos - range));
            int i2 = Math.Min(samples.Length, onHrdcTrace.ConvertPositionToSampleIndex(refPos + range));
            int i = DspTools.MaxIndex(samples, i1, i2);
            ponToUpdate.OnOtdrCalibration.ReferencePositionNormalGain = onHrdcTrace.ConvertSampleIndexToPosition(i);
        }

        /// <summary>
        /// First counts the positions, then fills them. A physical event gives one position per
        /// sub-event, or, with none, the highest sample between its two cursors. Other events are
        /// ignored. Example: one event with two sub-events, one without, and one non-physical give
        /// three positions.
        /// </summary>
        private double[] FindEventsPeakPositions()
        {
            // Transforms all event position (position of the cursorA) into a real peak position.
            EventCollection events = onHrdcTrace.EventTable;
            int count = 0;
            for (int i = 0; i < events.Count; i++)
            {
                //We assume that there is no physical event with a subevent near a reference, so not latter consideration when detecting the reference
                if (events[i] is PhysicalEvent)
                {
                    if (((PhysicalEvent)events[i]).SubEvents.Count > 0)
                    {
                        for (int j = 0; j < ((PhysicalEvent)events[i]).SubEvents.Count; j++)
                            count++;
                    }
                    else
                        count++;
                }
            }
            double[] peaks = new double[count];
            int idx = 0;
            for (int i = 0; i < events.Count; i++)
            {
                if (events[i] is PhysicalEvent)
                {
                    PhysicalEvent pev = events[i] as PhysicalEvent;
                    if (pev.SubEvents.Count > 0)
                    {
                        for (int j = 0; j < pev.SubEvents.Count; j++)
                        {
                            peaks[idx] = onHrdcTrace.ConvertSampleIndexToPosition(pev.SubEvents[j].PeakPositionIndex);
                            idx++;
                        }
                    }
                    else
                    {
                        int pkIndex = DspTools.MaxIndex(onHrdcTrace.Samples, pev.CursorAIndex, pev.CursorBIndex);
                        peaks[idx] = onHrdcTrace.ConvertSampleIndexToPosition(pkIndex);
                        idx++;
                    }
                }
            }
            return peaks;
        }

        /// <summary>
        /// Collects up to three free negative offsets by scanning −1 to −19.5 in 0.5 steps, then
        /// positive offsets from 1 until six in total. An offset is free when no stored entry lies
        /// within 0.9 of the shifted position. Fewer negatives leave room for more positives, and
        /// the result is sorted ascending.
        /// </summary>
        public double[] SuggestLengthModification(int idxNewHrdInConflict)
        {
            System.Collections.ArrayList suggestions = new System.Collections.ArrayList();
            double newPosition;

            bool newHrd = true;
            for (double val = -1; val > -20; val -= 0.5)
            {
                newHrd = true;
                newPosition = ponToUpdate.HrdcList[idxNewHrdInConflict].RelativeToReferencePosition + val;
                foreach (Hrdc hrd in ponToUpdate.HrdcList)
                    if (Math.Abs(newPosition - hrd.RelativeToReferencePosition) < 0.9)
                    {
                        newHrd = false;
                        break;
                    }
                if (newHrd)
                {
                    suggestions.Add(val);
                    if (suggestions.Count >= 3)
                        break;
                }
            }
            for (double val = 1; val < 20; val += 0.5)
            {
                newHrd = true;
                newPosition = ponToUpdate.HrdcList[idxNewHrdInConflict].RelativeToReferencePosition + val;
                foreach (Hrdc hrd in ponToUpdate.HrdcList)
                    if (Math.Abs(newPosition - hrd.RelativeToReferencePosition) < 0.9)
                    {
                        newHrd = false;
                        break;
                    }
                if (newHrd)
                {
                    suggestions.Add(val);
                    if (suggestions.Count >= 6)
                        break;
                }
            }
            suggestions.Sort();
            double[] output = (double[])suggestions.ToArray(typeof(double));
            return output;
        }

        /// <summary>
        /// Reruns detection and list update for the conflict entry at the given index. If exactly
        /// one entry was appended, it returns that entry's position minus the candidate's;
        /// otherwise it returns double.MaxValue. When a nearby ActiveInConflict entry is found,
        /// that entry's compliant delta is restored and the candidate is removed.
        /// </summary>
        public double DetecNewPositionAndSolveConflict(int idxNewHrdInConflict)
        {
            // Shifts the index down for each echo before it, since ClearEchos removes those.
            // Example: index 5 with echoes at 1 and 3 becomes 3.
            for (int i = idxNewHrdInConflict - 1; i >= 0; i--)
                if (ponToUpdate.HrdcList[i].PossibleEcho)
                    idxNewHrdInConflict--;
            ClearEchos();
            int count = ponToUpdate.HrdcList.Count;
            Hrdc hrdCondidate = (ponToUpdate.HrdcList[idxNewHrdInConflict] as Hrdc);
            // Echoes were just cleared and the update only appends, so the candidate keeps its
            // index for the removal below. Echo entries appended during the update count toward
            // the change in length.
            DetectHrdcFromTraces();
            UpdatePonHrdcList(hrdCondidate.ID, hrdCondidate.CorrespondingSplitterID);
            int newcount = ponToUpdate.HrdcList.Count;
            count = newcount-count;
            if (count == 1) // if the new HRD is validated in the new measurement, solve conflict!
            {
                Hrdc newHrd = ponToUpdate.HrdcList[newcount - 1];
                double difLength = newHrd.RelativeToReferencePosition - hrdCondidate.RelativeToReferencePosition;
                bool solved = false;
                foreach (Hrdc hrdInConflit in ponToUpdate.HrdcList)
                    if (hrdInConflit.Status == HrdcStatus.ActiveInConflict)
                        if (Math.Abs(hrdCondidate.RelativeToReferencePosition - hrdInConflit.RelativeToReferencePosition) < 0.6)// hrdcOn conflict again:
                        {
                            // If the new entry is still in conflict within 0.6 of the same entry,
                            // that entry stays ActiveInConflict and only its compliant delta is
                            // restored. Otherwise it is set back to Active.
                            if (newHrd.Status == HrdcStatus.NewInConflict 
                                && Math.Abs(hrdInConflit.RelativeToReferencePosition - newHrd.RelativeToReferencePosition) < 0.6)// still a conflict
                            {
                                hrdInConflit.LastCompliantDelta = hrdInConflit.DeltaBeforeConflict;
                                solved = true;
                                break;
                            }
                            hrdInConflit.Status = HrdcStatus.Active;
                            hrdInConflit.LastCompliantDelta = hrdInConflit.DeltaBeforeConflict;
                            solved = true;
                            break;
                        }
                if (solved)
                    ponToUpdate.HrdcList.RemoveAt(idxNewHrdInConflict);
                // The position difference is returned even when no matching conflict entry was
                // found and nothing was removed.
                return difLength;
            }
            return double.MaxValue;
        }

        /// <summary>
        /// Off-trace delta at a relative position: the calibrated reference level minus the highest
        /// off sample within positionTolerance either side, plus an attenuation correction
        /// proportional to position. Example: reference 30, peak 18, correction 0.1 gives 12.1.
        /// </summary>
        private double ComputeOffTracePeakDelta(double[] samples, double relativePosition, double compensatedReferencePeakLevel)
        {
            int i1 = offHrdcTrace.ConvertPositionToSampleIndex(relativePosition - positionTolerance + ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain);
            int i2 = offHrdcTrace.ConvertPositionToSampleIndex(relativePosition + positionTolerance + ponToUpdate.OffOtdrCalibration.ReferencePositionNormalGain);
            double offTracePeakLevel = DspTools.Max(samples, i1, i2);
            double compensationOnFiber = relativePosition * (offHrdcTrace.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation
                - onHrdcTrace.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation);
            return compensatedReferencePeakLevel - offTracePeakLevel + compensationOnFiber;
        }

        public bool ReactivateRemovedHrd(int idxRemovedHrd)
        {
            return ReactivateRemovedHrd(idxRemovedHrd, 5);
        }

        public bool ReactivateRemovedHrd(int idxRemovedHrd, double positionTolerance)
        {
            
            return true;
        }


    }
}
