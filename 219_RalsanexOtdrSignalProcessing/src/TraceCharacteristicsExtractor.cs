using System;
using System.Collections.Generic;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.SignalProcessing
{
    public class TraceCharacteristicsExtractor
    {
        double targetSnr = 12;

        double minSnr = 6;

        double minDiffWindowSec = 0.5e-6;

        int minimumNumberOfValidSamplesInDiffWindow = 8;    // based on main markov theorem suggestion

        int minimumNumberOfValidSamples = 100;

        double boundaryInSigma = 2;

        /// <summary>
        /// This factor converts an interquartile range to an equivalent standard deviation for
        /// normally distributed data (1/1.349).
        /// </summary>
        double interquartileRangeToSigmaFactor = 0.741311825406239;

        SinglePulseTrace trace;

        bool useQuartiles = true;

        //calculated variables
        int diffWindow;

        int fresnelInSamples;

        double typicalAttenuationByMeter;

        double minAttenuationByMeter;

        double maxAttenuationByMeter;

        double theoricSpeckleMin;

        double theoricSpeckleMax;

        double speckle = Double.NaN;

        public double Speckle
        {
            get
            {
                return speckle;
            }
        }

        double attenuation = Double.NaN;

        public double Attenuation
        {
            get
            {
                return attenuation;
            }
        }

        public bool UseQuartiles
        {
            get
            {
                return useQuartiles;
            }
            set
            {
                useQuartiles = value;
            }
        }

        public double BoundaryInSigmas
        {
            get
            {
                return boundaryInSigma;
            }
            set
            {
                boundaryInSigma = value;
            }
        }

        public TraceCharacteristicsExtractor(SinglePulseTrace trace)
        {
            this.trace = trace;
            AcquisitionData data = trace.AcquisitionDataAtInjection;

            double pw = data.NominalPulseWidth;

            // determines the time an instantaneous pulse will take to settle
            double ringingMinTime = 1.0 / (2.0 * Math.PI * data.Bandwidth * data.DeltaT);

            // converts to samples (assumes an implicit injection)
            double ringingInSamples = pw / data.DeltaT;

            // finds the full fresnel window with ringing
            fresnelInSamples = (int)Math.Ceiling(ringingMinTime + ringingInSamples);

            // time window based on typical minimum investigation (hardcoded 0.5 us)
            int defaultDiffWindow = (int)Math.Ceiling(minDiffWindowSec / data.DeltaT);

            // selects the larger between the default window size and the ringing window
            diffWindow = Math.Max(defaultDiffWindow, fresnelInSamples);

            // The region must hold at least 8 full difference windows, and never fewer than 100
            // samples.
            minimumNumberOfValidSamples = Math.Max(minimumNumberOfValidSamples, minimumNumberOfValidSamplesInDiffWindow * diffWindow);

            // to get typical detection limit from speckle noise by pulse duration
            double speckleAt10ns = data.SpeckleNoiseFor10nsPulse;

            // by spec, MM speckle noise is higher than the one in SM 
            if (trace.PhysicalFiberCharacteristics[0].IsMultiMode)
            {
                speckleAt10ns = 0.005;
            }

            // temporary fix for fw BB.5.D.D, where fw speckle is much lower than it should be
            speckleAt10ns = Math.Max(speckleAt10ns, 0.005);

            // Speckle falls with the square root of the pulse width relative to 10 ns. For
            // example, a 40 ns pulse halves it. The maximum is 20 times the minimum.
            theoricSpeckleMin = 1 * speckleAt10ns / Math.Sqrt(pw / 10e-9);

            theoricSpeckleMax = 20 * speckleAt10ns / Math.Sqrt(pw / 10e-9);

            typicalAttenuationByMeter = trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation;

            minAttenuationByMeter = trace.FirstPhysicalFiberCharacteristics.MinimumFiberAttenuation;

            maxAttenuationByMeter = trace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation;

            //default values
            attenuation = typicalAttenuationByMeter;

            // The constructor's default speckle adds the typical attenuation over the Fresnel span
            // to the theoretical minimum. This is the value kept when Extract finds no usable
            // region.
            double physicalTransmissionTimesInFresnel = fresnelInSamples * data.DeltaT;
            
            double distanceInMeters = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(physicalTransmissionTimesInFresnel);

            speckle = theoricSpeckleMin + attenuation * distanceInMeters;
        }

        public void Extract()
        {
            if (trace == null)
            {
                throw new InvalidOperationException("No trace from which to extract the characteristics");
            }

            if (trace.Samples == null)
            {
                throw new InvalidOperationException("Samples in dB are not available in target trace");
            }

            int firstValidIndex = 0;

            int lastValidIndex = 0;

            int firstRmsValidIndex = 0;
                         
            double[] tempSamples = trace.Samples;

            bool roiStart = false;

            // The scan starts at the first sample that is below saturation and at least targetSnr
            // above the RMS noise. It stops at the first sample under minSnr, and remembers the
            // last sample at or above minSnr separately as a fallback end.
            for (int index = 0; index < trace.Samples.Length - 1; index++)
            {
                // region of interest start
                if (roiStart == false)
                {
                    var expectedSnr = tempSamples[index] >= trace.RmsNoise + targetSnr;

                    // conditions to track an ROI: min snr and below saturation level
                    var trackingRoi = tempSamples[index] < trace.SaturationLevel && expectedSnr;

                    if (trackingRoi)
                    {
                        firstValidIndex = index;
                        roiStart = true;
                    }                    
                }                

                // if already in the ROI
                if (roiStart)
                {
                    var roiTracking = tempSamples[index] >= trace.RmsNoise + targetSnr;

                    var roiTrackingRms = tempSamples[index] >= (trace.RmsNoise + minSnr);

                    // track the ROI last sample where target snr is found
                    if (roiTracking)
                    {
                        lastValidIndex = index;
                    }
                    else
                    {
                        // breaks when found the last valid rms 
                        if (!roiTrackingRms)
                        {
                            break;
                        }

                        // track last valid rms so it has fallback 
                        firstRmsValidIndex = index;
                    }
                }
            }
            
            // checks whether there is valid information to extract features
            double[] arrayOfDiff;

            // The preferred region ends at the last sample with the target SNR. The lower-SNR
            // fallback requires three times as many samples.
            if (lastValidIndex - firstValidIndex - diffWindow >= minimumNumberOfValidSamples)
            {
                // current ROI does overlap the desired regions of interest
                arrayOfDiff = new double[lastValidIndex - firstValidIndex - diffWindow];
            }
            else if (firstRmsValidIndex - firstValidIndex - diffWindow >= (minimumNumberOfValidSamples * 3))
            {
                // falls back to RMS ROI, which might not guarantee the best precision of the extracted parameters
                arrayOfDiff = new double[firstRmsValidIndex - firstValidIndex - diffWindow];
            }
            else
            {
                // no valid ROI for this trace
                return;
            }

            // extracts the difference
            for (int index = 0; index < arrayOfDiff.Length; index++)
            {
                // Each difference is the drop in dB across diffWindow samples, which is the fiber
                // loss over that span plus speckle.
                arrayOfDiff[index] = (tempSamples[index + firstValidIndex] - tempSamples[index + firstValidIndex + diffWindow]);
            }

            Array.Sort(arrayOfDiff);

            // These quartile indices are truncated rather than interpolated. For example, with
            // length 10 they are 6 and 2.
            var q3 = (int)((arrayOfDiff.Length - 1) * 0.75);    // ordinal indices are from 0 to N - 1
        
            var q1 = (int)((arrayOfDiff.Length - 1) * 0.25);    // ordinal indices are from 0 to N - 1

            double s0;

            if (arrayOfDiff.Length % 2 == 0)
            {
                // the distribution is even
                s0 = (arrayOfDiff[arrayOfDiff.Length / 2 - 1] + arrayOfDiff[arrayOfDiff.Length / 2]) / 2;
            }
            else
            {
                // the distribution is odd
                s0 = arrayOfDiff[arrayOfDiff.Length / 2];
            }

            var estimatedIqr = arrayOfDiff[q3] - arrayOfDiff[q1];

            // outlier removal based on the interquartile range around the median
            var boundaryPosFutureRemoval = boundaryInSigma *             // Boundary values to remove the outliers
                                          estimatedIqr *             // Boundary interval
                                          interquartileRangeToSigmaFactor;  // computes the equivalent RMS

            List<double> valuesWithoutOutliers = new List<double>(arrayOfDiff.Length);
            
            for (int i = 0; i < arrayOfDiff.Length; i++)
            {
                // Values are kept within boundaryInSigma equivalent sigmas of the median.
                if (Math.Abs(arrayOfDiff[i] - s0) <= boundaryPosFutureRemoval)
                {
                    valuesWithoutOutliers.Add(arrayOfDiff[i]);
                }
            }

            // The filtered list stays sorted, because it is built in order from a sorted array.
            arrayOfDiff = valuesWithoutOutliers.ToArray();

            if (useQuartiles)
            {
                // quartiles estimation

                q3 = (int)((arrayOfDiff.Length - 1) * 0.75);    // ordinal indices are from 0 to N - 1

                q1 = (int)((arrayOfDiff.Length - 1) * 0.25);    // ordinal indices are from 0 to N - 1

                if (arrayOfDiff.Length % 2 == 0)
                {
                    s0 = (arrayOfDiff[arrayOfDiff.Length / 2 - 1] + arrayOfDiff[arrayOfDiff.Length / 2]) / 2;
                }
                else
                {
                    s0 = arrayOfDiff[arrayOfDiff.Length / 2];
                }

                estimatedIqr = arrayOfDiff[q3] - arrayOfDiff[q1];

                attenuation = s0;
                speckle = estimatedIqr * interquartileRangeToSigmaFactor;
            }
            else
            {
                // std estimation
                double std = 0;
                double std2 = 0;

                for (int i = 0; i < arrayOfDiff.Length; i++)
                {
                    std += arrayOfDiff[i];
                    std2 += arrayOfDiff[i] * arrayOfDiff[i];
                }

                attenuation = std / arrayOfDiff.Length;

                // This is the one-pass sample variance with an N - 1 denominator. It needs at
                // least two remaining values.
                var estimatedRms = (std2 - (Math.Pow(std, 2) / arrayOfDiff.Length)) / (arrayOfDiff.Length - 1);
                speckle = Math.Sqrt(estimatedRms);
            }

            // extracts the physical transmission of the time window                                    
            double physicalTransmissionTimesInWindow = diffWindow * trace.AcquisitionDataAtInjection.DeltaT;
            
            // calculates the distance in meters for that time of flight
            double distanceInMeters = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(physicalTransmissionTimesInWindow);
            
            // normalize the attenuation coefficient by meter
            attenuation *= 1.0 / distanceInMeters;

            SpeckleValidation();

            AttenuationValidation();
        }

        // Speckle validation between the theoretical minimum and maximum
        void SpeckleValidation()
        {                        
            if (speckle < theoricSpeckleMin)
            {
                speckle = theoricSpeckleMin;
            }

            if (speckle > theoricSpeckleMax)
            {
                speckle = theoricSpeckleMax;
            }
        }

        // The valid of the typical attenuation is guaranted by the SCPI interface,
        // we just need to check minimum and maximum
        void AttenuationValidation()
        {
           // An out-of-range attenuation is replaced by the typical value rather than clamped,
           // unlike speckle.
           if (attenuation < minAttenuationByMeter || attenuation > maxAttenuationByMeter)
            {
                attenuation = typicalAttenuationByMeter;
            }
        }
    }
}
