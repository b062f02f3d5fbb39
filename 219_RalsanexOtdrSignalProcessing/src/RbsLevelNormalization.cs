using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Holds per-sample validity state across calls; ValidateFiberSection only allocates its arrays
    /// when validSlopeSamples is null, so it must be reset before each gain computation.
    /// </summary>
    public class RbsLevelNormalization
    {
        //====================
        //Fields
        //====================
        private bool[] validSlopeSamples;
        private double[] diffValues;
        private double[] thresholds;

        //Arbitrary value used to compute thresholds.
        private double fiberAttTolerance = 0.08;

        //Arbitrary value used to compute the minimum level of speckle (used 
        //to save performance because too many results are discarded when using 
        //only the pulse's speckle level).
        private double minSpeckle = 0.005;
        private double typAttdBPerMeters;
        private FiberCode fiberCode = FiberCode.SMF;
        private double safeSpeckle;

        //====================
        //Constructor
        //====================
        public RbsLevelNormalization()
        {
        }

        /// <summary>
        /// Exposes the mask left by the last computation; null after a window check fails.
        /// </summary>
        public bool[] ValidSlopeSamples
        {
            get { return validSlopeSamples; }
        }

        //ComputeNormalizationGainWithSlopeValidation avec migration V3 6880
        /// <summary>
        /// Normalization of low-level acquisition with high-level acquisition. 
        /// Slope validation method is used to improve normalization. fiber attenuation
        /// is used to validate acquisition sections prior to use these sections to 
        /// compute normalization.
        /// </summary>
        /// <param name="traceToNormalize">the trace to normalize containing a low-level acquisition,
        /// it shall have only one acquisition containing no local errors</param>
        /// <param name="refTrace">the reference trace containing the high-level acquisition</param>
        /// <returns></returns>
        public double ComputeNormalizationGainWithSlopeValidation(SinglePulseTrace traceToNormalize, SinglePulseTrace refTrace)
        {
            double valN = 0;

            // Fiber code and typical attenuation come from the reference trace only and drive the
            // attenuation curves used during section validation.
            fiberCode = refTrace.FirstPhysicalFiberCharacteristics.FiberCode;

            typAttdBPerMeters = refTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation;

            AcquisitionData acqDataN = traceToNormalize.AcquisitionDatas[0];
            AcquisitionData acqDataR = refTrace.AcquisitionDatas[0];

            // Despite its name this is the receiver time constant 1/(2*pi*B) of the narrower
            // bandwidth; for B = 10 MHz it is about 15.9 ns.
            double log10 = 1.0 / (2 * Math.PI * Math.Min(acqDataN.Bandwidth, acqDataR.Bandwidth));
            double wMax = Math.Max(acqDataR.NominalPulseWidth, acqDataN.NominalPulseWidth);
            // Minimum usable span: the larger of eight time constants or a third of the widest
            // pulse, e.g. 127 ns versus 333 ns for a 1 us pulse.
            double dx = Math.Max(8 * log10, wMax / 3);

            double x1;
            double x2;
            double y1;
            double y2;

            //Stitch for RBS computation
            DetermineStitchGainWindow(false, 5, acqDataR, acqDataN, out x1, out x2, out y1, out y2);

            //Check for windows validity otherwise leave the method
            if (x2 - x1 < dx || y1 - y2 < 1)
            {
                validSlopeSamples = null;
                // NaN signals that no gain could be computed; the stitch fields of acqDataN are
                // left untouched on this path.
                return double.NaN;
            }

            // Sample count uses the coarser sampling step, since both acquisitions are resampled
            // to that step below.
            int size = (int)((x2 - x1) / Math.Max(acqDataR.DeltaT, acqDataN.DeltaT));

            // The acquisition with the higher noise link loss becomes the reference; this choice
            // decides whether the gain divides or multiplies at the end.
            bool isRBSHigherThanNoise = acqDataR.RmsNoiseLinkLoss > acqDataN.RmsNoiseLinkLoss;

            AcquisitionData refAcqData = null;
            AcquisitionData normAcqData = null;
            AcquisitionDataCollection refErrors = null;
            AcquisitionDataCollection normErrors = null;

            if (isRBSHigherThanNoise)
            {
                refAcqData = acqDataR;
                refErrors = refTrace.TraceLocalErrors;
                normAcqData = acqDataN;
                normErrors = traceToNormalize.TraceLocalErrors;
            }
            else
            {
                refAcqData = acqDataN;
                refErrors = traceToNormalize.TraceLocalErrors;
                normAcqData = acqDataR;
                normErrors = refTrace.TraceLocalErrors;
            }
            //Later on we'll access the samples from these two acqData with both
            //their sample indexes, therefore we need to make sure both acqData have
            //the same deltaT
            if (refAcqData.DeltaT < normAcqData.DeltaT)
            {
                // Error acquisitions are resampled together with their trace so their indexes line
                // up with the mask.
                refAcqData = AcquisitionDataTools.DownSampleAcqData(refAcqData, normAcqData);

                AcquisitionDataCollection foundErrors = refErrors;
                refErrors = new AcquisitionDataCollection();
                foreach (AcquisitionData errorAcqData in foundErrors)
                {
                    if (errorAcqData.SummedSamples != null)
                    {
                        refErrors.Add(AcquisitionDataTools.DownSampleAcqData(errorAcqData, normAcqData));
                    }
                    else
                    {
                        // Error entries without samples are kept as-is; their range alone is used
                        // by the exclusion step.
                        refErrors.Add(errorAcqData);
                    }
                }
            }
            else if (refAcqData.DeltaT > normAcqData.DeltaT)
            {
                normAcqData = AcquisitionDataTools.DownSampleAcqData(normAcqData, refAcqData);

                AcquisitionDataCollection foundErrors = normErrors;
                normErrors = new AcquisitionDataCollection();
                foreach (AcquisitionData errorAcqData in foundErrors)
                {
                    if (errorAcqData.SummedSamples != null)
                    {
                        normErrors.Add(AcquisitionDataTools.DownSampleAcqData(errorAcqData, refAcqData));
                    }
                    else
                    {
                        normErrors.Add(errorAcqData);
                    }
                }
            }

            //Factor normAcq TotalAvg * mode / refAcq TotalAverg * mode
            double factAveragingMode = 1.0 / normAcqData.WattPerLsb * normAcqData.TotalAveraging /
                                       (1.0 / refAcqData.WattPerLsb * refAcqData.TotalAveraging);

            // Sample indexes of x1 are clamped at 0 because x1 can fall before the first sample.
            int firstSampleToConsider = Math.Max(0, refAcqData.ConvertTraceTimeToSampleIndex(x1));
            int firstSampleToConsiderN = Math.Max(0, normAcqData.ConvertTraceTimeToSampleIndex(x1));
            int lastSampleToConsider = refAcqData.ConvertTraceTimeToSampleIndex(x2);

            double expectedInjectionHighBand = refAcqData.ExpectedInjectionLinear * refAcqData.TotalAveraging * Math.Pow(10, -y2 / 5);
            double expectedInjectionLowBand = refAcqData.ExpectedInjectionLinear * refAcqData.TotalAveraging * Math.Pow(10, -y1 / 5);

            // Must be null here so ValidateFiberSection allocates fresh arrays sized to refAcqData
            // and marks valid samples; a later call only clears them.
            validSlopeSamples = null;//Validity section isn't known yet.


            //Determine, for each sample of the refAcqData (which is the biggest acqData), if 
            //the fiber is present and healthy.
            ValidateFiberSection(refAcqData, x1, x2, y1, y2, firstSampleToConsider);

            // Effective pulse width adds three receiver time constants to the nominal width.
            double refPulseWidth = refAcqData.NominalPulseWidth + 3 / (2 * Math.PI * refAcqData.Bandwidth);
            double normPulseWidth = normAcqData.NominalPulseWidth + 3 / (2 * Math.PI * normAcqData.Bandwidth);

            //Determine, for each sample of the normAcqData (which is smaller than the refAcqData), if 
            //the fiber is present and healthy.
            if (normPulseWidth > refPulseWidth)
            {
                // The second pass can only invalidate samples, because isClassInitialized is true
                // once the arrays exist.
                ValidateFiberSection(normAcqData, x1, x2, y1, y2, firstSampleToConsider);
            }

            //Next, try to discard acquisition areas where there's a local error (cuts, reflections, etc).
            //Also discard areas on which saturation occurs (entrance default, link loss greater than DR, etc).
            LocalErrorExclusionZones(refAcqData, refErrors, x1, x2);
            // Both exclusion passes write into the same mask, so a fault in either acquisition
            // removes the sample.
            LocalErrorExclusionZones(normAcqData, normErrors, x1, x2);

            //validate samples distance before slopes computation
            //slope samples shall be excluded when TB is near events like cut, reflection or loss
            //fresnel events ...
            int distFromEvent = (int)Math.Round((2 * log10 + wMax / 2) / refAcqData.DeltaT);
            // Exclusion distance around events is never shorter than 50 ns of samples.
            distFromEvent = Math.Max(distFromEvent, (int)(50e-9 / refAcqData.DeltaT));//use at least 50ns for pulse width (Fresnel + 00 events)

            //This variable is used to decrease numeric variations of noise ratio:
            //  - deltaT too small should not increase falsely noise ratio
            int nSlopeSpacing = (int)Math.Round(Math.Max(0.000000008, log10 / 3) / refAcqData.DeltaT);
            // Slope spacing is at least 2 samples so a very small deltaT cannot inflate the noise
            // ratio.
            nSlopeSpacing = Math.Max(nSlopeSpacing, 2);//use at least 2 samples

            int calculationRange = (int)(dx * 3 / refAcqData.DeltaT + 0.5);

            //validate RBS by comparison with typAttd
            double pfac = 0;

            //validate RBS calcul (ex: pas de calage pour RBS plage saturée)
            int rangeStart_i = int.MaxValue;
            // Start at opposite extremes so the first accepted sample sets both bounds.
            int rangeEnd_i = int.MinValue; 

            List<double> listddy = new List<double>(size);
            for (int index = 0; index < size; index++)
            {
                int TBrefactAcqData = index + firstSampleToConsider;

                if (validSlopeSamples[TBrefactAcqData])
                {
                    // dy is the ratio of the two acquisitions at a sample after scaling by the
                    // averaging and watt-per-LSB factor; 1 would mean already matched.
                    double dy = normAcqData.SummedSamples[index + firstSampleToConsiderN] * factAveragingMode / refAcqData.SummedSamples[TBrefactAcqData];
                    // SNR is floored at 10, so the accepted ratio band is at most 0.15 to 4.95 and
                    // narrows towards 0.3 to 3.3 as SNR grows.
                    double SNRefactAcqData = Math.Max(10, refAcqData.SummedSamples[TBrefactAcqData] / (normAcqData.UnfilteredRawDataRmsNoise * factAveragingMode));
                    double ddylo = 0.3 * (1 - 5 / SNRefactAcqData);
                    double ddyhi = 3.3 * (1 + 5 / SNRefactAcqData);
                    if ((dy < ddyhi) && (dy > ddylo))   // potential calage RBS point -> facactAcqData possible, noise and fiber present. 
                    {
                        // Weight is 5*log10(SNR)-5 capped at 1; at the SNR floor of 10 it is 0 and
                        // from SNR 15.85 on it is 1.
                        double p = Math.Min(1, 5 * Math.Log10(SNRefactAcqData) - 5);
                        pfac += dy * p;
                        valN += p;
                        listddy.Add(dy);
                        rangeStart_i = Math.Min(rangeStart_i, TBrefactAcqData);
                        rangeEnd_i = Math.Max(rangeEnd_i, TBrefactAcqData);
                    }
                    else
                    {
                        // Rejected ratios are removed from the mask so the consecutive-run test
                        // below only counts accepted samples.
                        validSlopeSamples[TBrefactAcqData] = false;
                    }
                }
            }

            double[] dy_ARR = listddy.ToArray();
            acqDataN.StitchComputationStart = 0.0; 
            // Stitch range is cleared first so a failed computation leaves 0 to 0 instead of a
            // previous span.
            acqDataN.StitchComputationEnd = 0.0;

            //Compute average over the calculation range
            double retornGain = double.NaN;

            //shall be 500ns or 12m of data / log -> not exploited with short traces (< 30m)
            //to be strictly applied, need stability rms/dB.mean. macro ~30 usec ok, small distance? ...
            bool hasConsecutiveValidSamples = IsEnoughConsecutiveValidSamples(distFromEvent);

            //moyenne sur le span si longueur acquise suffisante
            if (listddy.Count * refAcqData.DeltaT > 20 * dx)
            {
                // Long spans, over 20 times dx, use the SNR-weighted mean; valN is positive here
                // only if some accepted sample had SNR above 10.
                retornGain = pfac / valN;
            }
            else if (listddy.Count * refAcqData.DeltaT > dx | hasConsecutiveValidSamples) //moyenne sur le span
            {
                if (dy_ARR.Length > 0)
                {
                    // Shorter spans use the median of the ratios, which a few outliers cannot
                    // drag.
                    retornGain = DspTools.Median(dy_ARR, 0, dy_ARR.Length - 1);
                }
            }

            if (!double.IsNaN(retornGain))
            {
                // The gain was measured as norm over ref; when the roles were swapped the inverse
                // applies to acqDataN.
                if (isRBSHigherThanNoise)
                {
                    acqDataN.NormalizationGainAppliedForStitch /= retornGain;
                }
                else
                {
                    acqDataN.NormalizationGainAppliedForStitch *= retornGain;
                }//end if ratio

                // A span is only recorded when at least two distinct samples were accepted.
                if (rangeEnd_i > rangeStart_i)
                {
                    acqDataN.StitchComputationStart = refAcqData.ConvertSampleIndexToTraceTime(rangeStart_i);
                    acqDataN.StitchComputationEnd = refAcqData.ConvertSampleIndexToTraceTime(rangeEnd_i);
                }
            }

            return retornGain;
        }

        /// <summary>
        /// Window is the overlap in time of both acquisitions; y2 is the higher saturation link
        /// loss, floored at -1 dB, and y1 the lower noise link loss minus minSnrDB.
        /// </summary>
        private void DetermineStitchGainWindow(bool useFresnelSat, double minSnrDB, AcquisitionData acqData1, AcquisitionData acqData2, out double x1, out double x2, out double y1, out double y2)
        {
            double rampeStart = Math.Min(acqData1.RangeStart, acqData2.RangeStart);
            x1 = Math.Max(Math.Max(rampeStart, acqData1.ConvertSampleIndexToTraceTime(0)), acqData2.ConvertSampleIndexToTraceTime(0));
            x2 = Math.Min(acqData1.ConvertSampleIndexToTraceTime(acqData1.SummedSamples.Length - 1), acqData2.ConvertSampleIndexToTraceTime(acqData2.SummedSamples.Length - 1));

            if (useFresnelSat)
            {
                y2 = Math.Max(acqData1.FresnelSaturationLinkLoss, acqData2.FresnelSaturationLinkLoss);
            }
            else
            {
                y2 = Math.Max(acqData1.SaturationLinkLoss, acqData2.SaturationLinkLoss);
            }

            y2 = Math.Max(-1, y2);
            y1 = Math.Min(acqData1.RmsNoiseLinkLoss, acqData2.RmsNoiseLinkLoss) - minSnrDB;
        }

        private void LocalErrorExclusionZones(AcquisitionData acqData, AcquisitionDataCollection errorList, double x1, double x2)
        {
            int firstSampleToConsider = Math.Max(0, acqData.ConvertTraceTimeToSampleIndex(x1));

            foreach (AcquisitionData errorAcqData in errorList)
            {
                // Only errors overlapping [x1, x2] are processed, and indexes are clamped to the
                // mask.
                if (errorAcqData.RangeStart < x2 && errorAcqData.RangeEnd > x1) //got an acqData within range
                {
                    double intersecStart = Math.Max(x1, errorAcqData.RangeStart);
                    int indexF = acqData.ConvertTraceTimeToSampleIndex(intersecStart);
                    int indexL = acqData.ConvertTraceTimeToSampleIndex(Math.Min(x2, errorAcqData.RangeEnd));
                    indexF = Math.Max(0, indexF);
                    indexL = Math.Min(indexL, validSlopeSamples.Length - 1);

                    switch (errorAcqData.LocalErrorType)
                    {
                        case AcquisitionDataLocalErrorType.Reflection:
                            
                            int indexYStart;

                            indexL = Math.Min(indexL, indexF + errorAcqData.SummedSamples.Length);
                            // Offset maps a mask index to the matching sample inside the
                            // reflection acquisition.
                            indexYStart = errorAcqData.ConvertTraceTimeToSampleIndex(intersecStart) - indexF;
                            
                            if (indexYStart < 0) indexYStart = 0;

                            for (int index = indexF; index < indexL; index++)
                            {
                                int indexY = index + indexYStart;
                                indexY = Math.Min(indexY, errorAcqData.SummedSamples.Length - 1);

                                // A sample is dropped when the reflection contribution exceeds
                                // 1/25 of the trace level.
                                if (errorAcqData.SummedSamples[indexY] * 25 > acqData.SummedSamples[index])
                                {
                                    validSlopeSamples[index] = false;
                                }
                            }

                            break;
                        case AcquisitionDataLocalErrorType.EntranceCut:
                        case AcquisitionDataLocalErrorType.ExitCut:
                        case AcquisitionDataLocalErrorType.BlindSpot:
                            // Cuts and blind spots invalidate their whole overlapping range
                            // regardless of level.
                            for (int index = indexF; index < indexL; index++)
                            {
                                validSlopeSamples[index] = false;
                            }
                            break;
                    }
                }
            }
        }

        //Checks if at least the specified number of validSlopeSamples are consecutive valid samples
        //returns true if it found at least nbConsecutiveSamples in a row.
        private bool IsEnoughConsecutiveValidSamples(int nbConsecutiveSamples)
        {
            bool hasEnoughConsecutiveSamples = false;
            int tempConsecutiveSamples = 0;

            // Returns false on an empty mask or when nbConsecutiveSamples is never reached; a
            // count of 0 or less needs at least one valid sample.
            for (int i = 0; i < validSlopeSamples.Length; i++)
            {
                if (validSlopeSamples[i])
                {
                    tempConsecutiveSamples++;
                    if (tempConsecutiveSamples >= nbConsecutiveSamples)
                    {
                        hasEnoughConsecutiveSamples = true;
                        break;
                    }
                }
                else
                {
                    tempConsecutiveSamples = 0;
                }
            }
            return hasEnoughConsecutiveSamples;
        }

        /// <summary>
        /// This method is used to validate the fiber link to ensure that the validity range determined will be contiguous, 
        /// even with operator defined noise goal (possibly set above the acqData rms noise and far away from the unfiltered rms noise).
        /// It does that by considering thresholds based on link attenuation and pulse width. 
        /// 
        /// This method considers normal speckle noise by detecting acquisition regions that are expected to have correlation bumps
        /// (which is a step when moving acqData segments by +/- pulse width): these regions are allowed to have more noise than regions 
        /// that don't contain any correlation bumps (imagine this: the area around a step was considered as valid region, then the valid
        /// region would stretch away from the noise goal, which resulted in many chopped-up segments of acqData because validity detection 
        /// became too restrictive away from the noise goal).
        /// 
        /// Some tricks are put in place to reduce computing time.
        /// </summary>
        /// <param name="acqData"></param>
        /// <param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="y1"></param>
        /// <param name="y2"></param>
        /// <param name="validSamplesX1Idx"></param>
        private void ValidateFiberSection(AcquisitionData acqData, double x1, double x2, double y1, double y2, int validSamplesX1Idx)
        {
            bool isClassInitialized = true;

            if (validSlopeSamples == null)
            {
                isClassInitialized = false;
                // Arrays are sized to the first acquisition validated; later calls index into them
                // through offset.
                validSlopeSamples = new bool[acqData.SummedSamples.Length];
                thresholds = new double[acqData.SummedSamples.Length];
                diffValues = new double[acqData.SummedSamples.Length];
            }

            double log10 = 1.0 / (2 * Math.PI * acqData.Bandwidth);
            double log10F = acqData.DeltaT;

            //compute some interval on which we need some resolution to be met... 
            int distFrom2 = Math.Max(3, (int)Math.Round(1 * log10 / log10F));   // at least 3 sample apart;
            int distFromE = Math.Max(6, (int)Math.Round(Math.Max(3 * log10, 1 * acqData.NominalPulseWidth) / log10F));   // at least 3 sample apart

            int firstSampleToConsider = Math.Max(0, acqData.ConvertTraceTimeToSampleIndex(x1));
            int offset = validSamplesX1Idx - firstSampleToConsider;

            int indexMin = Math.Min(acqData.SummedSamples.Length, acqData.ConvertTraceTimeToSampleIndex(x2));
            // Upper bound keeps index + distFromE inside both the sample array and the mask.
            int indexMax = Math.Min(indexMin - distFromE, validSlopeSamples.Length - distFromE);

            double expectedInjectionHighBand = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * Math.Pow(10, -y2 / 5);
            double expectedInjectionLowBand = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * Math.Pow(10, -y1 / 5);

            //ValidateFiberSection should also be applied to the lowBand acqDatas. In that case
            //the threshold for the high energy band acqDatas must already be set at least 3 noise
            //sigmas away from the average of high energy band acqDatas. 
            double diffThreshold = 4.8999999999999995 * acqData.UnfilteredRawDataRmsNoise; //This is much more restrictive than the lowband's noise sigma.

            double typAttd = typAttdBPerMeters;

            //Typical attenuation of the fiber, ALS / OTDR
            if (typAttd == 0)
            {
                PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(acqData.NominalWavelength, fiberCode);
                typAttd = pfc.TypicalFiberAttenuation;
            }

            //A little trick to avoid using too many exp calls : the same value will 
            //be calculated at least once, so do it once instead.
            double speedOfLight = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(1);
            // Expected linear decay of the trace over each neighbour distance for the typical
            // attenuation, computed once instead of per sample.
            double dist2Curve = Math.Pow(10, -typAttd * distFrom2 * log10F / speedOfLight / 5);
            double distECurve = Math.Pow(10, -typAttd * distFromE * log10F / speedOfLight / 5);
            double distF2ECurve = Math.Pow(10, -typAttd * (2 * distFrom2) * log10F / speedOfLight / 5);

            double speckle;

            if (safeSpeckle == 0)
            {
                speckle = acqData.SpeckleNoiseFor10nsPulse;
                if (speckle > 0.0501)
                {
                    speckle = 0.1;
                    minSpeckle = 0.01;        //saut sur SNR 52dB
                }
                else
                {
                    speckle = 0.04;
                    minSpeckle = 0.006;       //50dB;
                }
                // Speckle in dB is turned into a linear fraction and scaled by the inverse square
                // root of pulse width relative to 10 ns.
                speckle = Math.Pow(10, speckle / 5.0) - 1;
                speckle = speckle / (Math.Sqrt(acqData.NominalPulseWidth / 1e-8));
            }
            else
            {
                speckle = Math.Pow(10, safeSpeckle / 5.0) - 1;
            }

            // A minimum speckle floor is always added so short pulses are not over-restricted.
            speckle += Math.Pow(10, minSpeckle / 5.0) - 1;
            double specPercent = speckle * 4.199999999999999;

            double validationThreshold = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * 2; // a little above expected injection

            bool firstValidSampleReached = false;

            int validCounter = 0;

            indexMin = Math.Max(firstSampleToConsider, distFromE);
            for (int index = indexMin + distFrom2; index < indexMax; index++)
            {
                double s1 = acqData.SummedSamples[index - distFromE]; //40m
                double s2 = acqData.SummedSamples[index - distFrom2]; //20m
                double SampleP = acqData.SummedSamples[index];              // midle coordinate
                double s3 = acqData.SummedSamples[index + distFrom2]; //20m
                double s4 = acqData.SummedSamples[index + distFromE]; //40m

                if (!firstValidSampleReached)
                {
                    // Skip leading samples until both the sample and its far neighbour rise above
                    // the noise-based low band.
                    if (acqData.SummedSamples[index + distFromE] < expectedInjectionLowBand) // find first valid sample.
                    {
                        continue;
                    }
                    else
                    {
                        if (acqData.SummedSamples[index] > expectedInjectionLowBand)
                        {
                            firstValidSampleReached = true;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                if (acqData.SummedSamples[index + distFromE] < expectedInjectionLowBand)  // invalid sample found
                {
                    validCounter++;

                    // Search stops after distFromE consecutive far neighbours under the low band,
                    // treated as the fiber end.
                    if (validCounter >= distFromE)
                    {
                        return; //end the search, already found too much invalid samples.
                    }
                }
                else
                {
                    validCounter = 0;
                }

                double tdv = 3 * validationThreshold + (validationThreshold * specPercent + diffThreshold) / 1.4;//king 33dB
                double specbase = validationThreshold * specPercent + diffThreshold;

                // Only samples below saturation and the adaptive level tdv are checked against the
                // attenuation model.
                if (SampleP < expectedInjectionHighBand && SampleP < tdv)
                {   
                    double thresh = SampleP / distECurve - SampleP;

                    bool goodS1 = Math.Abs(s1 - SampleP - thresh) < specbase + thresh * fiberAttTolerance;
                    diffValues[index + offset] = Math.Abs(s1 - thresh - SampleP);
                    thresholds[index + offset] = specbase + thresh * fiberAttTolerance;

                    thresh = SampleP / dist2Curve - SampleP;
                    bool goodS2 = Math.Abs(s2 - SampleP - thresh) < specbase + thresh * fiberAttTolerance;

                    thresh = SampleP - SampleP * dist2Curve;
                    bool goodS3 = Math.Abs(SampleP - thresh - s3) < specbase + thresh * fiberAttTolerance;

                    thresh = SampleP - SampleP * distECurve;
                    bool goodS4 = Math.Abs(SampleP - thresh - s4) < specbase + thresh * fiberAttTolerance;

                    thresh = s2 - s2 * distF2ECurve;
                    bool goodS5 = Math.Abs(s2 - thresh - s3) < specbase + thresh * fiberAttTolerance;

                    // Inner neighbours must match the expected slope; one of the two outer ones
                    // may fail to tolerate a nearby step.
                    if (goodS2 && goodS3 && goodS5 && (goodS1 || goodS4))
                    {
                        // The validation level only moves down, tracking the lowest validated
                        // sample plus margin.
                        validationThreshold = Math.Min(SampleP + specbase / 1.4, validationThreshold);

                        if (!isClassInitialized)
                        {
                            validSlopeSamples[index + offset] = true;
                        }
                    }
                    else
                    {
                        validSlopeSamples[index + offset] = false;
                    }
                }
                else
                {
                    validSlopeSamples[index + offset] = false;//At the moment, the fiber is not considered as validated, because we 
                    //didn't use the validationThreshold yet. However the threshold will be used later during the fine validation
                    //computations.
                    thresholds[index + offset] = specbase + (SampleP / dist2Curve - SampleP) * fiberAttTolerance;
                }
            }
        }
    }
}
