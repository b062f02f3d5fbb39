using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.SignalProcessing.MTPAnalysis;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Builds the defects of a single-fibre image from the segmentation zones: grows a defect from a seed pixel
    /// (hysteresis on the gray level or on the sign of the LoG), measures it and hands it to the setup's zone and
    /// criterion, the merger and the filler. Each pixel is used once: free, in the current defect, abandoned (a
    /// defect dropped without being handed on) or transferred.
    /// </summary>
    internal class DefectCreator : DefectCoordinatesHandler
    {
        private const byte Free = 0;
        private const byte Current = 1;
        private const byte Abandoned = 2;
        private const byte Transferred = 3;
        private const int FirstZone = 11;
        // Gray levels of extra contrast asked of a pixel marked as reduced sensitivity around an earlier defect.
        private const int ReducedSensitivityMargin = 10;

        private readonly AnalysisSetup setup;
        private readonly ZoneManagement zoneManagement;
        private readonly int[] pLoGMatrix;
        private readonly byte[] pixelState;
        private readonly int width;

        public DefectCreator(AnalysisSetup setup, ZoneManagement zoneManagement, int[] pLoGMatrix,
            CladdingProperties claddingProperties, ImageProperties imageProperties)
            : base(claddingProperties, imageProperties)
        {
            this.setup = setup;
            this.zoneManagement = zoneManagement;
            this.pLoGMatrix = pLoGMatrix;
            width = imageProperties.ImageWidth;
            pixelState = new byte[imageProperties.TotalPixels];
        }

        /// <summary>Starts a new defect; the pixels of the one dropped are abandoned.</summary>
        public override void ResetCurrentDefect()
        {
            if (pixelState != null && currentDefect != null)
            {
                SetState(Current, Abandoned);
            }

            base.ResetCurrentDefect();
        }

        public override void AddPointInDefect(int x, int y)
        {
            base.AddPointInDefect(x, y);
            int p = x + y * width;
            if (pixelState[p] == Free || pixelState[p] == Abandoned)
            {
                pixelState[p] = Current;
            }
        }

        /// <summary>Gives the pixels of the current defect back, so that a later measure may take them again.</summary>
        public void ReactivateAbandonedPoints()
        {
            SetState(Current, Free);
        }

        private void SetState(byte from, byte to)
        {
            foreach (Point pt in currentDefect.Coordinates)
            {
                int p = pt.X + pt.Y * width;
                if (pixelState[p] == from)
                {
                    pixelState[p] = to;
                }
            }
        }

        /// <summary>
        /// Grows a dark defect from the darkest free pixel of the zone when it is darker than seedLimit, through the
        /// pixels of the zone and of its border darker than growLimit. done tells whether the zone holds no further
        /// seed; nextI/nextJ is the next seed (or the last one).
        /// </summary>
        public void MeasureDefectiveZoneDarkerThan(int zone, double growLimit, double seedLimit, out bool done,
            out int nextI, out int nextJ, double illuminationGradientFactor)
        {
            MeasureByGray(zone, growLimit, seedLimit, -1, out done, out nextI, out nextJ);
        }

        /// <summary>As MeasureDefectiveZoneDarkerThan for a white defect: pixels whiter than the limits.</summary>
        public void MeasureDefectiveZoneWhiterThan(int zone, double growLimit, double seedLimit, double illuminationGradientFactor)
        {
            bool done;
            int nextI, nextJ;
            MeasureByGray(zone, growLimit, seedLimit, 1, out done, out nextI, out nextJ);
        }

        // sign -1: darker than the limits, +1: whiter.
        private void MeasureByGray(int zone, double growLimit, double seedLimit, int sign, out bool done, out int nextI, out int nextJ)
        {
            byte[] gray = imageProperties.pGrayscaleMatrix;
            int seed = FindSeed(zone, p => sign * gray[p]);
            SegmentationZone z = zoneManagement.segmentationZones[zone];
            nextI = sign < 0 ? z.blackestInZoneI : z.whitestInZoneI;
            nextJ = sign < 0 ? z.blackestInZoneJ : z.whitestInZoneJ;
            if (seed < 0 || !PassesGray(seed, seedLimit, sign))
            {
                done = true;
                return;
            }

            Grow(seed, zone, true, p => PassesGray(p, growLimit, sign));
            int next = FindSeed(zone, p => sign * gray[p]);
            done = next < 0 || !PassesGray(next, seedLimit, sign);
            if (!done)
            {
                nextI = next % width;
                nextJ = next / width;
            }
            else
            {
                nextI = seed % width;
                nextJ = seed / width;
            }
        }

        private bool PassesGray(int p, double limit, int sign)
        {
            double margin = zoneManagement.pReducedSensitivityZone[p] >= (int)ReducedSensitivityEnum.REDUCESENSITIVITY_DARKDEFECT
                ? ReducedSensitivityMargin : 0;
            int value = imageProperties.pGrayscaleMatrix[p];
            return sign < 0 ? value < limit - margin : value > limit + margin;
        }

        /// <summary>
        /// Sensitive dark detection: from the given pixel when its LoG exceeds tMaximum, the connected pixels of the
        /// zone with a positive LoG (the dark side of the zero crossing).
        /// </summary>
        public void SensitiveDefectDetection2(int zone, int tMinimum, int tMaximum, int pointX, int pointY)
        {
            int seed = pointX + pointY * width;
            if (pixelState[seed] != Free || pLoGMatrix[seed] <= tMaximum)
            {
                return;
            }

            Grow(seed, zone, false, p => pLoGMatrix[p] > 0);
        }

        /// <summary>
        /// Sensitive clear (white) detection: from the free pixel of the zone with the lowest LoG when it is below
        /// tMinimum, the connected pixels of the zone with a negative LoG. stop tells whether no further seed is left;
        /// pointX/pointY is the next seed (or the last one).
        /// </summary>
        public void SensitiveDefectDetectionClear(int zone, int tMinimum, out bool stop, out int pointX, out int pointY)
        {
            SegmentationZone z = zoneManagement.segmentationZones[zone];
            pointX = z.whiteLoGInZoneI;
            pointY = z.whiteLoGInZoneJ;
            int seed = FindSeed(zone, p => -pLoGMatrix[p]);
            if (seed < 0 || pLoGMatrix[seed] >= tMinimum)
            {
                stop = true;
                return;
            }

            Grow(seed, zone, false, p => pLoGMatrix[p] < 0);
            int next = FindSeed(zone, p => -pLoGMatrix[p]);
            stop = next < 0 || pLoGMatrix[next] >= tMinimum;
            int position = stop ? seed : next;
            pointX = position % width;
            pointY = position / width;
        }

        // Free pixel of the zone with the largest score, -1 when none is left.
        private int FindSeed(int zone, Func<int, int> score)
        {
            SegmentationZone z = zoneManagement.segmentationZones[zone];
            int[] zoneMap = zoneManagement.ZoneMap;
            int best = -1;
            int bestScore = int.MinValue;
            for (int j = z.minJInZone; j <= z.maxJInZone; j++)
            {
                for (int i = z.minIInZone; i <= z.maxIInZone; i++)
                {
                    int p = i + j * width;
                    if (zoneMap[p] == zone && pixelState[p] == Free && score(p) > bestScore)
                    {
                        bestScore = score(p);
                        best = p;
                    }
                }
            }

            return best;
        }

        // Adds the seed and the 4-connected free pixels that pass the test, inside the zone (and on its rim of zero
        // crossings when withBorder is set).
        private void Grow(int seed, int zone, bool withBorder, Func<int, bool> test)
        {
            int[] zoneMap = zoneManagement.ZoneMap;
            Stack<int> pending = new Stack<int>();
            pending.Push(seed);
            AddPointInDefect(seed % width, seed / width);
            while (pending.Count > 0)
            {
                int p = pending.Pop();
                int i = p % width, j = p / width;
                int[] next = { p + 1, p - 1, p + width, p - width };
                for (int k = 0; k < next.Length; k++)
                {
                    int q = next[k];
                    int qi = q % width, qj = q / width;
                    if (qi < imageProperties.MinXCenter || qi >= imageProperties.MaxXCenter ||
                        qj < imageProperties.MinYCenter || qj >= imageProperties.MaxYCenter || Math.Abs(qi - i) > 1)
                    {
                        continue;
                    }

                    // The border is the rim of zero crossings next to the zone: no growth from one crossing to another.
                    bool inZone = zoneMap[q] == zone || (withBorder && zoneMap[q] == 1 && zoneMap[p] == zone);
                    if (inZone && pixelState[q] == Free && test(q))
                    {
                        AddPointInDefect(qi, qj);
                        pending.Push(q);
                    }
                }
            }
        }

        /// <summary>
        /// Measures the current defect and records it in the setup: in the active zone that holds its nearest point
        /// and the first criterion whose size range [MinimumSize, MaximumSize) holds its diameter (its width for a
        /// scratch); a defect found in the contact (inContactZone) is placed at the cladding radius at least. A scratch
        /// candidate found where scratches are likely is recorded as a scratch; darkEvent tells how the defect was found.
        /// Recorded defects go to the merger and the filler.
        /// </summary>
        public void TransferDefect(AnalysisSetup setup, IDefectMerger merger, IDefectFiller filler,
            bool scratchIsLikely, bool inContactZone, bool darkEvent)
        {
            if (currentDefectPointCount == 0)
            {
                return;
            }

            List<Point> points = new List<Point>(currentDefect.Coordinates);
            SetState(Current, Transferred);
            if (scratchIsLikely && IsDefectAScratchCandidate())
            {
                Scratch scratch = new MTPDefectMeasurement(imageProperties, claddingProperties).ComputeCoarseScratchParameters(points)
                    ?? MTPDefectMeasurement.GetSensitiveScratchParameters(imageProperties, claddingProperties, points);
                int scratchZone = FindZone(setup, scratch.MinDistanceFromCenter, inContactZone, false);
                if (scratchZone >= 0)
                {
                    foreach (Criterion<Scratch> criterion in setup.Zones[scratchZone].ScratchesCriteria)
                    {
                        if (scratch.Width >= criterion.MinimumSize && scratch.Width < criterion.MaximumSize)
                        {
                            criterion.Results.Imperfections.Add(scratch);
                            break;
                        }
                    }
                }

                RestoreCurrentDefect(points);
                return;
            }

            Defect defect = MeasureCurrentDefect();
            RestoreCurrentDefect(points);
            int zoneIndex = FindZone(setup, defect.MinDistanceFromCenter, inContactZone, true);
            if (zoneIndex < 0)
            {
                return;
            }

            List<Criterion<Defect>> criteria = setup.Zones[zoneIndex].DefectsCriteria;
            for (int c = 0; c < criteria.Count; c++)
            {
                if (defect.Diameter >= criteria[c].MinimumSize && defect.Diameter < criteria[c].MaximumSize)
                {
                    criteria[c].Results.Imperfections.Add(defect);
                    merger.AddNewDefect(defect, zoneIndex, c, criteria[c].Results.Imperfections.Count - 1);
                    filler.RegisterDefect(defect);
                    break;
                }
            }
        }

        // The measure copies the points, so the current defect keeps them (as transferred pixels).
        private void RestoreCurrentDefect(List<Point> points)
        {
            currentDefect.Coordinates = points;
        }

        // A defect found in the contact lies at least at the cladding radius.
        private int FindZone(AnalysisSetup setup, double distanceFromCenter, bool inContactZone, bool defects)
        {
            if (inContactZone)
            {
                distanceFromCenter = Math.Max(distanceFromCenter, claddingProperties.RadiusConn * micrometerPerPixel);
            }

            for (int z = 0; z < setup.Zones.Count; z++)
            {
                Zone zone = setup.Zones[z];
                bool active = defects ? zone.IsDefectsAnalysisActive : zone.IsScratchesAnalysisActive;
                if (active && distanceFromCenter >= zone.InternalDiameter / 2.0 && distanceFromCenter < zone.ExternalDiameter / 2.0)
                {
                    return z;
                }
            }

            return -1;
        }

        /// <summary>Marks the pixels around the current defect (3 pixels) that carry no mark yet.</summary>
        public void ReduceSensitivityAroundDefect(int mark)
        {
            int[] marks = zoneManagement.pReducedSensitivityZone;
            foreach (Point pt in currentDefect.Coordinates)
            {
                for (int j = Math.Max(0, pt.Y - 3); j <= Math.Min(imageProperties.ImageHeight - 1, pt.Y + 3); j++)
                {
                    for (int i = Math.Max(0, pt.X - 3); i <= Math.Min(width - 1, pt.X + 3); i++)
                    {
                        if (marks[i + j * width] == 0)
                        {
                            marks[i + j * width] = mark;
                        }
                    }
                }
            }
        }

        /// <summary>Marks the current defect as a white event of reduced sensitivity, and the zone with it.</summary>
        public void ReduceWhiteSensitivityOnDefect(int zone)
        {
            int[] marks = zoneManagement.pReducedSensitivityZone;
            foreach (Point pt in currentDefect.Coordinates)
            {
                if (marks[pt.X + pt.Y * width] == 0)
                {
                    marks[pt.X + pt.Y * width] = (int)ReducedSensitivityEnum.REDUCESENSITIVITY_WHITEDEFECT;
                }
            }

            if (zone >= FirstZone && zone < zoneManagement.segmentationZones.Count)
            {
                zoneManagement.segmentationZones[zone].isReducedSensitivityZone = true;
            }
        }

        /// <summary>Marks every pixel within the radius (pixels) of the fibre centre with the core-border mark.</summary>
        public void ReducedSensitivityInCore(int radius)
        {
            int[] marks = zoneManagement.pReducedSensitivityZone;
            for (int j = Math.Max(0, centerConnY - radius); j <= Math.Min(imageProperties.ImageHeight - 1, centerConnY + radius); j++)
            {
                for (int i = Math.Max(0, centerConnX - radius); i <= Math.Min(width - 1, centerConnX + radius); i++)
                {
                    if ((i - centerConnX) * (i - centerConnX) + (j - centerConnY) * (j - centerConnY) <= radius * radius)
                    {
                        marks[i + j * width] = 1;
                    }
                }
            }
        }

        /// <summary>An elongated defect: at least 10 pixels long and three times longer than its mean width.</summary>
        public bool IsDefectAScratchCandidate()
        {
            if (currentDefectPointCount == 0)
            {
                return false;
            }

            double length = Math.Sqrt((double)currentDefectDiameterSquaredMax);
            double averageWidth = currentDefectPointCount / Math.Max(1.0, length);
            return length >= 10 && length >= 3 * averageWidth;
        }

        /// <summary>A defect extending over 25 µm or more.</summary>
        public bool IsABigDefect()
        {
            return Math.Sqrt((double)currentDefectDiameterSquaredMax) * micrometerPerPixel >= 25.0;
        }

        public bool IsAllInCore()
        {
            return currentDefectPointCount != 0 && currentDefectPointMaxDistFromCenter <= claddingProperties.DistanceSquaredZoneA;
        }

        public bool IsInCore()
        {
            return currentDefectPointCount != 0 && currentDefectPointMinDistFromCenter <= claddingProperties.DistanceSquaredZoneA;
        }

        public bool IsAllIn25umCore()
        {
            return IsAllWithinRadius(12.5);
        }

        public bool IsAllIn65umCore()
        {
            return IsAllWithinRadius(32.5);
        }

        private bool IsAllWithinRadius(double radiusMicrometers)
        {
            double radius = radiusMicrometers / micrometerPerPixel;
            return currentDefectPointCount != 0 && currentDefectPointMaxDistFromCenter <= radius * radius;
        }

        /// <summary>
        /// Finds a neighbouring zone that is brighter than this dark zone is dark (its whitest pixel above the zone's
        /// mean by more than the zone's darkest pixel is below it): the dark event is then the shadow of a relief.
        /// brightestNeighbour is that zone, the brightest one, or 0 when none.
        /// </summary>
        public void GetWhitestNeighbour(int zone, out int brightestNeighbour)
        {
            brightestNeighbour = 0;
            SegmentationZone z = zoneManagement.segmentationZones[zone];
            if (z.populationInZone == 0)
            {
                return;
            }

            double mean = (double)z.sumOfGrayInZone / z.populationInZone;
            double darkContrast = mean - z.blackestInZone;
            List<int> neighbours = new List<int>();
            zoneManagement.ListNeighbouringZones(zone, ref neighbours, true);
            double best = darkContrast;
            foreach (int neighbour in neighbours)
            {
                double whiteContrast = zoneManagement.segmentationZones[neighbour].whitestInZone - mean;
                if (whiteContrast > best)
                {
                    best = whiteContrast;
                    brightestNeighbour = neighbour;
                }
            }
        }

        /// <summary>Keeps only the points of the current defect on the dark side of the LoG (positive values).</summary>
        public void ApplyGradientConstraintToDefect(int zone)
        {
            List<Point> points = new List<Point>(currentDefect.Coordinates);
            ResetCurrentDefect();
            foreach (Point pt in points)
            {
                if (pLoGMatrix[pt.X + pt.Y * width] > 0)
                {
                    AddPointInDefect(pt.X, pt.Y);
                }
            }
        }
    }
}
