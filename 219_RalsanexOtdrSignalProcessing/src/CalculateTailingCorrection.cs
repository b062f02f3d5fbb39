/*
 * Estimates a linearity correction for an OTDR trace from its far end. The correction is a
 * straight line of 5·log10 of linear amplitude against sample index. The constructor filters any
 * additional summed samples, so that indices at or past the main trace length can be read from
 * that filtered buffer as a continuation of the normalized high-gain trace.
 * ComputeFloatingReference must run first: it sets the reference amplitude and index that
 * EstimateLinearityCorrection uses to bound its backward window search and to test when its
 * extrapolated estimate has settled. Results are read through the properties afterwards.
 */
using System;


namespace Ralsanex.Otdr.SignalProcessing
{
    internal class CalculateTailingCorrection
    {
        /// <summary>
        /// Normalized high-gain samples; every search reads it only below SummedSamples.Length, so
        /// it must be at least that long.
        /// </summary>
        private float[] normalizedFilteredHighGainData;
        /// <summary>
        /// Expected attenuation in dB per second of trace time; multiplied by DeltaT it gives dB
        /// per sample, on the same 5·log10 scale used throughout.
        /// </summary>
        private double typicalAttenuationDbOtdrPerSec;

        private AcquisitionData dataPtr;
        /// <summary>
        /// Fitted slope per sample index, in the same log units as ordinate; set to zero when the
        /// fit rises or no good estimate is found.
        /// </summary>
        private double slopeDbPerPoint;
        /// <summary>
        /// Fitted intercept at sample index zero.
        /// </summary>
        private double ordinate;
        private double offsetCorrection;
        /// <summary>
        /// Value of the accepted fit at the last scanned index; clamped to zero when negative.
        /// </summary>
        private double correctionLimit;

        /// <summary>
        /// Sample index of the floating reference; indices at or past the main trace length point
        /// into floatingAddedData at index minus that length.
        /// </summary>
        private int indexOfAmplitudeReference;
        /// <summary>
        /// Linear amplitude of the reference, lowered as the trace decays and clamped to the noise
        /// floor when it falls under it.
        /// </summary>
        private float maximumFloatingAmplitudeReference;
        /// <summary>
        /// Filtered copy of the additional samples; stays null when there are none, and then both
        /// searches stop before reading it.
        /// </summary>
        private float[] floatingAddedData;

        /// <summary>
        /// Keeps the caller's array and acquisition object as given; dataPtr must be non-null
        /// because it is dereferenced here.
        /// </summary>
        public CalculateTailingCorrection(
            float[] normalizedFilteredHighGainData, 
            double typicalAttenuationDbOtdrPerSec, 
            AcquisitionData dataPtr)
        {
            this.normalizedFilteredHighGainData = normalizedFilteredHighGainData;
            this.typicalAttenuationDbOtdrPerSec = typicalAttenuationDbOtdrPerSec;

            this.dataPtr = dataPtr;

            // Additional samples are optional: a null or empty array leaves floatingAddedData null
            // and skips filtering.
            int nAddedSampleLength = 0;
            if (this.dataPtr.SummedAdditionalSamples != null)
            {
                nAddedSampleLength = this.dataPtr.SummedAdditionalSamples.Length;
            }

            if (nAddedSampleLength != 0)
            {
                floatingAddedData = new float[nAddedSampleLength];
                FilterAddedEP();
            }
        }

        /// <summary>
        /// Runs the additional samples through the low-bandwidth IIR filter chosen for the sample
        /// rate 1/DeltaT. The gain is the recipe factor times the normalization factor. If no
        /// recipe is returned (result 0), the buffer keeps its zero values.
        /// </summary>
        private void FilterAddedEP()
        {
            // Coefficient buffers for up to ten terms; the recipe call fills them and reports the
            // used length through nRecipeLength.
            float[] b = new float[10];
            float[] a = new float[10];

            if (dataPtr != null)
            {
                int nAddedSampleLength = 0;

                if (dataPtr.SummedAdditionalSamples != null)
                {
                    nAddedSampleLength = dataPtr.SummedAdditionalSamples.Length;
                }

                float fac;

                int nRecipeLength;
                int nMaxIterations;
                if (nAddedSampleLength != 0)
                {
                    if (AcqSignalProcessing.GetFilterRecipe(dataPtr.LowBandwidthFilter, 1.0 / dataPtr.DeltaT,
                        a, b, out fac, out nRecipeLength, out nMaxIterations) == 0)
                        return;

                    AcqSignalProcessing.GeneralIIRFilter(a, b,
                        (float)(fac * dataPtr.NormalizationFactor),
                        nRecipeLength, nMaxIterations,
                        dataPtr.SummedAdditionalSamples, floatingAddedData, nAddedSampleLength);
                }
            }
        }

        public double Slope
        {
            get { return slopeDbPerPoint; }
        }

        public double Ordinate
        {
            get { return ordinate; }
        }

        public double OffsetCorrection
        {
            get { return offsetCorrection; }
        }

        public double CorrectionLimit
        {
            get { return correctionLimit; }
        }

        public int IndexOfAmplitudeReference
        {
            get { return indexOfAmplitudeReference; }
        }

        /// <summary>
        /// Finds where the trace first falls below a fixed level after the first 10 µs. It then
        /// follows the decay, moving the reference to each sample that drops below 63% of it or
        /// below the level expected from typical attenuation. It stops at the noise floor, at the
        /// data end, or when no new reference appears within a 2 dB distance.
        /// </summary>
        public void ComputeFloatingReference()
        {
            int i = 0;

            // Number of samples in 10 µs; e.g. DeltaT = 10 ns gives l = 1000, so the first 1000
            // samples are skipped.
            int l = (int)Math.Floor(10e-6 / dataPtr.DeltaT);

            int totLength;

            totLength = (dataPtr.SummedSamples != null) ? dataPtr.SummedSamples.Length : 0;
            int totAddedLength = (dataPtr.SummedAdditionalSamples != null) ? dataPtr.SummedAdditionalSamples.Length : 0;

            float d, c;

            float noiseFloorLin = 0;

            noiseFloorLin = (float)dataPtr.LowBandwidthFilteredRmsNoise;
            // RMS noise is stored on the 5·log10 scale; converting back gives the linear noise
            // floor, e.g. 10 becomes 100.
            noiseFloorLin = (float)Math.Pow(10, noiseFloorLin / 5);

            maximumFloatingAmplitudeReference = (float)(3 * dataPtr.NumberOfAverages * dataPtr.NumberOfAddedSamplesDecimation * dataPtr.NormalizationFactor);

            // The search starts from a fixed linear level of 2000; the first sample below it
            // becomes the reference amplitude.
            maximumFloatingAmplitudeReference = 2000;
            
            // The index is written only for samples at or above the level, so after a break it
            // holds the last such index, or its earlier value if the first sample checked is
            // already below.
            for (i = l; i < totLength; i++)
            {
                if (normalizedFilteredHighGainData[i] < maximumFloatingAmplitudeReference)
                {
                    maximumFloatingAmplitudeReference = normalizedFilteredHighGainData[i];
                    break;
                }
                indexOfAmplitudeReference = i;
            }

            // If the whole main trace stayed above the level, the filtered added data is searched,
            // with indices offset by totLength; if nothing falls below, the index ends at
            // totLength + totAddedLength.
            if (i == totLength)
            {
                for (i = 0; i < totAddedLength; i++)
                {
                    if (floatingAddedData[i] < maximumFloatingAmplitudeReference)
                    {
                        maximumFloatingAmplitudeReference = floatingAddedData[i];
                        break;
                    }
                }
                indexOfAmplitudeReference = totLength + i;
            }

            // Tracking starts one sample past where the search stopped.
            i++;

            float tempFloatAmplRef = maximumFloatingAmplitudeReference;

            // Samples over which typical attenuation adds up to 2 dB, e.g. 1e5 dB/s at 1e-8 s
            // gives 2000. The loop bound is re-evaluated against the moving reference index, so
            // each new reference extends the walk by this distance.
            double discreteDistance = 2 / (typicalAttenuationDbOtdrPerSec * dataPtr.DeltaT);

            // A sample under 63% of the current reference counts as a sharp drop.
            double thresholdAmplRef = maximumFloatingAmplitudeReference * 0.63;

            for (; i < indexOfAmplitudeReference + discreteDistance; i++)
            {
                c = i - indexOfAmplitudeReference;
                c *= (float)dataPtr.DeltaT;

                float dAtt = (float)(-c * typicalAttenuationDbOtdrPerSec);

                // Level expected after c seconds of typical attenuation from the reference, e.g.
                // reference 1000, 1e5 dB/s and c = 1e-5 s give -1 dB and 1000·10^-0.2 ≈ 631.
                d = (float)(maximumFloatingAmplitudeReference * Math.Pow(10.0, dAtt / 5f));

                if (i < totLength)
                {
                    if (normalizedFilteredHighGainData[i] < thresholdAmplRef)
                    {
                        maximumFloatingAmplitudeReference = normalizedFilteredHighGainData[i];
                        thresholdAmplRef = maximumFloatingAmplitudeReference * 0.63;
                        indexOfAmplitudeReference = i;
                        tempFloatAmplRef = maximumFloatingAmplitudeReference;

                        // A reference under the noise floor is clamped to it and the search ends
                        // at once.
                        if (maximumFloatingAmplitudeReference < noiseFloorLin)
                        {
                            maximumFloatingAmplitudeReference = noiseFloorLin;
                            return;
                        }
                    }

                    if (normalizedFilteredHighGainData[i] < d)
                    {
                        maximumFloatingAmplitudeReference = normalizedFilteredHighGainData[i];
                        indexOfAmplitudeReference = i;
                        tempFloatAmplRef = maximumFloatingAmplitudeReference;

                        if (maximumFloatingAmplitudeReference < noiseFloorLin)
                        {
                            maximumFloatingAmplitudeReference = noiseFloorLin;
                            return;
                        }
                    }
                    else if (normalizedFilteredHighGainData[i] < tempFloatAmplRef)
                    {
                        tempFloatAmplRef = normalizedFilteredHighGainData[i];
                    }
                }
                else
                {
                    // Stops before the last added sample; with no added data this ends the walk
                    // just before the main trace end.
                    if (i >= (totLength + totAddedLength - 1))
                    {
                        break;
                    }
                    // Same two tests as above, applied to the filtered added data at i -
                    // totLength.
                    if (floatingAddedData[i - totLength] < thresholdAmplRef)
                    {
                        maximumFloatingAmplitudeReference = floatingAddedData[i - totLength];
                        thresholdAmplRef = maximumFloatingAmplitudeReference * 0.63;
                        indexOfAmplitudeReference = i;
                        tempFloatAmplRef = maximumFloatingAmplitudeReference;

                        if (maximumFloatingAmplitudeReference < noiseFloorLin)
                        {
                            maximumFloatingAmplitudeReference = noiseFloorLin;
                            return;
                        }
                    }

                    if (floatingAddedData[i - totLength] < d)
                    {
                        maximumFloatingAmplitudeReference = floatingAddedData[i - totLength];
                        indexOfAmplitudeReference = i;
                        tempFloatAmplRef = maximumFloatingAmplitudeReference;

                        if (maximumFloatingAmplitudeReference < noiseFloorLin)
                        {
                            maximumFloatingAmplitudeReference = noiseFloorLin;
                            return;
                        }
                    }
                    else if (floatingAddedData[i - totLength] < tempFloatAmplRef)
                    {
                        tempFloatAmplRef = floatingAddedData[i - totLength];
                    }
                }
            }
        }


        /// <summary>
        /// Scans from the far end toward the reference in windows of j samples and skips windows
        /// with a large rise. The log of each accepted sample goes into one running least-squares
        /// sum. When two successive extrapolations to the reference index agree within 1, the
        /// estimate is good and the stop point moves. The final fit, possibly refitted without the
        /// farthest samples, becomes slope, ordinate and limit; otherwise all outputs are zeroed.
        /// Returns whether the estimate converged.
        /// </summary>
        public bool EstimateLinearityCorrection(double dOffsetCorrectiondB)
        {
            bool bGoodValue = false;

            // Starting estimate that each new extrapolation is compared with to detect
            // convergence.
            double dEstimate = 99;
            double dSearch = 0;

            float dOffset = 0;
            if (dOffsetCorrectiondB != 0)
            {
                // The dB offset becomes a linear value added to every sample, e.g. 10 gives 10^2 =
                // 100; an offset of zero adds nothing rather than 1.
                dOffset = (float)Math.Pow(10, dOffsetCorrectiondB / 5);
            }

            double y = 0;
            float dnoise = (float)dataPtr.LowBandwidthFilteredRmsNoise;
            dnoise = (float)Math.Pow(10, dnoise / 5);
            double dValue = 0;
            float w, h;

            // Window length: samples in 50 µs, e.g. 5000 at DeltaT 10 ns.
            int j = (int)Math.Floor(50e-6 / dataPtr.DeltaT);
            float c;

            int m = 0, totLength, totAddedLength;

            c = 0;

            totLength = (dataPtr.SummedSamples != null) ? dataPtr.SummedSamples.Length : 0;
            totAddedLength = (dataPtr.SummedAdditionalSamples != null) ? dataPtr.SummedAdditionalSamples.Length : 0;

            float fVi = 0;

            int startExcludeWindow = 0;

            double dMaxLog = 0;

            if (maximumFloatingAmplitudeReference > 1)
            {
                // Reference amplitude on the log scale, used to move the stop point once the
                // estimate converges; e.g. 2000 gives about 16.5.
                dMaxLog = 5 * Math.Log10(maximumFloatingAmplitudeReference);
            }

            StitchAlgorithms stitcher = new StitchAlgorithms();
            // s collects one window in linear units; s1 accumulates log values over all accepted
            // windows; s2, s3 and s4 freeze copies of s1 the first time it passes 4j, 8j and 12j
            // points.
            StitchAlgorithms.LSASnapshot s = new StitchAlgorithms.LSASnapshot();
            StitchAlgorithms.LSASnapshot s1 = new StitchAlgorithms.LSASnapshot();
            StitchAlgorithms.LSASnapshot s2 = new StitchAlgorithms.LSASnapshot();
            StitchAlgorithms.LSASnapshot s3 = new StitchAlgorithms.LSASnapshot();
            StitchAlgorithms.LSASnapshot s4 = new StitchAlgorithms.LSASnapshot();
            StitchAlgorithms.LSASnapshot s5 = new StitchAlgorithms.LSASnapshot();

            double slope;
            double interc;

            // fVi is the fitted level of the last accepted window, seeded with the reference so
            // the first rise test has a baseline.
            fVi = maximumFloatingAmplitudeReference;

            // The first window ends 2j samples before the data end; e.g. 100000 samples and j =
            // 5000 give 90000, then 85000, and so on while above the stop point.
            startExcludeWindow = totAddedLength + totLength - (2 * j);
            // Stop point: the samples past the reference over which typical attenuation reaches 5
            // dB.
            int exludeStartPoint = (int)(5.0 / typicalAttenuationDbOtdrPerSec / dataPtr.DeltaT);
            exludeStartPoint += indexOfAmplitudeReference;
            while (startExcludeWindow > exludeStartPoint)
            {
                s.n = 0;
                s.sumX = 0;
                s.sumXX = 0;
                s.sumfX = 0;
                s.sumXfX = 0;
                w = 0;
                h = 1.0e10f;

                // Ends the scan once the window's lower edge would fall before the reference
                // index.
                c = startExcludeWindow - j - indexOfAmplitudeReference;
                c *= (float)dataPtr.DeltaT;

                if (c < 0)
                {
                    break;
                }

                // The window covers j samples from startExcludeWindow downward, tracking the
                // maximum w and minimum h; indices past totLength read the filtered added data.
                for (m = startExcludeWindow; (m > 0) && (m > (startExcludeWindow - j)); m--)
                {
                    if (m < totLength)
                    {
                        dValue = normalizedFilteredHighGainData[m] + dOffset;
                    }
                    else if (m < (totLength + totAddedLength - 1))
                    {
                        dValue = floatingAddedData[m - totLength] + dOffset;
                    }
                    y = m;
                    s.n++;
                    s.sumX += m;
                    s.sumXX += y * y;
                    s.sumfX += dValue;
                    s.sumXfX += y * dValue;

                    if (dValue > w)
                    {
                        w = (float)dValue;
                    }

                    if (dValue < h)
                    {
                        h = (float)dValue;
                    }
                }

                // A window is used only if its maximum is no more than 10 noise units above both
                // the previous fitted level and its own minimum, which rejects windows holding a
                // sharp rise.
                if (!((w > (fVi + (10.0f * dnoise))) &&
                    (w > (h + (10.0f * dnoise)))))
                {
                    // At least half a window must contribute before a linear fit; fVi is that fit
                    // at the window centre.
                    if (s.n >= j / 2)
                    {
                        StitchAlgorithms.GaussJordanElimination(s, out slope, out interc);
                        fVi = (float)(interc + ((startExcludeWindow - (j / 2)) * slope));

                        if (fVi > 1)
                        {
                            for (m = startExcludeWindow; (m > 0) && (m > (startExcludeWindow - j)); m--)
                            {
                                y = m;

                                if (m < exludeStartPoint)
                                {
                                    break;
                                }

                                // When the window minimum is at or below the noise floor, every
                                // sample is replaced by the fitted centre value, keeping noise out
                                // of the log sums.
                                if (h > dnoise)
                                {
                                    if (m < totLength)
                                    {
                                        dValue = normalizedFilteredHighGainData[m] + dOffset;
                                    }
                                    else if (m < (totLength + totAddedLength - 1))
                                    {
                                        dValue = floatingAddedData[m - totLength] + dOffset;
                                    }
                                }
                                else
                                {
                                    dValue = fVi;
                                }

                                // Only values above 1 are logged, so every log term is positive.
                                if (dValue > 1)
                                {
                                    double dLog = 5 * Math.Log10(dValue);
                                    s1.n++;
                                    s1.sumX += y;
                                    s1.sumXX += y * y;
                                    s1.sumfX += dLog;
                                    s1.sumXfX += y * dLog;
                                }
                            }

                            if (h <= dnoise)
                            {
                                s5.n += s.n;
                                s5.sumX += s.sumX;
                                s5.sumXX += s.sumXX;
                                s5.sumfX += s.sumfX;
                                s5.sumXfX += s.sumXfX;
                            }

                            // s1 must hold more than one window of points before it is fitted, and
                            // more than eight before it is extrapolated.
                            if (s1.n > j)
                            {
                                StitchAlgorithms.GaussJordanElimination(s1, out slope, out interc);
                            }

                            if (s1.n > (j * 8))
                            {
                                // Accepts a fit that falls by less than 7000 per second with a
                                // positive intercept, or one with a positive extrapolation and
                                // slope under 0.0001; && binds before ||.
                                double slopeperiod = slope / dataPtr.DeltaT;
                                double maxslopeperiod = -7000;

                                // dSearch is the s1 fit extrapolated back to the reference index.
                                dSearch = interc + (indexOfAmplitudeReference * slope);

                                if ((slope < 0) && (slopeperiod > maxslopeperiod) && (interc > 0) ||
                                    (dSearch > 0) && (slope < 0.0001))
                                {
                                    if (dEstimate != dSearch)
                                    {
                                        // Two successive estimates within 1 count as converged;
                                        // e.g. 19.5 then 19 qualifies.
                                        if ((dEstimate > (dSearch - 1)) && (dEstimate < (dSearch + 1)))
                                        {
                                            if (!bGoodValue)
                                            {
                                                double dDistance = 0;
                                                // On first convergence, the stop point moves to
                                                // where typical attenuation covers dMaxLog -
                                                // dEstimate + 5 dB; e.g. 16.5 - 19.5 + 5 = 2 dB at
                                                // 1e5 dB/s and 10 ns is 2000 samples past the
                                                // reference.
                                                dDistance = dMaxLog - dEstimate + 5;
                                                dDistance /= typicalAttenuationDbOtdrPerSec;
                                                dDistance /= dataPtr.DeltaT;

                                                exludeStartPoint = (int)dDistance + indexOfAmplitudeReference;
                                            }
                                            bGoodValue = true;
                                        }

                                        dEstimate = dSearch;
                                    }

                                }
                            }

                            y /= 5;
                            y = Math.Pow(10, y);

                            // Because of the else-if chain, at most one snapshot is taken per
                            // window.
                            if ((s1.n > j * 4) && s2.n == 0)
                            {
                                s2.n = s1.n;
                                s2.sumX = s1.sumX;
                                s2.sumXX = s1.sumXX;
                                s2.sumfX = s1.sumfX;
                                s2.sumXfX = s1.sumXfX;
                            }
                            else if ((s1.n > j * 8) && s3.n == 0)
                            {
                                s3.n = s1.n;
                                s3.sumX = s1.sumX;
                                s3.sumXX = s1.sumXX;
                                s3.sumfX = s1.sumfX;
                                s3.sumXfX = s1.sumXfX;
                            }
                            else if ((s1.n > j * 12) && s4.n == 0)
                            {
                                s4.n = s1.n;
                                s4.sumX = s1.sumX;
                                s4.sumXX = s1.sumXX;
                                s4.sumfX = s1.sumfX;
                                s4.sumXfX = s1.sumXfX;
                            }
                        }
                    }

                }
                // The next window moves j samples toward the reference.
                startExcludeWindow -= j;

            }


            // Needs at least 4j log points and a converged estimate. m is the index where the last
            // scan loop stopped, and the fit is evaluated there.
            if ((s1.n >= j*4) && (bGoodValue == true))
            {
                StitchAlgorithms.GaussJordanElimination(s1, out slope, out interc);
                correctionLimit = interc + (slope * m);

                // A negative limit zeroes the line; a rising fit is replaced by a flat line at the
                // limit.
                if (correctionLimit < 0)
                {
                    interc = 0;
                    slope = 0;
                    correctionLimit = 0;
                }

                if (slope > 0)
                {
                    interc = correctionLimit;
                    slope = 0;
                }

                slopeDbPerPoint = slope;
                ordinate = interc;
                offsetCorrection = dOffsetCorrectiondB;

                double dRequestCorrection = 0;

                // Larger sums are refitted without their earliest, farthest-out part: above 24j
                // points the part frozen in s4 is removed, above 20j that in s3, above 16j that in
                // s2.
                if (s1.n > j * 24)
                {
                    s1.n -= s4.n;
                    s1.sumX -= s4.sumX;
                    s1.sumXX -= s4.sumXX;
                    s1.sumfX -= s4.sumfX;
                    s1.sumXfX -= s4.sumXfX;
                    StitchAlgorithms.GaussJordanElimination(s1, out slope, out interc);

                    dRequestCorrection = interc + (slope * m);

                    // The refit is accepted only if its value at m is less than 2 above the
                    // current limit, with the same clamps; offsetCorrection keeps the value set
                    // above.
                    if (dRequestCorrection < (correctionLimit + 2))
                    {
                        correctionLimit = dRequestCorrection;

                        if (correctionLimit < 0)
                        {
                            interc = 0;
                            slope = 0;
                            correctionLimit = 0;
                        }

                        if (slope > 0)
                        {
                            interc = correctionLimit;
                            slope = 0;
                        }
                        slopeDbPerPoint = slope;
                        ordinate = interc;
                    }
                    
                }
                else
                {
                    if (s1.n > j * 20)
                    {
                        s1.n -= s3.n;
                        s1.sumX -= s3.sumX;
                        s1.sumXX -= s3.sumXX;
                        s1.sumfX -= s3.sumfX;
                        s1.sumXfX -= s3.sumXfX;
                        StitchAlgorithms.GaussJordanElimination(s1, out slope, out interc);
                        dRequestCorrection = interc + (slope * m);

                        if (dRequestCorrection < (correctionLimit + 2))
                        {
                            correctionLimit = dRequestCorrection;

                            if (correctionLimit < 0)
                            {
                                interc = 0;
                                slope = 0;
                                correctionLimit = 0;
                            }

                            if (slope > 0)
                            {
                                interc = correctionLimit;
                                slope = 0;
                            }
                            slopeDbPerPoint = slope;
                            ordinate = interc;
                        }
                    }
                    else
                    {
                        if (s1.n > j * 16)
                        {
                            s1.n -= s2.n;
                            s1.sumX -= s2.sumX;
                            s1.sumXX -= s2.sumXX;
                            s1.sumfX -= s2.sumfX;
                            s1.sumXfX -= s2.sumXfX;
                            StitchAlgorithms.GaussJordanElimination(s1, out slope, out interc);

                            dRequestCorrection = interc + (slope * m);

                            if (dRequestCorrection < (correctionLimit + 2))
                            {
                                correctionLimit = dRequestCorrection;

                                if (correctionLimit < 0)
                                {
                                    interc = 0;
                                    slope = 0;
                                    correctionLimit = 0;
                                }

                                if (slope > 0)
                                {
                                    interc = correctionLimit;
                                    slope = 0;
                                }
                                slopeDbPerPoint = slope;
                                ordinate = interc;
                            }

                        }
                    }
                }

            }
            else
            {
                // Without a good estimate, every output resets to zero.
                correctionLimit = 0;
                slopeDbPerPoint = 0;
                ordinate = 0;
                offsetCorrection = 0;
            }

            return bGoodValue;
        }
    }

}
