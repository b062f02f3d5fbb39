namespace Ralsanex.Otdr.SignalProcessing
{
    using System;

    /// <summary>
    /// Defines methods to compute stitch points between two traces
    /// acquired with high and low gains. This class assumes that
    /// high gain stays ahead of the low gain. This class also
    /// assumes that the high gain acquisition does not saturate after
    /// the pulse stops moving toward the output connector.
    /// </summary>
    internal class StitchAlgorithms
    {
        #region Constants

        /// <summary>
        /// The log ratio of the second peak height to the first peak height at the stitch point.
        /// </summary>
        private const float KSTITCH_PEAK_LOG_RATIO = 0.09648f;

        /// <summary>
        /// Alternative stitch ratio.
        /// </summary>
        private const double KALTERNATIVE_STITCH_RATIO = 1.01;

        #endregion Constants

        #region Attributes
        /// <summary>
        /// Witness maximum attenuation, hopefully a reasonnable flag for saturation by using maxDynamic for it.
        /// </summary>
        private double maxAttenuationDbOtdrPerSec;

        /// <summary>
        /// Tells if the algorithm has to allow 1% more if we favor early metric for high gain stitch.
        /// Default is false.
        /// </summary>
        private bool doFavorEarlyHighGainStitch = false;

        /// <summary>
        /// List of zones to avoid when processing stitch.
        /// </summary>
        private ExclusionZoneList exclusionZones = new ExclusionZoneList();

        #endregion Attributes

        #region Properties
        /// <summary>
        /// Gets or sets the attenuation in Db per second to determine if a trace saturates due to attenuation.
        /// </summary>
        public double MaxAttenuationDbOtdrPerSec
        {
            get { return this.maxAttenuationDbOtdrPerSec; }
            set { this.maxAttenuationDbOtdrPerSec = value; }
        }

        /// <summary>
        /// Gets or sets the attribute doFavorEarlyHighGainStitch
        /// Tells if the algorithm has to allow 1% more if we favor early metric for high gain stitch.
        /// Default is false.
        /// </summary>
        public bool DoFavorEarlyHighGainStitch
        {
            get { return this.doFavorEarlyHighGainStitch; }
            set { this.doFavorEarlyHighGainStitch = value; }
        }

        /// <summary>
        /// Gets or sets the ExclusionZones
        /// To avoid transitions during stitching process or define zones that are not allowed to be stitched.
        /// </summary>
        public ExclusionZoneList ExclusionZones
        {
            get { return this.exclusionZones; }
            set { this.exclusionZones = value; }
        }
        #endregion Properties


        /// <summary>
        /// Search for a stitch zone using the port captures passed as arguments
        /// </summary>
        /// <param name="dStartAcq1Sec">start of trace for captureA - should be the same as ptrDataA->startPosition</param>
        /// <param name="dStartAcq2Sec">start of trace for captureB - should be the same as ptrDataB->startPosition</param>
        /// <param name="dDeltaTAcq1Sec">Time between samples of captureA</param>
        /// <param name="dDeltaTAcq2Sec">Time between samples of captureB</param>
        /// <param name="dMinimumPosAllowedForStitchSec">min end time offseted for unit-ref transit (expected flatish area)</param>
        /// <param name="dMaximumPosAllowedForStitchSec">max position to be used for search</param>
        /// <param name="dMinimumStitchZoneWidthSec">Minimal stitching region width</param>
        /// <param name="fMinimumAmplitudeAllowedAcq1">minimal value allowed in acq1</param>
        /// <param name="fMaximumAmplitudeAllowedAcq1">maximal value allowed in acq1</param>
        /// <param name="fMinimumAmplitudeAllowedAcq2">minimal value allowed in acq2</param>
        /// <param name="fMaximumAmplitudeAllowedAcq2">maximal value allowed in acq2</param>
        /// <param name="pfDataAcq1">points of captureA</param>
        /// <param name="pfDataAcq2">points of captureB</param>
        /// <param name="pfHigherSNRData">captureA or captureB depending on the SNR (noise level)</param>
        /// <param name="pdProposedZoneStart">stitching region start (out)</param>
        /// <param name="pdProposedZoneEnd">stitching region end (out)</param>
        /// <param name="bFurthestPointSearched">True to find the earliest stitch point. To maximize the use of the higher gain, which is cleaner.</param>
        /// <returns>
        /// A stitch point has been found.
        /// </returns>
        public int SearchStitchZone(double dStartAcq1Sec,
                                       double dStartAcq2Sec,
                                       double dDeltaTAcq1Sec,
                                       double dDeltaTAcq2Sec,
                                       double dMinimumPosAllowedForStitchSec,
                                       double dMaximumPosAllowedForStitchSec,
                                       double dMinimumStitchZoneWidthSec,
                                       float fMinimumAmplitudeAllowedAcq1,
                                       float fMaximumAmplitudeAllowedAcq1,
                                       float fMinimumAmplitudeAllowedAcq2,
                                       float fMaximumAmplitudeAllowedAcq2,
                                       float[] pfDataAcq1,
                                       float[] pfDataAcq2,
                                       float[] pfHigherSNRData,
                                       ref double pdProposedZoneStart,
                                       ref double pdProposedZoneEnd,
                                       bool bFurthestPointSearched)
        {
            int foundStitchLocation = 0;
            float fMinVariation;
            float fMaxVariation;
            double dMinVariation2;
            // The +1 starts the search one sample after the minimum position, and the -1 at the
            // end stops one sample before the maximum. Both keep the index lookups below, which
            // walk in steps, inside the searched range.
            int newAcq1PtNumberStart = (int)((dMinimumPosAllowedForStitchSec - dStartAcq1Sec) / dDeltaTAcq1Sec + 1);
            // The second trace is indexed on its own time base because its start time and sample
            // spacing may differ from the first trace.
            int newAcq2PtNumberStart = (int)((dMinimumPosAllowedForStitchSec - dStartAcq2Sec) / dDeltaTAcq2Sec + 1);
            int newAcq1PtNumberEnd = (int)((dMaximumPosAllowedForStitchSec - dStartAcq1Sec) / dDeltaTAcq1Sec - 1);
            int sampleDeltaMin = (int)(dMinimumStitchZoneWidthSec / dDeltaTAcq1Sec);
            // Decimation step for the search window, so the ratio buffer covers the same width
            // with fewer slots when samples are very dense. For example, a DeltaT of 1.5625E-9
            // gives a factor of 2 and every second sample is used. A DeltaT of 5E-9 or more
            // truncates to 0, and the check below raises it to 1.
            int bufferOverSampleDecimateFactor = (int)(3.125E-9 / dDeltaTAcq1Sec);
            int bufferSize;
            float[] pfDataRatioOfZone;
            int iRatioDataPointsFound = 0;
            int iGoodPointsSinceLastNewRatioDataPoint = 0;
            double dTimeAcq1 = dStartAcq1Sec + (newAcq1PtNumberStart - 1) * dDeltaTAcq1Sec;
            // This stamp is one sample ahead of the first trace's stamp on purpose. The while loop
            // below then only moves the second index forward until it reaches or passes the first
            // trace's time.
            double dTimeAcq2 = dStartAcq2Sec + newAcq2PtNumberStart * dDeltaTAcq2Sec;
            int ssP1 = newAcq1PtNumberStart;
            int ssP2 = newAcq2PtNumberStart;

            // Sentinel for "no zone yet". It stays far above the 1.09648 acceptance limit, so an
            // untouched value always means no stitch was found.
            float fMinimums = 999999;
            int stitchZoneStart = 0;
            int stitchZoneEnd = 0;
            // Starting at 3 puts the value outside the 0.5..2 band. Until a first zone is
            // recorded, the acceptance test below passes on that clause alone, whatever the
            // window's maximum ratio is.
            float fExtremumsInZoneAcq2 = 3;

            if (bufferOverSampleDecimateFactor < 1)
            {
                bufferOverSampleDecimateFactor = 1;
            }

            //in conformance with the filters used in the processing, the buffer is known to be
            //slightly bigger than the request requirement to avoid filtering issue in the algorithms
            //in case of more filtering, datas will not be usable anymore
            //(separator at end of filtering window, vs end of width at filtering window end in algorithm.
            bufferSize = sampleDeltaMin / bufferOverSampleDecimateFactor;
            pfDataRatioOfZone = new float[bufferSize];

            for (ssP1 = newAcq1PtNumberStart; ssP1 < newAcq1PtNumberEnd; ssP1 += bufferOverSampleDecimateFactor)
            {
                // The time is taken from the current index, so it follows the decimated step.
                dTimeAcq1 = dStartAcq1Sec + ssP1 * dDeltaTAcq1Sec;    // To have the time stamp of the 'i1'th point

                // Brings the second trace forward to the first sample at or after the current time
                // of the first trace. This pairs samples taken at different rates.
                while (dTimeAcq2 < dTimeAcq1)
                {
                    dTimeAcq2 += dDeltaTAcq2Sec;
                    ssP2++;
                }

                //find a point that is within amplitude limit and find ratio. Should throw out too noisy (out of amplitude limit) points
                if ((pfDataAcq1[ssP1] < fMaximumAmplitudeAllowedAcq1) && (pfDataAcq1[ssP1] > fMinimumAmplitudeAllowedAcq1) &&
                    (pfDataAcq2[ssP2] < fMaximumAmplitudeAllowedAcq2) && (pfDataAcq2[ssP2] > fMinimumAmplitudeAllowedAcq2) &&
                    !this.exclusionZones.IsInside(dTimeAcq1) && !this.exclusionZones.IsInside(dTimeAcq2))
                {
                    //found a point that is within amplitude limit and find ratio. Should throw out too noisy (out of amplitude limit) points
                    pfDataRatioOfZone[((int)(ssP1 / bufferOverSampleDecimateFactor)) % bufferSize] = pfDataAcq1[ssP1] / pfDataAcq2[ssP2];
                    iRatioDataPointsFound++;
                    iGoodPointsSinceLastNewRatioDataPoint = 0;

                    // The count is held at bufferSize once it first goes past it. Every following
                    // good pair is then evaluated as a full sliding window, until a bad pair
                    // resets the count to zero.
                    if (iRatioDataPointsFound > bufferSize)  // Full window width found
                    {
                        // Find the minimum and maximum ratios in the zone
                        iRatioDataPointsFound = bufferSize;
                        fMinVariation = pfDataRatioOfZone[0];
                        fMaxVariation = pfDataRatioOfZone[0];
                        int i;
                        for (i = 1; i < bufferSize; i++)
                        {
                            if (fMinVariation > pfDataRatioOfZone[i])
                            {
                                fMinVariation = pfDataRatioOfZone[i];
                            }
                            if (fMaxVariation < pfDataRatioOfZone[i])
                            {
                                fMaxVariation = pfDataRatioOfZone[i];
                            }
                        }

                        // Determines the variation between MinVariation and MaxVariation in the zone
                        dMinVariation2 = fMaxVariation / fMinVariation;

                        // Validate the minimum and maximum ratios stay within acceptable norms
                        if ((fMaxVariation <= 2.0f && fMaxVariation >= 0.5) || !(fExtremumsInZoneAcq2 > 0.5 && fExtremumsInZoneAcq2 < 2))
                        {   // Check if a new minimum fluctiation in the zone has been recorded
                            // Strict "less than", so the earliest window with a given spread wins,
                            // and a later window must be strictly steadier to replace it.
                            if (dMinVariation2 < fMinimums)
                            {
                                fMinimums = (float)(dMinVariation2);
                                // The zone spans the bufferSize-sample window that ends at the
                                // current index. Its start is counted back by the undecimated
                                // minimum width, not by the decimated slot count.
                                stitchZoneStart = ssP1 - sampleDeltaMin + 1;
                                stitchZoneEnd = ssP1;
                                fExtremumsInZoneAcq2 = fMaxVariation;
                                // this alternative part is to force to not use the attenuation at the end of the used portion.
                                // because the attenuation at the end of used portion will be used later
                                if (pfHigherSNRData == pfDataAcq1)
                                {
                                    fMaximumAmplitudeAllowedAcq1 = pfDataAcq1[ssP1];
                                }
                                else
                                {
                                    fMaximumAmplitudeAllowedAcq2 = pfDataAcq2[ssP2];
                                }
                            }
                            //alternative: If search is not stopped after the first stitch point found already valid,
                            //the analysis has shown that the point excluded by the attenuation test above.
                            else if (bFurthestPointSearched && dMinVariation2 < fMinimums * 1.01 && dMinVariation2 < 1.0471f)
                            {   //the next point is within 1 % better than the best point found already
                                //and the point meet attenuation limit requirement (1.0471 to be within the spec ratio with a 0.1dB/km attenuation max)
                                fExtremumsInZoneAcq2 = fMaxVariation;
                                fMinimums = (float)(dMinVariation2);
                            }
                        }
                    }
                }
                else     // Don't use the ratio at all
                {
                    // Any rejected pair restarts the window, so a zone is only made of consecutive
                    // good pairs.
                    iRatioDataPointsFound = 0;

                    // check if it can be used when only one acquisition is out of limit.
                    // not used for the extrapolation data, noise is fixed but data decreases.
                    if (pfHigherSNRData == pfDataAcq1 && pfDataAcq2[ssP2] < fMinimumAmplitudeAllowedAcq2)
                    {
                        iGoodPointsSinceLastNewRatioDataPoint++;

                        if (iGoodPointsSinceLastNewRatioDataPoint > bufferSize)
                        {
                            break; // Would never find valid ratio between them;
                        }
                    }
                    else if (pfHigherSNRData == pfDataAcq2 && pfDataAcq1[ssP1] < fMinimumAmplitudeAllowedAcq1)
                    {
                        iGoodPointsSinceLastNewRatioDataPoint++;

                        if (iGoodPointsSinceLastNewRatioDataPoint > bufferSize)
                        {
                            break; // Would never find valid ratio between them;
                        }
                    }
                    else
                    {
                        // Any other kind of rejection breaks the run of "below noise" points.
                        iGoodPointsSinceLastNewRatioDataPoint = 0;
                    }

                    // one of the points is under the noise bound.
                    // if a stitch zone was already found, stop the search there.
                    if (((pfDataAcq1[ssP1] < fMinimumAmplitudeAllowedAcq1) || (pfDataAcq2[ssP2] < fMinimumAmplitudeAllowedAcq2)) && fMinimums < 1.09648)
                    {
                        break;
                    }
                }
            }

            // Acceptance limit on the best max/min spread. The same value is tested inside the
            // loop, so the early stop and the final result always agree.
            if (fMinimums < 1.09648)  // Found zone
            {
                // Zone bounds are converted back to absolute time using the first trace's start
                // and step, because the zone indexes belong to the first trace.
                pdProposedZoneStart = dStartAcq1Sec + stitchZoneStart * dDeltaTAcq1Sec;
                pdProposedZoneEnd = dStartAcq1Sec + stitchZoneEnd * dDeltaTAcq1Sec;
                foundStitchLocation = 1;
            }
            else
            {
                foundStitchLocation = 0;
            }

            // This test runs even when no zone was found. In that case it reads whatever start
            // value the caller passed in, and the result is 0 either way.
            if (bFurthestPointSearched && this.exclusionZones.IsAfterAnyZone(pdProposedZoneStart))
            {   // avoid stitch occurring after any of transitions or stitch zone
                // in order to avoid delay shifting.
                foundStitchLocation = 0;
            }

            return foundStitchLocation;
        }

        /// <summary>
        /// Converts a linear amplitude to a 16 bit logarithmic scale.
        /// </summary>
        /// <param name="fVal"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Otdr")]
        public static UInt16 LogOtdr(float fVal)
        {
            double dRetVal;

            if (fVal > 1)
            {
                // Log scale of 5*log10 times 1024 counts, rounded by adding 0.5. For example, 10
                // gives 5120 and 100 gives 10240. Inputs of 1 or less return 0, and anything at or
                // above about 6.3E12 is clamped to 65535.
                dRetVal = 5.0 * Math.Log10(fVal) * 1024 + 0.5;

                if (dRetVal > 65535)  // Not on a 16 bit scale
                {
                    return 65535;
                }

                return (UInt16)dRetVal;
            }

            return 0;
        }

        /// <summary>
        /// Solves the least square line described by the sums of the snapshot.
        /// </summary>
        /// <param name="currLSA"></param>
        /// <param name="slopePTR"></param>
        /// <param name="ordinatePTR"></param>
        public static void GaussJordanElimination(LSASnapshot currLSA, out double slopePTR, out double ordinatePTR)
        {
            //internal variables
            //variables used for least square error algorithms
            double[] j1 = new double[3];
            double[] j2 = new double[3];
            int i;

            //calculation of matrix to solve
            j1[0] = currLSA.n;
            j1[1] = currLSA.sumX;
            j1[2] = currLSA.sumfX;
            j2[0] = currLSA.sumX;
            j2[1] = currLSA.sumXX;
            j2[2] = currLSA.sumXfX;

            for (i = 0; i < 3; i++)
            {
                // Scales row one so its first term is 1.
                j1[i] = j1[i] / currLSA.n;
            }
            for (i = 0; i < 3; i++)
            {
                // Scales row two so its first term is also 1. The subtraction below can then
                // cancel the first column.
                j2[i] = j2[i] / currLSA.sumX;
            }
            for (i = 0; i < 3; i++)
            {
                j2[i] = j2[i] - j1[i];
            }
            // Worked check with points (0,0), (1,2), (2,4): n=3, sumX=3, sumXX=5, sumfX=6,
            // sumXfX=10. Row one becomes [1,1,2], row two becomes [1,5/3,10/3], and their
            // difference is [0,2/3,4/3]. This gives slope 2, and back-substitution leaves ordinate
            // 0.
            j2[2] = j2[2] / j2[1];
            j2[1] = 1;
            // The pivot is row one's sumX/n term. Subtracting pivot times row two clears it and
            // leaves the ordinate in the last slot.
            double pivot = j1[1];
            for (i = 0; i < 3; i++)
            {
                j1[i] = j1[i] - pivot * j2[i];
            }

            // range array - solution found
            ordinatePTR = j1[2];   // Ordonne originelle
            slopePTR = j2[2];  // The slope
        }

        /// <summary>
        /// Determines the part of the stitch region that follows the median slope.
        /// </summary>
        /// <param name="StitchRegion"></param>
        /// <param name="PointsCount"></param>
        /// <param name="NewStart"></param>
        /// <param name="NewEnd"></param>
        public static void TestSlope(UInt16[] StitchRegion, int PointsCount, out int NewStart, out int NewEnd)
        {
            LSASnapshot l1 = new StitchAlgorithms.LSASnapshot(),
                        l2 = new StitchAlgorithms.LSASnapshot(),
                        cm1 = new StitchAlgorithms.LSASnapshot(),
                        cm2 = new StitchAlgorithms.LSASnapshot(),
                        s1 = new StitchAlgorithms.LSASnapshot();
            int l1s = 0, l2s = 0;
            double ByteOfPTR = 0, SlopeOfPTR = 0, MinOfPTR = 0, MaxOfPTR = 0, OffsetFonc = 0, SlopeFonc = 0, OffsetPV = 0, OffsetPA = 0;
            double dOffsetByte = 0;
            int i = 0;
            NewStart = 0;
            NewEnd = 0;

            #region Compute LSA slopes
            // Compute LSA slope on slice 0%-25%
            for (i = 0; i < PointsCount * 25 / 100; i++)
            {
                l1.n += 1;
                l1.sumX += i;
                l1.sumXX += i * i;
                l1.sumfX += StitchRegion[i];
                l1.sumXfX += i * StitchRegion[i];
            }

            // Compute LSA slope on slice 25%-50%
            for (; i < PointsCount / 2; i++)
            {
                cm1.n += 1;
                cm1.sumX += i;
                cm1.sumXX += i * i;
                cm1.sumfX += StitchRegion[i];
                cm1.sumXfX += i * StitchRegion[i];
            }

            // Compute LSA slope on slice 50%-75%
            for (; i < PointsCount * 75 / 100; i++)
            {
                cm2.n += 1;
                cm2.sumX += i;
                cm2.sumXX += i * i;
                cm2.sumfX += StitchRegion[i];
                cm2.sumXfX += i * StitchRegion[i];
            }

            // Compute LSA slope on slice 75%-100%
            for (; i < PointsCount; i++)
            {
                s1.n += 1;
                s1.sumX += i;
                s1.sumXX += i * i;
                s1.sumfX += StitchRegion[i];
                s1.sumXfX += i * StitchRegion[i];
            }

            // Each call returns the slope first and the ordinate second. Only the ordinates, held
            // in OffsetFonc, OffsetPA, OffsetPV and SlopeFonc, are compared below. The slope
            // variables from these four fits are overwritten or unused.
            GaussJordanElimination(l1, out ByteOfPTR, out OffsetFonc);
            GaussJordanElimination(cm1, out SlopeOfPTR, out OffsetPA);
            GaussJordanElimination(cm2, out MinOfPTR, out OffsetPV);
            GaussJordanElimination(s1, out MaxOfPTR, out SlopeFonc);
            #endregion Compute LSA slopes

            #region Determine regions to remove

            // get the zone with the smallest slope change
            double c1 = OffsetFonc - OffsetPA;
            double c2 = OffsetPA - OffsetPV;
            double c3 = OffsetPV - SlopeFonc;
            if (c1 < 0) { c1 *= -1; }
            if (c2 < 0) { c2 *= -1; }
            if (c3 < 0) { c3 *= -1; }

            if (c1 <= c2 && c1 <= c3) // smallest change on c1, take the first half
            {
                l1s = 0;
                l2s = PointsCount / 2;
                // The sums of the two chosen quarters are merged into s1, so one fit covers the
                // whole selected half without scanning the data again.
                s1.n = cm1.n + l1.n;
                s1.sumX = cm1.sumX + l1.sumX;
                s1.sumXX = cm1.sumXX + l1.sumXX;
                s1.sumfX = cm1.sumfX + l1.sumfX;
                s1.sumXfX = cm1.sumXfX + l1.sumXfX;
            }
            else if (c2 <= c1 && c2 <= c3) // smallest change on c2, take the middle half
            {
                l1s = PointsCount * 25 / 100;
                l2s = PointsCount * 75 / 100;
                s1.n = cm1.n + cm2.n;
                s1.sumX = cm1.sumX + cm2.sumX;
                s1.sumXX = cm1.sumXX + cm2.sumXX;
                s1.sumfX = cm1.sumfX + cm2.sumfX;
                s1.sumXfX = cm1.sumXfX + cm2.sumXfX;
            }
            else // smallest change on c3, take the last half
            {
                l1s = PointsCount / 2;
                l2s = PointsCount;
                // In this branch s1 still holds the last quarter's sums, and the third quarter is
                // added to them. The order of these branches matters because s1 is reused as the
                // accumulator.
                s1.n = s1.n + cm2.n;
                s1.sumX = s1.sumX + cm2.sumX;
                s1.sumXX = s1.sumXX + cm2.sumXX;
                s1.sumfX = s1.sumfX + cm2.sumfX;
                s1.sumXfX = s1.sumXfX + cm2.sumXfX;
            }

            // The slope and ordinate of the line fitted on the selected half are used as the
            // reference for every deviation below.
            GaussJordanElimination(s1, out ByteOfPTR, out dOffsetByte);

            double dDeviationFromMedianSlope = 0;
            double dDeviationCurrentPointFromMedianSlope = 0;
            // The largest absolute deviation inside the selected half becomes the tolerance. Only
            // points outside the half that exceed both this value and 10 counts are treated as off
            // the line.
            for (i = l1s; i < l2s; i++)
            {
                dDeviationCurrentPointFromMedianSlope = dOffsetByte + ByteOfPTR * i - StitchRegion[i];
                if (dDeviationCurrentPointFromMedianSlope < 0)
                {
                    dDeviationCurrentPointFromMedianSlope *= -1;
                }
                if (dDeviationCurrentPointFromMedianSlope > dDeviationFromMedianSlope)
                {
                    dDeviationFromMedianSlope = dDeviationCurrentPointFromMedianSlope;
                }
            }

            int NewStart2 = 0;
            int NewEnd2 = PointsCount - 1;

            double dDeviationCurrentPointFromComputedMedianSlope = dDeviationFromMedianSlope;

            // Scans the part before the selected half. The start moves to one before the worst
            // outlier found so far, and each new outlier must be worse than the last one to move
            // it.
            for (i = 0; i < l1s; i++)
            {
                dDeviationCurrentPointFromMedianSlope = dOffsetByte + ByteOfPTR * i - StitchRegion[i];

                if (dDeviationCurrentPointFromMedianSlope < 0) { dDeviationCurrentPointFromMedianSlope *= -1; }

                if ((dDeviationCurrentPointFromMedianSlope > dDeviationCurrentPointFromComputedMedianSlope) && (dDeviationCurrentPointFromMedianSlope > 10))
                {
                    // At index 0 the start stays at 0, so the result never goes negative.
                    if (i > 0) { NewStart2 = i - 1; }

                    dDeviationCurrentPointFromComputedMedianSlope = dDeviationCurrentPointFromMedianSlope;
                }

            }

            // The tolerance is reset, so the tail scan does not depend on how bad the head
            // outliers were.
            dDeviationCurrentPointFromComputedMedianSlope = dDeviationFromMedianSlope;

            // Scans the part after the selected half. The end is set to the worst outlier beyond
            // the tolerance.
            for (i = l2s; i < PointsCount; i++)
            {
                dDeviationCurrentPointFromMedianSlope = dOffsetByte + ByteOfPTR * i - StitchRegion[i];
                if (dDeviationCurrentPointFromMedianSlope < 0)
                {
                    dDeviationCurrentPointFromMedianSlope *= -1;
                }
                if ((dDeviationCurrentPointFromMedianSlope > dDeviationCurrentPointFromComputedMedianSlope) && (dDeviationCurrentPointFromMedianSlope > 10))
                {
                    NewEnd2 = i;
                    dDeviationCurrentPointFromComputedMedianSlope = dDeviationCurrentPointFromMedianSlope;
                }
            }

            // The first deviation is left signed. A point below the line gives a negative value
            // here, and the loop does not start. Inside the loop the absolute value is used.
            dDeviationCurrentPointFromMedianSlope = dOffsetByte + ByteOfPTR * NewEnd2 - StitchRegion[NewEnd2];
            // Moves the end back while the point at it is still off the line by more than the
            // tolerance and 10 counts. The loop stops at 0.
            while ((NewEnd2 > 0) && ((dDeviationCurrentPointFromMedianSlope >= dDeviationFromMedianSlope) && (dDeviationCurrentPointFromMedianSlope > 10)))
            {
                NewEnd2 -= 1;
                dDeviationCurrentPointFromMedianSlope = dOffsetByte + ByteOfPTR * NewEnd2 - StitchRegion[NewEnd2];
                if (dDeviationCurrentPointFromMedianSlope < 0)
                {
                    dDeviationCurrentPointFromMedianSlope *= -1;
                }
            }

            dDeviationCurrentPointFromMedianSlope = dOffsetByte + ByteOfPTR * NewStart2 - StitchRegion[NewStart2];
            // Moves the start forward in the same way. This loop has no upper bound check of its
            // own and relies on the points inside the selected half being within tolerance.
            while ((dDeviationCurrentPointFromMedianSlope >= dDeviationFromMedianSlope) && (dDeviationCurrentPointFromMedianSlope > 10))
            {
                NewStart2 += 1;
                dDeviationCurrentPointFromMedianSlope = dOffsetByte + ByteOfPTR * NewStart2 - StitchRegion[NewStart2];
                if (dDeviationCurrentPointFromMedianSlope < 0)
                {
                    dDeviationCurrentPointFromMedianSlope *= -1;
                }
            }
            #endregion Determine regions to remove
            NewStart = NewStart2;
            NewEnd = NewEnd2;

        }

        /// <summary>
        /// Changes stitch point position if one minus slope of high gain is not too different from other slopes.
        /// </summary>
        /// <param name="DataPtr">datas acquisition traces</param>
        /// <param name="ProposedZoneStart">proposed zone start</param>
        /// <param name="ProposedZoneEnd">proposed zone end</param>
        /// <param name="HigherSNRData">data for stitch evaluation</param>
        public static void CorrectStitchRegionUsingSlope(AcquisitionData DataPtr, ref double ProposedZoneStart, ref double ProposedZoneEnd, float[] HigherSNRData)
        {
            // Both bounds are converted to sample indexes of the given acquisition. The zone
            // therefore holds j-i+1 points, both ends included.
            int j = DataPtr.ConvertTraceTimeToSampleIndex(DataPtr.ConvertAbsoluteTimeToTraceTime(ProposedZoneEnd));
            int i = DataPtr.ConvertTraceTimeToSampleIndex(DataPtr.ConvertAbsoluteTimeToTraceTime(ProposedZoneStart));

            int StitchZoneSize = j - i + 1;
            int NewGoodStitchZoneStart = 0;
            int NewGoodStitchZoneEnd = StitchZoneSize;
            int u;

            UInt16[] UintStitchZone = new UInt16[StitchZoneSize];
            for (u = 0; u < StitchZoneSize; u++)
            {
                // The trace is converted to the 16-bit log scale, so the deviation limit of 10 in
                // TestSlope is measured in log counts and not in linear amplitude.
                UintStitchZone[u] = LogOtdr(HigherSNRData[i + u]);
            }

            TestSlope(UintStitchZone, StitchZoneSize, out NewGoodStitchZoneStart, out NewGoodStitchZoneEnd);
            // Moves the start forward by the points trimmed at the head, and the end back by the
            // points after the new end. For example, with 100 points, a new start of 3 and a new
            // end of 95, the start moves 3 samples later and the end 4 samples earlier.
            ProposedZoneStart += NewGoodStitchZoneStart * DataPtr.DeltaT;
            ProposedZoneEnd -= (StitchZoneSize - NewGoodStitchZoneEnd - 1) * DataPtr.DeltaT;
        }

        /// <summary>
        /// Computes the ratio between two traces.
        /// </summary>
        /// <param name="dStartAcq1Sec"></param>
        /// <param name="dStartAcq2Sec"></param>
        /// <param name="dDeltaTAcq1Sec"></param>
        /// <param name="dDeltaTAcq2Sec"></param>
        /// <param name="dStitchComputationStartSec"></param>
        /// <param name="dStitchComputationEndSec"></param>
        /// <param name="pfDataAcq1"></param>
        /// <param name="pfDataAcq2"></param>
        /// <param name="pfRelativeGain"></param>
        /// <returns></returns>
        public static int ComputeRelativeGain(double dStartAcq1Sec,
                                               double dStartAcq2Sec,
                                               double dDeltaTAcq1Sec,
                                               double dDeltaTAcq2Sec,
                                               double dStitchComputationStartSec,
                                               double dStitchComputationEndSec,
                                               float[] pfDataAcq1,
                                               float[] pfDataAcq2,
                                               ref float pfRelativeGain)
        {
            // Negative indexes are clamped to 0, so a computation start before a trace's own start
            // reads from its first sample.
            int StartIndexAcq1 = (int)((dStitchComputationStartSec - dStartAcq1Sec) / dDeltaTAcq1Sec);
            int StartIndexAcq2 = (int)((dStitchComputationStartSec - dStartAcq2Sec) / dDeltaTAcq2Sec);

            if (StartIndexAcq1 < 0)
            {
                StartIndexAcq1 = 0;
            }
            if (StartIndexAcq2 < 0)
            {
                StartIndexAcq2 = 0;
            }

            double TimeAcq1 = dStartAcq1Sec + StartIndexAcq1 * dDeltaTAcq1Sec;
            double TimeAcq2 = dStartAcq2Sec + StartIndexAcq2 * dDeltaTAcq2Sec;

            // The first stamp is pulled back by 1/100 of a sample and the second by 1/200.
            // Rounding in the repeated time additions then cannot push a sample that sits exactly
            // on a boundary out of the <= and < comparisons.
            TimeAcq1 -= dDeltaTAcq1Sec / 100; // this is a bit of a kluge to make sure that we include the point
            // time relevant is somewhere between the sample time that has the impulse center.
            TimeAcq2 -= dDeltaTAcq2Sec / 200;

            int IndexAcq1 = StartIndexAcq1;
            int IndexAcq2 = StartIndexAcq2;
            double AmplitudeAcq1 = 0;
            double AmplitudeAcq2 = 0;

            // The end bound is included. Each sample of the first trace is paired with the first
            // sample of the second trace at or after its time.
            while (TimeAcq1 <= dStitchComputationEndSec)
            {
                while (TimeAcq2 < TimeAcq1)
                {
                    TimeAcq2 += dDeltaTAcq2Sec;
                    IndexAcq2++;
                }

                AmplitudeAcq1 += pfDataAcq1[IndexAcq1];
                AmplitudeAcq2 += pfDataAcq2[IndexAcq2];

                TimeAcq1 += dDeltaTAcq1Sec;
                IndexAcq1++;
            }

            // The gain is the ratio of the summed amplitudes over the zone, not the mean of point
            // ratios. If either sum is not positive, 0 is returned and the ref value is left as
            // the caller set it.
            if ((AmplitudeAcq1 > 0) && (AmplitudeAcq2 > 0))
            {
                pfRelativeGain = (float)(AmplitudeAcq1 / AmplitudeAcq2);
                return 1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Determines the stitch positions for two points. Determines if a stitch point is allowed and determines thestitch position otherwise.
        /// Stitch positions are those positions between 2 traces where it is best to have the high gain take over the display.
        /// </summary>
        /// <param name="NormalDataPtr">Port of regular acquisition gain AcquisitionData </param>
        /// <param name="pfNormalizedFilteredNormalGainData">transmission of SM normalized to 1 (dirty mode). Port A</param>
        /// <param name="RelDataPtr">Port of relative acquisition gain AcquisitionData </param>
        /// <param name="pfNormalizedFilteredRelGainData">transmission of SM normalized to 1 (dirty mode). Port B</param>
        /// <param name="bFurthestPointSearched">True to find the earliest stitch point. To maximize the use of the higher gain, which is cleaner.</param>
        /// <param name="SNRRequiredOnStitch">Signal to noise ratio in dB required for a stitch.</param>
        /// <param name="TryHard">Stitch process can exit when it finds one point. Exit after the stitch is not found in the first place.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float")]
        public StitchStatus DetermineStitchPositions(
                    AcquisitionData NormalDataPtr,
                    float[] pfNormalizedFilteredNormalGainData,
                    AcquisitionData RelDataPtr,
                    float[] pfNormalizedFilteredRelGainData,
                    bool bFurthestPointSearched,
                    float SNRRequiredOnStitch,
                    bool TryHard)
        {
            double dStitchStart = 0;
            double dStitchEnd = 0;
            //point where data have been post-treated (max number of filter) -> it serves as a reference of post-treatment processing.
            float[] HigherSNRData = pfNormalizedFilteredNormalGainData;
            if (RelDataPtr.LowBandwidthFilteredRmsNoise < NormalDataPtr.LowBandwidthFilteredRmsNoise)
            {
                // pfNormalizedFilteredRelGainData is the cleanest normalized data.
                HigherSNRData = pfNormalizedFilteredRelGainData;
            }

            // A stitch recorded earlier on this acquisition, with non-zero and distinct bounds, is
            // kept as it is and is not searched again.
            if ((RelDataPtr.StitchComputationStart != 0) && (RelDataPtr.StitchComputationStart != RelDataPtr.StitchComputationEnd))
            {
                return StitchStatus.StitchPointAlreadyFound;
            }

            // transmited events are considered being at the time to output connector.
            // time to break is not used there to determine start of computation.
            // only the rear transit of attenuator can modify the time to break (it does not)
            // but we want the transmited events to be take in account as early as possible.
            double dStitchComputationStartAcq1Sec = NormalDataPtr.PulseSamplingDelay;
            double dStitchComputationStartAcq2Sec = RelDataPtr.PulseSamplingDelay;

            // outputconnnector is passed, reflect events manageable.
            double dMinimumPosAllowedForStitchSec = NormalDataPtr.TimeToOutputConnector + NormalDataPtr.NominalPulseWidth;

            if (dMinimumPosAllowedForStitchSec < dStitchComputationStartAcq1Sec)
            {
                dMinimumPosAllowedForStitchSec = dStitchComputationStartAcq1Sec;
            }

            if (dMinimumPosAllowedForStitchSec < dStitchComputationStartAcq2Sec)
            {
                dMinimumPosAllowedForStitchSec = dStitchComputationStartAcq2Sec;
            }

            // The search stops at the earlier of the two trace ends, so both traces always have
            // data at every searched time.
            double endTimeAcq1Sec = dStitchComputationStartAcq1Sec + (NormalDataPtr.SummedSamples.Length - 1) * NormalDataPtr.DeltaT;
            double endTimeAcq2Sec = dStitchComputationStartAcq2Sec + (RelDataPtr.SummedSamples.Length - 1) * RelDataPtr.DeltaT;
            // take the minimum
            double dMaximumPosAllowedForStitchSec = endTimeAcq1Sec;

            if (endTimeAcq2Sec < dMaximumPosAllowedForStitchSec)
            {
                dMaximumPosAllowedForStitchSec = endTimeAcq2Sec;
            }

            // Width floor of 5E-7 s, raised to 100 samples of either trace and to two pulse widths
            // of the relative acquisition. For example, DeltaT 2.5E-9 gives 2.5E-7 and leaves
            // 5E-7. A 1E-6 pulse raises the width to 2E-6.
            double dMinimumStitchZoneWidthSec = 5E-7; // Bypass blind spot, minimal filter delay with 100 ns window

            // The minum acceptable dStitchComputationLength
            if (dMinimumStitchZoneWidthSec < NormalDataPtr.DeltaT * 100)
            {
                dMinimumStitchZoneWidthSec = NormalDataPtr.DeltaT * 100;
            }

            if (dMinimumStitchZoneWidthSec < RelDataPtr.DeltaT * 100)
            {
                dMinimumStitchZoneWidthSec = RelDataPtr.DeltaT * 100;
            }

            if (dMinimumStitchZoneWidthSec < RelDataPtr.NominalPulseWidth * 2)
            {
                dMinimumStitchZoneWidthSec = RelDataPtr.NominalPulseWidth * 2;
            }

            // Do not absolutely need every point as a point in this computation, since the max dynamic range of two adjacent points is quite small
            // The electrical dynamic ranges themselves are on the order of 40db, and so any two points in definitionplace greater and greater apart are
            // Likely to be greater and greater dynamic ranges baed on that fact, and therefore being looked at from the two different dynamic ranges should be
            // more and more representative of a higher and higher dynamic ranges signal because such signals are going to appear more and more elevated on
            // the high dynamic ranges measurement (because it's electrical dynamic ranges is increaser) while appearing more and more flat on the low dynamic ranges
            // measurement (because it's electrical dynamic ranges is decreaser)
            // Another words, looking at the ratio between the two to be more and more descriptive of the actual instantaneous dynamic ranges apperance

            float SNR1;
            float SNR2;
            // Noise level plus required SNR, both on the trace's log scale, becomes the lower
            // amplitude bound. The 10^(x/5) step is the inverse of the 5*log10 scale used by
            // LogOtdr. For example, 10 gives 100.
            float minAmp1 = (float)(NormalDataPtr.LowBandwidthFilteredRmsNoise + SNRRequiredOnStitch);
            float minAmp2 = (float)(RelDataPtr.LowBandwidthFilteredRmsNoise + SNRRequiredOnStitch);
            SNR1 = (float)(Math.Pow(10.0, minAmp1 / 5.0));
            SNR2 = (float)(Math.Pow(10.0, minAmp2 / 5.0));

            // The upper bound sits 0.2 below saturation on the same log scale, so samples close to
            // clipping are rejected as well as samples that are fully clipped.
            float fMaxDynamicRange1 = (float)(NormalDataPtr.SaturationLevel - 0.2);  // Careful, this trace may contain elements with lower noise level than the SNR used.
            // A -20 dbm event should not be higher than the dynamic ranges, for example
            float fMaxDynamicRange2 = (float)(RelDataPtr.SaturationLevel - 0.2);
            fMaxDynamicRange1 = (float)(Math.Pow(10.0, fMaxDynamicRange1 / 5.0));
            fMaxDynamicRange2 = (float)(Math.Pow(10.0, fMaxDynamicRange2 / 5.0));


            // Initialize the portion used states
            RelDataPtr.UsedPortionEnd = RelDataPtr.UsedPortionStart;

            bool success = false;
            // search a valid area for stitch in different points, excluding region between the two saturation limits.
            // if one of those two points is not saturating, use this one. There may be some data that is out of 'point visibility' limit, but the most important
            // is not to have any saturating point (saturation distortion is horrible to simulate or even cancel).
            if (this.SearchStitchZone(
                                    dStitchComputationStartAcq1Sec,
                                    dStitchComputationStartAcq2Sec,
                                    NormalDataPtr.DeltaT,
                                    RelDataPtr.DeltaT,
                                    dMinimumPosAllowedForStitchSec,
                                    dMaximumPosAllowedForStitchSec,
                                    dMinimumStitchZoneWidthSec,
                                    SNR1,
                                    fMaxDynamicRange1,
                                    SNR2,
                                    fMaxDynamicRange2,
                                    pfNormalizedFilteredNormalGainData,
                                    pfNormalizedFilteredRelGainData,
                                    HigherSNRData,
                                    ref dStitchStart,
                                    ref dStitchEnd,
                                    bFurthestPointSearched) != 0)
            {   //first try
                success = true;
            }
            else if (TryHard)
            {   // second could be higher gain may be more noisy,but differently noisy.
                // The second attempt relaxes the width to 2.5E-7 s, 80 samples and one pulse
                // width. It caps the width at 5E-6 s, so long pulses do not ask for a zone that
                // cannot fit.
                dMinimumStitchZoneWidthSec = 2.5E-7; // Bypass blind spot, reduced minimal filter delay

                // The minimum acceptable dStitchComputationLength
                if (dMinimumStitchZoneWidthSec < NormalDataPtr.DeltaT * 80)
                {
                    dMinimumStitchZoneWidthSec = NormalDataPtr.DeltaT * 80;
                }
                if (dMinimumStitchZoneWidthSec < RelDataPtr.DeltaT * 80)
                {
                    dMinimumStitchZoneWidthSec = RelDataPtr.DeltaT * 80;
                }
                if (dMinimumStitchZoneWidthSec < RelDataPtr.NominalPulseWidth * 1)
                {
                    dMinimumStitchZoneWidthSec = RelDataPtr.NominalPulseWidth * 1;
                }

                // cap max limit - don't exagerate
                if (dMinimumStitchZoneWidthSec > 5E-6)
                {
                    dMinimumStitchZoneWidthSec = 5E-6;
                }

                if (this.SearchStitchZone(
                                        dStitchComputationStartAcq1Sec,
                                        dStitchComputationStartAcq2Sec,
                                        NormalDataPtr.DeltaT,
                                        RelDataPtr.DeltaT,
                                        dMinimumPosAllowedForStitchSec,
                                        dMaximumPosAllowedForStitchSec,
                                        dMinimumStitchZoneWidthSec,
                                        SNR1,
                                        fMaxDynamicRange1,
                                        SNR2,
                                        fMaxDynamicRange2,
                                        pfNormalizedFilteredNormalGainData,
                                        pfNormalizedFilteredRelGainData,
                                        HigherSNRData,
                                        ref dStitchStart,
                                        ref dStitchEnd,
                                        bFurthestPointSearched) != 0)
                {
                    success = true;
                }
            }


            if (success)
            {
                // Slope trimming runs on whichever trace has the lower noise. The matching
                // acquisition is passed so that time-to-index conversion uses its own time base.
                if (HigherSNRData == pfNormalizedFilteredNormalGainData)
                {
                    CorrectStitchRegionUsingSlope(NormalDataPtr, ref dStitchStart, ref dStitchEnd, HigherSNRData);
                }
                else
                {
                    CorrectStitchRegionUsingSlope(RelDataPtr, ref dStitchStart, ref dStitchEnd, HigherSNRData);
                }

                double relAcqNormalizationGainApplied = RelDataPtr.NormalizationGainAppliedForStitch;
                float fLowerGainToNormalGainRatio = 1f;
                // The gain is measured on the trimmed zone, using the full unscaled traces.
                if (ComputeRelativeGain(
                        dStitchComputationStartAcq1Sec,
                        dStitchComputationStartAcq2Sec,
                        NormalDataPtr.DeltaT,
                        RelDataPtr.DeltaT, dStitchStart,
                        dStitchEnd,
                        pfNormalizedFilteredNormalGainData,
                        pfNormalizedFilteredRelGainData,
                        ref fLowerGainToNormalGainRatio) != 0)
                {   // we check if we have valid data when computing the gain applied

                    // Gains outside 0.5..2 are refused. Nothing is scaled or recorded, and the
                    // call reports no stitch.
                    if (fLowerGainToNormalGainRatio != 0 && fLowerGainToNormalGainRatio > 0.5 && fLowerGainToNormalGainRatio < 2)
                    {   // check that the ratio between both signal does not exaggerate the amplitude change
                        // including the previous gain already applied to the data.
                        // this cumulative gain will be used for the next acquisition for the same gain.
                        double totalGainApplied = relAcqNormalizationGainApplied * fLowerGainToNormalGainRatio;
                        RelDataPtr.NormalizationGainAppliedForStitch = totalGainApplied;

                        // The relative trace is scaled in place over the SummedSamples length. The
                        // array must hold at least that many points.
                        for (int gtcs = 0; gtcs < RelDataPtr.SummedSamples.Length; gtcs++)
                        {
                            pfNormalizedFilteredRelGainData[gtcs] *= fLowerGainToNormalGainRatio;
                        }

                        // Bounds are stored in the relative acquisition's trace time. A non-zero,
                        // distinct pair makes the next call return StitchPointAlreadyFound.
                        RelDataPtr.StitchComputationEnd = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchEnd);
                        RelDataPtr.StitchComputationStart = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchStart);
                        return StitchStatus.NewStitchPoint;
                    }

                }
            }

            return StitchStatus.NoStitchPoint;
        }


        /// <summary>
        /// Determine if the low gain acquisition has no Optical Event. (returns true then).
        /// </summary>
        /// <param name="NormalDataPtr"></param>
        /// <param name="pfNormalizedFilteredNormalGainData"></param>
        /// <param name="LowDataPtr"></param>
        /// <param name="pfNormalizedFilteredLowGainData"></param>
        /// <returns></returns>
        public bool NormalGainTrulySaturates(
                    AcquisitionData NormalDataPtr,
                    float[] pfNormalizedFilteredNormalGainData,
                    AcquisitionData LowDataPtr,
                    float[] pfNormalizedFilteredLowGainData)
        {
            // transmited events are considered being at the time to output connector.
            // time to break is not used there to determine start of computation.
            // only the rear transit of attenuator can modify the time to break (it does not)
            // but we want the transmited events to be take in account as early as possible.
            double dStitchComputationStartAcq1Sec = NormalDataPtr.PulseSamplingDelay;
            double dStitchComputationStartAcq2Sec = LowDataPtr.PulseSamplingDelay;

            // outputconnnector is passed, reflect events manageable.
            double dMinimumPosAllowedForStitchSec = NormalDataPtr.TimeToOutputConnector + NormalDataPtr.NominalPulseWidth;

            if (dMinimumPosAllowedForStitchSec < dStitchComputationStartAcq1Sec)
            {
                dMinimumPosAllowedForStitchSec = dStitchComputationStartAcq1Sec;
            }

            if (dMinimumPosAllowedForStitchSec < dStitchComputationStartAcq2Sec)
            {
                dMinimumPosAllowedForStitchSec = dStitchComputationStartAcq2Sec;
            }


            double dDeltaTAcqLowGainSec = LowDataPtr.DeltaT;
            // Test range of 2.5E-7 s plus 1.1 pulse widths of the low-gain acquisition. For
            // example, a 1E-7 pulse gives 3.6E-7 s, so the probes are 1.8E-7 s apart.
            double testRangeSec = 2.5E-7 + LowDataPtr.NominalPulseWidth * 1.1;  // Bypass blind spot, minimal filter delay with 100 ns window
            double dMinimumStopPosAllowedForSearch = testRangeSec + NormalDataPtr.TimeToOutputConnector;

            if (dMinimumStopPosAllowedForSearch < dMinimumPosAllowedForStitchSec)
            {
                dMinimumStopPosAllowedForSearch = dMinimumPosAllowedForStitchSec;
            }

            // Level 0.2 below the normal gain's saturation, on the 5*log10 scale. Low-gain samples
            // under it count as not saturating the normal gain.
            float fNoiseThreshold = (float)(NormalDataPtr.SaturationLevel - 0.2);
            float NoMoreNormalSaturationThreshold = (float)(Math.Pow(10.0, fNoiseThreshold / 5.0));

            int iNormZonePtsCountTillSaturationCalculationStart = (int)((dMinimumStopPosAllowedForSearch - dStitchComputationStartAcq2Sec) / dDeltaTAcqLowGainSec + 1);
            int iNormZonePtsCountTillSaturationCalculationEnd = (int)((dMinimumStopPosAllowedForSearch - dStitchComputationStartAcq2Sec + testRangeSec / 2) / dDeltaTAcqLowGainSec + 1);
            int iNormZonePtsCountTillSaturationCalculationMax = (int)((dMinimumStopPosAllowedForSearch - dStitchComputationStartAcq2Sec + testRangeSec) / dDeltaTAcqLowGainSec + 1);
            // also, by default use lowbandwidth pts count, upgradable if high max exists.
            int iLowZonePtsCountTill = (int)((LowDataPtr.StitchComputationEnd + NormalDataPtr.TimeToOutputConnector - dStitchComputationStartAcq2Sec) / dDeltaTAcqLowGainSec);
            // max allowed attenuation.
            double dSlopeAttenuationExagerationFactor = maxAttenuationDbOtdrPerSec * (iNormZonePtsCountTillSaturationCalculationMax - iNormZonePtsCountTillSaturationCalculationStart) * dDeltaTAcqLowGainSec + 0.5;//convert value for theory.
            dSlopeAttenuationExagerationFactor = Math.Pow(10.0, dSlopeAttenuationExagerationFactor / 5.0);

            while (iNormZonePtsCountTillSaturationCalculationMax < iLowZonePtsCountTill)
            {
                // The six branches cover the orderings of the three probes. In each one, the outer
                // pair must stay within the slope factor. The sample compared with the threshold
                // is the one named in that branch.
                if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] <= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart]
                 && pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] >= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax])
                {// point C in the middle
                    if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] < pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] * dSlopeAttenuationExagerationFactor)
                    {   // point after C and point before A are graphically consistant. but 200 pts in front (error may be due to outlier or capture/search boundaries)
                        if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] < NoMoreNormalSaturationThreshold)
                        {   // point becoming MAX is not saturating and any good data has been found. No event at all in the normal capture. it is able to be useful, mask control point visibility on normal gain.
                            return false;
                        }
                        return true;
                    }
                }
                else if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] >= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd]
                      && pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] <= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax])
                {// point A in the middle
                    if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] < pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] * dSlopeAttenuationExagerationFactor)
                    {   // point after C and point before A are graphically consistant. but 200 pts in front (error may be due to outlier or capture/search boundaries)
                        if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] < NoMoreNormalSaturationThreshold)
                        {   // point becoming MAX is not saturating and any good data has been found. No event at all in the normal capture. it is able to be useful, mask control point visibility on normal gain.
                            return false;
                        }
                        return true;
                    }
                }
                else if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] >= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd]
                      && pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] <= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart])
                {// point MAX in the middle
                    if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] < pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] * dSlopeAttenuationExagerationFactor)
                    {   // point after C and point before A are graphically consistant. but 200 pts in front (error may be due to outlier or capture/search boundaries)
                        if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] < NoMoreNormalSaturationThreshold)
                        {   // point becoming MAX is not saturating and any good data has been found. No event at all in the normal capture. it is able to be useful, mask control point visibility on normal gain.
                            return false;
                        }
                        return true;
                    }
                }
                else if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] <= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd]
                      && pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] >= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart])
                {// point MAX in the middle
                    if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] < pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] * dSlopeAttenuationExagerationFactor)
                    {   // point after C and point before A are graphically consistant. but 200 pts in front (error may be due to outlier or capture/search boundaries)
                        if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] < NoMoreNormalSaturationThreshold)
                        {   // point becoming MAX is not saturating and any good data has been found. No event at all in the normal capture. it is able to be useful, mask control point visibility on normal gain.
                            return false;
                        }
                        return true;
                    }
                }
                else if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] <= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax]
                      && pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] >= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart])
                {// point END in the middle
                    if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] < pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] * dSlopeAttenuationExagerationFactor)
                    {   // point after C and point before A are graphically consistant. but 200 pts in front (error may be due to outlier or capture/search boundaries)
                        if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] < NoMoreNormalSaturationThreshold)
                        {   // point becoming MAX is not saturating and any good data has been found. No event at all in the normal capture. it is able to be useful, mask control point visibility on normal gain.
                            return false;
                        }
                        return true;
                    }
                }
                else if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] <= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd]
                      && pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationStart] >= pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax]
                      && pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] < pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationMax] * dSlopeAttenuationExagerationFactor)
                {// point START in the middle
                   // point after C and point before A are graphically consistant. but 200 pts in front (error may be due to outlier or capture/search boundaries)
                    if (pfNormalizedFilteredLowGainData[iNormZonePtsCountTillSaturationCalculationEnd] < NoMoreNormalSaturationThreshold)
                    {   // point becoming MAX is not saturating and any good data has been found. No event at all in the normal capture. it is able to be useful, mask control point visibility on normal gain.
                        return false;
                    }
                    return true;
                }
                // All three probes move together by one low-gain sample, so their spacing stays
                // fixed.
                iNormZonePtsCountTillSaturationCalculationStart++;
                iNormZonePtsCountTillSaturationCalculationEnd++;
                iNormZonePtsCountTillSaturationCalculationMax++;
            }

            return true;
        }

        /// <summary>
        /// Determine a stitch position when one capture has no Optical Event. Valid for all but first section of trace.
        /// Section before the high gain DR does not include the re-transit.
        /// </summary>
        /// <param name="NormalDataPtr"></param>
        /// <param name="pfNormalizedFilteredNormalGainData"></param>
        /// <param name="RelDataPtr"></param>
        /// <param name="pfNormalizedFilteredRelGainData"></param>
        /// <returns></returns>
        public static StitchStatus DetermineCleanForcedStitchPosition(AcquisitionData NormalDataPtr,
                        float[] pfNormalizedFilteredNormalGainData,
                        AcquisitionData RelDataPtr,
                        float[] pfNormalizedFilteredRelGainData)
        {
            double dStitchStart = 0;
            double dStitchEnd = 0;
            // The lower-noise trace decides which search is run. The flag records whether that
            // trace is the normal gain.
            float[] BestSNRData = pfNormalizedFilteredNormalGainData;
            bool UseFirstCaptureCriteria = true;

            if (RelDataPtr.LowBandwidthFilteredRmsNoise < NormalDataPtr.LowBandwidthFilteredRmsNoise)
            {
                BestSNRData = pfNormalizedFilteredRelGainData;
                UseFirstCaptureCriteria = false;
            }

            // transmited events are considered being at the time to output connector.
            // time to break is not used there to determine start of computation.
            // only the rear transit of attenuator can modify the time to break (it does not)
            // but we want the transmited events to be take in account as early as possible.
            double dStitchStartAcq1 = NormalDataPtr.PulseSamplingDelay;
            double dStitchStartAcq2 = RelDataPtr.PulseSamplingDelay;

            // outputconnnector is passed, reflect events manageable.
            double dMinimumPosAllowedForStitchSec = NormalDataPtr.TimeToOutputConnector + NormalDataPtr.NominalPulseWidth;

            if (dMinimumPosAllowedForStitchSec < dStitchStartAcq1)
            {
                dMinimumPosAllowedForStitchSec = dStitchStartAcq1;
            }

            if (dMinimumPosAllowedForStitchSec < dStitchStartAcq2)
            {
                dMinimumPosAllowedForStitchSec = dStitchStartAcq2;
            }

            int iStitchAcq1DataCount = 0;
            int iStitchAcq2DataCount = 0;

            // Missing sample arrays count as zero length. The end time then becomes the start
            // minus one step and limits the search range.
            if(NormalDataPtr.SummedSamples!= null)
            {iStitchAcq1DataCount = NormalDataPtr.SummedSamples.Length; }

            if(RelDataPtr.SummedSamples != null)
            {iStitchAcq2DataCount = RelDataPtr.SummedSamples.Length; }

            double endTimeAcq1Sec = dStitchStartAcq1 + (iStitchAcq1DataCount - 1) * NormalDataPtr.DeltaT;
            double endTimeAcq2Sec = dStitchStartAcq2 + (iStitchAcq2DataCount - 1) * RelDataPtr.DeltaT;
            // take the minimum
            double dMaximumPosAllowedForStitchSec = endTimeAcq1Sec;

            if (endTimeAcq2Sec < dMaximumPosAllowedForStitchSec)
            {
                dMaximumPosAllowedForStitchSec = endTimeAcq2Sec;
            }

            float fRmsNoise1 = (float)NormalDataPtr.LowBandwidthFilteredRmsNoise;
            float fRmsNoise2 = (float)RelDataPtr.LowBandwidthFilteredRmsNoise;
            fRmsNoise1 = (float)(Math.Pow(10.0, fRmsNoise1 / 5.0));
            fRmsNoise2 = (float)(Math.Pow(10.0, fRmsNoise2 / 5.0));

            float fSaturationAmplitude1 = (float)NormalDataPtr.SaturationLevel;
            float fSaturationAmplitude2 = (float)RelDataPtr.SaturationLevel;
            fSaturationAmplitude1 = (float)(Math.Pow(10.0, fSaturationAmplitude1 / 5.0));
            fSaturationAmplitude2 = (float)(Math.Pow(10.0, fSaturationAmplitude2 / 5.0));

            RelDataPtr.UsedPortionEnd = RelDataPtr.UsedPortionStart;
            // When the normal gain is the lower-noise trace, it takes the relative trace's
            // used-portion start.
            if (UseFirstCaptureCriteria)
            {// obviously, the end of trace criteria of this part of the trace must be used.
                NormalDataPtr.UsedPortionStart = RelDataPtr.UsedPortionStart;
            }
            if (BestSNRData == pfNormalizedFilteredNormalGainData)
            {
                // The saturation test covers a window from one pulse width past the minimum
                // position to three pulse widths after the minimum position, capped at the shared
                // end.
                double stitchEnd = dMinimumPosAllowedForStitchSec + 3 * NormalDataPtr.NominalPulseWidth;
                if (dMaximumPosAllowedForStitchSec < stitchEnd)
                {
                    stitchEnd = dMaximumPosAllowedForStitchSec;
                }
                // When the normal gain is the cleaner trace, the clean search only runs if half or
                // more of this window is above the normal gain's saturation. The relative trace is
                // then passed in the lower-gain position.
                if (IsStitchLowToNormalMainlyAboveSaturation(
                    dStitchStartAcq1,
                    NormalDataPtr.DeltaT,
                    dMinimumPosAllowedForStitchSec + NormalDataPtr.NominalPulseWidth,
                    stitchEnd,
                    fSaturationAmplitude1,
                    pfNormalizedFilteredNormalGainData))
                {
                    if (SearchCleanStitchPoint(dStitchStartAcq2, dStitchStartAcq1, RelDataPtr.DeltaT, NormalDataPtr.DeltaT, dMinimumPosAllowedForStitchSec, dMaximumPosAllowedForStitchSec,
                        fRmsNoise2, fSaturationAmplitude2, fRmsNoise1, fSaturationAmplitude1, pfNormalizedFilteredRelGainData, pfNormalizedFilteredNormalGainData, ref dStitchStart, ref dStitchEnd) != 0)
                    {
                        RelDataPtr.StitchComputationEnd = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchEnd);
                        RelDataPtr.StitchComputationStart = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchStart);
                        return StitchStatus.NewStitchPoint;
                    }
                }
            }
            else
            {
                if (SearchCleanStitchPoint(dStitchStartAcq1, dStitchStartAcq2, NormalDataPtr.DeltaT, RelDataPtr.DeltaT, dMinimumPosAllowedForStitchSec, dMaximumPosAllowedForStitchSec,
                        fRmsNoise1, fSaturationAmplitude1, fRmsNoise2, fSaturationAmplitude2, pfNormalizedFilteredNormalGainData, pfNormalizedFilteredRelGainData, ref dStitchStart, ref dStitchEnd) != 0)
                {
                    RelDataPtr.StitchComputationEnd = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchEnd);
                    RelDataPtr.StitchComputationStart = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchStart);
                    return StitchStatus.NewStitchPoint;
                }
            }

            return StitchStatus.NoStitchPoint;
        }

        /// <summary>
        /// When no stitch is found because of SNR criteria, search for an extreme transition and examine effect.
        /// </summary>
        /// <param name="NormalDataPtr"></param>
        /// <param name="pfNormalizedFilteredNormalGainData"></param>
        /// <param name="RelDataPtr"></param>
        /// <param name="pfNormalizedFilteredRelGainData"></param>
        /// <param name="TransitionStartIndex"></param>
        /// <param name="TransitionEndIndex"></param>
        /// <param name="StitchingMethod"></param>
        /// <returns></returns>
        public StitchStatus DetermineAnyForcedStitchPosition(
                    AcquisitionData NormalDataPtr,
                    float[] pfNormalizedFilteredNormalGainData,
                    AcquisitionData RelDataPtr,
                    float[] pfNormalizedFilteredRelGainData,
                    out int TransitionStartIndex,
                    out int TransitionEndIndex,
                    ref int StitchingMethod)
        {
            double dStitchStart = 0;
            double dStitchEnd = 0;
            float[] BestSNRData = pfNormalizedFilteredNormalGainData;
            AcquisitionData HigherSNRData = RelDataPtr;

            if (RelDataPtr.LowBandwidthFilteredRmsNoise < NormalDataPtr.LowBandwidthFilteredRmsNoise)
            {
                BestSNRData = pfNormalizedFilteredRelGainData;
                HigherSNRData = NormalDataPtr;
            }

            double dStitchStartAcq1 = NormalDataPtr.PulseSamplingDelay;
            double dStitchStartAcq2 = RelDataPtr.PulseSamplingDelay;

            double dMinimumPosAllowedForStitchSec = NormalDataPtr.TimeToOutputConnector + NormalDataPtr.NominalPulseWidth;

            if (dMinimumPosAllowedForStitchSec < dStitchStartAcq1)
            {
                dMinimumPosAllowedForStitchSec = dStitchStartAcq1;
            }

            if (dMinimumPosAllowedForStitchSec < dStitchStartAcq2)
            {
                dMinimumPosAllowedForStitchSec = dStitchStartAcq2;
            }

            // The forced search also starts no earlier than one sample after the used-portion
            // start of the acquisition held in HigherSNRData. That is the relative acquisition
            // unless the relative one is less noisy.
            if (dMinimumPosAllowedForStitchSec < (HigherSNRData.UsedPortionStart + HigherSNRData.DeltaT))
            {
                dMinimumPosAllowedForStitchSec = HigherSNRData.UsedPortionStart + HigherSNRData.DeltaT;
            }

            int iStitchAcq1DataCount = 0;
            int iStitchAcq2DataCount = 0;

            if(NormalDataPtr.SummedSamples!= null)
            {iStitchAcq1DataCount = NormalDataPtr.SummedSamples.Length; }

            if(RelDataPtr.SummedSamples != null)
            {iStitchAcq2DataCount = RelDataPtr.SummedSamples.Length; }

            double endTimeAcq1 = dStitchStartAcq1 + (iStitchAcq1DataCount - 1) * NormalDataPtr.DeltaT;
            double endTimeAcq2 = dStitchStartAcq2 + (iStitchAcq2DataCount - 1) * RelDataPtr.DeltaT;
            double dMaximumPosAllowedForStitchSec = endTimeAcq1;

            if (endTimeAcq2 < dMaximumPosAllowedForStitchSec)
            {
                dMaximumPosAllowedForStitchSec = endTimeAcq2;
            }

            float fRmsNoise1 = (float)NormalDataPtr.LowBandwidthFilteredRmsNoise;
            float fRmsNoise2 = (float)RelDataPtr.LowBandwidthFilteredRmsNoise;
            fRmsNoise1 = (float)(Math.Pow(10.0, fRmsNoise1 / 5.0));
            fRmsNoise2 = (float)(Math.Pow(10.0, fRmsNoise2 / 5.0));

            float fSaturationAmplitude1 = (float)NormalDataPtr.SaturationLevel;
            float fSaturationAmplitude2 = (float)RelDataPtr.SaturationLevel;
            fSaturationAmplitude1 = (float)(Math.Pow(10.0, fSaturationAmplitude1 / 5.0));
            fSaturationAmplitude2 = (float)(Math.Pow(10.0, fSaturationAmplitude2 / 5.0));

            RelDataPtr.UsedPortionEnd = RelDataPtr.UsedPortionStart;
            if (BestSNRData == pfNormalizedFilteredNormalGainData)
            {
                if (this.SearchAnyStitchPoint(dStitchStartAcq2, dStitchStartAcq1, RelDataPtr.DeltaT, NormalDataPtr.DeltaT, dMinimumPosAllowedForStitchSec, dMaximumPosAllowedForStitchSec,
                    fRmsNoise2, fSaturationAmplitude2, fRmsNoise1, fSaturationAmplitude1, pfNormalizedFilteredRelGainData, pfNormalizedFilteredNormalGainData, ref dStitchStart, ref dStitchEnd,
                    out TransitionStartIndex, out TransitionEndIndex, ref StitchingMethod) != 0)
                {
                    // Both stored bounds come from the proposed start, so the forced stitch is
                    // recorded as a single point in trace time.
                    RelDataPtr.StitchComputationEnd = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchStart);
                    RelDataPtr.StitchComputationStart = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchStart);
                    return StitchStatus.NewStitchPoint;
                }
            }
            else
            {
                if (this.SearchAnyStitchPoint(dStitchStartAcq1, dStitchStartAcq2, NormalDataPtr.DeltaT, RelDataPtr.DeltaT, dMinimumPosAllowedForStitchSec, dMaximumPosAllowedForStitchSec,
                    fRmsNoise1, fSaturationAmplitude1, fRmsNoise2, fSaturationAmplitude2, pfNormalizedFilteredNormalGainData, pfNormalizedFilteredRelGainData, ref dStitchStart, ref dStitchEnd,
                    out TransitionStartIndex, out TransitionEndIndex, ref StitchingMethod) != 0)
                {
                    RelDataPtr.StitchComputationEnd = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchStart);
                    RelDataPtr.StitchComputationStart = RelDataPtr.ConvertAbsoluteTimeToTraceTime(dStitchStart);
                    return StitchStatus.NewStitchPoint;
                }
            }

            return StitchStatus.NoStitchPoint;
        }

        /// <summary>
        /// Looks for a point between two points such that the ratio they describe is constant
        /// over the duration of a pulsewidth plus limited noise excursions.
        /// This search is done to find a points where a clean stitch can be made.
        /// </summary>
        /// <param name="dStartLowerGainAcqSec">Start index of the trace on its own time scale on the lower gain acquisition</param>
        /// <param name="dStartHigherGainAcqSec">Start index of the trace on its own time scale on the higher gain acquisition</param>
        /// <param name="dDeltaTLowerGainAcqSec">dDeltaTLowerGainAcqSec</param>
        /// <param name="dDeltaTHigherGainAcqSec">dDeltaTHigherGainAcqSec</param>
        /// <param name="dMinimumPosAllowedForStitchSec">dMinimumPosAllowedForStitchSec</param>
        /// <param name="dMaximumPosAllowedForStitchSec">dMaximumPosAllowedForStitchSec</param>
        /// <param name="fRmsNoiseLowerGainAcq">fRmsNoiseLowerGainAcq</param>
        /// <param name="fSaturationAmplitudeLowerGainAcq">fSaturationAmplitudeLowerGainAcq</param>
        /// <param name="fRmsNoiseHigherGainAcq">fRmsNoiseHigherGainAcq</param>
        /// <param name="fSaturationAmplitudeHigherGainAcq">fSaturationAmplitudeHigherGainAcq</param>
        /// <param name="pfDataLowerGainAcq">pfDataLowerGainAcq</param>
        /// <param name="pfDataHigherGainAcq">pfDataHigherGainAcq</param>
        /// <param name="pdProposedZoneStart">pdProposedZoneStart</param>
        /// <param name="pdProposedZoneEnd">pdProposedZoneEnd</param>
        /// <returns></returns>
        public static int SearchCleanStitchPoint(double dStartLowerGainAcqSec, double dStartHigherGainAcqSec, double dDeltaTLowerGainAcqSec,
                    double dDeltaTHigherGainAcqSec, double dMinimumPosAllowedForStitchSec, double dMaximumPosAllowedForStitchSec,
                    float fRmsNoiseLowerGainAcq, float fSaturationAmplitudeLowerGainAcq, float fRmsNoiseHigherGainAcq, float fSaturationAmplitudeHigherGainAcq,
                     float[] pfDataLowerGainAcq, float[] pfDataHigherGainAcq, ref double pdProposedZoneStart, ref double pdProposedZoneEnd)
        {
            // Two passes. The first finds where either trace falls below 10 times its RMS noise.
            // The second picks, before that point, the single sample whose trace ratio is closest
            // to 1, using only samples between 100 times the noise and saturation.
            int foundStitchLocation = 0;
            int newAcq1PtNumberStart = (int)((dMinimumPosAllowedForStitchSec - dStartLowerGainAcqSec) / dDeltaTLowerGainAcqSec + 1);
            int newAcq2PtNumberStart = (int)((dMinimumPosAllowedForStitchSec - dStartHigherGainAcqSec) / dDeltaTHigherGainAcqSec + 1);
            int newAcq1PtNumberEnd = (int)((dMaximumPosAllowedForStitchSec - dStartLowerGainAcqSec) / dDeltaTLowerGainAcqSec - 1);
            int ssP1;

            double fMinCleanThresholdAmplitudeLowerGainAcq = fRmsNoiseLowerGainAcq * 10;
            double fMinCleanThresholdAmplitudeHigherGainAcq = fRmsNoiseHigherGainAcq * 10;
            double fAcceptedNoiseAmplitudeLowerGainAcq = fRmsNoiseLowerGainAcq * 100;
            double fAcceptedNoiseAmplitudeHigherGainAcq = fRmsNoiseHigherGainAcq * 100;
            double dTimeAcq1 = dStartLowerGainAcqSec + (newAcq1PtNumberStart - 1) * dDeltaTLowerGainAcqSec;
            double dTimeAcq2 = dStartHigherGainAcqSec + newAcq2PtNumberStart * dDeltaTHigherGainAcqSec;
            int Acq1PtNumber = newAcq1PtNumberStart;
            int Acq2PtNumber = newAcq2PtNumberStart;
            int stitchZoneStart = 0;
            int stitchZoneEnd = 0;

            //first find the first point where high capture is noisy
            for (Acq1PtNumber = newAcq1PtNumberStart; Acq1PtNumber < newAcq1PtNumberEnd; Acq1PtNumber++)
            {
                dTimeAcq1 += dDeltaTLowerGainAcqSec;    // To have the time stamp of the 'i1'th point
                while (dTimeAcq2 < dTimeAcq1)
                {
                    dTimeAcq2 += dDeltaTHigherGainAcqSec;
                    Acq2PtNumber++;
                }

                // The first pass stops at the first sample of the lower-gain trace below its
                // threshold. Acq1PtNumber keeps that index and bounds the second pass.
                if (pfDataLowerGainAcq[Acq1PtNumber] < fMinCleanThresholdAmplitudeLowerGainAcq || pfDataHigherGainAcq[Acq2PtNumber] < fMinCleanThresholdAmplitudeHigherGainAcq)
                {   // high gain is reaching its true noise system values
                    break;
                }
            }

            // Indexes and times are rewound to the same starting state as the first pass, so both
            // passes pair the same samples.
            Acq2PtNumber = newAcq2PtNumberStart;
            dTimeAcq1 = dStartLowerGainAcqSec + (newAcq1PtNumberStart - 1) * dDeltaTLowerGainAcqSec;
            dTimeAcq2 = dStartHigherGainAcqSec + newAcq2PtNumberStart * dDeltaTHigherGainAcqSec;

            // A starting value of 2000 means no candidate. Any real |ratio-1| replaces it.
            float fMinVariation = 2000;

            //find first cleanest point - ratio that is cleanest
            for (ssP1 = newAcq1PtNumberStart; ssP1 < Acq1PtNumber; ssP1++)
            {
                dTimeAcq1 += dDeltaTLowerGainAcqSec;    // To have the time stamp of the 'i1'th point

                while (dTimeAcq2 < dTimeAcq1)
                {
                    dTimeAcq2 += dDeltaTHigherGainAcqSec;
                    Acq2PtNumber++;
                }
                if ((pfDataLowerGainAcq[ssP1] < fSaturationAmplitudeLowerGainAcq && pfDataLowerGainAcq[ssP1] > fAcceptedNoiseAmplitudeLowerGainAcq) &&
                    (pfDataHigherGainAcq[Acq2PtNumber] < fSaturationAmplitudeHigherGainAcq && pfDataHigherGainAcq[Acq2PtNumber] > fAcceptedNoiseAmplitudeHigherGainAcq))
                {
                    //found a point that is within amplitude limit and find ratio. Should throw out too noisy (out of amplitude limit) points
                    float ratio = pfDataLowerGainAcq[ssP1] / pfDataHigherGainAcq[Acq2PtNumber];
                    // Distance of the ratio from 1. For example, 1.05 gives 0.05, which is
                    // accepted, and 1.12 gives 0.12, which is rejected against the 0.09648 limit.
                    ratio -= 1;
                    float fcurrentMinVariation = ratio;
                    if (fcurrentMinVariation < 0)
                    {
                        fcurrentMinVariation *= -1;
                    }
                    if (fcurrentMinVariation < fMinVariation)
                    {
                        fMinVariation = fcurrentMinVariation;
                        // The zone is a single sample, so the start and end times returned are
                        // equal.
                        stitchZoneStart = stitchZoneEnd = ssP1;
                    }
                }
            }

            // determine the zone we can stitch on.
            // with a real criteria of if this zone is small enough.
            if (fMinVariation < KSTITCH_PEAK_LOG_RATIO)  // Found zone.
            {
                pdProposedZoneStart = dStartLowerGainAcqSec + stitchZoneStart * dDeltaTLowerGainAcqSec;
                pdProposedZoneEnd = dStartLowerGainAcqSec + stitchZoneEnd * dDeltaTLowerGainAcqSec;
                foundStitchLocation = 1;
            }

            return foundStitchLocation;
        }

        /// <summary>
        /// Looks for a point to perform a high gain stitch in a noisy zone of the low gain trace that starts saturating and connect it after the first
        /// peak of saturation. Underneath, the noise is so high that the connection cannot be coherent.
        /// </summary>
        /// <param name="dStartHigherGainAcqSec">Start index of the trace on its own time scale on the higher gain acquisition</param>
        /// <param name="dDeltaTHigherGainAcqSec">dDeltaTHigherGainAcqSec</param>
        /// <param name="dMinimumPosAllowedForTestSec">dMinimumPosAllowedForTestSec</param>
        /// <param name="dMaximumPosAllowedForTestSec">dMaximumPosAllowedForTestSec</param>
        /// <param name="fSaturationAmplitudeHigherGainAcq">fSaturationAmplitudeHigherGainAcq</param>
        /// <param name="pfDataHigherGainAcq">pfDataHigherGainAcq</param>
        /// <returns></returns>
        public static bool IsStitchLowToNormalMainlyAboveSaturation(double dStartHigherGainAcqSec, double dDeltaTHigherGainAcqSec,
            double dMinimumPosAllowedForTestSec, double dMaximumPosAllowedForTestSec,
            float fSaturationAmplitudeHigherGainAcq, float[] pfDataHigherGainAcq)
        {
            bool IsTruelyBad = true;
            // Both indexes use +1, so the window is [start+1, end+1) in samples of the given
            // trace.
            int newAcq2PtNumberStart = (int)((dMinimumPosAllowedForTestSec - dStartHigherGainAcqSec) / dDeltaTHigherGainAcqSec + 1);
            int newAcq2PtNumberEnd = (int)((dMaximumPosAllowedForTestSec - dStartHigherGainAcqSec) / dDeltaTHigherGainAcqSec + 1);
            int ssP2;
            int bSaturatedData = 0;

            for (ssP2 = newAcq2PtNumberStart; ssP2 < newAcq2PtNumberEnd; ssP2++)
            {
                if (pfDataHigherGainAcq[ssP2] > fSaturationAmplitudeHigherGainAcq)
                {   // this point is saturated
                    bSaturatedData++;
                }
            }

            // An empty or reversed window keeps the result true. Otherwise the result is true only
            // when at least half of the samples are above the saturation amplitude. For example, 4
            // of 10 gives 0.4 and returns false.
            if (newAcq2PtNumberEnd > newAcq2PtNumberStart)
            {
                double percent = bSaturatedData;
                percent /= (newAcq2PtNumberEnd - newAcq2PtNumberStart);

                if (percent < 0.5)
                {   // not enough known saturated data has been found. saturation test determines noise high peak.
                    IsTruelyBad = false;
                }
            }

            return IsTruelyBad;
        }

        /// <summary>
        /// Looks for a point between 2 points such that the ratio they describes is constant over the duration of a pulsewidth plus
        /// similar noise excursions.
        /// </summary>
        /// <param name="dStartLowerGainAcqSec">Start index of the trace on its own time scale on the lower gain acquisition</param>
        /// <param name="dStartHigherGainAcqSec">Start index of the trace on its own time scale on the higher gain acquisition</param>
        /// <param name="dDeltaTLowerGainAcqSec">dDeltaTLowerGainAcqSec</param>
        /// <param name="dDeltaTHigherGainAcqSec">dDeltaTHigherGainAcqSec</param>
        /// <param name="dMinimumPosAllowedForStitchSec">dMinimumPosAllowedForStitchSec</param>
        /// <param name="dMaximumPosAllowedForStitchSec">dMaximumPosAllowedForStitchSec</param>
        /// <param name="fRmsNoiseLowerGainAcq">fRmsNoiseLowerGainAcq</param>
        /// <param name="fSaturationAmplitudeLowerGainAcq">fSaturationAmplitudeLowerGainAcq</param>
        /// <param name="fRmsNoiseHigherGainAcq">fRmsNoiseHigherGainAcq</param>
        /// <param name="fSaturationAmplitudeHigherGainAcq">fSaturationAmplitudeHigherGainAcq</param>
        /// <param name="pfDataLowerGainAcq">pfDataLowerGainAcq</param>
        /// <param name="pfDataHigherGainAcq">pfDataHigherGainAcq</param>
        /// <param name="pdProposedZoneStart">pdProposedZoneStart</param>
        /// <param name="pdProposedZoneEnd">pdProposedZoneEnd</param>
        /// <param name="TransitionStartIndex">pdProposedZoneStart index in lower gain acquisition</param>
        /// <param name="TransitionEndIndex">pdProposedZoneEnd index in lower gain acquisition</param>
        /// <param name="StitchingMethod">method used to find this stitch.</param>
        /// <returns></returns>
        public int SearchAnyStitchPoint(double dStartLowerGainAcqSec, double dStartHigherGainAcqSec, double dDeltaTLowerGainAcqSec,
                    double dDeltaTHigherGainAcqSec, double dMinimumPosAllowedForStitchSec, double dMaximumPosAllowedForStitchSec,
                    float fRmsNoiseLowerGainAcq, float fSaturationAmplitudeLowerGainAcq, float fRmsNoiseHigherGainAcq, float fSaturationAmplitudeHigherGainAcq,
                     float[] pfDataLowerGainAcq, float[] pfDataHigherGainAcq, ref double pdProposedZoneStart, ref double pdProposedZoneEnd,
                     out int TransitionStartIndex, out int TransitionEndIndex, ref int StitchingMethod)
        {
            // Three stages. The first keeps the clean closest-to-1 sample as a fallback. The
            // second walks back through the low-gain saturation tail. The third compares amplitude
            // drops and blends values to find a transition, with a last attempt before the
            // fallback is used.
            int foundStitchLocation = 0;
            int newAcq1PtNumberStart = (int)((dMinimumPosAllowedForStitchSec - dStartLowerGainAcqSec) / dDeltaTLowerGainAcqSec + 1);
            int newAcq2PtNumberStart = (int)((dMinimumPosAllowedForStitchSec - dStartHigherGainAcqSec) / dDeltaTHigherGainAcqSec + 1);
            TransitionStartIndex = 0;
            TransitionEndIndex = 0;

            int newAcq1PtNumberEnd = (int)((dMaximumPosAllowedForStitchSec - dStartLowerGainAcqSec) / dDeltaTLowerGainAcqSec - 1);
            int newAcq2PtNumberEnd = (int)((dMaximumPosAllowedForStitchSec - dStartHigherGainAcqSec) / dDeltaTHigherGainAcqSec - 1);
            int ssP1;

            double fMinCleanThresholdAmplitudeLowerGainAcq = fRmsNoiseLowerGainAcq * 10;
            double fMinCleanThresholdAmplitudeHigherGainAcq = fRmsNoiseHigherGainAcq * 10;
            double fAcceptedNoiseAmplitudeLowerGainAcq = fRmsNoiseLowerGainAcq * 100;
            double fAcceptedNoiseAmplitudeHigherGainAcq = fRmsNoiseHigherGainAcq * 100;
            double dTimeAcq1 = dStartLowerGainAcqSec + (newAcq1PtNumberStart - 1) * dDeltaTLowerGainAcqSec;
            double dTimeAcq2 = dStartHigherGainAcqSec + newAcq2PtNumberStart * dDeltaTHigherGainAcqSec;
            int Acq1PtNumber = newAcq1PtNumberStart;
            int Acq2PtNumber = newAcq2PtNumberStart;
            // The zone starts at the first searchable sample, so the backward walk and the peak
            // search have a valid index even when no clean sample was found.
            int stitchZoneStart = newAcq1PtNumberStart;
            int stitchZoneEnd = newAcq1PtNumberStart;
            bool alternativeChosen = false;

            //first find the first point where high capture is noisy
            for (Acq1PtNumber = newAcq1PtNumberStart; Acq1PtNumber < newAcq1PtNumberEnd; Acq1PtNumber++)
            {
                dTimeAcq1 += dDeltaTLowerGainAcqSec;    // To have the time stamp of the 'i1'th point
                while (dTimeAcq2 < dTimeAcq1)
                {
                    dTimeAcq2 += dDeltaTHigherGainAcqSec;
                    Acq2PtNumber++;
                }

                if (pfDataLowerGainAcq[Acq1PtNumber] < fMinCleanThresholdAmplitudeLowerGainAcq || pfDataHigherGainAcq[Acq2PtNumber] < fMinCleanThresholdAmplitudeHigherGainAcq)
                {   // high gain is reaching its true noise system values
                    break;
                }
            }

            Acq2PtNumber = newAcq2PtNumberStart;
            dTimeAcq1 = dStartLowerGainAcqSec + (newAcq1PtNumberStart - 1) * dDeltaTLowerGainAcqSec;
            dTimeAcq2 = dStartHigherGainAcqSec + newAcq2PtNumberStart * dDeltaTHigherGainAcqSec;

            float fMinVariation = 2000;

            //find first cleanest point - ratio that is cleanest
            for (ssP1 = newAcq1PtNumberStart; ssP1 < Acq1PtNumber; ssP1++)
            {
                dTimeAcq1 += dDeltaTLowerGainAcqSec;    // To have the time stamp of the 'i1'th point

                while (dTimeAcq2 < dTimeAcq1)
                {
                    dTimeAcq2 += dDeltaTHigherGainAcqSec;
                    Acq2PtNumber++;
                }

                if ((pfDataLowerGainAcq[ssP1] < fSaturationAmplitudeLowerGainAcq && pfDataLowerGainAcq[ssP1] > fAcceptedNoiseAmplitudeLowerGainAcq) &&
                    (pfDataHigherGainAcq[Acq2PtNumber] < fSaturationAmplitudeHigherGainAcq && pfDataHigherGainAcq[Acq2PtNumber] > fAcceptedNoiseAmplitudeHigherGainAcq) &&
                    !this.exclusionZones.IsInside(dStartLowerGainAcqSec + ssP1 * dDeltaTLowerGainAcqSec) && !this.exclusionZones.IsInside(dStartHigherGainAcqSec + Acq2PtNumber * dDeltaTHigherGainAcqSec))
                {
                    //found a point that is within amplitude limit and find ratio. Should throw out too noisy (out of amplitude limit) points
                    float ratio = pfDataLowerGainAcq[ssP1] / pfDataHigherGainAcq[Acq2PtNumber];
                    ratio -= 1;
                    float fcurrentMinVariation = ratio;
                    if (fcurrentMinVariation < 0)
                    {
                        fcurrentMinVariation *= -1;
                    }
                    if (fcurrentMinVariation < fMinVariation)
                    {
                        fMinVariation = fcurrentMinVariation;
                        stitchZoneStart = stitchZoneEnd = ssP1;
                        // With early stitching favoured, the first sample under the limit is kept
                        // at once, and later, possibly better samples are not looked at.
                        if (this.doFavorEarlyHighGainStitch == true)
                        {
                            if (fMinVariation < KSTITCH_PEAK_LOG_RATIO)
                            {
                                break; //we have good enough one before analyzing further (works well with too much noise)
                            }
                        }
                    }
                }
            }

            if (fMinVariation < KSTITCH_PEAK_LOG_RATIO)  // Found zone found - not yet validated, might get rejected later because of hopeless noisy zone.
            {//however valid zone is available in theory
                pdProposedZoneStart = dStartLowerGainAcqSec + stitchZoneStart * dDeltaTLowerGainAcqSec;
                pdProposedZoneEnd = dStartLowerGainAcqSec + stitchZoneEnd * dDeltaTLowerGainAcqSec;
                // A clean candidate is only stored here. foundStitchLocation stays 0 so the more
                // precise searches still run. The candidate is returned at the end only if none of
                // them succeeds.
                alternativeChosen = true; //if nothing more precise is found below.
                foundStitchLocation = 0;
            }

            if (foundStitchLocation == 0)
            {
                // Both stamps restart at the end of the current zone, and the high-gain index is
                // taken from that time. The backward walk then pairs the samples again.
                dTimeAcq2 = dTimeAcq1 = dStartLowerGainAcqSec + stitchZoneEnd * dDeltaTLowerGainAcqSec;
                Acq2PtNumber = (int)((dTimeAcq2 - dStartHigherGainAcqSec) / dDeltaTHigherGainAcqSec);

                // Try to find a stitch location from the 'saturation tail' for the low acq and the forward tail saturation for high acq
                for (ssP1 = stitchZoneEnd - 1; ssP1 > newAcq1PtNumberStart; ssP1--)   //Outer loop going backward
                {
                    dTimeAcq1 -= dDeltaTLowerGainAcqSec;    // To have the time stamp of the 'i1'th point

                    while (dTimeAcq2 > dTimeAcq1)   // Inner loop going backward
                    {
                        dTimeAcq2 -= dDeltaTHigherGainAcqSec;
                        Acq2PtNumber--;
                    }

                    // The low-gain sample is compared with the high-gain saturation amplitude. It
                    // must also exceed the paired high-gain sample, and that high-gain sample must
                    // be non-zero.
                    if (pfDataLowerGainAcq[ssP1] > fSaturationAmplitudeHigherGainAcq && pfDataLowerGainAcq[ssP1] > pfDataHigherGainAcq[Acq2PtNumber]) // Go no further than spec if this come up as 0
                    {
                        if (pfDataHigherGainAcq[Acq2PtNumber] != 0)
                        {
                            stitchZoneStart = stitchZoneEnd = ssP1;

                            int Ptpeakindex = GetPeakOfDropIndex(stitchZoneStart, stitchZoneEnd, newAcq1PtNumberStart, fSaturationAmplitudeLowerGainAcq,
                                                                 dDeltaTLowerGainAcqSec, pfDataLowerGainAcq);

                            // Looks backward from the peak for the first sample below half the
                            // peak. Only then is the stitch accepted, and the goto skips the third
                            // stage.
                            for (int i = Ptpeakindex - 1; i > newAcq1PtNumberStart; i--)
                            {
                                if (pfDataLowerGainAcq[i] < (pfDataLowerGainAcq[Ptpeakindex] / 2))
                                {
                                    // This check reads the high-gain array at the low-gain peak
                                    // index, so it relies on both traces sharing a time base.
                                    if (pfDataLowerGainAcq[Ptpeakindex] > fSaturationAmplitudeHigherGainAcq && pfDataLowerGainAcq[Ptpeakindex] > pfDataHigherGainAcq[Ptpeakindex]
                                        && pfDataHigherGainAcq[Ptpeakindex] != 0)
                                    {
                                        stitchZoneStart = Ptpeakindex;
                                        stitchZoneEnd = Ptpeakindex;
                                    }

                                    pdProposedZoneStart = dStartLowerGainAcqSec + stitchZoneStart * dDeltaTLowerGainAcqSec;
                                    pdProposedZoneEnd = dStartLowerGainAcqSec + stitchZoneEnd * dDeltaTLowerGainAcqSec;
                                    foundStitchLocation = 1;
                                    goto ssPointFound;
                                }

                            }
                            // The walk stops at the first saturated tail sample even when no
                            // half-level drop was found. Control then goes on to the third stage.
                            break;
                        }
                    }
                }
            }


        ssPointFound:

            if (foundStitchLocation == 0)
            {
                bool bDone = false;
                float bestLowToHighRatio = 0;
                // Critical time of 5E-7 s. For example, a DeltaT of 2.5E-9 gives 201 samples.
                // Points closer than that to the trace start are skipped, and each ratio compares
                // a sample with the one this far before it.
                double criticalTimeForReflectionSec = 0.000005 / 10;//500 ns (reflect time is 100 ns)
                int criticalCountZoneStart = (int)(criticalTimeForReflectionSec / dDeltaTLowerGainAcqSec + 1);
                int criticalCountZoneEnd = (int)(criticalTimeForReflectionSec / dDeltaTHigherGainAcqSec + 1);
                int tempStitchZoneStart = 0;
                int tempStitchZoneEnd = 0;
                int firstStitchZoneStart = 0;
                int firstStitchZoneEnd = 0;

                //check current capture pointer.
                if (ssP1 < newAcq1PtNumberStart - 1)
                {
                    ssP1 = newAcq1PtNumberStart - 1;
                    Acq2PtNumber = newAcq2PtNumberStart;
                    dTimeAcq1 = dStartLowerGainAcqSec + ssP1 * dDeltaTLowerGainAcqSec;
                    dTimeAcq2 = dStartHigherGainAcqSec + Acq2PtNumber * dDeltaTHigherGainAcqSec;
                }

                ssP1++;

                // compare 2 regions. (1 before high gain transition, the other after high gain transition.
                for (; ssP1 < Acq1PtNumber; ssP1++)   //Outer loop going towards further
                {
                    int LocalAcq1PtNumValid = 0;
                    dTimeAcq1 += dDeltaTLowerGainAcqSec;    // To have the time stamp of the 'i1'th point

                    while (dTimeAcq2 < dTimeAcq1)   // Inner loop going towards further
                    {
                        dTimeAcq2 += dDeltaTHigherGainAcqSec;
                        Acq2PtNumber++;
                    }

                    if (ssP1 > criticalCountZoneStart && Acq2PtNumber > criticalCountZoneEnd
                        && !this.exclusionZones.IsInside(dTimeAcq1) && !this.exclusionZones.IsInside(dTimeAcq2)
                        && pfDataLowerGainAcq[ssP1] != 0)
                    {
                        LocalAcq1PtNumValid = ssP1 - criticalCountZoneStart;
                        if (LocalAcq1PtNumValid < newAcq1PtNumberStart)
                        {
                            LocalAcq1PtNumValid = newAcq1PtNumberStart;
                        }

                        // High Gain to low gain Ratio. Gain difference between the two.
                        float ratio = pfDataLowerGainAcq[LocalAcq1PtNumValid] / pfDataLowerGainAcq[ssP1];

                        // Do we have a new best zone?
                        if (ratio > bestLowToHighRatio)
                        {
                            // Each index is halved before adding. For example, 7 and 5 give 3+2=5
                            // instead of 6. The midpoint may therefore be one sample early.
                            int average = (ssP1 / 2 + LocalAcq1PtNumValid / 2);
                            if (!this.exclusionZones.IsInside(dStartLowerGainAcqSec + average * dDeltaTLowerGainAcqSec))
                            {
                                bestLowToHighRatio = ratio;
                                stitchZoneEnd = average;
                                stitchZoneStart = average;
                            }
                        }
                        else if (this.doFavorEarlyHighGainStitch == true && bestLowToHighRatio > KALTERNATIVE_STITCH_RATIO)
                        {
                            break; //after some point in the transition, IO amplitude is too low to get the good amplitude ratio.
                        }
                    }
                }

                // Moves the zone start back to the peak that comes before the drop.
                stitchZoneStart = GetPeakOfDropIndex(stitchZoneStart, stitchZoneEnd, newAcq1PtNumberStart, fSaturationAmplitudeLowerGainAcq,
                                                                       dDeltaTLowerGainAcqSec, pfDataLowerGainAcq);

                // High-gain index at the zone end time.
                int stitchZoneStartAcq2 = (int)((dStartLowerGainAcqSec + stitchZoneEnd * dDeltaTLowerGainAcqSec - dStartHigherGainAcqSec) / dDeltaTHigherGainAcqSec);
                dTimeAcq1 = dStartLowerGainAcqSec + (stitchZoneEnd - 1) * dDeltaTLowerGainAcqSec;
                dTimeAcq2 = dStartHigherGainAcqSec + stitchZoneStartAcq2 * dDeltaTHigherGainAcqSec;

                // Extends the zone end while the low-gain trace keeps falling. Both low-gain
                // samples are floored at the RMS noise, so noise dips do not count as a rise.
                for (; stitchZoneEnd < newAcq1PtNumberEnd - 1; stitchZoneEnd++)   //Outer loop going towards further
                {
                    dTimeAcq1 += dDeltaTLowerGainAcqSec;    // To have the time stamp of the 'i1'th point

                    float vbLow = pfDataLowerGainAcq[stitchZoneEnd + 1];
                    float vcLow = pfDataLowerGainAcq[stitchZoneEnd];

                    if (vbLow < fRmsNoiseLowerGainAcq)
                    {
                        vbLow = fRmsNoiseLowerGainAcq;
                    }
                    if (vcLow < fRmsNoiseLowerGainAcq)
                    {
                        vcLow = fRmsNoiseLowerGainAcq;
                    }

                    while (dTimeAcq2 < dTimeAcq1)   // Inner loop going towards further
                    {
                        dTimeAcq2 += dDeltaTHigherGainAcqSec;
                        Acq2PtNumber++;
                    }

                    if (vbLow >= vcLow)
                    {   // lower gain stops decreasing
                        // The end is kept before the last usable high-gain index, so the reads at
                        // index and index+1 below stay inside the high-gain range.
                        if (stitchZoneStartAcq2 >= (newAcq2PtNumberEnd - 1))
                        { // end of indexes
                            break;
                        }

                        // Weighted blends with w = end-start. The first uses 1/(w+2) of the
                        // low-gain sample and (w+1)/(w+2) of the high-gain one. For example, w=0
                        // gives half of each. The second uses w+1 and w+3 in the same way. The end
                        // grows only while both blends keep falling below the next high-gain
                        // sample.
                        float High = (vcLow / (stitchZoneEnd - stitchZoneStart + 2)) + (pfDataHigherGainAcq[stitchZoneStartAcq2] * (stitchZoneEnd - stitchZoneStart + 1) / (stitchZoneEnd - stitchZoneStart + 2));
                        float Low = (vbLow / (stitchZoneEnd - stitchZoneStart + 3)) + (pfDataHigherGainAcq[stitchZoneStartAcq2 + 1] * (stitchZoneEnd - stitchZoneStart + 2) / (stitchZoneEnd - stitchZoneStart + 3));
                        if (!(High < pfDataHigherGainAcq[stitchZoneStartAcq2 + 1]) || !(Low < High))
                        {   // high gain is above low gain.
                            break;
                        }
                    }
                }

                // This refinement mixes indexes of both arrays, so it only runs when the traces
                // share start and step.
                if (dDeltaTLowerGainAcqSec == dDeltaTHigherGainAcqSec && dStartLowerGainAcqSec == dStartHigherGainAcqSec)
                {   // Lower gain is high and high gain is low.
                    int i;
                    firstStitchZoneStart = stitchZoneStart;
                    firstStitchZoneEnd = stitchZoneEnd;

                    // Tries sub-windows of 10, 15, 20 and more samples, sliding each along the
                    // zone. The first window whose blends show a clear two-to-one drop is kept.
                    for (i = 10; i < stitchZoneEnd - stitchZoneStart; i += 5)
                    {
                        bDone = false;
                        tempStitchZoneStart = stitchZoneStart;
                        tempStitchZoneEnd = stitchZoneStart + i;

                        while (tempStitchZoneEnd < stitchZoneEnd)   // Loop going towards further
                        {
                            float High = (pfDataHigherGainAcq[tempStitchZoneStart] / (tempStitchZoneEnd - tempStitchZoneStart + 2))
                                          + (pfDataLowerGainAcq[tempStitchZoneStart] * (tempStitchZoneEnd - tempStitchZoneStart + 1) / (tempStitchZoneEnd - tempStitchZoneStart + 2));
                            float Low = (pfDataLowerGainAcq[tempStitchZoneEnd] / (tempStitchZoneEnd - tempStitchZoneStart + 2))
                                          + (pfDataHigherGainAcq[tempStitchZoneEnd] * (tempStitchZoneEnd - tempStitchZoneStart + 1) / (tempStitchZoneEnd - tempStitchZoneStart + 2));

                            if ((Low > pfDataHigherGainAcq[tempStitchZoneEnd + 1])   // High gain trascends low gain.
                                && (High < pfDataLowerGainAcq[tempStitchZoneStart - 1])  // low gain becomes very low (will trail off or bind to transition end)
                                && (pfDataLowerGainAcq[tempStitchZoneStart] > (pfDataLowerGainAcq[tempStitchZoneEnd] * 2))  // ratio between lower gain high and low is consequent
                                && (High > Low * 2))    // ratio between the 2 points elected is consequent
                            {
                                int testedTempStitchZoneStartPos = tempStitchZoneStart;
                                bool pursueTestUp = true;
                                float threshold = High / 2;

                                // The window is rejected when any low-gain sample between its
                                // start and the clean limit is under half the blended high value.
                                // This keeps the stitch under a single peak.
                                for (; testedTempStitchZoneStartPos > Acq1PtNumber; testedTempStitchZoneStartPos--)
                                {
                                    if (pfDataLowerGainAcq[testedTempStitchZoneStartPos] < threshold)
                                    {
                                        pursueTestUp = false;
                                        break;
                                    }
                                }

                                //decrease test region (normally because the best location is under the first peak)
                                if (pursueTestUp)
                                {
                                    bDone = true;
                                    break;
                                }
                            }

                            tempStitchZoneEnd++;
                            tempStitchZoneStart++;
                        }

                        if (bDone)
                        {
                            stitchZoneStart = tempStitchZoneStart;
                            stitchZoneEnd = tempStitchZoneEnd;
                            break;
                        }
                    }

                    // When the refined zone is past the clean limit, an earlier window of half the
                    // first zone's length, at most 200 samples, is tried. It replaces the result
                    // only if it starts earlier.
                    if (bDone && stitchZoneStart > Acq1PtNumber)
                    {   // maximum half the stitchzone size later to go to second peak figuring best combination
                        i = (firstStitchZoneEnd - firstStitchZoneStart) / 2;

                        if (i > 200) { i = 200; } //not too long

                        bool bEarlierDone = false;
                        tempStitchZoneStart = firstStitchZoneStart;
                        tempStitchZoneEnd = firstStitchZoneStart + i;

                        while (tempStitchZoneEnd < firstStitchZoneEnd)   // Loop going towards further
                        {
                            float High = (pfDataHigherGainAcq[tempStitchZoneStart] / (tempStitchZoneEnd - tempStitchZoneStart + 2))
                                          + (pfDataLowerGainAcq[tempStitchZoneStart] * (tempStitchZoneEnd - tempStitchZoneStart + 1) / (tempStitchZoneEnd - tempStitchZoneStart + 2));
                            float Low = (pfDataLowerGainAcq[tempStitchZoneEnd] / (tempStitchZoneEnd - tempStitchZoneStart + 2))
                                          + (pfDataHigherGainAcq[tempStitchZoneEnd] * (tempStitchZoneEnd - tempStitchZoneStart + 1) / (tempStitchZoneEnd - tempStitchZoneStart + 2));

                            if ((Low > pfDataHigherGainAcq[tempStitchZoneEnd + 1])   // High gain trascends low gain.
                                && (High < pfDataLowerGainAcq[tempStitchZoneStart - 1])  // low gain becomes very low (will trail off or bind to transition end)
                                && (pfDataLowerGainAcq[tempStitchZoneStart] > pfDataLowerGainAcq[tempStitchZoneEnd] * 2)  // ratio between lower gain high and low is consequent
                                && (High > Low * 2))    // ratio between the 2 points elected is consequent
                            {
                                int testedTempStitchZoneStartPos = tempStitchZoneStart;
                                bool pursueTestUp = true;
                                float threshold = High / 2;

                                for (; testedTempStitchZoneStartPos > Acq1PtNumber; testedTempStitchZoneStartPos--)
                                {
                                    if (pfDataLowerGainAcq[testedTempStitchZoneStartPos] < threshold)
                                    {
                                        pursueTestUp = false;
                                        break;
                                    }
                                }

                                //decrease test region (normally because the best location is under the first peak)
                                if (pursueTestUp)
                                {
                                    bEarlierDone = true;
                                    break;
                                }
                            }

                            tempStitchZoneEnd++;
                            tempStitchZoneStart++;
                        }

                        if (bEarlierDone && tempStitchZoneStart < stitchZoneStart)
                        {
                            stitchZoneStart = tempStitchZoneStart;
                            stitchZoneEnd = tempStitchZoneEnd;
                        }
                    }
                }

                // Method 1 requires the low-gain start to be more than twice the low-gain end,
                // which means a real drop across the zone.
                if (bDone && pfDataLowerGainAcq[stitchZoneStart] > pfDataLowerGainAcq[stitchZoneEnd] * 2)
                {   //clean peak found at stitchZoneStart
                    pdProposedZoneStart = dStartLowerGainAcqSec + stitchZoneStart * dDeltaTLowerGainAcqSec;
                    pdProposedZoneEnd = dStartLowerGainAcqSec + stitchZoneEnd * dDeltaTLowerGainAcqSec;
                    TransitionStartIndex = stitchZoneStart;
                    TransitionEndIndex = stitchZoneEnd;
                    StitchingMethod = 1;
                    foundStitchLocation = 1;
                }

                // With early stitching favoured, a failed transition search returns 0 at this
                // point, and the clean fallback is not used either.
                if (foundStitchLocation == 0 && this.doFavorEarlyHighGainStitch)
                {
                    return 0;
                }

                // Last chance
                if (foundStitchLocation == 0)
                {
                    // Good new peak
                    stitchZoneEnd = stitchZoneStart;

                    // The end moves forward while the low-gain start is below 1.1 times the
                    // high-gain value, and always at least one step so the zone is never empty.
                    // The bound is the high-gain end, and the index is used in both arrays.
                    while (stitchZoneEnd < newAcq2PtNumberEnd)
                    {
                        if (pfDataLowerGainAcq[stitchZoneStart] < (pfDataHigherGainAcq[stitchZoneEnd] * 1.1))
                        {
                            stitchZoneEnd += 1;
                        }
                        else if (stitchZoneStart == stitchZoneEnd) //can't be equal
                        {
                            stitchZoneEnd += 1;
                        }
                        else
                        {
                            break; // Is good
                        }
                    }

                    // Keeps extending while the high-gain trace keeps falling. The start-to-end
                    // ratio must be at most 4, and the drop over the next equal span must be more
                    // than twice that ratio. The look-ahead index end+(end-start) must stay below
                    // the high-gain end.
                    while ((stitchZoneEnd + stitchZoneEnd - stitchZoneStart) < newAcq2PtNumberEnd && pfDataHigherGainAcq[stitchZoneEnd] > 0 && pfDataHigherGainAcq[stitchZoneEnd + stitchZoneEnd - stitchZoneStart] > 0)
                    {
                        float ratioX = pfDataLowerGainAcq[stitchZoneStart] / pfDataHigherGainAcq[stitchZoneEnd];

                        float ratioY = pfDataHigherGainAcq[stitchZoneEnd] / pfDataHigherGainAcq[stitchZoneEnd + stitchZoneEnd - stitchZoneStart];

                        if ((ratioX <= 4) && (ratioY > 2 * ratioX) && (pfDataHigherGainAcq[stitchZoneEnd + 1] < pfDataHigherGainAcq[stitchZoneEnd]))
                        {   //should latch on a spike if the following low gain point is not lower than the value at end of transition.
                            stitchZoneEnd++;
                        }
                        else
                        {
                            break;
                        }

                    }

                    //I need a safe region for the stitch
                    if (stitchZoneEnd < newAcq2PtNumberEnd)
                    {
                        pdProposedZoneStart = dStartLowerGainAcqSec + stitchZoneStart * dDeltaTLowerGainAcqSec;
                        pdProposedZoneEnd = dStartLowerGainAcqSec + stitchZoneEnd * dDeltaTLowerGainAcqSec;
                        TransitionStartIndex = stitchZoneStart;
                        TransitionEndIndex = stitchZoneEnd;
                        StitchingMethod = 2;
                        foundStitchLocation = 1;
                        bDone = true;
                    }
                }

                // As a last resort, the clean single-sample candidate stored in the first stage is
                // reported as found. Its times were already written to the ref bounds.
                if (bDone == false)
                {   // no more known safe stitch available regardless the amplitude. Max paliative solution
                    if (alternativeChosen == true)
                    {
                        foundStitchLocation = 1;
                    }
                }
            }

            return foundStitchLocation;
        }

        /// <summary>
        /// Return the peak index of the next potential double peak zone.
        /// It preferes trying to stitch earlier in a double peak, and adjusts the back stitch zone accordingly.
        /// </summary>
        /// <param name="iZoneStart"></param>
        /// <param name="iZoneEnd"></param>
        /// <param name="iMinInxOnLowerGainAcq"></param>
        /// <param name="fSaturationAmplitudeLowerGainAcq"></param>
        /// <param name="dDeltaTLowerGainAcqSec"></param>
        /// <param name="pfDataLowerGainAcq"></param>
        /// <returns></returns>
        public int GetPeakOfDropIndex(int iZoneStart, int iZoneEnd, int iMinInxOnLowerGainAcq, float fSaturationAmplitudeLowerGainAcq, double dDeltaTLowerGainAcqSec, float[] pfDataLowerGainAcq)
        {
            // Slope allowed per low-gain sample: attenuation plus 100000 per second, times DeltaT,
            // turned into a linear factor by 10^(x/5). For example, with zero attenuation and
            // DeltaT 1E-8 this gives 10^0.0002, about 1.00046.
            double dSlopeAttenuationExagerationFactor = (this.maxAttenuationDbOtdrPerSec + 100000) * dDeltaTLowerGainAcqSec;
            dSlopeAttenuationExagerationFactor = Math.Pow(10.0, dSlopeAttenuationExagerationFactor / 5.0);

            // Moves back while the previous sample is higher than the current one by more than the
            // allowed slope, stopping at saturation or at the minimum index.
            while (iZoneStart > iMinInxOnLowerGainAcq && pfDataLowerGainAcq[iZoneStart] < fSaturationAmplitudeLowerGainAcq && pfDataLowerGainAcq[iZoneStart - 1] > pfDataLowerGainAcq[iZoneStart] * dSlopeAttenuationExagerationFactor)
            {
                iZoneStart--;
            }

            // Until the start is more than twice the end value, looks up to 9 samples back for a
            // point above the slope compounded over that distance (pow2 is factor^y). This steps
            // over a local dip. iZoneEnd must be a valid index.
            while (pfDataLowerGainAcq[iZoneStart] <= pfDataLowerGainAcq[iZoneEnd] * 2)
            {
                // find a decent guy a little back.
                double pow2 = 1;
                int y = 1;

                for (; y < 10; y++)
                {
                    pow2 *= dSlopeAttenuationExagerationFactor;

                    if (iZoneStart - y >= iMinInxOnLowerGainAcq && pfDataLowerGainAcq[iZoneStart] < fSaturationAmplitudeLowerGainAcq && pfDataLowerGainAcq[iZoneStart - y] > pfDataLowerGainAcq[iZoneStart] * pow2)
                    {   // bypass a 'hole' one of the two pts is higher than an OTDR trace should be so if you decrease, you rise going a little bit back.
                        iZoneStart -= y;
                        break;
                    }
                    else if (iZoneStart - y < 0)
                    {
                        y = 10;
                        break;
                    }
                    else if (pfDataLowerGainAcq[iZoneStart - y] < pfDataLowerGainAcq[iZoneStart])
                    {
                        y = 10;
                        break;
                    }
                }

                if (y == 10)
                {   // no back point is inside the permissible slope.
                    break;
                }
            }

            // go further back in time while the slope allows it
            while (iZoneStart > iMinInxOnLowerGainAcq && pfDataLowerGainAcq[iZoneStart] < fSaturationAmplitudeLowerGainAcq && pfDataLowerGainAcq[iZoneStart - 1] > pfDataLowerGainAcq[iZoneStart] * dSlopeAttenuationExagerationFactor)
            {
                iZoneStart--;
            }

            return iZoneStart;
        }

        /// <summary>
        /// Sums used by the least square line computation.
        /// </summary>
        internal class LSASnapshot
        {
            public long n;
            public double sumX;
            public double sumXX;
            public double sumfX;
            public double sumXfX;
        }
    }
}
