using System;
using System.Collections.Generic;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Segments a single-fibre image into the regions enclosed by the LoG zero crossings and keeps their statistics,
    /// together with the map of reduced-sensitivity marks. In the zone map (pZoneAnalysisData) a zero crossing is 1,
    /// a pixel left out of the analysis 0, and a region pixel its zone number, starting at 11.
    /// </summary>
    internal class ZoneManagement
    {
        private const int FirstZone = 11;
        private const int Crossing = 1;

        private readonly AnalysisSetup setup;
        private readonly ImageProperties imageProperties;
        private readonly CladdingProperties claddingProperties;
        private readonly int[] pLoGMatrix;
        private readonly int[] pZoneAnalysisData;

        public List<SegmentationZone> segmentationZones;

        /// <summary>
        /// Per-pixel marks: 0 none, 1 on the core border, 2 on the cladding border, and the ReducedSensitivityEnum
        /// values set around the defects already found.
        /// </summary>
        public int[] pReducedSensitivityZone;

        public ZoneManagement(AnalysisSetup setup, ImageProperties imageProperties, CladdingProperties claddingProperties,
            int[] pLoGMatrix, int[] pZoneAnalysisData)
        {
            this.setup = setup;
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
            this.pLoGMatrix = pLoGMatrix;
            this.pZoneAnalysisData = pZoneAnalysisData;
            segmentationZones = new List<SegmentationZone>();
            pReducedSensitivityZone = new int[imageProperties.TotalPixels];
        }

        public int[] ZoneMap
        {
            get { return pZoneAnalysisData; }
        }

        /// <summary>
        /// Marks the core and cladding borders as reduced sensitivity, labels every region of the analysed area and
        /// fills its statistics.
        /// </summary>
        public void ComputeSegmentation()
        {
            int w = imageProperties.ImageWidth;
            int cx = claddingProperties.CenterConnX;
            int cy = claddingProperties.CenterConnY;
            double coreRadius = claddingProperties.RadiusZoneA;
            double claddingRadius = claddingProperties.RadiusConn;

            segmentationZones = new List<SegmentationZone>();
            for (int z = 0; z < FirstZone; z++)
            {
                segmentationZones.Add(new SegmentationZone());
            }

            for (int j = imageProperties.MinYCenter; j < imageProperties.MaxYCenter; j++)
            {
                for (int i = imageProperties.MinXCenter; i < imageProperties.MaxXCenter; i++)
                {
                    double r = Math.Sqrt((double)(i - cx) * (i - cx) + (double)(j - cy) * (j - cy));
                    if (Math.Abs(r - claddingRadius) <= 3)
                    {
                        pReducedSensitivityZone[i + j * w] = 2;
                    }
                    else if (coreRadius > 0 && Math.Abs(r - coreRadius) <= 2)
                    {
                        pReducedSensitivityZone[i + j * w] = 1;
                    }
                }
            }

            Stack<int> pending = new Stack<int>();
            for (int j = imageProperties.MinYCenter + 1; j < imageProperties.MaxYCenter - 1; j++)
            {
                for (int i = imageProperties.MinXCenter + 1; i < imageProperties.MaxXCenter - 1; i++)
                {
                    if (pZoneAnalysisData[i + j * w] != 0)
                    {
                        continue;
                    }

                    int zone = segmentationZones.Count;
                    SegmentationZone current = new SegmentationZone();
                    segmentationZones.Add(current);
                    int inAB = 0, inD = 0;
                    long sumI = 0, sumJ = 0;

                    pZoneAnalysisData[i + j * w] = zone;
                    pending.Push(i + j * w);
                    while (pending.Count > 0)
                    {
                        int p = pending.Pop();
                        int pi = p % w, pj = p / w;
                        AddPoint(current, pi, pj);
                        sumI += pi;
                        sumJ += pj;
                        int d2 = (pi - cx) * (pi - cx) + (pj - cy) * (pj - cy);
                        if (d2 <= claddingProperties.DistanceSquaredZoneB || d2 <= claddingRadius * claddingRadius)
                        {
                            inAB++;
                        }
                        else if (d2 <= claddingProperties.DistanceSquaredZoneD)
                        {
                            inD++;
                        }

                        if (pReducedSensitivityZone[p] != 0)
                        {
                            current.isReducedSensitivityZone = true;
                        }

                        Visit(pi + 1, pj, zone, pending);
                        Visit(pi - 1, pj, zone, pending);
                        Visit(pi, pj + 1, zone, pending);
                        Visit(pi, pj - 1, zone, pending);
                    }

                    if (inAB > 0 || inD > 0)
                    {
                        current.inABOrDZone = inAB >= inD ? 1 : 2;
                    }

                    if (current.inABOrDZone == 2)
                    {
                        int ci = (int)(sumI / current.populationInZone);
                        int cj = (int)(sumJ / current.populationInZone);
                        current.QuadrantOfZone = DetermineQuadrantOfPosition(ci, cj);
                        current.RDivisionOfZone = DetermineRdivisionOfPosition(3, ci, cj);
                    }
                }
            }
        }

        private void Visit(int i, int j, int zone, Stack<int> pending)
        {
            if (i <= imageProperties.MinXCenter || i >= imageProperties.MaxXCenter - 1 ||
                j <= imageProperties.MinYCenter || j >= imageProperties.MaxYCenter - 1)
            {
                return;
            }

            int p = i + j * imageProperties.ImageWidth;
            if (pZoneAnalysisData[p] == 0)
            {
                pZoneAnalysisData[p] = zone;
                pending.Push(p);
            }
        }

        private void AddPoint(SegmentationZone zone, int i, int j)
        {
            int p = i + j * imageProperties.ImageWidth;
            int gray = imageProperties.pGrayscaleMatrix[p];
            int log = pLoGMatrix[p];
            if (zone.populationInZone == 0)
            {
                zone.whitestInZone = zone.blackestInZone = gray;
                zone.whitestInZoneI = zone.blackestInZoneI = zone.darkLoGInZoneI = zone.whiteLoGInZoneI = i;
                zone.whitestInZoneJ = zone.blackestInZoneJ = zone.darkLoGInZoneJ = zone.whiteLoGInZoneJ = j;
                zone.darkLoGInZone = zone.whiteLoGInZone = log;
                zone.minIInZone = zone.maxIInZone = zone.minJIInZone = zone.maxJIInZone = i;
                zone.minJInZone = zone.maxJInZone = zone.minIJInZone = zone.maxIJInZone = j;
            }

            zone.populationInZone++;
            zone.sumOfGrayInZone += gray;
            if (gray > zone.whitestInZone) { zone.whitestInZone = gray; zone.whitestInZoneI = i; zone.whitestInZoneJ = j; }
            if (gray < zone.blackestInZone) { zone.blackestInZone = gray; zone.blackestInZoneI = i; zone.blackestInZoneJ = j; }
            if (log > zone.darkLoGInZone) { zone.darkLoGInZone = log; zone.darkLoGInZoneI = i; zone.darkLoGInZoneJ = j; }
            if (log < zone.whiteLoGInZone) { zone.whiteLoGInZone = log; zone.whiteLoGInZoneI = i; zone.whiteLoGInZoneJ = j; }
            if (i < zone.minIInZone) { zone.minIInZone = i; zone.minIJInZone = j; }
            if (i > zone.maxIInZone) { zone.maxIInZone = i; zone.maxIJInZone = j; }
            if (j < zone.minJInZone) { zone.minJInZone = j; zone.minJIInZone = i; }
            if (j > zone.maxJInZone) { zone.maxJInZone = j; zone.maxJIInZone = i; }
        }

        /// <summary>
        /// Lists the zones that lie across the zero-crossing line from the given zone (two pixels away on a row or a
        /// column). With sameAreaOnly, only the zones of the same area (core and cladding, or contact) are listed.
        /// </summary>
        public void ListNeighbouringZones(int zone, ref List<int> neighbourZones, bool sameAreaOnly)
        {
            SegmentationZone source = segmentationZones[zone];
            int w = imageProperties.ImageWidth;
            for (int j = source.minJInZone; j <= source.maxJInZone; j++)
            {
                for (int i = source.minIInZone; i <= source.maxIInZone; i++)
                {
                    if (pZoneAnalysisData[i + j * w] != zone)
                    {
                        continue;
                    }

                    AddNeighbour(zone, i + 2, j, neighbourZones, sameAreaOnly);
                    AddNeighbour(zone, i - 2, j, neighbourZones, sameAreaOnly);
                    AddNeighbour(zone, i, j + 2, neighbourZones, sameAreaOnly);
                    AddNeighbour(zone, i, j - 2, neighbourZones, sameAreaOnly);
                }
            }
        }

        private void AddNeighbour(int zone, int i, int j, List<int> neighbourZones, bool sameAreaOnly)
        {
            if (i < 0 || j < 0 || i >= imageProperties.ImageWidth || j >= imageProperties.ImageHeight)
            {
                return;
            }

            int other = pZoneAnalysisData[i + j * imageProperties.ImageWidth];
            if (other < FirstZone || other == zone || neighbourZones.Contains(other))
            {
                return;
            }

            if (sameAreaOnly && segmentationZones[other].inABOrDZone != segmentationZones[zone].inABOrDZone)
            {
                return;
            }

            neighbourZones.Add(other);
        }

        /// <summary>Average gray level of the zones around the given one (its own average when it has none).</summary>
        public double ComputeLocalAverage(int zone)
        {
            List<int> neighbours = new List<int>();
            ListNeighbouringZones(zone, ref neighbours, true);
            long sum = 0;
            long population = 0;
            foreach (int neighbour in neighbours)
            {
                sum += segmentationZones[neighbour].sumOfGrayInZone;
                population += segmentationZones[neighbour].populationInZone;
            }

            if (population == 0)
            {
                sum = segmentationZones[zone].sumOfGrayInZone;
                population = Math.Max(1, segmentationZones[zone].populationInZone);
            }

            return (double)sum / population;
        }

        /// <summary>Angular sector (0 to 15) of a pixel around the fibre centre, counter-clockwise from +X.</summary>
        public int DetermineQuadrantOfPosition(int i, int j)
        {
            double angle = Math.Atan2(claddingProperties.CenterConnY - j, i - claddingProperties.CenterConnX);
            if (angle < 0)
            {
                angle += 2 * Math.PI;
            }

            return Math.Min(15, (int)(angle / (2 * Math.PI) * 16));
        }

        /// <summary>
        /// Radial ring (0 to 31) of a pixel inside the given setup zone, from its internal to its external diameter;
        /// without that zone, the ring runs from the cladding to twice its radius.
        /// </summary>
        public int DetermineRdivisionOfPosition(int zoneIndex, int i, int j)
        {
            double r = Math.Sqrt((double)(i - claddingProperties.CenterConnX) * (i - claddingProperties.CenterConnX) +
                                 (double)(j - claddingProperties.CenterConnY) * (j - claddingProperties.CenterConnY));
            double inner = claddingProperties.RadiusConn;
            double outer = 2.0 * claddingProperties.RadiusConn;
            if (zoneIndex < setup.Zones.Count && claddingProperties.MicrometerPerPixel > 0)
            {
                inner = setup.Zones[zoneIndex].InternalDiameter / claddingProperties.MicrometerPerPixel / 2.0;
                outer = setup.Zones[zoneIndex].ExternalDiameter / claddingProperties.MicrometerPerPixel / 2.0;
            }

            if (outer <= inner)
            {
                return 0;
            }

            int ring = (int)((r - inner) / (outer - inner) * 32);
            return Math.Max(0, Math.Min(31, ring));
        }
    }
}
