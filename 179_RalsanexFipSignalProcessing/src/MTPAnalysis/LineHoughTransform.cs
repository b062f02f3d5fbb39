/*
 * Detects straight scratch lines around the connector center by voting image pixels into a
 * distance-angle accumulator. The constructor builds a circular sensitivity mask, a
 * pixel-exclusion buffer and the response map that FastMarrHildreth.ComputeLoG fills.
 * GetSensitiveScratches then runs one pass for white scratches and one for dark scratches. Each
 * pass clears the accumulators, excludes pixels around defects and scratches already reported in
 * the setup, votes the remaining strong-response pixels over 180 angle bins, labels peak regions
 * and turns accepted peaks into pixel lists. Nearly coincident lines from both passes are merged,
 * keeping the one with the stronger mean response. setNewMTPTip changes thresholds and box sizes
 * and must be called before the detection it should affect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Ralsanex.Fip.SignalProcessing.SingleFiber;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Holds per-image buffers sized to ImageWidth * ImageHeight and a 180 x 140 vote grid stored
    /// row-major as theta + d * 180, so one instance serves one image geometry and its buffers are
    /// reused across calls.
    /// </summary>
    class LineHoughTransform
    {

        /// <summary>
        /// Geometry read by every method; all flat buffers are indexed as x + y * ImageWidth.
        /// </summary>
        ImageProperties imageProperties;
        CladdingProperties claddingProperties;

        /// <summary>
        /// Signed response per pixel, filled by FastMarrHildreth.ComputeLoG in the constructor;
        /// dark candidates need a value above the threshold, white candidates a value below its
        /// negative.
        /// </summary>
        int[] pLoGMatrix;
        /// <summary>
        /// Mask holding 1 inside the disk of radius 0.9 * RadiusZoneB around the connector center
        /// and 0 elsewhere; it limits both voting and the drawn chords.
        /// </summary>
        byte[] pHighestSensitivityZone;

        public LineHoughTransform(
            ImageProperties imageProperties,
            CladdingProperties claddingProperties)
        {

            int ImageWidth = imageProperties.ImageWidth;
            int ImageHeight = imageProperties.ImageHeight;

            int CenterConnX = claddingProperties.CenterConnX;
            int CenterConnY = claddingProperties.CenterConnY;
            int RadiusConn = claddingProperties.RadiusConn;
            int RadiusZoneB = claddingProperties.RadiusZoneB;

            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
            // Distance in pixels that the 140 distance bins span. For MicrometerPerPixel 0.25: 125
            // / 0.5 = 250, times 0.95 = 237.5, truncated to 237.
            MAX_D = (int)((125.0 / (2 * this.claddingProperties.MicrometerPerPixel)) * 0.95);
            // MAX_D is kept at 140 or more, so a bin never spans less than one pixel and the vote
            // correction in ComputeVoteMatrix keeps a real square root.
            if (MAX_D < MAX_D_VOTE)
            {
                MAX_D = MAX_D_VOTE;
            }

            newMTPTip = false;
            pHighestSensitivityZone = new byte[ImageWidth * ImageHeight];
            // Only the bounding square of zone B is scanned; the loop bounds clip it to the image,
            // and the distance test below cuts it to a disk.
            for (int i = Math.Max(0, CenterConnX - RadiusZoneB); i < Math.Min(ImageWidth, CenterConnX + RadiusZoneB); i++)
            {
                for (int j = Math.Max(0, CenterConnY - RadiusZoneB); j < Math.Min(ImageHeight, CenterConnY + RadiusZoneB); j++)
                {
                    // With RadiusZoneB 100 a pixel is marked when its squared distance to the
                    // center is below 90 * 90 = 8100.
                    if ((Math.Pow(i - CenterConnX, 2) + Math.Pow(j - CenterConnY, 2)) < (0.9 * RadiusZoneB) * (0.9 * RadiusZoneB))
                    {
                        pHighestSensitivityZone[i + j * ImageWidth] = (byte)(1);
                    }
                }
            }

            // The ref call allocates and fills the buffer, so it must be null-initialised here and
            // stays unchanged afterwards.
            pLoGMatrix = null;

            FastMarrHildreth FMH = new FastMarrHildreth(imageProperties, claddingProperties);
            FMH.ComputeLoG(ref pLoGMatrix);

            // 360 * 70 equals 180 * 140: 180 angle bins by 140 distance bins.
            pPolarVotersMatrix = new int[360 * 70];
            pPolarWeightMatrix = new int[360 * 70];

            // 720 entries indexed by whole degrees over two turns; voting reads only even indices
            // 0 to 358.
            pPrecomputedMultiplierX = new int[720];
            pPrecomputedMultiplierY = new int[720];

            // Marks set here are only ever turned to 1, never cleared, so they persist for the
            // lifetime of the instance.
            pExcludedCandidates = new int[ImageWidth * ImageHeight];
        }

        /// <summary>
        /// Selects the alternative rule set: a lower response threshold, 30 x 30 exclusion boxes
        /// for every reported scratch, a lower Hough threshold and full-chord output.
        /// </summary>
        private bool newMTPTip;

        public void setNewMTPTip(bool newMTPTip)
        {
            this.newMTPTip = newMTPTip;
        }



        /// <summary>
        /// Runs the white pass first and the dark pass second, so white lines come first in the
        /// combined list; CombineCommonScratches relies on these positions when it removes
        /// duplicates.
        /// </summary>
        public List<List<Point>> GetSensitiveScratches(CmaxV2Measure measure)
        {
            List<List<Point>> scratchList0 = new List<List<Point>>();
            List<List<Point>> scratchList1 = new List<List<Point>>();
            List<List<Point>> scratchListTot = new List<List<Point>>();

            // Each call overwrites pPolarVotersMatrix, pPolarWeightMatrix and pCandidates, so the
            // two passes must run one after the other.
            scratchList0 = SenstiveScratchesDetection(measure.AnalysisSetup, ScratchTone.White);
            scratchList1 = SenstiveScratchesDetection(measure.AnalysisSetup, ScratchTone.Dark);

            for (int i = 0; i < scratchList0.Count; i++)
            {
                scratchListTot.Add(scratchList0[i]);
            }
            for (int i = 0; i < scratchList1.Count; i++)
            {
                scratchListTot.Add(scratchList1[i]);
            }

            // Duplicates can be found across tones: a white line and a dark line with nearly equal
            // angle and distance count as the same scratch.
            return CombineCommonScratches(scratchListTot);

        }

        /// <summary>
        /// One detection pass for a single tone; its order of steps matters because voting reads
        /// the exclusion marks and extraction reads the vote and weight grids.
        /// </summary>
        private List<List<Point>> SenstiveScratchesDetection(AnalysisSetup setup, ScratchTone scratchTone)
        {
            int Width = imageProperties.ImageWidth;
            int Height = imageProperties.ImageHeight;

            int CtrX = claddingProperties.CenterConnX;
            int CtrY = claddingProperties.CenterConnY;
            int RadiusZoneB = claddingProperties.RadiusZoneB;

            int Xmin = Math.Max(CtrX - RadiusZoneB, 0);
            int Xmax = Math.Min(CtrX + RadiusZoneB, Width);

            int Ymin = Math.Max(CtrY - RadiusZoneB, 0);
            int Ymax = Math.Min(CtrY + RadiusZoneB, Height);

            // Both accumulators must start at zero, since ComputeVoteMatrix only adds to them.
            for (int i = 0; i < (360 * 70); i++)
            {
                pPolarVotersMatrix[i] = 0;
                pPolarWeightMatrix[i] = 0;
            }


            // Exclusions must be in place before voting, because ComputeVoteMatrix skips any
            // marked pixel.
            SelectExcludedPixels(setup);
            ComputeVoteMatrix(setup.AnalysisSensitivityMode, scratchTone);
            return ExtractScratchesFromVoteMatrix(setup.AnalysisSensitivityMode, scratchTone, pPolarVotersMatrix);
        }

        /// <summary>
        /// Marks pixels around every defect and scratch coordinate already reported in the setup so
        /// those pixels cannot vote; a scratch found in the first zone excludes the whole image.
        /// </summary>
        private void SelectExcludedPixels(AnalysisSetup setup)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;


            // Each defect coordinate excludes a 2 x 2 block because the upper bounds are
            // exclusive: point (10, 20) marks (9, 19), (9, 20), (10, 19) and (10, 20).
            for (int iZones = 0; iZones < setup.Zones.Count; iZones++)
            {
                Zone zone = setup.Zones[iZones];

                for (int i = 0; i < zone.DefectsCriteria.Count; i++)
                {

                    Criterion<Defect> CriterionObject = zone.DefectsCriteria[i];
                    for (int j = 0; j < CriterionObject.Results.Imperfections.Count; j++)
                    {

                        Defect imperfectionObject = CriterionObject.Results.Imperfections[j];

                        for (int k = 0; k < imperfectionObject.Coordinates.Count; k++)
                        {

                            Point coordinate = imperfectionObject.Coordinates[k];

                            for (int x = Math.Max(coordinate.X - 1, 0); x < Math.Min(coordinate.X + 1, imageWidth); x++)
                            {
                                for (int y = Math.Max(coordinate.Y - 1, 0); y < Math.Min(coordinate.Y + 1, imageHeight); y++)
                                {
                                    pExcludedCandidates[x + y * imageWidth] = 1;
                                }
                            }
                        }
                    }
                }
            }


            // Exclusion du cas scratch detecté en zone A
            for (int i = 0; i < setup.Zones[0].ScratchesCriteria.Count; i++)
            {
                // setup.Zones must hold at least one zone here. If any scratch criterion of the
                // first zone has a result, every pixel is excluded and the method returns, so
                // neither tone can produce a candidate for this setup.
                if (setup.Zones[0].ScratchesCriteria[i].Results.Imperfections.Count > 0)
                {

                    for (int x = 0; x < imageWidth; x++)
                    {
                        for (int y = 0; y < imageHeight; y++)
                        {
                            pExcludedCandidates[x + y * imageWidth] = 1;
                        }
                    }

                    return;
                }
            }

            // Under the alternative rule set every scratch coordinate excludes a 30 x 30 box, from
            // X - 15 to X + 14 and the same along Y.
            if (newMTPTip)
            {
                for (int iZones = 0; iZones < setup.Zones.Count; iZones++)
                {
                    Zone zone = setup.Zones[iZones];

                    for (int i = 0; i < zone.ScratchesCriteria.Count; i++)
                    {

                        Criterion<Scratch> CriterionObject = zone.ScratchesCriteria[i];
                        for (int j = 0; j < CriterionObject.Results.Imperfections.Count; j++)
                        {

                            Scratch scratchObject = CriterionObject.Results.Imperfections[j];

                            for (int k = 0; k < scratchObject.Coordinates.Count; k++)
                            {

                                Point coordinate = scratchObject.Coordinates[k];

                                for (int x = Math.Max(coordinate.X - 15, 0); x < Math.Min(coordinate.X + 15, imageWidth); x++)
                                {
                                    for (int y = Math.Max(coordinate.Y - 15, 0); y < Math.Min(coordinate.Y + 15, imageHeight); y++)
                                    {
                                        pExcludedCandidates[x + y * imageWidth] = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int iZones = 0; iZones < setup.Zones.Count; iZones++)
                {
                    Zone zone = setup.Zones[iZones];

                    for (int i = 0; i < zone.ScratchesCriteria.Count; i++)
                    {

                        Criterion<Scratch> CriterionObject = zone.ScratchesCriteria[i];
                        for (int j = 0; j < CriterionObject.Results.Imperfections.Count; j++)
                        {

                            Scratch scratchObject = CriterionObject.Results.Imperfections[j];

                            // Scratches wider than 1.1 get the 30 x 30 box; narrower ones get a 12
                            // x 12 box, from X - 6 to X + 5.
                            if (scratchObject.Width > 1.1)
                            {
                                for (int k = 0; k < scratchObject.Coordinates.Count; k++)
                                {

                                    Point coordinate = scratchObject.Coordinates[k];

                                    for (int x = Math.Max(coordinate.X - 15, 0); x < Math.Min(coordinate.X + 15, imageWidth); x++)
                                    {
                                        for (int y = Math.Max(coordinate.Y - 15, 0); y < Math.Min(coordinate.Y + 15, imageHeight); y++)
                                        {
                                            pExcludedCandidates[x + y * imageWidth] = 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int k = 0; k < scratchObject.Coordinates.Count; k++)
                                {

                                    Point coordinate = scratchObject.Coordinates[k];

                                    for (int x = Math.Max(coordinate.X - 6, 0); x < Math.Min(coordinate.X + 6, imageWidth); x++)
                                    {
                                        for (int y = Math.Max(coordinate.Y - 6, 0); y < Math.Min(coordinate.Y + 6, imageHeight); y++)
                                        {
                                            pExcludedCandidates[x + y * imageWidth] = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Binary map of voting pixels for the current tone, reallocated on each ComputeVoteMatrix
        /// call.
        /// </summary>
        private int[] pCandidates;

        /// <summary>
        /// Selects strong-response pixels for one tone, lets each vote once per angle bin into the
        /// distance row its offset from the center projects to, then rescales vote counts by
        /// distance.
        /// </summary>
        private void ComputeVoteMatrix(AnalysisSensitivityMode sensitivityMode, ScratchTone scratchTone)
        {
            int ImageWidth = imageProperties.ImageWidth;
            int ImageHeight = imageProperties.ImageHeight;

            int CenterConnX = claddingProperties.CenterConnX;
            int CenterConnY = claddingProperties.CenterConnY;
            int RadiusZoneB = claddingProperties.RadiusZoneB;

            int xmin = Math.Max(CenterConnX - RadiusZoneB, 0);
            int xmax = Math.Min(CenterConnX + RadiusZoneB, ImageWidth);

            int ymin = Math.Max(CenterConnY - RadiusZoneB, 0);
            int ymax = Math.Min(CenterConnY + RadiusZoneB, ImageHeight);

            // Default threshold 1228, OutsidePlant 491; the alternative rule set overrides both
            // with 1228 / 5 = 245 in integer division.
            int lap_threshold = 1228;
            if (sensitivityMode == AnalysisSensitivityMode.OutsidePlant)
            {
                lap_threshold = 491;
            }

            if (newMTPTip)
            {
                lap_threshold = 1228 / 5;
            }

            pCandidates = new int[ImageWidth * ImageHeight];

            // Dark candidates need a response above +threshold, white candidates one below
            // -threshold; both must lie inside the mask and not be excluded.
            if (scratchTone == ScratchTone.Dark)
            {
                for (int y = ymin; y < ymax; y++)
                {
                    for (int x = xmin; x < xmax; x++)
                    {

                        if (pHighestSensitivityZone[x + y * ImageWidth] <= 0) { continue; }
                        if (pExcludedCandidates[x + y * ImageWidth] > 0) { continue; }

                        if (pLoGMatrix[x + y * ImageWidth] > lap_threshold)
                        {
                            pCandidates[x + y * ImageWidth] = 1;
                        }
                    }
                }
            }
            else
            {
                for (int y = ymin; y < ymax; y++)
                {
                    for (int x = xmin; x < xmax; x++)
                    {

                        if (pHighestSensitivityZone[x + y * ImageWidth] <= 0) { continue; }
                        if (pExcludedCandidates[x + y * ImageWidth] > 0) { continue; }

                        if (pLoGMatrix[x + y * ImageWidth] < -lap_threshold)
                        {
                            pCandidates[x + y * ImageWidth] = 1;
                        }
                    }
                }
            }



            // The multiplier tables depend only on MAX_D, which the constructor fixes, so the
            // result is the same on every call.
            PrecomputeD();

            int x0 = CenterConnX;
            int y0 = CenterConnY;

            for (int y = 0; y < ImageHeight; y++)
            {
                for (int x = 0; x < ImageWidth; x++)
                {
                    if (pCandidates[x + y * ImageWidth] == 1)
                    {

                        int xShift = x - x0;
                        int yShift = y - y0;

                        // Bin theta stands for 2 * theta degrees, so 180 bins cover a full turn at
                        // two-degree steps and the distance stays signed.
                        for (int theta = 0; theta < 180; theta++)
                        {

                            int t = theta * 2;
                            // Fixed-point projection: the multipliers are scaled by 128 and by 140
                            // / MAX_D, so dividing by 128 gives a distance bin. With MAX_D 280, a
                            // pixel at offset (0, 100) and theta 45 (90 degrees) gets Y multiplier
                            // 64 and D = 6400 / 128 = 50.
                            int D = (xShift * pPrecomputedMultiplierX[t] + yShift * pPrecomputedMultiplierY[t]) / (128);
                            // Multiplying by 180 turns the bin into a row offset of the row-major
                            // grid.
                            D *= 180;

                            // Only positive distances vote: row 0 and every negative projection
                            // are dropped, so a line is found only for the angle whose normal
                            // points toward it.
                            if ((D > 0) && (D < 360 * 70))
                            {
                                pPolarVotersMatrix[theta + D]++;
                                if (scratchTone == ScratchTone.White)
                                {
                                    // Weights accumulate the response magnitude, so both tones add
                                    // positive values to pPolarWeightMatrix.
                                    pPolarWeightMatrix[theta + D] += -pLoGMatrix[x + y * ImageWidth];
                                }
                                else
                                {
                                    pPolarWeightMatrix[theta + D] += +pLoGMatrix[x + y * ImageWidth];
                                }
                            }
                        }
                    }
                }
            }


            // Rows far from the center meet the disk along shorter chords and collect fewer votes;
            // each row is scaled by K / sqrt(K^2 - d^2), where K = RadiusZoneB * MAX_D / 140. Only
            // the vote grid is rescaled, not the weight grid.
            for (int d = 0; d < 140; d++)
            {

                // The factor is kept in 1024ths. With RadiusZoneB 100 and MAX_D 140, K is 100; at
                // d = 60 the factor is 100 / 80 * 1024 = 1280, so 40 votes become 50. Row 0 keeps
                // a factor of 1024.
                int yScaleCorrection = (int)(RadiusZoneB * (1.0 * MAX_D) / 140 / Math.Sqrt(RadiusZoneB * (1.0 * MAX_D) / 140 * RadiusZoneB * (1.0 * MAX_D) / 140 - d * d) * 1024);

                for (int theta = 0; theta < 180; theta++)
                {
                    // Since MAX_D is at least 140, K is at least RadiusZoneB, so every row that
                    // passes this check has d < K and a real root.
                    if (d < RadiusZoneB)
                    {
                        pPolarVotersMatrix[theta + d * 180] = (pPolarVotersMatrix[theta + d * 180] * yScaleCorrection) / 1024;
                    }
                }
            }


        }

        /// <summary>
        /// 1 marks pixels that may not vote; written by SelectExcludedPixels, read by
        /// ComputeVoteMatrix.
        /// </summary>
        private int[] pExcludedCandidates;

        /// <summary>
        /// Vote counts and summed response weights, both laid out as theta + d * 180 over 140
        /// distance rows.
        /// </summary>
        private int[] pPolarVotersMatrix;
        private int[] pPolarWeightMatrix;

        /// <summary>
        /// Thresholds the vote grid relative to its statistics, labels the connected regions above
        /// the threshold, records each region's peaks and keeps regions that pass the rules of the
        /// active mode.
        /// </summary>
        private List<List<Point>> ExtractScratchesFromVoteMatrix(
            AnalysisSensitivityMode sensitivityMode,
            ScratchTone scratchTone,
            int[] pVoteMatrix)
        {

            // Statistics cover only rows below endDMatrix, about 80 percent of RadiusConn in bins.
            // With RadiusConn 100 and MAX_D 140 that is 80 rows, or 14400 cells.
            long totalVotesHoughMatrix = (long)0.0;
            int maxVotesHoughMatrix = 0;
            int endDMatrix = (int)(0.8 * claddingProperties.RadiusConn * 140 / (1.0 * MAX_D));

            for (int thetaVote = 0; thetaVote < 180; thetaVote++)
            {
                for (int dVote = 0; dVote < endDMatrix; dVote++)
                {
                    totalVotesHoughMatrix += pVoteMatrix[thetaVote + dVote * 180];
                    if (pVoteMatrix[thetaVote + dVote * 180] > maxVotesHoughMatrix)
                    {
                        maxVotesHoughMatrix = pVoteMatrix[thetaVote + dVote * 180];
                    }
                }
            }

            // Population mean and standard deviation over the same rows, used both for the binary
            // threshold and for the acceptance rules below.
            double averageVotesHoughMatrix = totalVotesHoughMatrix / (endDMatrix * 1.0 * 180.0);
            double stdVotesHoughMatrix = 0.0;

            for (int thetaVote = 0; thetaVote < 180; thetaVote++)
            {
                for (int dVote = 0; dVote < endDMatrix; dVote++)
                {
                    stdVotesHoughMatrix += Math.Pow((pVoteMatrix[thetaVote + dVote * 180] - averageVotesHoughMatrix), 2);
                }
            }

            stdVotesHoughMatrix = Math.Sqrt((1.0 / (endDMatrix * 1.0 * 180.0) * stdVotesHoughMatrix));

            int[] numLabels = new int[360 * 70];
            int[] binaryThetaD = new int[360 * 70];

            // Halfway from mean to maximum: mean 10 and maximum 90 give 50; the alternative rule
            // set uses 0.35 and gives 38.
            int thresholdHoughMatrix = (int)(averageVotesHoughMatrix + (0.5 * (maxVotesHoughMatrix - averageVotesHoughMatrix)));
            if (newMTPTip)
            {
                thresholdHoughMatrix = (int)(averageVotesHoughMatrix + (0.35 * (maxVotesHoughMatrix - averageVotesHoughMatrix)));
            }

            for (int thetaVote = 0; thetaVote < 180; thetaVote++)
            {
                for (int dVote = 0; dVote < 140; dVote++)
                {
                    // Binarisation covers all 140 rows, even those beyond endDMatrix that the
                    // statistics left out.
                    if (pVoteMatrix[thetaVote + dVote * 180] > thresholdHoughMatrix)
                    {
                        binaryThetaD[thetaVote + dVote * 180] = 1000;
                    }
                }
            }

            List<HoughScratchLabel> labelsList = new List<HoughScratchLabel>();

            // The labeling covers the whole 180 x 140 grid and fills numLabels together with one
            // HoughScratchLabel per region in labelsList.
            ScratchLabeling connectedComponentLabeling = new ScratchLabeling(180, 140);
            connectedComponentLabeling.SetLabelingArea(0, 180, 0, 140);
            connectedComponentLabeling.ApplyConnectedComponentLabeling(binaryThetaD, numLabels, ref labelsList);

            if (labelsList.Count > 0)
            {
                for (int iVote = 0; iVote < 140; iVote++)
                {
                    for (int jVote = 0; jVote < 180; jVote++)
                    {
                        // A non-negative entry is read as an index into labelsList.
                        int label = numLabels[(jVote) + iVote * 180];
                        if (label >= 0)
                        {
                            // Each region keeps the cell with the most votes and, separately, the
                            // cell with the most weight; EvaluateScratchWidth works from the
                            // weight peak.
                            if (pVoteMatrix[jVote + iVote * 180] > labelsList[label].peakVoters)
                            {
                                labelsList[label].peakVoters = pVoteMatrix[jVote + iVote * 180];
                                labelsList[label].peakD = iVote;
                                labelsList[label].peakTheta = jVote;
                            }
                            if (pPolarWeightMatrix[jVote + iVote * 180] > labelsList[label].peakWeight)
                            {
                                labelsList[label].peakWeight = pPolarWeightMatrix[jVote + iVote * 180];
                                labelsList[label].peakWeightD = iVote;
                                labelsList[label].peakWeightTheta = jVote;
                            }
                            // totalVoters sums the region's votes; totalDThetaCouples, tested
                            // below, is not set in this method.
                            labelsList[label].totalVoters += pVoteMatrix[jVote + iVote * 180];
                        }
                    }
                }
            }

            List<List<Point>> list = new List<List<Point>>();

            // Accepted regions are converted to pixels: distance bin times MAX_D / MAX_D_VOTE in
            // integer arithmetic, theta bin times two for degrees, and width bins times MAX_D /
            // 140.0. For peakD 50 and MAX_D 237, 11850 / 140 gives 84 pixels.
            for (int l = 0; l < labelsList.Count; l++)
            {

                if (sensitivityMode == AnalysisSensitivityMode.OutsidePlant)
                {
                    if (newMTPTip)
                    {
                        // Acceptance needs a peak above the mean plus the larger of 4.5 standard
                        // deviations and 60, and fewer than 25 cells in the region. With mean 10
                        // and deviation 8, 36 loses to 60, so the peak must exceed 70.
                        if ((labelsList[l].peakVoters > (averageVotesHoughMatrix + Math.Max((4.5 * stdVotesHoughMatrix), 60)))
                            && (labelsList[l].totalDThetaCouples < 25))
                        {
                            double lineWidth = EvaluateScratchWidth(labelsList[l], averageVotesHoughMatrix);
                            // This branch draws the full chord without trimming. It scales the
                            // distance by MAX_D / MAX_D_VOTE, as the other branches do.
                            list.Add(DrawHoughPolarLine((labelsList[l].peakD * MAX_D / MAX_D_VOTE), (labelsList[l].peakTheta * MAX_ANGLE / 180.0), (lineWidth * MAX_D / 140.0)));
                            labelsList[l].bSelected = true;
                        }

                    }
                    else
                    {
                        if ((labelsList[l].peakVoters > (averageVotesHoughMatrix + Math.Max((4.5 * stdVotesHoughMatrix), 60)))
                          && (labelsList[l].totalDThetaCouples < 25))
                        {
                            double lineWidth = EvaluateScratchWidth(labelsList[l], averageVotesHoughMatrix);
                            list.Add(FindLineStartAndEnd((labelsList[l].peakD * MAX_D / MAX_D_VOTE), (labelsList[l].peakTheta * MAX_ANGLE / 180.0), (lineWidth * MAX_D / 140.0), scratchTone));
                            labelsList[l].bSelected = true;
                        }
                        else if ((labelsList[l].peakVoters > 100) && (labelsList[l].totalDThetaCouples < 25) && (labelsList[l].peakD < 70.0))
                        {
                            double lineWidth = EvaluateScratchWidth(labelsList[l], averageVotesHoughMatrix);
                            list.Add(FindLineStartAndEnd((labelsList[l].peakD * MAX_D / MAX_D_VOTE), (labelsList[l].peakTheta * MAX_ANGLE / 180.0), (lineWidth * MAX_D / 140.0), scratchTone));
                            labelsList[l].bSelected = true;
                        }
                    }

                }
                else
                {
                    if (newMTPTip)
                    {
                        // The bar is capped at 140 votes, so a noisy grid with a large deviation
                        // cannot push it higher; regions may hold up to 39 cells.
                        if ((labelsList[l].peakVoters > Math.Min(averageVotesHoughMatrix + Math.Max((5.2 * stdVotesHoughMatrix), 60), 140))
                          && (labelsList[l].totalDThetaCouples < 40))
                        {
                            double lineWidth = EvaluateScratchWidth(labelsList[l], averageVotesHoughMatrix);
                            list.Add(DrawHoughPolarLine((labelsList[l].peakD * MAX_D / MAX_D_VOTE), (labelsList[l].peakTheta * MAX_ANGLE / 180.0), (lineWidth * MAX_D / 140.0)));
                            labelsList[l].bSelected = true;
                        }

                    }
                    else
                    {
                        // Strictest rule: deviation factor 5.0, floor 75 and fewer than 15 cells.
                        if ((labelsList[l].peakVoters > (averageVotesHoughMatrix + Math.Max((5.0 * stdVotesHoughMatrix), 75)))
                          && (labelsList[l].totalDThetaCouples < 15))
                        {
                            double lineWidth = EvaluateScratchWidth(labelsList[l], averageVotesHoughMatrix);
                            list.Add(FindLineStartAndEnd((labelsList[l].peakD * MAX_D / MAX_D_VOTE), (labelsList[l].peakTheta * MAX_ANGLE / 180.0), (lineWidth * MAX_D / 140.0), scratchTone));
                            labelsList[l].bSelected = true;
                        }
                    }

                }



            }

            return list;
        }

        /// <summary>
        /// Measures the full width at half height of the weight ridge along the distance axis at
        /// the weight peak's angle, returned in distance bins; the caller converts it to pixels.
        /// </summary>
        private double EvaluateScratchWidth(HoughScratchLabel scratchLabel, double voteAverage)
        {
            int ImageWidth = imageProperties.ImageWidth;
            int ImageHeight = imageProperties.ImageHeight;

            int peakWeightD = scratchLabel.peakWeightD;
            int peakWeightTheta = scratchLabel.peakWeightTheta;

            int localPeakWeight = scratchLabel.peakWeight;
            double localAverageWeight = 0;

            int averageCount = 0;

            // The local background is the mean weight of the clipped 10 x 10 window from peak - 5
            // to peak + 4 in both axes.
            for (int i = Math.Max(0, (peakWeightD - 5)); i < Math.Min(140, (peakWeightD + 5)); i++)
            {
                for (int j = Math.Max(0, (peakWeightTheta - 5)); j < Math.Min(180, (peakWeightTheta + 5)); j++)
                {

                    localAverageWeight += pPolarWeightMatrix[j + i * 180];

                    averageCount++;
                }

            }

            // The window always holds the peak cell, so the count is at least 1; the check only
            // guards the division.
            if (averageCount != 0)
            {
                localAverageWeight /= averageCount;
            }

            // Defaults used when no cell below half height is found within the scan: five bins on
            // each side, clipped to rows 0 and 139.
            int left = peakWeightD - 5;
            if (left < 0)
            {
                left = 0;
            }
            int right = peakWeightD + 5;
            if (right > 139)
            {
                right = 139;
            }

            // Scans up to four rows above the peak for the first cell under half height. Peak
            // weight 900 with background 100 gives a half level of 500.
            for (int i = peakWeightD; i < (peakWeightD + 5); i++)
            {
                if (i < 140)
                {
                    if (pPolarWeightMatrix[peakWeightTheta + i * 180] < (0.5 * (localPeakWeight - localAverageWeight) + localAverageWeight))
                    {
                        right = i;
                        break;
                    }
                }
                else
                {
                    // Past the last row, right is set just inside the grid.
                    right = i - 1;
                }

            }

            bool modulo = false;
            // Scans down from the peak; stepping below row 0 sets modulo, because a negative
            // distance at one angle is a positive distance at the opposite angle.
            for (int i = peakWeightD; i > (peakWeightD - 5); i--)
            {
                if (i < 0)
                {
                    modulo = true;
                    break;
                }

                if (pPolarWeightMatrix[peakWeightTheta + i * 180] < (0.5 * (localPeakWeight - localAverageWeight) + localAverageWeight))
                {
                    left = i;
                    break;
                }

            }

            if (modulo)
            {
                // Ninety bins are 180 degrees at two degrees per bin, so the ridge continues from
                // row 0 upward in that column and left is stored as a negative row.
                peakWeightTheta += 90;
                if (peakWeightTheta >= 180)
                {
                    peakWeightTheta -= 180;
                }
                for (int i = 0; i < 5; i++)
                {
                    if (pPolarWeightMatrix[peakWeightTheta + i * 180] < (0.5 * (localPeakWeight - localAverageWeight) + localAverageWeight))
                    {
                        left = -i;
                        break;
                    }
                }
            }

            // Peak at row 30 with the drops at rows 32 and 28 gives 32 - 28 = 4 bins.
            return right - left;

        }

        /// <summary>
        /// Trims the infinite Hough line to its most convincing stretch: it scores windows of 80 to
        /// 220 pixels over a widened band along the line and returns the thin-band points that fall
        /// inside the best window.
        /// </summary>
        private List<Point> FindLineStartAndEnd(double D, double theta, double lineWidth, ScratchTone scratchTone)
        {

            int ImageWidth = imageProperties.ImageWidth;

            int startTime = Environment.TickCount;

            List<Point> extractedLine = new List<Point>();

            // houghPoints is a set of coordinate in the hough line
            List<Point> houghPoints = DrawHoughPolarLine(D, theta, lineWidth);

            // largerHoughPoints has to be large enough to contain the hough line
            List<Point> largerHoughPoints = DrawHoughPolarLine(D, theta, 3 * lineWidth);

            // distance the associated largerHoughPoints from the hough origin coordinates
            int[] distanceFromOrigin = new int[largerHoughPoints.Count]; ;
            // Distances are measured from the first point in list order and truncated to integers;
            // the searches below treat them as growing along the list.
            distanceFromOrigin[0] = 0;
            for (int i = 1; i < largerHoughPoints.Count; i++)
            {
                distanceFromOrigin[i] = (int)Math.Sqrt(Math.Pow(largerHoughPoints[i].X - largerHoughPoints[0].X, 2) + Math.Pow(largerHoughPoints[i].Y - largerHoughPoints[0].Y, 2));
            }

            // distance the associated houghPoints from the hough origin coordinates
            int[] distanceFromOriginSmall = new int[houghPoints.Count]; ;
            distanceFromOriginSmall[0] = 0;
            for (int i = 1; i < houghPoints.Count; i++)
            {
                distanceFromOriginSmall[i] = (int)Math.Sqrt(Math.Pow(houghPoints[i].X - houghPoints[0].X, 2) + Math.Pow(houghPoints[i].Y - houghPoints[0].Y, 2));
            }


            // Tab will have the same length as hough line coordinates
            // tab[i] will be contains the sum of pLoGMatrix values until the index i
            List<int> tab = new List<int>();

            int nbOccurrence = 0;
            //Look for the sum of pLog matrix values along the hough line. The sum is highest for strong transition (gradient)
            int LapSumTemp = 0;
            // tab holds running sums of the response magnitude for the active tone, so the sum
            // over any index range is a difference of two entries; opposite-sign responses add
            // zero.
            for (int i = 0; i < largerHoughPoints.Count; i++)
            {

                if (scratchTone == ScratchTone.Dark)
                {
                    if (pLoGMatrix[largerHoughPoints[i].X + largerHoughPoints[i].Y * ImageWidth] > 0)
                    {
                        LapSumTemp += (int)pLoGMatrix[largerHoughPoints[i].X + largerHoughPoints[i].Y * ImageWidth];
                        nbOccurrence++;
                    }
                }
                else
                {
                    if (pLoGMatrix[largerHoughPoints[i].X + largerHoughPoints[i].Y * ImageWidth] < 0)
                    {
                        LapSumTemp += (int)(-pLoGMatrix[largerHoughPoints[i].X + largerHoughPoints[i].Y * ImageWidth]);
                        nbOccurrence++;
                    }
                }

                tab.Add(LapSumTemp);
            }

            int indexFrom = 0;

            int iterationCount = 0;

            // Scores only replace on a strictly higher value, so ties keep the earlier candidate:
            // the longest length and the smallest start index.
            int bestScoreFound = Int32.MinValue;
            int indexBestStartFound = 0;
            int indexBestStopFound = 0;

            //explore all possible lenght from 220 to 80 pixels with a decrement of 4
            for (int deltaDistance = 220; deltaDistance >= 80; deltaDistance -= 4)
            {

                // indexTo is one before the first point whose remaining distance to the list end
                // is at most the current length, so every tried start leaves at least that length
                // of line.
                int indexTo = 0;

                //look for time to distance where the sum of lenght is just higher than deltaDistance
                for (int k = 0; k < largerHoughPoints.Count; k++)
                {
                    if ((distanceFromOrigin[largerHoughPoints.Count - 1] - distanceFromOrigin[k]) <= deltaDistance)
                    {
                        indexTo = k - 1;
                        break;
                    }
                }

                // Dividing by the truncated square root of the length favours longer windows less
                // than a plain sum would: length 100 divides by 10, length 220 by 14.
                int shortLineLapScore = (int)Math.Sqrt(deltaDistance);

                //look for the start index inside the range 0-indexTo, increment is 4
                for (int i = 0; i < indexTo; i += 4)
                {
                    int indexEnd = i;
                    // indexEnd is the first point at least deltaDistance past the start.
                    for (indexEnd = i; indexEnd < largerHoughPoints.Count; indexEnd++)
                    {
                        if ((distanceFromOrigin[indexEnd] - distanceFromOrigin[i]) >= deltaDistance)
                        {
                            break;
                        }
                    }

                    //Score is computed as sum of pLoGMatrix values divided by the square root of deltaDistance
                    int scoreComputed = (int)((tab[indexEnd] - tab[i]) / shortLineLapScore);
                    iterationCount++;

                    //Set the best line position if the score computed is an improvement
                    if (scoreComputed > bestScoreFound)
                    {
                        bestScoreFound = scoreComputed;
                        indexBestStartFound = i;
                        // indexBestStopFound holds the winning length in pixels, not an index.
                        indexBestStopFound = deltaDistance;
                    }
                }
            }


            // shortHoughLineStart moves in step with computeShortHoughLine while points are
            // skipped, so once copying begins it marks the first copied point.
            int shortHoughLineStart = 0;
            int computeShortHoughLine = 0;

            // Thin-band points not farther than the best start distance are skipped; later points
            // are copied while their distance from the first copied point stays within the best
            // length. Best start 40 and length 120 copy points from just past 40 up to about 120
            // beyond the first copy.
            do
            {

                if (distanceFromOriginSmall[computeShortHoughLine] > distanceFromOrigin[indexBestStartFound])
                {
                    extractedLine.Add(houghPoints[computeShortHoughLine]);
                    computeShortHoughLine++;

                    if (computeShortHoughLine > houghPoints.Count - 1)
                    {
                        break;
                    }

                }
                else
                {
                    shortHoughLineStart++;
                    computeShortHoughLine++;
                }

            } while ((distanceFromOriginSmall[computeShortHoughLine] - distanceFromOriginSmall[shortHoughLineStart]) <= indexBestStopFound);

            int endTime = Environment.TickCount;

            return extractedLine;
        }

        /// <summary>
        /// Removes near-duplicate lines: each line is reduced to the normal angle and distance of a
        /// chord through its extreme points, pairs close in both are compared, and the one with the
        /// weaker mean response magnitude is dropped.
        /// </summary>
        private List<List<Point>> CombineCommonScratches(List<List<Point>> initialScratchesPtsList)
        {

            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            int cenX = claddingProperties.CenterConnX;
            int cenY = claddingProperties.CenterConnY;

            double rCladB = Math.Sqrt(claddingProperties.DistanceSquaredZoneB);

            List<double> distToCenterList = new List<double>();
            List<double> angleToCenterList = new List<double>();
            List<List<Point>> newList = new List<List<Point>>();

            for (int scratchCandidateIndex = 0; scratchCandidateIndex < initialScratchesPtsList.Count; scratchCandidateIndex++)
            {

                List<Point> scratchCandidatePoints = initialScratchesPtsList[scratchCandidateIndex];

                int indexXMin = 0;
                int minXValue = int.MaxValue;
                int indexXMax = 0;
                int maxXValue = int.MinValue;

                int indexYMin = 0;
                int minYValue = int.MaxValue;
                int indexYMax = 0;
                int maxYValue = int.MinValue;

                // Extreme points on both axes are tracked so the chord can span the longer extent
                // of the line.
                for (int i = 0; i < scratchCandidatePoints.Count; i++)
                {

                    Point currentPoint = scratchCandidatePoints[i];

                    if (currentPoint.X < minXValue)
                    {
                        indexXMin = i;
                        minXValue = currentPoint.X;
                    }

                    if (currentPoint.X > maxXValue)
                    {
                        indexXMax = i;
                        maxXValue = currentPoint.X;
                    }

                    if (currentPoint.Y < minYValue)
                    {
                        indexYMin = i;
                        minYValue = currentPoint.Y;
                    }

                    if (currentPoint.Y > maxYValue)
                    {
                        indexYMax = i;
                        maxYValue = currentPoint.Y;
                    }
                }

                // Every line is added first; duplicates are removed later by index, so newList
                // positions must match the input positions.
                newList.Add(scratchCandidatePoints);

                int x0v = 0;
                int y0v = 0;
                int x1v = 0;
                int y1v = 0;

                // The longer extent picks the endpoints, which keeps the chord direction well
                // defined for steep and flat lines alike.
                if ((scratchCandidatePoints[indexYMax].Y - scratchCandidatePoints[indexYMin].Y) > (scratchCandidatePoints[indexXMax].X - scratchCandidatePoints[indexXMin].X))
                {
                    x0v = scratchCandidatePoints[indexYMax].X - cenX;
                    y0v = scratchCandidatePoints[indexYMax].Y - cenY;
                    x1v = scratchCandidatePoints[indexYMin].X - cenX;
                    y1v = scratchCandidatePoints[indexYMin].Y - cenY;
                }
                else
                {
                    x0v = scratchCandidatePoints[indexXMax].X - cenX;
                    y0v = scratchCandidatePoints[indexXMax].Y - cenY;
                    x1v = scratchCandidatePoints[indexXMin].X - cenX;
                    y1v = scratchCandidatePoints[indexXMin].Y - cenY;
                }

                // Distance from the center, the origin of these shifted coordinates, to the chord
                // line, from the cross product over the chord length. Ends (50, 10) and (-50, 10)
                // give 1000 / 100 = 10.
                double distToCenter = Math.Abs(x1v * y0v - y1v * x0v) / Math.Sqrt(Math.Pow(y1v - y0v, 2) + Math.Pow(x1v - x0v, 2));

                distToCenterList.Add(distToCenter);

                // Normal direction of the chord; for the example above it is about pi / 2.
                // Negative results are moved into the 0 to 2 * PI range.
                double angleToCenter = Math.Atan2(-(x1v - x0v), (y1v - y0v));

                if (angleToCenter < 0)
                {
                    angleToCenter += 2 * PI;
                }

                // Both this distance and the one tested next measure how far the foot point at
                // distance distToCenter along a candidate normal lies from the line; the normal
                // whose foot point is closer is kept, so the angle points toward the line. For the
                // example the foot (0, 10) lies on y = 10 and pi / 2 stays.
                double distToCenterNeg = Math.Abs((y1v - y0v) * distToCenter * Math.Cos(angleToCenter) - (x1v - x0v) * distToCenter * Math.Sin(angleToCenter) + x1v * y0v - y1v * x0v) / Math.Sqrt(Math.Pow(y1v - y0v, 2) + Math.Pow(x1v - x0v, 2));

                if (Math.Abs((y1v - y0v) * distToCenter * Math.Cos(angleToCenter + PI) - (x1v - x0v) * distToCenter * Math.Sin(angleToCenter + PI) + x1v * y0v - y1v * x0v) / Math.Sqrt(Math.Pow(y1v - y0v, 2) + Math.Pow(x1v - x0v, 2)) < distToCenterNeg)
                {
                    angleToCenter += PI;
                    if (angleToCenter > 2 * PI)
                    {
                        angleToCenter -= 2 * PI;
                    }
                }

                angleToCenterList.Add(angleToCenter);

            }

            // Indices of input lines to drop; duplicates are avoided so each index is removed
            // once.
            List<int> elementToRemoveList = new List<int>();



            for (int i = 0; i < distToCenterList.Count; i++)
            {

                double distToCenteri = distToCenterList[i];

                double angleToCenteri = angleToCenterList[i];

                for (int j = i + 1; j < distToCenterList.Count; j++)
                {

                    bool bProximity = false;

                    // Angles count as close within PI / 32, including pairs on either side of the
                    // 0 / 2 * PI seam, which the next four tests handle.
                    if (Math.Abs(angleToCenterList[j] - angleToCenterList[i]) < (PI / 32))
                    {
                        bProximity = true;
                    }

                    if (angleToCenterList[j] < (PI / 32))
                    {
                        double diff = 2 * PI - (PI / 32 - angleToCenterList[j]);

                        if (angleToCenterList[i] > diff)
                        {
                            bProximity = true;
                        }
                    }

                    if (angleToCenterList[i] < (PI / 32))
                    {
                        double diff = 2 * PI - (PI / 32 - angleToCenterList[i]);

                        if (angleToCenterList[j] > diff)
                        {
                            bProximity = true;
                        }
                    }

                    if (angleToCenterList[j] > (2 * PI) - (PI / 32))
                    {
                        double diff = (PI / 32) - (2 * PI - angleToCenterList[j]);

                        if (angleToCenterList[i] < diff)
                        {
                            bProximity = true;
                        }
                    }

                    if (angleToCenterList[i] > (2 * PI) - (PI / 32))
                    {
                        double diff = (PI / 32) - (2 * PI - angleToCenterList[i]);

                        if (angleToCenterList[j] < diff)
                        {
                            bProximity = true;
                        }
                    }

                    // Lines passing within 9 pixels of the center can get normals about PI apart
                    // for the same scratch, so near the center an angle difference close to PI
                    // also counts as close.
                    if ((distToCenterList[j] < 9) && (distToCenterList[i] < 9))
                    {
                        if (Math.Abs(angleToCenterList[j] - PI - angleToCenterList[i]) < (PI / 32))
                        {
                            bProximity = true;
                        }

                        if (Math.Abs(angleToCenterList[j] + PI - angleToCenterList[i]) < (PI / 32))
                        {
                            bProximity = true;
                        }
                    }

                    // Close angles also need distances within 9 pixels before the pair counts as a
                    // duplicate.
                    if ((Math.Abs(distToCenterList[j] - distToCenterList[i]) < 9) && bProximity)
                    {
                        int scoreI = 0;
                        int scoreJ = 0;

                        for (int k = 0; k < initialScratchesPtsList[j].Count; k++)
                        {
                            Point pti = initialScratchesPtsList[j][k];

                            scoreJ += Math.Abs(pLoGMatrix[pti.X + pti.Y * imageWidth]);
                        }

                        for (int k = 0; k < initialScratchesPtsList[i].Count; k++)
                        {
                            Point pti = initialScratchesPtsList[i][k];

                            scoreI += Math.Abs(pLoGMatrix[pti.X + pti.Y * imageWidth]);
                        }

                        // Integer mean response magnitude per point; on equal means index i is the
                        // one removed.
                        scoreJ /= initialScratchesPtsList[j].Count;
                        scoreI /= initialScratchesPtsList[i].Count;

                        if (scoreI > scoreJ)
                        {
                            bool bFound = false;
                            for (int k = 0; k < elementToRemoveList.Count; k++)
                            {
                                if (elementToRemoveList[k] == j)
                                {
                                    bFound = true;
                                }
                            }
                            if (!bFound)
                            {
                                elementToRemoveList.Add(j);
                            }
                        }
                        else
                        {
                            bool bFound = false;
                            for (int k = 0; k < elementToRemoveList.Count; k++)
                            {
                                if (elementToRemoveList[k] == i)
                                {
                                    bFound = true;
                                }
                            }
                            if (!bFound)
                            {
                                elementToRemoveList.Add(i);
                            }
                        }
                    }
                }
            }


            for (int i = 0; i < elementToRemoveList.Count; i++)
            {
                newList.RemoveAt(elementToRemoveList[i]);
                for (int j = i + 1; j < elementToRemoveList.Count; j++)
                {
                    if (elementToRemoveList[j] >= elementToRemoveList[i])
                    {
                        elementToRemoveList[j] -= 1;
                    }
                }
            }

            return newList;

        }

        /// <summary>
        /// Fills the fixed-point projection tables for each whole degree from 0 to 719: X gets -cos
        /// and Y gets sin, both times 128 * 140 / MAX_D. With MAX_D 140, 0 degrees gives X -128 and
        /// Y 0, so a pixel 50 pixels left of center lands in bin 50.
        /// </summary>
        private void PrecomputeD()
        {
            for (double angleConsidered = 0; angleConsidered < 720; angleConsidered++)
            {

                double angleInRad = angleConsidered / 360 * 2 * PI;

                // Both branches use the same formula; only the second one moves 45, 135, 225 and
                // 315 degrees on by one degree before computing.
                if (((angleConsidered > 45) && (angleConsidered < 135)) || ((angleConsidered < 315) && (angleConsidered > 225)))
                {

                    int xMultiplier = (int)(128 * (-(Math.Cos(angleInRad))) * 140 / MAX_D);
                    int yMultiplier = (int)(128 * (+(Math.Sin(angleInRad))) * 140 / MAX_D);

                    pPrecomputedMultiplierX[(int)angleConsidered] = xMultiplier;
                    pPrecomputedMultiplierY[(int)angleConsidered] = yMultiplier;

                }
                else
                {
                    if ((angleConsidered > (45 - 0.5)) && (angleConsidered < (45 + 0.5)))
                    {
                        angleInRad += (1.0 / 360) * 2 * PI;
                    }
                    if ((angleConsidered > (45 + 90 - 0.5)) && (angleConsidered < (45 + 90 + 0.5)))
                    {
                        angleInRad += (1.0 / 360) * 2 * PI;
                    }
                    if ((angleConsidered > (45 + 180 - 0.5)) && (angleConsidered < (45 + 180 + 0.5)))
                    {
                        angleInRad += (1.0 / 360) * 2 * PI;
                    }
                    if ((angleConsidered > (45 + 90 + 90 - 0.5)) && (angleConsidered < (45 + 90 + 90 + 0.5)))
                    {
                        angleInRad += (1.0 / 360) * 2 * PI;
                    }

                    int xMultiplier = (int)(128 * (-(Math.Cos(angleInRad))) * 140 / MAX_D);
                    int yMultiplier = (int)(128 * (+(Math.Sin(angleInRad))) * 140 / MAX_D);

                    pPrecomputedMultiplierX[(int)angleConsidered] = xMultiplier;
                    pPrecomputedMultiplierY[(int)angleConsidered] = yMultiplier;

                }
            }
        }

        /// <summary>
        /// The vote grid is 180 angle bins by MAX_D_VOTE distance bins; MAX_D_VOTE also serves as
        /// the lower bound of MAX_D and in the bin-to-pixel conversion.
        /// </summary>
        private const int MAX_THETA_VOTE = 180;
        private const int MAX_D_VOTE = 140;
        private int MAX_D;

        private const int MAX_ANGLE = 360;
        private const int MAX_ANGLE_MULTIPLIER = 128;
        /// <summary>
        /// Every angle conversion in this class that names PI uses this constant instead of
        /// Math.PI.
        /// </summary>
        private const double PI = 3.1415;
        private int[] pPrecomputedMultiplierX;
        private int[] pPrecomputedMultiplierY;

        /// <summary>
        /// Turns a distance in pixels and an angle in degrees into a thick pixel line: it samples
        /// one chord point per column or row inside the mask, then draws a band of half lineWidth
        /// on each side between the first and last sampled points.
        /// </summary>
        private List<Point> DrawHoughPolarLine(double D, double theta, double lineWidth)
        {
            // For normals between 45 and 135 or 225 and 315 degrees the line is flatter than the
            // diagonal and is sampled per column; otherwise per row, so each step moves at most
            // one pixel in the other axis.
            if (((theta > 45) && (theta < 135)) || ((theta < 315) && (theta > 225)))
            {
                theta = (theta / 180.0) * PI;
                double slope = Math.Cos(theta) / Math.Sin(theta);
                // This equals D / sin(theta): the row offset from the center at the center column.
                // Theta 90 degrees and D 50 give a horizontal chord 50 rows below the center.
                double x0 = D * Math.Sin(theta) + slope * D * Math.Cos(theta);

                List<Point> pointList = DrawHoughLineY((int)x0, slope);

                BresenhamThickLine bresenhamThickLine = new BresenhamThickLine(pointList[0].X, pointList[0].Y, pointList[pointList.Count - 1].X, pointList[pointList.Count - 1].Y, (0.5 * lineWidth));

                return bresenhamThickLine.GetThickLine();
            }
            else
            {
                // Adding 180 degrees keeps the tangent but flips the cosine, so the offset becomes
                // -D / cos(theta), matching the -cos X multiplier used for voting. Theta 0 and D
                // 50 give a vertical chord at column cenX - 50.
                theta += 180;
                theta = (theta / 180.0) * PI;
                double slope = Math.Sin(theta) / Math.Cos(theta);
                double y0 = D * Math.Cos(theta) + slope * D * Math.Sin(theta);

                List<Point> pointList = DrawHoughLineX((int)y0, slope);

                BresenhamThickLine bresenhamThickLine = new BresenhamThickLine(pointList[0].X, pointList[0].Y, pointList[pointList.Count - 1].X, pointList[pointList.Count - 1].Y, (0.5 * lineWidth));

                return bresenhamThickLine.GetThickLine();


            }
        }

        /// <summary>
        /// Samples one point per row from cenY - R to cenY + R - 1, with R the root of
        /// DistanceSquaredZoneB, at column cenX + x0 + (y - cenY) * slope; points outside the image
        /// or the mask are skipped, so the list can be shorter than 2R.
        /// </summary>
        private List<Point> DrawHoughLineX(int x0, double slope)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            int cenX = claddingProperties.CenterConnX;
            int cenY = claddingProperties.CenterConnY;
            int centerR = (int)Math.Sqrt(claddingProperties.DistanceSquaredZoneB);

            List<Point> pointList = new List<Point>();

            for (int y = (int)(cenY - centerR); y < (int)(cenY + centerR); y++)
            {
                int x = (int)(cenX + x0 + (y - cenY) * slope);

                int newX = x;
                int newY = y;

                if ((newX >= 0) && (newY >= 0) && (newX < imageWidth) && (newY < imageHeight))
                {
                    if (pHighestSensitivityZone[newX + newY * imageWidth] > 0)
                    {
                        pointList.Add(new Point(newX, newY));
                    }
                }
            }

            return pointList;
        }

        /// <summary>
        /// Same sampling per column: row cenY + y0 + (x - cenX) * slope for each x across the zone,
        /// keeping only points inside the image and the mask.
        /// </summary>
        private List<Point> DrawHoughLineY(int y0, double slope)
        {
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            int cenX = claddingProperties.CenterConnX;
            int cenY = claddingProperties.CenterConnY;
            int centerR = (int)Math.Sqrt(claddingProperties.DistanceSquaredZoneB);

            List<Point> pointList = new List<Point>();

            for (int x = (int)(cenX - centerR); x < (int)(cenX + centerR); x++)
            {
                int y = (int)(cenY + y0 + (x - cenX) * slope);

                int newX = x;
                int newY = y;

                if ((newX >= 0) && (newY >= 0) && (newX < imageWidth) && (newY < imageHeight))
                {
                    if (pHighestSensitivityZone[newX + newY * imageWidth] > 0)
                    {
                        pointList.Add(new Point(newX, newY));
                    }
                }
            }

            return pointList;
        }




    }
}
