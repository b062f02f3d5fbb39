/*
 * Finds the border pixels of a defect. All of its points are first marked in a width × height
 * mask. A point is then kept when any of its four direct neighbours is unmarked or lies outside
 * the image. The output keeps the input order, and a duplicated point is tested and returned once
 * per copy. For example, a filled 3 × 3 block yields its 8 outer points and drops the centre.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    class DefectsBorders
    {
        public static List<Point> GetBordersPts(List<Point> pts, int width, int height)
        {
            List<Point> bordersPts = new List<Point>();
            // The mask is row-major: point (x, y) sits at x + y * width.
            bool[] imageTemp = new bool[width * height];

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    imageTemp[x + y * width] = false;
                }
            }

            for (int i = 0; i < pts.Count; i++)
            {
                Point currentPoint = pts[i];
                imageTemp[currentPoint.X + currentPoint.Y * width] = true;
            }

            // This second pass runs only after the mask is complete, so a neighbour that appears
            // later in the list already counts as part of the defect.
            for (int i = 0; i < pts.Count; i++)
            {
                Point currentPoint = pts[i];
                // A neighbour lying outside the image counts as outside the defect.
                bool isBorder1 = currentPoint.X == 0 || !imageTemp[currentPoint.X - 1 + currentPoint.Y * width];
                bool isBorder2 = currentPoint.X == width - 1 || !imageTemp[currentPoint.X + 1 + currentPoint.Y * width];
                bool isBorder3 = currentPoint.Y == height - 1 || !imageTemp[currentPoint.X + (currentPoint.Y + 1) * width];
                bool isBorder4 = currentPoint.Y == 0 || !imageTemp[currentPoint.X + (currentPoint.Y - 1) * width];

                // Non-short-circuit OR is used, so all four neighbour tests are always evaluated.
                if (isBorder1 | isBorder2 | isBorder3 | isBorder4)
                {
                    bordersPts.Add(currentPoint);
                }
            }

            return bordersPts;
        }


        public DefectsBorders() { }
    }
}
