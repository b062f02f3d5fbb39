using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing
{
    /// <summary>
    /// Fits a circle to edge points by iterative descent on the sum of absolute radial residuals.
    /// Point coordinates are taken relative to the cladding centre, so xc and yc are offsets from
    /// CenterConnX and CenterConnY, not image coordinates.
    /// </summary>
    class AGECircleFit
    {
        private ImageProperties imageProperties;
        private CladdingProperties claddingProperties;
        private byte[] pGrayscaleMatrix;
        private Int32 N;
        private double SumCosThetaO;
        private double SumSinThetaO;
        private double SumCosThetaI;
        private double SumSinThetaI;
        private double SumCosThetaC;
        private double SumSinThetaC;

        private double xc;  // beta parameter of the current fit
        private double yc;  // beta parameter of the current fit
        private double R;  // beta parameter of the current fit

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="imageProperties">Instance of ImageProperties: properties of the image</param>
        /// <param name="claddingProperties">Instance of CladdingProperties: cladding properties of the analysis</param>
        public AGECircleFit(ImageProperties imageProperties, CladdingProperties claddingProperties)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
            // The grayscale buffer is copied so later changes to the shared ImageProperties matrix
            // do not affect this instance; the copy needs TotalPixels to be no larger than the
            // source array.
            this.pGrayscaleMatrix = new byte[imageProperties.TotalPixels];
            Array.Copy(this.imageProperties.pGrayscaleMatrix, this.pGrayscaleMatrix, imageProperties.TotalPixels);

            this.N = 0;

            this.xc = 0;
            this.yc = 0;
            this.R = 0;
        }

        /// <summary>
        /// Solve the fit for the point sceleted by the contrast peak.
        /// </summary>
        /// <param name="pts">List of Point objects from where to solve the fitting. Each point indicates an edge point of the defect</param>
        public void SolveFit(List<Point> pts)
        {
            int x_conn = this.claddingProperties.CenterConnX;
            int y_conn = this.claddingProperties.CenterConnY;
            int image_width = this.imageProperties.ImageWidth;
            int image_height = this.imageProperties.ImageHeight;

            // The step scale grows by 10% after an improving step and shrinks by 10% after a
            // rejected one. For example, two accepted steps followed by one rejected step give 1.0
            // * 1.1 * 1.1 * 0.9 = 1.089.
            double s = 1.0;

            // Compute xc, yc of current points.
            this.xc = 0.0;
            this.yc = 0.0;

            for (int i = 0; i < pts.Count; i++)
            {
                var x = pts[i].X - x_conn;
                var y = pts[i].Y - y_conn;

                this.xc += x;
                this.yc += y;
            }

            // An empty list divides by zero here, which leaves xc and yc as NaN;
            // ComputeMedianRedius would then throw on the empty list.
            this.xc /= pts.Count;
            this.yc /= pts.Count;

            // Compute R of current points.
            this.R = ComputeMedianRedius(pts);

            // Store best case.
            double xc_best = xc;
            double yc_best = yc;
            double R_best = R;
            double Fmerit_best = ComputeMeritFunction(pts);

            // The loop always runs a fixed 100 iterations with no convergence test. Only steps
            // that lower the merit are kept, so the best fit never gets worse.
            for (int jjj = 0; jjj < 100; jjj++)
            {
                // Compute variables needed to make the calculation.
                this.ComputeSetSums(pts);

                // p1..p4 combine the unit direction sums of the points inside (I), outside (O) and
                // exactly on (C) the current radius. They act as subgradient bounds of the
                // absolute-residual merit along x and y.
                double p1 = SumCosThetaI - SumCosThetaO + SumCosThetaC;
                double p2 = SumCosThetaI - SumCosThetaO - SumCosThetaC;
                double p3 = SumSinThetaI - SumSinThetaO + SumSinThetaC;
                double p4 = SumSinThetaI - SumSinThetaO - SumSinThetaC;

                double del = 0.0;
                // Choose a subgradient: if even the upper bound p2 is non-negative, use p2; if the
                // lower bound p1 is non-positive, use p1; otherwise take their midpoint.
                if (p2 >= 0)        // Eccentric and larger than D.
                    del = 1.0;
                else if (p1 <= 0.0) // Eccentric and smaller than D.
                    del = 0.0;
                else                // Eccentric and equal to D.
                    del = 0.5;

                double d = 0.0;
                if (p4 >= 0)        // Eccentric and larger than D.
                    d = 1.0;
                else if (p3 <= 0)   // Eccentric and smaller than D.
                    d = 0.0;
                else
                    d = 0.5;

                double dxc = -(del * p2 + (1.0 - del) * p1);
                double dyc = -(d * p4 + (1.0 - d) * p3);
                
                this.xc += s * dxc;
                this.yc += s * dyc;
                // R is re-derived as the median distance from the moved centre, because the median
                // minimises the sum of absolute radial residuals for a fixed centre.
                this.R = ComputeMedianRedius(pts);

                double Fmerit = ComputeMeritFunction(pts);

                if (Fmerit < Fmerit_best)
                {
                    xc_best = xc;
                    yc_best = yc;
                    Fmerit_best = Fmerit;
                    R_best = R;

                    s = 1.1 * s;
                }
                else
                {
                    // A rejected step restores the best state, so the next iteration recomputes
                    // the sums from it with a smaller s.
                    xc = xc_best;      // Set to best case for next iteration.
                    yc = yc_best;      // Set to best case for next iteration.
                    R = R_best;      // Set to best case for next iteration.

                    s = 0.9 * s;
                }
            }
        }

        /// <summary>
        /// Get the result of the fitting.
        /// </summary>
        /// <returns>CircleParameters structure: indicates the center and diameter of the fitted circle</returns>
        public CircleParameters GetParameters()
        {
            CircleParameters result = new CircleParameters();

            // The centre is truncated toward zero and stays relative to the cladding centre. Add
            // CenterConnX and CenterConnY to get image pixels.
            result.center.X = (int)this.xc;
            result.center.Y = (int)this.yc;
            result.diameter = 2.0 * this.R;

            return result;
        }

        /// <summary>
        /// Get the average distance between the sceleted points and the fitted circle.
        /// </summary>
        /// <param name="pts">List of Point objects.</param>
        /// <returns>The average distance</returns>
        public double GetAverageDistance(List<Point> pts)
        {
            int x_conn = this.claddingProperties.CenterConnX;
            int y_conn = this.claddingProperties.CenterConnY;
            int image_width = this.imageProperties.ImageWidth;
            int image_height = this.imageProperties.ImageHeight;

            double outer_distance = 0;
            for (int jjj = 0; jjj < pts.Count; jjj++)
            {
                int x = pts[jjj].X - x_conn;
                int y = pts[jjj].Y - y_conn;

                // The point in the circle closest
                // to the conteur points.
                double angle1 = Math.Atan2(y - yc, x - xc);
                double x_circle1 = xc + R * Math.Cos(angle1);
                double y_circle1 = yc + R * Math.Sin(angle1);

                // The distance between the circle
                // and the point on the outline.
                double distance1 = Math.Sqrt(
                    Math.Pow(x - x_circle1, 2) +
                    Math.Pow(y - y_circle1, 2));

                outer_distance += distance1;
            }

            outer_distance = outer_distance / ((double)pts.Count);

            return outer_distance;
        }

        /// <summary>
        /// Get an image with the result of the fitting.
        /// </summary>
        /// <param name="pts">List of Point objects.</param>
        /// <returns>A Bitmap object</returns>
        public Bitmap DrawCircle(List<Point> pts)
        {
            int x_conn = this.claddingProperties.CenterConnX;
            int y_conn = this.claddingProperties.CenterConnY;
            int image_width = this.imageProperties.ImageWidth;
            int image_height = this.imageProperties.ImageHeight;
            byte[] pGrayscaleMatrix = this.imageProperties.pGrayscaleMatrix;

            // Create an image.
            Bitmap outBitmap = new Bitmap(image_width, image_height);

            CircleParameters result = new CircleParameters();

            result.center.X = (int)this.xc;
            result.center.Y = (int)this.yc;
            result.diameter = 2.0 * this.R;
            
            // Defect image.
            for (int xxx = 0; xxx < image_width; xxx++)
                for (int yyy = 0; yyy < image_height; yyy++)
                {
                    // The image.
                    byte cGray = pGrayscaleMatrix[xxx + image_width * yyy];
                    // The matrix is row-major with width image_width, so the index is x + width *
                    // y.
                    outBitmap.SetPixel(xxx, yyy, Color.FromArgb((byte)cGray, (byte)cGray, (byte)cGray));
                }
            
            for(int iii = 0; iii < pts.Count; iii++)
            {
                // Points are in image coordinates and must lie inside the bitmap, or SetPixel
                // throws.
                outBitmap.SetPixel(pts[iii].X, pts[iii].Y, Color.Blue);
            }

            // Add the circle.
            for (int xxx = (int)Math.Ceiling(result.center.X - result.diameter / 2.0); xxx < (result.center.X + result.diameter / 2.0); xxx++)
            {
                int yyy = (int)(result.center.Y + Math.Sqrt(Math.Pow(result.diameter / 2.0, 2) - Math.Pow(xxx - result.center.X, 2)));
                outBitmap.SetPixel(x_conn + xxx, y_conn + yyy, Color.IndianRed);

                yyy = (int)(result.center.Y - Math.Sqrt(Math.Pow(result.diameter / 2.0, 2) - Math.Pow(xxx - result.center.X, 2)));
                outBitmap.SetPixel(x_conn + xxx, y_conn + yyy, Color.IndianRed);
            }

            for (int yyy = (int)Math.Ceiling(result.center.Y - result.diameter / 2.0); yyy < (result.center.Y + result.diameter / 2.0); yyy++)
            {
                int xxx = (int)(result.center.X + Math.Sqrt(Math.Pow(result.diameter / 2.0, 2) - Math.Pow(yyy - result.center.Y, 2)));
                outBitmap.SetPixel(x_conn + xxx, y_conn + yyy, Color.IndianRed);

                xxx = (int)(result.center.X - Math.Sqrt(Math.Pow(result.diameter / 2.0, 2) - Math.Pow(yyy - result.center.Y, 2)));
                outBitmap.SetPixel(x_conn + xxx, y_conn + yyy, Color.IndianRed);
            }

            return outBitmap;
        }

        /// <summary>
        /// Compute the i, o and c sets.
        /// </summary>
        /// <param name="pts">List of Point objects that are the point of the defect.</param>
        void ComputeSetSums(List<Point> pts)
        {
            int x_conn = this.claddingProperties.CenterConnX;
            int y_conn = this.claddingProperties.CenterConnY;
            int image_width = this.imageProperties.ImageWidth;
            int image_height = this.imageProperties.ImageHeight;

            N = 0;
            this.SumCosThetaO = 0.0;
            this.SumSinThetaO = 0.0;
            this.SumCosThetaI = 0.0;
            this.SumSinThetaI = 0.0;
            this.SumCosThetaC = 0.0;
            this.SumSinThetaC = 0.0;

            for (int iii = 0; iii < pts.Count; iii++)
            {
                int x = pts[iii].X - x_conn;
                int y = pts[iii].Y - y_conn;

                N++;

                double ri = Math.Sqrt(Math.Pow(x - xc, 2.0) + Math.Pow(y - yc, 2.0));

                double cosThetai = 0.0;
                if (ri != 0.0)
                    cosThetai = (x - xc) / ri;

                double sinThetai = 0.0;
                if (ri != 0.0)
                    sinThetai = (y - yc) / ri;

                if (ri < R)               // i set.
                {
                    SumCosThetaI += cosThetai;
                    SumSinThetaI += sinThetai;
                }
                else if (ri > R)             // o set. 
                {
                    SumCosThetaO += cosThetai;
                    SumSinThetaO += sinThetai;
                }
                else
                {
                    // On-circle points add absolute values, because their residual's subgradient
                    // can point either way; this gives the half-width of the subgradient interval.
                    SumCosThetaC += Math.Abs(cosThetai);
                    SumSinThetaC += Math.Abs(sinThetai);
                }
            }
        }

        /// <summary>
        /// Merit function.
        /// </summary>
        /// <param name="pts">List of Point objects that are the point of the defect.</param>
        /// <returns>The double value of the merit function.</returns>
        double ComputeMeritFunction(List<Point> pts)
        {
            int x_conn = this.claddingProperties.CenterConnX;
            int y_conn = this.claddingProperties.CenterConnY;
            int image_width = this.imageProperties.ImageWidth;
            int image_height = this.imageProperties.ImageHeight;

            double result = 0;

            for(int i = 0; i < pts.Count; i++)
            {
                int x = pts[i].X - x_conn;
                int y = pts[i].Y - y_conn;

                result += Math.Abs(R - Math.Sqrt(Math.Pow(x - xc, 2.0) + Math.Pow(y - yc, 2.0)));
            }

            return result;
        }

        /// <summary>
        /// Compute the median radius.
        /// </summary>
        /// <param name="pts">List of Point objects that are the point of the defect.</param>
        /// <returns>The double value of the median radius.</returns>
        double ComputeMedianRedius(List<Point> pts)
        {
            int x_conn = claddingProperties.CenterConnX;
            int y_conn = claddingProperties.CenterConnY;
            int image_width = this.imageProperties.ImageWidth;
            int image_height = this.imageProperties.ImageHeight;

            List<double> tmp_vector = new List<double>();

            for (int i = 0; i < pts.Count; i++)
            {
                int x = pts[i].X - x_conn;
                int y = pts[i].Y - y_conn;

                tmp_vector.Add(Math.Sqrt(Math.Pow(x - xc, 2.0) + Math.Pow(y - yc, 2.0)));
            }

            tmp_vector.Sort();

            if (tmp_vector.Count == 1)
                return tmp_vector[0];
            
            if (Math.Floor((double)tmp_vector.Count / 2.0) * 2.0 != tmp_vector.Count)
                return tmp_vector[tmp_vector.Count / 2];
            else
                return (tmp_vector[tmp_vector.Count / 2 - 1] + tmp_vector[tmp_vector.Count / 2]) / 2.0;
        }
    }
}
