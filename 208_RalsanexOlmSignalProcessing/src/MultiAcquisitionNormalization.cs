/*
 * Estimates a gain that brings one pulse trace's level in line with other overlapping traces of
 * the same wavelength, and applies it to that trace's first acquisition. The main method first
 * sorts every trace in the collection into an absolute, relative or default stitch-gain class,
 * setting flags on the traces as it goes. It then pairs the target with each eligible reference.
 * Each pair is resampled onto a common time grid by DownSampleAcqData, and
 * ComputeNormalizationGainAppliedForStitch fits the reference-to-target ratio where both are
 * neither saturated nor in noise. The per-reference gains of the best class are merged into one
 * weighted value.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds no state of its own; every method is static and works only on its arguments and the
    /// acquisitions they reference.
    /// </summary>
    public class MultiAcquisitionNormalization
    {
        /// <summary>
        /// Returns true when at least one reference gave a first-pass gain. Otherwise it returns
        /// false, including the early noise exit. It may change the class flags of any trace in the
        /// collection, and can change the target's stitch gain, stitch window and flag. Exceptions
        /// thrown by DownSampleAcqData propagate out after the classification loop has already
        /// changed flags.
        /// </summary>
        public static bool ComputeStitchingGainRelativeToMultipleReferences(SinglePulseTrace traceToNormalize,
            SinglePulseTraceCollection traces)
        {
            bool stitchGainIsSuspicious = false;

            AcquisitionData traceToNormalize_AcqData = traceToNormalize.AcquisitionDatas[0];
            PhysicalFiberCharacteristics traceToNormalize_PhysFibCar = traceToNormalize.PhysicalFiberCharacteristics
                [0];

            double trace1_LinkLossOfSaturation = traceToNormalize_AcqData.SaturationLinkLoss;
            double trace1_RmsNoiseLinkLoss = traceToNormalize_AcqData.RmsNoiseLinkLoss;

            // With RmsNoiseLinkLoss below 4.0 nothing is computed: no trace is reclassified and
            // false is returned.
            if (trace1_RmsNoiseLinkLoss < 4.0)
            {
                return stitchGainIsSuspicious;
            }

            // These four arrays run parallel to the collection. A gain of 1.0 with a zero window
            // marks a reference that produced no result. Type holds the class code: 1 absolute, 2
            // relative, 3 default, where a lower code is preferred when gains are combined.
            double[] stitchStartTimes = new double[traces.Count];
            double[] stitchEndTimes = new double[traces.Count];
            int[] Type_trace2 = new int[traces.Count];
            double[] gainAppliedForStitch = new double[traces.Count];

            //
            // Valutare l'uso del primo stitching gain più lungo disponibile
            //
            int minPriority = 4;
            // A value of 1.0 here means no absolute gain has been seen yet. An unflagged trace is
            // promoted to absolute only while this still holds, so the first such trace after the
            // start of the loop, or after an absolute trace whose gain is exactly 1.0, wins.
            double absoluteStitchGain = 1.0;
            // Classification covers every trace, including the target and traces of other
            // wavelengths. Each gain slot starts at 1.0 whatever the class.
            for (int i = 0; i < traces.Count; i++)
            {
                if (OlmMeasurement.IsTraceAbsoluteStitchGain(traces[i]))
                {
                    Type_trace2[i] = 1;
                    absoluteStitchGain = traces[i].AcquisitionDatas[0].NormalizationGainAppliedForStitch;
                    gainAppliedForStitch[i] = 1.0;
                }
                else if (OlmMeasurement.IsTraceRelativeStitchGain(traces[i]))
                {
                    Type_trace2[i] = 2;
                    gainAppliedForStitch[i] = 1.0;
                }
                else if (OlmMeasurement.IsTraceDefaultStitchGain(traces[i]))
                {
                    Type_trace2[i] = 3;
                    gainAppliedForStitch[i] = 1.0;
                }
                else
                {
                    //per il momento assumo che le acquisiszioni shortupper siano
                    //'più probabili' con stitching gain utilizzabile
                    //mentre le acquisizioni molto lontane possono avere
                    //la parte saturata di livelli di riferimento molto diversi
                    if (absoluteStitchGain == 1.0 &&
                        traces[i].AcquisitionDatas[0].UsedPortionStart < -1 * traces[i].AcquisitionDatas[0].DeltaT)
                    {
                        // The promoted trace must have a used portion starting earlier than minus
                        // one sample period. Its absolute flag is written on the trace itself, so
                        // it outlasts this call and changes its class for later calls.
                        absoluteStitchGain = traces[i].AcquisitionDatas[0].NormalizationGainAppliedForStitch;
                        Type_trace2[i] = 1;
                        OlmMeasurement.SetTraceAbsoluteStitchGain(traces[i]);
                        gainAppliedForStitch[i] = 1.0;
                    }
                    else
                    {
                        // Every other unflagged trace is permanently flagged as default.
                        Type_trace2[i] = 3;
                        OlmMeasurement.SetTraceDefaultStitchGain(traces[i]);
                        gainAppliedForStitch[i] = 1.0;
                    }
                }
            }
            //
            // Fine Valutare l'uso del primo stitching gain...
            //

            for (int i = 0; i < traces.Count; i++)
            {
                // A reference must share the target's wavelength, be a different object, and be
                // flagged for final analysis.
                if (traces[i].Wavelength != traceToNormalize.Wavelength)
                    continue;

                if (traceToNormalize == traces[i])
                    continue;

                if (OlmMeasurement.IsTraceFinalAnalysis(traces[i]) == false)
                    continue;

                AcquisitionData trace2_AcqData = traces[i].AcquisitionDatas[0];

                // Despite their names, trace1 values come from the reference and trace2 values
                // from the target. Only the later start and the earlier end are used, so the swap
                // has no effect.
                double trace1_DataStartTime = trace2_AcqData.ConvertSampleIndexToTraceTime(0);
                double trace2_DataStartTime = traceToNormalize_AcqData.ConvertSampleIndexToTraceTime(0);
                double maxStartTime = Math.Max(trace1_DataStartTime, trace2_DataStartTime);

                double trace1_DataEndTime = trace2_AcqData.ConvertSampleIndexToTraceTime(trace2_AcqData.SummedSamples.GetLength(0) - 1);
                double trace2_DataEndTime = traceToNormalize_AcqData.ConvertSampleIndexToTraceTime(traceToNormalize_AcqData.SummedSamples.GetLength(0) - 1);
                double minEndTime = Math.Min(trace1_DataEndTime, trace2_DataEndTime);

                // The overlap must be longer than three times the larger nominal pulse width, with
                // a floor of 1e-7. For example, pulses of 1e-6 and 3e-7 need more than 3e-6 of
                // shared time.
                double stitchWindowSize = Math.Max(0.0000001, 3.0 * Math.Max(traceToNormalize_AcqData.NominalPulseWidth, trace2_AcqData.NominalPulseWidth));

                if ((minEndTime > maxStartTime + stitchWindowSize) == false)
                    continue;

                // Only these sample-less clones receive the resampled data. DownSampleAcqData just
                // reads the original acquisitions, which keep their samples.
                AcquisitionData traces_i_RefIndexDownSample = trace2_AcqData.CloneWithoutSamples();
                AcquisitionData traces1_i_RefIndexDownSample = traceToNormalize_AcqData.CloneWithoutSamples();

                DownSampleAcqData(traces[i].AcquisitionDatas[0], traceToNormalize_AcqData, traces_i_RefIndexDownSample, traces1_i_RefIndexDownSample);

                //normalization gain...
                double normalizationGain = 1.0;
                double stitchStartTime = 0.0;
                double stitchEndTime = 0.0;

                // In the first pass the reference clone is traces[i] and the current clone is the
                // target. The gain is the fitted ratio of reference to target.
                stitchGainIsSuspicious = ComputeNormalizationGainAppliedForStitch(
                    traces_i_RefIndexDownSample,
                    traces1_i_RefIndexDownSample, ref normalizationGain,
                    ref stitchStartTime, ref stitchEndTime);

                // A reference with no usable segment is skipped entirely. Its slot stays at 1.0
                // and it does not lower minPriority.
                if (stitchGainIsSuspicious == false)
                    continue;

                // Ref is first acquisition and take into account the weights
                gainAppliedForStitch[i] = normalizationGain;
                stitchStartTimes[i] = stitchStartTime;
                stitchEndTimes[i] = stitchEndTime;

                //seconda "pagata" devo fare gli stessi conti "inversi"  (di ciò avevo nostalgia...)
                //quindi il gain normalizzato deve avvvicinarsi a 1....
                traces1_i_RefIndexDownSample.NormalizationGainAppliedForStitch = traceToNormalize.AcquisitionDatas[0].NormalizationGainAppliedForStitch
                    * normalizationGain;

                // The outputs are reset before the second pass, which runs with the target clone's
                // stitch gain scaled by the first result. If it succeeds, its gain multiplies the
                // stored gain and its window replaces the stored one. If it fails, the first-pass
                // values are kept.
                normalizationGain = 1.0;
                stitchStartTime = 0.0;
                stitchEndTime = 0.0;
                stitchGainIsSuspicious = ComputeNormalizationGainAppliedForStitch(
                    traces_i_RefIndexDownSample,
                    traces1_i_RefIndexDownSample, ref normalizationGain,
                    ref stitchStartTime, ref stitchEndTime);


                if (stitchGainIsSuspicious)
                {
                    // Ref is 2nd acquisition and take into account the weights
                    gainAppliedForStitch[i] *= normalizationGain;
                    stitchStartTimes[i] = stitchStartTime;
                    stitchEndTimes[i] = stitchEndTime;
                }

                // minPriority ends as the lowest class code among references that reached this
                // point. It stays 4 only when none did, which is why that value selects the false
                // return.
                if (Type_trace2[i] < minPriority)
                    minPriority = Type_trace2[i];
            }//..end for


            // Gains are combined only from references whose class equals minPriority, so a
            // higher-priority class fully masks the lower ones.
            if (minPriority < 4)
            {
                //
                // Costruisco un valore stabile del gain,
                // facendo un OR tra il gain utilizzato in stitching attuale,
                // e quelli che ho ora calcolato.
                // Devo comunque garantire che il gain mi dia per il passo comune
                // al massimo segmento di curva a valle e non altri.
                // Ad esempio, se passo di campionamento comune è 10 cm e i valori di gain
                // di 1.045 per 90 cm e 1.6 male 10 cm successivi,
                // non meglio dato dal valore di gain di 1.6(al più da media pesata tra i due,
                //     e quindi sempre 1.045)
                double smallerStitchWindowGain = 0.0;
                // Despite its name, smallerStitchWindowGain tracks the widest window seen. Slots
                // with a gain of exactly 1.0 are ignored. If all of them are 1.0,
                // thisStitchingGain stays 0, every ratio below is 0, and no update happens.
                int traceWithMaxStitchWindow = 0;
                double thisStitchingGain = 0.0;
                double weightedStitchingGain = 0.0;
                double stitchGainWeight = 0.0;

                for (int i = 0; i < traces.Count; i++)
                {
                    if (Type_trace2[i] == minPriority && gainAppliedForStitch[i] != 1.0 &&
                        stitchEndTimes[i] - stitchStartTimes[i] > smallerStitchWindowGain)
                    {
                        smallerStitchWindowGain = stitchEndTimes[i] - stitchStartTimes[i];
                        traceWithMaxStitchWindow = i;
                        thisStitchingGain = gainAppliedForStitch[i];
                    }
                }


                // Gains within a factor 1.047 of the widest-window gain are averaged, weighted by
                // window length. For example, with 1.04 over 300 ns as widest and 1.02 over 100
                // ns, the ratio is 1.0196, so both count: (1.04·300 + 1.02·100) / 400 = 1.035.
                for (int i = 0; i < traces.Count; i++)
                {
                    if (Type_trace2[i] == minPriority && gainAppliedForStitch[i] != 1.0)
                    {
                        double gainRatio = thisStitchingGain / gainAppliedForStitch[i];
                        if (gainRatio < 1.047 && gainRatio > (1.0 / 1.047))
                        {
                            weightedStitchingGain += (gainAppliedForStitch[i] * (stitchEndTimes[i] - stitchStartTimes[i]));
                            stitchGainWeight += (stitchEndTimes[i] - stitchStartTimes[i]);
                        }
                    }
                }

                // A target already flagged absolute keeps its gain and window. Otherwise the
                // window is taken from the widest reference, and the averaged gain multiplies the
                // existing stitch gain rather than replacing it.
                if (OlmMeasurement.IsTraceAbsoluteStitchGain(traceToNormalize) == false
                    && stitchGainWeight != 0.0)
                {
                    traceToNormalize_AcqData.StitchComputationStart = stitchStartTimes[traceWithMaxStitchWindow];
                    traceToNormalize_AcqData.StitchComputationEnd = stitchEndTimes[traceWithMaxStitchWindow];

                    double thisStitchingGain2 = weightedStitchingGain / stitchGainWeight;
                    traceToNormalize_AcqData.NormalizationGainAppliedForStitch *= thisStitchingGain2;

                    // A target that was normalized against absolute or relative references is
                    // itself marked relative. After default-only references its flag is left as it
                    // was.
                    if (minPriority == 1 || minPriority == 2)
                        OlmMeasurement.SetTraceRelativeStitchGain(traceToNormalize);
                }

                // True is returned here even when the update above was skipped.
                stitchGainIsSuspicious = true;
            }

            return stitchGainIsSuspicious;
        }//end ComputeStitchingGainRelativeToMultipleReferences

        /// <summary>
        /// Scans the two equal-length resampled arrays from about -100 ns onward for runs where
        /// both signals are above twice their noise and below saturation. Inside each long enough
        /// run it fits a straight line to the scaled reference-to-current ratio. It then merges up
        /// to ten such segments. Returns true and sets the three outputs only when at least one
        /// segment was fitted; otherwise the outputs keep the caller's values.
        /// </summary>
        public static bool ComputeNormalizationGainAppliedForStitch(AcquisitionData acqDataRefDownSampled,
            AcquisitionData acqDataCurrentDownSampled, ref double normalizationGain, ref double stitchStartTime,
            ref double stitchEndTime)
        {
            bool stitchGainIsSuspicious = false;

            // winSize is the larger pulse width. A run counts only if it is longer than three
            // widths. For example, a 100 ns pulse at 10 ns sampling gives a threshold of 30
            // samples.
            double winSize = Math.Max(acqDataRefDownSampled.NominalPulseWidth,
                acqDataCurrentDownSampled.NominalPulseWidth);

            double pulseWidthThresholdTime = 3.0 * winSize;

            double maxAnalysisSpan = Math.Max(75.0E-9,
                Math.Max(acqDataRefDownSampled.NominalPulseWidth, acqDataCurrentDownSampled.NominalPulseWidth));

            int pulseWidthThresholdNumOfIndexes = (int)((pulseWidthThresholdTime) /
                acqDataRefDownSampled.DeltaT);

            // This is the pulse width in samples, rounded. It is trimmed from both ends of a run
            // before fitting, so that edges near saturation or noise are excluded. With 100 ns at
            // 10 ns it is 10.
            int numOfIndexesForHalfPulseWidth = (int)((winSize) / acqDataRefDownSampled.DeltaT + 0.49);

            maxAnalysisSpan = Math.Min(5.0E-6, maxAnalysisSpan);

            double stitchExternalWinEstSpan = maxAnalysisSpan / 3.0;

            int dataIgnoreStartNumOfIndexes = (int)((stitchExternalWinEstSpan) /
                acqDataRefDownSampled.DeltaT + 0.49);
            int maxStitchWinNumOfIndexes = (int)((maxAnalysisSpan) / acqDataRefDownSampled.DeltaT + 0.49);

            float[] refData = acqDataRefDownSampled.SummedSamples;
            float[] currData = acqDataCurrentDownSampled.SummedSamples;

            int startIndex = 0;
            // Samples before trace time -100 ns are skipped. If that time converts to an index of
            // 0 or less, the scan starts at 0.
            int currSatSat = acqDataRefDownSampled.ConvertTraceTimeToSampleIndex(-1.0E-7);
            if (currSatSat > startIndex)
                startIndex = currSatSat;

            // refData sets the bound, and currData is indexed the same way. This relies on
            // DownSampleAcqData giving both arrays the same length.
            int endIndex = refData.Length;

            // The ratio of normalization factors rescales each raw sample ratio, so a segment that
            // matches after normalization yields about 1.0.
            float refScaleFactor = (float)(acqDataRefDownSampled.NormalizationFactor /
                acqDataCurrentDownSampled.NormalizationFactor);
            // Twice the unfiltered raw RMS noise is the floor. A sample below it in either trace
            // counts as noise.
            float refEstRmsNoise = (float)(acqDataRefDownSampled.UnfilteredRawDataRmsNoise * 2.0);
            float currEstRmsNoise = (float)(acqDataCurrentDownSampled.UnfilteredRawDataRmsNoise * 2.0);
            // Saturation is scaled by decimation and averaging counts to match the units of summed
            // samples.
            float refSat = (float)(acqDataRefDownSampled.SaturationLevelLinear *
                acqDataRefDownSampled.NumberOfAddedSamplesDecimation *
                acqDataRefDownSampled.NumberOfAverages);

            float currSat = (float)(acqDataCurrentDownSampled.SaturationLevelLinear *
                acqDataCurrentDownSampled.NumberOfAddedSamplesDecimation *
                acqDataCurrentDownSampled.NumberOfAverages);

            // At most ten segments are kept. Further qualifying runs are fitted but dropped.
            double[] peakStitchingGain = new double[10];
            double[] peakSlope = new double[10];
            int[] peakStartIndex = new int[10];
            int[] peakEndIndex = new int[10];

            int numOfSlope = 0;

            // lastMajorityState is the index where the current valid run began, and 0 means no run
            // is open. A start index of 0 therefore begins with no run open, and a run cannot
            // begin at index 0.
            int lastMajorityState = startIndex;

            for (int sampleCounter = startIndex; sampleCounter < endIndex; sampleCounter++)
            {
                // The first noise sample in either trace ends the whole scan. It is fitted as a
                // segment end only if a run longer than the threshold is open.
                if ((currData[sampleCounter] < currEstRmsNoise || refData[sampleCounter] < refEstRmsNoise))
                {
                    if (lastMajorityState == 0 || sampleCounter - lastMajorityState <= pulseWidthThresholdNumOfIndexes)
                        break;

                    LSASnapshot currLSA = new LSASnapshot();

                    double slopePTR = 0.0;
                    double ordinatePTR = 0.0;

                    // The fit covers the run minus one pulse width at each end. x is the offset
                    // from the trimmed start. For example, a run from 200 to 300 with 10-sample
                    // trimming fits indexes 210 to 289.
                    int currStartIndex = lastMajorityState + numOfIndexesForHalfPulseWidth;
                    for (int index = currStartIndex; index < sampleCounter - numOfIndexesForHalfPulseWidth; index++)
                    {

                        int currSampleIndex = index - currStartIndex;

                        double currRatio = (refData[index] / currData[index]) * refScaleFactor;

                        // Ratios outside 0.6 to 1.667 are left out of the sums as outliers. The
                        // band is symmetric, since 1/0.6 ≈ 1.667.
                        if ((currRatio) < 1.667 && (currRatio) > 0.6)
                        {
                            currLSA.n++;
                            currLSA.sumX += (double)currSampleIndex;
                            currLSA.sumXX += (double)(currSampleIndex * currSampleIndex);
                            currLSA.sumfX += currRatio;
                            currLSA.sumXfX += (currRatio * currSampleIndex);
                        }
                    }

                    // A segment is accepted only if its in-band sample count, not just its length,
                    // exceeds the threshold.
                    if (currLSA.n > pulseWidthThresholdNumOfIndexes && numOfSlope < 10)
                    {
                        GaussJordanElimination(currLSA, ref slopePTR, ref ordinatePTR);

                        // The segment gain is the fitted line evaluated at x = n/2. This is the
                        // middle of the run when every sample fell in the band.
                        peakStitchingGain[numOfSlope] = (ordinatePTR + ((slopePTR * currLSA.n) / 2.0));
                        // peakSlope stores the in-band sample count, which later weights this
                        // segment's gain.
                        peakSlope[numOfSlope] = currLSA.n;
                        peakStartIndex[numOfSlope] = currStartIndex;
                        peakEndIndex[numOfSlope] = sampleCounter - numOfIndexesForHalfPulseWidth;

                        numOfSlope++;
                    }

                    lastMajorityState = 0;
                    break;

                }

                // A saturated sample closes the open run, fitting it if it is long enough.
                // Scanning then continues, so one trace can yield several segments between
                // saturated stretches.
                if ((currData[sampleCounter] > currSat || refData[sampleCounter] > refSat))
                {
                    if (lastMajorityState != 0 && sampleCounter - lastMajorityState > pulseWidthThresholdNumOfIndexes)
                    {
                        LSASnapshot currLSA = new LSASnapshot();

                        double slopePTR = 0.0;
                        double ordinatePTR = 0.0;
                        int currStartIndex = lastMajorityState + numOfIndexesForHalfPulseWidth;
                        for (int index = currStartIndex; index < sampleCounter - numOfIndexesForHalfPulseWidth; index++)
                        {
                            int currSampleIndex = index - currStartIndex;

                            double currRatio = (refData[index] / currData[index]) * refScaleFactor;

                            if ((currRatio) < 1.667 && (currRatio) > 0.6)
                            {
                                currLSA.n++;
                                currLSA.sumX += (double)currSampleIndex;
                                currLSA.sumXX += (double)(currSampleIndex * currSampleIndex);
                                currLSA.sumfX += currRatio;
                                currLSA.sumXfX += (currRatio * currSampleIndex);
                            }
                        }

                        if (currLSA.n > pulseWidthThresholdNumOfIndexes && numOfSlope < 10)
                        {
                            GaussJordanElimination(currLSA, ref slopePTR, ref ordinatePTR);

                            peakStitchingGain[numOfSlope] = (ordinatePTR + ((slopePTR * currLSA.n) / 2.0));
                            peakSlope[numOfSlope] = currLSA.n;
                            peakStartIndex[numOfSlope] = currStartIndex;
                            peakEndIndex[numOfSlope] = sampleCounter - numOfIndexesForHalfPulseWidth;
                            numOfSlope++;
                        }
                        lastMajorityState = 0;
                    }
                    // The run is closed even when it was too short to fit, so the next valid
                    // sample opens a new one.
                    lastMajorityState = 0;
                    continue;
                }

                // The first valid sample after a closed run opens a new run here.
                if (lastMajorityState == 0)
                    lastMajorityState = sampleCounter;
            }

            if (numOfSlope >= 1)
            {
                int j = 0;

                // The reference segment j is the one whose gain lies closest to 1.0. Ties keep the
                // earlier segment.
                double stitchingGain = peakStitchingGain[0];
                double smallerDist = (stitchingGain - 1.0);
                double smallerDistWeightedStitchingGain = 0.0;
                double smallerDistWeight = 0.0;

                if (smallerDist < 0.0)
                    smallerDist *= -1.0;

                for (int i = 1; i < numOfSlope; i++)
                {
                    double currDist = peakStitchingGain[i] - 1.0;
                    if (currDist < 0.0)
                        currDist *= -1.0;

                    if (currDist < smallerDist)
                    {
                        smallerDist = currDist;
                        j = i;
                    }
                }

                // Segments within a factor 1.047 of segment j are averaged, weighted by sample
                // count. Segment j always qualifies, so the weight is never zero.
                for (int i = 0; i < numOfSlope; i++)
                {
                    double stitchingGain2 = peakStitchingGain[i] / peakStitchingGain[j];

                    if (stitchingGain2 < 1.047 && stitchingGain2 > (1.0 / 1.047))
                    {
                        smallerDistWeightedStitchingGain += (peakStitchingGain[i] * peakSlope[i]);
                        smallerDistWeight += (peakSlope[i]);
                    }
                }

                // The window reported is segment j's, converted with the current acquisition's
                // time base. Its indexes lie on the shared resampled grid.
                stitchStartTime = acqDataCurrentDownSampled.ConvertSampleIndexToTraceTime(
                    peakStartIndex[j]);
                stitchEndTime = acqDataCurrentDownSampled.ConvertSampleIndexToTraceTime(
                    peakEndIndex[j]);
                normalizationGain = smallerDistWeightedStitchingGain / smallerDistWeight;
                stitchGainIsSuspicious = true;
            }

            return stitchGainIsSuspicious;
        }//end ComputeNormalizationGainAppliedForStitch

        /// <summary>
        /// Running sums for a least-squares line f = a + b·x over the accepted samples of one
        /// segment.
        /// </summary>
        private struct LSASnapshot
        {
            public Int64 n;
            public double sumX;
            public double sumXX;
            public double sumfX;
            public double sumXfX;
        }

        /// <summary>
        /// Solves the 2×2 normal equations n·a + ΣX·b = Σf and ΣX·a + ΣXX·b = ΣXf by row reduction.
        /// The slope comes out as b and the intercept as a. For example, points (0,1.0), (1,1.1),
        /// (2,1.2) give a slope of 0.1 and an intercept of 1.0.
        /// </summary>
        private static void GaussJordanElimination(LSASnapshot currLSA, ref double slopePTR,
            ref double ordinatePTR)
        {
            double[] firstEquation = new double[4];
            double[] secondEquation = new double[4];
            double referenceElement = 0.0;
            int currIndex = -1;

            //first equation elements
            firstEquation[0] = (double)currLSA.n;
            firstEquation[1] = currLSA.sumX;
            firstEquation[2] = currLSA.sumfX;

            //second equation elements
            secondEquation[0] = currLSA.sumX;
            secondEquation[1] = currLSA.sumXX;
            secondEquation[2] = currLSA.sumXfX;

            currIndex = 0;
            while (currIndex < 3)
            {
                // Dividing turns the first row into [1, mean x, mean f] and the second into [1,
                // ΣXX/ΣX, ΣXf/ΣX]. The subtraction then clears the second row's leading term. This
                // divides by ΣX, which must be non-zero.
                firstEquation[currIndex] /= ((double)currLSA.n);
                secondEquation[currIndex] /= (currLSA.sumX);
                secondEquation[currIndex] -= firstEquation[currIndex];
                currIndex++;
            }

            // Scaling the second row's middle term to 1 leaves the slope in its last element.
            secondEquation[2] /= secondEquation[1];
            secondEquation[1] = 1.0;
            referenceElement = firstEquation[1];

            currIndex = 0;
            while (currIndex < 3)
            {
                // Subtracting mean x times the second row leaves the intercept, mean f - mean x ·
                // slope, in the first row.
                firstEquation[currIndex] -= (referenceElement * secondEquation[currIndex]);
                currIndex++;
            }

            ordinatePTR = firstEquation[2];
            slopePTR = secondEquation[2];

        } //end GaussJordanElimination


        /// <summary>
        /// La tecnica di downsampling per decimazione
        /// funziona solo se la decimazione che mappa
        /// uno passo di campionamento nell'altro è
        /// un numero razionale che discretizza a meno di un errore
        /// del 2 per mille, con un numero intero o con un suo inverso.
        ///
        /// Attualmente la funzione restituisce un'eccezione NotSupportedException
        /// in tutti i casi in cui tale approssimazione non può essere garantita.
        /// </summary>
        public static void DownSampleAcqData(AcquisitionData acqData1, AcquisitionData acqData2,
            AcquisitionData acqData1DownSampled, AcquisitionData acqData2DownSampled)
        {
            //Calcolo passo di decimazione in samples, upper e data2...
            int decimationStep1 = 1;
            int decimationStep2 = 1;


            double deltaT1 = acqData1.DeltaT;
            double deltaT2 = acqData2.DeltaT;


            //
            //caso particolare... se nessun dei due segnali
            //ha audata immediatamente migliorata per...
            int numOfAddedSamplesDecimation = 1;
            // When both traces are decimated and their decimation ratio, rounded to one decimal,
            // is not whole, the grid step is multiplied by the product of the two counts. For
            // example, 2 and 3 give a ratio of 0.7, so the factor is 6. Counts of 4 and 2 give a
            // ratio of 2.0 and a factor of 1.
            if (acqData1.NumberOfAddedSamplesDecimation > 1 && acqData2.NumberOfAddedSamplesDecimation > 1)
            {
                double tempRatioNumOfAddedSamplesDecimation =
                    (double)acqData1.NumberOfAddedSamplesDecimation /
                    (double)acqData2.NumberOfAddedSamplesDecimation;
                tempRatioNumOfAddedSamplesDecimation = Math.Round(tempRatioNumOfAddedSamplesDecimation, 1);
                tempRatioNumOfAddedSamplesDecimation -= Math.Floor(tempRatioNumOfAddedSamplesDecimation);
                if (tempRatioNumOfAddedSamplesDecimation > 0.01)
                {
                    numOfAddedSamplesDecimation = acqData1.NumberOfAddedSamplesDecimation *
                        acqData2.NumberOfAddedSamplesDecimation;
                }
            } //end if


            double newDeltaT = acqData1.DeltaT;

            // The common step is the coarser DeltaT times that factor. Each step count is the
            // ratio to its own DeltaT, plus 0.1, then truncated. For example, DeltaT values of 2.5
            // ns and 10 ns give a 10 ns step, with a stride of 4 for the first trace and 1 for the
            // second.
            if ((deltaT1 / deltaT2) < 1.0)
            {
                newDeltaT = deltaT2 * (double)numOfAddedSamplesDecimation;
                decimationStep1 = (int)((newDeltaT / deltaT1) + 0.1);
                decimationStep2 = (int)((newDeltaT / deltaT2) + 0.1);
            }
            else
            {
                newDeltaT = deltaT1 * (double)numOfAddedSamplesDecimation;
                decimationStep2 = (int)((newDeltaT / deltaT2) + 0.1);
                decimationStep1 = (int)((newDeltaT / deltaT1) + 0.1);
            }

            int data1StartIndex = 0;
            int data1EndIndex = acqData1.SummedSamples.GetLength(0) - 1;
            int data2StartIndex = 0;
            int data2EndIndex = acqData2.SummedSamples.GetLength(0) - 1;

            double data1StartTime = acqData1.ConvertSampleIndexToTraceTime(0);
            double data2StartTime = acqData2.ConvertSampleIndexToTraceTime(0);
            double data1EndTime = acqData1.ConvertSampleIndexToTraceTime(data1EndIndex);
            double data2EndTime = acqData2.ConvertSampleIndexToTraceTime(data2EndIndex);

            double refMaxStartTime = 0.0;
            double refMinEndTime = 0.0;
            // The shared span runs from the later start to the earlier end. Only the trace that
            // ends first gets a converted end index; the other keeps its last sample.
            if (data1StartTime >= data2StartTime)
            {
                refMaxStartTime = data1StartTime;
                data1StartIndex = acqData1.ConvertTraceTimeToSampleIndex(refMaxStartTime);
            }
            else
            {
                refMaxStartTime = data2StartTime;
                data2StartIndex = acqData2.ConvertTraceTimeToSampleIndex(refMaxStartTime);
            }

            if (data1EndTime <= data2EndTime)
            {
                refMinEndTime = data1EndTime;
                data1EndIndex = acqData1.ConvertTraceTimeToSampleIndex(refMinEndTime);
            }
            else
            {
                refMinEndTime = data2EndTime;
                data2EndIndex = acqData2.ConvertTraceTimeToSampleIndex(refMinEndTime);
            }

            // The point count is the span divided by the step, rounded, plus one, so both
            // endpoints fall on the grid.
            int numOfPoints = (int)(((refMinEndTime - refMaxStartTime) / newDeltaT) + 0.5);
            numOfPoints++;

            // Both start indexes are recomputed from the shared start, which supersedes the one
            // set in the branch above.
            data1StartIndex = acqData1.ConvertTraceTimeToSampleIndex(refMaxStartTime);
            data2StartIndex = acqData2.ConvertTraceTimeToSampleIndex(refMaxStartTime);

            //
            // Down sampling in corso...
            //
            float[] currSummedSamples = new float[numOfPoints];
            int currIndex = data1StartIndex;
            int i = 0;

            // Copying stops at the point count or when the stride reaches the end index, and the
            // end-index sample itself is not copied. Slots left unfilled stay 0, and the gain scan
            // treats them as noise whenever the noise estimate is positive.
            for (i = 0; i < numOfPoints && currIndex < data1EndIndex; i++)
            {
                currSummedSamples[i] = acqData1.SummedSamples[currIndex];
                currIndex += decimationStep1;
            }

            acqData1DownSampled.SummedSamples = currSummedSamples;

            currSummedSamples = new float[numOfPoints];
            currIndex = data2StartIndex;

            for (i = 0; i < numOfPoints && currIndex < data2EndIndex; i++)
            {
                currSummedSamples[i] = acqData2.SummedSamples[currIndex];
                currIndex += decimationStep2;
            }

            acqData2DownSampled.SummedSamples = currSummedSamples;

            // When the step ratio does not exceed the phase count and divides it evenly after
            // rounding to one decimal, the clone's phases are divided by that ratio. For example,
            // 4 phases with a ratio of 2 become 2.
            double tempRatioDeltaT1 = newDeltaT / acqData1.DeltaT;
            double tempRatioDeltaT2 = newDeltaT / acqData2.DeltaT;
            if (tempRatioDeltaT2 - 0.001 <= acqData2.NumberOfPhases)
            {
                double y = (double)acqData2.NumberOfPhases;
                y /= tempRatioDeltaT2;
                y = Math.Round(y, 1);
                y = y - Math.Floor(y);
                if (y < 0.001)
                {
                    acqData2DownSampled.NumberOfPhases = (int)(acqData2.NumberOfPhases / tempRatioDeltaT2);
                }
            }

            if (tempRatioDeltaT1 - 0.001 <= acqData1.NumberOfPhases)
            {
                double y = (double)acqData1.NumberOfPhases;
                y /= tempRatioDeltaT1;
                y = Math.Round(y, 1);
                y = y - Math.Floor(y);
                if (y < 0.001)
                {
                    acqData1DownSampled.NumberOfPhases = (int)(acqData1.NumberOfPhases / tempRatioDeltaT1);
                }
            }
            // Each clone's DeltaT is then brought toward the common step. Phases are halved while
            // DeltaT is below 0.51 of the step and more than one phase remains. If it is still too
            // small, BaseClockPeriod is scaled up by the remaining ratio.
            bool INVALID_NORMALIZATION_TEST = false;

            //
            //QUESTO E' IL SETTAGGIO CHE HO FATTO...
            //MA IN ALCUNI CASI MI VA STRETTO QUESTO METODO!
            //LAVORARE SUL CAMPIONAMENTO MINIMO FACENDO CONTI CON
            // CAMPIONAMENTI O NON OMOGENI TRA LORO, CIOE' FARLI "BURTTARE"
            // PRIMA IN MODO UNIFORME...
            while (acqData1DownSampled.DeltaT / newDeltaT < 0.51 &&
                acqData1DownSampled.NumberOfPhases > 1)
                acqData1DownSampled.NumberOfPhases /= 2;

            if (acqData1DownSampled.DeltaT / newDeltaT < 0.51)
                acqData1DownSampled.BaseClockPeriod *=
                    (newDeltaT / acqData1DownSampled.DeltaT);

            while (acqData2DownSampled.DeltaT / newDeltaT < 0.51 &&
                acqData2DownSampled.NumberOfPhases > 1)
                acqData2DownSampled.NumberOfPhases /= 2;

            if (acqData2DownSampled.DeltaT / newDeltaT < 0.51)
                acqData2DownSampled.BaseClockPeriod *=
                    (newDeltaT / acqData2DownSampled.DeltaT);


            // The clones must now match the common step within 0.1%. Their normalization factor,
            // raw noise and summed saturation level must also match the originals within 0.1%, or
            // the pair is rejected.
            if (acqData1DownSampled.DeltaT / newDeltaT < 0.999 ||
                acqData1DownSampled.DeltaT / newDeltaT > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            if (acqData2DownSampled.DeltaT / newDeltaT < 0.999 ||
              acqData2DownSampled.DeltaT / newDeltaT > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            if ((acqData2DownSampled.NormalizationFactor / acqData2.NormalizationFactor) < 0.999 ||
                (acqData2DownSampled.NormalizationFactor / acqData2.NormalizationFactor) > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            if ((acqData1DownSampled.NormalizationFactor / acqData1.NormalizationFactor) < 0.999 ||
                (acqData1DownSampled.NormalizationFactor / acqData1.NormalizationFactor) > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            if ((acqData2DownSampled.UnfilteredRawDataRmsNoise / acqData2.UnfilteredRawDataRmsNoise) < 0.999 ||
                (acqData2DownSampled.UnfilteredRawDataRmsNoise / acqData2.UnfilteredRawDataRmsNoise) > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            if ((acqData1DownSampled.UnfilteredRawDataRmsNoise / acqData1.UnfilteredRawDataRmsNoise) < 0.999 ||
              (acqData1DownSampled.UnfilteredRawDataRmsNoise / acqData1.UnfilteredRawDataRmsNoise) > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            float saturationTemp = (float)(acqData2DownSampled.SaturationLevelLinear *
                acqData2DownSampled.NumberOfAddedSamplesDecimation *
                acqData2DownSampled.NumberOfAverages);
            float saturationTemp2 = (float)(acqData2.SaturationLevelLinear *
                acqData2.NumberOfAddedSamplesDecimation *
                acqData2.NumberOfAverages);

            if ((saturationTemp / saturationTemp2) < 0.999 ||
                (saturationTemp / saturationTemp2) > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            saturationTemp = (float)(acqData1DownSampled.SaturationLevelLinear *
                acqData1DownSampled.NumberOfAddedSamplesDecimation *
                acqData1DownSampled.NumberOfAverages);
            saturationTemp2 = (float)(acqData1.SaturationLevelLinear *
                acqData1.NumberOfAddedSamplesDecimation *
                acqData1.NumberOfAverages);

            if ((saturationTemp / saturationTemp2) < 0.999 ||
                (saturationTemp / saturationTemp2) > 1.001)
                INVALID_NORMALIZATION_TEST = true;

            // The clones have already been modified by this point. The exception reaches the
            // caller of ComputeStitchingGainRelativeToMultipleReferences, because that method does
            // not catch it.
            if (INVALID_NORMALIZATION_TEST == true)
                throw new NotSupportedException("DownSampleData does not support one acquisition combination");
        }

    }
}
