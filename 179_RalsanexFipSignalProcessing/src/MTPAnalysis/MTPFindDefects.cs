/*
 * Finds surface imperfections in a fiber end-face image and files each one as a scratch or a
 * defect under zone 0 or zone 1 of a CmaxV2Measure. The constructor computes border and LoG
 * matrices once. Setters then adjust the tip type, transceiver type, target gray level,
 * illumination fit and usable mask. FindDefects runs three steps in order: SelectPixels marks
 * candidate pixels and fills the box means and median gray level; ProcessLabels groups, filters,
 * measures and files labels; ProcessForSensitiveScratches adds Hough-based scratches. The later
 * steps read the instance buffers and median left by SelectPixels.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Fip.Models;
using System.Drawing;
using Ralsanex.Algorithms;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
#pragma warning disable CA1416 // Validate platform compatibility

    /// <summary>
    /// Each instance is tied to the image and cladding description given at construction. The
    /// border and LoG matrices are computed once in the constructor. The convolution buffers, the
    /// selection matrix and medianGrayscale are rewritten by every SelectPixels run. Results are
    /// appended to the criterion lists of the measure passed to FindDefects, and nothing here
    /// clears those lists first.
    /// </summary>
    class MTPFindDefects
    {
        #region private members

        /// <summary>
        /// Supplies the image width, height, total pixel count, grayscale matrix and the
        /// MinXCenter..MaxXCenter by MinYCenter..MaxYCenter window that most loops scan. In every
        /// per-pixel array here, pixel (x, y) lives at index x + y * ImageWidth.
        /// </summary>
        private ImageProperties imageProperties;
        /// <summary>
        /// Supplies the connector center (CenterConnX, CenterConnY) and the radii RadiusZoneA and
        /// RadiusZoneB. Nearly every geometric test below compares a squared distance from that
        /// center with the square of one of these radii, so no square root is taken per pixel.
        /// </summary>
        private CladdingProperties claddingProperties;

        /// <summary>
        /// One byte per pixel, where zero marks a pixel to exclude. The constructor fills it with
        /// 1, and setUsableRegionMask replaces the reference with the caller's array. It clears
        /// selections at the end of SelectPixels and drives the neighbour test in isWhiteEdgeLabel.
        /// It is also box-filtered for the new-tip edge test and handed to MTPOFSDefect.
        /// </summary>
        private byte[] pUsableRegionMask;
        /// <summary>
        /// Per-pixel selection code built in ordered passes by SelectPixels and then labelled by
        /// ComputeLabels. The codes written here are: 0 unselected, 41 bright against the 21x21
        /// mean, 30 and 31 painted neighbourhoods, 35 suppressed, 128 dark or strong-response, 129
        /// bright, and 64 and 65 halos around 128 and 129. Later passes compare against these exact
        /// values, so changing one code means changing every test that reads it.
        /// </summary>
        private int[] pSelectedPixelsMatrix;

        // Marr-Hildreth members, computed at initialization (constructor)
        private int[] pBordersMatrix;
        /// <summary>
        /// LoG response per pixel, filled by MTPMarrHildreth in the constructor together with
        /// pBordersMatrix, whose value 1 makes several selection passes skip a pixel. Label
        /// statistics keep the highest and lowest LoG per label. The fixed LoG thresholds in
        /// SelectPixels, ProcessLabels and the label filters are on this same integer scale.
        /// </summary>
        private int[] pLoGMatrix;

        // Convolution, used for local brightness bias removal
        private int[] pLargeConvolution;
        /// <summary>
        /// pCloseConvolution holds the 21x21 box mean of the raw grayscale image.
        /// pLargeConvolution, declared just above, holds the 61x61 box mean of the frame handed to
        /// FastFilter. Both are written only inside the clamped center window. A pixel minus one of
        /// these means gives the local contrast used by the selection and label tests, where
        /// negative means darker than the surroundings.
        /// </summary>
        private int[] pCloseConvolution;

        // boolean to know if elligouies illumination fit is OK
        private bool isGoodIlluminationFit;
        // target grayscale used outside of the cladding when filtering
        private byte targetGrayscale;
        // boolean to know if it is a the new MTP Tip
        private bool newMTPTip;

        // boolean to know if it is a MPO transceiver
        private bool isMPOTransceiver;
        //median grayscale within the cladding for MTP, needed to track abnormal sizes
        private int medianGrayscale;
        #endregion

        #region constructors

        /// <summary>
        /// Faster processing for pixel selection, divide computation on three steps
        /// 1 - pixel selection
        /// 2 - labelling
        ///
        /// </summary>
        /// <param name="imageProperties"></param>
        /// <param name="claddingProperties"></param>
        public MTPFindDefects(ImageProperties imageProperties, CladdingProperties claddingProperties)
        {
            // load image properties and image informations.
            this.imageProperties = imageProperties;
            // Both property objects are kept by reference. Every buffer below is sized once from
            // TotalPixels, so each per-pixel array shares the indexing of the grayscale matrix.
            this.claddingProperties = claddingProperties;
            int imageSize = this.imageProperties.TotalPixels;

            // initialize important inputs
            this.pUsableRegionMask = new byte[imageSize];
            // The defaults are: not an MPO transceiver, illumination fit not good, old tip, and
            // target gray level 180. SelectPixels and ProcessLabels read these fields during
            // FindDefects, so a setter only takes effect if it is called before that.
            this.isMPOTransceiver = false;
            // With this all-ones default and no call to setUsableRegionMask, the dust-rejection
            // pass clears nothing, and the old-tip branch of isWhiteEdgeLabel finds no excluded
            // neighbours.
            for (int index = 0; index < imageSize; index++)
            {
                pUsableRegionMask[index] = 1;
            }
            this.isGoodIlluminationFit = false;
            // FastFilter writes this value into every frame pixel farther than RadiusZoneB from
            // the center before taking the 61x61 mean. It therefore sets the brightness that the
            // large mean sees near and beyond the cladding edge.
            this.targetGrayscale = 180;
            this.newMTPTip = false;

            // initialize MTP variables
            this.pSelectedPixelsMatrix = new int[imageSize];
            // These arrays are full-size, but only the center window is ever written, so entries
            // outside it keep their zero from allocation.
            this.pLargeConvolution = new int[imageSize];
            this.pCloseConvolution = new int[imageSize];

            // compute Marr-Hildreth borders matrix from the original grayscale image
            MTPMarrHildreth marrHildreth = new MTPMarrHildreth(this.imageProperties, this.claddingProperties);
            // Allocates and fills pBordersMatrix and pLoGMatrix through ref parameters; both
            // fields are null until this call returns. They are derived from the grayscale image
            // as it is at construction and are not recomputed later.
            marrHildreth.ComputeZoneCrossingsFast(ref pBordersMatrix, ref pLoGMatrix);
        }

        #endregion

        #region public

        /// <summary>
        /// Need to assign a usable region when we import an image, else it will be taken as a default (equal to 1 for all pixels).
        /// </summary>
        /// <param name="pUsableRegionMask"></param>
        public void setUsableRegionMask(byte[] pUsableRegionMask)
        {
            // Stored by reference, not copied. The array must have TotalPixels entries, because it
            // is indexed with the same x + y * width scheme as the image. Call this before
            // FindDefects for it to affect selection.
            this.pUsableRegionMask = pUsableRegionMask;
        }

        /// <summary>
        /// Useful to call this function if we deal with a new MTP Tip in order to change a little bit the algorithm 
        /// </summary>
        /// <param name="newMTPTip"></param>
        public void setNewMTPTip(bool newMTPTip)
        {
            // Switches many thresholds and steps. The new tip uses a wider stdev and larger LoG
            // limits and adds a second labelling pass inside SelectPixels. It uses coarse rather
            // than sensitive Hough scratch measurement. It also runs neighbour removal and size
            // correction after ProcessLabels.
            this.newMTPTip = newMTPTip;
        }

        /// <summary>
        /// Useful to call this function if we de, if the transceiver is a MPO transceiver
        /// RT980           MPO             0.138           0.14
        /// RT985           MPO             0.229           0.13
        /// RT990           MPO             0.232           0.12
        /// RT995           MPO             0.216           0.14
        /// median value of parameter: 0.1884
        /// </summary>
        /// <param name="mpoTransceiver"></param>
        public void setMPOTransceiver(bool mpoTransceiver)
        {
            // When set, SelectPixels widens the dark and bright margins around the median to 60
            // and 70 and raises both LoG limits. ProcessLabels also drops any candidate whose
            // circle fit is large, lies close to the fit origin and closely matches its points.
            this.isMPOTransceiver = mpoTransceiver;
        }

        /// <summary>
        /// Initializing target grayscale for the fibers.
        /// </summary>
        /// <param name="targetGrayScale"></param>
        public void setTargetGrayscale(byte targetGrayScale)
        {
            // Only FastFilter reads this value, when it replaces pixels outside RadiusZoneB before
            // the large box mean.
            this.targetGrayscale = targetGrayScale;
        }

        /// <summary>
        /// Initializing boolean to know if illumination fit is acceptable for MTP society
        /// </summary>
        /// <param name="bGoodIlluminationFit"></param>
        public void setGoodIlluminationFit(bool bGoodIlluminationFit)
        {
            // Read in two places. SelectPixels uses it to enable the dark-fiber pass, on the old
            // tip only. ProcessLabels uses it to enable the weight-based trigger rule.
            this.isGoodIlluminationFit = bGoodIlluminationFit;
        }

        /// <summary>
        /// Used to find defects from the selected pixels.
        /// </summary>
        /// <param name="measure"></param>
        public void FindDefects(CmaxV2Measure measure)
        {
            // initialize defect matrix
            SelectPixels(measure);
            // The order is required. SelectPixels leaves the selection matrix, both convolution
            // buffers and medianGrayscale, and ProcessLabels reads all of them while labelling and
            // testing candidates.
            ProcessLabels(measure);
            // Hough scratches are added after the new-tip neighbour removal and size correction
            // inside ProcessLabels, so those corrections never touch them.
            ProcessForSensitiveScratches(measure);
        }

        /// <summary>
        /// Dedicated label processing to find defects, where some criteria are easly measurable and some defects are matched directly.
        /// </summary>
        private void ProcessLabels(CmaxV2Measure measure)
        {
            // Geometric image information
            int CenterConnX = this.claddingProperties.CenterConnX;
            // Labels the selected pixels and keeps each label that passes at least one trigger
            // rule and is not mostly in the edge ring. It then drops known false-positive shapes,
            // measures each survivor as a scratch or defect, and files it under the first matching
            // criterion of zone 0 or zone 1.
            int CenterConnY = this.claddingProperties.CenterConnY;
            int radiusZoneA = this.claddingProperties.RadiusZoneA;
            int radiusZoneB = this.claddingProperties.RadiusZoneB;
            int imageWidth = this.imageProperties.ImageWidth;
            int imageHeight = this.imageProperties.ImageHeight;
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;
            int minXCenter = this.imageProperties.MinXCenter;
            int maxXCenter = this.imageProperties.MaxXCenter;
            int minYCenter = this.imageProperties.MinYCenter;
            int maxYCenter = this.imageProperties.MaxYCenter;

            int[] pLabels;
            List<labelinfo> finalLabelsCharacteristics;

            // 2 - process labels
            // compute parameters for each labels
            // fill up matrix labels
            ComputeLabels(out pLabels, out finalLabelsCharacteristics);
            // Box-filtered usable mask, computed once for all labels. Only the new-tip branch of
            // isWhiteEdgeLabel reads it.
            int[] pFilteredUsableRegion = FilterUsableRegionMask();

            // select defect information in a list, keep information of a label number, and sort them on zone and imperfection type/ defect type
            for (int index = 0; index < finalLabelsCharacteristics.Count; index++)
            {
                // A label becomes a candidate when any rule holds. These cover a strong positive
                // LoG (above 18000, or 28000 on the new tip), or a LoG below -50000. They also
                // cover a mean contrast under -12 over more than 150 pixels, or a gray level more
                // than 40 under the median. The rest pair a brightness condition with the
                // illumination fit or a negative LoG. Example: 200 pixels averaging -15 pass the
                // third rule.
                if ((finalLabelsCharacteristics[index].highestLoG > 18000 && !this.newMTPTip)
                    || (finalLabelsCharacteristics[index].highestLoG > 28000 && this.newMTPTip)
                    || (finalLabelsCharacteristics[index].lowestLoG < -50000)
                    || (finalLabelsCharacteristics[index].averageDarkPixel < -12 && finalLabelsCharacteristics[index].pixelcount > 150)
                    || (finalLabelsCharacteristics[index].darkestAbsolutePixel < medianGrayscale - 40)
                    || (finalLabelsCharacteristics[index].weight < -8000 && finalLabelsCharacteristics[index].whitestPixel > 10 && this.isGoodIlluminationFit)
                    || (finalLabelsCharacteristics[index].lowestLoG < -41600 && finalLabelsCharacteristics[index].whitestPixel > 10)
                    || (finalLabelsCharacteristics[index].lowestLoG < -17920 && finalLabelsCharacteristics[index].whitestPixel > 7 && this.newMTPTip)
                    )
                {
                    // ComputeLabels counts in pixelcountExcludedZone the pixels in the ring
                    // between 0.9 and 1.0 of RadiusZoneB. A label with 70% or more of its pixels
                    // in that ring is not processed. Example: 100 pixels with 70 in the ring fail,
                    // since 70 is not below 70.
                    if (finalLabelsCharacteristics[index].pixelcountExcludedZone < (0.7 * finalLabelsCharacteristics[index].pixelcount))
                    {
                        // Note:
                        //  A defect is a large detection with coordinates.
                        //  A fiber is a cluster of defects (color coded), located with a number.
                        //  An imperfection is a contiguous cluster of pixels.
                        //  An extended imperfection is a contiguous cluster of pixels with geometric parameters.
                        List<Point> defectPtsWithBorders = new List<Point>();
                        // Gathers the label's pixels by scanning its bounding box. The recorded
                        // maxX and maxY are inclusive, hence the + 1. Values in pLabels equal the
                        // index into finalLabelsCharacteristics.
                        for (int x = finalLabelsCharacteristics[index].minX; x < finalLabelsCharacteristics[index].maxX + 1; x++)
                        {
                            for (int y = finalLabelsCharacteristics[index].minY; y < finalLabelsCharacteristics[index].maxY + 1; y++)
                            {
                                if (pLabels[x + y * imageWidth] == index)
                                {
                                    defectPtsWithBorders.Add(new Point(x, y));
                                }
                            }
                        }

                         // MPO only: a fresh circle fit is solved on all pixels of this label
                         // before any other filter runs.
                         if (this.isMPOTransceiver)
                        {
                            AGECircleFit circleFitAGE = new AGECircleFit(imageProperties, claddingProperties);
                            circleFitAGE.SolveFit(defectPtsWithBorders);
                            CircleParameters parameters = circleFitAGE.GetParameters();

                            if (parameters.diameter > 15)
                            {
                                double distToCircleCenter = circleFitAGE.GetAverageDistance(defectPtsWithBorders);
                                double distOfCircleFitCenter = Math.Sqrt(Math.Pow(parameters.center.X, 2) + Math.Pow(parameters.center.Y, 2));
                                // Both conditions must hold for the label to be skipped without
                                // being recorded. A fit diameter of 15 or less never skips,
                                // whatever the distances.
                                if (distToCircleCenter < 2 && distOfCircleFitCenter < 15)
                                {
                                    continue;
                                }
                            }
                        }

                        // Three shape filters remove known false positives. The || short-circuits,
                        // so the later tests, including the circle fit inside isDarkCoreLabel, run
                        // only when the earlier ones return false.
                        if (isIlluminatedCoreLabel(defectPtsWithBorders, finalLabelsCharacteristics[index])
                            || isDarkCoreLabel(defectPtsWithBorders, finalLabelsCharacteristics[index])
                            || isWhiteEdgeLabel(pFilteredUsableRegion, defectPtsWithBorders, finalLabelsCharacteristics[index]))
                        {
                            // Skipped labels never get isDefect or isScratch set here, so
                            // RemoveBigDefectsNeighbours does not look for them in the criterion
                            // lists.
                            continue;
                        }

                        // rationale added to remove the label of a maximum of 1 pixel 
                        if (defectPtsWithBorders.Count > 1)
                        {
                            // compute eligibility for scratch
                            ExtendedScratch extendedScratch = new ExtendedScratch(MTPDefectMeasurement.GetCoarseScratchParameters(this.imageProperties, this.claddingProperties, defectPtsWithBorders));

                            // A label that the coarse scratch measurement reports as valid is
                            // handled as a scratch. Any other label is measured again with
                            // GetDefectParameters and handled as a defect.
                            if ((extendedScratch != null) && extendedScratch.IsValid)
                            { // it is likely to be a scratch
                                // A valid scratch with no coordinates is dropped entirely and does
                                // not fall back to the defect branch.
                                if (extendedScratch.Coordinates.Count > 0)
                                {
                                    // Zone choice: an item whose closest point lies within half of
                                    // Zones[0].ExternalDiameter goes to zone 0, and anything else
                                    // goes to zone 1, so at least two zones must exist. Example:
                                    // with ExternalDiameter 50, MinDistanceFromCenter 24 files
                                    // under zone 0 and 26 under zone 1.
                                    if (extendedScratch.MinDistanceFromCenter < measure.AnalysisSetup.Zones[0].ExternalDiameter / 2)
                                    { // Obviously, if we measure a scratch coarsly, we just measure the width of the scratch
                                        // Criteria are tried in list order, and the first whose
                                        // half-open range [MinimumSize, MaximumSize) contains the
                                        // width wins. A width outside every range is not recorded.
                                        // Example: with ranges [0,3) and [3,10), a width of 3
                                        // files under the second.
                                        for (int criterionIndex = 0; criterionIndex < measure.AnalysisSetup.Zones[0].ScratchesCriteria.Count; criterionIndex++)
                                        {
                                            Criterion<Scratch> tmpCriterion =
                                                measure.AnalysisSetup.Zones[0].ScratchesCriteria[criterionIndex] as
                                                    Criterion<Scratch>;
                                            if ((extendedScratch.Width >= tmpCriterion.MinimumSize) &&
                                                (extendedScratch.Width < tmpCriterion.MaximumSize))
                                            {
                                                // The label number on the scratch, together with the
                                                // zone and criterion index on the label, lets
                                                // RemoveBigDefectsNeighbours later find and remove
                                                // exactly this entry.
                                                extendedScratch.LabelNumber = index;
                                                finalLabelsCharacteristics[index].isScratch = true;
                                                finalLabelsCharacteristics[index].zoneAdded = 0;
                                                finalLabelsCharacteristics[index].criterionAdded = criterionIndex;
                                                measure.AnalysisSetup.Zones[0].ScratchesCriteria[criterionIndex].Results
                                                    .Imperfections.Add(extendedScratch);
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same first-match search on width, for zone 1.
                                        for (int criterionIndex = 0; criterionIndex < measure.AnalysisSetup.Zones[1].ScratchesCriteria.Count; criterionIndex++)
                                        {
                                            Criterion<Scratch> tmpCriterion =
                                                measure.AnalysisSetup.Zones[1].ScratchesCriteria[criterionIndex] as
                                                    Criterion<Scratch>;
                                            if ((extendedScratch.Width >= tmpCriterion.MinimumSize) &&
                                                (extendedScratch.Width < tmpCriterion.MaximumSize))
                                            {
                                                extendedScratch.LabelNumber = index;
                                                finalLabelsCharacteristics[index].isScratch = true;
                                                finalLabelsCharacteristics[index].zoneAdded = 1;
                                                finalLabelsCharacteristics[index].criterionAdded = criterionIndex;
                                                measure.AnalysisSetup.Zones[1].ScratchesCriteria[criterionIndex].Results
                                                    .Imperfections.Add(extendedScratch);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // compute eligibility for defect
                                ExtendedDefect extendedDefect = new ExtendedDefect(MTPDefectMeasurement.GetDefectParameters(this.imageProperties, this.claddingProperties, defectPtsWithBorders));
                                // When defect measurement yields no coordinates, nothing is
                                // recorded for this label.
                                if (extendedDefect.Coordinates.Count > 0)
                                {
                                    if (extendedDefect.MinDistanceFromCenter < measure.AnalysisSetup.Zones[0].ExternalDiameter / 2)
                                    { // It is a defect, measured in the core
                                        for (int criterionIndex = 0; criterionIndex < measure.AnalysisSetup.Zones[0].DefectsCriteria.Count; criterionIndex++)
                                        {
                                            Criterion<Defect> tmpCriterion = measure.AnalysisSetup.Zones[0].DefectsCriteria[criterionIndex] as Criterion<Defect>;
                                            // Defects are matched on Diameter with the same
                                            // half-open ranges and first-match rule used for
                                            // scratches.
                                            if ((extendedDefect.Diameter >= tmpCriterion.MinimumSize) && (extendedDefect.Diameter < tmpCriterion.MaximumSize))
                                            {
                                                extendedDefect.LabelNumber = index;
                                                finalLabelsCharacteristics[index].isDefect = true;
                                                finalLabelsCharacteristics[index].zoneAdded = 0;
                                                finalLabelsCharacteristics[index].criterionAdded = criterionIndex;
                                                measure.AnalysisSetup.Zones[0].DefectsCriteria[criterionIndex].Results.Imperfections.Add(extendedDefect);
                                                break;
                                            }
                                        }
                                    }
                                    else // It is a defect, measured in the cladding
                                    {
                                        // Same first-match search on diameter, for zone 1.
                                        for (int criterionIndex = 0; criterionIndex < measure.AnalysisSetup.Zones[1].DefectsCriteria.Count; criterionIndex++)
                                        {
                                            Criterion<Defect> tmpCriterion = measure.AnalysisSetup.Zones[1].DefectsCriteria[criterionIndex] as Criterion<Defect>;
                                            if ((extendedDefect.Diameter >= tmpCriterion.MinimumSize) && (extendedDefect.Diameter < tmpCriterion.MaximumSize))
                                            {
                                                extendedDefect.LabelNumber = index;
                                                finalLabelsCharacteristics[index].isDefect = true;
                                                finalLabelsCharacteristics[index].zoneAdded = 1;
                                                finalLabelsCharacteristics[index].criterionAdded = criterionIndex;
                                                measure.AnalysisSetup.Zones[1].DefectsCriteria[criterionIndex].Results.Imperfections.Add(extendedDefect);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // New tip only, in this order. Neighbour removal finds entries through the zoneAdded
            // and criterionAdded values recorded above. SizeCorrection then moves entries between
            // criteria, so running it first would leave those recorded indices stale.
            if (this.newMTPTip)
            {
                RemoveBigDefectsNeighbours(measure, pLabels, finalLabelsCharacteristics);
                SizeCorrection(measure, pLabels);
            }
        }

        /// <summary>
        /// Removing false positives detected in highly curved wall edge at a high speed, called after processing labels and initialize the pLabels matrix
        /// </summary>
        /// <param name="pFilteredUsableRegion"></param>
        /// <param name="defectPts"></param>
        /// <param name="labelCharacteristics"></param>
        private bool isWhiteEdgeLabel(int[] pFilteredUsableRegion, List<Point> defectPts, labelinfo labelCharacteristics)
        {
            // Geometric image information
            int imageWidth = this.imageProperties.ImageWidth;
            // Returns true when more than 40% of a label's border points touch the excluded part
            // of the usable region. On the new tip, the absolute LoG averages must also be low.
            // The new-tip branch reads the box-filtered mask, and the old-tip branch checks the
            // eight neighbours in the raw mask.
            int imageHeight = this.imageProperties.ImageHeight;
            // remove fp in edge of highly curved noisy wall

            if (this.newMTPTip)
            {
                // Border points come from DefectsBorders.GetBordersPts. averageLoG averages
                // absolute LoG over in-fiber points only, and averageAbsLoG averages it over all
                // border points.
                List<Point> defectPtsBorders = DefectsBorders.GetBordersPts(defectPts, imageWidth, imageHeight);
                int pointsOutsideOfFiber = 0;
                double averageLoG = 0;
                double averageAbsLoG = 0;
                for (int index = 0; index < defectPtsBorders.Count; index++)
                {
                    Point tmpPoint = defectPtsBorders[index];
                    // A filtered mask value under 200 counts the point as outside the fiber, and
                    // its LoG goes only into the all-points sum.
                    if (pFilteredUsableRegion[tmpPoint.X + tmpPoint.Y * imageWidth] < 200) 
                    {
                        pointsOutsideOfFiber++; 
                        averageAbsLoG += Math.Abs(pLoGMatrix[tmpPoint.X + tmpPoint.Y * imageWidth]);
                    }
                    else
                    {
                        averageLoG += Math.Abs(pLoGMatrix[tmpPoint.X + tmpPoint.Y * imageWidth]);
                        averageAbsLoG += Math.Abs(pLoGMatrix[tmpPoint.X + tmpPoint.Y * imageWidth]);
                    }
                }
                // The guards avoid division by zero when every border point is outside or when no
                // border point exists; the sum then stays as accumulated. Example: 10 border
                // points with 5 outside and an inside sum of 30000 give averageLoG 6000. That is
                // under 9600, and 5 > 4 passes the 40% test.
                if ((defectPtsBorders.Count - pointsOutsideOfFiber) != 0) { averageLoG /= (defectPtsBorders.Count - pointsOutsideOfFiber); }
                if (defectPtsBorders.Count != 0) { averageAbsLoG /= defectPtsBorders.Count; }
                if ((pointsOutsideOfFiber > 0.4 * defectPtsBorders.Count) && (averageLoG < 9600) && (averageAbsLoG < 25600))
                {
                    return true;
                }
            }
            else
            {
                List<Point> defectPtsBorders = DefectsBorders.GetBordersPts(defectPts, imageWidth, imageHeight);
                int pointsOutsideOfFiber = 0;
                // evaluate border size
                for (int index = 0; index < defectPtsBorders.Count; index++)
                {
                    Point tmpPoint = defectPtsBorders[index];
                    // Any of the eight neighbours with mask value 0 counts the point once; the
                    // else-if chain stops at the first hit. The neighbour indexes reach one pixel
                    // beyond the point in every direction.
                    if (pUsableRegionMask[(tmpPoint.X - 1) + (tmpPoint.Y - 1) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                    else if (pUsableRegionMask[(tmpPoint.X - 1) + (tmpPoint.Y) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                    else if (pUsableRegionMask[(tmpPoint.X) + (tmpPoint.Y - 1) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                    else if (pUsableRegionMask[(tmpPoint.X + 1) + (tmpPoint.Y + 1) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                    else if (pUsableRegionMask[(tmpPoint.X + 1) + (tmpPoint.Y) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                    else if (pUsableRegionMask[(tmpPoint.X) + (tmpPoint.Y + 1) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                    else if (pUsableRegionMask[(tmpPoint.X - 1) + (tmpPoint.Y + 1) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                    else if (pUsableRegionMask[(tmpPoint.X + 1) + (tmpPoint.Y - 1) * imageWidth] == 0)
                    { pointsOutsideOfFiber++; }
                }
                // Example: 20 border points need at least 9 that touch an excluded pixel, because
                // 8 is not above 0.4 * 20.
                if (pointsOutsideOfFiber > 0.4 * defectPtsBorders.Count)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Dedicated size correction to find defects, where some criteria are easly measurable and some defects are matched directly.
        /// </summary>
        private void SizeCorrection(CmaxV2Measure measure, int[] pLabels)
        {
            // Geometric image information
            int imageWidth = this.imageProperties.ImageWidth;
            // Every width or diameter above 1.25 is replaced with 1.06 * old - 0.89. Example: a
            // width of 5 becomes 4.41. An item that falls below its criterion's MinimumSize moves
            // to the criterion one index lower in the same zone. An item in criterion 0 stays
            // where it is even if it is too small.
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;

            // Loading kind of defects
            for (int zoneIndex = 0; zoneIndex < measure.AnalysisSetup.Zones.Count; zoneIndex++)
            {
                Zone tmpZone = measure.AnalysisSetup.Zones[zoneIndex];

                for (int scratchCriterionIndex = 0; scratchCriterionIndex < tmpZone.ScratchesCriteria.Count; scratchCriterionIndex++)
                {
                    Criterion<Scratch> tmpCriterion = tmpZone.ScratchesCriteria[scratchCriterionIndex];

                    // This uses an index loop rather than foreach, because items are removed from
                    // the list while it is being iterated.
                    for (int scratchIndex = 0; scratchIndex < tmpCriterion.Results.Imperfections.Count; scratchIndex++)
                    {
                        Scratch tmpscratch = tmpCriterion.Results.Imperfections[scratchIndex];
                        if (tmpscratch.Width > 1.25)
                        {
                            tmpscratch.Width = 1.06 * tmpscratch.Width - 0.89;
                        }

                        // Scratches are checked for a move whether or not their width was
                        // corrected. Defects are checked only inside the correction branch.
                        if (tmpscratch.Width < tmpCriterion.MinimumSize && scratchCriterionIndex > 0)
                        {
                            tmpZone.ScratchesCriteria[scratchCriterionIndex - 1].Results.Imperfections.Add(tmpscratch);
                            tmpCriterion.Results.Imperfections.Remove(tmpscratch);
                            // Stepping the index back after Remove keeps the item that shifted
                            // into this slot from being skipped.
                            scratchIndex--;
                        }
                    }
                }
            }

            // Loading kind of defects
            for (int zoneIndex = 0; zoneIndex < measure.AnalysisSetup.Zones.Count; zoneIndex++)
            {
                Zone tmpZone = measure.AnalysisSetup.Zones[zoneIndex];

                // first take rid of the infitesimal defects
                for (int defectCriterionIndex = 0; defectCriterionIndex < tmpZone.DefectsCriteria.Count; defectCriterionIndex++)
                {
                    Criterion<Defect> tmpCriterion = tmpZone.DefectsCriteria[defectCriterionIndex];

                    for (int defectIndex = 0; defectIndex < tmpCriterion.Results.Imperfections.Count; defectIndex++)
                    {
                        Defect tmpDefect = tmpCriterion.Results.Imperfections[defectIndex];
                        if (tmpDefect.Diameter > 1.25)
                        {
                            // At the threshold, 1.25 would map to 0.435, so values just above 1.25
                            // shrink to about a third. From about 14.8 upward the correction
                            // increases the size instead.
                            tmpDefect.Diameter = 1.06 * tmpDefect.Diameter - 0.89;
                            if (tmpDefect.Diameter < tmpCriterion.MinimumSize && defectCriterionIndex > 0)
                            {
                                tmpZone.DefectsCriteria[defectCriterionIndex - 1].Results.Imperfections.Add(tmpDefect);
                                tmpCriterion.Results.Imperfections.Remove(tmpDefect);
                                defectIndex--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove defects that are located at distance from each others, due to edge overlapping challenges in detecting defects or labelling bias
        /// </summary>
        /// <param name="pLabels"></param>
        /// <param name="finalLabelsCharacteristics"></param>
        private void RemoveBigDefectsNeighbours(CmaxV2Measure measure, int[] pLabels, List<labelinfo> finalLabelsCharacteristics)
        {
            // For each recorded scratch, collects the label numbers found within 5 pixels of any
            // of its coordinates. It removes a neighbouring defect or scratch that has fewer
            // coordinates and whose whitestPixel contrast is under 20. The outer loop repeats only
            // when a scratch was removed in a pass; defect removals alone end the loop.
            int imageWidth = this.imageProperties.ImageWidth;
            bool erasedImperfection;
            do
            {
                erasedImperfection = false;
                for (int zoneIndex = 0; zoneIndex < measure.AnalysisSetup.Zones.Count; zoneIndex++)
                {
                    Zone tmpZone = measure.AnalysisSetup.Zones[zoneIndex];

                    for (int scratchCriterionIndex = 0; scratchCriterionIndex < tmpZone.ScratchesCriteria.Count; scratchCriterionIndex++)
                    {
                        Criterion<Scratch> tmpCriterion = tmpZone.ScratchesCriteria[scratchCriterionIndex];

                        for (int scratchIndex = 0; scratchIndex < tmpCriterion.Results.Imperfections.Count; scratchIndex++)
                        {
                            // The cast requires every scratch in these lists to be an
                            // ExtendedScratch. The Hough scratches from
                            // ProcessForSensitiveScratches are added only after this method has
                            // finished.
                            ExtendedScratch tmpscratch = (ExtendedScratch)tmpCriterion.Results.Imperfections[scratchIndex];
                            // find neighbours
                            List<int> neighboursNum = new List<int>();
                            for (int pixIndex = 0; pixIndex < tmpscratch.Coordinates.Count; pixIndex++)
                            {
                                Point tmpPoint = tmpscratch.Coordinates[pixIndex];
                                // An 11x11 window is centered on each scratch pixel without bounds
                                // checks, so scratch coordinates must lie at least 5 pixels inside
                                // the image.
                                for (int y = -5; y < 6; y++)
                                {
                                    for (int x = -5; x < 6; x++)
                                    {
                                        // Only label values of 11 or more are collected, and the
                                        // scratch's own label is excluded.
                                        if (pLabels[(tmpPoint.X + x) + (tmpPoint.Y + y) * imageWidth] >= 11
                                            && pLabels[(tmpPoint.X + x) + (tmpPoint.Y + y) * imageWidth] != tmpscratch.LabelNumber)
                                        {
                                            neighboursNum.Add(pLabels[(tmpPoint.X + x) + (tmpPoint.Y + y) * imageWidth]);
                                        }
                                    }
                                }
                            }
                            // Sorting and then dropping one of each adjacent equal pair leaves
                            // each label number once. Example: [14, 12, 14, 12] sorts to [12, 12,
                            // 14, 14] and reduces to [12, 14].
                            neighboursNum.Sort();
                            int duplicateIndex = 0;
                            while (duplicateIndex < neighboursNum.Count - 1)
                            {
                                if (neighboursNum[duplicateIndex] == neighboursNum[duplicateIndex + 1])
                                {
                                    neighboursNum.RemoveAt(duplicateIndex);
                                }
                                else
                                {
                                    duplicateIndex++;
                                }
                            }
                            for (int neighbourIndex = 0; neighbourIndex < neighboursNum.Count; neighbourIndex++)
                            {
                                // Neighbour labels are collected whether or not they were
                                // recorded. isDefect and isScratch decide which list to search,
                                // using the zone and criterion saved when the label was filed.
                                if (finalLabelsCharacteristics[neighboursNum[neighbourIndex]].isDefect)
                                {
                                    int removingIndex = -1;
                                    Criterion<Defect> tmpCriterionToRemove = (Criterion<Defect>)measure.AnalysisSetup.Zones[finalLabelsCharacteristics[neighboursNum[neighbourIndex]].zoneAdded].DefectsCriteria[finalLabelsCharacteristics[neighboursNum[neighbourIndex]].criterionAdded];
                                    for (int defectIndex = 0; defectIndex < tmpCriterionToRemove.Results.Imperfections.Count; defectIndex++)
                                    {
                                        // When several entries carry this label, the last one
                                        // wins. When none does, removingIndex stays -1 and nothing
                                        // is removed.
                                        if (neighboursNum[neighbourIndex] == ((ExtendedDefect)tmpCriterionToRemove.Results.Imperfections[defectIndex]).LabelNumber)
                                        {
                                            removingIndex = defectIndex;
                                        }
                                    }

                                    // we remove the defect if the scratch is bigger
                                    if ((removingIndex != -1) && (tmpCriterionToRemove.Results.Imperfections[removingIndex].Coordinates.Count < tmpscratch.Coordinates.Count) && (finalLabelsCharacteristics[((ExtendedDefect)tmpCriterionToRemove.Results.Imperfections[removingIndex]).LabelNumber].whitestPixel < 20))
                                    {
                                        // Removing by index drops only that one entry, and the
                                        // scratch driving the search is untouched.
                                        tmpCriterionToRemove.Results.Imperfections.RemoveAt(removingIndex);
                                    }
                                }
                                else if (finalLabelsCharacteristics[neighboursNum[neighbourIndex]].isScratch)
                                {
                                    int removingIndex = -1;
                                    Criterion<Scratch> tmpCriterionToRemove = (Criterion<Scratch>)measure.AnalysisSetup.Zones[finalLabelsCharacteristics[neighboursNum[neighbourIndex]].zoneAdded].ScratchesCriteria[finalLabelsCharacteristics[neighboursNum[neighbourIndex]].criterionAdded];
                                    for (int defectIndex = 0; defectIndex < tmpCriterionToRemove.Results.Imperfections.Count; defectIndex++)
                                    {
                                        if (neighboursNum[neighbourIndex] == ((ExtendedScratch)tmpCriterionToRemove.Results.Imperfections[defectIndex]).LabelNumber)
                                        {
                                            removingIndex = defectIndex;
                                        }
                                    }

                                    // we remove the scratch if the scratch is smaller
                                    if ((removingIndex != -1) && (tmpCriterionToRemove.Results.Imperfections[removingIndex].Coordinates.Count < tmpscratch.Coordinates.Count) && (finalLabelsCharacteristics[((ExtendedScratch)tmpCriterionToRemove.Results.Imperfections[removingIndex]).LabelNumber].whitestPixel < 20))
                                    {
                                        tmpCriterionToRemove.Results.Imperfections.RemoveAt(removingIndex);
                                        // A removed scratch triggers another full pass over all
                                        // zones and criteria once this pass ends.
                                        erasedImperfection = true;
                                    }
                                }
                            }
                        }
                    }
                }
            } while (erasedImperfection);
        }

        /// <summary>
        /// Identify noisy defect located in center of a fiber, can be deadsurface or atypical defects with noisy measurement of parameters.
        /// </summary>
        /// <param name="defectPts"></param>
        /// <param name="labelCharacteristics"></param>
        /// <returns></returns>
        private bool isIlluminatedCoreLabel(List<Point> defectPts, labelinfo labelCharacteristics)
        {
            // assume it is false
            bool isIlluminatedCoreWrongLabel = false;

            // Geometric image information
            int imageWidth = this.imageProperties.ImageWidth;
            // Returns true for a label lying wholly inside RadiusZoneA that is never much darker
            // than its 61x61 mean and has a strongly negative LoG. Its border points must also
            // form an even ring around a centroid within 25 pixels of the connector center.
            // ProcessLabels skips such labels.
            int imageHeight = this.imageProperties.ImageHeight;
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;
            int minXCenter = this.imageProperties.MinXCenter;
            int maxXCenter = this.imageProperties.MaxXCenter;
            int minYCenter = this.imageProperties.MinYCenter;
            int maxYCenter = this.imageProperties.MaxYCenter;

            // removing tree fake positives in bright core which is the macbeth of the fibers
            int CenterConnX = this.claddingProperties.CenterConnX;
            int CenterConnY = this.claddingProperties.CenterConnY;
            int radiusZoneA = this.claddingProperties.RadiusZoneA;
            int radiusZoneB = this.claddingProperties.RadiusZoneB;
            // A maximum squared distance below RadiusZoneA squared means every pixel of the label
            // lies inside zone A.
            if (labelCharacteristics.maximumDistancesquaredFromCenter < radiusZoneA * radiusZoneA)
            {
                // Example: lowestLoG -30000 with whitestPixel 12 qualifies. lowestLoG -45000 with
                // whitestPixel 5 does not, since it is neither under -50000 nor paired with a
                // pixel more than 10 above its mean.
                if ( labelCharacteristics.darkestPixel > -5
                    && ((labelCharacteristics.lowestLoG < -28800 && labelCharacteristics.whitestPixel > 10) || (labelCharacteristics.lowestLoG < -50000)))
                {
                    List<Point> defectPtsBorders = DefectsBorders.GetBordersPts(defectPts, imageWidth, imageHeight);
                    int averageformedian_x = 0;
                    int averageformedian_y = 0;
                    int nCount = 0;
                    foreach (Point point in defectPtsBorders)
                    {
                        averageformedian_x += point.X;
                        averageformedian_y += point.Y;
                        nCount += 1;
                    }
                    // Integer division truncates the border centroid. nCount equals the number of
                    // border points and is the divisor for every mean in this block.
                    averageformedian_x /= nCount;
                    averageformedian_y /= nCount;
                    double meanDistance = 0;
                    foreach (Point point in defectPtsBorders)
                    {
                        meanDistance += Math.Sqrt(Math.Pow(point.X - averageformedian_x, 2) + Math.Pow(point.Y - averageformedian_y, 2));
                    }
                    meanDistance /= nCount;
                    double stdevDistance = 0;
                    foreach (Point point in defectPtsBorders)
                    {
                        double individualDistance = Math.Sqrt(Math.Pow(point.X - averageformedian_x, 2) + Math.Pow(point.Y - averageformedian_y, 2));
                        stdevDistance += Math.Pow(individualDistance - meanDistance, 2);
                    }
                    // The spread is sqrt(sum of squared deviations) / n, which equals the standard
                    // deviation divided by sqrt(n). Example: 16 points whose squared deviations
                    // sum to 4 give sqrt(4) / 16 = 0.125, which is below 0.5.
                    stdevDistance = Math.Sqrt(stdevDistance) / nCount;
                    // 625 is 25 squared, so the border centroid must lie within 25 pixels of the
                    // connector center.
                    if ((Math.Pow(averageformedian_x - CenterConnX, 2) + Math.Pow(averageformedian_y - CenterConnY, 2) < 625) && (stdevDistance < .5))
                    {
                        isIlluminatedCoreWrongLabel = true;
                    }
                }
            }
            return isIlluminatedCoreWrongLabel;
        }

        /// <summary>
        /// Identify a known noisy defect located in center of a fiber called DADUMP and the high prns ones, with a digital behavior (no geometric criteria)
        /// </summary>
        /// <param name="defectPts"></param>
        /// <param name="labelCharacteristics"></param>
        /// <returns></returns>
        private bool isDarkCoreLabel(List<Point> defectPts, labelinfo labelCharacteristics)
        {
            // assume it is false
            bool isWrongLabel = false;

            // Geometric image information
            int imageWidth = this.imageProperties.ImageWidth;
            // Returns true for a label inside RadiusZoneA whose highest LoG is under 29440, when
            // either of two tests holds. The first is the same centroid test as
            // isIlluminatedCoreLabel with a tighter spread limit of 0.25. The second is a circle
            // fit with center coordinates within 12 of the fit origin and a diameter strictly
            // between 13 and 23.
            int imageHeight = this.imageProperties.ImageHeight;
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;
            int minXCenter = this.imageProperties.MinXCenter;
            int maxXCenter = this.imageProperties.MaxXCenter;
            int minYCenter = this.imageProperties.MinYCenter;
            int maxYCenter = this.imageProperties.MaxYCenter;

            // removing tree fake positives in bright core which is the macbeth of the fibers
            int CenterConnX = this.claddingProperties.CenterConnX;
            int CenterConnY = this.claddingProperties.CenterConnY;
            int radiusZoneA = this.claddingProperties.RadiusZoneA;
            int radiusZoneB = this.claddingProperties.RadiusZoneB;
            if (labelCharacteristics.maximumDistancesquaredFromCenter < radiusZoneA * radiusZoneA)
            {
                if (labelCharacteristics.highestLoG < 29440)
                {
                    List<Point> defectPtsBorders = DefectsBorders.GetBordersPts(defectPts, imageWidth, imageHeight);
                    int averageformedian_x = 0;
                    int averageformedian_y = 0;
                    int nCount = 0;
                    foreach (Point point in defectPtsBorders)
                    {
                        averageformedian_x += point.X;
                        averageformedian_y += point.Y;
                        nCount += 1;
                    }
                    averageformedian_x /= nCount;
                    averageformedian_y /= nCount;
                    double meanDistance = 0;
                    foreach (Point point in defectPtsBorders)
                    {
                        meanDistance += Math.Sqrt(Math.Pow(point.X - averageformedian_x, 2) + Math.Pow(point.Y - averageformedian_y, 2));
                    }
                    meanDistance /= nCount;
                    double stdevDistance = 0;
                    foreach (Point point in defectPtsBorders)
                    {
                        double individualDistance = Math.Sqrt(Math.Pow(point.X - averageformedian_x, 2) + Math.Pow(point.Y - averageformedian_y, 2));
                        stdevDistance += Math.Pow(individualDistance - meanDistance, 2);
                    }
                    stdevDistance = Math.Sqrt(stdevDistance) / nCount;
                    if ((Math.Pow(averageformedian_x - CenterConnX, 2) + Math.Pow(averageformedian_y - CenterConnY, 2) < 625) && (stdevDistance < .25))
                    {
                        isWrongLabel = true;
                    }
                    // The circle fit uses all label pixels rather than only the border points. It
                    // runs even when the centroid test has already set the result.
                    AGECircleFit circleFitAGE = new AGECircleFit(imageProperties, claddingProperties);
                    circleFitAGE.SolveFit(defectPts);
                    CircleParameters parameters = circleFitAGE.GetParameters();
                    if ((Math.Abs(parameters.center.X) < 12) && (Math.Abs(parameters.center.Y) < 12) && (Math.Abs(parameters.diameter - 18) < 5))
                    {
                        isWrongLabel = true;
                    }
                }
            }
            return isWrongLabel;
        }

        /// <summary>
        /// Dedicated function to compute labels
        /// </summary>
        /// <param name="pLabels"></param>
        /// <param name="finalLabelsCharacteristics"></param>
        private void ComputeLabels(out int[] pLabels, out List<labelinfo> finalLabelsCharacteristics)
        {

            // Geometric image information
            int CenterConnX = this.claddingProperties.CenterConnX;
            // Labels pSelectedPixelsMatrix into connected components with DefectsLabeling. It then
            // scans the center window once to accumulate each label's bounding box, centroid,
            // distances, contrast, gray-level and LoG extremes. Finally it turns sums into
            // averages. The starting minimum and maximum values in each entry come from the
            // labeller; this method only narrows them.
            int CenterConnY = this.claddingProperties.CenterConnY;
            int radiusZoneA = this.claddingProperties.RadiusZoneA;
            int radiusZoneB = this.claddingProperties.RadiusZoneB;
            int imageWidth = this.imageProperties.ImageWidth;
            int imageHeight = this.imageProperties.ImageHeight;
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;
            int minXCenter = this.imageProperties.MinXCenter;
            int maxXCenter = this.imageProperties.MaxXCenter;
            int minYCenter = this.imageProperties.MinYCenter;
            int maxYCenter = this.imageProperties.MaxYCenter;

            // labelling
            pLabels = null;
            // Both outputs are reassigned by the labelling call below.
            finalLabelsCharacteristics = null;

            // labelling based on vertical/horizontal pixel selection
            // note a more robust method should work with two separated Labelling methods (meens possible doubled scratch defect in the matrix labels)
            // Divide the processing is a solutions using this labeler, we should ave a coupled defect checker
            // add function able to know which Labelling send the worst defect
            // Labelling method recommendations:
            // - Two pass Labelling method is known to have the best compromise robustesses versus computing time
            // - Modified version of Pappas and Bister series on two pass Labelling method (with equivalence index)
            DefectsLabeling defectLabel = new DefectsLabeling(this.imageProperties);
            defectLabel.FastConnectedComponentLabeling(this.pSelectedPixelsMatrix, out pLabels, out finalLabelsCharacteristics);

            // do a special algorithm to keep more labels spread on cladding and ferrule and not in center core
            int maxPixelCount = 0;
            // These are the squared bounds of the ring from 0.9 to 1.0 of RadiusZoneB. Pixels in
            // that ring count toward pixelcountExcludedZone. Example: RadiusZoneB 100 gives 8100
            // and 10000.
            int minimumDistancesquaredOnEdge = (int)(0.9 * radiusZoneB * (0.9 * radiusZoneB));
            int edgeDistanceSquared = radiusZoneB * radiusZoneB;
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    int distanceFromCenterSquared = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);
                    int iLabel = pLabels[x + y * imageWidth];
                    // Non-negative label values index finalLabelsCharacteristics directly, so the
                    // list must have an entry for every label value the labeller writes.
                    if (iLabel >= 0) // label can be 0, 1 or 2, -1 will be for invalids
                    {
                        if (x < finalLabelsCharacteristics[iLabel].minX) { finalLabelsCharacteristics[iLabel].minX = x; }
                        if (x > finalLabelsCharacteristics[iLabel].maxX) { finalLabelsCharacteristics[iLabel].maxX = x; }
                        if (y < finalLabelsCharacteristics[iLabel].minY) { finalLabelsCharacteristics[iLabel].minY = y; }
                        if (y > finalLabelsCharacteristics[iLabel].maxY) { finalLabelsCharacteristics[iLabel].maxY = y; }
                        finalLabelsCharacteristics[iLabel].centroidX += x;
                        finalLabelsCharacteristics[iLabel].centroidY += y;
                        finalLabelsCharacteristics[iLabel].pixelcount += 1;
                        if (finalLabelsCharacteristics[iLabel].pixelcount > maxPixelCount)
                        { maxPixelCount = finalLabelsCharacteristics[iLabel].pixelcount; }
                        if (distanceFromCenterSquared < finalLabelsCharacteristics[iLabel].minimumDistancesquaredFromCenter)
                        { finalLabelsCharacteristics[iLabel].minimumDistancesquaredFromCenter = distanceFromCenterSquared; }
                        if (distanceFromCenterSquared > finalLabelsCharacteristics[iLabel].maximumDistancesquaredFromCenter)
                        {
                            finalLabelsCharacteristics[iLabel].maximumDistancesquaredFromCenter = distanceFromCenterSquared;
                        }
                        // averageDarkPixel and averageWhitePixel both accumulate pixel minus 61x61
                        // mean, so they end up equal after averaging. weight accumulates the
                        // opposite sign and stays a sum here, which is why ProcessLabels compares
                        // it with -8000.
                        finalLabelsCharacteristics[iLabel].averageDarkPixel += (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]);
                        finalLabelsCharacteristics[iLabel].averageWhitePixel += (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]);
                        finalLabelsCharacteristics[iLabel].weight += (pLargeConvolution[x + y * imageWidth] - pGrayscaleImage[x + y * imageWidth]);
                        if ((pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]) > finalLabelsCharacteristics[iLabel].whitestPixel)
                        { finalLabelsCharacteristics[iLabel].whitestPixel = (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]); }
                        if ((pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]) < finalLabelsCharacteristics[iLabel].darkestPixel)
                        { finalLabelsCharacteristics[iLabel].darkestPixel = (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]); }
                        if (pGrayscaleImage[x + y * imageWidth] < finalLabelsCharacteristics[iLabel].darkestAbsolutePixel)
                        { finalLabelsCharacteristics[iLabel].darkestAbsolutePixel = pGrayscaleImage[x + y * imageWidth]; }
                        // Sums raw gray levels, which become their mean after the loop.
                        finalLabelsCharacteristics[iLabel].averageDarkAbsolutePixel += pGrayscaleImage[x + y * imageWidth];
                        if (pLoGMatrix[x + y * imageWidth] > finalLabelsCharacteristics[iLabel].highestLoG)
                        { finalLabelsCharacteristics[iLabel].highestLoG = pLoGMatrix[x + y * imageWidth]; }
                        if (pLoGMatrix[x + y * imageWidth] < finalLabelsCharacteristics[iLabel].lowestLoG)
                        { finalLabelsCharacteristics[iLabel].lowestLoG = pLoGMatrix[x + y * imageWidth]; }
                        if ((distanceFromCenterSquared > minimumDistancesquaredOnEdge) && (distanceFromCenterSquared < edgeDistanceSquared))
                        { finalLabelsCharacteristics[iLabel].pixelcountExcludedZone += 1; }
                    }
                }
            }

            // Compute labels extended parameters
            for (int labelNumber = 0; labelNumber < finalLabelsCharacteristics.Count; labelNumber++)
            {
                // Labels with no pixel inside the window keep their starting values, and the check
                // avoids dividing by zero.
                if (finalLabelsCharacteristics[labelNumber].pixelcount > 0)
                {
                    finalLabelsCharacteristics[labelNumber].centroidX /= finalLabelsCharacteristics[labelNumber].pixelcount;
                    finalLabelsCharacteristics[labelNumber].centroidY /= finalLabelsCharacteristics[labelNumber].pixelcount;
                    finalLabelsCharacteristics[labelNumber].averageDarkPixel /= finalLabelsCharacteristics[labelNumber].pixelcount;
                    finalLabelsCharacteristics[labelNumber].averageWhitePixel /= finalLabelsCharacteristics[labelNumber].pixelcount;
                    finalLabelsCharacteristics[labelNumber].averageDarkAbsolutePixel /= finalLabelsCharacteristics[labelNumber].pixelcount;
                }
            }
        }

        /// <summary>
        /// Dedicated process on labels to find defects, where some criteria are easly measurable and some defects are matched directly.
        /// </summary>
        private void ProcessForSensitiveScratches(CmaxV2Measure measure)
        {

            // Geometric image information
            int CenterConnX = this.claddingProperties.CenterConnX;
            // Asks LineHoughTransform for line-shaped point groups. Each group with more than one
            // point is measured as a scratch: coarse on the new tip, sensitive otherwise. It is
            // then filed by the same zone cutoff and first-match width rule as ProcessLabels.
            // These scratches get no label number.
            int CenterConnY = this.claddingProperties.CenterConnY;
            int radiusZoneA = this.claddingProperties.RadiusZoneA;
            int radiusZoneB = this.claddingProperties.RadiusZoneB;
            int imageWidth = this.imageProperties.ImageWidth;
            int imageHeight = this.imageProperties.ImageHeight;
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;

            //use hugh transform for unique sensitive scratch defect shapes detection 
            LineHoughTransform myHoughTransform = new LineHoughTransform(this.imageProperties, this.claddingProperties);
            myHoughTransform.setNewMTPTip(this.newMTPTip);

            List<List<Point>> sensitivescratches = myHoughTransform.GetSensitiveScratches(measure);
            for (int index = 0; index < sensitivescratches.Count; index++)
            {
                // iterate all the defects
                List<Point> tmplabel = sensitivescratches[index];
                if (tmplabel.Count > 1)
                {
                    Scratch tmpScratch;

                    if (this.newMTPTip)
                    {
                        // Use coarse definition for special defects
                        tmpScratch = MTPDefectMeasurement.GetCoarseScratchParameters(this.imageProperties, this.claddingProperties, tmplabel);
                    }
                    else
                    {
                        // Use sensitive definition for special defects
                        tmpScratch = MTPDefectMeasurement.GetSensitiveScratchParameters(this.imageProperties, this.claddingProperties, tmplabel);
                    }

                    // Either measurement may return null or an empty coordinate list, and both
                    // cases are skipped.
                    if ((tmpScratch != null) && (tmpScratch.Coordinates.Count != 0))
                    {
                        if (tmpScratch.MinDistanceFromCenter < measure.AnalysisSetup.Zones[0].ExternalDiameter / 2)
                        { // Obviously, if we measure a scrath coarsly, we just measure the width of the scratch
                            for (int criterionIndex = 0; criterionIndex < measure.AnalysisSetup.Zones[0].ScratchesCriteria.Count; criterionIndex++)
                            {
                                Criterion<Scratch> tmpCriterion = measure.AnalysisSetup.Zones[0].ScratchesCriteria[criterionIndex] as Criterion<Scratch>;
                                if ((tmpScratch.Width >= tmpCriterion.MinimumSize) && (tmpScratch.Width < tmpCriterion.MaximumSize))
                                {
                                    measure.AnalysisSetup.Zones[0].ScratchesCriteria[criterionIndex].Results.Imperfections.Add(tmpScratch);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int criterionIndex = 0; criterionIndex < measure.AnalysisSetup.Zones[1].ScratchesCriteria.Count; criterionIndex++)
                            {
                                Criterion<Scratch> tmpCriterion = measure.AnalysisSetup.Zones[1].ScratchesCriteria[criterionIndex] as Criterion<Scratch>;
                                if ((tmpScratch.Width >= tmpCriterion.MinimumSize) && (tmpScratch.Width < tmpCriterion.MaximumSize))
                                {
                                    measure.AnalysisSetup.Zones[1].ScratchesCriteria[criterionIndex].Results.Imperfections.Add(tmpScratch);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// rapid selection ofpixels
        /// </summary>
        private void SelectPixels(CmaxV2Measure measure)
        {
            // Geometric image information
            int CenterConnX = this.claddingProperties.CenterConnX;
            // Builds pSelectedPixelsMatrix in ordered passes. These compute the box means, mark
            // bright pixels, paint neighbourhoods, refilter, and find the median gray level within
            // the fiber. They then mark dark and bright pixels and add LoG and halo marks in one
            // of two tip variants. An optional dark-fiber pass follows, masked pixels are cleared,
            // and MTPOFSDefect may run last. Later passes test codes left by earlier ones.
            int CenterConnY = this.claddingProperties.CenterConnY;
            int radiusZoneA = this.claddingProperties.RadiusZoneA;
            int radiusZoneB = this.claddingProperties.RadiusZoneB;
            int imageWidth = this.imageProperties.ImageWidth;
            int imageHeight = this.imageProperties.ImageHeight;
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;
            int minXCenter = this.imageProperties.MinXCenter;
            int maxXCenter = this.imageProperties.MaxXCenter;
            int minYCenter = this.imageProperties.MinYCenter;
            int maxYCenter = this.imageProperties.MaxYCenter;

            // convolve image
            byte[] pFrameToFilter = new byte[imageWidth * imageHeight];
            for (int y = 0; y < imageHeight; y++)
            {
                for (int x = 0; x < imageWidth; x++)
                {
                    pFrameToFilter[x + y * imageWidth] = pGrayscaleImage[x + y * imageWidth];
                }
            }
            // The first filtering fills pLargeConvolution from the copied frame and
            // pCloseConvolution from the raw image.
            FastFilter(pFrameToFilter);
            // Contrast thresholds in gray levels: stdev for dark tests and stdev2 for bright
            // tests. The new tip uses 15 for both.
            double stdev = (double)9;
            double stdev2 = (double)12;
            if (this.newMTPTip)
            {
                stdev = 15;
                stdev2 = 15;
            }
            double maxDarkGrayscaleLow = 40;
            double maxDarkGrayscaleHigh = 40;
            // The old-tip LoG limits are -6750 and 6750 (5000 * 1.35). The new tip uses -20250 and
            // 12656. MPO then doubles the negative limit and sets the positive to 37968, giving
            // -13500 on the old tip and -40500 on the new tip.
            int mostNegativeLoG = (int)(5000 * (-1.35));
            int mostPositiveLoG = (int)(5000 * (1.35));
            if (this.newMTPTip)
            {
                mostNegativeLoG *= 3;
                mostPositiveLoG = 12656;
            }
            if (this.isMPOTransceiver)
            {
                maxDarkGrayscaleLow = 60;
                maxDarkGrayscaleHigh = 70;
                mostNegativeLoG *= 2;
                mostPositiveLoG = 37968;
            }
            // Main selection radius. Most dark, bright and LoG marking applies only to pixels
            // closer than this to the connector center.
            int radiusfilter = (int)((1.0) * radiusZoneB);

            // Reset Matrix
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    // Only the window is reset, and pixels outside it keep their zeros from
                    // allocation.
                    pSelectedPixelsMatrix[x + y * imageWidth] = 0;
                }
            }

            // Select way too bright stuff
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    if (((x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY)) < radiusfilter * radiusfilter)
                    {
                        // Example with stdev2 12: a pixel 25 levels above its 21x21 mean exceeds
                        // 24 and is coded 41.
                        if ((pGrayscaleImage[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth] > 2 * stdev2)
                            && (pSelectedPixelsMatrix[x + y * imageWidth] != 35))
                        {
                            pSelectedPixelsMatrix[x + y * imageWidth] = 41;
                        }
                        if (this.newMTPTip)
                        {
                            // The new tip also marks pixels that are bright against the 61x61
                            // mean, with the same threshold.
                            if ((pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth] > 2 * stdev2)
                            && (pSelectedPixelsMatrix[x + y * imageWidth] != 35))
                            {
                                pSelectedPixelsMatrix[x + y * imageWidth] = 41;
                            }
                        }
                    }
                }
            }

            // Propagate dark Core
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    // Each pixel coded 40 gets an 11x11 block of code 30, written only over
                    // unselected pixels.
                    if (pSelectedPixelsMatrix[x + y * imageWidth] == 40)
                    {
                        for (int x2 = -5; x2 < 6; x2++)
                        {
                            for (int y2 = -5; y2 < 6; y2++)
                            {
                                if (pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] == 0)
                                {
                                    pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] = 30;
                                }
                            }
                        }
                    }

                    // Each bright 41 pixel outside RadiusZoneA gets a 15x15 block of code 31 over
                    // unselected pixels, with offsets -8 to 6. Code 31 later means a grainy
                    // border, where dark tests need twice the contrast. Painting never reseeds,
                    // because only 40 and 41 trigger it.
                    if ((pSelectedPixelsMatrix[x + y * imageWidth] == 41)
                        && ((x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY) > (radiusZoneA * radiusZoneA)) // not in the edge
                        )
                    {
                        for (int x2 = -8; x2 < 7; x2++)
                        {
                            for (int y2 = -8; y2 < 7; y2++)
                            {
                                if (pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] == 0)
                                {
                                    pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] = 31;
                                }
                            }
                        }
                    }
                }
            }

            //Preprocessing for rapid scratch detection with a new large filtering
            for (int y = minYCenter; y < maxYCenter; y++)
            {
                for (int x = minXCenter; x < maxXCenter; x++)
                {
                    if (
                       (pSelectedPixelsMatrix[x + y * imageWidth] == 40) || (pSelectedPixelsMatrix[x + y * imageWidth] == 41))
                    {
                        // Pixels coded 40 or 41 are replaced in the frame by their 61x61 mean. The
                        // second FastFilter call therefore computes the large mean with those
                        // bright spots flattened.
                        pFrameToFilter[x + y * imageWidth] = (byte)pLargeConvolution[x + y * imageWidth];
                    }
                }
            }

            // The second filtering overwrites both buffers. pCloseConvolution is rebuilt from the
            // unchanged raw image, so only pLargeConvolution can differ from the first result.
            FastFilter(pFrameToFilter);

            // compute distribution of pixels around center connector fiber
            int[] distribution = new int[256];
            for (int num = 0; num < 256; num++)
            {
                distribution[num] = 0;
            }
            int pixelcount = 0;
            // The histogram radius is 1.25 * RadiusZoneB, or RadiusZoneB on the new tip, and the
            // scan covers the whole image rather than the window.
            int radiusestimation = (int)(1.25 * radiusZoneB);
            if (this.newMTPTip)
            {
                radiusestimation = (int)(1.0 * radiusZoneB);
            }
            for (int x = 0; x < imageWidth; x++)
            {
                for (int y = 0; y < imageHeight; y++)
                {
                    if (((x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY)) < radiusestimation * radiusestimation)
                    {
                        distribution[pGrayscaleImage[x + y * imageWidth]] += 1;
                        pixelcount += 1;
                    }
                }
            }
            int pixelScan = 0;
            // The median gray level is the first bin where the running count reaches half the
            // pixels. Example: with 1000 pixels, a cumulative 480 at level 99 and 510 at level 100
            // give 100. If no pixel lies within the radius, pixelcount is 0 and bin 0 is taken.
            for (int num = 0; num < 256; num++)
            {
                pixelScan += distribution[num];
                if (pixelScan >= 0.5 * pixelcount)
                {
                    medianGrayscale = num;
                    break;
                }
            }

            // Select fiber pixels near center of connector that are brighter or darker than average
            for (int x = minXCenter; x < maxXCenter; x++)  // radius is smaller than 100
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    int distanceFromCenterSquared = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);

                    if (pSelectedPixelsMatrix[x + y * imageWidth] != 35)
                    {
                        if (distanceFromCenterSquared < radiusfilter * radiusfilter)
                        {
                            // Absolute test against the median. A pixel darker than median - 40
                            // becomes 128, and one brighter than median + 40 becomes 129 unless it
                            // is within 25 pixels of the center. Example: with median 150, level
                            // 105 is dark and 195 is bright. MPO uses margins of 60 and 70.
                            if (pGrayscaleImage[x + y * imageWidth] < medianGrayscale - maxDarkGrayscaleLow)
                            {
                                pSelectedPixelsMatrix[x + y * imageWidth] = 128;
                            }
                            else if (pGrayscaleImage[x + y * imageWidth] > medianGrayscale + maxDarkGrayscaleHigh && distanceFromCenterSquared > 625)
                            {
                                pSelectedPixelsMatrix[x + y * imageWidth] = 129;
                            }
                        }
                        if (pBordersMatrix[x + y * imageWidth] != 1) // active detection except on EMT and other grainy borders
                        {
                            if (distanceFromCenterSquared < radiusfilter * radiusfilter)
                            {
                                // Relative dark test: a pixel more than stdev below its 61x61 mean
                                // becomes 128, but a grainy-border pixel coded 31 needs more than
                                // 2 * stdev. Example with stdev 9: contrast -12 marks an ordinary
                                // pixel, but a 31 pixel needs below -18.
                                if (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth] < -stdev)
                                {
                                    if (pSelectedPixelsMatrix[x + y * imageWidth] != 31) // not a grainy border
                                    {
                                        pSelectedPixelsMatrix[x + y * imageWidth] = 128;
                                    }
                                    else if (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth] < -2 * stdev) // grainy borders
                                    {
                                        pSelectedPixelsMatrix[x + y * imageWidth] = 128;
                                    }
                                }
                            }
                            else if (distanceFromCenterSquared < (0.95 * radiusZoneB) * (0.95 * radiusZoneB)) // close from the edge
                            {
                                int stdevvariant = (int)(((Math.Sqrt(distanceFromCenterSquared) - radiusfilter) / (0.2 * radiusZoneB)) * stdev + stdev);
                                if (pGrayscaleImage[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth] < -stdevvariant)
                                {
                                    pSelectedPixelsMatrix[x + y * imageWidth] = 128;
                                }
                            }
                        }
                    }
                }
            }

            // Select pixels that are extremes near edge
            if (this.newMTPTip)
            {
                // remove fake positive and solve noisy small defect bias corner
                int[] pLabels;
                // New tip: labels the current selection to find large dark blobs. Its own local
                // statistics list is kept separate from the one ComputeLabels builds later.
                List<labelinfo> finalLabelsCharacteristics;

                DefectsLabeling defectLabel = new DefectsLabeling(this.imageProperties);
                defectLabel.FastConnectedComponentLabeling(this.pSelectedPixelsMatrix, out pLabels, out finalLabelsCharacteristics);

                // Same accumulation as in ComputeLabels, without the edge-ring count.
                for (int x = minXCenter; x < maxXCenter; x++)
                {
                    for (int y = minYCenter; y < maxYCenter; y++)
                    {
                        int distanceFromCenterSquared = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);
                        int iLabel = pLabels[x + y * imageWidth];
                        if (iLabel >= 0)
                        {
                            if (x < finalLabelsCharacteristics[iLabel].minX) { finalLabelsCharacteristics[iLabel].minX = x; }
                            if (x > finalLabelsCharacteristics[iLabel].maxX) { finalLabelsCharacteristics[iLabel].maxX = x; }
                            if (y < finalLabelsCharacteristics[iLabel].minY) { finalLabelsCharacteristics[iLabel].minY = y; }
                            if (y > finalLabelsCharacteristics[iLabel].maxY) { finalLabelsCharacteristics[iLabel].maxY = y; }
                            finalLabelsCharacteristics[iLabel].centroidX += x;
                            finalLabelsCharacteristics[iLabel].centroidY += y;
                            finalLabelsCharacteristics[iLabel].pixelcount += 1;
                            if (distanceFromCenterSquared < finalLabelsCharacteristics[iLabel].minimumDistancesquaredFromCenter)
                            { finalLabelsCharacteristics[iLabel].minimumDistancesquaredFromCenter = distanceFromCenterSquared; }
                            if (distanceFromCenterSquared > finalLabelsCharacteristics[iLabel].maximumDistancesquaredFromCenter)
                            { finalLabelsCharacteristics[iLabel].maximumDistancesquaredFromCenter = distanceFromCenterSquared; }
                            finalLabelsCharacteristics[iLabel].averageDarkPixel += (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]);
                            finalLabelsCharacteristics[iLabel].averageWhitePixel += (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]);
                            finalLabelsCharacteristics[iLabel].weight += (pLargeConvolution[x + y * imageWidth] - pGrayscaleImage[x + y * imageWidth]);
                            if ((pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]) > finalLabelsCharacteristics[iLabel].whitestPixel)
                            { finalLabelsCharacteristics[iLabel].whitestPixel = (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]); }
                            if ((pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]) < finalLabelsCharacteristics[iLabel].darkestPixel)
                            { finalLabelsCharacteristics[iLabel].darkestPixel = (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]); }
                            if (pGrayscaleImage[x + y * imageWidth] < finalLabelsCharacteristics[iLabel].darkestAbsolutePixel)
                            { finalLabelsCharacteristics[iLabel].darkestAbsolutePixel = pGrayscaleImage[x + y * imageWidth]; }
                            finalLabelsCharacteristics[iLabel].averageDarkAbsolutePixel += pGrayscaleImage[x + y * imageWidth];
                            if (pLoGMatrix[x + y * imageWidth] > finalLabelsCharacteristics[iLabel].highestLoG)
                            { finalLabelsCharacteristics[iLabel].highestLoG = pLoGMatrix[x + y * imageWidth]; }
                            if (pLoGMatrix[x + y * imageWidth] < finalLabelsCharacteristics[iLabel].lowestLoG)
                            { finalLabelsCharacteristics[iLabel].lowestLoG = pLoGMatrix[x + y * imageWidth]; }
                        }
                    }
                }

                // select pixels from LoG
                for (int index = 0; index < finalLabelsCharacteristics.Count; index++)
                {
                    if (finalLabelsCharacteristics[index].pixelcount > 0)
                    {
                        finalLabelsCharacteristics[index].averageDarkAbsolutePixel /= finalLabelsCharacteristics[index].pixelcount;
                        // Here weight is divided by the pixel count, so it becomes the mean of
                        // (61x61 mean - pixel); positive means darker than the surroundings.
                        finalLabelsCharacteristics[index].weight /= finalLabelsCharacteristics[index].pixelcount;
                    }
                    // A blob of 1000 or more pixels that averages more than 20 levels darker
                    // suppresses nearby bright pixels. Every 129 pixel of another label within 10
                    // pixels of its bounding box is recoded 35, which every later marking pass
                    // skips.
                    if (finalLabelsCharacteristics[index].pixelcount >= 1000)
                    {
                        if (finalLabelsCharacteristics[index].weight > 20)
                        {
                            for (int x = finalLabelsCharacteristics[index].minX - 10; x < finalLabelsCharacteristics[index].maxX + 10; x++)
                            {
                                for (int y = finalLabelsCharacteristics[index].minY - 10; y < finalLabelsCharacteristics[index].maxY + 10; y++)
                                {
                                    if (pLabels[x + y * imageWidth] != index)
                                    {
                                        if (pSelectedPixelsMatrix[x + y * imageWidth] == 129)
                                        {
                                            pSelectedPixelsMatrix[x + y * imageWidth] = 35;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Blobs of 20 or more pixels spread a 13x13 halo around each of their 128 and 129
                // pixels: 64 around dark pixels and 65 around bright ones. Only codes below 120
                // are overwritten, so 128 and 129 survive. These bounding-box loops exclude maxX
                // and maxY.
                for (int index = 0; index < finalLabelsCharacteristics.Count; index++)
                {
                    if (finalLabelsCharacteristics[index].pixelcount >= 20)
                    {
                        for (int x = finalLabelsCharacteristics[index].minX; x < finalLabelsCharacteristics[index].maxX; x++)
                        {
                            for (int y = finalLabelsCharacteristics[index].minY; y < finalLabelsCharacteristics[index].maxY; y++)
                            {
                                if (pLabels[x + y * imageWidth] == index)
                                {
                                    if (pSelectedPixelsMatrix[x + y * imageWidth] != 35)
                                    {
                                        if (pSelectedPixelsMatrix[x + y * imageWidth] == 128)
                                        {
                                            for (int x2 = -6; x2 < 7; x2++)
                                            {
                                                for (int y2 = -6; y2 < 7; y2++)
                                                {
                                                    if (pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] < 120) // not saturating
                                                    {
                                                        pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] = 64;
                                                    }
                                                }
                                            }
                                        }
                                        if (pSelectedPixelsMatrix[x + y * imageWidth] == 129)
                                        {
                                            for (int x2 = -6; x2 < 7; x2++)
                                            {
                                                for (int y2 = -6; y2 < 7; y2++)
                                                {
                                                    if (pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] < 120) // not saturating
                                                    {
                                                        pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] = 65;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Final new-tip marking, over pixels that are neither suppressed nor on a border
                // of pBordersMatrix.
                for (int x = minXCenter; x < maxXCenter; x++)
                {
                    for (int y = minYCenter; y < maxYCenter; y++)
                    {
                        int distanceFromCenterSquared = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);
                        if (pSelectedPixelsMatrix[x + y * imageWidth] != 35)
                        {
                            if (pBordersMatrix[x + y * imageWidth] != 1)
                            {
                                if (distanceFromCenterSquared < radiusfilter * radiusfilter)
                                {
                                    // For pixels not yet marked or haloed, a grainy border with
                                    // doubled dark contrast gives 128. A LoG below mostNegativeLoG
                                    // away from the center gives 129, and a LoG above
                                    // mostPositiveLoG on a non-31 pixel gives 128. Later tests
                                    // overwrite earlier ones. Example: LoG 13000 on the new tip
                                    // exceeds 12656 and gives 128.
                                    if ((pSelectedPixelsMatrix[x + y * imageWidth] != 128)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 129)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 64)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 65))
                                    {
                                        if ((pSelectedPixelsMatrix[x + y * imageWidth] == 31)
                                            && (pGrayscaleImage[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth] < -2 * stdev))
                                        {
                                            pSelectedPixelsMatrix[x + y * imageWidth] = 128;
                                        }
                                        if (distanceFromCenterSquared > 625
                                            && (pLoGMatrix[x + y * imageWidth] < mostNegativeLoG))
                                        {
                                            pSelectedPixelsMatrix[x + y * imageWidth] = 129;
                                        }
                                        if ((pSelectedPixelsMatrix[x + y * imageWidth] != 31)
                                            && (pLoGMatrix[x + y * imageWidth] > mostPositiveLoG))
                                        {
                                            pSelectedPixelsMatrix[x + y * imageWidth] = 128;
                                        }                                          
                                    }
                                    // A second LoG test also reaches 65 halo pixels and the center
                                    // area. A LoG below 1.4 * mostNegativeLoG gives 129. Example:
                                    // -20250 * 1.4 = -28350.
                                    if ((pSelectedPixelsMatrix[x + y * imageWidth] != 128)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 129)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 64)
                                        && (pLoGMatrix[x + y * imageWidth] < 1.4 * mostNegativeLoG))
                                    {
                                        pSelectedPixelsMatrix[x + y * imageWidth] = 129;
                                    }
                                }
                                else if (distanceFromCenterSquared < (0.99 * radiusZoneB) * (0.99 * radiusZoneB))
                                {
                                    if ((pSelectedPixelsMatrix[x + y * imageWidth] != 128)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 129)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 64)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 65)
                                        && (pGrayscaleImage[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth] > stdev2))
                                    {
                                        pSelectedPixelsMatrix[x + y * imageWidth] = 129;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                // Old tip: 11x11 halos are painted around every 128 and 129 pixel with no
                // blob-size condition. Halos never cascade, because only 128 and 129 seed them and
                // the halo codes are below 120.
                for (int x = minXCenter; x < maxXCenter; x++)  // radius is smaller than 100
                {
                    for (int y = minYCenter; y < maxYCenter; y++)
                    {
                        if (pSelectedPixelsMatrix[x + y * imageWidth] != 35)
                        {

                            if (pSelectedPixelsMatrix[x + y * imageWidth] == 128)
                            {
                                for (int x2 = -5; x2 < 6; x2++)
                                {
                                    for (int y2 = -5; y2 < 6; y2++)
                                    {
                                        if (pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] < 120) // not saturating
                                        {
                                            pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] = 64;
                                        }
                                    }
                                }
                            }
                            if (pSelectedPixelsMatrix[x + y * imageWidth] == 129)
                            {
                                for (int x2 = -5; x2 < 6; x2++)
                                {
                                    for (int y2 = -5; y2 < 6; y2++)
                                    {
                                        if (pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] < 120) // not saturating
                                        {
                                            pSelectedPixelsMatrix[x + x2 + (y + y2) * imageWidth] = 65;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                for (int x = minXCenter; x < maxXCenter; x++)  // radius is smaller than 100
                {
                    for (int y = minYCenter; y < maxYCenter; y++)
                    {
                        int distanceFromCenterSquared = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);
                        if (pSelectedPixelsMatrix[x + y * imageWidth] != 35)
                        {
                            if (pBordersMatrix[x + y * imageWidth] != 1)
                            {
                                if (distanceFromCenterSquared < radiusfilter * radiusfilter)
                                {
                                    if ((pSelectedPixelsMatrix[x + y * imageWidth] != 128)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 129)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 64))
                                    {
                                        // Old tip: a LoG below mostNegativeLoG on a non-grainy
                                        // pixel gives 128, and brightness more than stdev2 above
                                        // the 21x21 mean gives 129. The latter wins when both
                                        // hold. In this branch a strongly negative LoG is coded
                                        // 128, whereas the new-tip branch codes it 129.
                                        if ((pSelectedPixelsMatrix[x + y * imageWidth] != 31) // not a grainy border
                                            && (pLoGMatrix[x + y * imageWidth] < mostNegativeLoG) && (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY) < radiusfilter * radiusfilter) // not in the edge
                                        {
                                            pSelectedPixelsMatrix[x + y * imageWidth] = 128;
                                        }
                                        if (pGrayscaleImage[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth] > stdev2)
                                        {
                                            pSelectedPixelsMatrix[x + y * imageWidth] = 129;
                                        }
                                    }
                                }
                                else if (distanceFromCenterSquared < (0.99 * radiusZoneB) * (0.99 * radiusZoneB))
                                {
                                    if ((pSelectedPixelsMatrix[x + y * imageWidth] != 128)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 129)
                                        && (pSelectedPixelsMatrix[x + y * imageWidth] != 64)
                                        && (pGrayscaleImage[x + y * imageWidth] - pCloseConvolution[x + y * imageWidth] > stdev2))
                                    {
                                        pSelectedPixelsMatrix[x + y * imageWidth] = 129;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            if (this.isGoodIlluminationFit && !this.newMTPTip)
            {
                // Dark-fiber pass, only with a good illumination fit on the old tip. It covers
                // unselected pixels between squared radius min(516, RadiusZoneA squared) and
                // radiusfilter. Those whose 21x21 mean exceeds their 61x61 mean by more than 7
                // become 129. Example: RadiusZoneA 20 makes the inner bound 400.
                int minSquaredRadiusCheckDarkFiber = (int)(Math.Min(516, radiusZoneA * radiusZoneA)); // slightly larger than 22^2
                for (int x = minXCenter; x < maxXCenter; x++)  // radius is smaller than 100
                {
                    for (int y = minYCenter; y < maxYCenter; y++)
                    {
                        int distanceFromCenterSquared = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);
                        if (distanceFromCenterSquared < radiusfilter * radiusfilter)
                        {
                            if (distanceFromCenterSquared > minSquaredRadiusCheckDarkFiber)
                            {
                                if (pSelectedPixelsMatrix[x + y * imageWidth] == 0)
                                {
                                    if ((pCloseConvolution[x + y * imageWidth] - pLargeConvolution[x + y * imageWidth]) > 7)
                                    {
                                        pSelectedPixelsMatrix[x + y * imageWidth] = 129;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // rejection of dusts using the usable region mask
            for (int x = minXCenter; x < maxXCenter; x++)  // radius is smaller than 100
            {
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    // Masked pixels are cleared after all the marking passes above, so none of
                    // their codes survives in an excluded area.
                    if (pUsableRegionMask[x + y * imageWidth] == 0)
                    {
                        pSelectedPixelsMatrix[x + y * imageWidth] = 0;
                    }
                }
            }

            //defect detection for a 200µm 2.1-2.2mm MPO
            if (measure.AnalysisSetup.Zones[0].ExternalDiameter > 40)
            {
                // Runs only when zone 0's external diameter exceeds 40. MTPOFSDefect receives the
                // LoG matrix, usable mask, both flags, the median and this selection matrix before
                // labelling takes place.
                MTPOFSDefect myOfsDefect = new MTPOFSDefect(this.imageProperties, this.claddingProperties, this.pLoGMatrix);
                myOfsDefect.setUsableRegionMask(this.pUsableRegionMask);
                myOfsDefect.setNewMTPTip(this.newMTPTip);
                myOfsDefect.setMPOTransceiver(this.isMPOTransceiver);
                myOfsDefect.RemoveDarkCircle(this.pSelectedPixelsMatrix, this.medianGrayscale);
            }
        }

        /// <summary>
        /// Smooth the usable region mask with a 15x15 box filter.
        /// </summary>
        private int[] FilterUsableRegionMask()
        {
            // Computes a 15x15 box mean of pUsableRegionMask with running sums: a horizontal pass
            // over rows extended 7 beyond the window, then a vertical pass. Each step adds the
            // entering sample and subtracts the leaving one instead of re-summing 15 values. Reads
            // reach 15 pixels left of MinXCenter. Entries outside the window stay zero.
            int centerSignalX = claddingProperties.CenterConnX;
            int centerSignalY = claddingProperties.CenterConnY;
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;
            int minXCenter = imageProperties.MinXCenter;
            int maxXCenter = imageProperties.MaxXCenter;
            int minYCenter = imageProperties.MinYCenter;
            int maxYCenter = imageProperties.MaxYCenter;

            int[] pHorizontalConvolution = new int[imageWidth * imageHeight];
            int[] pConvolvedFrame = new int[imageWidth * imageHeight];

            for (int y = minYCenter - 7; y < maxYCenter + 7; y++)
            {
                pHorizontalConvolution[(minXCenter - 7 - 1) + y * imageWidth] = 0;
                for (int x2 = -7; x2 < 8; x2++)
                {
                    pHorizontalConvolution[(minXCenter - 7 - 1) + y * imageWidth] += pUsableRegionMask[(minXCenter - 7 - 1 + x2) + y * imageWidth];
                }
                for (int x = minXCenter - 7; x < maxXCenter + 7; x++)
                {
                    pHorizontalConvolution[x + y * imageWidth] = pHorizontalConvolution[(x - 1) + y * imageWidth] - pUsableRegionMask[(x - 1 - 7) + y * imageWidth] + pUsableRegionMask[(x + 7) + y * imageWidth];
                }
            }

            for (int x = minXCenter; x < maxXCenter; x++)
            {
                pConvolvedFrame[x + (minYCenter - 1) * imageWidth] = 0;
                for (int y2 = -7; y2 < 8; y2++)
                {
                    pConvolvedFrame[x + (minYCenter - 1) * imageWidth] += pHorizontalConvolution[x + (minYCenter - 1 + y2) * imageWidth];
                }
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pConvolvedFrame[x + y * imageWidth] = pConvolvedFrame[x + (y - 1) * imageWidth] - pHorizontalConvolution[x + (y - 1 - 7) * imageWidth] + pHorizontalConvolution[x + (y + 7) * imageWidth];
                }
            }
            for (int x = minXCenter - 1; x < maxXCenter; x++)
            {
                for (int y = minYCenter - 1; y < maxYCenter; y++)
                {
                    // Integer division by 225 (15 squared) truncates the mean. Example: a sum of
                    // 224 becomes 0.
                    pConvolvedFrame[x + y * imageWidth] /= 15 * 15;
                }
            }
            return pConvolvedFrame;
        }

        /// <summary>
        /// Compute quick convolution with two filters.
        /// </summary>
        /// <param name="pFrameToFilter"></param>
        private void FastFilter(byte[] pFrameToFilter)
        {

            // Computes two box means with separable running sums: a 61x61 mean of the given frame
            // into pLargeConvolution, and a 21x21 mean of the raw grayscale image into
            // pCloseConvolution. The frame is first changed in place so that every pixel beyond
            // RadiusZoneB holds targetGrayscale.
            int CenterConnX = this.claddingProperties.CenterConnX;
            int CenterConnY = this.claddingProperties.CenterConnY;
            int radiusZoneA = this.claddingProperties.RadiusZoneA;
            int radiusZoneB = this.claddingProperties.RadiusZoneB;
            int imageWidth = this.imageProperties.ImageWidth;
            int imageHeight = this.imageProperties.ImageHeight;
            byte[] pGrayscaleImage = this.imageProperties.pGrayscaleMatrix;
            int minXCenter = this.imageProperties.MinXCenter;
            int maxXCenter = this.imageProperties.MaxXCenter;
            int minYCenter = this.imageProperties.MinYCenter;
            int maxYCenter = this.imageProperties.MaxYCenter;

            int[] pHorizontalConvolution = new int[imageWidth * imageHeight];

            // Clamps local copies of the window so the widest reach, 61 pixels from the window
            // edge, stays inside the image. Example: MinXCenter 40 becomes 61, and on a 640-wide
            // image MaxXCenter is at most 579.
            if (minXCenter - 60 - 1 < 0) { minXCenter = 61; }
            if (minYCenter - 60 - 1 < 0) { minYCenter = 61; }
            if (maxXCenter + 60 + 1 > imageWidth) { maxXCenter = imageWidth - 60 - 1; }
            if (maxYCenter + 60 + 1 > imageHeight) { maxYCenter = imageHeight - 60 - 1; }

            // Correct contour of image frame
            for (int x = 0; x < imageWidth; x++)
            {
                for (int y = 0; y < imageHeight; y++)
                {
                    // Scans the whole image and writes into the caller's array, which is why
                    // SelectPixels passes a copy.
                    if ((x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY) > radiusZoneB * radiusZoneB)
                    {
                        pFrameToFilter[x + y * imageWidth] = this.targetGrayscale;
                    }
                }
            }

            // horizontalConvolution
            for (int y = minYCenter - 30; y < maxYCenter + 30; y++)
            {
                // The seed for column minXCenter - 31 sums the 61 samples centered on it. Each
                // later column adds the sample 30 to its right and drops the one 31 to its left.
                // Rows extend 30 beyond the window so the vertical pass has full 61-row support.
                pHorizontalConvolution[(minXCenter - 30 - 1) + y * imageWidth] = 0;
                for (int x2 = -30; x2 < 31; x2++)
                {
                    pHorizontalConvolution[(minXCenter - 30 - 1) + y * imageWidth] += pFrameToFilter[(minXCenter - 30 - 1 + x2) + y * imageWidth];
                }
                for (int x = minXCenter - 30; x < maxXCenter + 30; x++)
                {
                    pHorizontalConvolution[x + y * imageWidth] = pHorizontalConvolution[(x - 1) + y * imageWidth] - pFrameToFilter[(x - 1 - 30) + y * imageWidth] + pFrameToFilter[(x + 30) + y * imageWidth];
                }
            }

            // verticalConvolution
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                // The vertical pass seeds row minYCenter - 1 with 61 horizontal sums, then slides
                // down one row at a time the same way.
                pLargeConvolution[x + (minYCenter - 1) * imageWidth] = 0;
                for (int y2 = -30; y2 < 31; y2++)
                {
                    pLargeConvolution[x + (minYCenter - 1) * imageWidth] += pHorizontalConvolution[x + (minYCenter - 1 + y2) * imageWidth];
                }
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pLargeConvolution[x + y * imageWidth] = pLargeConvolution[x + (y - 1) * imageWidth] - pHorizontalConvolution[x + (y - 1 - 30) * imageWidth] + pHorizontalConvolution[x + (y + 30) * imageWidth];
                }
            }
            for (int x = minXCenter - 1; x < maxXCenter; x++)
            {
                for (int y = minYCenter - 1; y < maxYCenter; y++)
                {
                    // Dividing by 3721 (61 squared) turns sums into means. A full window of 255
                    // sums to 948855, well within int range.
                    pLargeConvolution[x + y * imageWidth] /= 61 * 61;
                }
            }

            // horizontalConvolution
            for (int y = minYCenter - 10; y < maxYCenter + 10; y++)
            {
                // Reuses the scratch array for the 21-wide sums of the raw image.
                // pLargeConvolution is already complete, so overwriting the 61-wide sums here is
                // harmless.
                pHorizontalConvolution[(minXCenter - 10 - 1) + y * imageWidth] = 0;
                for (int x2 = -10; x2 < 11; x2++)
                {
                    pHorizontalConvolution[(minXCenter - 10 - 1) + y * imageWidth] += pGrayscaleImage[(minXCenter - 10 - 1 + x2) + y * imageWidth];
                }
                for (int x = minXCenter - 10; x < maxXCenter + 10; x++)
                {
                    pHorizontalConvolution[x + y * imageWidth] = pHorizontalConvolution[(x - 1) + y * imageWidth] - pGrayscaleImage[(x - 1 - 10) + y * imageWidth] + pGrayscaleImage[(x + 10) + y * imageWidth];
                }
            }

            // verticalConvolution
            for (int x = minXCenter; x < maxXCenter; x++)
            {
                pCloseConvolution[x + (minYCenter - 1) * imageWidth] = 0;
                for (int y2 = -10; y2 < 11; y2++)
                {
                    pCloseConvolution[x + (minYCenter - 1) * imageWidth] += pHorizontalConvolution[x + (minYCenter - 1 + y2) * imageWidth];
                }
                for (int y = minYCenter; y < maxYCenter; y++)
                {
                    pCloseConvolution[x + y * imageWidth] = pCloseConvolution[x + (y - 1) * imageWidth] - pHorizontalConvolution[x + (y - 1 - 10) * imageWidth] + pHorizontalConvolution[x + (y + 10) * imageWidth];
                }
            }
            for (int x = minXCenter - 1; x < maxXCenter; x++)
            {
                for (int y = minYCenter - 1; y < maxYCenter; y++)
                {
                    // Divides by 441 (21 squared), truncating to whole gray levels.
                    pCloseConvolution[x + y * imageWidth] /= 21 * 21;
                }
            }
        }

        #endregion
    }
}
