/*
 * Declares the legacy analysis's value types and a slice of StarChoiceImageAnalysis: a diagnostic
 * overlay, a line-fit solver and two accessors. The structs carry pixel bytes, scratch candidates
 * and solutions, and LSASnapshot's running sums, which GaussJordanElimination turns into a slope
 * and intercept. ViewLaplacianOfGaussian reads the class's convolvedData and zoneAnalysisData
 * grids and paints onto bitmapOut. Those grids must be filled, and bitmapOut must cover
 * bitmapWidth by bitmapHeight, before it is called. Its local flags choose between a zone map, a
 * signed-response map and an edge-marker map.
 */
using System;
using System.Drawing;


namespace Ralsanex.Fip.LegacySignalProcessing
{
    using Ralsanex.Fip.Models;

    public static partial class Analyze
    {
        // the core structs
        
        public struct PixelData
        {
            /// <summary>
            /// Bytes are in blue, green, red, alpha order, which is how GDI+ lays out a 32-bit ARGB
            /// pixel in memory on little-endian machines.
            /// </summary>
            public byte blue;
            public byte green;
            public byte red;
            public byte alpha;
        }  

        public struct SensitiveScratchInGray
        {
            public int X;
            public int Y;
            public int Z;
            public int Xc;
            public int Yc;
            public int ID;
            public int length;
            public bool registered;
            public double orgGrayContrast;
            public double leftGrayContrast;
            public double rightGrayContrast;
            public double grayContrast;
            public double horizontalPenalty;
            public double importance;
        }

        public struct ScratchSolution
        {
            public int startX;
            public int startY;
            public int angleStart;
            public int length;
            public int width;
            public double projectionAtX25c;
            public int angleAtX25c;
            public double projectionAtXc;
            public int angleAtXc;
            public double projectionAtX75c;
            public int angleAtX75c;
            public double projectionAtY25c;
            public int angleAtY25c;
            public double projectionAtYc;
            public int angleAtYc;
            public double projectionAtY75c;
            public int angleAtY75c;
            public int endX;
            public int endY;
            public int angleEnd;
        }
    
        /// <summary>
        /// Running sums for a least-squares line fit of f over X: count n, ΣX, ΣX², Σf and ΣX·f.
        /// GaussJordanElimination reads all of these except sumYY.
        /// </summary>
        public struct LSASnapshot
        {
            public long n;
            public double sumX;
            public double sumXX;
            public double sumfX;
            public double sumXfX;
            public double sumYY;
        };

        public partial class StarChoiceImageAnalysis
        {
            /// <summary>
            /// Explicit values 0 and 1 keep the numbers stable if members are reordered or the mode
            /// is stored as an int.
            /// </summary>
            public enum AnalysisSensitivityMode
            {
                Manufacturing = 0,
                OutsidePlant = 1
            }
            
            /// <summary>
            /// Paints a diagnostic overlay onto bitmapOut. Pixels within four of the border, or
            /// within one in the magnitude mode, are never painted, and the rest are painted only
            /// where a branch below selects them.
            /// </summary>
            public void ViewLaplacianOfGaussian()
            {
                // Go by the assigned Color, not the variable name: cPixelRed is Color.Blue,
                // cPixelBlue and cPixelPink are Color.Red, cPixelYellow is Color.Orange, and
                // cPixelOrange is Color.DarkSalmon.
                Color cPixelRed = Color.Blue;
                Color cPixelBlue = Color.Red;
                Color cPixelGreen = Color.Green;

                Color cPixelPurple = Color.DarkViolet;
                Color cPixelCyan = Color.LightGreen;
                Color cPixelYellow= Color.Orange;
                Color cPixelOrange = Color.DarkSalmon;
                Color cPixelPink = Color.Red;
                Color cPixelGrey= Color.HotPink;
                Color cPixelFarRed = Color.IndianRed;
                Color cPixelFarBlue = Color.LightCyan;
                Color cPixelFarGreen = Color.LightPink;
                // With these values the edge-marker branch runs: zoneView is false,
                // bConvolutionModeVG is true and bKeepOriginalGrey is false.
                bool bKeepOriginalGrey = false;
                bool bConvolutionModeVG = true;
                int px = 0 ;
                int py = 0 ;
                bool zoneView = false;

                if(zoneView)
                {
                    for (px = 4; px < bitmapOut.Width - 4; px++)
                    {
                        for (py = 4; py < bitmapOut.Height - 4; py++)
                        {
                            if(zoneView)
                            {
                                // The zone view colors by the last decimal digit of the zone code,
                                // so codes 3, 13 and 23 all get Color.Orange. Digit 0 leaves the
                                // pixel as it was.
                                if( (zoneAnalysisData[px,py]%10 ) == 1 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelPurple);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 2 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelCyan);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 3 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelYellow);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 4 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelOrange);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 5 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelPink);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 6 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelGrey);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 7 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelFarRed);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 8 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelFarBlue);
                                }
                                else
                                    if( (zoneAnalysisData[px,py]%10 ) == 9 )
                                {
                                    bitmapOut.SetPixel(px,py,cPixelFarGreen);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Signed-response mode draws the raw convolution rather than its magnitude.
                    if(!bConvolutionModeVG)
                    {
                        for (px = 4; px < this.bitmapWidth - 4; px++)
                        {
                            for (py = 4; py < this.bitmapHeight - 4; py++)
                            {
                                // The response is truncated to int and clamped to 0..255 for a
                                // gray pixel, so every negative response shows black.
                                int cPixel = (int)(convolvedData[px, py]);
                                if (cPixel < 0)
                                    cPixel = 0;
                                if (cPixel > 255)
                                    cPixel = 255;
                                Color cPixelPrevious = Color.FromArgb(cPixel, cPixel, cPixel);

                                if(bKeepOriginalGrey)
                                {
                                    bitmapOut.SetPixel(px,py,cPixelPrevious);
                                    // Zone codes below 10 override the gray: 1 paints Color.Blue,
                                    // 2 and 3 paint Color.Red, and 5 paints Color.HotPink. Other
                                    // codes keep the gray.
                                    if(zoneAnalysisData[px,py] < 10)
                                    {
                                        if( zoneAnalysisData[px,py] == 1 )                            
                                            bitmapOut.SetPixel(px,py,cPixelRed);                                            
                                        if( zoneAnalysisData[px,py] == 2 )                            
                                            bitmapOut.SetPixel(px,py,cPixelBlue);                                            
                                        if( zoneAnalysisData[px,py] == 3 )                            
                                            bitmapOut.SetPixel(px,py,cPixelBlue);                                            
                                        if( zoneAnalysisData[px,py] == 5 )                            
                                            bitmapOut.SetPixel(px,py,cPixelGrey);                                            

                                    }
                                }
                                else
                                {                            
                                    // Without the gray base, only pixels whose response exceeds 60
                                    // in magnitude and whose zone code is above 10 are painted, in
                                    // Color.Blue.
                                    if (convolvedData[px,py] > 60)
                                    {
                                        if(zoneAnalysisData[px,py] > 10)
                                            bitmapOut.SetPixel(px,py,cPixelRed);                                            

                                    }
                                    else 
                                        if(convolvedData[px,py] < -60)
                                    {
                                        if(zoneAnalysisData[px,py] > 10)
                                            bitmapOut.SetPixel(px,py,cPixelRed);                                            

                                    }

                            }
                            }
                        }

                    }
                    else
                    {
                        for (px = 1; px < bitmapWidth-1; px++)
                        {
                            for (py = 1; py < bitmapHeight-1; py++)
                            {
                                // Magnitude of the response capped at 255; the lower clamp never
                                // triggers on an absolute value.
                                int cPixel = (int)(Math.Abs(convolvedData[px, py]));
                                if (cPixel < 0)
                                    cPixel = 0;
                                if (cPixel > 255)
                                    cPixel = 255;
                                if (cPixel < 0)
                                    cPixel = 0;
                                if (cPixel > 255)
                                    cPixel = 255;
                                Color cPixelPrevious = Color.FromArgb(cPixel, cPixel, cPixel);

                                if(bKeepOriginalGrey)
                                {
                                    if(zoneAnalysisData[px,py] < 10)
                                    {
                                        if( zoneAnalysisData[px,py] == 1 )                            
                                            bitmapOut.SetPixel(px,py,cPixelRed);                                            
                                        if( zoneAnalysisData[px,py] == 2 )                            
                                            bitmapOut.SetPixel(px,py,cPixelBlue);                                            
                                        if( zoneAnalysisData[px,py] == 3 )                            
                                            bitmapOut.SetPixel(px,py,cPixelBlue);                                            
                                        if( zoneAnalysisData[px,py] == 5 )                            
                                            bitmapOut.SetPixel(px,py,cPixelGrey);                                            

                                    }
                                    // Large zone codes are banded: above 400000 is Color.Red,
                                    // above 300000 Color.DarkSalmon, above 200000 Color.Orange and
                                    // above 100000 Color.LightGreen. For example, 250000 paints
                                    // Color.Orange. These codes cannot overlap the below-10 checks
                                    // just before.
                                    if(zoneAnalysisData[px,py] > 400000)                            
                                        bitmapOut.SetPixel(px,py,cPixelPink);                                            
                                    else
                                        if(zoneAnalysisData[px,py] > 300000)                            
                                        bitmapOut.SetPixel(px,py,cPixelOrange);                                            
                                    else
                                        if(zoneAnalysisData[px,py] > 200000)                            
                                        bitmapOut.SetPixel(px,py,cPixelYellow);                                            
                                    else
                                        if(zoneAnalysisData[px,py] > 100000)                            
                                        bitmapOut.SetPixel(px,py,cPixelCyan);                                            




                                }
                                else
                                {
                                    // A positive response above 79 is marked unless some pixel in
                                    // the surrounding 11 by 11 window, clipped at the image edge,
                                    // is below its negation. For example, 100 stays unmarked next
                                    // to -120 but is marked if the most negative neighbour is -80.
                                    // The pixel itself never fails this test.
                                    if (convolvedData[px,py] > 79)
                                    {
                                        bool bRs = true;
                                        for(int samplePx = Math.Max(px-5,0);samplePx <= Math.Min(px+5,bitmapWidth-1);samplePx++)
                                        {
                                            for(int samplePy = Math.Max(py-5,0);samplePy <= Math.Min(py+5,bitmapHeight-1);samplePy++)
                                            {
                                                if(convolvedData[samplePx,samplePy] < -1 * convolvedData[px,py])
                                                {
                                                    bRs = false;
                                                }
                                            }
                                        }
                                        if(bRs)
                                            bitmapOut.SetPixel(px,py,cPixelOrange);                                            
                                    }
                                    // The negative case mirrors it with the stricter threshold
                                    // below -99: any neighbour above the pixel's magnitude
                                    // suppresses the marker. Both cases paint Color.DarkSalmon.
                                    if (convolvedData[px,py] < -99)
                                    {
                                        bool bRs= true;
                                        for(int samplePx = Math.Max(px-5,0);samplePx <= Math.Min(px+5,bitmapWidth-1);samplePx++)
                                        {
                                            for(int samplePy = Math.Max(py-5,0);samplePy <= Math.Min(py+5,bitmapHeight-1);samplePy++)
                                            {
                                                if(convolvedData[samplePx,samplePy] > -1 * convolvedData[px,py])
                                                {
                                                    bRs = false;
                                                }
                                            }
                                        }
                                        if(bRs)
                                            bitmapOut.SetPixel(px,py,cPixelOrange);                                            
                                    }

                            }
                            }
                        }

                    }

                }
                // The connector center and the fixed point (275, 270) are always painted
                // Color.Azure. SetPixel throws ArgumentOutOfRangeException if either point lies
                // outside bitmapOut.
                Color cPixelConn = Color.Azure;
                bitmapOut.SetPixel(centerConnX,centerConnY,cPixelConn);
                bitmapOut.SetPixel(275,270,cPixelConn);

            }

            /// <summary>
            /// Solves the normal equations n·b + ΣX·a = Σf and ΣX·b + ΣX²·a = ΣXf for slope a and
            /// intercept b by row reduction; coefs is the first row and vars the second. n and sumX
            /// must be nonzero and the X values not all equal, otherwise a division yields infinity
            /// or NaN.
            /// </summary>
            static private void GaussJordanElimination(LSASnapshot currLSA, ref double slopePTR, ref double ordinatePTR)
            {
                double[] coefs = new double[4];
                double[] vars = new double[4];
                double tempCoef = 0;
                int i = -1;
                coefs[0] = currLSA.n;
                coefs[1] = currLSA.sumX;
                coefs[2] = currLSA.sumfX;

                vars[0] = currLSA.sumX;
                vars[1] = currLSA.sumXX;
                vars[2] = currLSA.sumXfX;

                // Both rows are scaled to a leading 1, then the first is subtracted from the
                // second, zeroing its first entry. For example, points (1,3), (2,5) and (3,7) give
                // rows [1, 2, 5] and [0, 1/3, 2/3].
                for (i= 0; i < 3; i++)
                {
                    coefs[i] /= currLSA.n;
                    vars[i] /= currLSA.sumX;
                    vars[i] -= coefs[i];
                }

                // The second row now yields a = vars[2]/vars[1], which is 2 in the example.
                vars[2] /= vars[1];
                vars[1] = 1.0;
    
                // Eliminating a from the first row leaves b = mean f − mean X·a, here 5 − 2·2 = 1,
                // so the fit is f = 2X + 1.
                tempCoef = coefs[1];
                for (i = 0; i < 3; i++)
                {
                    coefs[i] -= tempCoef * vars[i];
                }

                ordinatePTR = coefs[2];
                slopePTR = vars[2];            
            }

            public bool IsHighMagnification()
            {
                return this.highMagnification;
            }

            /// <summary>
            /// Convert.ToInt32 rounds to the nearest integer, with ties to even, instead of
            /// truncating; focusMeter 0.5 gives 50. A scaled value outside the int range throws
            /// OverflowException.
            /// </summary>
            public int GetFocusPercent()
            {
                return Convert.ToInt32(this.focusMeter * 100.0);
            }
                        
        }
    }
}
