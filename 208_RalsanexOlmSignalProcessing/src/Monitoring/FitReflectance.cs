/*
 * Fits each reflective event of an OTDR single-pulse trace against a template shape cut from a
 * reference reflection found near an expected position. PrepareData copies the first acquisition's
 * samples into a scaled linear array. SetReference must run next: it locates the reference peak,
 * cuts and normalizes the template, clears nearby table events and sets the amplitude bound.
 * FitEvents then fits the position and amplitude of every reflection with two Nelder–Mead simplex
 * passes, and can render the fitted model as extra IAcq local-error acquisitions. AmplitudeFit
 * refits only amplitudes at fixed positions. The fit window, weights, template and start values
 * are shared fields that each fit overwrites, so calls on one instance depend on each other.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Olm.DataAccess;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Settings;
using System.Diagnostics;
using Ralsanex.Otdr.SignalProcessing;
// The casts to Trace read the acquisitions of the single pulse trace.
using Trace = Ralsanex.Otdr.SinglePulseTrace;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
	public class FitReflectance
	{
        /// <summary>
        /// Samples of the current fit window in scaled linear units, filled by
        /// ConstructDataToFitLinear. Window entries before trace index 0, or past the trace end,
        /// stay 0.
        /// </summary>
        private double[] dataToFitLinear;
        /// <summary>
        /// The same window with each sample first raised to the noise floor and then squared;
        /// MinimiseError compares squared model values against these.
        /// </summary>
        private double[] dataToFitLinear2;
        /// <summary>
        /// Sum of 1/dataToFitLinear2 over the filled window samples; MinimiseError multiplies its
        /// total error by it.
        /// </summary>
        private double ponderationNorm;
        /// <summary>
        /// Template shape: the reference event's samples from CursorA to CursorB inclusive, divided
        /// by their maximum so that the largest is 1. Each modelled reflection is this shape times
        /// an amplitude.
        /// </summary>
        private double[] dataFromReferenceLinear;
        /// <summary>
        /// Position of the fit window's first sample, CursorAIndex minus offsetCursorFit; model
        /// positions become sample offsets from it.
        /// </summary>
        private double startPositionDataToFit;
        /// <summary>
        /// Start positions of the current fit, one per reflection; the amplitude-only wrapper keeps
        /// them fixed.
        /// </summary>
        private double[] position;
        /// <summary>
        /// Start amplitudes of the current fit; MinimiseError caps each fitted amplitude at
        /// maxAmplitudeTolerance times the matching entry.
        /// </summary>
        private double[] amplitude;
        private SinglePulseTrace trace;
        /// <summary>
        /// First acquisition's summed samples with the first-sample offset dropped, divided by
        /// amplitudeNormalizationFactor so the largest value becomes 100.
        /// </summary>
        private double[] linearSamples;
        private PhysicalEvent referenceEvent;
        /// <summary>
        /// Number of reflections in the current fit; the simplex has twice this many parameters in
        /// Fit and exactly this many in EventAmplitudeFit.
        /// </summary>
        private int numberOfReflectanceToFit;
        /// <summary>
        /// linearSamples[i] holds SummedSamples[i + traceFirstSampleOffset]; the offset is added
        /// back when writing rendered samples.
        /// </summary>
        private int traceFirstSampleOffset;
        /// <summary>
        /// Number of samples written by the last scalar ComputeModelValue call; every call
        /// overwrites it.
        /// </summary>
        private int lengthOfFit;
        private double computedReferencePosition;
        private PhysicalEvent expectedReferenceEvent;
        /// <summary>
        /// One hundredth of the largest summed sample past the offset; a maximum of 5000 gives 50.
        /// </summary>
        private double amplitudeNormalizationFactor;
        private bool builtNewTraceWithFit;
        /// <summary>
        /// Position of the template maximum minus the reference CursorA. Subtracting it from a peak
        /// position gives the position where the template starts.
        /// </summary>
        private double deltaPositionFromPeakOnRefEvent;
        /// <summary>
        /// Upper factor on each fitted amplitude relative to its start amplitude, derived in
        /// SetReference.
        /// </summary>
        private double maxAmplitudeTolerance;

        public PhysicalEvent ExpectedReferenceEvent
        {
            get { return this.expectedReferenceEvent; }
            set { this.expectedReferenceEvent = value; }
        }

        /// <summary>
        /// Iteration cap for both simplex passes in Fit; EventAmplitudeFit uses its own cap of 500.
        /// </summary>
        public long NumberofMaxIteration
        {
            get { return this.numberofMaxIteration; }
            set { this.numberofMaxIteration = value; }
        }

        /// <summary>
        /// Returns the field itself, not a copy, so a caller's changes reach the next error
        /// evaluation.
        /// </summary>
        public double[] DataToFitLinear
        {
            get { return this.dataToFitLinear; }
        }

        public double[] DataFromReferenceLinear
        {
            get { return this.dataFromReferenceLinear; }
        }

        /// <summary>
        /// Convergence tolerance handed to both FindMinimum calls in Fit.
        /// </summary>
        public double FitPrecision
        {
            get { return this.fitPrecision; }
            set { this.fitPrecision = value; }
        }

        public double StartPositionDataToFit
        {
            get { return this.startPositionDataToFit; }
        }

        public double AmplitudeNormalizationFactor
        {
            get { return amplitudeNormalizationFactor; }
        }

        public SinglePulseTrace Trace
        {
            get { return this.trace; }
            set { this.trace = value; }
        }

        /// <summary>
        /// When true, FitEvents replaces the trace's IAcq local errors with acquisitions rendered
        /// from the fitted model.
        /// </summary>
        public bool BuiltNewTraceWithFit
        {
            get { return this.builtNewTraceWithFit; }
            set { this.builtNewTraceWithFit = value; }
        }

        public double ComputedReferencePosition
        {
            get { return this.computedReferencePosition; }
            internal set { this.computedReferencePosition = value; }
        }

        /// <summary>
        /// Needs ExpectedReferenceEvent to be set. It stores the trace and fills linearSamples from
        /// the first acquisition. For example, if the largest sample past the offset is 5000, the
        /// factor is 50, and a sample of 2500 becomes 50.
        /// </summary>
        private void PrepareData(SinglePulseTrace trace)
        {
            if (this.expectedReferenceEvent == null)
            {
                throw new ArgumentNullException("Reference Event must be set before calling Fit Events");
            }

            this.trace = trace;

            // Samples before this offset are left out of every later array, so all indexes into
            // linearSamples are shifted by it.
            this.traceFirstSampleOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(trace.AcquisitionDatas[0]);

            int samplesLength = trace.AcquisitionDatas[0].SummedSamples.Length - this.traceFirstSampleOffset;

            this.linearSamples = new double[samplesLength];

            this.amplitudeNormalizationFactor = DspTools.Max(trace.AcquisitionDatas[0].SummedSamples, this.traceFirstSampleOffset, this.traceFirstSampleOffset + samplesLength - 1) / 100f;
            for (int i = 0; i < this.linearSamples.Length; i++)
            {
                this.linearSamples[i] = trace.AcquisitionDatas[0].SummedSamples[i + this.traceFirstSampleOffset] / this.amplitudeNormalizationFactor;
            }
        }

        /// <summary>
        /// Finds the reference reflection and turns it into the fit template. It takes the maximum
        /// within the search window around the expected position, checks its signal-to-noise level
        /// and sets a threshold from PeakReflectionToRbs. It then walks outward to the threshold to
        /// place the cursors, copies and normalizes the samples between them, replaces crowded
        /// table events with the reference event and derives deltaPositionFromPeakOnRefEvent and
        /// maxAmplitudeTolerance.
        /// </summary>
        private void SetReference()
        {
            double spatialResolution = this.trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.SamplingPeriod);

            // Replaces the default of 5 with the sample count covering 0.14 in distance units; a
            // resolution of 0.02 per sample gives 7.
            this.offsetCursorFit = (int)(0.14 / spatialResolution);


            this.referenceEvent = (PhysicalEvent)this.expectedReferenceEvent.Clone();

            // The peak is searched within referenceEventPositionOffsetMax, 2.0 by default, on each
            // side of the expected position.
            int lookForMaxIndexA = this.trace.ConvertPositionToSampleIndex(this.expectedReferenceEvent.Position - this.referenceEventPositionOffsetMax);
            int lookForMaxIndexB = this.trace.ConvertPositionToSampleIndex(this.expectedReferenceEvent.Position + this.referenceEventPositionOffsetMax);


            int peakIndex = DspTools.MaxIndex(this.linearSamples, lookForMaxIndexA, lookForMaxIndexB);



            // check if reference Event reflectance is big enough
            var fiberReference = this.trace.PhysicalFiberCharacteristics[0];
            var acquisitionReference = this.trace.AcquisitionDatas[0];
            // Multiplying back by the normalization factor returns the peak to raw summed-sample
            // scale.
            var referenceReflectancePeakLevel = (this.linearSamples[peakIndex] * this.amplitudeNormalizationFactor);

            double rbs = fiberReference.Rbs;
            // Adds 10·log10 of the pulse times 1e9; a pulse value of 1e-8 gives 10.
            double gain = 10.0 * Math.Log10(this.trace.Pulse * 1E9);
            double rbsAtNanosecondic = rbs + gain;

            var p = (this.referenceEvent.Reflectance - rbsAtNanosecondic + acquisitionReference.FresnelCorrection) / 2.0;

            // Five times log10 of peak over RMS noise, minus 5. Staying at or above 6 needs a
            // ratio of at least 10^2.2, about 158.
            var baseLine = 5.0 * Math.Log10(referenceReflectancePeakLevel / acquisitionReference.UnfilteredRawDataRmsNoise) - 5.0;

            if (baseLine < 6.0)
            {
                throw new Exception("The SNR of internal reflectance is too low");
            }

            // PeakReflectionToRbs ends as the smallest of 10, p − 1.5 and baseLine.
            this.referenceEvent.PeakReflectionToRbs = Math.Min(10.0, p - 1.5);
            this.referenceEvent.PeakReflectionToRbs = Math.Min(baseLine, this.referenceEvent.PeakReflectionToRbs);




            // Cursor threshold in linear units: the peak divided by 10^(PeakReflectionToRbs/5).
            // With a value of 10 and a peak that is the trace maximum (100 in linear units), the
            // threshold is 1.
            double criteriaOfBegin = (referenceReflectancePeakLevel / Math.Pow(10, this.referenceEvent.PeakReflectionToRbs / 5.0) / this.amplitudeNormalizationFactor);


            // The cursor search may reach 1.5 distance units before the peak and 4.0 after it,
            // converted to sample counts.
            var rangeA = peakIndex - (int)(this.trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(1.5) / trace.AcquisitionDatas[0].DeltaT);
            var rangeB = peakIndex + (int)(this.trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(4.0) / trace.AcquisitionDatas[0].DeltaT);
            //Starting Cursor a on the left side 
            int ase;

            // Walks left until a sample is at or below the threshold; if none is, the loop ends at
            // rangeA.
            for (ase = peakIndex; ase > rangeA; ase--)
            {
                if (this.linearSamples[ase] <= criteriaOfBegin)
                {
                    break;
                }
            }

            // The +1 steps back onto the last sample above the threshold, or onto rangeA + 1. The
            // event position is moved to this cursor.
            this.referenceEvent.CursorAIndex = ase + 1;
            this.referenceEvent.CursorA = this.trace.ConvertSampleIndexToPosition(this.referenceEvent.CursorAIndex);
            this.referenceEvent.Position = this.referenceEvent.CursorA;

            // Same search to the right, ending at rangeB if no sample falls to the threshold.
            for (ase = peakIndex; ase < rangeB; ase++)
            {
                if (this.linearSamples[ase] <= criteriaOfBegin)
                {
                    break;
                }
            }

            // The −1 keeps CursorB on the last sample above the threshold.
            this.referenceEvent.CursorBIndex = ase - 1;
            this.referenceEvent.CursorB = this.trace.ConvertSampleIndexToPosition(this.referenceEvent.CursorBIndex);
            this.referenceEvent.Length = this.referenceEvent.CursorB - this.referenceEvent.CursorA;

            // Cursors are inclusive, so the template has B − A + 1 samples.
            int numberOfSamplesFromReference = (this.referenceEvent.CursorBIndex - this.referenceEvent.CursorAIndex) + 1;
            dataFromReferenceLinear = new double[numberOfSamplesFromReference];

            int index = 0;
            for (ase = this.referenceEvent.CursorAIndex; ase <= this.referenceEvent.CursorBIndex; ase++)
            {
                this.dataFromReferenceLinear[index] = this.linearSamples[ase];

                index++;
            }

            // Dividing by the template maximum makes its peak 1, so a model amplitude equals the
            // modelled peak height.
            this.referenceEventMaximumValueLinear = DspTools.Max(this.dataFromReferenceLinear);
            for (ase = 0; ase < this.dataFromReferenceLinear.Length; ase++)
            {
                this.dataFromReferenceLinear[ase] /= this.referenceEventMaximumValueLinear;
            }


            this.referenceEvent.PeakLevel = referenceReflectancePeakLevel;

            TraceMeasurements traceMeasurement = new TraceMeasurements();
            traceMeasurement.Trace = trace;

            EventManager eventManager = new EventManager(trace, traceMeasurement);

            #region To process we do not need constraints as we will construct a list of adhoc events
            // Starts at index 2, so the first two table entries are kept. Events starting within
            // two samples past the reference CursorB are deleted. The index only advances when
            // nothing is deleted, because a deletion shifts the later events down.
            for (ase = 2; ase < this.trace.EventTable.Count;)
            {
                var eventFromList = this.trace.EventTable[ase] as PhysicalEvent;

                if (eventFromList != null && eventFromList.CursorAIndex <= this.referenceEvent.CursorBIndex + 2)
                {
                    eventManager.DeleteEvent(ase);
                }
                else
                {
                    ase++;
                }
            }

            #endregion

            eventManager.InsertEvent(this.referenceEvent, true);

            // Template index of the maximum plus CursorAIndex gives the trace sample of the
            // reference peak.
            int maxOfNumberedReference = DspTools.MaxIndex(this.dataFromReferenceLinear) + this.referenceEvent.CursorAIndex;
            double positionOfMaxNumberedReference = this.trace.ConvertSampleIndexToPosition(maxOfNumberedReference);
            this.deltaPositionFromPeakOnRefEvent = positionOfMaxNumberedReference - this.referenceEvent.Position;

            double maximumAmplitudePosition = positionOfMaxNumberedReference + 0.4;
            // Samples the trace 0.4 distance units after the template peak. If that level is 5% of
            // the peak, the tolerance becomes 1 + 4·0.05 = 1.2.
            var maximalAmplitude = this.linearSamples[this.trace.ConvertPositionToSampleIndex(maximumAmplitudePosition)] * this.amplitudeNormalizationFactor;
            this.maxAmplitudeTolerance = 1 + 4.0 * maximalAmplitude / this.referenceEvent.PeakLevel;
        }


        /// <summary>
        /// Fits position and amplitude of each reflection in an event and returns a fitted clone.
        /// Parameters are interleaved as [start position, amplitude] pairs. A first simplex pass
        /// runs from the measured peaks; a second restarts from its result with amplitudes scaled
        /// down to 90%. Levels go back to dB with 5·log10, and the earliest fitted position becomes
        /// the event position and CursorA.
        /// </summary>
        private PhysicalEvent Fit(PhysicalEvent physicalEvent)
        {

            PhysicalEvent result = (PhysicalEvent)physicalEvent.Clone();


            // Sets the window, weights and startPositionDataToFit that MinimiseError reads during
            // this fit.
            ConstructDataToFitLinear(physicalEvent);

            double deltaIndex;
            double finalPeakValue;
            double[] reflectanceEventAmplitudeLinear;

            // With more than one sub-event, each one gets its own position and amplitude pair;
            // otherwise the event is fitted as one reflection.
            if (physicalEvent.SubEvents.Count > 1 && physicalEvent.SubEvents != null)
            {
                this.numberOfReflectanceToFit = physicalEvent.SubEvents.Count;
                reflectanceEventAmplitudeLinear = new double[2 * this.numberOfReflectanceToFit];

                this.position = new double[this.numberOfReflectanceToFit];
                this.amplitude = new double[this.numberOfReflectanceToFit];


                int i = 0;
                foreach (SubEvent subEvent in physicalEvent.SubEvents)
                {
                    // Each peak position is turned into a template start position by subtracting
                    // the reference peak offset.
                    reflectanceEventAmplitudeLinear[2 * i] = subEvent.PeakPosition - this.deltaPositionFromPeakOnRefEvent;
                    this.position[i] = subEvent.PeakPosition - this.deltaPositionFromPeakOnRefEvent;
                    double linearAmplitude = this.linearSamples[subEvent.PeakPositionIndex];
                    reflectanceEventAmplitudeLinear[2 * i + 1] = linearAmplitude;
                    this.amplitude[i] = linearAmplitude;
                    i++;
                }

            }
            else
            {
                this.numberOfReflectanceToFit = 1;

                this.position = new double[this.numberOfReflectanceToFit];
                this.amplitude = new double[this.numberOfReflectanceToFit];

                reflectanceEventAmplitudeLinear = new double[2 * this.numberOfReflectanceToFit];

                // The single-reflection start is the largest linear sample between the event
                // cursors, placed at its own position.
                double maximum = DspTools.Max(this.linearSamples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex);

                int indexMaximum = DspTools.MaxIndex(this.linearSamples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex);

                double positionMaximum = this.trace.ConvertSampleIndexToPosition(indexMaximum);


                reflectanceEventAmplitudeLinear[0] = positionMaximum - this.deltaPositionFromPeakOnRefEvent;
                reflectanceEventAmplitudeLinear[1] = maximum;

                this.position[0] = positionMaximum - this.deltaPositionFromPeakOnRefEvent;
                this.amplitude[0] = maximum;

            }




            // The simplex varies 2n parameters; MinimiseError clamps the amplitudes while it
            // evaluates them.
            SimplexNelderMead testSimplex = new SimplexNelderMead(MinimiseError, 2 * numberOfReflectanceToFit);
            testSimplex.WCM = true;

            double[,] boundaries = this.ComputeStartingSimplex(reflectanceEventAmplitudeLinear);

            testSimplex.Initialize(boundaries);

            testSimplex.FindMinimum(this.fitPrecision, this.numberofMaxIteration);

            double[] finalPositionAmplitudePosition = new double[2 * this.numberOfReflectanceToFit];
            testSimplex.GetFinalValue(finalPositionAmplitudePosition);

            // Positions from the first pass are kept unchanged.
            for (int i = 0; i < finalPositionAmplitudePosition.Length; i += 2)
            {
                reflectanceEventAmplitudeLinear[i] = finalPositionAmplitudePosition[i];
            }

            // Amplitudes restart at 90% of the first pass result, so the second pass starts from a
            // simplex placed slightly lower.
            for (int i = 1; i < finalPositionAmplitudePosition.Length; i += 2)
            {
                reflectanceEventAmplitudeLinear[i] = finalPositionAmplitudePosition[i] * 0.9;
            }

            double[,] boundaries2 = this.ComputeStartingSimplex(reflectanceEventAmplitudeLinear);
            testSimplex.Initialize(boundaries2);
            testSimplex.FindMinimum(this.fitPrecision, this.numberofMaxIteration);

            testSimplex.GetFinalValue(finalPositionAmplitudePosition);


            // Converts the first amplitude to dB using both normalization factors;
            // ComputeModelValue inverts this with 10^(level/5).
            finalPeakValue = 5.0 * Math.Log10(finalPositionAmplitudePosition[1] * ((Trace)this.trace).AcquisitionDatas[0].NormalizationFactor * this.amplitudeNormalizationFactor);//peakLevel dB

            if (this.numberOfReflectanceToFit > 1)
            {
                int i = 0;
                // Pairs the i-th fitted pair with the i-th sub-event of the clone, in the same
                // order the parameters were built.
                foreach (SubEvent subEvent in result.SubEvents)
                {
                    subEvent.Position = finalPositionAmplitudePosition[2 * i];
                    subEvent.PositionIndex = this.trace.ConvertPositionToSampleIndex(subEvent.Position);
                    subEvent.PeakLevel = 5.0 * Math.Log10(finalPositionAmplitudePosition[2 * i + 1] * ((Trace)this.trace).AcquisitionDatas[0].NormalizationFactor * this.amplitudeNormalizationFactor);//peakLevel dB

                    finalPeakValue = Math.Max(finalPeakValue, subEvent.PeakLevel);
                    i++;
                }
                // Fitted positions may cross, so sub-events are re-sorted by position after they
                // are written.
                SortSubEventssByPosition(result);
            }

            // The smallest fitted position becomes the event position and CursorA; CursorB keeps
            // the value copied from the input event.
            deltaIndex = double.PositiveInfinity;
            for (int i = 0; i < this.numberOfReflectanceToFit; i++)
            {
                deltaIndex = Math.Min(deltaIndex, finalPositionAmplitudePosition[2 * i]);
            }

            result.Position = deltaIndex;
            result.CursorA = result.Position; //repositionning the event in the trace
            result.CursorAIndex = this.trace.ConvertPositionToSampleIndex(result.Position);
            result.PeakLevel = finalPeakValue;
            // The reflection-to-RBS level here is the peak in dB minus the trace RMS noise.
            result.PeakReflectionToRbs = finalPeakValue - ((Trace)this.trace).RmsNoise;
            return result;
        }


        private int offsetCursorFit = 5;
        private double referenceEventPositionOffsetMax = 2.0;
        private double referenceEventMaximumValueLinear;
        private double fitPrecision = 5e-07;
        private long numberofMaxIteration = 15000L;





        /// <summary>
        /// Prepares data and the reference, then walks the physical events. Events flagged with a
        /// launch level problem are kept untouched, non-reflective events are removed, and
        /// reflections starting more than 1.0 before the reference position are removed. Every
        /// other event is replaced by its fitted clone. When BuiltNewTraceWithFit is set, the
        /// summed model is rendered into one IAcq acquisition, and each sub-event model into its
        /// own acquisition.
        /// </summary>
        internal void FitEvents(SinglePulseTrace trace)
        {
            this.PrepareData(trace);
            this.SetReference();

            var fittedTrace = trace.AcquisitionDatas[0].CloneWithoutSamples();

            if (this.builtNewTraceWithFit)
            {
                fittedTrace.SummedSamples = new float[trace.AcquisitionDatas[0].SummedSamples.Length];
                fittedTrace.LocalErrorType = AcquisitionDataLocalErrorType.IAcq;
                // Removes every existing IAcq local error before adding the new one; the index
                // advances only when nothing is removed.
                for (int i = 0; i < trace.TraceLocalErrors.Count;)
                {
                    if (trace.TraceLocalErrors[i].LocalErrorType == AcquisitionDataLocalErrorType.IAcq)
                    {
                        trace.TraceLocalErrors.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
                trace.TraceLocalErrors.Add(fittedTrace);
            }


            for (int i = 0; i < trace.PhysicalEvents.Count;)
            {
                PhysicalEvent currentPhysicalEvent = trace.PhysicalEvents[i];

                if (currentPhysicalEvent.Status == EventStatus.HasLaunchLevelProblem)
                {
                    i++;
                    continue;
                }
                
                if (currentPhysicalEvent.Type != EventType.Reflection)
                {
                    trace.PhysicalEvents.RemoveAt(i);
                    continue;
                }

                if (currentPhysicalEvent.Position >= this.referenceEvent.Position - 1.0)
                {
                    PhysicalEvent fittedEvent = this.Fit(currentPhysicalEvent);

                    if (builtNewTraceWithFit)
                    {
                        // A fresh zeroed array the length of the current window, because the array
                        // overload adds into its target.
                        double[] cumulativeEventLinear = new double[this.dataToFitLinear.Length];
                        this.ComputeModelValue(fittedEvent, cumulativeEventLinear);

                        PhysicalFiberCharacteristics fiber = this.trace.PhysicalFiberCharacteristics[0];

                        // Distance per sample: light speed times the sampling period, times (100 −
                        // helix)/200, divided by the index. A period of 1e-8, helix 0 and index
                        // 1.5 give about 0.999.
                        double velo = 2.99792458e8 * this.trace.SamplingPeriod * ((100.0 - fiber.HelixFactor) / 2 / 100.0) / fiber.Ior;
                        // Shift of the fitted CursorA from the original, in samples. Adding 0.5
                        // before truncating rounds non-negative shifts to the nearest sample.
                        int idxDiff = (int)((fittedEvent.CursorA - currentPhysicalEvent.CursorA) / velo + 0.5);

                        for (int j = fittedEvent.CursorAIndex; j < fittedEvent.CursorBIndex; j++)
                        {
                            // Window index 0 lies at the original CursorAIndex minus
                            // offsetCursorFit. Since idxDiff roughly equals the fitted minus
                            // original CursorAIndex, this reduces to j − original CursorAIndex +
                            // offsetCursorFit.
                            int sampleToSetPosition = idxDiff + j - fittedEvent.CursorAIndex + this.offsetCursorFit;

                            // Only positive model samples inside the window are written; other
                            // output samples stay 0.
                            if ((sampleToSetPosition >= 0) && (sampleToSetPosition < cumulativeEventLinear.Length) && (cumulativeEventLinear[sampleToSetPosition] > 0))
                            {
                                // The model amplitude is
                                // amp·NormalizationFactor·amplitudeNormalizationFactor, so
                                // dividing by NormalizationFactor leaves the raw summed-sample
                                // scale.
                                float valueToSet = (float)(cumulativeEventLinear[sampleToSetPosition] / fittedTrace.NormalizationFactor);
                                fittedTrace.SummedSamples[j + this.traceFirstSampleOffset] = valueToSet;
                            }
                        }

                        for (int j = 0; j < fittedEvent.SubEvents.Count; j++)
                        {
                            AcquisitionData traceEachSubEvent = trace.AcquisitionDatas[0].CloneWithoutSamples();
                            traceEachSubEvent.SummedSamples = new float[trace.AcquisitionDatas[0].SummedSamples.Length];
                            traceEachSubEvent.LocalErrorType = AcquisitionDataLocalErrorType.IAcq;

                            // The array is zeroed again so that window samples this sub-event's
                            // model does not write are not left from the previous model.
                            for (int k = 0; k < cumulativeEventLinear.Length; k++)
                            {
                                cumulativeEventLinear[k] = 0.0;
                            }

                            this.ComputeModelValue(fittedEvent.SubEvents[j], cumulativeEventLinear);
                            for (int k = fittedEvent.CursorAIndex; k < fittedEvent.CursorBIndex; k++)
                            {
                                int sampleToSetPosition = idxDiff + k - fittedEvent.CursorAIndex + this.offsetCursorFit;

                                if ((sampleToSetPosition >= 0) && (sampleToSetPosition < cumulativeEventLinear.Length) && (cumulativeEventLinear[sampleToSetPosition] > 0))
                                {
                                    float valueToSet = (float)(cumulativeEventLinear[sampleToSetPosition] / fittedTrace.NormalizationFactor);
                                    traceEachSubEvent.SummedSamples[k + this.traceFirstSampleOffset] = valueToSet;
                                }
                            }
                            trace.TraceLocalErrors.Add(traceEachSubEvent);

                        }
                    }
                    trace.PhysicalEvents[i] = fittedEvent;
                    i++;
                }
                else
                {
                    trace.PhysicalEvents.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// Builds the weighted window for one event. It starts offsetCursorFit samples before
        /// CursorA and has length (B − A) + 2·offset + template length + 1. For example, A=100,
        /// B=110, offset 7 and a template of 20 give start 93 and length 45, so indices 93 to 137
        /// are copied when the trace is long enough.
        /// </summary>
        private void ConstructDataToFitLinear(PhysicalEvent eventToFit)
        {
            double spatialResolution = this.trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.SamplingPeriod);

            int minIndex, maxIndex;

            minIndex = eventToFit.CursorAIndex - this.offsetCursorFit;

            this.startPositionDataToFit = this.trace.ConvertSampleIndexToPosition(minIndex);
            int dataToFitLength = eventToFit.CursorBIndex - (eventToFit.CursorAIndex - 2 * this.offsetCursorFit) + this.dataFromReferenceLinear.Length + 1;
            dataToFitLinear = new double[dataToFitLength];
            this.dataToFitLinear2 = new double[dataToFitLength];

            double linearValueToFit, linearValue2ToFit;

            // Truncates the window at the trace end; entries past that keep their 0 default in
            // both arrays and add nothing to ponderationNorm.
            maxIndex = Math.Min(this.linearSamples.Length - 1, eventToFit.CursorAIndex - this.offsetCursorFit + dataToFitLength);

            double amplitudeOffsetLinear = trace.AcquisitionDatas[0].UnfilteredRawDataRmsNoise / amplitudeNormalizationFactor;
            this.ponderationNorm = 0.0;
            for (int i = minIndex; i < maxIndex; i++)
            {
                // Window indexes before trace index 0 read as 0.
                if (i >= 0)
                {
                    linearValueToFit = this.linearSamples[i];
                }
                else
                {
                    linearValueToFit = 0.0;
                }

                this.dataToFitLinear[i - minIndex] = linearValueToFit;
                
                // Raises each sample to the RMS noise floor in linear units before squaring, so no
                // weight can become 1/0.
                linearValue2ToFit = (linearValueToFit > amplitudeOffsetLinear ? linearValueToFit : amplitudeOffsetLinear);
                linearValue2ToFit *= linearValue2ToFit;

                dataToFitLinear2[i - minIndex] = linearValue2ToFit;
                this.ponderationNorm += 1.0 / linearValue2ToFit;
            }
        }

        /// <summary>
        /// Fits only the amplitudes, in place, for every event not flagged with a launch level
        /// problem that starts no earlier than 1.0 before the reference position. Unlike FitEvents,
        /// it removes no events and leaves the earlier ones as they are.
        /// </summary>
        internal void AmplitudeFit(SinglePulseTrace trace)
        {
            this.PrepareData(trace);
            this.SetReference();

            for (int i = 0; i < trace.PhysicalEvents.Count;)
            {
                PhysicalEvent currentPhysicalEvent = trace.PhysicalEvents[i];
                if (currentPhysicalEvent.Status == EventStatus.HasLaunchLevelProblem)
                {
                    i++;
                    continue;
                }


                if (currentPhysicalEvent.Position >= this.referenceEvent.Position - 1.0)
                {
                    this.EventAmplitudeFit(currentPhysicalEvent);

                    i++;
                }
                else
                {
                    i++;
                }
            }

        }

        /// <summary>
        /// Refits only the amplitudes of one event, holding positions fixed in the position field.
        /// It runs two simplex passes, each with tolerance 1e-6 and at most 500 iterations, and the
        /// second starts from the first result. Peak levels in dB are written into the event and
        /// its sub-events directly. PeakReflectionToRbs is measured against the event's CurveLevel.
        /// </summary>
        internal void EventAmplitudeFit(PhysicalEvent eventToFit)
        {
            PhysicalEvent result = (PhysicalEvent)eventToFit.Clone();

            ConstructDataToFitLinear(eventToFit);

            double finalPeakValue;

            double[] reflectanceEventAmplitudeLinear;

            // Several sub-events give one amplitude parameter each, starting at the linear sample
            // at each sub-event peak.
            if (eventToFit.SubEvents.Count > 1 && eventToFit.SubEvents != null)
            {
                this.numberOfReflectanceToFit = eventToFit.SubEvents.Count;
                reflectanceEventAmplitudeLinear = new double[this.numberOfReflectanceToFit];

                this.position = new double[this.numberOfReflectanceToFit];
                this.amplitude = new double[this.numberOfReflectanceToFit];

                int i = 0;
                foreach (SubEvent subEvent in eventToFit.SubEvents)
                {
                    double linearAmplitude = this.linearSamples[subEvent.PeakPositionIndex];
                    reflectanceEventAmplitudeLinear[i] = linearAmplitude;
                    this.position[i] = subEvent.Position;
                    this.amplitude[i] = linearAmplitude;
                    i++;
                }
            }
            else
            {
                this.numberOfReflectanceToFit = 1;

                this.position = new double[this.numberOfReflectanceToFit];
                this.amplitude = new double[this.numberOfReflectanceToFit];
                reflectanceEventAmplitudeLinear = new double[this.numberOfReflectanceToFit];

                // A single reflection starts from the largest linear sample between the cursors
                // and keeps the event position.
                double maximum = DspTools.Max(this.linearSamples, eventToFit.CursorAIndex, eventToFit.CursorBIndex);

                reflectanceEventAmplitudeLinear[0] = maximum;

                this.position[0] = eventToFit.Position;
                this.amplitude[0] = maximum;
            }

            // The wrapper pairs each amplitude with its fixed position before the shared error
            // function runs.
            SimplexNelderMead testSimplex = new SimplexNelderMead(this.MinimiseErrorAmplitude, this.numberOfReflectanceToFit);

            double[,] boundaries = this.ComputeStartingSimplexAmplitude(reflectanceEventAmplitudeLinear);
            testSimplex.Initialize(boundaries);
            testSimplex.FindMinimum(1.0E-6, 500);

            double[] finalEventAmplitudesLinear = new double[this.numberOfReflectanceToFit];
            testSimplex.GetFinalValue(finalEventAmplitudesLinear);

            for (int i = 0; i < finalEventAmplitudesLinear.Length; i++)
            {
                reflectanceEventAmplitudeLinear[i] = finalEventAmplitudesLinear[i];
            }

            double[,] boundaries2 = this.ComputeStartingSimplexAmplitude(reflectanceEventAmplitudeLinear);
            testSimplex.Initialize(boundaries2);
            testSimplex.FindMinimum(1.0E-6, 500);

            testSimplex.GetFinalValue(finalEventAmplitudesLinear);


            // Five times log10 of the amplitude and both normalization factors gives the level in
            // dB.
            finalPeakValue = 5.0 * Math.Log10(finalEventAmplitudesLinear[0] * ((Trace)trace).AcquisitionDatas[0].NormalizationFactor * this.amplitudeNormalizationFactor);//peakLevel dB

            if (this.numberOfReflectanceToFit > 1)
            {
                int i = 0;
                foreach (SubEvent subEvent in eventToFit.SubEvents)
                {
                    subEvent.PeakLevel = 5.0 * Math.Log10(finalEventAmplitudesLinear[i] * ((Trace)this.trace).AcquisitionDatas[0].NormalizationFactor * this.amplitudeNormalizationFactor);//peakLevel dB

                    finalPeakValue = Math.Max(finalPeakValue, subEvent.PeakLevel);
                    i++;
                }
            }

            // The event's level is the highest of the first amplitude and all sub-event levels.
            eventToFit.PeakLevel = finalPeakValue;
            eventToFit.PeakReflectionToRbs = finalPeakValue - eventToFit.CurveLevel;


        }

        /// <summary>
        /// Builds n+1 simplex vertices. Vertex i equals the start point except for coordinate i:
        /// positions at even indexes move forward three samples of distance, amplitudes at odd
        /// indexes grow 5%. The last vertex is the start point itself. For example, start [10, 50]
        /// with a step of 0.06 gives [10.06, 50], [10, 52.5] and [10, 50].
        /// </summary>
        private double[,] ComputeStartingSimplex(double[] startingPoint)
        {
            int spaceDim = startingPoint.Length;   // number of lined parameters
            int numPointsInSimplex = spaceDim + 1;

            double[,] returnValue = new double[numPointsInSimplex, spaceDim];

            // The step is converted with the invariant fiber characteristics, not the trace's own
            // fiber.
            double maximumDeltaPosition = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(3 * this.trace.SamplingPeriod);
            for (int i = 0; i < numPointsInSimplex; i++)
            {
                for (int j = 0; j < spaceDim; j++)
                {
                    returnValue[i, j] = startingPoint[j];
                    if (j == i)
                    {
                        if (j % 2 == 0)
                        {                                     /* j == 0,2... for position Evts */
                            returnValue[i, j] = startingPoint[j] + maximumDeltaPosition;
                        }
                        else
                        {
                            returnValue[i, j] = startingPoint[j] * 1.05;
                        }

                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Same vertex layout, but coordinate i of vertex i is scaled to 90%; the last vertex is
        /// the unchanged start point.
        /// </summary>
        private double[,] ComputeStartingSimplexAmplitude(double[] startingPoint)
        {
            int spaceDim = startingPoint.Length;   // number of lined parameters
            int numPointsInSimplex = spaceDim + 1;

            double[,] returnValue = new double[numPointsInSimplex, spaceDim];


            for (int i = 0; i < numPointsInSimplex; i++)
            {
                for (int j = 0; j < spaceDim; j++)
                {
                    returnValue[i, j] = startingPoint[j];
                    if (j == i)
                    {
                        returnValue[i, j] = startingPoint[j] * 0.9;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Same layout for positions only, stepping each by the distance of the pulse width rounded
        /// up to whole samples. A pulse of 10 and a sampling period of 4 give ceil(2.5) = 3
        /// periods, that is 12.
        /// </summary>
        private double[,] ComputeStartingSimplexPosition(double[] startingPoint)
        {
            int spaceDim = startingPoint.Length;   // number of lined parameters
            int numPointsInSimplex = spaceDim + 1;

            double[,] returnValue = new double[numPointsInSimplex, spaceDim];

            double maximumDeltaPosition = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance((int)Math.Ceiling(this.trace.Pulse / this.trace.SamplingPeriod) * this.trace.SamplingPeriod);


            for (int i = 0; i < numPointsInSimplex; i++)
            {
                for (int j = 0; j < spaceDim; j++)
                {
                    returnValue[i, j] = startingPoint[j];
                    if (j == i)
                    {
                        returnValue[i, j] = startingPoint[j] + maximumDeltaPosition;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Interleaves each amplitude parameter after its fixed position so MinimiseError sees
        /// [position, amplitude] pairs.
        /// </summary>
        private double MinimiseErrorAmplitude(double[] parameters)
        {
            double[] allParameters = new double[2 * parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                allParameters[2 * i] = this.position[i];
                allParameters[2 * i + 1] = parameters[i];
            }
            return this.MinimiseError(allParameters);
        }

        /// <summary>
        /// Interleaves each position parameter with its fixed start amplitude.
        /// </summary>
        private double MinimiseErrorPosition(double[] parameters)
        {
            double[] allParameters = new double[2 * parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                allParameters[2 * i] = parameters[i];
                allParameters[2 * i + 1] = this.amplitude[i];
            }
            return this.MinimiseError(allParameters);
        }

        /// <summary>
        /// Scores one parameter set. It clamps each amplitude between the noise floor and
        /// maxAmplitudeTolerance times its start amplitude, writing the clamp back into the given
        /// array. It then sums the reflection models and compares the squared model with the
        /// squared, floored data. Each sample adds (m² − d²)² / max(m², d²); for m² = 4 and d² = 9
        /// that is 25/9 ≈ 2.78. The sum is then scaled by ponderationNorm.
        /// </summary>
        internal double MinimiseError(double[] parameters)
        {
            int dataLength = this.dataToFitLinear.Length;
            int numberOfReflectanceNotNumbered = parameters.Length / 2;
            double[] modelValues = new double[dataLength];

            double[] reflectancePosition = new double[numberOfReflectanceNotNumbered];
            double[] reflectanceEventAmplitudeLinear = new double[numberOfReflectanceNotNumbered];


            double amplitudeOffsetLinear = trace.AcquisitionDatas[0].UnfilteredRawDataRmsNoise / amplitudeNormalizationFactor;
            for (int i = 0; i < numberOfReflectanceNotNumbered; i++)
            {
                reflectancePosition[i] = parameters[2 * i];

                // The noise floor is the RMS noise in linear units, the same one used for
                // dataToFitLinear2.
                if (parameters[2 * i + 1] < amplitudeOffsetLinear)
                { // prevent amplitude from being negative
                    parameters[2 * i + 1] = amplitudeOffsetLinear;
                }

                if (parameters[2 * i + 1] > this.maxAmplitudeTolerance * this.amplitude[i])
                { // prevent amplitude from being too high
                    parameters[2 * i + 1] = this.maxAmplitudeTolerance * this.amplitude[i];
                }

                reflectanceEventAmplitudeLinear[i] = parameters[2 * i + 1];

            }



            // modelValues is newly allocated for every call, so the accumulation starts from zero.
            this.ComputeModelValue(reflectancePosition, reflectanceEventAmplitudeLinear, modelValues);

            double weighedEstimationValue;
            double squaredError;
            double totalError = 0.0;
            double squarePonderationNoise;

            for (int i = 0; i < dataLength; i++)
            {
                weighedEstimationValue = modelValues[i] * modelValues[i];
                squaredError = (weighedEstimationValue - this.dataToFitLinear2[i]);

                squarePonderationNoise = Math.Max(weighedEstimationValue, this.dataToFitLinear2[i]);

                totalError += squaredError * squaredError / squarePonderationNoise;
            }

            totalError *= this.ponderationNorm;
            return totalError;

        }

        /// <summary>
        /// Builds positions and amplitudes from a fitted event and adds the summed model into the
        /// given array, which the caller must have zeroed. With several sub-events each contributes
        /// one reflection; otherwise the event itself does.
        /// </summary>
        private void ComputeModelValue(PhysicalEvent physicalEvent, double[] valuesToCompute)
        {
            double[] reflectancePosition;
            double[] reflectanceEventAmplitudeLinear;

            int numberOfReflectanceEvent = 1;

            if (physicalEvent.SubEvents.Count > 1 && physicalEvent.SubEvents != null)
            {
                numberOfReflectanceEvent = physicalEvent.SubEvents.Count;
                reflectancePosition = new double[numberOfReflectanceEvent];
                reflectanceEventAmplitudeLinear = new double[numberOfReflectanceEvent];

                int i = 0;
                foreach (SubEvent subEvent in physicalEvent.SubEvents)
                {
                    reflectancePosition[i] = subEvent.Position;

                    // A sub-event without a level falls back to the linear sample at its peak
                    // index; otherwise 10^(level/5) undoes the 5·log10 used by the fits.
                    if (double.IsNaN(subEvent.PeakLevel))
                    {
                        double linearAmplitude = this.linearSamples[subEvent.PeakPositionIndex];
                        reflectanceEventAmplitudeLinear[i] = linearAmplitude;
                    }
                    else
                    {
                        reflectanceEventAmplitudeLinear[i] = Math.Pow(10, subEvent.PeakLevel / 5.0);
                    }
                    i++;
                }
            }
            else
            {
                reflectancePosition = new double[numberOfReflectanceEvent];
                reflectanceEventAmplitudeLinear = new double[numberOfReflectanceEvent];
                // Without a level, the event's amplitude is the largest linear sample between its
                // cursors.
                if (double.IsNaN(physicalEvent.PeakLevel))
                {
                    double maximum = DspTools.Max(this.linearSamples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex);
                    reflectanceEventAmplitudeLinear[0] = maximum;
                }
                else
                {
                    reflectanceEventAmplitudeLinear[0] = Math.Pow(10, physicalEvent.PeakLevel / 5.0);
                }
                reflectancePosition[0] = physicalEvent.Position;
            }

            this.ComputeModelValue(reflectancePosition, reflectanceEventAmplitudeLinear, valuesToCompute);
        }

        /// <summary>
        /// Renders one sub-event's reflection into the array, using its level or, if that is NaN,
        /// the linear sample at its peak.
        /// </summary>
        private void ComputeModelValue(SubEvent subEvent, double[] valuesToCompute)
        {
            double reflectancePosition = subEvent.Position;
            double reflectanceEventAmplitudeLinear;

            if (double.IsNaN(subEvent.PeakLevel))
            {
                double linearAmplitude = this.linearSamples[subEvent.PeakPositionIndex];
                reflectanceEventAmplitudeLinear = linearAmplitude;
            }
            else
            {
                reflectanceEventAmplitudeLinear = Math.Pow(10, subEvent.PeakLevel / 5.0);
            }

            this.ComputeModelValue(reflectancePosition, reflectanceEventAmplitudeLinear, valuesToCompute);
        }

        /// <summary>
        /// Each reflection is rendered into its own zeroed array and then added. The scalar
        /// overload assigns rather than adds, so writing directly would overwrite the others.
        /// Returns the same array it received.
        /// </summary>
        private double[] ComputeModelValue(double[] reflectancePosition, double[] reflectanceEventAmplitudeLinear, double[] valuesToCompute)
        {
            int numberOfValuesToCompute = valuesToCompute.Length;

            for (int i = 0; i < reflectancePosition.Length; i++)
            {
                double[] partialValuesToCompute = new double[numberOfValuesToCompute];
                this.ComputeModelValue(reflectancePosition[i], reflectanceEventAmplitudeLinear[i], partialValuesToCompute);
                for (int j = 0; j < numberOfValuesToCompute; j++)
                {
                    valuesToCompute[j] += partialValuesToCompute[j];
                }
            }

            return valuesToCompute;
        }

        /// <summary>
        /// Writes one template copy, scaled by the amplitude and shifted by a fractional number of
        /// samples, into the array by linear interpolation between neighbouring template samples.
        /// The shift is the position's distance from the window start in samples. For example, 3.25
        /// gives floor 3, weights 0.25 and 0.75, and window[4] = amp·(t0·0.25 + t1·0.75).
        /// </summary>
        private void ComputeModelValue(double reflectancePosition, double reflectanceEventAmplitudeLinear, double[] valuesToCompute)
        {
            double spatialResolution = this.trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(this.trace.SamplingPeriod);
            double deltaIndex = (reflectancePosition - this.startPositionDataToFit) / spatialResolution; // position of the subevent relatively to the data to fit
            int indexOfPartialValue;
            double partialA, partialB;


            // The template starts before the window, so the first floor(|shift|) template samples
            // are skipped and writing begins at window index 0.
            if (deltaIndex < 0.0)
            {
                deltaIndex = -deltaIndex;
                indexOfPartialValue = (int)Math.Floor(deltaIndex);

                partialA = deltaIndex - indexOfPartialValue;
                partialB = 1.0 - partialA;

                //prepare for a reverse spatial resolution interpolation
                this.lengthOfFit = Math.Min(this.dataFromReferenceLinear.Length - indexOfPartialValue - 1, valuesToCompute.Length);
                // The bound keeps index i+1+k inside the template; if k reaches the template
                // length minus one, nothing is written.
                for (int i = 0; i < this.lengthOfFit; i++)
                {
                    valuesToCompute[i] = reflectanceEventAmplitudeLinear * (this.dataFromReferenceLinear[i + indexOfPartialValue] * partialB + this.dataFromReferenceLinear[i + 1 + indexOfPartialValue] * partialA);
                }
            }
            else
            { // spatial interpolation
                indexOfPartialValue = (int)Math.Floor(deltaIndex);

                partialA = deltaIndex - indexOfPartialValue;
                partialB = 1.0 - partialA;

                // The template is truncated at the window end. It starts one sample after
                // indexOfPartialValue, so it joins the negative branch at deltaIndex 0.
                this.lengthOfFit = Math.Min(this.dataFromReferenceLinear.Length - 1, valuesToCompute.Length - indexOfPartialValue - 1);
                // The bound keeps i+1 inside the template and the write index inside the window; a
                // shift at or past the window end writes nothing.
                for (int i = 0; i < this.lengthOfFit; i++)
                {
                    valuesToCompute[i + indexOfPartialValue + 1] = reflectanceEventAmplitudeLinear * (this.dataFromReferenceLinear[i] * partialA + this.dataFromReferenceLinear[i + 1] * partialB);
                }
            }
        }


        /// <summary>
        /// Reorders the event's sub-events by ascending position. It pairs each position with its
        /// original index, sorts the pairs, collects the sub-events in sorted order on a temporary
        /// event, then clears the list and re-adds them.
        /// </summary>
        internal void SortSubEventssByPosition(PhysicalEvent physicalEvent)
        {
            List<KeyValuePair<double, int>> list = new List<KeyValuePair<double, int>>(physicalEvent.SubEvents.Count); //list of keys values

            // Copy input arrays to key/value lists
            for (int i = 0; i < physicalEvent.SubEvents.Count; i++)
            {
                list.Add(new KeyValuePair<double, int>(physicalEvent.SubEvents[i].Position, i));
            }

            // List.Sort is not stable, so sub-events with equal positions may swap order.
            list.Sort(this.SortKeyValues); // .NET Generic list sort method with custom compare implemented in sortKeyValues

            // Copy back in order
            PhysicalEvent resultSortedEvents = new PhysicalEvent();

            for (int i = 0; i < physicalEvent.SubEvents.Count; i++) // iterate over sorted list retrieving indices and picking up elements
            {
                resultSortedEvents.SubEvents.Add(physicalEvent.SubEvents[list[i].Value]); // use index to pick out input elements, add to result arrays at present location
            }
            physicalEvent.SubEvents.Clear();
            for (int i = 0; i < resultSortedEvents.SubEvents.Count; i++ )
            {
                physicalEvent.SubEvents.Add(resultSortedEvents.SubEvents[i]);
            }
        }

        /// <summary>
        /// Compares the keys only, giving ascending position order; the original index is ignored.
        /// </summary>
        internal int SortKeyValues(KeyValuePair<double, int> obj1, KeyValuePair<double, int> obj2)
        {
            return ((IComparable<double>)obj1.Key).CompareTo((double)obj2.Key);
        }
	}
}
