/*
 * Measures defects and scratches in a connector image, turning a list of pixel points into a
 * Defect or Scratch with sizes in micrometres. Each public static entry point creates a fresh
 * instance and calls one instance method. That method resets the inherited per-defect state, feeds
 * every point through AddPointInDefect, then reads the inherited accumulated values, so the reset
 * must precede the adding and the reading. General defects take their diameter from the hull
 * returned by QuickHull. Coarse scratches are shape-filtered, fitted with two least-squares lines,
 * sorted along their dominant axis and split into at most four parallel branches, of which the one
 * with the most points is measured.
 */
using Ralsanex.Fip.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// The per-defect accumulation used below comes from the base class: ResetCurrentDefect,
    /// AddPointInDefect, currentDefect, the currentDefect* values and estimatedScratchWidth.
    /// </summary>
    class MTPDefectMeasurement : DefectCoordinatesHandler
    {
        ImageProperties imageProperties;
        CladdingProperties claddingProperties;

        /// <summary>
        /// The base constructor takes the cladding properties first and the image properties
        /// second, the reverse of this constructor's parameter order.
        /// </summary>
        public MTPDefectMeasurement(ImageProperties imageProperties, CladdingProperties claddingProperties) : base(claddingProperties, imageProperties)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
        }


        /// <summary>
        /// Gets the geometrical parameters of a defect from its points.
        /// </summary>
        /// <returns>The measured defect.</returns>
        public static Defect GetDefectParameters(ImageProperties imageProperties, CladdingProperties claddingProperties, List<Point> defectPts)
        {
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            double micrometerPerPixel = claddingProperties.MicrometerPerPixel;
            int distanceSquaredZoneB = (int)claddingProperties.DistanceSquaredZoneB;

            // Creating a new instance per call means no accumulated defect state is shared between
            // separate measurements.
            MTPDefectMeasurement defMeasure = new MTPDefectMeasurement(imageProperties, claddingProperties);
            return defMeasure.GetDefect(defectPts);
        }


        /// <summary>
        /// Follows the same pattern as GetDefectParameters, but produces a Scratch with a fixed
        /// width instead of a measured one.
        /// </summary>
        public static Scratch GetSensitiveScratchParameters(ImageProperties imageProperties, CladdingProperties claddingProperties, List<Point> scratchPts)
        {
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            double micrometerPerPixel = claddingProperties.MicrometerPerPixel;
            int distanceSquaredZoneB = (int)claddingProperties.DistanceSquaredZoneB;

            MTPDefectMeasurement defMeasure = new MTPDefectMeasurement(imageProperties, claddingProperties);
            return defMeasure.GetSensitiveScratch(scratchPts);
        }


        /// <summary>
        /// Returns null when the points fail the shape or point-count checks in
        /// ComputeCoarseScratchParameters, so callers must handle a null scratch.
        /// </summary>
        public static Scratch GetCoarseScratchParameters(ImageProperties imageProperties, CladdingProperties claddingProperties, List<Point> scratchPts)
        {
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            double micrometerPerPixel = claddingProperties.MicrometerPerPixel;
            int distanceSquaredZoneB = (int)claddingProperties.DistanceSquaredZoneB;

            MTPDefectMeasurement defMeasure = new MTPDefectMeasurement(imageProperties, claddingProperties);
            return defMeasure.ComputeCoarseScratchParameters(scratchPts);
        }


        Defect GetDefect(List<Point> defectPts)
        {
            Defect defect = new Defect();

            // Resetting first keeps points from an earlier call on this instance out of the counts
            // and extremes read below.
            ResetCurrentDefect();

            for (int i = 0; i < defectPts.Count; i++)
            {
                Point pt = defectPts[i];
                AddPointInDefect(pt.X, pt.Y);
            }

            // The coordinates are copied before the hull step, because GetQuickHull removes the
            // leftmost and rightmost points from the list it is given, and here that list is
            // currentDefect.Coordinates itself.
            for (int i = 0; i < currentDefect.Coordinates.Count; i++)
            {
                Point pt = currentDefect.Coordinates[i];
                defect.Coordinates.Add(pt);
            }

            QuickHull quickHull = new QuickHull();

            // The farthest pair of a point set lies on its convex hull, so the pairwise search
            // runs over hull points only. For example, hull points (0,0) and (3,4) give 25, whose
            // root is 5 pixels, which is then multiplied by micrometerPerPixel.
            defect.Diameter = Math.Sqrt(1.0 * GetTrivialMaximumDiameterSquared(
                                quickHull.GetQuickHull(currentDefect.Coordinates)))
                                * micrometerPerPixel;
            // The inherited distances are used as squared pixel values, so each one is
            // square-rooted and then scaled to micrometres.
            defect.MinDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMinDistFromCenter) * micrometerPerPixel;
            defect.MaxDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMaxDistFromCenter) * micrometerPerPixel;
            // Area counts one pixel per point and converts it with the squared scale. For example,
            // 50 points at 2 micrometres per pixel give 200 square micrometres.
            defect.RealArea = currentDefectPointCount;
            defect.RealArea *= micrometerPerPixel * micrometerPerPixel;

            // Direction of the central point from the connector centre, converted from the radians
            // of Atan2 to degrees. Image y grows downward here.
            double angle = (180.0 / 3.1415) * Math.Atan2(currentDefectCentralPoint.Y - centerConnY, currentDefectCentralPoint.X - centerConnX);
            defect.AngularPosition = angle;

            // Remaps the angle to a range above 0 and up to 360. A point straight above the centre
            // (dy -10, dx 0) gives -90 and becomes 90. A point straight below gives 90 and becomes
            // 270. A point straight to the right gives 0 and becomes 360, not 0.
            if (angle < 0)
                defect.AngularPosition = -angle;
            else
                defect.AngularPosition = 360 - angle;

            return defect;
        }


        /// <summary>
        /// Unlike GetDefect, this method sets no area or angle. Its length comes directly from the
        /// inherited maximum squared diameter, not from a hull.
        /// </summary>
        Scratch GetSensitiveScratch(List<Point> scratchPts)
        {
            Scratch scratch = new Scratch();

            ResetCurrentDefect();

            for (int i = 0; i < scratchPts.Count; i++)
            {
                Point pt = scratchPts[i];
                AddPointInDefect(pt.X, pt.Y);
            }

            for (int i = 0; i < currentDefect.Coordinates.Count; i++)
            {
                Point pt = currentDefect.Coordinates[i];
                scratch.Coordinates.Add(pt);
            }

            // The maximum squared diameter is square-rooted and scaled. For example, 400 gives 20
            // pixels before scaling.
            scratch.Length = Math.Sqrt(1.0 * currentDefectDiameterSquaredMax) * micrometerPerPixel;
            // The width is the constant 0.55 for every sensitive scratch, whatever its points.
            scratch.Width = 0.55;
            scratch.MinDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMinDistFromCenter) * micrometerPerPixel;
            scratch.MaxDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMaxDistFromCenter) * micrometerPerPixel;

            return scratch;
        }


        /// <summary>
        /// Solves the normal equations of a least-squares line f = slope·x + ordinate by row
        /// reduction. Row one is [n, Σx, Σf] and row two is [Σx, Σxx, Σxf]. For example, points
        /// (0,1), (1,3) and (2,5) give n 3, Σx 3, Σxx 5, Σf 9 and Σxf 13, which reduce to slope 2
        /// and ordinate 1.
        /// </summary>
        static void GaussJordanElimination(LSASnapshot currLSA, ref double slopePTR, ref double ordinatePTR)
        {
            double[] matrix1 = new double[4];
            double[] matrix2 = new double[4];
            double multipli = 0.0;
            int position = -1;

            matrix1[0] = currLSA.n;
            matrix1[1] = currLSA.sumX;
            matrix1[2] = currLSA.sumfX;
            matrix2[0] = currLSA.sumX;
            matrix2[1] = currLSA.sumXX;
            matrix2[2] = currLSA.sumXfX;

            // Row one is divided by n and row two by Σx. Row one is then subtracted from row two,
            // which zeroes row two's first entry. In the example this gives [1,1,3] and
            // [0,2/3,4/3].
            for (position = 0; position < 3; position++)
            {
                matrix1[position] /= currLSA.n;
                matrix2[position] /= currLSA.sumX;
                matrix2[position] -= matrix1[position];

            }

            // Dividing row two by its middle entry leaves the slope in matrix2[2]: 4/3 ÷ 2/3 = 2
            // in the example.
            matrix2[2] /= matrix2[1];
            matrix2[1] = 1.0;

            // Back-substitution: subtracting row one's middle entry times row two leaves the
            // ordinate in matrix1[2]. In the example, [1,1,3] − [0,1,2] gives [1,0,1].
            multipli = matrix1[1];
            for (position = 0; position < 3; position++)
            {
                matrix1[position] -= multipli * matrix2[position];
            }

            ordinatePTR = matrix1[2];
            slopePTR = matrix2[2];
        }

        /// <summary>
        /// Computes the paramters of the npp scratch.
        /// </summary>
        /// <param name="scratchPts">The points to compute them.</param>
        /// <returns>A scratch with its points.</returns>
        protected internal Scratch ComputeCoarseScratchParameters(List<Point> scratchPts)
        {
            // Limits how many parallel branches the points may be split into. Once four exist, a
            // point that fits none of them keeps the branch value -1 and is not re-added when the
            // largest branch is rebuilt.
            const int maxNumberOfBranches = 4;

            // Every point is fed in first so that the inherited count and maximum squared diameter
            // can be read for the shape tests.
            ResetCurrentDefect();

            for (int i = 0; i < scratchPts.Count; i++)
            {
                Point pt = scratchPts[i];
                AddPointInDefect(pt.X, pt.Y);
            }

            // The mean width in pixels is area over length. For example, 120 points and a maximum
            // squared diameter of 1600 give length 40 and width 3.
            double currentLength = Math.Sqrt((double)currentDefectDiameterSquaredMax);
            double currentWidth = (double)currentDefectPointCount / currentLength;

            // To exclude the vertical and horizontal lines of the picture 
            if (currentLength <= currentWidth * 30.0 * 0.7833333333333333
                || (currentWidth * micrometerPerPixel > 4.0)
                || (currentWidth < 0.5))
            {
                return null;
            }

            // Scales the measured width by 0.55/0.60. A single-branch scratch reports this value
            // as its width; a multi-branch scratch replaces it later.
            estimatedScratchWidth = currentWidth * (0.55 / 0.60);
            bool isHorizontal = false;

            // x and y hold the points in collection order, and i_insert is an index permutation
            // sorted later. finalOrderChar records each point's branch, indexed by the point's
            // original position.
            int npointFinal = currentDefect.Coordinates.Count;

            int[] x = new int[npointFinal];
            int[] y = new int[npointFinal];
            int[] i_insert = new int[npointFinal];
            int[] finalOrderChar = new int[npointFinal];
            // lsaDiameter accumulates the sums for fitting y as a function of x; lsaPerpendicular
            // accumulates them for x as a function of y.
            LSASnapshot lsaDiameter = new LSASnapshot();
            LSASnapshot lsaPerpendicular = new LSASnapshot();

            int pointIndex = 0;
            for (int i = 0; i < currentDefect.Coordinates.Count; i++)
            {
                Point pt = currentDefect.Coordinates[i];

                lsaDiameter.n++;
                lsaDiameter.sumX += pt.X;
                lsaDiameter.sumXX += pt.X * pt.X;
                lsaDiameter.sumfX += pt.Y;
                lsaDiameter.sumXfX += pt.Y * pt.X;

                lsaPerpendicular.n++;
                lsaPerpendicular.sumX += pt.Y;
                lsaPerpendicular.sumXX += pt.Y * pt.Y;
                lsaPerpendicular.sumfX += pt.X;
                lsaPerpendicular.sumXfX += pt.Y * pt.X;

                x[pointIndex] = pt.X;
                y[pointIndex] = pt.Y;
                i_insert[pointIndex] = pointIndex;
                pointIndex++;
            }

            double diameterA = 0.0;
            double diameterB = 0.0;
            double perpendicularA = 0.0;
            double perpendicularB = 0.0;

            // With 10 points or fewer, no fit is made: estimatedScratchWidth is cleared and null
            // is returned.
            if (lsaPerpendicular.n > 10)
            {
                GaussJordanElimination(lsaDiameter, ref diameterA, ref diameterB);
                GaussJordanElimination(lsaPerpendicular, ref perpendicularA, ref perpendicularB);
            }
            else
            {
                estimatedScratchWidth = 0.0;
                return null;
            }

            pointIndex = 0;
            // The fit with the smaller absolute slope picks the axis. For points near y = 0.2x,
            // diameterA is about 0.2 and perpendicularA about 5, so the scratch is treated as
            // horizontal and sorted by x.
            if (Math.Abs(diameterA) < Math.Abs(perpendicularA))
            {
                isHorizontal = true;
                // The sort direction follows the first and last points in collection order: x
                // descending when the first point lies right of the last, otherwise ascending.
                if (x[0] > x[npointFinal - 1])
                {
                    for (pointIndex = 0; pointIndex < npointFinal - 1; pointIndex++)
                    {
                        if (x[i_insert[pointIndex]] < x[i_insert[pointIndex + 1]])
                        {
                            int tmpint1 = i_insert[pointIndex];
                            i_insert[pointIndex] = i_insert[pointIndex + 1];
                            i_insert[pointIndex + 1] = tmpint1;
                            // The index steps back after each swap so the swapped element is
                            // checked again, giving an insertion-like sort; the bound npointFinal
                            // − 1 includes the last element in the comparisons.
                            pointIndex -= 2;
                            if (pointIndex < -1)
                                pointIndex = -1;
                        }
                    }
                }
                else
                {
                    for (pointIndex = 0; pointIndex < npointFinal - 1; pointIndex++)
                    {
                        if (x[i_insert[pointIndex]] > x[i_insert[pointIndex + 1]])
                        {
                            int tmpint1 = i_insert[pointIndex];
                            i_insert[pointIndex] = i_insert[pointIndex + 1];
                            i_insert[pointIndex + 1] = tmpint1;
                            pointIndex -= 2;
                            if (pointIndex < -1)
                                pointIndex = -1;
                        }
                    }
                }
            }
            else
            {
                // Vertical case: the same two sorts, keyed on y instead of x.
                if (y[0] > y[npointFinal - 1])
                {
                    for (pointIndex = 0; pointIndex < npointFinal - 1; pointIndex++)
                    {
                        if (y[i_insert[pointIndex]] < y[i_insert[pointIndex + 1]])
                        {
                            int tmpint1 = i_insert[pointIndex];
                            i_insert[pointIndex] = i_insert[pointIndex + 1];
                            i_insert[pointIndex + 1] = tmpint1;
                            pointIndex -= 2;
                            if (pointIndex < -1)
                                pointIndex = -1;
                        }
                    }
                }
                else
                {
                    for (pointIndex = 0; pointIndex < npointFinal - 1; pointIndex++)
                    {
                        if (y[i_insert[pointIndex]] > y[i_insert[pointIndex + 1]])
                        {
                            int tmpint1 = i_insert[pointIndex];
                            i_insert[pointIndex] = i_insert[pointIndex + 1];
                            i_insert[pointIndex + 1] = tmpint1;
                            pointIndex -= 2;
                            if (pointIndex < -1)
                                pointIndex = -1;
                        }
                    }
                }
            }

            // Per-branch state, indexed by branch number: the minimum and maximum offset from the
            // fitted line, the point count (diameterOfBranches), and runs of points sharing one
            // sort coordinate (classifier, numberOfContinuousMembers and the shortest and longest
            // such run).
            int numberOfBranches = 0;
            double[] diameterMinimum = new double[maxNumberOfBranches];
            double[] diameterMaximum = new double[maxNumberOfBranches];
            int[] minimalNumberOfWidthValues = new int[maxNumberOfBranches];
            int[] maximalNumberOfWidthValues = new int[maxNumberOfBranches];
            int[] diameterOfBranches = new int[maxNumberOfBranches];
            int[] numberOfContinuousMembers = new int[maxNumberOfBranches];
            // diameterClassifier[0] holds the current point's offset, and classifier holds each
            // branch's last sort coordinate.
            double[] diameterClassifier = new double[10];
            int[] classifier = new int[10];
            int maxBranches = 0; double mindiam = 0.0;

            // Walking the points in sorted order lets each branch grow along the scratch while its
            // offset window widens step by step.
            for (int i = 0; i < npointFinal; i++)
            {
                int xcurr = x[i_insert[i]];
                int ycur = y[i_insert[i]];

                // Offset across the scratch from the fitted line. For a horizontal scratch it is y
                // minus the line's y at this x; otherwise it is x minus the line's x at this y.
                // For example, with diameterB 10 and diameterA 0.5, point (4,15) gives 15 − 12 =
                // 3.
                if (isHorizontal)
                {
                    mindiam = diameterB + diameterA * xcurr;
                    diameterClassifier[0] = (double)(ycur - mindiam);
                }
                else
                {
                    mindiam = perpendicularB + perpendicularA * ycur;
                    diameterClassifier[0] = (double)(xcurr - mindiam);
                }

                // The first sorted point always opens branch 0.
                if (i == 0)
                {
                    diameterMinimum[numberOfBranches] = diameterClassifier[0];
                    diameterMaximum[numberOfBranches] = diameterClassifier[0];
                    minimalNumberOfWidthValues[numberOfBranches] = 1;
                    maximalNumberOfWidthValues[numberOfBranches] = 1;
                    diameterOfBranches[numberOfBranches] = 1;
                    numberOfContinuousMembers[numberOfBranches] = 1;
                    if (isHorizontal)
                        classifier[numberOfBranches] = xcurr;
                    else
                        classifier[numberOfBranches] = ycur;
                    finalOrderChar[i_insert[i]] = numberOfBranches;
                    numberOfBranches = 1;
                }
                else
                {
                    int ishort = 0;
                    finalOrderChar[i_insert[i]] = -1;
                    while (ishort < numberOfBranches)
                    {
                        // A point joins the first branch whose offset window, widened by 5 on each
                        // side and exclusive, contains it. A branch spanning -1 to 2 accepts
                        // offsets above -6 and below 7, so 6 joins it but 7 does not.
                        if (diameterClassifier[0] > diameterMinimum[ishort] - 5 &&
                            diameterClassifier[0] < diameterMaximum[ishort] + 5)
                        {
                            diameterOfBranches[ishort]++;
                            finalOrderChar[i_insert[i]] = ishort;
                            break;
                        }
                        ishort++;
                    }

                    // When no branch matched, a new one opens if fewer than four exist. Otherwise
                    // ishort equals 4 and the point stays at -1.
                    if (ishort == numberOfBranches && ishort < maxNumberOfBranches)
                    {
                        diameterMinimum[numberOfBranches] = diameterClassifier[0];
                        diameterMaximum[numberOfBranches] = diameterClassifier[0];
                        minimalNumberOfWidthValues[numberOfBranches] = 1;
                        maximalNumberOfWidthValues[numberOfBranches] = 1;
                        numberOfContinuousMembers[numberOfBranches] = 1;
                        diameterOfBranches[numberOfBranches] = 1;
                        finalOrderChar[i_insert[i]] = ishort;
                        if (isHorizontal)
                            classifier[numberOfBranches] = xcurr;
                        else
                            classifier[numberOfBranches] = ycur;
                        numberOfBranches++;
                    }
                    // Updates the matched or newly opened branch: it widens the offset window and
                    // tracks runs of equal sort coordinate, restarting a run when the coordinate
                    // changes.
                    if (ishort < maxNumberOfBranches)
                    {
                        if (diameterClassifier[0] < diameterMinimum[ishort])
                            diameterMinimum[ishort] = diameterClassifier[0];
                        if (diameterClassifier[0] > diameterMaximum[ishort])
                            diameterMaximum[ishort] = diameterClassifier[0];
                        if (isHorizontal)
                        {
                            if (classifier[ishort] == xcurr)
                                numberOfContinuousMembers[ishort] = numberOfContinuousMembers[ishort] + 1;
                            else
                            {
                                if (numberOfContinuousMembers[ishort] < minimalNumberOfWidthValues[ishort])
                                    minimalNumberOfWidthValues[ishort] = numberOfContinuousMembers[ishort];
                                if (numberOfContinuousMembers[ishort] > maximalNumberOfWidthValues[ishort])
                                    maximalNumberOfWidthValues[ishort] = numberOfContinuousMembers[ishort];
                                if (classifier[ishort] > xcurr + 1)
                                    minimalNumberOfWidthValues[ishort] = 0;
                                numberOfContinuousMembers[ishort] = 1;
                            }
                            classifier[ishort] = xcurr;
                        }
                        else
                        {
                            if (classifier[ishort] == ycur)
                                numberOfContinuousMembers[ishort] = numberOfContinuousMembers[ishort] + 1;
                            else
                            {
                                if (numberOfContinuousMembers[ishort] < minimalNumberOfWidthValues[ishort])
                                    minimalNumberOfWidthValues[ishort] = numberOfContinuousMembers[ishort];
                                if (numberOfContinuousMembers[ishort] > maximalNumberOfWidthValues[ishort])
                                    maximalNumberOfWidthValues[ishort] = numberOfContinuousMembers[ishort];
                                if (classifier[ishort] > ycur + 1)
                                    minimalNumberOfWidthValues[ishort] = 0;
                                numberOfContinuousMembers[ishort] = 1;
                            }
                            classifier[ishort] = ycur;
                        }
                    }
                }
            }

            // Picks the branch with the most points. On a tie the lower-numbered branch wins, and
            // with a single branch the result is 0.
            maxBranches = 0;
            if (numberOfBranches > 1)
            {
                for (int i = 1; i < numberOfBranches; i++)
                {
                    if (diameterOfBranches[i] > diameterOfBranches[maxBranches])
                        maxBranches = i;
                }
            }


            // currentLength is reused here as a width: the largest branch's point count divided by
            // the whole blob's length, since nothing has been reset yet. It is floored at 1 pixel.
            // For example, 90 points over length 60 give 1.5.
            currentLength = Math.Sqrt((double)currentDefectDiameterSquaredMax);
            currentLength = (double)diameterOfBranches[maxBranches] / currentLength;
            if (currentLength < 1)
                currentLength = 1;
            // With several branches, the measurement is redone on the largest branch alone. A
            // single branch keeps the values accumulated from all points.
            if (numberOfBranches > 1)
            {
                // Resetting before re-adding makes the length, distances, area and centre read
                // below describe only the chosen branch.
                ResetCurrentDefect();

                for (int i = 0; i < npointFinal; i++)
                {
                    int xcurr = x[i_insert[i]];
                    int ycur = y[i_insert[i]];

                    if (finalOrderChar[i_insert[i]] == maxBranches)
                        AddPointInDefect(xcurr, ycur);
                }
                // Width from the branch estimate. For example, 1.5 × 0.55 / 0.60 = 1.375 pixels,
                // which is scaled to micrometres below.
                estimatedScratchWidth = currentLength * (0.55 / 0.60);
                Scratch scratch = new Scratch();

                foreach (var pt in currentDefect.Coordinates)
                {
                    scratch.Coordinates.Add(pt);
                }

                scratch.Length = Math.Sqrt(1.0 * currentDefectDiameterSquaredMax) * micrometerPerPixel;
                scratch.Width = estimatedScratchWidth * micrometerPerPixel;
                scratch.MinDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMinDistFromCenter) * micrometerPerPixel;
                scratch.MaxDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMaxDistFromCenter) * micrometerPerPixel;
                scratch.RealArea = currentDefectPointCount;
                scratch.RealArea *= micrometerPerPixel * micrometerPerPixel;

                // Uses the same angle remap as GetDefect, giving values above 0 and up to 360.
                double angle = (180.0 / 3.1415) * Math.Atan2(currentDefectCentralPoint.Y - centerConnY, currentDefectCentralPoint.X - centerConnX);
                scratch.AngularPosition = angle;

                if (angle < 0)
                    scratch.AngularPosition = -angle;
                else
                    scratch.AngularPosition = 360 - angle;

                return scratch;
            }
            else
            {
                // With a single branch, all input points stay in the scratch, and the width is the
                // estimate made right after the shape filter.
                Scratch scratch = new Scratch();

                foreach (var pt in currentDefect.Coordinates)
                {
                    scratch.Coordinates.Add(pt);
                }

                scratch.Length = Math.Sqrt(1.0 * currentDefectDiameterSquaredMax) * micrometerPerPixel;
                scratch.Width = estimatedScratchWidth * micrometerPerPixel;
                scratch.MinDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMinDistFromCenter) * micrometerPerPixel;
                scratch.MaxDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMaxDistFromCenter) * micrometerPerPixel;
                scratch.RealArea = currentDefectPointCount;
                scratch.RealArea *= micrometerPerPixel * micrometerPerPixel;

                double angle = (180.0 / 3.1415) * Math.Atan2(currentDefectCentralPoint.Y - centerConnY, currentDefectCentralPoint.X - centerConnX);
                scratch.AngularPosition = angle;

                if (angle < 0)
                    scratch.AngularPosition = -angle;
                else
                    scratch.AngularPosition = 360 - angle;

                return scratch;
            }
        }


        /// <summary>
        /// Brute-force search for the largest squared distance over all pairs, in O(n²) time. It
        /// returns 0 for fewer than two points.
        /// </summary>
        int GetTrivialMaximumDiameterSquared(List<Point> pts)
        {
            int maxValue = 0;

            for (int i = 0; i < pts.Count; i++)
            {
                for (int j = i + 1; j < pts.Count; j++)
                {
                    Point pt1 = pts[i];
                    Point pt2 = pts[j];

                    // The squared distance stays in int. For example, (1,1) and (4,5) give 9 + 16
                    // = 25.
                    int diameterSq = (pt1.X - pt2.X) * (pt1.X - pt2.X) + (pt1.Y - pt2.Y) * (pt1.Y - pt2.Y);
                    if (diameterSq > maxValue)
                        maxValue = diameterSq;
                }
            }

            return maxValue;
        }
    }
}
