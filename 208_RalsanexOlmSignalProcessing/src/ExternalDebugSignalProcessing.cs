/*
 * Runs the splice and reflectance detection steps on a trace and keeps their intermediate arrays
 * and values in fields, which read-only properties hand out for inspection. Each entry point
 * (InitDetectSplice, DetectSpliceNew, DetectReflectanceNew) builds a new TraceLayerForAnalysis
 * from the trace, verifies it, estimates its floor and applies the gain mode. It then creates
 * DetectSplice, DetectReflectance and Detection objects sized to the trace's sample count.
 * DetectSplice and Detect use trc and those detectors, so InitDetectSplice must run before them.
 * DetectSpliceNew does a full-trace pass, then repeats passes with doubled filter sizes over wide
 * gaps between events and merges the new events in. Most properties show whatever the last call
 * stored.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    public class ExternalDebugSignalProcessing
    {
        /// <summary>
        /// The four Refl lists get one entry per reflectance filter on each Detect call and are
        /// never cleared, so repeated calls append.
        /// </summary>
        private readonly List<float[]> reflSeuils = new List<float[]>();
        private readonly List<float[]> reflFilterDiffs = new List<float[]>();
        private readonly List<float[]> reflFilters = new List<float[]>();
        private readonly List<int> reflFiltersLengths = new List<int>();
        /// <summary>
        /// These fields cache the outputs of the last detector run or detection pass. The
        /// properties return the stored arrays without copying them.
        /// </summary>
        private int nbPtsFilter;
        private int nbPtsDiff;
        private float[] filterDiff;
        private float[] filter;
        private float[] seuil;
        private float[] tailingError;
        private double lowBound;
        private int startIdx;
        private float[] summedSamples;
        private float[] traceFloor;
        private double noiseSpeckleDb;
        private double noiseRmsDb;
        private double attenuationSec;
        private double teSec;
        private double nbSamplesInPulse;
        private double[] error;
        private DetectSplice detectSplice;
        private Detection detection;
        private DetectReflectance detectReflectance;
        /// <summary>
        /// Shared by every method; the entry points replace it, and DetectSplice and Detect need it
        /// non-null.
        /// </summary>
        private TraceLayerForAnalysis trc;
        private PhysicalEventCollection eventTable;
        private PhysicalEventCollection eventTableSecondPass;

        private bool[] sectionSamples;
        private float[] noise;
        private float[] mean;
        private float[] detectionThreshold;

        private float[] usedSamples;

        public ExternalDebugSignalProcessing()
        {
        }

        public int NbPtsFilter
        {
            get { return nbPtsFilter; }
        }

        public int NbPtsDiff
        {
            get { return nbPtsDiff; }
        }

        public float[] FilterDiff
        {
            get { return filterDiff; }
        }

        public float[] Filter
        {
            get { return filter; }
        }

        public float[] Seuil
        {
            get { return seuil; }
        }

        public double LowBound
        {
            get { return lowBound; }
        }

        public int StartIdx
        {
            get { return startIdx; }
        }

        public float[] SummedSamples
        {
            get { return summedSamples; }
        }

        public PhysicalEventCollection EventTable
        {
            get { return eventTable; }
        }

        public PhysicalEventCollection EventTableSecondPass
        {
            get { return eventTableSecondPass; }
        }

        public float[] TraceFloor
        {
            get { return traceFloor; }
        }

        public double NoiseSpeckleDb
        {
            get { return noiseSpeckleDb; }
        }

        public double NoiseRmsDb
        {
            get { return noiseRmsDb; }
        }

        public double AttenuationSec
        {
            get { return attenuationSec; }
        }

        public double TeSec
        {
            get { return teSec; }
        }

        public double NbSamplesInPulse
        {
            get { return nbSamplesInPulse; }
        }

        public double[] Error
        {
            get { return error; }
        }

        public List<float[]> ReflSeuils
        {
            get { return reflSeuils; }
        }

        public List<float[]> ReflFilterDiffs
        {
            get { return reflFilterDiffs; }
        }

        public List<float[]> ReflFilters
        {
            get { return reflFilters; }
        }

        public List<int> ReflFiltersLengths
        {
            get { return reflFiltersLengths; }
        }

        public float[] TailingError
        {
            get { return tailingError; }
        }

        public bool[] SectionSamples
        {
            get { return sectionSamples; }
        }

        public float[] Noise
        {
            get { return noise; }
        }

        public float[] Mean
        {
            get { return mean; }
        }

        public float[] DetectionThreshold
        {
            get { return detectionThreshold; }
        }

        public float[] UsedSamples
        {
            get { return usedSamples; }
        }

        /// <summary>
        /// Prepares trc and the detectors for DetectSplice or Detect, and returns
        /// trc.NumberOfFilterSplice.
        /// </summary>
        public int InitDetectSplice(AcquisitionData acqData, SinglePulseTrace trace)
        {
            trc = new TraceLayerForAnalysis(trace);
            trc.VerifyTrace();
            trc.EstimateFloor();
            trc.ChangeGainMode(acqData.GainMode);
            // lowBound is the low-bandwidth raw RMS noise times the normalization factor, divided
            // by 7, and never below 1.0. For example, noise 14 with factor 1 gives 2.0, while
            // noise 3.5 gives 0.5, which is raised to 1.0.
            lowBound = Math.Max(1.0, (trc.AcquisitionData.LowBandwidthFilteredRawDataRmsNoise*trc.AcquisitionData.NormalizationFactor)/7.0);
            // startIdx is the sample index of the acquisition's range start.
            startIdx = trc.AcquisitionData.ConvertTraceTimeToSampleIndex(trc.AcquisitionData.RangeStart);
            summedSamples = trc.AcquisitionData.SummedSamples;
            detectSplice = new DetectSplice(trc.Trace.NumberOfSamples);
            detectReflectance = new DetectReflectance(trc.Trace.NumberOfSamples);
            detection = new Detection(trc.Trace.NumberOfSamples);
            traceFloor = trc.TraceFloor;

            nbSamplesInPulse = trc.GetNbrSamplesInpulse(acqData);
            tailingError = trc.TailingError;

            return trc.NumberOfFilterSplice;
        }

        /// <summary>
        /// Runs splice detection on the prepared trc and copies its outputs. Unlike Detect, it does
        /// not refresh nbPtsDiff. eventTable references trc.PhysicalEvents itself rather than a
        /// copy.
        /// </summary>
        public void DetectSplice()
        {
            detectSplice.Detect(trc);
            nbPtsFilter = detectSplice.NptsFilt_1;
            filter = detectSplice.Filter;
            filterDiff = detectSplice.FilterDiff;
            seuil = detectSplice.Seuil;
            noiseRmsDb = detectSplice.NoiseRMS_dB;
            noiseSpeckleDb = detectSplice.NoiseSpeckle_dB;
            teSec = detectSplice.TeSec;
            attenuationSec = detectSplice.AttenuationSec;
            eventTable = trc.PhysicalEvents;
            error = detectSplice.Error;
        }

        /// <summary>
        /// Runs reflectance detection once for each filter index from trc, then splice detection,
        /// and copies the outputs the same way as DetectSplice plus NptsDiff.
        /// </summary>
        public void Detect()
        {
            long nbFilters = trc.GetNumberOfFilterReflect();
            for (int i = 0; i < nbFilters; i++)
            {
                detectReflectance.Detect(trc, i);
                // The arrays are cloned, so each stored entry is a separate array from the ones
                // the detector exposes.
                reflSeuils.Add((float[]) detectReflectance.Seuil.Clone());
                reflFilters.Add((float[]) detectReflectance.Filter.Clone());
                reflFilterDiffs.Add((float[]) detectReflectance.FilterDiff.Clone());
                reflFiltersLengths.Add(detectReflectance.NptsFilt_1);
            }

            detectSplice.Detect(trc);
            nbPtsFilter = detectSplice.NptsFilt_1;
            nbPtsDiff = detectSplice.NptsDiff;
            filter = detectSplice.Filter;
            filterDiff = detectSplice.FilterDiff;
            seuil = detectSplice.Seuil;
            noiseRmsDb = detectSplice.NoiseRMS_dB;
            noiseSpeckleDb = detectSplice.NoiseSpeckle_dB;
            teSec = detectSplice.TeSec;
            attenuationSec = detectSplice.AttenuationSec;
            eventTable = trc.PhysicalEvents;
            error = detectSplice.Error;
        }

        /// <summary>
        /// nbKeepData picks which pass writes its arrays into the properties: 0 is the full-trace
        /// pass, and 1, 2, … are the later gap passes in the order they run. If no pass matches,
        /// the properties keep their earlier values.
        /// </summary>
        public void DetectSpliceNew(AcquisitionData acqData, SinglePulseTrace trace, int meanFilterSize, int medianFilterSize,
                                    int diffSize, int stdWindowSize, double noiseMargin, int nbKeepData)
        {
            trc = new TraceLayerForAnalysis(trace);
            trc.VerifyTrace();
            trc.EstimateFloor();
            trc.ChangeGainMode(acqData.GainMode);
            lowBound = Math.Max(1.0, (trc.AcquisitionData.LowBandwidthFilteredRawDataRmsNoise*trc.AcquisitionData.NormalizationFactor)/7.0);
            startIdx = trc.AcquisitionData.ConvertTraceTimeToSampleIndex(trc.AcquisitionData.RangeStart);
            summedSamples = trc.AcquisitionData.SummedSamples;
            detectSplice = new DetectSplice(trc.Trace.NumberOfSamples);
            detectReflectance = new DetectReflectance(trc.Trace.NumberOfSamples);
            detection = new Detection(trc.Trace.NumberOfSamples);
            traceFloor = trc.TraceFloor;

            nbSamplesInPulse = trc.GetNbrSamplesInpulse(acqData);
            tailingError = trc.TailingError;
            detection.Set(trc);

            double linSpeckle = 0;
            double linTrac = 0;
            double speckleDb = acqData.SpeckleNoiseFor10nsPulse;
            // The measured speckle value only chooses a branch and is then replaced by a fixed
            // value: above 0.0501 it becomes 0.1 dB with a 0.01 dB term, otherwise 0.04 dB with
            // 0.006 dB.
            if (speckleDb > 0.0501)
            {
                speckleDb = 0.1;
                linTrac = 0.01;
            }
            else
            {
                speckleDb = 0.04;
                linTrac = 0.006;
            }

            // linSpeckle converts the speckle dB to a linear fraction, scales it by the square
            // root of the pulse width in units of 10 ns, and adds the second term. For example,
            // 0.1 dB gives 10^0.02 - 1 ≈ 0.0471; a 100 ns pulse divides that by √10 to about
            // 0.0149; adding 10^0.002 - 1 ≈ 0.0046 gives about 0.0195.
            linSpeckle = Math.Pow(10, speckleDb/5.0) - 1.0;
            linSpeckle /= Math.Sqrt(acqData.NominalPulseWidth/1e-8);
            linSpeckle += Math.Pow(10, linTrac/5.0) - 1.0;

            bool updateProperties = false;
            int iter = 0;
            // iter counts the detection passes run so far; a pass updates the properties only when
            // iter equals nbKeepData.
            if (nbKeepData == iter)
                updateProperties = true;
            PhysicalEventCollection eventTable = DetectionPass(meanFilterSize, medianFilterSize, diffSize, linSpeckle,
                                                               0, trc.Samples.Length - 1,
                                                               updateProperties);
            iter++;
            updateProperties = false;
            this.eventTable = eventTable;

            // meanFilterSize is set to the median size and then doubled at the top of each round.
            // With a median size of 8, the first round uses 16, periodLong 80 and diffSize 16; the
            // next round uses 32 and 160.
            meanFilterSize = medianFilterSize;
            // Second pass on broad features
            bool verifyAgain = true;
            eventTableSecondPass = new PhysicalEventCollection();
            while (verifyAgain)
            {
                verifyAgain = false;
                meanFilterSize = 2*meanFilterSize;
                // The rounds stop once five times the filter size reaches the length of
                // SummedOffsetSamples.
                if (5*meanFilterSize >= trc.AcquisitionData.SummedOffsetSamples.Length) break;

                int periodLong = 5*meanFilterSize;
                diffSize = meanFilterSize;
                // New events are inserted into a copy, so the loop below walks the unchanged
                // eventTable by index.
                PhysicalEventCollection eventTableInit = (PhysicalEventCollection) eventTable.Clone();
                int JJ = 1;
                for (int j = 0; j < eventTable.Count; j++)
                {
                    PhysicalEvent ev = eventTable[j];
                    // The gap runs from this event's cursor B to the next event's cursor A. After
                    // the last event, it runs to the final sample.
                    int b = ev.CursorBIndex;
                    int a = trc.Samples.Length - 1;
                    if (j + 1 < eventTable.Count)
                    {
                        PhysicalEvent evAfter = eventTable[j + 1];
                        a = evAfter.CursorAIndex;
                    }
                    // The width counts both ends: b = 100 and a = 200 give 101. With periodLong
                    // 80, that gap is scanned again.
                    int width = a - b + 1;
                    if (width > periodLong)
                    {
                        verifyAgain = true;

                        if (nbKeepData == iter) updateProperties = true;
                        // Second passes use no median filter. The returned cursors are already
                        // trace indices, because DetectionPass shifts them.
                        PhysicalEventCollection ffev = DetectionPass(meanFilterSize, 0, diffSize, linSpeckle, b, a,
                                                                     updateProperties);
                        iter++;
                        updateProperties = false;
                        // JJ is the index just after event j in eventTableInit, counting events
                        // already inserted. For example, if two events are found after event 0,
                        // they go in at 1 and 2; JJ then ends at 4, which is just after original
                        // event 1, now at index 3.
                        JJ = Math.Max(j + 1, JJ);
                        foreach (PhysicalEvent ffeve in ffev)
                        {
                            eventTableInit.Insert(JJ, ffeve);
                            JJ++;
                            // eventTableSecondPass collects every event from every round in the
                            // order found, and does not include first-pass events.
                            eventTableSecondPass.Add(ffeve);
                        }
                    }
                    JJ++;
                }
                // The next round scans the merged table, so new events split the gaps. Rounds
                // continue while any gap was wider than periodLong.
                eventTable = (PhysicalEventCollection) eventTableInit.Clone();
                eventTableInit.Clear();
            }
        }

        /// <summary>
        /// Uses the same setup and speckle value as DetectSpliceNew, then runs a single full-trace
        /// reflectance pass that always stores its arrays. eventTableSecondPass is reset to an
        /// empty collection.
        /// </summary>
        public void DetectReflectanceNew(AcquisitionData acqData, SinglePulseTrace trace, int meanFilterSize,
                                         int medianFilterSize,
                                         int diffSize, int stdWindowSize, double noiseMargin, int nbKeepData)
        {
            trc = new TraceLayerForAnalysis(trace);
            trc.VerifyTrace();
            trc.EstimateFloor();
            trc.ChangeGainMode(acqData.GainMode);
            lowBound = Math.Max(1.0, (trc.AcquisitionData.LowBandwidthFilteredRawDataRmsNoise*trc.AcquisitionData.NormalizationFactor)/7.0);
            startIdx = trc.AcquisitionData.ConvertTraceTimeToSampleIndex(trc.AcquisitionData.RangeStart);
            summedSamples = trc.AcquisitionData.SummedSamples;
            detectSplice = new DetectSplice(trc.Trace.NumberOfSamples);
            detectReflectance = new DetectReflectance(trc.Trace.NumberOfSamples);
            detection = new Detection(trc.Trace.NumberOfSamples);
            traceFloor = trc.TraceFloor;

            nbSamplesInPulse = trc.GetNbrSamplesInpulse(acqData);
            tailingError = trc.TailingError;
            detection.Set(trc);

            double linSpeckle = 0;
            double linTrac = 0;
            double speckleDb = acqData.SpeckleNoiseFor10nsPulse;
            if (speckleDb > 0.0501)
            {
                speckleDb = 0.1;
                linTrac = 0.01;
            }
            else
            {
                speckleDb = 0.04;
                linTrac = 0.006;
            }

            linSpeckle = Math.Pow(10, speckleDb/5.0) - 1.0;
            linSpeckle /= Math.Sqrt(acqData.NominalPulseWidth/1e-8);
            linSpeckle += Math.Pow(10, linTrac/5.0) - 1.0;

            eventTable = DetectionPassReflectance(meanFilterSize, medianFilterSize, diffSize, linSpeckle, 0,
                                                  trc.Samples.Length - 1, true);
            eventTableSecondPass = new PhysicalEventCollection();
        }

        /// <summary>
        /// Runs the Detection steps on samples startIdx to endIdx inclusive: filtering, backward
        /// difference with its error, a linear threshold, section marking, noise and mean, then a
        /// detection threshold at 6 sigma. FindEventsSplice works on these segment-sized arrays,
        /// and the loop at the end adds startIdx to each cursor to give trace indices.
        /// </summary>
        internal PhysicalEventCollection DetectionPass(int meanFilterSize, int medianFilterSize, int diffSize,
                                                       double linSpeckle, int startIdx, int endIdx, bool updateProperties)
        {
            int segWidth = endIdx - startIdx + 1;

            float[] filter = new float[segWidth];
            double flt = detection.ApplyFiltersOnSegment(meanFilterSize, medianFilterSize, startIdx, endIdx, ref filter);
            //Diffbackward
            float[] filterDiff = new float[segWidth];
            double[] error = new double[segWidth];
            detection.CreateDiffOnSegment(diffSize, filter, startIdx, ref filterDiff, ref error);

            float[] threshold = new float[filterDiff.Length];
            float[] seuil = detection.ComputeThresholdLinOnSegment(filter, flt, linSpeckle, ref threshold);

            detection.SegmentSamples = new float[segWidth];
            // Buffer.BlockCopy counts bytes, so indices and lengths are multiplied by 4, the size
            // of a float. A segment reaching past the source array makes BlockCopy throw
            // ArgumentException.
            Buffer.BlockCopy(trc.Samples, startIdx*4, detection.SegmentSamples, 0, segWidth*4);
            bool[] sectionSamples = detection.FindSectionsOnSegment(detection.SegmentSamples, filter, filterDiff, seuil, flt, linSpeckle, diffSize);
            float[] mean = new float[filterDiff.Length];
            float[] noise = detection.ComputeNoise(filter, sectionSamples, filterDiff, diffSize, (float) flt, threshold, flt, linSpeckle, ref mean);

            float[] adcError = new float[segWidth];
            Buffer.BlockCopy(trc.AdcPatchError, startIdx*4, adcError, 0, segWidth*4);

            float[] dt;
            float nsigma = 6;
            float[] dectectionThreshold;

            dectectionThreshold =
                detection.ComputeDetectionThresholdOnSegment(mean, noise, diffSize, seuil, (float) flt, adcError, error,
                                                             nsigma, out dt);

            // The pass's own arrays are stored, not copies, replacing what earlier passes left.
            if (updateProperties)
            {
                this.filter = filter;
                this.filterDiff = filterDiff;
                this.detectionThreshold = dectectionThreshold;
                this.error = error;
                this.mean = mean;
                this.noise = noise;
                this.sectionSamples = sectionSamples;
                this.seuil = seuil;

                float[] summedSamples = trc.AcquisitionData.SummedSamples;
                // usedSamples are the summed samples shifted by the range-start index. With
                // startIdx 0 and startAtIndex 50, the copy starts at summed sample 50.
                int startAtIndex = trc.AcquisitionData.ConvertTraceTimeToSampleIndex(trc.AcquisitionData.RangeStart);

                usedSamples = new float[segWidth];
                System.Buffer.BlockCopy(summedSamples, (startIdx + startAtIndex)*4, usedSamples, 0, (segWidth)*4);
            }

            // The mask is all true, so FindEventsSplice is given no samples to exclude.
            bool[] signalMask = new bool[filterDiff.Length];
            for (int i = 0; i < signalMask.Length; i++) signalMask[i] = true;

            PhysicalEventCollection epvs = detection.FindEventsSplice(filterDiff, dectectionThreshold, noise, mean, diffSize, meanFilterSize,
                                                                      signalMask, linSpeckle, dt, null);

            foreach (PhysicalEvent pev in epvs)
            {
                pev.CursorAIndex += startIdx;
                pev.CursorBIndex += startIdx;
            }
            return epvs;
        }

        /// <summary>
        /// Matches DetectionPass, with three differences. The threshold and section steps get
        /// linSpeckle doubled, while ComputeNoise and FindEventsReflectance get the unscaled value.
        /// Events come from FindEventsReflectance, which also receives the filtered signal,
        /// adcError and startIdx.
        /// </summary>
        internal PhysicalEventCollection DetectionPassReflectance(int meanFilterSize, int medianFilterSize, int diffSize,
                                                                  double linSpeckle, int startIdx, int endIdx,
                                                                  bool updateProperties)
        {
            int segWidth = endIdx - startIdx + 1;

            float[] filter = new float[segWidth];
            double flt = detection.ApplyFiltersOnSegment(meanFilterSize, medianFilterSize, startIdx, endIdx, ref filter);
            //Diffbackward
            float[] filterDiff = new float[segWidth];
            double[] error = new double[segWidth];
            detection.CreateDiffOnSegment(diffSize, filter, startIdx, ref filterDiff, ref error);

            float[] threshold = new float[filterDiff.Length];
            double scale = 2;
            float[] seuil = detection.ComputeThresholdLinOnSegment(filter, flt, scale*linSpeckle, ref threshold);

            detection.SegmentSamples = new float[segWidth];
            Buffer.BlockCopy(trc.Samples, startIdx*4, detection.SegmentSamples, 0, (segWidth)*4);
            bool[] sectionSamples = detection.FindSectionsOnSegment(detection.SegmentSamples, filter, filterDiff, seuil, flt,
                                                                    scale*linSpeckle, diffSize);
            float[] mean = new float[filterDiff.Length];
            float[] noise = detection.ComputeNoise(filter, sectionSamples, filterDiff, diffSize, (float) flt, threshold, flt, linSpeckle,
                                                   ref mean);

            float[] adcError = new float[segWidth];
            System.Buffer.BlockCopy(trc.AdcPatchError, startIdx*4, adcError, 0, (segWidth)*4);

            float nsigma = 6;

            float[] dt;
            float[] dectectionThreshold =
                detection.ComputeDetectionThresholdOnSegment(mean, noise, diffSize, seuil, (float) flt, adcError, error, nsigma,
                                                             out dt);

            if (updateProperties)
            {
                this.filter = filter;
                this.filterDiff = filterDiff;
                this.detectionThreshold = dectectionThreshold;
                this.error = error;
                this.mean = mean;
                this.noise = noise;
                this.sectionSamples = sectionSamples;
                this.seuil = seuil;

                float[] summedSamples = trc.AcquisitionData.SummedSamples;
                int startAtIndex = trc.AcquisitionData.ConvertTraceTimeToSampleIndex(trc.AcquisitionData.RangeStart);

                usedSamples = new float[segWidth];
                System.Buffer.BlockCopy(summedSamples, (startIdx + startAtIndex)*4, usedSamples, 0, (segWidth)*4);
            }

            PhysicalEventCollection epvs = detection.FindEventsReflectance(filterDiff, filter, dectectionThreshold, noise, mean, diffSize,
                                                                           meanFilterSize, adcError, linSpeckle, startIdx);
            foreach (PhysicalEvent pev in epvs)
            {
                // FindEventsReflectance receives startIdx, yet its cursors are still shifted here
                // the same way as in DetectionPass.
                pev.CursorAIndex += startIdx;
                pev.CursorBIndex += startIdx;
            }
            return epvs;
        }
    }
}
