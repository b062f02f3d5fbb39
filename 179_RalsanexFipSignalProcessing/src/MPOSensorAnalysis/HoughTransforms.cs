/*
 * Finds likely centres of a round light spot of known radius in a row-major image of xsize by
 * ysize ints, using Hough-style voting. Each method groups pixels into square cells of 2, 4 or 8
 * and scores every cell by thresholding one input map. It adds that score to the cells at a fixed
 * set of offsets: a circle, a ring, a disk, or squares guided by the gradient. It then copies the
 * coarse vote grid back onto a full-size array owned by the caller. When offsets are split into
 * four groups, a product of the group totals stays non-zero only if every group has support.
 */
using System;
using Ralsanex.Fip.Graphs;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    /// <summary>
    /// Holds only static methods and one static constant. Nothing is kept between calls, so each
    /// call rebuilds its offset tables and vote grids from scratch and the methods can run in any
    /// order.
    /// </summary>
    class HoughTransforms
    {
        /// <summary>
        /// This is pi rounded to float, which is slightly above Math.PI, so an Atan2 result of
        /// exactly pi still passes the upper quadrant tests below.
        /// </summary>
        static readonly float RPI = (float)Math.PI;
        /// <summary>
        /// This detects a black border around a very bright core, which all mode types have.
        /// </summary>
        public static void HoughTransformBlackBorder(int[] pRelativeConv, int[] pVoteMatrixBlackBorder, int radius, int xsize, int ysize)
        {
            //Note: Possible with lots of transistors and adders in parallel to do this without a PC. Method: look for +-63 neg and pos diag, +- 127, neg horiz
            //4096 = pixels. maximum of 64 x 64, though there should be 63 for very small fibers.
            int[] x = new int[4096];
            // x and y hold cell offsets that lie on a circle of radius radius/4 cells. Each pass
            // of the offset loops below writes two entries, so a radius that needs more than 4096
            // entries throws IndexOutOfRangeException.
            int[] y = new int[4096];

            int k = 0,
                i, j;

            //we want to detect a particular pattern:
            /*-_-
             * _-_
             * -_-
             * _-_
             * -_-
             * ...
             */
            //noise of every element is 1/sqrt(64) = 1/8
            //We'll be looking for total values of around -51. The black surrounding area should be the most tricky part to detect. 
            //Will only return positive values anyway. 

            int HOUGH_ELEMENT_SIZE = 4;
            // The grid has (xsize/4) by (ysize/4) cells and starts at zero. All index arithmetic
            // below computes row r's start as r*xsize/4, left to right. That gives a clean row of
            // xsize/4 cells when xsize is a multiple of 4.
            int[] VoteHoughBlackBorder = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];

            k = 0;

            // The s loop runs once with s = 0, so radius + s is just radius in every formula
            // below.
            for (int s = 0; s < 1; s++)
            {

                // Top and bottom arcs. i runs over cells with |i| up to about radius/(4*sqrt 2),
                // so this part stays within 45 degrees of the vertical axis. Example, radius 80:
                // -0.7071*80 = -56.57 casts to -56 and divides to -14, and the upper bound is
                // likewise 14 (exclusive), so i goes from -14 to 13.
                for (i = (int)(-Math.Sqrt(2) / 2 * radius) / HOUGH_ELEMENT_SIZE; i < (int)(Math.Sqrt(2) / 2 * radius) / HOUGH_ELEMENT_SIZE; i++)
                {
                    x[k] = i;
                    // y is the truncated height of the circle of radius radius/4, computed in
                    // double so radius need not be a multiple of 4. For radius 80 and i = 0 the
                    // height is 20, giving (0,20) here and (0,-20) next. For i = -14 it is
                    // sqrt(400-196) = 14.28, truncated to 14.
                    y[k] = (int)Math.Sqrt(1.0 * (radius + s) / HOUGH_ELEMENT_SIZE * (radius + s) / HOUGH_ELEMENT_SIZE - i * i);
                    k++;
                    x[k] = i;
                    y[k] = (int)-Math.Sqrt(1.0 * (radius + s) / HOUGH_ELEMENT_SIZE * (radius + s) / HOUGH_ELEMENT_SIZE - i * i);
                    k++;
                }

                // Left and right arcs, built the same way with x and y swapped, so the four arcs
                // together approximate the whole circle. Points near 45 degrees can come from both
                // loops. For radius 80, (-14,-14) is produced once here and once above, so that
                // cell later gets the dark count twice.
                for (j = (int)(-Math.Sqrt(2) / 2 * radius) / HOUGH_ELEMENT_SIZE; j < (int)(Math.Sqrt(2) / 2 * (radius + s)) / HOUGH_ELEMENT_SIZE; j++)
                {
                    y[k] = j;
                    x[k] = (int)Math.Sqrt(1.0 * (radius + s) / HOUGH_ELEMENT_SIZE * (radius + s) / HOUGH_ELEMENT_SIZE - j * j);
                    k++;
                    y[k] = j;
                    x[k] = (int)-Math.Sqrt(1.0 * (radius + s) / HOUGH_ELEMENT_SIZE * (radius + s) / HOUGH_ELEMENT_SIZE - j * j);
                    k++;
                }
            }

            // Scans every interior cell. Cell (i,j) covers pixels i*4-2 through i*4+1 in each
            // axis, so leaving out the outer ring of cells keeps these reads inside the image.
            for (j = 1; j < ysize / HOUGH_ELEMENT_SIZE - 1; j++)
            {
                for (i = 1; i < xsize / HOUGH_ELEMENT_SIZE - 1; i++)
                {
                    int DarkPixels = 0;

                    for (int l = -HOUGH_ELEMENT_SIZE / 2; l < HOUGH_ELEMENT_SIZE / 2; l++)
                        for (int m = -HOUGH_ELEMENT_SIZE / 2; m < HOUGH_ELEMENT_SIZE / 2; m++)
                        {
                            // A pixel counts only when strictly below -81.92, so DarkPixels ranges
                            // from 0 to 16 per cell.
                            if (pRelativeConv[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + l) * xsize] < -81.92f)
                            {
                                DarkPixels++;
                            }
                        }

                    // Each cell casts its dark count onto every circle offset around it. A cell's
                    // total therefore becomes the sum of the dark counts found on the circle of
                    // radius radius/4 cells around it.
                    for (int q = 0; q < k; q++)
                    {
                        // A target must have x >= 0 and y >= 1, and each coordinate must be below
                        // the coarse size minus 4 rather than minus 1. So coarse row 0 and the
                        // last four coarse rows and columns never receive votes.
                        if ((i + x[q] >= 0) && (j + y[q] > 0)
                            && (i + x[q] < xsize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE) && (j + y[q] < ysize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE))
                        {
                            // Votes add up with no cap. A circle point listed twice in the tables
                            // contributes twice.
                            VoteHoughBlackBorder[i + x[q] + (j + y[q]) * xsize / HOUGH_ELEMENT_SIZE] += DarkPixels;
                        }
                    }
                }
            }

            // Only pixels with i < xsize-4 and j < ysize-4 are written; the rest of the output
            // keeps whatever the caller's array held.
            j = 0;
            for (; j < ysize - HOUGH_ELEMENT_SIZE; j++)
            {
                i = 0;
                for (; i < xsize - HOUGH_ELEMENT_SIZE; i++)
                {
                    // Each pixel copies coarse cell (i/4, j/4). Example with xsize 64: pixel
                    // (13,6) reads index 3 + 1*64/4 = 19.
                    pVoteMatrixBlackBorder[i + j * xsize] = VoteHoughBlackBorder[i / 4 + (j / 4) * xsize / 4];
                }
            }
        }

        //if negative direction: -ve to +ve is +90deg, + to - is -90deg
        //if positive direction, -ve to +ve is -90deg, + to - is +90deg
        //0.5 +-0.05 pix/pix region
        public static void HoughTransformSharpEdge(int[] pSobelTotal, int[] pVoteMatrixSharpEdgeSum, int[] pVoteMatrixSharpEdgeMult, int radius, int xsize, int ysize)
        {
            //4096 = pixels. maximum of 64 x 64, though there should be 63 for very small fibers.
            int[] x1 = new int[4096];
            // There are four offset tables, one per angular quarter around a candidate centre.
            // Each quarter's support is tallied in its own vote grid, so the quarters can be
            // combined afterwards.
            int[] y1 = new int[4096];

            int[] x2 = new int[4096];
            int[] y2 = new int[4096];

            int[] x3 = new int[4096];
            int[] y3 = new int[4096];

            int[] x4 = new int[4096];
            int[] y4 = new int[4096];

            // After filling, k1 to k4 are the entry counts of the four tables and bound the voting
            // loops.
            int k1 = 0;
            int k2 = 0;
            int k3 = 0;
            int k4 = 0;
            int i, j;

            // we want to detect a segment of a cirlce where there are sharp edges, which the mode spot outside the
            // cladding. It is similar to the black border (we may need the detector to be a little more general in 
            //the future). 
            // ------------
            // |---------|
            // ||-----|
            // ||   -
            // ||  -
            // ||
            // ||
            // ||
            // ||
            // ||
            //The length is 2 pi * r * (1/8) where r is the radius. e.g. InsideRadius pixels long, 3 wide
            //1/16 circle = total length / 16 = PI/8*radius.

            k1 = 0;

            // Cells are 8x8 pixels here, and the four grids below each take votes through one
            // quarter's offsets.
            int HOUGH_ELEMENT_SIZE = 8;
            int[] VoteMatrixSharpEdge1 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixSharpEdge2 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixSharpEdge3 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixSharpEdge4 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];

            k1 = 0;
            // Offsets are searched in a square of half-width 2*radius/8 cells, which contains the
            // ring tested below. For radius 80, i and j run from -20 to 20.
            for (i = -(int)(2 * radius) / HOUGH_ELEMENT_SIZE; i < (int)(2 * radius) / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -(int)(2 * radius) / HOUGH_ELEMENT_SIZE; j < 2 * radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    // Keeps offsets in a ring. The squared distance must be above (radius/8
                    // truncated)*radius/8 and below (1.5*radius/8) squared, so radius 80 gives 100
                    // < d^2 < 225, between 10 and 15 cells. Atan2(i, j) treats i as the y offset
                    // and j as the x offset. This first table takes angles from 0 up to RPI/2.
                    if (((j * j + i * i) < ((radius * 1.5 / HOUGH_ELEMENT_SIZE) * (radius * 1.5 / HOUGH_ELEMENT_SIZE))) && ((j * j + i * i) > (radius / HOUGH_ELEMENT_SIZE * 1.0 * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= 0.0 && Math.Atan2(1.0 * i, 1.0 * j) < RPI / 2)
                    {
                        // Offsets are stored as x = j and y = i. Because the float RPI/2 sits just
                        // above the double pi/2, an offset straight along +y (j = 0, i > 0) lands
                        // in this table rather than the next one.
                        y1[k1] = i;
                        x1[k1] = j;
                        k1++;
                    }
                }

            // Second quarter, angles in [RPI/2, RPI): upper-left offsets, plus those straight
            // along -x where Atan2 returns exactly pi.
            k2 = 0;
            for (i = -2 * radius / HOUGH_ELEMENT_SIZE; i < 2 * radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -2 * radius / HOUGH_ELEMENT_SIZE; j < 2 * radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    if (((j * j + i * i) < ((radius * 1.5 / HOUGH_ELEMENT_SIZE) * (radius * 1.5 / HOUGH_ELEMENT_SIZE))) && ((j * j + i * i) > (radius / HOUGH_ELEMENT_SIZE * 1.0 * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= RPI / 2 && Math.Atan2(1.0 * i, 1.0 * j) < RPI)
                    {
                        y2[k2] = i;
                        x2[k2] = j;
                        k2++;
                    }
                }

            // Third quarter, [-RPI, -RPI/2). An i of 0 is passed as +0.0, so Atan2 never returns
            // -pi here, and this table holds only offsets with both i < 0 and j < 0.
            k3 = 0;
            for (i = -2 * radius / HOUGH_ELEMENT_SIZE; i < 2 * radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -2 * radius / HOUGH_ELEMENT_SIZE; j < 2 * radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    if (((j * j + i * i) < ((radius * 1.5 / HOUGH_ELEMENT_SIZE) * (radius * 1.5 / HOUGH_ELEMENT_SIZE))) && ((j * j + i * i) > (radius / HOUGH_ELEMENT_SIZE * 1.0 * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= -RPI && Math.Atan2(1.0 * i, 1.0 * j) < -RPI / 2)
                    {
                        y3[k3] = i;
                        x3[k3] = j;
                        k3++;
                    }
                }

            // Fourth quarter, [-RPI/2, 0): lower-right offsets, plus those straight along -y,
            // since -pi/2 is above the float -RPI/2. The four tables split the ring with no
            // overlap and no gap.
            k4 = 0;
            for (i = -2 * radius / HOUGH_ELEMENT_SIZE; i < 2 * radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -2 * radius / HOUGH_ELEMENT_SIZE; j < 2 * radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    if (((j * j + i * i) < ((radius * 1.5 / HOUGH_ELEMENT_SIZE) * (radius * 1.5 / HOUGH_ELEMENT_SIZE))) && ((j * j + i * i) > (radius / HOUGH_ELEMENT_SIZE * 1.0 * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= -RPI / 2 && Math.Atan2(1.0 * i, 1.0 * j) < 0)
                    {
                        y4[k4] = i;
                        x4[k4] = j;
                        k4++;
                    }
                }


            //y = jl3+m, x = il3+m
            for (j = 9 / HOUGH_ELEMENT_SIZE; j < ysize / HOUGH_ELEMENT_SIZE - 9 / HOUGH_ELEMENT_SIZE; j++)
            {
                for (i = 9 / HOUGH_ELEMENT_SIZE; i < xsize / HOUGH_ELEMENT_SIZE - 9 / HOUGH_ELEMENT_SIZE; i++)
                {
                    //convert to line integral:
                    int LinePixels = 0;
                    for (int n = -HOUGH_ELEMENT_SIZE / 2; n < HOUGH_ELEMENT_SIZE / 2; n++)
                        for (int m = -HOUGH_ELEMENT_SIZE / 2; m < HOUGH_ELEMENT_SIZE / 2; m++)
                        {
                            // A pixel adds 2 when its Sobel value exceeds 671088.64 and 1 when it
                            // only exceeds 167772.16. LinePixels therefore runs from 0 to 128,
                            // with strong edges weighing double.
                            if (pSobelTotal[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize] > 671088.64)
                            {
                                LinePixels += 2;
                            }
                            else if (pSobelTotal[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize] > 167772.16)
                            {
                                LinePixels += 1;
                            }
                        }


                    // The same cell score is added to all four quarter grids, each through its own
                    // offsets. A centre's four totals therefore measure edge evidence from each
                    // quarter of the ring separately.
                    for (int l = 0; l < k1; l++)
                    {
                        // A target must have x >= 0 and y >= 1 and stay below the coarse size
                        // minus 1. So row 0 and the last coarse row and column get no votes.
                        if ((i + x1[l] >= 0) && (j + y1[l] > 0)
                            && (i + x1[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y1[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixSharpEdge1[i + x1[l] + (j + y1[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k2; l++)
                    {
                        if ((i + x2[l] >= 0) && (j + y2[l] > 0)
                            && (i + x2[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y2[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixSharpEdge2[i + x2[l] + (j + y2[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k3; l++)
                    {
                        if ((i + x3[l] >= 0) && (j + y3[l] > 0)
                            && (i + x3[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y3[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixSharpEdge3[i + x3[l] + (j + y3[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k4; l++)
                    {
                        if ((i + x4[l] >= 0) && (j + y4[l] > 0)
                            && (i + x4[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y4[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixSharpEdge4[i + x4[l] + (j + y4[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                }
            }

            // Expands to pixels with i < xsize-8 and j < ysize-8, each reading cell (i/8, j/8).
            // Pixels beyond that range are left as the caller had them.
            j = 0;
            for (; j < ysize - HOUGH_ELEMENT_SIZE; j++)
                for (i = 0; i < xsize - HOUGH_ELEMENT_SIZE; i++)
                {
                    // Each quarter total is divided by 16 with truncation before multiplying, so
                    // any quarter below 16 votes makes the product 0. Example: totals 160, 320, 48
                    // and 32 give 10*20*3*2 = 1200. If every quotient reaches 216 the product
                    // exceeds int range, since 216^4 > 2^31-1.
                    pVoteMatrixSharpEdgeMult[i + j * xsize] = VoteMatrixSharpEdge1[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    pVoteMatrixSharpEdgeMult[i + j * xsize] *= VoteMatrixSharpEdge2[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    pVoteMatrixSharpEdgeMult[i + j * xsize] *= VoteMatrixSharpEdge3[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    pVoteMatrixSharpEdgeMult[i + j * xsize] *= VoteMatrixSharpEdge4[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    // The sum uses the raw totals, since dividing by 1 changes nothing. It grows
                    // with support from any quarter, while the product above needs all four.
                    pVoteMatrixSharpEdgeSum[i + j * xsize] = VoteMatrixSharpEdge1[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixSharpEdgeSum[i + j * xsize] += VoteMatrixSharpEdge2[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixSharpEdgeSum[i + j * xsize] += VoteMatrixSharpEdge3[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixSharpEdgeSum[i + j * xsize] += VoteMatrixSharpEdge4[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                }
        }


        //if negative direction: -ve to +ve is +90deg, + to - is -90deg
        //if positive direction, -ve to +ve is -90deg, + to - is +90deg
        //0.5 +-0.05 pix/pix region
        public static void HoughTransformLowGradientInsideFiber(int[] pSobelTotal, int[] pVoteMatrixLowGradSum, int[] pVoteMatrixLowGradMult, int radius, int xsize, int ysize)
        {
            //4096 = pixels. maximum of 64 x 64, though there should be 63 for very small fibers.
            int[] x1 = new int[4096];
            int[] y1 = new int[4096];

            int[] x2 = new int[4096];
            int[] y2 = new int[4096];

            int[] x3 = new int[4096];
            int[] y3 = new int[4096];

            int[] x4 = new int[4096];
            int[] y4 = new int[4096];

            int k1 = 0;
            int k2 = 0;
            int k3 = 0;
            int k4 = 0;
            int i, j;

            // we want to detect a segment of a cirlce where there are no sharp edges, as this is internal, but the gradient isnt high. 
            // ||   -
            // ||  -
            // ||
            // ||
            // ||
            // ||
            // ||
            // ||
            // ||
            //The length is 2 pi * r * (1/16) where r is the inner radius. e.g. InsideRadius pixels long, 3 wide

            k1 = 0;

            // Cells are 8x8 pixels. Offsets are split into four quarter tables as in
            // HoughTransformSharpEdge, but here they fill a whole disk instead of a ring.
            int HOUGH_ELEMENT_SIZE = 8;
            int[] VoteMatrixLowGradSum1 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixLowGradSum2 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixLowGradSum3 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixLowGradSum4 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];

            k1 = 0;
            // Offsets are searched in a square of half-width radius/8 cells; for radius 80 that is
            // -10 to 10.
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    // The disk bound ((radius/8)*radius)/8 is computed in integer arithmetic, so
                    // radius 80 gives 100 and offsets with d^2 < 100 qualify. The zero offset has
                    // Atan2 of 0, so it sits only in this first table.
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= 0 && Math.Atan2(1.0 * i, 1.0 * j) < RPI / 2)
                    {
                        y1[k1] = i;
                        x1[k1] = j;
                        k1++;
                    }
                }

            k2 = 0;
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= RPI / 2 && Math.Atan2(1.0 * i, 1.0 * j) < RPI)
                    {
                        y2[k2] = i;
                        x2[k2] = j;
                        k2++;
                    }
                }

            k3 = 0;
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    // The quarter limits follow the same float RPI rules as in
                    // HoughTransformSharpEdge, so the four tables again split the disk without
                    // overlap.
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= -RPI && Math.Atan2(1.0 * i, 1.0 * j) < -RPI / 2)
                    {
                        y3[k3] = i;
                        x3[k3] = j;
                        k3++;
                    }
                }

            k4 = 0;
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * radius / HOUGH_ELEMENT_SIZE))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= -RPI / 2 && Math.Atan2(1.0 * i, 1.0 * j) < 0)
                    {
                        y4[k4] = i;
                        x4[k4] = j;
                        k4++;
                    }
                }


            //y = jl3+m, x = il3+m
            for (j = 1; j < ysize / HOUGH_ELEMENT_SIZE - 1; j++)
                for (i = 1; i < xsize / HOUGH_ELEMENT_SIZE - 1; i++)
                {
                    // The score favours weak gradients. A pixel adds 2 when its Sobel value is
                    // below 671088.64, 1 when below 2684354.56, and nothing otherwise, so a fully
                    // flat 8x8 block scores the maximum of 128.
                    int LinePixels = 0;

                    for (int n = -HOUGH_ELEMENT_SIZE / 2; n < HOUGH_ELEMENT_SIZE / 2; n++)
                        for (int m = -HOUGH_ELEMENT_SIZE / 2; m < HOUGH_ELEMENT_SIZE / 2; m++)
                        {
                            if (pSobelTotal[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize] < 671088.64)
                            {
                                LinePixels += 2;
                            }
                            else if (pSobelTotal[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize] < 2684354.56)
                            {
                                LinePixels += 1;
                            }
                        }

                    // Quarter voting and bounds match HoughTransformSharpEdge: a target needs x >=
                    // 0 and y >= 1 and must stay below the coarse size minus 1.
                    for (int l = 0; l < k1; l++)
                    {
                        if ((i + x1[l] >= 0) && (j + y1[l] > 0)
                            && (i + x1[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y1[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixLowGradSum1[i + x1[l] + (j + y1[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k2; l++)
                    {
                        if ((i + x2[l] >= 0) && (j + y2[l] > 0)
                            && (i + x2[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y2[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixLowGradSum2[i + x2[l] + (j + y2[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k3; l++)
                    {
                        if ((i + x3[l] >= 0) && (j + y3[l] > 0)
                            && (i + x3[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y3[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixLowGradSum3[i + x3[l] + (j + y3[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k4; l++)
                    {
                        if ((i + x4[l] >= 0) && (j + y4[l] > 0)
                            && (i + x4[l] < xsize / HOUGH_ELEMENT_SIZE - 1) && (j + y4[l] < ysize / HOUGH_ELEMENT_SIZE - 1))
                        {
                            VoteMatrixLowGradSum4[i + x4[l] + (j + y4[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                }

            j = 0;
            for (; j < ysize - HOUGH_ELEMENT_SIZE; j++)
                for (i = 0; i < xsize - HOUGH_ELEMENT_SIZE; i++)
                {
                    // Combines the quarters as HoughTransformSharpEdge does: the product of each
                    // total divided by 16, and the plain sum. Example: four totals of 1280 give a
                    // product of 80^4 = 40,960,000 and a sum of 5120.
                    pVoteMatrixLowGradMult[i + j * xsize] = VoteMatrixLowGradSum1[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    pVoteMatrixLowGradMult[i + j * xsize] *= VoteMatrixLowGradSum2[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    pVoteMatrixLowGradMult[i + j * xsize] *= VoteMatrixLowGradSum3[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    pVoteMatrixLowGradMult[i + j * xsize] *= VoteMatrixLowGradSum4[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 16;
                    pVoteMatrixLowGradSum[i + j * xsize] = VoteMatrixLowGradSum1[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixLowGradSum[i + j * xsize] += VoteMatrixLowGradSum2[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixLowGradSum[i + j * xsize] += VoteMatrixLowGradSum3[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixLowGradSum[i + j * xsize] += VoteMatrixLowGradSum4[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                }
        }

        public static void HoughTransformIlluminatedCore(int[] pRelativeConv, int[] pVoteMatrixIlluminatedCoreMult, int radius, int xsize, int ysize)
        {
            //4096 = pixels. maximum of 64 x 64, though there should be 63 for very small fibers.
            int[] x1 = new int[4096];
            int[] y1 = new int[4096];

            int[] x2 = new int[4096];
            int[] y2 = new int[4096];

            int[] x3 = new int[4096];
            int[] y3 = new int[4096];

            int[] x4 = new int[4096];
            int[] y4 = new int[4096];

            int k1 = 0;
            int k2 = 0;
            int k3 = 0;
            int k4 = 0;
            int i, j;

            // Cells are 4x4 pixels here, so the disk radius and the offsets are measured in units
            // of 4 pixels.
            int HOUGH_ELEMENT_SIZE = 4;
            int[] VoteMatrixIlluminatedCore1 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixIlluminatedCore2 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixIlluminatedCore3 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] VoteMatrixIlluminatedCore4 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];

            k1 = 0;
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    // The disk bound is evaluated left to right in double after the integer
                    // radius/4. Radius 80 gives 20*0.3*80/4*0.3 = 36, so offsets with d^2 < 36
                    // (under 6 cells) qualify.
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * 0.3 * radius / HOUGH_ELEMENT_SIZE * 0.3))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= 0 && Math.Atan2(1.0 * i, 1.0 * j) < RPI / 2)
                    {
                        y1[k1] = i;
                        x1[k1] = j;
                        k1++;
                    }
                }

            k2 = 0;
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    // Using <= RPI here instead of < RPI changes nothing, because no Atan2 result
                    // exceeds pi.
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * 0.3 * radius / HOUGH_ELEMENT_SIZE * 0.3))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= RPI / 2 && Math.Atan2(1.0 * i, 1.0 * j) <= RPI)
                    {
                        y2[k2] = i;
                        x2[k2] = j;
                        k2++;
                    }
                }

            k3 = 0;
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * 0.3 * radius / HOUGH_ELEMENT_SIZE * 0.3))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= -RPI && Math.Atan2(1.0 * i, 1.0 * j) < -RPI / 2)
                    {
                        y3[k3] = i;
                        x3[k3] = j;
                        k3++;
                    }
                }

            k4 = 0;
            for (i = -radius / HOUGH_ELEMENT_SIZE; i < radius / HOUGH_ELEMENT_SIZE + 1; i++)
                for (j = -radius / HOUGH_ELEMENT_SIZE; j < radius / HOUGH_ELEMENT_SIZE + 1; j++)
                {
                    if (((j * j + i * i) < (radius / HOUGH_ELEMENT_SIZE * 0.3 * radius / HOUGH_ELEMENT_SIZE * 0.3))
                        && Math.Atan2(1.0 * i, 1.0 * j) >= -RPI / 2 && Math.Atan2(1.0 * i, 1.0 * j) < 0)
                    {
                        y4[k4] = i;
                        x4[k4] = j;
                        k4++;
                    }
                }


            //y = jl3+m, x = il3+m
            for (j = 1; j < ysize / HOUGH_ELEMENT_SIZE - 1; j++)
                for (i = 1; i < xsize / HOUGH_ELEMENT_SIZE - 1; i++)
                {
                    int LinePixels = 0;

                    for (int n = -HOUGH_ELEMENT_SIZE / 2; n < HOUGH_ELEMENT_SIZE / 2; n++)
                        for (int m = -HOUGH_ELEMENT_SIZE / 2; m < HOUGH_ELEMENT_SIZE / 2; m++)
                        {
                            // Counts the pixels in the 4x4 block that exceed 409.6, so each cell
                            // scores 0 to 16.
                            if (pRelativeConv[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize] > 409.6)
                            {
                                LinePixels += 1;
                            }
                        }

                    for (int l = 0; l < k1; l++)
                    {
                        // A target must have x >= 0 and y >= 1 and stay below the coarse size
                        // minus 4. So the last four coarse rows and columns receive no votes.
                        if ((i + x1[l] >= 0) && (j + y1[l] > 0)
                            && (i + x1[l] < xsize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE) && (j + y1[l] < ysize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE))
                        {
                            VoteMatrixIlluminatedCore1[i + x1[l] + (j + y1[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k2; l++)
                    {
                        if ((i + x2[l] >= 0) && (j + y2[l] > 0)
                            && (i + x2[l] < xsize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE) && (j + y2[l] < ysize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE))
                        {
                            VoteMatrixIlluminatedCore2[i + x2[l] + (j + y2[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k3; l++)
                    {
                        if ((i + x3[l] >= 0) && (j + y3[l] > 0)
                            && (i + x3[l] < xsize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE) && (j + y3[l] < ysize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE))
                        {
                            VoteMatrixIlluminatedCore3[i + x3[l] + (j + y3[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                    for (int l = 0; l < k4; l++)
                    {
                        if ((i + x4[l] >= 0) && (j + y4[l] > 0)
                            && (i + x4[l] < xsize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE) && (j + y4[l] < ysize / HOUGH_ELEMENT_SIZE - HOUGH_ELEMENT_SIZE))
                        {
                            VoteMatrixIlluminatedCore4[i + x4[l] + (j + y4[l]) * xsize / HOUGH_ELEMENT_SIZE] += LinePixels;
                        }
                    }
                }

            // Writes only pixels with i < xsize-4 and j < ysize-4, each reading cell (i/4, j/4).
            j = 0;
            for (; j < ysize - HOUGH_ELEMENT_SIZE; j++)
                for (i = 0; i < xsize - HOUGH_ELEMENT_SIZE; i++)
                {
                    // The four quarter totals are added, not multiplied. Because the tables split
                    // the disk, this equals voting once with the whole disk.
                    pVoteMatrixIlluminatedCoreMult[i + j * xsize] = VoteMatrixIlluminatedCore1[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixIlluminatedCoreMult[i + j * xsize] += VoteMatrixIlluminatedCore2[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixIlluminatedCoreMult[i + j * xsize] += VoteMatrixIlluminatedCore3[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    pVoteMatrixIlluminatedCoreMult[i + j * xsize] += VoteMatrixIlluminatedCore4[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE] / 1;
                }
        }

        //This function is pretty nasty because using floats would brutally slow down the code significantly.
        public static void HoughTransformDirectionalEdge(int[] pSobelx, int[] pSobely, int[] pSobelTotal, int[] pVoteMatrixDirectionalEdgeMult, int radius, int xsize, int ysize)
        {
            #region Setup/calculate for HoughTransofrm
            //The width of the detector makes it relatively insensitive to noise
            //However, this is multiplied against all the other components so as to knock them out if it is not there.
            //The intensity values of each of the line detectors added together are not added together, but, rather, multiplied together
            //(along with the other criteria to give a fiber mode spot). 
            //(e.g. the gradient in x and y components, plus the presence of a bright core, and no sharp edge, and no corner edges). 
            //The result is that even pattern with noise in our autocentre can be detected very easily. 
            //However, the programme can be recompiled/modified for different quality fiber of a closer position to waste less time processing. 
            int HOUGH_ELEMENT_SIZE = 2;
            // Cells are 2x2 pixels. tempTransform1 to tempTransform4 each collect votes from one
            // group of Direction bands, and tempTransform receives their product.
            int[] tempTransform = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] tempTransform1 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] tempTransform2 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] tempTransform3 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            int[] tempTransform4 = new int[xsize / HOUGH_ELEMENT_SIZE * ysize / HOUGH_ELEMENT_SIZE];
            #endregion
            #region HoughTransform
            int i, j;
            int xx1, yy1;
            // Scans interior cells; each reads the 2x2 block from pixel i*2-1 to i*2.
            for (j = 1; j < ysize / HOUGH_ELEMENT_SIZE - 1; j++)
                for (i = 1; i < xsize / HOUGH_ELEMENT_SIZE - 1; i++)
                {
                    //convert to line integral:
                    int Pixels = 0;
                    // x and y sum the Sobel components of qualifying pixels, and Pixels counts
                    // those pixels.
                    int x = 0, y = 0, total = 0;
                    for (int n = -HOUGH_ELEMENT_SIZE / 2; n < HOUGH_ELEMENT_SIZE / 2; n++)
                        for (int m = -HOUGH_ELEMENT_SIZE / 2; m < HOUGH_ELEMENT_SIZE / 2; m++)
                        {
                            // Only pixels whose Sobel total exceeds 167772.16 add their
                            // components.
                            if (pSobelTotal[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize] > 167772.16)
                            {
                                Pixels++;
                                x += pSobelx[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize];
                                y += pSobely[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize];
                                total += pSobelTotal[i * HOUGH_ELEMENT_SIZE + m + (j * HOUGH_ELEMENT_SIZE + n) * xsize];
                            }
                        }
                    // A cell with no qualifying pixel casts no vote. Otherwise the component sums
                    // are averaged with integer division, which truncates toward zero.
                    if (Pixels > 0)
                    {
                        x /= Pixels;
                        y /= Pixels;

                        int Direction = 0;
                        // When the averaged x component is 0, Direction stays 0. That value is
                        // outside every band below, so such a cell casts no vote even with a
                        // strong y component.
                        if (x != 0)
                            Direction = Transcendental.FastAtan2(y, x);

                        // With DT = 2 each vote covers a 5x5 square of cells. Votes from edge
                        // cells whose predicted centres differ by up to four cells still overlap.
                        int DT = 2;
                        // The four groups test Direction against bands about 64 units wide.
                        // Together they cover the integers 513 through 1535 without gaps or
                        // overlap. Within every 256 units the k-th band goes to group k, so each
                        // group gathers four directions spaced 256 apart. Values outside that span
                        // cast no vote.
                        if ((Direction >= 1024 && Direction < 1087.9979628214921) ||
                            (Direction >= 512.016297428062 && Direction < 576.0142602495544) ||
                            (Direction >= 1279.991851285969 && Direction < 1343.9898141074611) ||
                            (Direction >= 768.008148714031 && Direction < 832.0061115355234))
                        {
                            // The predicted centre lies one radius along Direction, in cell units.
                            // (radius/2)*FastCos(Direction) is divided by 1024 in integer
                            // arithmetic, truncating toward zero; for radius 80 the factor is 40.
                            xx1 = i + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    // A vote lands only in a cell with both coordinates at least 1
                                    // and below the coarse size, so column 0 and row 0 are never
                                    // incremented.
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform1[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }

                            // The same square is cast one radius the opposite way, so both
                            // possible centres along the gradient line receive the vote.
                            xx1 = i - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform1[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }
                        }

                        // Second band group, voting into tempTransform2 in the same way. A
                        // Direction matches at most one group, so each edge cell feeds exactly one
                        // grid.
                        if ((Direction >= 1087.9979628214921 && Direction < 1151.9959256429845) ||
                            (Direction >= 576.0142602495544 && Direction < 640.0122230710466) ||
                            (Direction >= 1343.9898141074611 && Direction < 1407.9877769289533) ||
                            (Direction >= 832.0061115355234 && Direction < 896.0040743570155))
                        {
                            xx1 = i + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform2[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }

                            xx1 = i - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform2[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }
                        }

                        // Third band group, voting into tempTransform3 with the same square and
                        // bounds.
                        if ((Direction >= 1151.9959256429845 && Direction < 1215.9938884644766) ||
                            (Direction >= 640.0122230710466 && Direction < 704.0101858925389) ||
                            (Direction >= 1407.9877769289533 && Direction < 1471.9857397504456) ||
                            (Direction >= 896.0040743570155 && Direction < 960.0020371785077))
                        {
                            xx1 = i + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform3[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }

                            xx1 = i - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform3[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }
                        }

                        // Fourth band group, voting into tempTransform4. Its last band ends just
                        // below 1536, and its band before 1024 meets the first group's band that
                        // starts at 1024.
                        if ((Direction >= 1215.9938884644766 && Direction < 1279.991851285969) ||
                            (Direction >= 704.0101858925389 && Direction < 768.008148714031) ||
                            (Direction >= 1471.9857397504456 && Direction < 1535.983702571938) ||
                            (Direction >= 960.0020371785077 && Direction < 1024))
                        {
                            xx1 = i + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j + (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform4[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }

                            xx1 = i - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastCos(Direction) / 1024;
                            yy1 = j - (radius / HOUGH_ELEMENT_SIZE) * Transcendental.FastSin(Direction) / 1024;

                            for (int n = -DT; n < 1 + DT; n++)
                                for (int m = -DT; m < 1 + DT; m++)
                                {
                                    if (xx1 + n < xsize / HOUGH_ELEMENT_SIZE && yy1 + m < ysize / HOUGH_ELEMENT_SIZE
                                        && xx1 + n > 0 && yy1 + m > 0)
                                    {
                                        tempTransform4[(xx1 + n) + (yy1 + m) * xsize / HOUGH_ELEMENT_SIZE] += 1;
                                    }
                                }
                        }

                    }
                }
            #endregion
            #region MatrixMultiplication
            // Multiplies the four group grids for each interior cell. A centre scores only if
            // edges from all four direction groups voted for it, and any empty group gives 0.
            // Example: counts 3, 5, 2 and 4 give 120.
            j = 1;
            for (; j < ysize / HOUGH_ELEMENT_SIZE - 1; j++)
                for (i = 1; i < xsize / HOUGH_ELEMENT_SIZE - 1; i++)
                {
                    tempTransform[i + j * xsize / HOUGH_ELEMENT_SIZE] = tempTransform1[i + j * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    tempTransform[i + j * xsize / HOUGH_ELEMENT_SIZE] *= tempTransform2[i + j * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    tempTransform[i + j * xsize / HOUGH_ELEMENT_SIZE] *= tempTransform3[i + j * xsize / HOUGH_ELEMENT_SIZE] / 1;
                    tempTransform[i + j * xsize / HOUGH_ELEMENT_SIZE] *= tempTransform4[i + j * xsize / HOUGH_ELEMENT_SIZE] / 1;
                }

            // Expands to pixels 1 to xsize-2 and 1 to ysize-2 by copying cell (i/2, j/2). Pixels
            // that map to a border cell read 0, because the product loop never writes those cells.
            // The outermost ring of pixels is left untouched.
            for (j = 1; j < ysize - 1; j++)
                for (i = 1; i < xsize - 1; i++)
                {
                    // Example with xsize 64: pixel (5,3) reads cell 2 + 1*64/2 = 34.
                    pVoteMatrixDirectionalEdgeMult[i + j * xsize] = tempTransform[i / HOUGH_ELEMENT_SIZE + (j / HOUGH_ELEMENT_SIZE) * xsize / HOUGH_ELEMENT_SIZE];
                }
            #endregion
        }
    }
}
