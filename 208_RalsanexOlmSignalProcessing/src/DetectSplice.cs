/*
 * Finds loss-type events on a trace in the 5*log10 scale and inserts them into the trace layer's
 * event list. Detect runs the fixed sequence Set, FilterLog, ComputeThresholdLog, MaskReflectance
 * and FindEvents. Each step reads the fields the one before it filled. The filter, filterDiff,
 * seuil and error buffers are indexed relative to nptsStart, so code that reads trace samples or
 * the floor adds nptsStart back. FindEvents turns threshold crossings into events, then shapes
 * each one with ApproximatePosition, ApproximateBegin, ApproximateEnd and SkipApdProtection, all
 * of which work on those shared buffers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Allocates its working buffers once in the constructor and reuses them for every trace, so
    /// Set must run before any other method to fill in the widths, window and noise values.
    /// </summary>
    internal class DetectSplice
    {
        /// <summary>
        /// Filled by ComputeThresholdLog up to the end of the array, and compared sample by sample
        /// against the absolute value of filterDiff.
        /// </summary>
        private float[] seuil;			      // Threshold calculation
        /// <summary>
        /// filter[i] - filter[i + nptsDiff] minus the expected fiber drop. MaskReflectance zeroes
        /// it around known events, and the event search treats a zero as a masked area.
        /// </summary>
        private float[] filterDiff;		      // Min-Max / threshold signal
        private float[] filter;	           // Filtered signal
        private float[] floor;                 // Floor signal
        /// <summary>
        /// Indexed by absolute trace position (i + nptsStart) in ComputeThresholdLog, unlike the
        /// relative buffers above.
        /// </summary>
        private float[] traceFloorLinear;                 // Floor signal in dB Linear scale, 1 being no amplification or no loss
        private int nptsData;                // Data number of samples
        private int nptsFilt_1;              // Filter 1 parameter
        private int meanFilterSize;          // Filter 1b first mean filter window size
        private int nptsFilt_2;              // Filter 2 parameter
        private int nptsDiff;                // Min-max number of samples
        /// <summary>
        /// Equals nptsData minus margin when the analysis end stops short of the trace end;
        /// otherwise equals nptsData.
        /// </summary>
        private int nptsDataFiltered;        // number of filtered samples
        private int nptsFresnel;             // Fresnel width in number of samples
        private int nptsStart;               // start of analysis
        private int nptsEnd;                 // end of analysis
        private double analogLength;         // length param transfer function analog
        private double noiseRMS_dB;          // rms noise level of trace
        /// <summary>
        /// Replaced by EstimateSpeckle in FilterLog and halved in ComputeThresholdLog for
        /// aggressive small-pulse analysis; the changed value then carries into ApproximateEnd.
        /// </summary>
        private double noiseSpeckle_dB;      // speckle noise level of trace used for analysis (may be modified)
        private double attenuationSec;       // fiber slope per pt
        private double teSec;                // sampling period second
        /// <summary>
        /// Set makes this nptsDiff + nptsFresnel; it sizes how far the start moves back and how
        /// large margin is.
        /// </summary>
        private int transitoire;             // transitory window size
        /// <summary>
        /// Tailing-error correction in dB per relative sample: 5*log10 of a linear ratio, and 0
        /// whenever that ratio is not above 1.
        /// </summary>
        private double[] error;
        private TraceLayerForAnalysis traceLayerForAnalysis;
        private EventAnalysisSettings eventAnalysisSettings;

        /// <summary>
        /// The arrays come back by reference, so a caller holding one sees every later write made
        /// by this instance.
        /// </summary>
        internal double[] Error { get { return error; } }
        internal float[] Seuil { get { return seuil; } }
        internal float[] FilterDiff { get { return filterDiff; } }
        internal float[] Filter { get { return filter; } }
        internal float[] Floor { get { return floor; } }
        internal float[] TraceFloorLinear { get { return traceFloorLinear; } }
        internal int NptsData { get { return nptsData; } }
        internal int NptsFilt_1 { get { return nptsFilt_1; } }
        internal int MeanFilterSize { get { return meanFilterSize; } }
        internal int NptsFilt_2 { get { return nptsFilt_2; } }
        internal int NptsDiff { get { return nptsDiff; } }
        internal int NptsDataFiltered { get { return nptsDataFiltered; } }
        internal int NptsFresnel { get { return nptsFresnel; } }
        internal int NptsStart { get { return nptsStart; } }
        internal int NptsEnd { get { return nptsEnd; } }
        internal double AnalogLength { get { return analogLength; } }
        internal double NoiseRMS_dB { get { return noiseRMS_dB; } }
        internal double NoiseSpeckle_dB { get { return noiseSpeckle_dB; } }
        internal double AttenuationSec { get { return attenuationSec; } }
        internal double TeSec { get { return teSec; } }
        internal int Transitoire { get { return transitoire; } }
        internal TraceLayerForAnalysis TraceLayerForAnalysis { get { return traceLayerForAnalysis; } }
        internal EventAnalysisSettings EventAnalysisSettings { get { return eventAnalysisSettings; } }

        /// <summary>
        /// nPtsDataMax must be at least the number of samples from nptsStart to the trace end,
        /// because PreFilter writes that many values into filter and the padding loops run to the
        /// array length.
        /// </summary>
        internal DetectSplice(int nPtsDataMax)
        {
            // init vectors
            seuil = new float[nPtsDataMax];
            filterDiff = new float[nPtsDataMax];
            filter = new float[nPtsDataMax];
            error = new double[nPtsDataMax];
        }

        /// <summary>
        /// Reads the trace layer and derives every window width plus the analysed span [nptsStart,
        /// nptsStart + nptsData). Example with nptsFresnel = 10: the coefficient is 2, so
        /// nptsFilt_1 = 40 before clamping, meanFilterSize = 2, nptsFilt_2 = 10, transitoire = 20
        /// and margin = 40.
        /// </summary>
        internal void Set(TraceLayerForAnalysis traceLayerForAnalysisToUse)
        {
            this.traceLayerForAnalysis = traceLayerForAnalysisToUse;
            this.eventAnalysisSettings = traceLayerForAnalysisToUse.Settings;

            attenuationSec = traceLayerForAnalysis.AttenuationSec;
            noiseSpeckle_dB = traceLayerForAnalysis.NoiseSpeckle;
            noiseRMS_dB = traceLayerForAnalysis.AcquisitionData.UnfilteredRmsNoise;
            floor = traceLayerForAnalysis.TraceFloor;
            traceFloorLinear = traceLayerForAnalysis.TraceFloorLinear;
            teSec = traceLayerForAnalysis.AcquisitionData.DeltaT;

            nptsFresnel = traceLayerForAnalysis.GetNbrSamplesInFresnel(traceLayerForAnalysis.AcquisitionData);    			                // fresnel npts width

            // Filter 1 is adapted depending on the fresnel pulse width
            double filterCoeff = 0;

            // The median width is 8, 4, 2 or 1 times the Fresnel width for Fresnel widths below 7,
            // below 15, below 45, and 45 or more. In the last case filterCoeff stays 0.
            if (nptsFresnel < 7)
            {
                filterCoeff = 3;
            }
            else if (nptsFresnel < 15)
            {
                filterCoeff = 2;
            }
            else if (nptsFresnel < 45)
            {
                filterCoeff = 1;
            }

            nptsFilt_1 = (int)(Math.Pow(2.0, filterCoeff) * nptsFresnel);                    // filter width, nbr of samples
            // Time of flight for a distance of 10 on the first fiber characteristic, used as a
            // second cap on the median width.
            double pulseWidthHalfSec = ((Collection<PhysicalFiberCharacteristics>)traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics)[0].ConvertDistanceToTimeOfFlight(10);

            int nptsFilt_1Param = (int)Math.Round(pulseWidthHalfSec / teSec);
            nptsFilt_1 = Math.Max(2 * nptsFresnel, Math.Min(nptsFilt_1Param, nptsFilt_1));
            nptsFilt_1 = Math.Max(5, nptsFilt_1);

            // Math.Round rounds halves to even, so nptsFresnel = 10 gives 2.5 rounded to 2. Any
            // width of 6 or less gives at most 1, which turns the mean pre-filter off in
            // PreFilter.
            meanFilterSize = (int)(Math.Round(nptsFresnel / 4.0));
            nptsFilt_2 = Math.Min(nptsFresnel, nptsFilt_1);    // filter width, nbr of samples
            nptsDiff = nptsFresnel;    // filter width, nbr of samples
            int nptsFd = nptsDiff;
            transitoire = nptsFd + nptsFresnel;

            double analogFilterBw = TraceLayerForAnalysis.GetAnalogFilterENBW(traceLayerForAnalysis.AcquisitionData);
            double analogFilterBwLowBw = TraceLayerForAnalysis.GetLowBandwidthFilterHzENBW(traceLayerForAnalysis.AcquisitionData);
            // The two filter bandwidth values are combined as a root-sum-square and divided by the
            // sampling period. The result is never below 1.
            analogLength = Math.Sqrt(analogFilterBw * analogFilterBw + analogFilterBwLowBw * analogFilterBwLowBw) / teSec;

            analogLength = Math.Max(1, analogLength);

            // Two Fresnel widths of margin beyond transitoire. This margin pads the end of the
            // span and is removed again from nptsDataFiltered.
            int margin = transitoire + 2 * nptsFresnel;

            nptsStart = traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToTraceSampleIndex(traceLayerForAnalysis.AcquisitionData.UsedPortionStart);
            // Starts 2*transitoire samples before the used portion so the filters settle, but
            // never earlier than the layer's analysis start.
            nptsStart = Math.Max(traceLayerForAnalysis.AnalysisStartPosition, nptsStart - 2 * transitoire);
            int nptsEndUsedPortion = traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToTraceSampleIndex(traceLayerForAnalysis.AcquisitionData.UsedPortionEnd);
            nptsEndUsedPortion = nptsEndUsedPortion + 2 * margin;

            nptsEnd = traceLayerForAnalysis.EndAnalysisPosition + 2 * margin;
            // Keeps the end at least nptsDiff samples before the trace end so that every i +
            // nptsDiff difference stays in range. The end is also limited by the padded used
            // portion.
            int nptsEndWithMargin = Math.Min(nptsEnd, traceLayerForAnalysis.Trace.NumberOfSamples - nptsDiff);
            nptsEndWithMargin = Math.Min(nptsEndUsedPortion, nptsEndWithMargin);
            // Clamped at 0 so that an end before the start yields an empty span instead of a
            // negative count.
            nptsData = Math.Max(0, nptsEndWithMargin - nptsStart);

            // The margin samples are dropped only when the span stops before the trace limit. When
            // the trace limit was what cut the span, no margin exists to drop.
            if (nptsEndWithMargin < traceLayerForAnalysis.Trace.NumberOfSamples - nptsDiff)
            {
                nptsDataFiltered = Math.Max(0, nptsData - margin);
            }
            else
            {
                nptsDataFiltered = Math.Max(0, nptsData);
            }
        }

        /// <summary>
        /// Builds filter in dB. It copies the summed raw samples from the RangeStart index, applies
        /// an optional sliding mean and then a sliding median of nptsFilt_1 samples, and converts
        /// with 5*log10. It also replaces noiseRMS_dB with the spread of the filtered offset
        /// samples.
        /// </summary>
        internal void PreFilter(float[] vData)
        {
            // The output length follows vData minus nptsStart. With the median branch, vData is
            // used only for this length.
            int nptsDataInSamples = (int)((vData.Length - nptsStart));

            if (nptsFilt_1 > 1)
            {
                // width holds the sample index of RangeStart and is used as the copy offset into
                // SummedSamples.
                int width = traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToSampleIndex(traceLayerForAnalysis.AcquisitionData.RangeStart);

                float[] fullSamples = traceLayerForAnalysis.AcquisitionData.SummedSamples;

                float[] vData2 = new float[nptsDataInSamples];

                // Buffer.BlockCopy counts bytes, so indexes and lengths are multiplied by 4, the
                // size of a float.
                Buffer.BlockCopy(fullSamples, width * 4, vData2, 0, nptsDataInSamples * 4);

                float[] vD = new float[nptsDataInSamples];
                float[] summedOffsets = new float[traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples.Length];

                if (meanFilterSize > 1)
                {
                    DspTools.MeanSliding(vData2, 0, nptsDataInSamples, meanFilterSize, vD);
                    DspTools.MeanSliding(traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples, 0, traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples.Length, meanFilterSize, summedOffsets);
                }
                else
                {
                    // Plain reference assignment: the median then reads the copied samples, or the
                    // layer's offset array, directly.
                    vD = vData2;
                    summedOffsets = traceLayerForAnalysis.AcquisitionData.SummedOffsetSamples;
                }

                double[] vFiltered = new double[nptsDataInSamples];
                double[] vdFiltered = new double[summedOffsets.Length];

                DspTools.FastMedianSliding(vD, 0, nptsDataInSamples, nptsFilt_1, vFiltered);
                // The window is capped at the offset array length so that a short offset record
                // can still be filtered.
                DspTools.FastMedianSliding(summedOffsets, 0, summedOffsets.Length, Math.Min(nptsFilt_1, summedOffsets.Length), vdFiltered);

                double noiseRMS_Linear = DspTools.StandardDeviation(vdFiltered);

                double normFactor = traceLayerForAnalysis.AcquisitionData.NormalizationFactor;
                // Floor for the linear level before the logarithm. It is at least 1, so every
                // filter value is 0 dB or more and Log10 never sees zero or a negative number.
                double minimumNoise = Math.Max(1, traceLayerForAnalysis.AcquisitionData.LowBandwidthFilteredRawDataRmsNoise * normFactor / 7);
                noiseRMS_dB = 5 * Math.Log10(noiseRMS_Linear * normFactor);

                for (int t = 0; t < vFiltered.Length; t++)
                {
                    // Example: a filtered value times normFactor equal to 1000 gives 5*3 = 15 in
                    // filter[t].
                    filter[t] = (float)(5 * Math.Log10(Math.Max(vFiltered[t] * normFactor, minimumNoise)));
                }

                return;
            }

            // Fallback that copies vData as is, from its first element, when no median width
            // applies.
            System.Buffer.BlockCopy(vData, 0, filter, 0, nptsDataInSamples * 4);
        }

        /// <summary>
        /// Runs PreFilter, then fills filterDiff and error over the filtered span, pads both to
        /// full length, and finally re-estimates speckle.
        /// </summary>
        internal void FilterLog(float[] vData)                          // Logarithmic filtering
                                                                        // hp and attenuationSec in Km
        {
            PreFilter(vData);

            // Expected fiber drop across nptsDiff samples. Example: attenuationSec*teSec = 0.001
            // per sample with nptsDiff = 10 gives 0.01, which is subtracted so a plain fiber slope
            // gives a difference near 0.
            float aSec = (float)(attenuationSec * teSec * nptsDiff);

            int i = 0;

            int rangeStartSampleIndex = traceLayerForAnalysis.AcquisitionData.ConvertTraceTimeToSampleIndex(traceLayerForAnalysis.AcquisitionData.RangeStart);

            float[] tailingError = traceLayerForAnalysis.TailingError;

            // The loop stops nptsDiff samples early so that filter[i + nptsDiff] stays inside the
            // span.
            for (; i < nptsDataFiltered - nptsDiff; i++)
            {
                filterDiff[i] = filter[i] - filter[i + nptsDiff]; // in log scale so value is in fact a ratio
                filterDiff[i] -= aSec; // Correct Fiber slope each point

                double errorLin = 0;

                // Stops both arrays once the tailing-error table runs out; i then marks the first
                // sample left unfilled.
                if (rangeStartSampleIndex + i + nptsDiff >= tailingError.Length)
                {
                    break;
                }

                // Tailing error relative to the linear level of the trace at i, obtained by
                // undoing the 5*log10 scale and the normalization.
                double eC = tailingError[rangeStartSampleIndex + i] / (Math.Pow(10, filter[i] / 5) / traceLayerForAnalysis.AcquisitionData.NormalizationFactor);

                // A zero denominator leaves errorLin at 0, so error[i] becomes 0.
                if (tailingError[rangeStartSampleIndex + i + nptsDiff] != 0)
                {
                    // Example: eC = 0.1 with a tailing-error ratio of 1.5 gives 2*0.1*0.5 + 1 =
                    // 1.1, so error[i] = 5*log10(1.1), about 0.21.
                    errorLin = 2 * eC * (tailingError[rangeStartSampleIndex + i] / tailingError[rangeStartSampleIndex + i + nptsDiff] - 1) + 1;
                }

                if (errorLin > 1)
                {
                    error[i] = 5 * Math.Log10(errorLin);
                }
                else
                {
                    error[i] = 0;
                }
            }

            int indexLastNonZeroValue = i - 1;

            // The tail is padded with the last computed value so the threshold and search stages
            // read a continuation and not stale data. No padding happens when fewer than two
            // values were computed.
            if (indexLastNonZeroValue > 0)
            {
                for (int i2 = filterDiff.Length; i < i2; i++)
                {
                    filterDiff[i] = filterDiff[indexLastNonZeroValue];
                    error[i] = error[indexLastNonZeroValue];
                }
            }

            // The current speckle value is passed in as the fallback, which EstimateSpeckle
            // returns when the coupled region is too short.
            noiseSpeckle_dB = EstimateSpeckle(noiseSpeckle_dB);
        }

        /// <summary>
        /// Builds seuil per sample. It adds a noise term scaled by the inverse floor level, 3.5
        /// times the speckle and 5 percent of the fiber drop over nptsDiff. It applies the minimum
        /// detectable splice, then sums in linear form with the ADC patch error and the tailing
        /// error.
        /// </summary>
        internal void ComputeThresholdLog()
        {
            double noiseRMSLin = Math.Pow(10, noiseRMS_dB / 5);    // in Linear scale

            // Default comparison level. With a pulse of 80 ns or less, mulFactor stays 0, so the
            // extra low-floor term adds nothing.
            double noiseLevel = noiseRMSLin / 2;

            double mulFactor = 0;

            // Pulse-width tiers pick both the noise reference and how strongly a floor below it
            // raises the threshold: above 4.5 µs (unfiltered noise + 8, factor 2), above 301 ns
            // (high-bandwidth noise + 9, factor 1), above 80 ns (high-bandwidth noise + 8, factor
            // 1).
            if (traceLayerForAnalysis.AcquisitionData.NominalPulseWidth > 4.5E-6)
            {
                noiseLevel = Math.Pow(10, (traceLayerForAnalysis.AcquisitionData.UnfilteredRmsNoise + 8) / 5);

                mulFactor = 2;
            }
            else if (traceLayerForAnalysis.AcquisitionData.NominalPulseWidth > 3.01E-7)
            {
                noiseLevel = Math.Pow(10, (traceLayerForAnalysis.AcquisitionData.HighBandwidthFilteredRmsNoise + 9) / 5);

                mulFactor = 1;
            }
            else if (traceLayerForAnalysis.AcquisitionData.NominalPulseWidth > 8.0E-8)
            {
                noiseLevel = Math.Pow(10, (traceLayerForAnalysis.AcquisitionData.HighBandwidthFilteredRmsNoise + 8) / 5);

                mulFactor = 1;
            }

            if (traceLayerForAnalysis.IsAggressiveAnalysisSmallPulse())
            {
                if (traceLayerForAnalysis.GetPulseWidthSec(0) > 25E-9)
                {
                    noiseRMSLin = noiseRMSLin * 0.5;
                }

                // This halves the field itself, not a copy, so later speckle reads in
                // ApproximateEnd use the halved value.
                noiseSpeckle_dB = noiseSpeckle_dB * 0.5;
            }

            double seuilTemp = 3 * noiseRMSLin;
            // 5*log10(e), about 2.17, is the slope of 5*log10(1+x) at x = 0. It turns a small
            // linear deviation into dB: 3*0.01 becomes about 0.065.
            double seuilTemp2 = 5 * Math.Log10(Math.E) * seuilTemp;
            double seuilTemp3 = 3.5 * noiseSpeckle_dB;
            double seuilTemp4 = 0.05;
            double seuilTemp5 = attenuationSec * teSec * nptsDiff * seuilTemp4;

            float[] adcPatchError = traceLayerForAnalysis.AdcPatchError;

            double eventTreshold = 0;

            int i = 0;

            for (; i < nptsDataFiltered; i++)
            {
                // The floor is read at the absolute index; Math.Max keeps the index from going
                // negative.
                double noiseLevelCur = traceFloorLinear[Math.Max(0, i + nptsStart)];

                // The noise term grows as the floor level falls. Example: 0.065 / 0.5 = 0.13, plus
                // 3.5*0.02 of speckle, plus the slope term.
                eventTreshold = seuilTemp2 / noiseLevelCur + seuilTemp3 + seuilTemp5;

                if (noiseLevelCur < noiseLevel)
                {
                    eventTreshold = eventTreshold + (seuilTemp2 * mulFactor) / noiseLevelCur;
                }

                eventTreshold = Math.Max(eventAnalysisSettings.MinDetectableSpliceDB, eventTreshold);

                // The ADC and tailing errors are added in linear form, and the 2 is subtracted so
                // that 0 dB errors add nothing. With adcPatchError and error both 0, the two terms
                // are 1 + 1, which cancels the 2, and seuil equals eventTreshold.
                seuil[i] = 5 * (float)Math.Log10(Math.Pow(10, eventTreshold / 5) + Math.Pow(10, adcPatchError[i] / 5) + Math.Pow(10, error[i] / 5) - 2);

                // Threshold never below 0.025.
                seuil[i] = (float)Math.Max(seuil[i], 0.025);
            }

            // Past the filtered span, the last eventTreshold computed is reused (0 if the first
            // loop never ran), still combined with each sample's own ADC and tailing error.
            for (; i < seuil.Length; i++)
            {
                seuil[i] = 5 * (float)Math.Log10(Math.Pow(10, eventTreshold / 5) + Math.Pow(10, adcPatchError[i] / 5) + Math.Pow(10, error[i] / 5) - 2);
                seuil[i] = (float)Math.Max(seuil[i], 0.025);
            }
        }

        /// <summary>
        /// The order is required. Set provides the widths, FilterLog the differences and speckle
        /// that the threshold uses, and MaskReflectance zeroes known events before FindEvents
        /// searches.
        /// </summary>
        internal void Detect(TraceLayerForAnalysis traceLayerForAnalysisToUse)
        {
            Set(traceLayerForAnalysisToUse);
            FilterLog(traceLayerForAnalysisToUse.Samples);
            ComputeThresholdLog();
            MaskReflectance(traceLayerForAnalysisToUse.PhysicalEvents);
            FindEvents();
        }

        /// <summary>
        /// Scans filterDiff for runs where its magnitude exceeds seuil. Accepted runs become events
        /// that are placed, refined and inserted. A final pass extends the end cursor of every
        /// NegativeSplice or Fault event in the layer.
        /// </summary>
        internal void FindEvents()                                  // 11.3.2.3.2	Event search
        {
            int ndataDetectSplice = nptsDataFiltered;

            if (nptsDataFiltered < nptsData)
            {
                // Trims the search so the later windows of ApproximatePosition and
                // ApproximateBegin stay inside the span. Example: nptsFresnel 10, nptsFilt_1 25,
                // nptsFilt_2 10 removes 20 + 50 + 10 = 80 samples.
                ndataDetectSplice -= 2 * nptsFresnel + 2 * nptsFilt_1 + nptsFilt_2;
            }

            ndataDetectSplice = Math.Min(nptsEnd - nptsStart, ndataDetectSplice);

            int nLimit = nptsFresnel;
            double saturationLevelDB = traceLayerForAnalysis.Trace.SaturationLevel;

            double noiseRMSLin = Math.Pow(10, noiseRMS_dB / 5);    // in Linear scale
            // About half the pulse in samples, at least 1. Example: a 100 ns pulse at 10 ns
            // sampling gives 5. A run must be longer than this to count.
            int pulsehalfFresnel = Math.Max(1, (int)Math.Ceiling(traceLayerForAnalysis.AcquisitionData.NominalPulseWidth / traceLayerForAnalysis.AcquisitionData.DeltaT / 2));
            for (int i = nLimit; i < ndataDetectSplice; i++)             // Search threshold crossing
            {
                if (Math.Abs(filterDiff[i]) > seuil[i])
                {
                    // we have detected an event, analyze its duration
                    int j = 0;
                    int nCurrentEventLength = 0;

                    j = i;

                    for (; j < ndataDetectSplice; j++)                // Find threshold crossing back
                    {
                        nCurrentEventLength++;

                        // A run ends when the magnitude falls below the threshold or the sign
                        // flips. Math.Sign values differ by 2 only for a change from +1 to -1 or
                        // back, so moving to or from zero does not end the run.
                        if (Math.Abs(filterDiff[j]) < seuil[j] || (j - 1 >= 0 && Math.Abs(Math.Sign(filterDiff[j]) - Math.Sign(filterDiff[j - 1])) > 1))
                        {
                            break;
                        }
                    }

                    // A run that ends on a zero right after a negative value has reached a masked
                    // area; the search skips to j.
                    if (filterDiff[j] == 0 && j - 1 >= 0 && filterDiff[j - 1] < 0)
                    {
                        i = j;
                        continue;
                    }

                    bool zeroInNextFresnelWidth = false;

                    if (filterDiff[i] < 0) // apd protection trail ?
                    {
                        // Looks up to nptsDiff samples past the run end. A zero there means a
                        // masked event follows, so the negative run is skipped.
                        for (int cur = j; cur <= j + nptsDiff; cur++)
                        {
                            if (cur < filterDiff.Length && filterDiff[cur] == 0)
                            {
                                zeroInNextFresnelWidth = true;
                                break;
                            }
                        }

                        if (zeroInNextFresnelWidth)
                        {
                            i = j;
                            continue;
                        }
                    }

                    // Rejected runs resume at i + 1, not at j. A run is kept only when the
                    // filtered level at its end is below the trace saturation level and it lasted
                    // longer than pulsehalfFresnel.
                    if (!(filter[j] < saturationLevelDB && nCurrentEventLength > pulsehalfFresnel))
                    {
                        continue;
                    }

                    PhysicalEvent physicalEvent = new PhysicalEvent();
                    EventParamsForAnalysis eventParamsForAnalysis = new EventParamsForAnalysis();

                    // The later methods cast Tag back to EventParamsForAnalysis, so it has to be
                    // set before ApproximatePosition runs.
                    physicalEvent.Tag = eventParamsForAnalysis;

                    int iSave = i;
                    i = ApproximatePosition(i, physicalEvent);

                    // The end cursor covers at least the sample after the run, kept inside the
                    // filter buffer.
                    physicalEvent.CursorBIndex = Math.Max(Math.Min(j + 1, filter.Length - 1), physicalEvent.CursorBIndex);

                    SkipApdProtection(physicalEvent);

                    traceLayerForAnalysis.InsertEvent(physicalEvent);

                    // The search resumes after the later of the run end and the event end; the
                    // loop's i++ then moves one sample further.
                    i = Math.Max(i, j);
                    i = Math.Max(i, physicalEvent.CursorBIndex);
                }
            }

            // Runs over every event in the layer, including events that existed before this
            // search.
            for (int i = 0; i < traceLayerForAnalysis.PhysicalEvents.Count; i++)
            {
                PhysicalEvent physicalEvent = traceLayerForAnalysis.PhysicalEvents[i];

                if ((physicalEvent.Type == EventType.NegativeSplice) || (physicalEvent.Type == EventType.Fault))
                {
                    int positionEventBeginInPts = physicalEvent.CursorAIndex + nptsFresnel - nptsStart;

                    // ApproximateEnd works on a clone, and only a later end cursor is copied back
                    // to the event.
                    PhysicalEvent physicalEventRefined = (PhysicalEvent)physicalEvent.Clone();

                    ApproximateEnd(positionEventBeginInPts, physicalEventRefined);
                    if (physicalEventRefined.CursorBIndex > physicalEvent.CursorBIndex)
                    {
                        physicalEvent.CursorBIndex = physicalEventRefined.CursorBIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the detection at nDetect looks like part of a long electronic slope
        /// after a strong previous event. In that case nDetect is moved to the end of the search
        /// range and the previous event is flagged. It returns false for a sharp step, when there
        /// is no previous event, or when the neighbourhood looks like normal fiber. A sharp change
        /// found further on moves nDetect there and also returns false.
        /// </summary>
        internal bool CheckStrongElectronicSlopeFalseDetection(ref int nDetect, int endDetect, PhysicalEvent physicalEvent)
        {
            int nptsLength2 = Math.Max(1, (int)(nptsDiff / 2.0));
            // Example: nptsDiff = 10 gives nptsLength2 = 5 and 0.0152*5 = 0.076, so the
            // coefficient stays 1. The coefficient exceeds 1 only when nptsLength2 is 66 or more.
            double negativeCoefficient = Math.Max(1, 0.0152 * nptsLength2);

            int preWindowNptsLength = nptsFresnel;

            // A large change in filterDiff across nptsLength2 samples means a sharp step, which
            // counts as a real event.
            if (Math.Abs(filterDiff[nDetect] - filterDiff[nDetect + nptsLength2]) > seuil[nDetect] * negativeCoefficient)
            {
                return false;
            }

            int iP = traceLayerForAnalysis.FindPreviousEventIndex(physicalEvent.CursorAIndex);

            if (iP < 0)
            {
                return false;
            }

            PhysicalEvent eventPreviousP = traceLayerForAnalysis.PhysicalEvents[iP];

            if (!((EventParamsForAnalysis)eventPreviousP.Tag).StrongElectronicSlope)
            {
                PhysicalEvent physicalEvent0 = traceLayerForAnalysis.PhysicalEvents[0];
                // The drop from the trace maximum after the first event down to the minimum inside
                // the previous event must reach twice StrongEventThreshold; otherwise that event
                // is not strong enough to cause a slope.
                double maximum = DspTools.Max(traceLayerForAnalysis.Samples, physicalEvent0.CursorBIndex, eventPreviousP.CursorBIndex);
                double minimum = DspTools.Min(traceLayerForAnalysis.Samples, eventPreviousP.CursorAIndex, eventPreviousP.CursorBIndex);

                if (maximum - minimum < 2 * EventAnalysisSettings.StrongEventThreshold)
                {
                    return false;
                }

                // Maps an absolute cursor into the filter buffer, shifted back by half the median
                // width.
                int offset = (nptsStart - nptsFilt_1 / 2);

                double slope = Math.Abs(filter[physicalEvent.CursorAIndex - offset] - filter[physicalEvent.CursorBIndex - offset]);

                int lenght = physicalEvent.CursorBIndex - physicalEvent.CursorAIndex;

                double slopeByel = slope / lenght;

                // A steep event, above 0.02 per sample, that follows a nearly flat stretch of
                // equal length (below 0.005 per sample) counts as a real step.
                if (slopeByel > 2 * (1.0 / 100.0))
                {
                    int precedentD = Math.Max(0, physicalEvent.CursorAIndex - lenght);

                    double slope2 = Math.Abs(filter[precedentD - offset] - filter[physicalEvent.CursorAIndex - offset]);

                    double slopeByel2 = slope2 / lenght;

                    if (slopeByel2 < (0.5 / 100))
                    {
                        return false;
                    }
                }

                int cursor = nDetect;
                int end = Math.Max(physicalEvent.CursorBIndex - nptsStart, endDetect);

                // Walks back over positive differences, but not past the previous event's end,
                // then steps forward to the first positive sample.
                while (cursor > (eventPreviousP.CursorBIndex - nptsStart) && filterDiff[cursor] > 0)
                {
                    cursor--;
                }

                cursor++;

                double corrFactor = 0.5;

                double noise = traceLayerForAnalysis.GetNoiseLevelAtIndex(nDetect, 0.5);

                double atSec = (float)(attenuationSec * teSec);

                // Minimum run length for the line fit. Example: noise 0.3 divided by 1.5 and by
                // atSec = 0.001 gives 200, and 200^(2/3) is about 34.
                int minLength = (int)Math.Pow(noise / (corrFactor + 1) / atSec, 0.66666666666666663);

                if (nDetect - cursor > Math.Min(traceLayerForAnalysis.NptsLSAMinimum, minLength))
                {
                    Lsa lsaBeforeEvent = new Lsa();

                    lsaBeforeEvent.Fit(cursor, nDetect, traceLayerForAnalysis.Samples);

                    double l = atSec;

                    // If the fit spans more than two Fresnel widths and its slope is within 50
                    // percent of the plain fiber slope -atSec, the region is ordinary fiber.
                    // Example: slope -0.0008 against 0.001 gives 0.2.
                    if ((nDetect - cursor > (2 * nptsFresnel)) && ((Math.Abs(lsaBeforeEvent.Slope + l) / l) < 0.5))
                    {
                        return false;
                    }

                    double curMin = DspTools.Min(filterDiff, cursor, nDetect);

                    cursor = (nDetect + 1);

                    double curMax = DspTools.Max(filterDiff, nDetect, end);

                    double highNoiseCorr = 6;

                    double highNoise = traceLayerForAnalysis.GetNoiseLevelAtIndex(nDetect, highNoiseCorr);

                    // The spread of filterDiff around the detection, corrected by the fitted
                    // slope, has to exceed both the high noise level and the threshold to count as
                    // a real event.
                    slope = curMax - curMin + lsaBeforeEvent.Slope;

                    if (slope > highNoise && slope > seuil[nDetect])
                    {
                        return false;
                    }
                }
            }

            int maxDetect = Math.Max(physicalEvent.CursorBIndex - nptsStart, endDetect);
            // Keeps cur + nptsLength2 inside filterDiff in the scan below.
            maxDetect = Math.Min(maxDetect, filterDiff.Length - nptsLength2 - 1);

            bool isDetected = false;

            for (int cur = nDetect + 1; cur <= maxDetect; cur++)
            {
                double curDiffSample = Math.Abs(filterDiff[cur] - filterDiff[cur + nptsLength2]);

                if (curDiffSample > seuil[cur] * negativeCoefficient)
                {
                    nDetect = cur;

                    isDetected = true;
                    break;
                }
            }

            // No sharp change up to maxDetect, so the detection is treated as slope. The previous
            // event is flagged so later calls skip straight to the scan.
            if (!isDetected)
            {
                nDetect = maxDetect;

                if ((object)eventPreviousP.Tag != null)
                {
                    ((EventParamsForAnalysis)eventPreviousP.Tag).StrongElectronicSlope = true;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Zeroes filterDiff across each listed event so the search does not find it again.
        /// Example: relative A = 100, B = 120, nptsDiff 10, a pulse of 20 samples gives a start of
        /// 80 and a length of 60, so samples 80 to 139 are cleared, clipped to nptsDataFiltered.
        /// </summary>
        internal void MaskReflectance(PhysicalEventCollection physicalEventsList)
        {
            int nMasquage = (int)Math.Round(traceLayerForAnalysis.AcquisitionData.NominalPulseWidth / traceLayerForAnalysis.AcquisitionData.DeltaT);

            int nTph = nMasquage;

            for (int i = 0; i < physicalEventsList.Count; i++)
            {
                PhysicalEvent physicalEvent = physicalEventsList[i];
                int a = physicalEvent.CursorAIndex - nptsStart;
                int b = physicalEvent.CursorBIndex - nptsStart;

                int beginDerivaVal = Math.Max(0, a - Math.Max(nptsDiff, nMasquage));
                int derivaVal = b - beginDerivaVal + ((int)nTph);

                if (beginDerivaVal + derivaVal > nptsDataFiltered)
                {
                    derivaVal = nptsDataFiltered - beginDerivaVal;
                }

                // A length of zero or less, for example from an event before the span, clears
                // nothing.
                if (derivaVal > 0)
                {
                    for (int x = beginDerivaVal; x < beginDerivaVal + derivaVal; x++)
                    {
                        filterDiff[x] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the extreme of filterDiff within nptsFilt_1 + nptsFilt_2 samples. The sign of
        /// the largest value sets the type, and the cursors go just before it. Begin and end are
        /// then refined, and the return value is the end cursor, where FindEvents resumes.
        /// </summary>
        internal int ApproximatePosition(int index, PhysicalEvent physicalEvent)             // 11.3.2.3.2.1	Events approximate localization
        {
            int widthData = nptsFilt_1 + nptsFilt_2;

            widthData = Math.Min(widthData, nptsDataFiltered - index);

            int index2 = DspTools.MinIndex(filterDiff, index, index + widthData);

            int maxWindowSize = index + widthData;

            // If the run starts positive and the minimum comes later, the maximum is searched only
            // before that minimum, which keeps a following dip out of the search.
            if (index2 > index && filterDiff[index] > 0)
            {
                maxWindowSize = index2;
            }

            int index3 = DspTools.MaxIndex(filterDiff, index, maxWindowSize);

            if (filterDiff[index3] > 0)
            {
                physicalEvent.Type = EventType.NegativeSplice;
            }
            else
            {
                physicalEvent.Type = EventType.Fault;
            }

            // Example: nptsFresnel 10 and nptsFilt_1 25 give min(10, 12) = 10, so the begin cursor
            // sits 10 samples before the maximum.
            int index4 = Math.Min(nptsFresnel, nptsFilt_1 / 2);

            physicalEvent.CursorAIndex = index3 - index4;
            physicalEvent.CursorBIndex = physicalEvent.CursorAIndex + nptsFresnel;

            ApproximateBegin(index, physicalEvent);

            ApproximateEnd(physicalEvent.CursorBIndex, physicalEvent);

            EventParamsForAnalysis eventParamsPositionMax = (EventParamsForAnalysis)physicalEvent.Tag;

            eventParamsPositionMax.PositionMax = index3;

            eventParamsPositionMax.FilterDetectSize = 1;

            // Records the threshold at the first crossing, not at the maximum.
            eventParamsPositionMax.ThresholdDetection = seuil[index];

            int nextIndex = physicalEvent.CursorBIndex;

            return nextIndex;
        }
        
        /// <summary>
        /// Moves the begin cursor to the point inside a window around index where the steep short
        /// drop and the slower long drop differ most in angle. Each drop is corrected for fiber
        /// slope. The end cursor is then moved forward to where filterDiff settles back under
        /// seuil.
        /// </summary>
        internal void ApproximateBegin(int index, PhysicalEvent physicalEvent)
        {
            int nptsLength = nptsFresnel + meanFilterSize;

            // Example: nptsFresnel 10 and meanFilterSize 2 give nptsLength 12 and nptsLength2 =
            // round(1.2) = 1.
            int nptsLength2 = Math.Max(1, (int)Math.Round(nptsLength / 10.0));
            int startOfSearchSpliceIndex = Math.Max(nptsDiff, index - nptsFresnel);
            // Keeps i + nptsLength2 + nptsLength inside the filtered span; neighbouring events
            // narrow the window further below.
            int endOfSearchSpliceIndex = Math.Min(nptsDataFiltered - (nptsLength2 + nptsLength), index + (int)Math.Round(nptsFresnel / 2.0));

            int index2 = startOfSearchSpliceIndex;

            PhysicalEvent prevEvent = traceLayerForAnalysis.FindPreviousEvent(physicalEvent.CursorAIndex + nptsStart);

            if (prevEvent != null)
            {
                startOfSearchSpliceIndex = Math.Max(startOfSearchSpliceIndex, prevEvent.CursorBIndex - nptsStart);
            }

            PhysicalEvent nextEvent = traceLayerForAnalysis.FindNextEvent(physicalEvent.CursorAIndex + nptsStart);

            if (nextEvent != null)
            {
                endOfSearchSpliceIndex = Math.Min(endOfSearchSpliceIndex, nextEvent.CursorAIndex - nptsLength - nptsStart);
            }

            double corDiffPtFilt_1b = attenuationSec * teSec * nptsLength2;
            double corDiffPtFilt_1 = attenuationSec * teSec * nptsLength;
            double maxAlpha = Double.MinValue;
         
            for (int i = startOfSearchSpliceIndex; i < endOfSearchSpliceIndex; i++)
            {
                double minDiffSample = filter[i] - filter[i + nptsLength2] + corDiffPtFilt_1b;
                double diffSample = filter[i + nptsLength2] - filter[i + nptsLength2 + nptsLength] + corDiffPtFilt_1;
                
                // Only candidates whose long drop is positive, larger than the short drop and
                // paired with a nonzero short drop are scored.
                if (diffSample > 0 && minDiffSample < diffSample && minDiffSample != 0)
                {
                    // Angles in degrees. Example: a short drop of 0.1 over 1 sample gives 5.71
                    // degrees, and a long drop of 0.5 over 12 gives 2.39 degrees. A positive short
                    // drop gives -3.32, a negative one gives 8.10, so a rise before the drop
                    // scores higher.
                    double xSlope = Math.Atan2(Math.Abs(minDiffSample), nptsLength2) * 180 / Math.PI;
                    double recoverySlope = Math.Atan2(diffSample, nptsLength) * 180 / Math.PI;

                    double alphaSlope = 0;

                    if (minDiffSample > 0)
                    {
                        alphaSlope = recoverySlope - xSlope;
                    }
                    else
                    {
                        alphaSlope = recoverySlope + xSlope;
                    }
                    if (alphaSlope > maxAlpha)
                    {
                        maxAlpha = alphaSlope;

                        index2 = i + nptsLength2;
                    }
                }
            }

            // Clamped to at least the window start and at most meanFilterSize past index. The end
            // cursor is capped at nptsData.
            physicalEvent.CursorAIndex = Math.Max(startOfSearchSpliceIndex, index2);
            physicalEvent.CursorAIndex = Math.Min(physicalEvent.CursorAIndex, index + meanFilterSize);
			physicalEvent.CursorBIndex = Math.Min(physicalEvent.CursorAIndex + nptsFresnel, nptsData);

            // chech stabilized slope
            //========================
            endOfSearchSpliceIndex = Math.Min(nptsDataFiltered, physicalEvent.CursorBIndex + 2 * nptsFresnel);

            // Default when filterDiff never drops below the threshold within two Fresnel widths:
            // the last sample of that window.
            int nptsStabilisation = endOfSearchSpliceIndex - 1;

            for (int i = physicalEvent.CursorBIndex; i < endOfSearchSpliceIndex; i++)
            {
                if (Math.Abs(filterDiff[i]) < seuil[i])
                {
                    nptsStabilisation = i;

                    break;
                }
            }

            physicalEvent.CursorBIndex = nptsStabilisation;
        }

        /// <summary>
        /// Moves the end cursor forward along the layer samples, converting the relative index to
        /// absolute. A NegativeSplice advances while the drop over nptsDiff exceeds the fiber slope
        /// plus twice the noise and speckle; any other type advances until the drop exceeds 70
        /// percent of the fiber slope. The end cursor receives an absolute index, and the absolute
        /// start index is returned.
        /// </summary>
        internal int ApproximateEnd(int index, PhysicalEvent physicalEvent)
        {
            int nptsLength = nptsDiff;
            // Keeps i + nptsLength in range and never goes past the next event's begin cursor.
            int endOfSearch = traceLayerForAnalysis.Trace.NumberOfSamples - nptsLength;
            float[] vectorData = traceLayerForAnalysis.Samples;

            PhysicalEvent event2 = traceLayerForAnalysis.FindNextEvent(physicalEvent.CursorAIndex + nptsStart);

            if (event2 != null)
            {
                endOfSearch = Math.Min(endOfSearch, event2.CursorAIndex);
            }

            double isolo = attenuationSec * teSec * nptsLength;

            index = index + nptsStart;

            int i = index;

            double CursorALevel = vectorData[physicalEvent.CursorAIndex + nptsStart];

            if (physicalEvent.Type == EventType.NegativeSplice)            // Reflective event this should be continuously checking until there's no reflection
            {
                i = index;

                for (; i < endOfSearch; i++)
                {
                    double difference = (double)(vectorData[i] - vectorData[i + nptsLength]);
                    double noiseLevel = (double)(2 * (traceLayerForAnalysis.GetNoiseLevelAtIndex(i) + noiseSpeckle_dB));

                    if (difference < isolo + noiseLevel)
                    {
                        break;
                    }

                    if (traceLayerForAnalysis.GetPulseWidthSec(0) > 4E-7)
                    {
                        // For pulses above 400 ns, a wider check applies only when the level has
                        // fallen more than StrongEventThreshold from the begin cursor, the search
                        // is more than 1.5 Fresnel widths past it, and the drop is below 15 times
                        // the fiber slope. Otherwise the search continues.
                        if (!((CursorALevel - vectorData[i]) > EventAnalysisSettings.StrongEventThreshold &&
                                   (i - physicalEvent.CursorAIndex > nptsFresnel * 1.5) &&
                                   (difference < 15 * (isolo))))
                        {
                            continue;
                        }

                        int endWin = Math.Min(i + nptsFresnel, endOfSearch);

                        double minDiffCur = difference;
                        double maxDiffCur = difference;

                        for (int cur = i; cur < endWin; cur++)
                        {
                            double diffCur = vectorData[cur] - vectorData[cur + nptsLength];
                            minDiffCur = Math.Min(minDiffCur, diffCur);
                            maxDiffCur = Math.Max(maxDiffCur, diffCur);
                        }

                        double maxStrongEventCorr = (eventAnalysisSettings.SigmaNoiseRMSSplice * this.traceLayerForAnalysis.GetNoiseLevelAtIndex(i));

                        // If the differences over the next Fresnel width still vary by at least
                        // SigmaNoiseRMSSplice times the noise, the search continues; a steady
                        // difference ends it.
                        if (maxDiffCur - minDiffCur >= maxStrongEventCorr)
                        {
                            continue;
                        }

                        break;
                    }
                }

                // When an end-of-fiber event begins within nptsDiff samples, the end moves to the
                // slope-corrected minimum before it.
                if (event2 != null && event2.Type == EventType.EndOfFiber && event2.CursorAIndex - i <= nptsLength && i < endOfSearch)
                {
                    i = DspTools.MinIndexSlopeRemoved(vectorData, i, event2.CursorAIndex, (float)isolo);
                }
            }
            else
            {
                // Non-reflective types stop at the first sample whose drop exceeds 70 percent of
                // the expected fiber slope.
                isolo = attenuationSec * teSec * nptsLength * 0.7;

                i = index;

                for (; i < endOfSearch; i++)
                {
                    double difference = vectorData[i] - vectorData[i + nptsLength];

                    if (difference > isolo)
                    {
                        break;
                    }
                }
            }

            physicalEvent.CursorBIndex = i;            // end of event detection			

            // Check strong event ??
            int minLength = (int)(400E-9 / teSec);
            minLength = Math.Max((int)(2.5 * nptsFresnel), minLength);

            if (this.traceLayerForAnalysis.IsAggressiveAnalysisSmallPulse())
            {
                if (physicalEvent.Loss < 1.5)
                {
                    minLength = (int)(50E-9 / teSec);
                    minLength = Math.Max((int)(1.5 * nptsFresnel), minLength);
                }
            }

            if (physicalEvent.CursorBIndex - physicalEvent.CursorAIndex > minLength)
            {
                double noiseDetectedInWidthSec = (double)(vectorData[physicalEvent.CursorAIndex + nptsStart] - vectorData[physicalEvent.CursorAIndex + minLength + nptsStart]);
            }

            return index;
        }

        /// <summary>
        /// Estimates speckle from the spread of slope-corrected forward differences on the raw
        /// samples. Only the coupled region is used: from the first unsaturated sample to where the
        /// trace nears the noise. A histogram limited to ±20 times the default speckle gives the
        /// peak deviation, capped at 20 times that default. A region of 20 samples or fewer returns
        /// defaultValue.
        /// </summary>
        internal double EstimateSpeckle(double defaultValue)
        {
            float aCor = (float)(attenuationSec * teSec * nptsDiff);

            double speckle = defaultValue;

            int i = 0;

            float[] pointFilter = new float[nptsData];

            float[] samples = traceLayerForAnalysis.Samples;

            for (; i < nptsData - nptsDiff; i++)
            {
                // The sign is opposite to filterDiff: this is the later sample minus the earlier
                // one, plus the slope correction.
                pointFilter[i] = samples[i + nptsDiff] - samples[i] + aCor; // in log scale so value is in fact a ratio

                // Pulls each difference toward zero by twice the local noise. Example: with noise
                // 0.1, a value of 0.5 becomes 0.3 and -0.5 becomes -0.3, but 0.1 becomes -0.1.
                pointFilter[i] = pointFilter[i] - Math.Sign(pointFilter[i]) * 2 * ((float)traceLayerForAnalysis.GetNoiseLevelAtIndex(i + nptsDiff));
            }

            int indexLastNonZeroValue = i - 1;

            if (indexLastNonZeroValue > 0)
            {
                for (; i < nptsData; i++)
                {
                    pointFilter[i] = pointFilter[indexLastNonZeroValue];
                }
            }

            double acquisitionTeSec = traceLayerForAnalysis.Trace.SamplingPeriod;
            double pulseWidthSec = TraceLayerForAnalysis.GetFresnelWidthSec(traceLayerForAnalysis.Trace.AcquisitionDatas[0]);
            double speckleNoiseForAPulse = traceLayerForAnalysis.Trace.AcquisitionDatas[0].SpeckleNoiseFor10nsPulse;

            if (traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].IsMultiMode)
            {
                speckleNoiseForAPulse = 5e-3;
            }

            // Multimode fiber uses 0.005, and no fiber uses a per-pulse speckle below 0.005.
            speckleNoiseForAPulse = Math.Max(speckleNoiseForAPulse, 5e-3);

            double pulseWidthAnalysisSec = 10E-9;
            // Scaled by the square root of the pulse width over 10 ns. Example: a 40 ns Fresnel
            // width halves it.
            double defaultSpeckle = 1 * speckleNoiseForAPulse / Math.Sqrt(pulseWidthSec / pulseWidthAnalysisSec);
            double maxSpeckle = 20 * speckleNoiseForAPulse / Math.Sqrt(pulseWidthSec / pulseWidthAnalysisSec);

            double pointDistanceKm = traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(1);

            double minAcPerPoint = traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].MinimumFiberAttenuation / pointDistanceKm;
            double maxAcPerPoint = traceLayerForAnalysis.Trace.PhysicalFiberCharacteristics[0].MaximumFiberAttenuation / pointDistanceKm;

            double minSpeckleK = -20 * defaultSpeckle;
            double maxSpeckleK = 20 * defaultSpeckle;

            int cur = 0;
            bool isCoupledAreaReached = false;
            int curEnd = pointFilter.Length;

            for (int x = 0; x < pointFilter.Length; x++)
            {
                if (!isCoupledAreaReached && samples[x] < traceLayerForAnalysis.AcquisitionData.SaturationLevel)
                {
                    cur = x;

                    isCoupledAreaReached = true;
                }

                // The region ends once the trace is within 10 dB of the RMS noise more than 200
                // samples after the start, or immediately when it falls below the noise.
                if (samples[x] - traceLayerForAnalysis.RmsNoiseDbOtdr < 10 && x - cur > 200)
                {
                    curEnd = x;

                    break;
                }

                if (samples[x] - traceLayerForAnalysis.RmsNoiseDbOtdr < 0)
                {
                    curEnd = x;

                    break;
                }
            }

            int curLength = curEnd - cur;
            double[] spliceData = new double[curLength];

            if (curLength > 20)
            {
                double pointFilterLimit = defaultValue;
                double min = double.MaxValue;
                double max = double.MinValue;

                for (int i1 = 0; i1 < curLength; i1++)
                {
                    spliceData[i1] = pointFilter[cur + i1];

                    if (spliceData[i1] > max)
                    {
                        max = spliceData[i1];
                    }

                    if (spliceData[i1] < min)
                    {
                        min = spliceData[i1];
                    }
                }

                Histogram histogram = new Histogram(spliceData, curLength);
                // Uses up to 100 bins, one for every 10 samples. Example: 500 samples give 50
                // bins.
                histogram.DoHistogram(minSpeckleK, maxSpeckleK, Math.Min(100, curLength / 10));

                pointFilterLimit = histogram.PeakCenterDeviation();

                if (pointFilterLimit > maxSpeckle)
                {
                    pointFilterLimit = maxSpeckle;
                }

                speckle = pointFilterLimit;
            }

            return speckle;
        }

        /// <summary>
        /// Same histogram estimate as EstimateSpeckle, with three differences. The differences are
        /// not shrunk by noise and there is no multimode override or 0.005 floor. The region ends
        /// where the trace first stays within 12 dB of the noise for more than 2*nptsFresnel
        /// samples. It also needs more samples than fwMinLength, and otherwise returns
        /// defaultValue.
        /// </summary>
        internal double EstimateSpeckle3(double defaultValue)
        {
            float aCor = (float)(attenuationSec * teSec * nptsDiff);

            int i = 0;

            float[] pointFilter = new float[nptsData];

            float[] samples = traceLayerForAnalysis.Samples;

            for (; i < nptsData - nptsDiff; i++)
            {
                pointFilter[i] = samples[i + nptsDiff] - samples[i] + aCor; // in log scale so value is in fact a ratio
            }

            int indexLastNonZeroValue = i - 1;

            if (indexLastNonZeroValue > 0)
            {
                for (; i < nptsData; i++)
                {
                    pointFilter[i] = pointFilter[indexLastNonZeroValue];
                }
            }

            double acquisitionTeSec = traceLayerForAnalysis.Trace.SamplingPeriod;
            double pulseWidthSec = TraceLayerForAnalysis.GetFresnelWidthSec(traceLayerForAnalysis.Trace.AcquisitionDatas[0]);
            double speckleNoiseForAPulse = traceLayerForAnalysis.Trace.AcquisitionDatas[0].SpeckleNoiseFor10nsPulse;
            double pulseWidthAnalysisSec = 10E-9;
            double defaultSpeckle = 1 * speckleNoiseForAPulse / Math.Sqrt(pulseWidthSec / pulseWidthAnalysisSec);
            double maxSpeckle = 20 * speckleNoiseForAPulse / Math.Sqrt(pulseWidthSec / pulseWidthAnalysisSec);

            double minSpeckleK = -20 * defaultSpeckle;
            double maxSpeckleK = 20 * defaultSpeckle;

            int cur = 0;
            bool isCoupledAreaReached = false;
            int curEnd = pointFilter.Length;
            double minThresholdDB = 12;
            int lastCur = 0;
            for (int x = 0; x < pointFilter.Length; x++)
            {
                if (!isCoupledAreaReached && samples[x] < traceLayerForAnalysis.AcquisitionData.SaturationLevel)
                {
                    cur = x;

                    isCoupledAreaReached = true;
                }

                if (samples[x] - traceLayerForAnalysis.RmsNoiseDbOtdr < minThresholdDB)
                {
                    lastCur++;
                }
                else
                {
                    lastCur = 0;
                }
                if (lastCur > 2 * nptsFresnel)
                {
                    // Ends the region at the start of that near-noise run, not at its detection
                    // point.
                    curEnd = Math.Max(0, x - lastCur);

                    break;
                }
            }

            int curLength = curEnd - cur;
            double[] spliceData = new double[curLength];

            double pointFilterLimit = defaultValue;
            double min = double.MaxValue;
            double max = double.MinValue;

            // At least 1 µs or 8 Fresnel widths, in samples. Example: a 50 ns width gives 400 ns,
            // raised to 1 µs, which at 10 ns sampling is 100 samples.
            int fwMinLength = (int)Math.Round(Math.Max(1E-6, 8 * pulseWidthSec) / teSec);
            if (curLength > fwMinLength)
            {
                for (int i1 = 0; i1 < curLength; i1++)
                {
                    spliceData[i1] = pointFilter[cur + i1];

                    if (spliceData[i1] > max)
                    {
                        max = spliceData[i1];
                    }

                    if (spliceData[i1] < min)
                    {
                        min = spliceData[i1];
                    }
                }

                Histogram histogram = new Histogram(spliceData, curLength);
                histogram.DoHistogram(minSpeckleK, maxSpeckleK, Math.Min(100, curLength / 10));

                pointFilterLimit = histogram.PeakCenterDeviation();

                if (pointFilterLimit > maxSpeckle)
                {
                    pointFilterLimit = maxSpeckle;
                }
            }

            return pointFilterLimit;
        }

        /// <summary>
        /// For an event whose maximum sample is above saturation, moves the end cursor past the
        /// recovery that follows. The end goes to the first Fresnel-wide segment that falls with a
        /// good line fit, to the next event's begin cursor, or to the window maximum, never past
        /// the next event.
        /// </summary>
        private void SkipApdProtection(PhysicalEvent physicalEvent)
        {
            float[] filterData = traceLayerForAnalysis.Samples;

            // An out-of-range event of zero width is left unchanged.
            if (physicalEvent.Status.HasFlag(PhysicalEventStatus.OutOfRange) && physicalEvent.CursorAIndex == physicalEvent.CursorBIndex)
            {
                return;
            }

            EventParamsForAnalysis eventParamsPositionMax = (EventParamsForAnalysis)physicalEvent.Tag;

            if (filterData[eventParamsPositionMax.PositionMax] > this.traceLayerForAnalysis.AcquisitionData.SaturationLevel)
            {
                int endSearchSkipApdProtection = physicalEvent.CursorBIndex;

                int physicalEventNextStart = physicalEvent.CursorBIndex;
                int physicalEventsMaxPosition = traceLayerForAnalysis.Samples.Length - 1;

                // The limit is the first event in list order whose begin cursor lies after this
                // event's begin cursor. The trace end is the default.
                for (int i = 0; i < traceLayerForAnalysis.PhysicalEvents.Count; i++)
                {
                    if (traceLayerForAnalysis.PhysicalEvents[i].CursorAIndex > physicalEvent.CursorAIndex)
                    {
                        physicalEventsMaxPosition = traceLayerForAnalysis.PhysicalEvents[i].CursorAIndex;

                        break;
                    }
                }

                int end = Math.Min(physicalEventsMaxPosition, traceLayerForAnalysis.Samples.Length - 1);
                int searchWindowEnd = Math.Min(end, endSearchSkipApdProtection + 2 * nptsFresnel);

                double rsmrMin = double.MaxValue;
                // If the search window is empty, both positions stay at the current end cursor.
                int posmin = endSearchSkipApdProtection;

                double rsmrMax = double.MinValue;

                int posMax = endSearchSkipApdProtection;

                for (int i = endSearchSkipApdProtection + 1; i <= searchWindowEnd; i++)
                {
                    if (filterData[i] > rsmrMax)
                    {
                        rsmrMax = filterData[i];

                        posMax = i;
                    }

                    if (filterData[i] < rsmrMin)
                    {
                        rsmrMin = filterData[i];

                        posmin = i;
                    }
                }

                Lsa lsSkipApdProtection = new Lsa();
                int indexPhysicalEventNext = posMax;

                // Recovery is taken only when the minimum comes before the maximum and sits more
                // than 3 above noiseRMS_dB.
                if (posmin < posMax && filterData[posmin] > noiseRMS_dB + 3)
                {
                    // Expected fiber drop between the minimum and the maximum, subtracted from the
                    // noise margin the rise has to exceed.
                    double maxDiff = attenuationSec * traceLayerForAnalysis.AcquisitionData.DeltaT * (posMax - posmin);

                    if (rsmrMax - rsmrMin > 2 * traceLayerForAnalysis.GetNoiseLevelAtIndex(searchWindowEnd) - (maxDiff))
                    {
                        // if this is an enough long link, may look for decreasing slope
                        indexPhysicalEventNext = searchWindowEnd;

                        // Steps one Fresnel width at a time from the window end, stopping at the
                        // next event if it is reached first.
                        for (int cur = searchWindowEnd; cur < filterData.Length - 1 - nptsFresnel; cur += nptsFresnel)
                        {
                            if (cur >= physicalEventsMaxPosition)
                            {
                                indexPhysicalEventNext = physicalEventsMaxPosition;

                                break;
                            }

                            lsSkipApdProtection.Fit(cur, cur + nptsFresnel, filterData);

                            lsSkipApdProtection.Errors(cur, cur + nptsFresnel, filterData);

                            // A falling, well-fitted segment, whose maximum error is under twice
                            // its RMS error, marks the return of normal backscatter.
                            if (lsSkipApdProtection.Slope < 0 && lsSkipApdProtection.MaximumError < 2 * lsSkipApdProtection.RmsError)
                            {
                                indexPhysicalEventNext = cur;
                                break;
                            }
                        }
                    }
                }

                physicalEvent.CursorBIndex = Math.Min(indexPhysicalEventNext, physicalEventsMaxPosition);
            }
        }
    }
}
