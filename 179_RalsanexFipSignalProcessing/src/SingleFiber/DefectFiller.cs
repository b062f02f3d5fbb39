using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Keeps the map of the pixels of the defects recorded, and fills the one-pixel gaps of a defect combined from
    /// pieces: a pixel with defect pixels on both sides (left and right, or above and below) is added, and the area
    /// grows with it.
    /// </summary>
    internal class DefectFiller : IDefectFiller
    {
        private readonly int width;
        private readonly int height;
        private readonly bool[] pDefectMap;

        public DefectFiller(int width, int height)
        {
            this.width = width;
            this.height = height;
            pDefectMap = new bool[width * height];
        }

        public void RegisterDefect(Defect defectToRegister)
        {
            foreach (Point pt in defectToRegister.Coordinates)
            {
                pDefectMap[pt.X + pt.Y * width] = true;
            }
        }

        public void FillCombinedDefect(Defect defect)
        {
            int count = defect.Coordinates.Count;
            if (count == 0)
            {
                return;
            }

            HashSet<Point> present = new HashSet<Point>(defect.Coordinates);
            int minX = int.MaxValue, maxX = int.MinValue, minY = int.MaxValue, maxY = int.MinValue;
            foreach (Point pt in defect.Coordinates)
            {
                minX = System.Math.Min(minX, pt.X);
                maxX = System.Math.Max(maxX, pt.X);
                minY = System.Math.Min(minY, pt.Y);
                maxY = System.Math.Max(maxY, pt.Y);
            }

            List<Point> gaps = new List<Point>();
            for (int y = minY + 1; y < maxY; y++)
            {
                for (int x = minX + 1; x < maxX; x++)
                {
                    Point pt = new Point(x, y);
                    if (!present.Contains(pt) &&
                        ((present.Contains(new Point(x - 1, y)) && present.Contains(new Point(x + 1, y))) ||
                         (present.Contains(new Point(x, y - 1)) && present.Contains(new Point(x, y + 1)))))
                    {
                        gaps.Add(pt);
                    }
                }
            }

            foreach (Point pt in gaps)
            {
                defect.Coordinates.Add(pt);
                pDefectMap[pt.X + pt.Y * width] = true;
            }

            defect.RealArea = defect.RealArea * defect.Coordinates.Count / count;
        }
    }
}
