using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing
{
    /// <summary>
    /// Rasterises a thick line by mapping it into octant 1 (0 &lt;= dy &lt;= dx), drawing
    /// perpendicular spans at each base pixel, and then mapping the points back.
    /// </summary>
    class BresenhamThickLine
    {
        private List<Point> line;
        private List<Point> baseLine;
        private Point currentBaseLinePt;
        private Point previousBaseLinePt;
        private int octant;
        private int x0;
        private int y0;
        private int x1;
        private int y1;
        private double thickness;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_x0">X Coordinate of the starting point of the line.</param>
        /// <param name="_y0">Y Coordinate of the starting point of the line.</param>
        /// <param name="_x1">X Coordinate of the ending point of the line.</param>
        /// <param name="_y1">Y Coordinate of the ending point of the line.</param>
        /// <param name="_thickness">The thickness must be greater than zero.</param>
        public BresenhamThickLine(int _x0, int _y0, int _x1, int _y1, double _thickness)
        {
            this.x0 = _x0;
            this.y0 = _y0;
            this.x1 = _x1;
            this.y1 = _y1;
            this.thickness = _thickness;

            int dx = x1 - x0;
            int dy = y1 - y0;

            this.line = new List<Point>();
            this.baseLine = new List<Point>();

            this.previousBaseLinePt = new Point(int.MinValue, int.MinValue);
            this.currentBaseLinePt = new Point(int.MinValue, int.MinValue);

            // Each branch maps the endpoints into octant 1 by swapping and/or negating the axes.
            // OctantCorrection applies the inverse, so the two tables must be changed together.
            if (dx >= 0 && dy >= 0 && Math.Abs(dx) >= Math.Abs(dy))
            {
                this.octant = 1;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = tmpx0; y0 = tmpy0; x1 = tmpx1; y1 = tmpy1;
            }
            else if (dx > 0 && dy > 0 && Math.Abs(dy) >= Math.Abs(dx))
            {
                this.octant = 2;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = tmpy0; y0 = tmpx0; x1 = tmpy1; y1 = tmpx1;
            }
            else if (dx == 0 && dy > 0)
            {
                this.octant = 2;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = tmpy0; y0 = tmpx0; x1 = tmpy1; y1 = tmpx1;
            }
            else if (dx < 0 && dy >= 0 && Math.Abs(dy) >= Math.Abs(dx))
            {
                this.octant = 3;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = tmpy0; y0 = -tmpx0; x1 = tmpy1; y1 = -tmpx1;
            }
            else if (dx < 0 && dy >= 0 && Math.Abs(dx) >= Math.Abs(dy))
            {
                this.octant = 4;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = -tmpx0; y0 = tmpy0; x1 = -tmpx1; y1 = tmpy1;
            }
            else if (dx < 0 && dy < 0 && Math.Abs(dx) >= Math.Abs(dy))
            {
                this.octant = 5;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = -tmpx0; y0 = -tmpy0; x1 = -tmpx1; y1 = -tmpy1;
            }
            else if (dx < 0 && dy < 0 && Math.Abs(dy) >= Math.Abs(dx))
            {
                this.octant = 6;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = -tmpy0; y0 = -tmpx0; x1 = -tmpy1; y1 = -tmpx1;
            }
            else if (dx > 0 && dy < 0 && Math.Abs(dy) >= Math.Abs(dx))
            {
                this.octant = 7;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = -tmpy0; y0 = tmpx0; x1 = -tmpy1; y1 = tmpx1;
            }
            else if (dx > 0 && dy < 0 && Math.Abs(dx) >= Math.Abs(dy))
            {
                this.octant = 8;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = tmpx0; y0 = -tmpy0; x1 = tmpx1; y1 = -tmpy1;
            }
            else if (dx == 0 && dy < 0)
            {
                this.octant = 2;
                int tmpx0 = x0; int tmpy0 = y0; int tmpx1 = x1; int tmpy1 = y1;
                x0 = tmpy1; y0 = tmpx1; x1 = tmpy0; y1 = tmpx0;
            }
        }
        /// <summary>
        /// Get an approximation of the thick line. 
        /// </summary>
        /// <returns>The list of coordinates of all the points that compose the line.</returns>
        public List<Point> GetThickLine()
        {
            int dx = x1 - x0;
            int dy = y1 - y0;

            int incr_v = 0;
            int e = 0;
            Point q = new Point(x0, y0);

            // Decision constants for the octant-1 walk: e is the main error term, and incr_v
            // tracks the perpendicular phase so spans stay aligned after a y step.
            int d_H = dx - (2 * dy);
            int d_NE = -(2 * dx);
            int d_SE = 2 * dy;
            int last = dx + 1;

            if (line == null)
                line = new List<Point>();

            if (baseLine == null)
                baseLine = new List<Point>();

            line.Clear();
            baseLine.Clear();

            // Thickness at or below 1 is forced to 0.5, so perp_octant1 produces about one pixel
            // per span. This branch also updates e before the span, unlike the thick branch.
            if (thickness <= 1.0)
            {
                thickness = 0.5;
                for (int pix = 0; pix < last; pix++)
                {
                    perp_octant1(q.X, q.Y, dx, dy, incr_v, thickness, e);
                    e = e + d_SE;
                    q.X++;

                    if (e > d_H)
                    {
                        q.Y++;
                        e = e + d_NE;

                        // After a diagonal step an extra perpendicular span is drawn, to fill the
                        // gap the step would otherwise leave in a thick line.
                        if (incr_v > d_H)
                        {
                            perp_octant1(q.X, q.Y, dx, dy, incr_v + d_NE + d_SE, thickness, e);
                            incr_v = incr_v + d_NE;
                        }

                        incr_v = incr_v + d_SE;
                    }
                }
            }
            else
            {
                for (int pix = 0; pix < last; pix++)
                {
                    perp_octant1(q.X, q.Y, dx, dy, incr_v, thickness, e);
                    if (e > d_H)
                    {
                        q.Y++;
                        e = e + d_NE;
                        if (incr_v > d_H)
                        {
                            perp_octant1(q.X, q.Y, dx, dy, incr_v + d_NE + d_SE, thickness, e);
                            incr_v = incr_v + d_NE;
                        }
                        incr_v = incr_v + d_SE;
                    }
                    e = e + d_SE;
                    q.X++;
                }
            }

            return OctantCorrection(line);
        }
        /// <summary>
        /// Get an approximation of the line with its original thickness.
        /// </summary>
        /// <returns>The list of coordinates of all the points that compose the line.</returns>
        public List<Point> GetThinLine()
        {
            // Execute the function GetThickLine before the GetThinLine
            // to obtain results.
            GetThickLine();

            return OctantCorrection(baseLine);
        }
        /// <summary>
        /// Compute the norm of the constant.
        /// </summary>
        /// <param name="u">A value.</param>
        /// <param name="v">A value.</param>
        /// <returns>A double value that is the norm of the of the constant.</returns>
        double normconstant(int u, int v)
        {
            // Integer squares can overflow for very long lines before the square root is taken.
            return Math.Sqrt(u * u + v * v);
        }
        /// <summary>
        /// Perpendicular draws rasterized line of given thickness in octant 1. 
        /// Makes use of the lind drawing algorithm in James Van Aken.
        /// </summary>
        /// <param name="x0">start pixel.</param>
        /// <param name="y0">start pixel.</param>
        /// <param name="dx">extent of x.</param>
        /// <param name="dy">extent of y.</param>
        /// <param name="einit">main decision variable initial value.</param>
        /// <param name="width">the desired line thickness in pixels.</param>
        /// <param name="winit">keeps track of multiples of row width for term2.</param>
        void perp_octant1(int x0, int y0, int dx, int dy, int einit, double width, int winit)
        {
            int d_H = dx - (2 * dy); int d_NE = -(2 * dx); int d_SE = 2 * dy;
            // wd is the span width scaled by 2 * sqrt(dx² + dy²), so it can be compared directly
            // with the integer w, which grows by 2dx or 2dy per step.
            int wd = (int)(2.0 * width * normconstant(dx, dy));
            Point q = new Point(x0, y0);
            int e = einit;
            int w = dx + dy - winit;
            baseLine.Add(q);
            currentBaseLinePt = q;

            do
            {
                line.Add(q);

                if (e > d_H)
                {
                    q.X--;
                    e = e + d_NE;
                    w = w + 2 * dy;
                }
                e = e + d_SE;
                q.Y++;
                w = w + 2 * dx;
            }
            while (w <= wd);

            // The second half walks the opposite perpendicular direction from the base pixel. It
            // skips the current and previous base pixels, which the first half or the previous
            // span already added.
            q.X = x0;
            q.Y = y0;
            e = -einit;
            w = dx + dy + winit;

            while (w <= wd)
            {
                if (q != currentBaseLinePt && q != previousBaseLinePt)
                    line.Add(q);

                if (e > d_H)
                {
                    q.X++;
                    e = e + d_NE;
                    w = w + 2 * dy;
                }
                e = e + d_SE;
                q.Y--;
                w = w + 2 * dx;
            }

            previousBaseLinePt = currentBaseLinePt;
        }
        /// <summary>
        /// Correct the octants of the points.
        /// </summary>
        /// <param name="inputCoordinates">The list of the coordinates of the points to correct</param>
        /// <returns>The list of coordinates of all the points that compose the line in the correct octant.</returns>
        List<Point> OctantCorrection(List<Point> inputCoordinates)
        {
            List<Point> result = new List<Point>();

            switch (octant)
            {
                case 1:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(inputCoordinates[i].X, inputCoordinates[i].Y));
                    }
                    break;
                case 2:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(inputCoordinates[i].Y, inputCoordinates[i].X));
                    }
                    break;
                case 3:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(-inputCoordinates[i].Y, inputCoordinates[i].X));
                    }
                    break;
                case 4:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(-inputCoordinates[i].X, inputCoordinates[i].Y));
                    }
                    break;
                case 5:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(-inputCoordinates[i].X, -inputCoordinates[i].Y));
                    }
                    break;
                case 6:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(-inputCoordinates[i].Y, -inputCoordinates[i].X));
                    }
                    break;
                case 7:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(inputCoordinates[i].Y, -inputCoordinates[i].X));
                    }
                    break;
                case 8:
                    for (int i = 0; i < inputCoordinates.Count; i++)
                    {
                        result.Add(new Point(inputCoordinates[i].X, -inputCoordinates[i].Y));
                    }
                    break;
            }

            return result;
        }
    }
}
