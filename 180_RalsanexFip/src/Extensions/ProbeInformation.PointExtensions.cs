/*
 * Adds point arithmetic: packing a point into one 32-bit integer and back, vector length and
 * distance, and the nearest and farthest distances of a set of points from a center.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Ralsanex.Fip.Extensions
{
    public static class PointExtensions
    {
        public static Int32 ToEncodedInt32(this Point p)
        {
            // Puts Y in the high 16 bits and X in the low 16, so Point(3, 2) gives 2 * 65536 + 3 =
            // 131075; it unpacks back only for X in 0 to 65535 and Y in the signed 16-bit range.
            return (p.Y << 16) + p.X;
        }

        public static Point FromEncodedToPoint(this Int32 encoded)
        {
            // Masks the low 16 bits for X and shifts with sign for Y, so 131075 gives Point(3, 2).
            return new Point(encoded & 0xffff, encoded >> 16);
        }

        public static Point Substract(this Point p1, Point p2)
        {
            return new Point(p1.X - p2.X, p1.Y - p2.Y);
        }

        public static double GetLenght(this Point vector)
        {
            return GetLenght(vector.X, vector.Y);
        }

        public static double GetLenght(double x, double y)
        {
            return Math.Sqrt(x * x + y * y);
        }

        public static double GetDistance(this Point p1, Point p2)
        {
            return GetLenght(p1.X - p2.X, p1.Y - p2.Y);
        }

        public static void GetMinMaxDistanceFromCenter(this IList<Point> points, Point center, out double min, out double max)
        {
            min = 0;
            max = 0;

            // An empty list leaves both results at 0.
            if (points.Count == 0)
            {
                return;
            }

            // Sorts by Euclidean distance and takes both ends, so center (0, 0) with points (3, 4)
            // and (1, 0) gives min 1 and max 5.
            var sorted = points.SortByDistance(center);

            min = sorted[0].Distance;
            max = sorted[sorted.Count - 1].Distance;
        }

        private static IList<PointDistance> SortByDistance(this IEnumerable<Point> points, Point center)
        {
            return points
            .Select(point => new PointDistance { Point = point, Distance = point.GetDistance(center) })
            .OrderBy(x => x.Distance).ToList();
        }

        private class PointDistance
        {
            public Point Point { get; set; }

            public double Distance { get; set; }
        }
    }
}
