/*
 * Finds the events on an OTDR trace (reflections, positive and negative splices and the fiber end)
 * and refines their cursors, working on the event list held in trc.PhysicalEvents. Detect and
 * DetectUsingMeasuredNoise both check the trace, then switch trc to each acquisition's gain mode
 * and run reflectance detection before splice detection. They then hand the list to the cursor,
 * recovery and sub-event passes in a fixed order. Every helper reads and edits that one shared
 * list, so each step sees what the previous ones inserted, moved or removed. FindFiberSections is
 * a separate static entry point that builds a per-sample mask of clean fiber backscatter from one
 * acquisition, minus the local-error zones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Value;


namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds one trace layer and its measurement helper for a single detection run. Every method
    /// reads and edits trc.PhysicalEvents in place, and none of them returns a new list.
    /// </summary>
    internal class DetectEvents
    {
        /// <summary>
        /// Analysis settings copied from trc.Settings when the object is built. Later changes to
        /// trc.Settings are not seen through this field.
        /// </summary>
        private EventAnalysisSettings eas;
        private TraceLayerForAnalysis trc;
        private readonly TraceMeasurements traceMeasurements;
        /// <summary>
        /// Shared fitter reused by ValidateSectionSlope and EndOfFiberSM. Each Fit call replaces
        /// the state left by the previous one, so a Slope read here is only valid right after the
        /// Fit in the same method.
        /// </summary>
        readonly Lsa lsa = new Lsa();

        internal DetectEvents(TraceLayerForAnalysis trc, TraceMeasurements traceMeasurements)
        {
            eas = trc.Settings;
            this.trc = trc;
            this.traceMeasurements = traceMeasurements;
        }

        /// <summary>
        /// Runs detection with the DetectReflectance and DetectSplice helpers and then the full
        /// cursor-validation chain. If trc.VerifyTrace fails, the result is a single launch-level
        /// reflection at the analysis start, or no event at all when that start lies past the last
        /// sample.
        /// </summary>
        internal void Detect()
        {
            bool validTrace = trc.VerifyTrace();

            if (validTrace)
            {
                // Slots 0 to 2 hold the acquisitions for gain modes 0, 1 and 2. When several
                // acquisitions share a mode, the last one in the list wins. Acquisitions with any
                // other mode get no reflectance pass here.
                AcquisitionData[] acq = new AcquisitionData[3];
                for (int i = 0; i < this.trc.Trace.AcquisitionDatas.Count; i++)
                {
                    if (this.trc.Trace.AcquisitionDatas[i].GainMode == 0)
                    {
                        acq[0] = this.trc.Trace.AcquisitionDatas[i];
                    }
                    if (this.trc.Trace.AcquisitionDatas[i].GainMode == 1)
                    {
                        acq[1] = this.trc.Trace.AcquisitionDatas[i];
                    }
                    if (this.trc.Trace.AcquisitionDatas[i].GainMode == 2)
                    {
                        acq[2] = this.trc.Trace.AcquisitionDatas[i];
                    }
                }

                // Reflectance detection runs in gain-mode order 0, 1, 2 and skips empty slots. All
                // of it finishes before any splice detection, so the splice passes can see the
                // reflections already in the list.
                for (int i = 0; i < acq.Length; i++)
                {
                    if (acq[i] != null)
                    {
                        this.DetectReflectance(acq[i]);
                    }
                }

                // Splice detection covers every acquisition in list order, including ones the
                // gain-mode slots dropped. ChangeGainMode comes first because trc's sample views
                // follow the selected gain mode. An acquisition is skipped when its used portion
                // is no longer than one sample period.
                for (int i = 0; i < this.trc.Trace.AcquisitionDatas.Count; i++)
                {
                    AcquisitionData dataToDetect = this.trc.Trace.AcquisitionDatas[i];
                    this.trc.ChangeGainMode(dataToDetect.GainMode);

                    double range = dataToDetect.UsedPortionEnd - dataToDetect.UsedPortionStart;
                    if (range > dataToDetect.DeltaT)
                    {
                        DetectSplice spieceDetect = new DetectSplice(this.trc.Trace.NumberOfSamples);
                        spieceDetect.Detect(this.trc);
                    }
                }

                // Measure sets reflectance cursors before AddSubCursors, which needs final A/B
                // cursors to place the sub-cursors used by the splice and reflectance validations
                // that follow.
                FindCursorReflectance cursor = new FindCursorReflectance(trc, this.traceMeasurements);
                cursor.Measure();

                this.AddSubCursors();

                // Splice validation, reflectance validation and a second Measure alternate here.
                // Each call works on the cursors and event list exactly as the previous call left
                // them, so reordering these calls changes which events survive.
                FindCursorSplice spliceCursor = new FindCursorSplice(trc, this.traceMeasurements);
                spliceCursor.Validate();
                cursor.ValidateReflectance();
                cursor.Measure();
                spliceCursor.Validate();
                cursor.ValidateReflectance();
                spliceCursor.Validate();

                spliceCursor.CursorA();
                cursor.VerifyMerged(this.trc.VerifyMergedAfterEof);

                RecoveryAnalysis recoveryAnalysis = new RecoveryAnalysis(this.trc, this.traceMeasurements);
                recoveryAnalysis.Recovery();

                spliceCursor.CheckUndershootMM();

                // Walks from the last event down to index 0. If a call inserts or removes events
                // at or above i, the lower indices still to visit keep their positions.
                for (int i = trc.PhysicalEvents.Count - 1; i >= 0; i--)
                {
                    trc.ValidateSubEvents(i);
                }

                // Cursor clean-up, sub-cursor refresh and the multimode end-of-fiber search run
                // before the final merging and masking passes, so those passes see the
                // end-analysis position EndOfFiberMM may have moved.
                this.CursorValidation();
                this.FixSubCursors();
                this.EndOfFiberMM();

                cursor.MergeCloseEvents();
                cursor.CheckSubEventPosition();
                cursor.RemoveEventsInMask();
                cursor.ValidateEventsAfterSaturation();
                this.RemoveGainersInApdProtection();

                this.UpdateSubEventLaunchStatus();
            }
            else
            {
                // Fallback for a trace that fails verification. The event is still typed as a
                // reflection with LaunchLevel status, and it has zero width because both cursors
                // are set to AnalysisStartPosition.
                PhysicalEvent EOF = new PhysicalEvent();
                EOF.Type = EventType.Reflection;
                EOF.Status = EventStatus.LaunchLevel;
                if (this.trc.AnalysisStartPosition <= this.trc.Trace.Samples.Length - 1)
                {
                    EOF.CursorAIndex = this.trc.AnalysisStartPosition;
                    EOF.CursorBIndex = EOF.CursorAIndex;
                    this.trc.PhysicalEvents.Add(EOF);
                }
            }
        }

        /// <summary>
        /// Runs the measured-noise detection with line-splice detection, aggressive spatial
        /// averaging and projected level error all turned off.
        /// </summary>
        internal void DetectUsingMeasuredNoise()
        {
            this.DetectUsingMeasuredNoise(false, false, false);
        }

        /// <summary>
        /// Detects reflections and splices with thresholds built from pulse width, bandwidth and
        /// speckle noise. Splices are found in one pass plus repeated wider passes over long
        /// event-free gaps. The method then validates cursors and drops small events whose loss is
        /// within the fit noise. lineSpliceDection lowers the slope threshold on high-speckle
        /// traces and changes how the windows grow. useProjectedLevelError switches the noise
        /// estimate to projected fit errors.
        /// </summary>
        internal void DetectUsingMeasuredNoise(bool lineSpliceDection, bool aggressiveSpatialAveraging, bool useProjectedLevelError)
        {
            if (!useProjectedLevelError)
                aggressiveSpatialAveraging = false; // aggressiveSpatialAveraging can only be used when useProjectedLevelError is true 
            bool validTrace = trc.VerifyTrace();

            if (validTrace)
            {
                AcquisitionData[] acq = new AcquisitionData[3];
                for (int i = 0; i < this.trc.Trace.AcquisitionDatas.Count; i++)
                {
                    if (this.trc.Trace.AcquisitionDatas[i].GainMode == 0)
                    {
                        acq[0] = this.trc.Trace.AcquisitionDatas[i];
                    }
                    if (this.trc.Trace.AcquisitionDatas[i].GainMode == 1)
                    {
                        acq[1] = this.trc.Trace.AcquisitionDatas[i];
                    }
                    if (this.trc.Trace.AcquisitionDatas[i].GainMode == 2)
                    {
                        acq[2] = this.trc.Trace.AcquisitionDatas[i];
                    }
                }

                #region // Detect Reflectance Peak

                Detection det = new Detection(this.trc.Trace.NumberOfSamples);
                PhysicalEventCollection peak = new PhysicalEventCollection();

                // Mask of samples where splice detection may look. It starts all true, and each
                // detected reflection clears its A..B span. The splice section below also clears
                // the trace start and the region after each event.
                bool[] peakAnalysisIndex = new bool[this.trc.Samples.Length];
                for (int i = 0; i < peakAnalysisIndex.Length; i++)
                {
                    peakAnalysisIndex[i] = true;
                }

                for (int i = 0; i < acq.Length; i++)
                {
                    if (acq[i] != null)
                    {
                        AcquisitionData dataToDetect = acq[i];
                        this.trc.ChangeGainMode(dataToDetect.GainMode);

                        double range = dataToDetect.UsedPortionEnd - dataToDetect.UsedPortionStart;
                        if (range > dataToDetect.DeltaT)
                        {
                            // Example: a 100 ns pulse at a 2.5 ns period gives 40 samples. A 20
                            // MHz bandwidth gives a Fresnel width of 1/(2π·20e6) ≈ 7.96 ns, so
                            // Tmin = max(4, round(6.37)) = 6. deltaT = min(40, 18) = 18, and the
                            // Tmin/2 floor of 3 leaves it at 18.
                            int nbrSamplesInPulseWidth = (int)Math.Round(dataToDetect.NominalPulseWidth / dataToDetect.DeltaT);
                            double fresnelReflWidthSec = 1.0 / (2.0 * Math.PI * dataToDetect.Bandwidth);
                            int Tmin = Math.Max(4, (int)Math.Round(2.0 * fresnelReflWidthSec / dataToDetect.DeltaT));
                            int deltaT = Math.Min(nbrSamplesInPulseWidth, 3 * Tmin);
                            deltaT = Math.Max(deltaT, (int)(Tmin / 2.0));

                            int swipeSizeMin = Tmin;
                            det.Set(this.trc);
                            double minReflectionPeak = 0;
                            double speckleNoise = 0.0;

                            // MM traces have more preOT peaks than SM traces, workaround for cases where
                            // direct reflections are missed.
                            // Reason to reduce the noise level ok: preOT peaks have small extent.
                            if (dataToDetect.SpeckleNoiseFor10nsPulse > 0.0501)
                            {
                                // Both the peak threshold and the speckle offset are larger when
                                // the speckle noise per 10 ns pulse is above 0.0501. The same
                                // cut-off picks the splice slope threshold further down.
                                minReflectionPeak = 0.0471;
                                speckleNoise = 0.0046;
                            }
                            else
                            {
                                minReflectionPeak = 0.0183;
                                speckleNoise = 0.00277;
                            }

                            // The threshold shrinks with the square root of the pulse width in
                            // units of 10 ns. Example: 100 ns on the low-speckle branch gives
                            // 0.0183/√10 ≈ 0.00579, plus 0.00277, for about 0.00856.
                            minReflectionPeak /= Math.Sqrt((double)dataToDetect.NominalPulseWidth / 1e-8);
                            minReflectionPeak += speckleNoise;
                            float std = 6.0f;
                            // A wider 8-sigma detection limit is used for DirectReturn and PreOtdr
                            // traces and for speckle above 0.0521. Otherwise 6 is used.
                            if (this.trc.Trace.TraceType == OtdrTraceType.DirectReturn || this.trc.Trace.TraceType == OtdrTraceType.PreOtdr || dataToDetect.SpeckleNoiseFor10nsPulse > 0.0521)
                                std = 8.0f;

                            peak = det.DetectionPassReflectance(Tmin, 0, deltaT, minReflectionPeak, 0, this.trc.Samples.Length - 1, std);
                            for (int j = 0; j < peak.Count; j++)
                            {
                                this.trc.InsertEvent(peak[j]);
                            }

                            // A second, wider reflectance pass runs only when the pulse spans more
                            // samples than Tmin. Continuing the example, Tmin 6 becomes 18 (it is
                            // not halved because the pulse is not over 500 ns) and deltaT =
                            // min(40, 54) = 40. On decimated data Tmin is also capped by the
                            // lengths of the summed sample arrays.
                            if (Tmin < nbrSamplesInPulseWidth)
                            {
                                peak.Clear();
                                Tmin *= 3;
                                if (dataToDetect.NominalPulseWidth > 500e-9)
                                {
                                    Tmin /= 2;
                                }
                                if (dataToDetect.NumberOfAddedSamplesDecimation > 1)
                                {
                                    if (dataToDetect.SummedOffsetSamples != null)
                                        Tmin = Math.Min(Tmin, dataToDetect.SummedOffsetSamples.Length);
                                    if (dataToDetect.SummedSamples != null)
                                        Tmin = Math.Min(Tmin, dataToDetect.SummedSamples.Length);
                                }
                                deltaT = Math.Min(nbrSamplesInPulseWidth, 3 * Tmin);

                                peak = det.DetectionPassReflectance(Tmin, 0, deltaT, minReflectionPeak, 0, this.trc.Samples.Length - 1, std);

                                for (int j = 0; j < peak.Count; j++)
                                {
                                    this.trc.InsertEvent(peak[j]);
                                }
                            }

                            // Every event now in the list is masked from A to B inclusive,
                            // including events from acquisitions handled earlier. Splice detection
                            // therefore never starts inside a known reflection.
                            for (int j = 0; j < this.trc.PhysicalEvents.Count; j++)
                            {
                                for (int k = this.trc.PhysicalEvents[j].CursorAIndex; k <= this.trc.PhysicalEvents[j].CursorBIndex; k++)
                                {
                                    peakAnalysisIndex[k] = false;
                                }
                            }

                        }
                    }
                }

                #endregion // Detecting Reflection

                #region // Detect Splice

                PhysicalEventCollection spliceDetect = new PhysicalEventCollection();
                for (int i = 0; i < this.trc.Trace.AcquisitionDatas.Count; i++)
                {
                    AcquisitionData dataToDetect = this.trc.Trace.AcquisitionDatas[i];
                    this.trc.ChangeGainMode(dataToDetect.GainMode);

                    double range = dataToDetect.UsedPortionEnd - dataToDetect.UsedPortionStart;
                    if (range > dataToDetect.DeltaT)
                    {
                        det.Set(this.trc);

                        // Example: 40 pulse samples at 2.5 ns. The Fresnel width is the largest of
                        // the 42 MHz (or 50 MHz below 4 ns pulses) default, the acquisition
                        // bandwidth and the high-bandwidth filter; with 20 MHz that is 7.96 ns.
                        // deltaT = 6·max(1, round(3.18)) + 1 = 19, then max(40, 19) = 40, then at
                        // least 5, so 40.
                        int nbrSamplesInPulseWidth = (int)Math.Round(dataToDetect.NominalPulseWidth / dataToDetect.DeltaT);
                        double bandwidth = 42.0e6;
                        if (dataToDetect.NominalPulseWidth < 4.0e-9)
                            bandwidth = 50.0e6;
                        double fresnelReflWidthSec = Math.Max(1.0 / (2.0 * Math.PI * bandwidth), 1.0 / (2.0 * Math.PI * dataToDetect.Bandwidth));
                        fresnelReflWidthSec = Math.Max(fresnelReflWidthSec, 1.0 / (2.0 * Math.PI * dataToDetect.HighBandwidthFilter));
                        int deltaT = 6 * Math.Max(1, (int)Math.Round(fresnelReflWidthSec / dataToDetect.DeltaT)) + 1;
                        deltaT = Math.Max(nbrSamplesInPulseWidth, deltaT);
                        deltaT = Math.Max(5, deltaT);

                        // Continuing the example, swipeSize = round(40/4 + 0.1) = 10 and swipeIn =
                        // 40 + ceil(10/2) = 45. The Fresnel floor of round(3.18) = 3 does not
                        // change it.
                        int swipeSize = Math.Max((int)Math.Round(deltaT / 4.0 + 0.1), 1);
                        int swipeIn = nbrSamplesInPulseWidth + (int)Math.Ceiling(swipeSize / 2.0);

                        swipeIn = Math.Max(swipeIn, (int)Math.Round(fresnelReflWidthSec / dataToDetect.DeltaT));
                        // When removing splices from reflectances, the cursor A is further away on spatialy averaged traces (why?)
                        // At least for the first pass, increase swipeIn so we don't detect splices that fails when removing reflectance.
                        if (((fresnelReflWidthSec / dataToDetect.DeltaT / nbrSamplesInPulseWidth) > 0.75) || (this.trc.Trace.TraceType == OtdrTraceType.DirectReturn) 
                            || (this.trc.Trace.TraceType == OtdrTraceType.PreOtdr) || (dataToDetect.SpeckleNoiseFor10nsPulse > 0.0521))
                            swipeIn = Math.Min(deltaT, 3 * swipeIn);
                        // For vanilla traces with no indication of spatial averaging
                        // first pass should also be checking low SNR events positions further away from nominal
                        if ((fresnelReflWidthSec / dataToDetect.DeltaT / nbrSamplesInPulseWidth) < 0.1)
                        {
                            // In the example, 3.18/40 ≈ 0.08 is below 0.1, so swipeIn = max(3,
                            // ceil(45/2)) = 23. With decimation and 23 < 40 it would become
                            // min(26, 40) = 26.
                            swipeIn = Math.Max((int)Math.Round(fresnelReflWidthSec / dataToDetect.DeltaT),
                                 (int)Math.Ceiling(swipeIn / 2.0));
                            if (dataToDetect.NumberOfAddedSamplesDecimation > 1)
                                if (nbrSamplesInPulseWidth > swipeIn)
                                    swipeIn = Math.Min(swipeIn + 3, nbrSamplesInPulseWidth);
                        }
                            
                            

                        // Clears the mask from index 0 through deltaT inclusive, so the first
                        // splice pass never looks at the very start of the trace.
                        int swipeSizeMin = deltaT;
                        // Make sure we don't analyse data close to previous events, slope has to go down first.
                        for (int k = 0; k <= swipeSizeMin; k++)
                        {
                            peakAnalysisIndex[k] = false;
                        }
                        // Each event masks from its A cursor through A + max(2·swipeSize, pulse
                        // samples). Example: A = 500, swipeSize 10, 40 pulse samples: indices 500
                        // to 540 are masked. Indices past the trace end are skipped.
                        for (int k = 0; k < this.trc.PhysicalEvents.Count; k++)
                        {
                            int indexOfPeak = this.trc.PhysicalEvents[k].CursorAIndex;
                            double factorNSortSwipeIn = 2.0;
                            for (int j = Math.Max((int)(factorNSortSwipeIn * swipeSize), nbrSamplesInPulseWidth); 
                                indexOfPeak <= this.trc.PhysicalEvents[k].CursorAIndex + j; indexOfPeak++)
                            {
                                if (indexOfPeak < peakAnalysisIndex.Length)
                                    peakAnalysisIndex[indexOfPeak] = false;
                            }
                        }

                        double thresholdSlope = 0.0;
                        double minSpliceMargin = 0.0;
                        double speckleNoise = dataToDetect.SpeckleNoiseFor10nsPulse;

                        // A speckle above 0.0501 gets a 0.10 threshold, or 0.05 with line-splice
                        // detection, and a 0.01 margin. Otherwise 0.04 and 0.006 are used, with
                        // 0.02 for multimode traces that are not final-compensated.
                        if (speckleNoise > 0.0501)
                        {
                            thresholdSlope = 0.10;
                            if (lineSpliceDection)
                                thresholdSlope = 0.05;
                            minSpliceMargin = 0.01;
                        }
                        else
                        {
                            thresholdSlope = 0.04;
                            minSpliceMargin = 0.006;
                            // Workaround to miss fewer preOT peaks. This branch of the if-statement should only trigger for MM traces. 
                            if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode && (!(OlmMeasurement.IsTraceCompensatedFinal(trc.Trace))) )
                                thresholdSlope = 0.02;
                        }

                        // Converts the slope threshold to a linear ratio. Example: 0.04 gives
                        // 10^(0.008) − 1 ≈ 0.0186, divided by √10 for a 100 ns pulse ≈ 0.00588,
                        // plus the margin 10^(0.0012) − 1 ≈ 0.00277, for about 0.00865.
                        // DirectReturn and PreOtdr traces skip the pulse scaling unless the pulse
                        // exceeds 300 ns.
                        double thrSlopeDB = Math.Pow(10.0, thresholdSlope / 5.0) - 1.0;

                        if (this.trc.Trace.TraceType != OtdrTraceType.DirectReturn && this.trc.Trace.TraceType != OtdrTraceType.PreOtdr || this.trc.Trace.Pulse > 300e-9)
                            thrSlopeDB /= Math.Sqrt(dataToDetect.NominalPulseWidth / 1e-8);

                        thrSlopeDB += (Math.Pow(10.0, minSpliceMargin / 5.0) - 1.0);

                        // secondPass counts splice passes. The two arrays are handed to the first
                        // pass and read afterwards: the multimode gap masking uses the doubtful
                        // flags, and the B-marker adjustment uses both.
                        int secondPass = 0;
                        bool[] lpPrimarySpliceOutlier = new bool[this.trc.Samples.Length];
                        bool[] lpPrimaryDoubtfulSplice = new bool[this.trc.Samples.Length];
                        // The first pass uses 6 sigma, 4 with line-splice detection, and 12 for
                        // DirectReturn or PreOtdr traces; the last of these overrides line-splice
                        // detection.
                        float std = 6.0f;
                        if (lineSpliceDection)
                            std = 4.0f;
                        if (this.trc.Trace.TraceType == OtdrTraceType.DirectReturn || this.trc.Trace.TraceType == OtdrTraceType.PreOtdr)
                            std = 12.0f;
                        spliceDetect = det.DetectionPassSplice(swipeSize, deltaT, swipeIn, thrSlopeDB, 0, this.trc.Samples.Length - 1,
                            peakAnalysisIndex, true, lpPrimarySpliceOutlier, lpPrimaryDoubtfulSplice, std);

                        for (int j = 0; j < spliceDetect.Count; j++)
                        {
                            this.trc.InsertEvent(spliceDetect[j]);
                        }
                        secondPass++;

                        // Before the wider passes, line-splice detection shrinks swipeIn to
                        // swipeSize, while normal detection jumps swipeSize up to deltaT. The loop
                        // below then doubles swipeSize at the top of every iteration.
                        if (lineSpliceDection)
                            swipeIn = swipeSize;
                        else
                            swipeSize = deltaT;

                        bool secondPassRequired = true;

                        std = 6.0f;

                        // DirectReturn traces whose selected wavelength lies strictly between
                        // 1.365 µm and 1.405 µm use 10 sigma in the wider passes. Everything else
                        // uses 6.
                        if (trc.Trace.TraceType == OtdrTraceType.DirectReturn && trc.Trace.SelectedWavelength > (Wavelength)1.365e-6 && trc.Trace.SelectedWavelength < (Wavelength)1.405e-6)
                            std = 10.0f;

                        int multiplierSwipein = 2;
                        // Each iteration doubles swipeSize and runs one more pass over every gap
                        // between events longer than 5·swipeSize. The loop stops when no gap
                        // qualifies or when one of the size limits below is reached.
                        while (secondPassRequired)
                        {
                            secondPassRequired = false;
                            swipeSize = multiplierSwipein * swipeSize;
                            multiplierSwipein = 2;
                            // The limits are: five windows no longer fit in the summed offset
                            // samples; the window exceeds 8× the pulse samples without aggressive
                            // averaging; it reaches 4× the pulse on DirectReturn or PreOtdr
                            // traces; or a multimode trace has already had two passes. Example:
                            // deltaT 40 doubles to 80, and 80 is not above 8·40 = 320, so the pass
                            // runs.
                            if ((5 * swipeSize >= this.trc.AcquisitionData.SummedOffsetSamples.Length) ||
                                ((aggressiveSpatialAveraging == false) && (swipeSize > 8 * nbrSamplesInPulseWidth)) ||
                                (((this.trc.Trace.TraceType == OtdrTraceType.DirectReturn)  || (this.trc.Trace.TraceType == OtdrTraceType.PreOtdr))  &&
                                 (swipeSize >= 4 * nbrSamplesInPulseWidth)) ||
                                (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode && secondPass >= 2))
                            {
                                break;
                            }                        
                            int nPtsInBlockExp = 5 * swipeSize;
                            // swipeIn doubles as well but never drops below the new swipeSize. In
                            // the example it becomes max(2·23, 80) = 80.
                            swipeIn = Math.Max(multiplierSwipein * swipeIn, swipeSize);
                            double factorNSortSwipeIn = 2.0;
                            if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode)
                                factorNSortSwipeIn = 3.0;

                            // Re-masks after every event with the wider window. Multimode traces
                            // use 3× swipeSize instead of 2×, and reflections on final-compensated
                            // traces start the mask two samples before A (never below index 0).
                            for (int k = 0; k < this.trc.PhysicalEvents.Count; k++)
                            {
                                int indexOfPeak = this.trc.PhysicalEvents[k].CursorAIndex;
                                // 2 becomes factor of swipein, default to 2.
                                if (this.trc.PhysicalEvents[k].Type == EventType.Reflection && OlmMeasurement.IsTraceCompensatedFinal(trc.Trace))
                                {
                                    indexOfPeak = Math.Max(0, this.trc.PhysicalEvents[k].CursorAIndex - 2);
                                }
                                for (int j = Math.Max((int)(factorNSortSwipeIn * swipeSize), nbrSamplesInPulseWidth); 
                                    indexOfPeak <= this.trc.PhysicalEvents[k].CursorAIndex + j; indexOfPeak++)
                                {
                                    if (indexOfPeak < peakAnalysisIndex.Length)
                                        peakAnalysisIndex[indexOfPeak] = false;
                                }
                            }

                            // A gap runs from an event's B cursor to the next event's A cursor, or
                            // to the last sample after the last event. Example: with swipeSize 80,
                            // only gaps longer than 400 samples are searched again.
                            for (int j = 0; j < this.trc.PhysicalEvents.Count; j++)
                            {
                                var ev = this.trc.PhysicalEvents[j];
                                int startIdx = ev.CursorBIndex;
                                int endIdx = this.trc.Samples.Length - 1;
                                if ((j + 1) < this.trc.PhysicalEvents.Count)
                                {
                                    PhysicalEvent eventNext = this.trc.PhysicalEvents[j + 1];
                                    endIdx = eventNext.CursorAIndex;
                                }
                                int size = endIdx - startIdx + 1;

                                if (size > nPtsInBlockExp)
                                {
                                    secondPassRequired = true;
                                    int minSwipeIn = swipeIn;

                                    // Remove additional events due to splices in MM.
                                    if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode)
                                    {
                                        // If first sample is an outlier, it will be the inverted splice peak!
                                        int minBlockAnalysis = startIdx;
                                        // When the gap starts on a doubtful-splice sample,
                                        // minBlockAnalysis moves to the last sample of that
                                        // doubtful run. The masked stretch also grows to 1.5×
                                        // swipeIn, so the second pass does not report the inverted
                                        // splice peak.
                                        if (lpPrimaryDoubtfulSplice[startIdx])
                                        {
                                            // Handle the beginning of the block not being an outlier.
                                            for (int ii = startIdx; ii < peakAnalysisIndex.Length; ii++)
                                            {
                                                if (!lpPrimaryDoubtfulSplice[ii])
                                                {
                                                    break;
                                                }
                                                minBlockAnalysis = ii;
                                            }
                                            // Increase min swipeIn.
                                            minSwipeIn = (int)Math.Round(1.5 * swipeIn);
                                        }
                                        for (int mm = minBlockAnalysis; mm <= (minBlockAnalysis + minSwipeIn); mm++)
                                        {
                                            if (mm < peakAnalysisIndex.Length)
                                                peakAnalysisIndex[mm] = false;
                                        }
                                    }

                                    // This pass is confined to startIdx..endIdx of the gap and
                                    // honours the updated mask. Every event it returns goes into
                                    // the list, which then shapes the gaps in the next iteration.
                                    PhysicalEventCollection splice2 = det.DetectionPassSplice(swipeSize, 0, swipeIn,
                                        thrSlopeDB, startIdx, endIdx, peakAnalysisIndex, std);
                                    secondPass++;

                                    for (int k = 0; k < splice2.Count; k++)
                                    {
                                        this.trc.InsertEvent(splice2[k]);
                                    }
                                }
                            }
                        }

                        // Move B markers to keep splice cluster together
                        for (int j = this.trc.PhysicalEvents.Count - 1; j >= 0; j--)
                        {
                            var ev = this.trc.PhysicalEvents[j];
                            int startIdx = ev.CursorBIndex;
                            int endIdx = this.trc.Samples.Length - 1;
                            if ((j + 1) < this.trc.PhysicalEvents.Count)
                            {
                                endIdx = this.trc.PhysicalEvents[j + 1].CursorAIndex;
                            }

                            // A reflection whose A and B both sit on doubtful-splice samples is
                            // dropped when its AmplitudeMaxFromFloor is under 0.5. Events with a
                            // null Tag are kept.
                            if (ev.Type == EventType.Reflection && lpPrimaryDoubtfulSplice[ev.CursorAIndex] && lpPrimaryDoubtfulSplice[ev.CursorBIndex] && ev.Tag != null && ((EventParamsForAnalysis)ev.Tag).AmplitudeMaxFromFloor<0.5)
                            {
                                this.trc.PhysicalEvents.Remove(ev);
                            }
                            else if (lpPrimarySpliceOutlier[ev.CursorBIndex])
                            {
                                int size = endIdx - startIdx;

                                int endIdxActual = endIdx;
                                bool foundADC=false;
                                // Looks back at most one pulse width from endIdx for ADC patch
                                // errors. If it finds one, endIdxActual then moves down past the
                                // patched run to the last clean sample, but not below startIdx −
                                // 1.
                                for(int i_ = Math.Max(0,endIdx - nbrSamplesInPulseWidth), j_=endIdx;j_>=i_;j_--)
                                {
                                    if (this.trc.AdcPatchError[j_] > 0.0)
                                    {
                                        foundADC = true;
                                        endIdxActual = j_;
                                        break;
                                    }
                                }

                                if (foundADC)
                                {
                                    for(;endIdxActual>=startIdx;endIdxActual--)
                                        if(this.trc.AdcPatchError[endIdxActual] == 0.0)
                                            break;
                                }
                                // Find the last sample of the cluster!
                                for (int ii = ev.CursorBIndex; ii < lpPrimarySpliceOutlier.Length; ii++)
                                {
                                    if ((endIdxActual - ii) <= (int)Math.Ceiling(size / 2.0))
                                    {
                                        ev.CursorBIndex = startIdx;
                                        break;
                                    }

                                    if (ii >= endIdx)
                                        break;

                                    ev.CursorBIndex = ii;

                                    if (!lpPrimarySpliceOutlier[ev.CursorBIndex])
                                        break;
                                }
                            }
                        }
                    }
                }


                // After detection, the first event always gets the LaunchLevel flag. An empty list
                // instead gets the same launch-level fallback as an invalid trace.
                if (this.trc.PhysicalEvents.Count > 0)
                {
                    this.trc.PhysicalEvents[0].Status = this.trc.PhysicalEvents[0].Status | EventStatus.LaunchLevel;
                }
                else
                {
                    PhysicalEvent EOF = new PhysicalEvent();
                    EOF.Type = EventType.Reflection;
                    EOF.Status = EventStatus.LaunchLevel;
                    if (this.trc.AnalysisStartPosition <= this.trc.Trace.Samples.Length - 1)
                    {
                        EOF.CursorAIndex = this.trc.AnalysisStartPosition;
                        EOF.CursorBIndex = EOF.CursorAIndex;
                        this.trc.PhysicalEvents.Add(EOF);
                    }
                }

                #endregion // Detect Spliice

                FindCursorReflectance cursor = new FindCursorReflectance(trc, this.traceMeasurements);
                FindCursorSplice spliceCursor = new FindCursorSplice(trc, this.traceMeasurements);

                this.VerifyGainersInNoise();
                this.AddSubCursors();   // For easier spliceCursor and fringeCursor validation.
                
                // Merged-reflection verification runs only for single-mode OTDR traces that are
                // neither HRD detection nor HRD desaturation. Every other trace has its
                // sub-reflections found by Detection instead.
                if ((this.trc.Trace.PhysicalFiberCharacteristics[0].IsMonoMode) &&
                    (this.trc.Trace.TraceType != OtdrTraceType.DirectReturn) && (this.trc.Trace.TraceType != OtdrTraceType.PreOtdr) &&
                    (!OlmMeasurement.IsTraceHrdDetection(this.trc.Trace)) && (!OlmMeasurement.IsTraceHrdDesaturation(this.trc.Trace)))
                    cursor.VerifyMerged(this.trc.VerifyMergedAfterEof);
                else
                {
                    bool isHrdDet = OlmMeasurement.IsTraceHrdDetection(this.trc.Trace) || OlmMeasurement.IsTraceHrdDesaturation(this.trc.Trace);
                    det.FindSubReflectance(this.trc.PhysicalEvents, isHrdDet);
                }

                cursor.ValidateEventsAfterSaturation();
                cursor.ValidateEventsAfterReflectance();

                // Recovery runs after the post-saturation and post-reflectance checks, so it works
                // on the list as they left it.
                RecoveryAnalysis recoveryAnalysis = new RecoveryAnalysis(this.trc, this.traceMeasurements);
                recoveryAnalysis.Recovery();

                // Validate the event's subEvents to see if there's a reflectance that has been missed by detection
                // Application to MM not checked.
                if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMonoMode)
                {
                    for (int i = trc.PhysicalEvents.Count - 1; i >= 0; i--)
                    {
                        trc.ValidateSubEvents(i);
                    }
                }

                this.CursorValidation();
                this.FixSubCursors();
                
                cursor.MergeCloseEvents();
                cursor.CheckSubEventPosition();
                cursor.RemoveEventsInMask();
                cursor.RemoveSubEventsAfterSaturation();
                this.RemoveGainersInApdProtection();

                this.UpdateSubEventLaunchStatus();

                // The speckle-based pruning runs for every trace. The fixed-threshold small-event
                // pruning is skipped on HRD detection and desaturation traces.
                CheckSpeckleSmallEvents(useProjectedLevelError);
                if (!OlmMeasurement.IsTraceHrdDetection(this.trc.Trace) && !OlmMeasurement.IsTraceHrdDesaturation(this.trc.Trace))
                    CheckSmallEvents(useProjectedLevelError);
            }
            else
            {
                PhysicalEvent EOF = new PhysicalEvent();
                EOF.Type = EventType.Reflection;
                EOF.Status = EventStatus.LaunchLevel;
                if (this.trc.AnalysisStartPosition <= this.trc.Trace.Samples.Length - 1)
                {
                    EOF.CursorAIndex = this.trc.AnalysisStartPosition;
                    EOF.CursorBIndex = EOF.CursorAIndex;
                    this.trc.PhysicalEvents.Add(EOF);
                }
            }

        }

        /// <summary>
        /// Only when the first acquisition's speckle per 10 ns pulse exceeds 0.0521, this removes
        /// splices whose loss is under 0.2 and also under the noise of the fits on either side.
        /// Events are visited from the end down to index 1, so the first event is never removed.
        /// </summary>
        private void CheckSpeckleSmallEvents(bool useProjectedLevelError)
        {
            if (trc.Trace.AcquisitionDatas[0].SpeckleNoiseFor10nsPulse > 0.0521)
            {
                for (int i = (trc.PhysicalEvents.Count - 1); i > 0; i--)
                {
                    PhysicalEvent ev = this.trc.PhysicalEvents[i];
                    if (ev.Type == EventType.NegativeSplice || ev.Type == EventType.PositiveSplice)
                    {
                        // The side before the event is fitted from SubCursorA to CursorA, and the
                        // side after from CursorB to SubCursorB. With projected error, each
                        // residual is projected to the event edge.
                        Lsa lsa = new Lsa();
                        lsa.Fit(ev.SubCursorAIndex, ev.CursorAIndex, this.trc.Trace.Samples);
                        lsa.Errors(ev.SubCursorAIndex, ev.CursorAIndex, this.trc.Trace.Samples);
                        double errorA;
                        if (useProjectedLevelError)
                            errorA = lsa.ComputeProjectionError(lsa.RmsError, ev.CursorAIndex);
                        else
                            errorA = lsa.RmsError;

                        Lsa lsa2 = new Lsa();
                        lsa2.Fit(ev.CursorBIndex, ev.SubCursorBIndex, this.trc.Trace.Samples);
                        lsa2.Errors(ev.CursorBIndex, ev.SubCursorBIndex, this.trc.Trace.Samples);
                        double errorB;
                        if (useProjectedLevelError)
                            errorB = lsa2.ComputeProjectionError(lsa2.RmsError, ev.CursorBIndex);
                        else
                            errorB = lsa2.RmsError;

                        double loss = this.traceMeasurements.ComputeSpliceLossIndex(ev.SubCursorAIndex, ev.CursorAIndex, ev.CursorBIndex, ev.SubCursorBIndex);

                        // Example: errors 0.02 and 0.03 give a projected noise of 3·√(0.0004 +
                        // 0.0009) ≈ 0.108. Without projection the noise is 3·max = 0.09.
                        double noise;
                        if (useProjectedLevelError)
                            noise = 3.0 * Math.Sqrt(Math.Pow(errorA,2) + Math.Pow(errorB,2));
                        else
                            noise = 3.0 * Math.Max(errorA, errorB);
                        if (!double.IsNaN(loss) && Math.Abs(loss) < 2.0e-1 && Math.Abs(loss) < noise)
                            this.trc.PhysicalEvents.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Removes events at index 1 and up whose loss lies within the side-fit noise. For splices
        /// the loss must also be under 0.01. Reflections are removed only when they are not
        /// hard-saturated, their loss is under 0.02 and under the noise, and their reflectance is
        /// NaN or below −75, or their raw peak-to-valley strength is under twice the noise.
        /// </summary>
        private void CheckSmallEvents(bool useProjectedLevelError)
        {
            double thresholdLoss = 1.0e-2;
            double thresholdReflectance = -75;
            for (int i = (this.trc.PhysicalEvents.Count - 1); i > 0; i--)
            {
                PhysicalEvent ev = this.trc.PhysicalEvents[i];
                Lsa lsaTemp = new Lsa();
                lsaTemp.Fit(ev.SubCursorAIndex, ev.CursorAIndex, this.trc.Trace.Samples);
                lsaTemp.Errors(ev.SubCursorAIndex, ev.CursorAIndex, this.trc.Trace.Samples);
                double errorA;
                if (useProjectedLevelError)
                    errorA = lsaTemp.ComputeProjectionError(lsaTemp.RmsError, ev.CursorAIndex);
                else
                    errorA = lsaTemp.RmsError;

                Lsa lsaTemp2 = new Lsa();
                lsaTemp2.Fit(ev.CursorBIndex, ev.SubCursorBIndex, this.trc.Trace.Samples);
                lsaTemp2.Errors(ev.CursorBIndex, ev.SubCursorBIndex, this.trc.Trace.Samples);
                double errorB;
                if (useProjectedLevelError)
                    errorB = lsaTemp2.ComputeProjectionError(lsaTemp2.RmsError, ev.CursorBIndex);
                else
                    errorB = lsaTemp2.RmsError;

                double loss = this.traceMeasurements.ComputeSpliceLossIndex(ev.SubCursorAIndex, ev.CursorAIndex, ev.CursorBIndex, ev.SubCursorBIndex);

                double noise;
                if (useProjectedLevelError)
                    noise = 3.0 * Math.Sqrt(Math.Pow(errorA, 2) + Math.Pow(errorB, 2));
                else
                    noise = 3.0 * Math.Max(errorA, errorB);

                // Events of any other type, such as end-of-fiber, are never removed here, although
                // their fits are still computed.
                if (ev.Type == EventType.NegativeSplice || ev.Type == EventType.PositiveSplice)
                {
                    if (!double.IsNaN(loss) && Math.Abs(loss) < thresholdLoss && Math.Abs(loss) < noise)
                    {
                        this.trc.PhysicalEvents.RemoveAt(i);
                    }
                }
                else if (ev.Type == EventType.Reflection)
                {
                    bool isHardSaturation;
                    int maxIdx = DspTools.MaxIndex(this.trc.Trace.RawSamples, ev.CursorAIndex, ev.CursorBIndex);
                    int minIdx = DspTools.MinIndex(this.trc.Trace.RawSamples, ev.CursorAIndex, ev.CursorBIndex);
                    double reflectance = traceMeasurements.ComputeReflectanceIndex(ev.SubCursorAIndex, ev.CursorAIndex, maxIdx, int.MaxValue, out isHardSaturation);
                    // The strength is measured on raw samples between the A and B cursors and
                    // scaled back by RawSamplesFactor, so that it can be compared with the fit
                    // noise.
                    double strength = (this.trc.Trace.RawSamples[maxIdx]-this.trc.Trace.RawSamples[minIdx])/this.trc.Trace.RawSamplesFactor;

                    if (isHardSaturation == false && !double.IsNaN(loss) && Math.Abs(loss) < 2.0 * thresholdLoss && Math.Abs(loss) < noise)
                    {
                        if (double.IsNaN(reflectance) || reflectance < thresholdReflectance || strength < 2.0 * noise)
                        {
                            this.trc.PhysicalEvents.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches to the acquisition's gain mode and, if its used portion is longer than one
        /// sample period, runs reflectance detection once for each reflectance filter index that
        /// trc reports. SkipApdProtection runs after all filter passes.
        /// </summary>
        private void DetectReflectance(AcquisitionData acqData)
        {
            this.trc.ChangeGainMode(acqData.GainMode);

            double range = acqData.UsedPortionEnd - acqData.UsedPortionStart;
            if (range > acqData.DeltaT)
            {
                DetectReflectance detectReflectance = new DetectReflectance(this.trc.Trace.NumberOfSamples);

                long numberOfFilterReflect = this.trc.GetNumberOfFilterReflect();

                for (int i = 0; i < numberOfFilterReflect; i++)
                {
                    detectReflectance.Detect(this.trc, i);
                }

                detectReflectance.SkipApdProtection();
            }
        }

        /// <summary>
        /// Places an end-of-fiber event. When the analysis reaches the last sample, the event sits
        /// there and is dropped if the last event is a reflection that already extends to it.
        /// Otherwise it sits at EndAnalysisPosition with EndFiberFault status and is dropped when
        /// another event lies within the allowed distance. In that case the nearest such event
        /// (never event 0) takes the fault flag and the end position.
        /// </summary>
        private void EndOfFiber()
        {
            PhysicalEvent EOF = new PhysicalEvent();

            EOF.CursorAIndex = this.trc.Trace.RawSamples.Length - 1;
            EOF.CursorBIndex = this.trc.Trace.RawSamples.Length - 1;

            bool keepViewEOF = true;

            int indexOfEvent = this.trc.PhysicalEvents.Count - 1;

            if (this.trc.Trace.NumberOfSamples - 1 == this.trc.EndAnalysisPosition)
            {
                EOF.Type = EventType.EndOfFiber;

                // This branch reads the last event, so the event list must not be empty here.
                PhysicalEvent lastEvent = this.trc.PhysicalEvents[indexOfEvent];

                if (lastEvent.Type == EventType.Reflection)
                {
                    if (lastEvent.CursorBIndex >= EOF.CursorBIndex)
                    {
                        keepViewEOF = false;
                    }
                }
            }
            else
            {
                EOF.Type = EventType.EndOfFiber;

                EOF.CursorAIndex = this.trc.EndAnalysisPosition;
                EOF.CursorBIndex = this.trc.EndAnalysisPosition;
                EOF.Status = EventStatus.EndFiberFault;

                int idxOfEvntToRemove = trc.FindNextEventIndex(EOF);
                int indexOfEventAntNext = idxOfEvntToRemove - 1;

                if (keepViewEOF)
                {
                    // The allowed distance is the smaller of 10 Fresnel widths in samples and
                    // EndOfFiberDistMaxSec, but never below EndOfFiberDistMinSec. Example: 12
                    // Fresnel samples and a 500-sample limit give 120.
                    int minDistInSamples = (int)(this.eas.EndOfFiberDistMinSec / this.trc.Trace.SamplingPeriod);

                    int nbrSamplesInLengthOfPulse = this.trc.GetNbrSamplesInFresnelForSampleIndex(EOF.CursorAIndex);
                    int maxDistInSamples = (int)(this.eas.EndOfFiberDistMaxSec / this.trc.Trace.SamplingPeriod);
                    maxDistInSamples = Math.Min(10 * nbrSamplesInLengthOfPulse, maxDistInSamples);
                    maxDistInSamples = Math.Max(maxDistInSamples, minDistInSamples);

                    int currentDistance = maxDistInSamples;

                    // The nearer of the next event (by A cursor) and the previous event (by B
                    // cursor) decides, and indexOfEvent points to it. When the only earlier event
                    // is event 0, it is checked by its B cursor plus the allowed distance instead.
                    if (idxOfEvntToRemove < this.trc.PhysicalEvents.Count)
                    {
                        PhysicalEvent eventNext = this.trc.PhysicalEvents[idxOfEvntToRemove];
                        currentDistance = Math.Abs(EOF.CursorAIndex - eventNext.CursorAIndex);
                        indexOfEvent = idxOfEvntToRemove;
                    }

                    if (indexOfEventAntNext >= 1)
                    {
                        PhysicalEvent eventAnt = this.trc.PhysicalEvents[indexOfEventAntNext];
                        double dist = EOF.CursorBIndex - eventAnt.CursorBIndex;

                        if (dist < currentDistance)
                        {
                            currentDistance = (int)dist;
                            indexOfEvent = indexOfEventAntNext;
                        }
                    }
                    else
                    {
                        PhysicalEvent eventFirst = this.trc.PhysicalEvents[0];

                        if (eventFirst.CursorBIndex + maxDistInSamples >= EOF.CursorBIndex)
                        {
                            if (this.trc.PhysicalEvents.Count > 1)
                            {
                                EOF.CursorAIndex = eventFirst.CursorBIndex;
                                EOF.CursorBIndex = eventFirst.CursorBIndex;
                            }
                            else
                            {
                                keepViewEOF = false;
                            }
                        }
                    }

                    if (currentDistance < maxDistInSamples)
                    {
                        keepViewEOF = false;
                    }
                }

            }

            if (keepViewEOF)
            {
                this.trc.InsertEvent(EOF);
            }
            else
            {

                if (indexOfEvent > 0)
                {
                    PhysicalEvent lastEvent = this.trc.PhysicalEvents[indexOfEvent];
                    lastEvent.Status = lastEvent.Status | EventStatus.EndFiberFault;
                    this.trc.EndAnalysisPosition = lastEvent.CursorAIndex;
                }
            }
        }

        /// <summary>
        /// Checks the section between the fiber-end event and the event just before it. If that
        /// section lasts more than 500 ns but less than 20 µs plus twice the Fresnel width, and
        /// ValidateSectionSlope returns false, the fiber end moves to the preceding event. The old
        /// end event is removed, or only loses its fault flag if it is not an end-of-fiber event.
        /// </summary>
        private void ValidateLastSectionSlope()
        {
            PhysicalEvent eofrefl = this.trc.FiberEndEvent;
            int indexOfEvent = this.trc.PhysicalEvents.IndexOf(eofrefl);

            if (indexOfEvent > 0)
            {
                PhysicalEvent lastEvent = this.trc.PhysicalEvents[indexOfEvent - 1];

                int nbrSamples = eofrefl.CursorAIndex - lastEvent.CursorBIndex;
                double distanceInTime = nbrSamples * this.trc.Trace.SamplingPeriod;

                AcquisitionData transition = this.trc.Trace.FindAcquisitionDataForSampleIndex(this.trc.EndAnalysisPosition);

                double fresnelReflWidthSec = TraceLayerForAnalysis.GetFresnelWidthSec(transition);

                double timeMaxFiberEnd = 20.0e-6 + 2.0 * fresnelReflWidthSec;

                if (distanceInTime < timeMaxFiberEnd && distanceInTime > 500.0e-9)
                {
                    bool slopeValid = this.ValidateSectionSlope(lastEvent.CursorBIndex, eofrefl.CursorAIndex);

                    if (!slopeValid)
                    {
                        this.RemoveEOFFromEvent(eofrefl);
                        lastEvent.Status = lastEvent.Status | EventStatus.EndFiberFault;
                        this.trc.EndAnalysisPosition = lastEvent.CursorAIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Fits the raw samples between the cursors and returns true when the descending slope,
        /// scaled by 1000/(period/10 ns), is under 50. A section longer than 1 µs whose slope is
        /// above 10× the scaled attenuation plus 5 returns false. A section no longer than 100 ns
        /// plus a tenth of the Fresnel width returns false without fitting. Example: at 2.5 ns the
        /// scale is 4000.
        /// </summary>
        private bool ValidateSectionSlope(int cursorA, int cursorB)
        {
            bool invalidSlope = false;

            double distance = (cursorB - cursorA) * this.trc.Trace.SamplingPeriod;

            AcquisitionData acqAtEof = this.trc.Trace.FindAcquisitionDataForSampleIndex(this.trc.EndAnalysisPosition);
            double timeMinFiberEnd = 100.0e-9 + TraceLayerForAnalysis.GetFresnelWidthSec(acqAtEof) / 10.0;

            if (distance > timeMinFiberEnd)
            {

                this.lsa.Fit(cursorA, cursorB, this.trc.Trace.RawSamples, this.trc.Trace.RawSamplesFactor);

                double ratio = 1000.0 / (this.trc.Trace.SamplingPeriod / 1.0e-8);
                double slopeFromCursor = -lsa.Slope * ratio;

                if (slopeFromCursor < 50.0)
                {
                    invalidSlope = true;
                }

                if (distance > 1.0e-6)
                {
                    double attFromCursor = this.trc.AttenuationPerPoint * ratio;

                    if (slopeFromCursor > 10.0 * attFromCursor + 5.0)
                    {
                        invalidSlope = false;
                    }
                }
            }

            return invalidSlope;
        }

        /// <summary>
        /// When the fiber-end reflection is weaker than 14 and sits within 1.5 µs plus a tenth of
        /// the Fresnel width of the preceding event, this walks back through events inside that
        /// window. The first strong (over 14) event with a higher peak than the end becomes the new
        /// fiber end, unless the section from it to the last strong event passes
        /// ValidateSectionSlope.
        /// </summary>
        private void EndOfFiberStrongReflectanceCheck() // this is not an EOFReflectance Cursor but reflectance looking in future
        {
            PhysicalEvent eofrefl = this.trc.FiberEndEvent;
            int indexOfEvent = this.trc.PhysicalEvents.IndexOf(eofrefl);

            if (indexOfEvent > 0)
            {
                double strongReflectanceThreshold = 14.0;

                double Amax = DspTools.Max(this.trc.Trace.Samples, eofrefl.CursorAIndex, eofrefl.CursorBIndex);
                double Amin = DspTools.Min(this.trc.Trace.Samples, eofrefl.CursorAIndex, eofrefl.CursorBIndex);
                // The minimum is floored at the trace RMS noise so that noise-level valleys do not
                // inflate the amplitude.
                Amin = Math.Max(Amin, this.trc.Trace.RmsNoise);

                double EOFAmplitude = Amax - Amin;

                if (EOFAmplitude > strongReflectanceThreshold)
                {
                    return;
                }

                AcquisitionData transition = this.trc.Trace.FindAcquisitionDataForSampleIndex(this.trc.EndAnalysisPosition);

                double fresnelReflWidthSec = TraceLayerForAnalysis.GetFresnelWidthSec(transition);

                double maxTimeFromEvent = 1.5e-6 + fresnelReflWidthSec / 10.0;

                PhysicalEvent eventFirst = this.trc.PhysicalEvents[indexOfEvent - 1];

                double expectedNbrSamples = eofrefl.CursorAIndex - eventFirst.CursorBIndex;

                expectedNbrSamples *= this.trc.Trace.SamplingPeriod;

                bool slopeValid;

                if (expectedNbrSamples > maxTimeFromEvent)
                {
                    return;
                }
                else
                {
                    slopeValid = this.ValidateSectionSlope(eventFirst.CursorBIndex, eofrefl.CursorAIndex);

                    // A true result from ValidateSectionSlope on the section just before the end
                    // leaves the current end in place.
                    if (slopeValid)
                        return;
                }

                PhysicalEvent previousEvent = eofrefl;

                // check higher reflectance if it is not too close
                for (int i = indexOfEvent - 1; i >= 0; i--)
                {
                    PhysicalEvent ev = this.trc.PhysicalEvents[i];

                    expectedNbrSamples = (eofrefl.CursorAIndex - ev.CursorBIndex) * this.trc.Trace.SamplingPeriod;

                    if (expectedNbrSamples >= maxTimeFromEvent)
                    {
                        break;
                    }

                    double evAmax = DspTools.Max(this.trc.Trace.Samples, ev.CursorAIndex, ev.CursorBIndex);
                    double evAmin = DspTools.Min(this.trc.Trace.Samples, ev.CursorAIndex, ev.CursorBIndex);
                    evAmin = Math.Max(evAmin, this.trc.Trace.RmsNoise);

                    double amp = evAmax - evAmin;

                    if (amp > strongReflectanceThreshold)
                    {
                        if (evAmax > Amax)
                        {
                            slopeValid = this.ValidateSectionSlope(ev.CursorBIndex, previousEvent.CursorAIndex);

                            if (slopeValid)
                                break;

                            ev.Status |= EventStatus.EndFiberFault;
                            this.trc.EndAnalysisPosition = ev.CursorAIndex;

                            this.RemoveEOFFromEvent(eofrefl);
                            break;
                        }
                        else
                        {
                            // A strong event that is not higher than the end becomes the
                            // right-hand limit for the slope test on earlier events.
                            previousEvent = ev;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// An end-of-fiber event is removed from the list. Any other event only has its
        /// EndFiberFault flag cleared.
        /// </summary>
        private void RemoveEOFFromEvent(PhysicalEvent physicalEvent)
        {
            if (physicalEvent.Type == EventType.EndOfFiber || physicalEvent.Type == EventType.EndOfFiber)
            {
                this.trc.PhysicalEvents.Remove(physicalEvent);
            }
            else
            {
                physicalEvent.Status &= ~EventStatus.EndFiberFault;
            }
        }

        /// <summary>
        /// Single-mode traces with pulses under 1 µs only. This walks back from the fiber-end event
        /// through events whose CursorA is not before EndAnalysisPosition minus (20 µs + 2·pulse)
        /// in samples. A strong reflection (above EofReflectanceMin or hard-saturated) with a
        /// changed slope and at least 3 of floor drop to the next event becomes the new fiber end.
        /// Example: a 100 ns pulse at 2.5 ns gives an offset of 8080 samples.
        /// </summary>
        private void EndOfFiberSM()
        {
            if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMonoMode)
            {
                double pulse = this.trc.Trace.Pulse;
                if (pulse < 1e-6)
                {
                    PhysicalEvent eofEvent = this.trc.FiberEndEvent;
                    int indexOfEOF = this.trc.PhysicalEvents.IndexOf(eofEvent);

                    int eofOffset = (int)((20.0e-6 + 2.0 * pulse) / this.trc.Trace.SamplingPeriod);
                    int indexOffset = Math.Max(0, this.trc.EndAnalysisPosition - eofOffset);

                    bool slopeChanged = false;

                    for (int i = indexOfEOF; i > 0; i--)
                    {
                        PhysicalEvent ev = this.trc.PhysicalEvents[i];

                        if (indexOffset > ev.CursorA) break;

                        if (ev.Type == EventType.Reflection)
                        {
                            TraceMeasurements traceMeasurementsTemp = new TraceMeasurements(this.trc.Trace);
                            bool isHardSaturation;
                            int maxIdx = DspTools.MaxIndex(this.trc.Trace.RawSamples, ev.CursorAIndex, ev.CursorBIndex);
                            double reflectance = traceMeasurementsTemp.ComputeReflectanceIndex(ev.SubCursorAIndex, ev.CursorAIndex, maxIdx, int.MaxValue, out isHardSaturation);

                            if (reflectance > this.eas.EofReflectanceMin || isHardSaturation)
                            {
                                // The walk starts at the end event itself, so if that event is a
                                // strong reflection the loop stops at once. An event already
                                // flagged as the fiber end also stops it.
                                if ((ev.Status & EventStatus.EndFiberFault) == EventStatus.EndFiberFault || i >= indexOfEOF) 
                                    break;

                                PhysicalEvent evMax = this.trc.PhysicalEvents[i + 1];
                                double nbrSamples = (evMax.CursorAIndex - ev.CursorBIndex) * this.trc.Trace.SamplingPeriod;

                                // A gap to the next event no longer than 100 ns plus the pulse
                                // counts as a slope change without fitting. A longer gap needs the
                                // fitted descent to exceed the larger of 1e6 and 4× the
                                // attenuation per second.
                                if (nbrSamples > (100.0e-9 + pulse))
                                {
                                    this.lsa.Fit(ev.CursorBIndex, evMax.CursorAIndex, this.trc.Trace.Samples);
                                    double slopePostPulse = -this.lsa.Slope / this.trc.Trace.SamplingPeriod; // May be to harsh, but reflectances tails shouldn't be negative
                                    double threshold = Math.Max(1.0e+6, 4.0 * this.trc.AttenuationSec);

                                    if (slopePostPulse > threshold)
                                        slopeChanged = true;
                                }
                                else
                                {
                                    slopeChanged = true;
                                }

                                if (!slopeChanged)
                                    break;

                                // The floor drop from this event's A cursor to the next event's
                                // SubCursorB, minus the expected fiber attenuation over that span,
                                // must reach 3. A NaN drop also stops the walk because the
                                // comparison is negated.
                                double attenuationInPorts = this.trc.TraceFloor[ev.CursorAIndex] - this.trc.TraceFloor[evMax.SubCursorBIndex];
                                attenuationInPorts -= this.trc.AttenuationPerPoint * (evMax.SubCursorBIndex - ev.CursorAIndex);

                                if (!(attenuationInPorts >= 3.0)) break;

                                ev.Status |= EventStatus.EndFiberFault;
                                this.trc.EndAnalysisPosition = ev.CursorAIndex;

                                this.RemoveEOFFromEvent(eofEvent);

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the event is a reflection above EofReflectanceMin (or hard-saturated)
        /// and the trace floor drops by more than eofThreshold, net of fiber attenuation, between
        /// its A cursor and a point past its B cursor. That point lies EofDistMinAfterCursorB plus
        /// half a Fresnel width beyond B, clamped to the last sample.
        /// </summary>
        private bool EventEndOfFiber(int eventIdx, double eofThreshold)
        {
            PhysicalEvent ev = this.trc.PhysicalEvents[eventIdx];
            bool hasEndOfFiber = false;

            if (ev.Type == EventType.Reflection)
            {
                TraceMeasurements traceMeasurements = new TraceMeasurements(this.trc.Trace);
                bool isHardSaturation;
                int maxIdx = DspTools.MaxIndex(this.trc.Trace.RawSamples, ev.CursorAIndex, ev.CursorBIndex);
                double reflectance = traceMeasurements.ComputeReflectanceIndex(ev.SubCursorAIndex, ev.CursorAIndex, maxIdx, int.MaxValue, out isHardSaturation);
                if (reflectance > this.eas.EofReflectanceMin || isHardSaturation)
                {
                    // Reflectance over EOF threshold, define EOF threshold active in area. 
                    int minDistInSamples = (int)(this.eas.EofDistMinAfterCursorB / this.trc.Trace.SamplingPeriod);

                    int deltaShorter = this.trc.GetNbrSamplesInFresnelForSampleIndex(ev.CursorAIndex) / 2;
                    int indexMaxToCheck = ev.CursorBIndex + minDistInSamples + deltaShorter;
                    indexMaxToCheck = Math.Min(indexMaxToCheck, this.trc.Trace.RawSamples.Length - 1);
                    double floorDiff = this.trc.TraceFloor[ev.CursorAIndex] - this.trc.TraceFloor[indexMaxToCheck];
                    floorDiff -= this.trc.AttenuationPerPoint * (indexMaxToCheck - ev.CursorAIndex);
                    if (floorDiff > eofThreshold)
                    {
                        hasEndOfFiber = true;
                    }
                }
            }

            return hasEndOfFiber;
        }

        /// <summary>
        /// Multimode traces only. The first event between index 1 and the fiber-end event that
        /// passes EventEndOfFiber takes the EndFiberFault flag, and EndAnalysisPosition moves to
        /// its A cursor. The previous end event is then removed or loses its flag.
        /// </summary>
        private void EndOfFiberMM()
        {
            if (this.trc.Trace.PhysicalFiberCharacteristics[0].IsMultiMode)
            {
                bool slopeChanged = false;
                int indexOfEvent = 0;

                int minDistInSamples = (int)(this.eas.EofDistMinAfterCursorB / this.trc.Trace.SamplingPeriod);

                PhysicalEvent eofEvent = this.trc.FiberEndEvent;
                int indexOfEifEvent = this.trc.PhysicalEvents.IndexOf(eofEvent);

                for (int i = 1; i < indexOfEifEvent; i++)
                {
                    slopeChanged = this.EventEndOfFiber(i, this.eas.EndofAnalysisThresholddB);

                    if (slopeChanged)
                    {
                        indexOfEvent = i;
                        break;
                    }
                }

                if (indexOfEvent > 0)
                {
                    PhysicalEvent ev = this.trc.PhysicalEvents[indexOfEvent];
                    int deltaShorter = this.trc.GetNbrSamplesInFresnelForSampleIndex(ev.CursorAIndex) / 2;
                    int indexMaxToCheck = ev.CursorBIndex + minDistInSamples + deltaShorter;
                    indexMaxToCheck = Math.Min(indexMaxToCheck, this.trc.Trace.RawSamples.Length - 1);

                    // Also tests later events up to the fiber end whose A cursor falls inside the
                    // same check window. The flag and end position below still go to ev, the event
                    // found first.
                    for (int i = indexOfEvent + 1; i <= indexOfEifEvent; i++)
                    {
                        PhysicalEvent evNext = this.trc.PhysicalEvents[i];
                        if (evNext.CursorAIndex < indexMaxToCheck)
                        {
                            slopeChanged = this.EventEndOfFiber(i, this.eas.EndofAnalysisThresholddB);

                            if (slopeChanged)
                            {
                                indexOfEvent = i;
                                break;
                            }
                        }
                    }

                    this.RemoveEOFFromEvent(eofEvent);

                    ev.Status |= EventStatus.EndFiberFault;
                    this.trc.EndAnalysisPosition = ev.CursorAIndex;
                }
            }
        }

        /// <summary>
        /// Removes every positive or negative splice listed after the fiber-end event, walking from
        /// the end so that removals do not shift the indices still to visit.
        /// </summary>
        private void RemoveSpliceFromEOF()
        {
            PhysicalEvent eofEvent = this.trc.FiberEndEvent;
            int indexOfEOF = this.trc.PhysicalEvents.IndexOf(eofEvent);

            for (int i = this.trc.PhysicalEvents.Count - 1; i > indexOfEOF; i--)
            {
                PhysicalEvent ev = this.trc.PhysicalEvents[i];
                if (ev.Type == EventType.NegativeSplice || ev.Type == EventType.PositiveSplice)
                {
                    this.trc.PhysicalEvents.Remove(ev);
                }
            }
        }

        /// <summary>
        /// Needs at least one event. evFirst tracks the latest reflection seen, starting with event
        /// 0. Any later event whose A cursor lies before evFirst's B cursor pulls that B back to
        /// it. Every event after the first has its B clamped to the last sample.
        /// </summary>
        private void CursorValidation()
        {
            PhysicalEvent evFirst = trc.PhysicalEvents[0];

            for (int i = 1; i < this.trc.PhysicalEvents.Count; i++)
            {
                PhysicalEvent ev = this.trc.PhysicalEvents[i];

                if (ev.CursorAIndex < evFirst.CursorBIndex)
                {
                    evFirst.CursorBIndex = ev.CursorAIndex;
                }

                if (ev.Type == EventType.Reflection)
                {
                    PhysicalEvent evLast = this.trc.PhysicalEvents[i - 1];
                    if (evLast.Type == EventType.Reflection)
                    {

                        if (ev.CursorAIndex < this.trc.EndAnalysisPosition)
                        {
                            // make sure there is no reflectance / splice cluter around 
                            // occurs mostly with MM but can also happen with SM 
                            double validDistance = 30.0e-9 + this.trc.GetFresnelWidthSecForSampleIndex(ev.CursorAIndex) / 10.0;
                            double delta = (ev.CursorAIndex - evLast.CursorBIndex) * this.trc.Trace.SamplingPeriod;
                            if (delta < validDistance)
                            {
                                // The search window starts validDistance before this reflection's
                                // A cursor, but not earlier than the previous reflection's A
                                // cursor plus one Fresnel width.
                                int startIdx = ev.CursorAIndex - (int)(validDistance / this.trc.Trace.SamplingPeriod);
                                int deltaEvent = evLast.CursorAIndex + this.trc.GetNbrSamplesInFresnelForSampleIndex(ev.CursorAIndex);
                                startIdx = Math.Max(startIdx, deltaEvent);

                                if (startIdx > 0 && startIdx < ev.CursorAIndex)
                                {
                                    int indexMaxNoise = DspTools.MaxIndex(this.trc.Trace.Samples, startIdx, ev.CursorAIndex);
                                    double maxValue = this.trc.Trace.Samples[indexMaxNoise];
                                    double slopeFromCursor = maxValue - this.trc.Trace.Samples[ev.CursorAIndex];

                                    double maxSlopeEvent = DspTools.Max(this.trc.Trace.Samples, ev.CursorAIndex, ev.CursorBIndex) - ev.CurveLevel;

                                    // If the rise from the window's peak down to this reflection's
                                    // A is smaller than the larger of 1/20 of its peak height and
                                    // 6× the noise at the window start, the previous reflection's
                                    // B is cut back to the window start.
                                    double extra = Math.Max(maxSlopeEvent / 20.0, 6.0 * this.trc.GetNoiseLevelAtIndex(startIdx));
                                    if (extra > slopeFromCursor)
                                    {
                                        evFirst.CursorBIndex = startIdx;
                                        evLast.CursorBIndex = startIdx;
                                    }
                                }
                            }
                        }
                    }

                    evFirst = ev;
                }

                ev.CursorBIndex = Math.Min(ev.CursorBIndex, this.trc.Trace.Samples.Length - 1);
            }
        }

        /// <summary>
        /// Recomputes sub-cursors for every event except the last, letting each fit window reach
        /// the last sample of the trace.
        /// </summary>
        private void FixSubCursors()
        {
            for (int i = 0; i < this.trc.PhysicalEvents.Count - 1; i++)
            {
                this.trc.SubCursors(i, this.trc.Trace.NumberOfSamples - 1);
            }
        }

        /// <summary>
        /// Computes where the fit window before an event's A cursor should start. Its length is
        /// MinLSASectionSec plus 3 Fresnel widths, capped at MaxLSASectionSec. For events after the
        /// first, the start is kept clear of the previous event by a margin and leaves a minimum
        /// fit length. Staying at or after the previous B cursor takes priority over that length.
        /// </summary>
        public static int GetPositionForLSAAtCursorA(TraceLayerForAnalysis trc, int index)
        {
            PhysicalEvent ev = trc.PhysicalEvents[index];

            AcquisitionData acqData = trc.Trace.FindAcquisitionDataForSampleIndex(ev.CursorAIndex);

            int currentGain = acqData.GainMode;

            double sectionAtCursorA = trc.Settings.MinLSASectionSec + 3.0 * TraceLayerForAnalysis.GetFresnelWidthSec(acqData);
            sectionAtCursorA = Math.Min(sectionAtCursorA, trc.Settings.MaxLSASectionSec);

            int nbrSamplesAtCursorA = (int)(sectionAtCursorA / acqData.DeltaT);

            int indexSubCursorA = Math.Max(0, ev.CursorAIndex - nbrSamplesAtCursorA);

            if (index > 0)
            {
                int minSizeLSAinSamples = nbrSamplesAtCursorA / 2;

                double noiseLevelCurA = trc.Samples[ev.CursorAIndex];
                // Above the OTDR RMS noise plus 3.9, the minimum fit length drops from half the
                // window to max(window/10, 15) samples.
                if (noiseLevelCurA > trc.RmsNoiseDbOtdr + 3.9)
                    minSizeLSAinSamples = Math.Max(nbrSamplesAtCursorA / 10, 15);

                int minApart = 0;

                PhysicalEvent evPrevious = trc.PhysicalEvents[index - 1];

                // The margin applies only when the window would reach into the previous event: a
                // third of a Fresnel width, or a full one for a strong previous event.
                // evPrevious.Tag must hold an EventParamsForAnalysis.
                if (indexSubCursorA < evPrevious.CursorBIndex)
                {
                    minApart = trc.GetNbrSamplesInFresnel(acqData) / 3;
                    if (((EventParamsForAnalysis)evPrevious.Tag).AmplitudeMaxFromFloor > EventAnalysisSettings.StrongEventThreshold ||
                        DspTools.Max(trc.Samples, evPrevious.CursorAIndex, evPrevious.CursorBIndex) - trc.Samples[evPrevious.CursorBIndex] > EventAnalysisSettings.StrongEventThreshold)
                    {
                        minApart = trc.GetNbrSamplesInFresnel(acqData);
                    }
                }

                // Example: A = 1000 with a 200-sample window gives 800. A previous B of 900 with a
                // 10-sample margin gives 910. A minimum length of 100 caps that at 900, and the
                // final clamp keeps 900.
                indexSubCursorA = Math.Max(indexSubCursorA, evPrevious.CursorBIndex + minApart);
                indexSubCursorA = Math.Min(indexSubCursorA, ev.CursorAIndex - minSizeLSAinSamples);
                indexSubCursorA = Math.Max(indexSubCursorA, evPrevious.CursorBIndex);
            }

            return indexSubCursorA;
        }

        /// <summary>
        /// Finds the first event carrying LaunchLevel and flags the one sub-event closest to the
        /// launch position, −round(PulseSamplingDelay/DeltaT). Example: 10 ns at 2.5 ns gives −4.
        /// On ties the earliest sub-event wins because the comparison is strict.
        /// </summary>
        private void UpdateSubEventLaunchStatus()
        {
            PhysicalEvent eofEvent = null;
            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                if ((int)(this.trc.PhysicalEvents[i].Status & EventStatus.LaunchLevel) == (int)EventStatus.LaunchLevel)
                {
                    eofEvent = this.trc.PhysicalEvents[i];
                    break;
                }
            }


            if (eofEvent != null && eofEvent.SubEvents.Count > 0)
            {
                int launch = -(int)Math.Round(trc.AcquisitionData.PulseSamplingDelay / trc.AcquisitionData.DeltaT);
                int firstDef = int.MaxValue;
                int indexLaunch = 0;
                for (int i = 0; i < eofEvent.SubEvents.Count; i++)
                {
                    if (Math.Abs(eofEvent.SubEvents[i].PositionIndex - launch) < firstDef)
                    {
                        firstDef = Math.Abs(eofEvent.SubEvents[i].PositionIndex - launch);
                        indexLaunch = i;
                    }
                }

                eofEvent.SubEvents[indexLaunch].Status |= EventStatus.LaunchLevel;
            }
        }

        /// <summary>
        /// Walks the events from last to first. A positive splice (other than the first event)
        /// whose A cursor falls in the APD protection region is removed. Then, if the section to
        /// the following event fits with RMS error under 0.5, the event's last sub-event is dropped
        /// when it lies in APD protection and below the fitted line.
        /// </summary>
        private void RemoveGainersInApdProtection()
        {
            // ApdProtection is indexed from the acquisition's range start, so every event index is
            // shifted by this offset before the lookup.
            int indexOffset = this.trc.AcquisitionData.ConvertTraceTimeToSampleIndex(this.trc.AcquisitionData.RangeStart);
            for (int i = this.trc.PhysicalEvents.Count - 1; i >= 0; i--)
            {
                PhysicalEvent ev = this.trc.PhysicalEvents[i];
                if (i > 0)
                {
                    if (ev.Type == EventType.PositiveSplice)
                    {
                        bool triggerApdProtection = false;
                        if (this.trc.ApdProtection[indexOffset + ev.CursorAIndex])
                        {
                            triggerApdProtection = true;
                        }

                        if (triggerApdProtection)
                        {
                            this.trc.PhysicalEvents.Remove(ev);
                        }

                    }
                }

                if (i + 1 < this.trc.PhysicalEvents.Count)
                {
                    PhysicalEvent ev2 = this.trc.PhysicalEvents[i + 1];
                    Lsa lsa2 = new Lsa();
                    lsa2.Fit(ev.CursorBIndex, ev2.CursorAIndex, this.trc.Samples);
                    lsa2.Errors(ev.CursorBIndex, ev2.CursorAIndex, this.trc.Samples);
                    if (ev.SubEvents.Count > 1 && lsa2.RmsError < 0.5)
                    {
                        int idx = ev.SubEvents.Count - 1;

                        int indexMax = ev.SubEvents[idx].PositionIndex;

                        // The fit is evaluated at an offset from the fit start (CursorB), not at
                        // the absolute sample index.
                        double next = lsa2.ValueFit(indexMax - ev.CursorBIndex);

                        if (this.trc.ApdProtection[indexOffset + indexMax] && this.trc.Samples[indexMax] < next)
                        {
                            ev.SubEvents.RemoveAt(idx);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Recomputes sub-cursors for every event. The fit window may reach MaxLSASectionSec past
        /// EndAnalysisPosition, but never past the last sample.
        /// </summary>
        private void AddSubCursors()
        {
            for (int i = 0; i < this.trc.PhysicalEvents.Count; i++)
            {
                PhysicalEvent ev = this.trc.PhysicalEvents[i];

                AcquisitionData acqData = this.trc.Trace.FindAcquisitionDataForSampleIndex(ev.CursorAIndex);
                double deltaT = this.trc.Trace.SamplingPeriod; ;
                int endIdxLsa = this.trc.EndAnalysisPosition + (int)(this.trc.Settings.MaxLSASectionSec / deltaT);

                endIdxLsa = Math.Min(endIdxLsa, this.trc.Samples.Length - 1);

                this.trc.SubCursors(i, endIdxLsa);
            }
        }

        /// <summary>
        /// Returns, for each summed sample, whether it looks like steady fiber backscatter. The
        /// scan starts once a sample rises above the start level. A sample is marked when it is
        /// below both the end level and a running threshold, and its differences to neighbours at
        /// ±tauMs and ±tauMsShort stay within the noise bound. The running threshold only ever
        /// shrinks toward accepted samples.
        /// </summary>
        private static bool[] ValidateFiberSection(AcquisitionData acqData, double xStart, double xEnd, double y1, double y2, int validSamplesX1Idx)
        {
            bool[] returnValue = new bool[acqData.SummedSamples.Length];
            double[] fitToNoise = new double[acqData.SummedSamples.Length];
            double[] fitToValue = new double[acqData.SummedSamples.Length];
            bool startFiber = false;

            double fresnelReflWidthSec = 1.0 / (2.0 * Math.PI * acqData.Bandwidth);

            double deltaTime = acqData.DeltaT;

            // Example: a 7.96 ns Fresnel width at 2.5 ns gives tauMs = max(3, 3) = 3. tauMsShort =
            // max(6, max(23.9 ns, 100 ns pulse)/2.5 ns) = 40.
            int tauMs = Math.Max(3, (int)(Math.Round(1.0 * fresnelReflWidthSec / deltaTime)));
            int tauMsShort = Math.Max(6, (int)(Math.Round(Math.Max(3.0 * fresnelReflWidthSec, 1.0 * acqData.NominalPulseWidth) / deltaTime)));

            int indexStart = Math.Max(0, acqData.ConvertTraceTimeToSampleIndex(xStart));
            int validSamplesToProcess = validSamplesX1Idx - indexStart;

            int indexEnd = Math.Max(acqData.SummedSamples.Length, acqData.ConvertTraceTimeToSampleIndex(xEnd));

            // The scan stops tauMsShort before the end so that x4 = SummedSamples[i + tauMsShort]
            // stays in range.
            int indexLsaSearchEnd = Math.Min(indexEnd - tauMsShort, returnValue.Length - tauMsShort); // To avoid LSA to go past end of trace.

            // Each link-loss level is turned into a summed-sample level: injection × averaging ×
            // 10^(−y/5). A higher y gives a lower level.
            double thresholdLevelI = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * Math.Pow(10.0, -y1 / 5.0);
            double thresholdLevelF = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * Math.Pow(10.0, -y2 / 5.0);

            double noise = 4.9 * acqData.UnfilteredRawDataRmsNoise;

            double nbrAttenuationToApply = 0.0;

            FiberCode fiberCode = FiberCode.G652;

            if (nbrAttenuationToApply == 0.0)
            {
                PhysicalFiberCharacteristics fiber = new PhysicalFiberCharacteristics(acqData.NominalWavelength, fiberCode);
            }

            double timeOfFlightPerMeter = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(1.0);

            // With nbrAttenuationToApply at 0.0 every one of these factors is 10^0 = 1, so each
            // correction0 below is 0 and the neighbour tests compare raw differences.
            double attenuationPerFresnelWidth = Math.Pow(10.0, -nbrAttenuationToApply * tauMs * deltaTime / timeOfFlightPerMeter / 5.0);
            double attenuationOverFresnelWidth = Math.Pow(10.0, -nbrAttenuationToApply * tauMsShort * deltaTime / timeOfFlightPerMeter / 5.0);
            double attenuationOverFresnelWidthx2 = Math.Pow(10.0, -nbrAttenuationToApply * (tauMs * 2) * deltaTime / timeOfFlightPerMeter / 5.0);
            double thresholdVarNoise = 0.0;
            double thresholdVarNoisedB = 0.0;

            double speckleNoise = acqData.SpeckleNoiseFor10nsPulse;

            if (speckleNoise > 0.0501)
            {
                speckleNoise = 0.1;
                thresholdVarNoisedB = 0.01;

            }
            else
            {
                speckleNoise = 0.04;
                thresholdVarNoisedB = 0.006;
            }

            // Example: on the low-speckle branch 0.04 gives 0.0186, divided by √10 for a 100 ns
            // pulse ≈ 0.00588, plus 0.00277 ≈ 0.00865. Multiplied by 4.2 this gives samplesNoise ≈
            // 0.0363.
            thresholdVarNoise = Math.Pow(10.0, speckleNoise / 5.0) - 1.0;
            thresholdVarNoise /= Math.Sqrt((double)acqData.NominalPulseWidth / 1.0e-8);
            thresholdVarNoise += Math.Pow(10.0, thresholdVarNoisedB / 5.0) - 1.0;

            double samplesNoise = thresholdVarNoise * 4.2;

            double threshold = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * 2.0;

            bool foundFibSec = false;

            // indexStart is raised so that i − tauMsShort cannot go below 0. validSamplesToProcess
            // was taken before this, so the output offset is unchanged.
            indexStart = Math.Max(indexStart, tauMsShort);
            for (int i = (indexStart + tauMs); i < indexLsaSearchEnd; i++)
            {
                double x0 = acqData.SummedSamples[i - tauMsShort];
                double x1 = acqData.SummedSamples[i - tauMs];
                double x2 = acqData.SummedSamples[i];
                double x3 = acqData.SummedSamples[i + tauMs];
                double x4 = acqData.SummedSamples[i + tauMsShort];

                if (!foundFibSec)
                {
                    // Until the fiber section is found, samples are skipped while the sample
                    // tauMsShort ahead is below the start level or the current one is not above
                    // it.
                    if (acqData.SummedSamples[i + tauMsShort] < thresholdLevelI)
                    {
                        continue;
                    }
                    else if (acqData.SummedSamples[i] > thresholdLevelI)
                    {
                        foundFibSec = true;
                    }
                    else
                    {
                        continue;
                    }
                }

                double threshold4Sec = 3.0 * threshold + (threshold * samplesNoise + noise) / 1.4;
                double threshold2Sec = threshold * samplesNoise + noise;
                double confidenceWindow = 0.08;

                if (x2 < thresholdLevelF && x2 < threshold4Sec)
                {
                    double correction0 = x2 / attenuationOverFresnelWidth - x2;
                    bool validDelta0 = Math.Abs(x0 - correction0 - x2) < (threshold2Sec + correction0 * confidenceWindow);
                    fitToValue[i + validSamplesToProcess] = Math.Abs(x0 - correction0 - x2);
                    fitToNoise[i + validSamplesToProcess] = threshold2Sec + correction0 * confidenceWindow;

                    correction0 = x2 / attenuationPerFresnelWidth - x2;
                    bool validDelta1 = Math.Abs(x1 - correction0 - x2) < (threshold2Sec + correction0 * confidenceWindow);

                    correction0 = x2 - x2 * attenuationPerFresnelWidth;
                    bool validDelta3 = Math.Abs(x2 - correction0 - x3) < (threshold2Sec + correction0 * confidenceWindow);

                    correction0 = x2 - x2 * attenuationOverFresnelWidth;
                    bool validDelta4 = Math.Abs(x2 - correction0 - x4) < (threshold2Sec + correction0 * confidenceWindow);

                    correction0 = x1 - x1 * attenuationOverFresnelWidthx2;
                    bool validx1 = Math.Abs(x1 - correction0 - x3) < (threshold2Sec + correction0 * confidenceWindow);

                    // A sample passes only if its differences to x1 and x3, and between x1 and x3,
                    // are within the bound, and at least one of the outer pairs (x0 or x4) is too.
                    if (validDelta1 && validDelta3 && validx1 &&
                        (validDelta0 || validDelta4))
                    {
                        threshold = Math.Min(x2 + threshold2Sec / 1.4, threshold);
                        if (!startFiber)
                        {
                            returnValue[i + validSamplesToProcess] = true;
                        }
                    }
                    else
                    {
                        returnValue[i + validSamplesToProcess] = false;
                    }
                }
                else
                {
                    returnValue[i + validSamplesToProcess] = false;
                    fitToNoise[i + validSamplesToProcess] = threshold2Sec + (x2 / attenuationPerFresnelWidth - x2) * confidenceWindow;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the fiber-section mask over the whole acquisition. It scans between the RMS-noise
        /// link loss minus minSnrDB and the saturation link loss (at least −3), then clears samples
        /// inside overlapping local-error zones.
        /// </summary>
        public static bool[] FindFiberSections(AcquisitionData acqData, AcquisitionDataCollection localErrorAcqDatas, double minSnrDB)
        {
            bool[] returnValue = null;

            double x1, x2, y1, y2;

            double timeStart = acqData.ConvertSampleIndexToTraceTime(0);
            double timeEnd = acqData.ConvertSampleIndexToTraceTime(acqData.SummedSamples.Length - 1);

            y2 = acqData.SaturationLinkLoss;
            y2 = Math.Max(-3.0, y2); // to avoid including the reference reflection in the noise estimation
            y1 = acqData.RmsNoiseLinkLoss - minSnrDB;
            x1 = timeStart;
            x2 = timeEnd;
            returnValue = ValidateFiberSection(acqData, x1, x2, y1, y2, 0);

            LocalErrorExclusionZones(acqData, localErrorAcqDatas, x1, x2, returnValue);
            return returnValue;
        }

        /// <summary>
        /// Clears mask samples for every error acquisition that overlaps the time span [x1, x2].
        /// SPAN and SD zones clear every sample in the overlap. Dispersive crosstalk clears only
        /// samples where the error sample ×25 exceeds the trace sample. Other error types leave the
        /// mask unchanged.
        /// </summary>
        private static void LocalErrorExclusionZones(AcquisitionData acqData, AcquisitionDataCollection errorList, double x1, double x2, bool[] validSlopeSamples)
        {
            int minStart = Math.Max(0, acqData.ConvertTraceTimeToSampleIndex(x1));

            foreach (AcquisitionData e in errorList)
            {
                if (e.RangeStart < x2 && e.RangeEnd > x1)
                {
                    double maxStart = Math.Max(x1, e.RangeStart);
                    int startIndex = acqData.ConvertTraceTimeToSampleIndex(maxStart);
                    int endIndex = acqData.ConvertTraceTimeToSampleIndex(Math.Min(x2, e.RangeEnd));

                    switch (e.LocalErrorType)
                    {
                        case AcquisitionDataLocalErrorType.DispersiveCrosstalk:
                            endIndex = Math.Min(endIndex, startIndex + e.SummedSamples.Length);
                            // Shifts a trace sample index to the matching index in the error
                            // acquisition, so both arrays are read at the same trace time.
                            int memberIndexOffset = e.ConvertTraceTimeToSampleIndex(maxStart) - startIndex;
                            for (int i = startIndex; i < endIndex; i++)
                            {
                                int memberIndex = i + memberIndexOffset;
                                if (e.SummedSamples[memberIndex] * 25.0f > acqData.SummedSamples[i])
                                {
                                    validSlopeSamples[i] = false;
                                }
                            }
                            break;
                        case AcquisitionDataLocalErrorType.SPAN:
                            for (int i = startIndex; i < endIndex; i++)
                            {
                                validSlopeSamples[i] = false;
                            }
                            break;
                        case AcquisitionDataLocalErrorType.SD:
                            for (int i = startIndex; i < endIndex; i++)
                            {
                                validSlopeSamples[i] = false;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Merges a positive splice followed by a negative splice into one reflection when they are
        /// closer than about one pulse width and either sit within 8 of the noise level or are
        /// closer than a quarter of that separation. Pairs are visited from the end, so a merge
        /// does not shift the pairs still to check.
        /// </summary>
        private void VerifyGainersInNoise()
        {
            // Example: 1.1 × 100 ns / 2.5 ns = 44 samples, so a gap under 11 always merges.
            // Wide-filter traces with pulses under 50 ns use 1.5 Fresnel widths instead.
            double separation = 1.1 * this.trc.AcquisitionData.NominalPulseWidth / this.trc.AcquisitionData.DeltaT;
            if (this.trc.AcquisitionData.HighBandwidthFilter > 5 * this.trc.AcquisitionData.Bandwidth &&
                this.trc.AcquisitionData.NominalPulseWidth < 50e-9)
            {
                separation = 1.5 * this.trc.GetNbrSamplesInFresnel(this.trc.AcquisitionData);
            }

            for (int i = this.trc.PhysicalEvents.Count - 2; i >= 0; i--)
            {
                PhysicalEvent current = this.trc.PhysicalEvents[i];
                PhysicalEvent next = this.trc.PhysicalEvents[i + 1];
                if (current.Type == EventType.PositiveSplice && next.Type == EventType.NegativeSplice)
                {
                    if (next.CursorAIndex - current.CursorBIndex < separation)
                    {
                        if (this.trc.Samples[current.CursorAIndex] < this.trc.RmsNoiseDbOtdr + 8.0 || next.CursorAIndex - current.CursorBIndex < 0.25 * separation)
                        {
                            // The merged event keeps the positive splice's A cursors and takes the
                            // negative splice's B cursors. The negative splice is then removed.
                            current.CursorBIndex = next.CursorBIndex;
                            current.SubCursorBIndex = next.SubCursorBIndex;
                            current.Type = EventType.Reflection;

                            this.trc.PhysicalEvents.RemoveAt(i + 1);
                        }
                    }
                }
            }
        }
    }
}
