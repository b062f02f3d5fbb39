using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing
{
    /// <summary>
    /// Holds the defect being built point by point (the current defect) with its running measures: pixel count,
    /// squared distances from the fibre centre (pixels), largest squared extent and central point.
    /// </summary>
    public class DefectCoordinatesHandler
    {
        protected CladdingProperties claddingProperties;
        protected ImageProperties imageProperties;
        protected int centerConnX;
        protected int centerConnY;
        protected double micrometerPerPixel;

        protected Defect currentDefect;
        protected int currentDefectPointCount;
        protected int currentDefectPointMinDistFromCenter;
        protected int currentDefectPointMaxDistFromCenter;
        protected int currentDefectDiameterSquaredMax;
        protected Point currentDefectCentralPoint;
        protected double estimatedScratchWidth;

        private long sumX;
        private long sumY;
        // Extreme points along x, y, x + y and x - y; the largest extent is taken between them.
        private readonly Point[] extremes = new Point[8];

        public DefectCoordinatesHandler(CladdingProperties claddingProperties, ImageProperties imageProperties)
        {
            this.claddingProperties = claddingProperties;
            this.imageProperties = imageProperties;
            centerConnX = claddingProperties.CenterConnX;
            centerConnY = claddingProperties.CenterConnY;
            micrometerPerPixel = claddingProperties.MicrometerPerPixel;
            ResetCurrentDefect();
        }

        /// <summary>Starts an empty current defect.</summary>
        public virtual void ResetCurrentDefect()
        {
            currentDefect = new Defect();
            currentDefectPointCount = 0;
            currentDefectPointMinDistFromCenter = int.MaxValue;
            currentDefectPointMaxDistFromCenter = 0;
            currentDefectDiameterSquaredMax = 0;
            currentDefectCentralPoint = Point.Empty;
            estimatedScratchWidth = 0.0;
            sumX = 0;
            sumY = 0;
        }

        /// <summary>Adds a pixel to the current defect and updates its measures.</summary>
        public virtual void AddPointInDefect(int x, int y)
        {
            Point pt = new Point(x, y);
            currentDefect.Coordinates.Add(pt);
            currentDefectPointCount++;
            sumX += x;
            sumY += y;
            currentDefectCentralPoint = new Point((int)(sumX / currentDefectPointCount), (int)(sumY / currentDefectPointCount));

            int d2 = (x - centerConnX) * (x - centerConnX) + (y - centerConnY) * (y - centerConnY);
            currentDefectPointMinDistFromCenter = Math.Min(currentDefectPointMinDistFromCenter, d2);
            currentDefectPointMaxDistFromCenter = Math.Max(currentDefectPointMaxDistFromCenter, d2);

            if (currentDefectPointCount == 1)
            {
                for (int k = 0; k < extremes.Length; k++)
                {
                    extremes[k] = pt;
                }
                return;
            }

            if (x < extremes[0].X) extremes[0] = pt;
            if (x > extremes[1].X) extremes[1] = pt;
            if (y < extremes[2].Y) extremes[2] = pt;
            if (y > extremes[3].Y) extremes[3] = pt;
            if (x + y < extremes[4].X + extremes[4].Y) extremes[4] = pt;
            if (x + y > extremes[5].X + extremes[5].Y) extremes[5] = pt;
            if (x - y < extremes[6].X - extremes[6].Y) extremes[6] = pt;
            if (x - y > extremes[7].X - extremes[7].Y) extremes[7] = pt;
            for (int a = 0; a < extremes.Length; a++)
            {
                for (int b = a + 1; b < extremes.Length; b++)
                {
                    int dx = extremes[a].X - extremes[b].X;
                    int dy = extremes[a].Y - extremes[b].Y;
                    currentDefectDiameterSquaredMax = Math.Max(currentDefectDiameterSquaredMax, dx * dx + dy * dy);
                }
            }
        }

        /// <summary>Pixel count of the current defect.</summary>
        public int GetTotalPixels()
        {
            return currentDefectPointCount;
        }

        /// <summary>Largest squared distance (pixels) from the fibre centre to a point of the current defect.</summary>
        public int GetMaxDistanceFromCenter()
        {
            return currentDefectPointMaxDistFromCenter;
        }

        /// <summary>The current defect measured in micrometres (a copy of its points).</summary>
        protected Defect MeasureCurrentDefect()
        {
            Defect defect = new Defect();
            defect.Coordinates = new List<Point>(currentDefect.Coordinates);
            defect.Diameter = Math.Sqrt(1.0 * Math.Max(1, currentDefectDiameterSquaredMax)) * micrometerPerPixel;
            defect.MinDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMinDistFromCenter) * micrometerPerPixel;
            defect.MaxDistanceFromCenter = Math.Sqrt(1.0 * currentDefectPointMaxDistFromCenter) * micrometerPerPixel;
            defect.RealArea = currentDefectPointCount * micrometerPerPixel * micrometerPerPixel;
            double angle = (180.0 / Math.PI) * Math.Atan2(currentDefectCentralPoint.Y - centerConnY, currentDefectCentralPoint.X - centerConnX);
            defect.AngularPosition = angle < 0 ? -angle : 360 - angle;
            return defect;
        }
    }
}
