/*
 * Searches a LoG matrix for a small circle of strongly positive values near the cladding centre,
 * and clears defect marks inside it when one is found. RemoveDarkCircle drives the work. First
 * SelectPixels marks qualifying pixels in the pSelectedLoGPixels mask. Then HoughTransformFast
 * votes for circle centres on a half-resolution grid, tests the peak against its neighbourhood,
 * and refines centre and radius at full resolution. Only when that succeeds, and the centre lies
 * near the cladding centre, are zeros written into the caller's defect array.
 */
using System;
using System.Linq;
using System.Drawing.Imaging;
using Ralsanex.Fip.SignalProcessing.SFPAnalysis;
using Ralsanex.Fip.SignalProcessing.MTPAnalysis;

namespace Ralsanex.Fip.SignalProcessing.SFPAnalysis
{
    unsafe internal class CoreAreaCircle
    {
        private ImageProperties imageProperties;
        private CladdingProperties claddingProperties;
        /// <summary>
        /// Nominal radius in pixels, set to 9 by the constructor; the refinement stage tries the 21
        /// radii from radius - 10 to radius + 10.
        /// </summary>
        private int radius;

        
        /// <summary>
        /// Holds a reference to the caller's array rather than a copy, so the caller's later
        /// changes are seen here.
        /// </summary>
        private int[] pLoGMatrix;
        /// <summary>
        /// One entry per image pixel, set to 1 by SelectPixels and read by both Hough stages.
        /// Nothing resets it, so a second RemoveDarkCircle on the same instance keeps earlier
        /// selections.
        /// </summary>
        private int[] pSelectedLoGPixels;

        public CoreAreaCircle(ImageProperties imageProperties, CladdingProperties claddingProperties, int[] pLoGMatrix)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;
            this.pLoGMatrix = pLoGMatrix;

            pSelectedLoGPixels = new int[imageProperties.TotalPixels];

            radius = 9;            
        }

        /// <summary>
        /// Distances are compared squared. The found centre must lie within 15 pixels of the
        /// cladding centre (225 = 15²). Then every pixel within 22 pixels of that centre (484 =
        /// 22²) whose LoG value lies strictly between -102400 and 102400 has its defect entry set
        /// to 0; pixels with stronger responses keep their marks.
        /// </summary>
        public void RemoveDarkCircle(int[] pSelectedDefectsPixels)
        {
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            int iCenterX = claddingProperties.CenterConnX;
            int iCenterY = claddingProperties.CenterConnY;

            int Center_X = 0;
            int Center_Y = 0;
            int Radius = 0;

            SelectPixels();
            if (HoughTransformFast(ref Center_X, ref Center_Y, ref Radius))
            {
                if ((Center_X - iCenterX) * (Center_X - iCenterX) + (Center_Y - iCenterY) * (Center_Y - iCenterY) < 225)
                {
                    for (int iWidth = 0; iWidth < width; iWidth++)
                        for (int iHeight = 0; iHeight < height; iHeight++)
                            if ((iWidth - Center_X) * (iWidth - Center_X) + (iHeight - Center_Y) * (iHeight - Center_Y) < 484 && 
                                pLoGMatrix[iWidth + iHeight * width] > -102400 && pLoGMatrix[iWidth + iHeight * width] < 102400)
                                pSelectedDefectsPixels[iWidth + iHeight * width] = 0;                                
                }
            }
        }

        /// <summary>
        /// Marks pixels in the half-open centre box that lie within 77 pixels of the cladding
        /// centre (5929 = 77²) and whose LoG value exceeds 6464.
        /// </summary>
        private void SelectPixels()
        {
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            int iCenterX = claddingProperties.CenterConnX;
            int iCenterY = claddingProperties.CenterConnY;

            int minx = imageProperties.MinXCenter;
            int maxx = imageProperties.MaxXCenter;
            int miny = imageProperties.MinYCenter;
            int maxy = imageProperties.MaxYCenter;

            for (int x = minx; x < maxx; x++)
                for (int y = miny; y < maxy; y++)
                    if ((x - iCenterX) * (x - iCenterX) + (y - iCenterY) * (y - iCenterY) < 5929 && pLoGMatrix[x + y * width] > 6464)
                        pSelectedLoGPixels[x + y * width] = 1;
                    
        }

        /// <summary>
        /// Stage one accumulates votes on a grid halved in each direction. Stage two then scores an
        /// 8 × 8 window of full-resolution centres for each of the 21 radii. The method returns
        /// true and writes the refs only when stage one's peak stands out from its neighbourhood.
        /// </summary>
        private bool HoughTransformFast(ref int centerCoreX, ref int centerCoreY, ref int radiusCore)
        {
            int width = imageProperties.ImageWidth;
            int height = imageProperties.ImageHeight;

            int minx = imageProperties.MinXCenter;
            int maxx = imageProperties.MaxXCenter;
            int miny = imageProperties.MinYCenter;
            int maxy = imageProperties.MaxYCenter;

            int X;
            int Y;
            int i;
            int j;
            int max_vote_X = 0;
            int max_vote_Y = 0;

            int[] edge_x_offset = new int[2048];
            int[] edge_y_offset = new int[2048];
            int[] vote;

            int index_offset = 0;

            int width_reduce_coeff = 2;
            int height_reduce_coeff = 2;
            vote = new int[width / width_reduce_coeff * height / height_reduce_coeff];
            int maxvote = 0;
            int temprad_toremove = radius;

            // Compute X,Y coordinates of edge of circle in terms of offset along X,Y axis
            index_offset = 0;
            for (int r = 0; r < 1; r++) //single iteration with no impact on output
            {
                // The circle outline is built from two sweeps so it has no gaps: one over X giving
                // ±y, one over Y giving ±x. Integer steps evaluate left to right. For radius 9,
                // (int)(-7.36) = -7, and halved that is -3, so X runs -3..2. The squared radius is
                // 9 / 2 * 9 / 2 = 36 / 2 = 18, giving y = ±3 or ±4. Together the sweeps make 24
                // offsets.
                X = (int)(-Math.Sqrt(2) / 2.0 * radius - 1.0) / width_reduce_coeff;
                while (X < (int)(Math.Sqrt(2) / 2.0 * radius + 1.0) / width_reduce_coeff)
                {
                    edge_x_offset[index_offset] = X;
                    edge_y_offset[index_offset] = (int)(Math.Sqrt(radius / width_reduce_coeff * radius / width_reduce_coeff - X * X));
                    index_offset++;
                    edge_x_offset[index_offset] = X;
                    edge_y_offset[index_offset] = (int)(-(Math.Sqrt(radius / width_reduce_coeff * radius / width_reduce_coeff - X * X)));
                    index_offset++;
                    X++;
                }

                Y = (int)(-Math.Sqrt(2) / 2.0 * radius - 1.0) / width_reduce_coeff;
                while (Y < (int)(Math.Sqrt(2) / 2.0 * radius + 1.0) / width_reduce_coeff)
                {
                    edge_y_offset[index_offset] = Y;
                    edge_x_offset[index_offset] = (int)(Math.Sqrt(radius / width_reduce_coeff * radius / width_reduce_coeff - Y * Y));
                    index_offset++;
                    edge_y_offset[index_offset] = Y;
                    edge_x_offset[index_offset] = (int)(-(Math.Sqrt(radius / width_reduce_coeff * radius / width_reduce_coeff - Y * Y)));
                    index_offset++;
                    Y++;
                }
            }
            X = minx / width_reduce_coeff + 1;
            while (X < maxx / width_reduce_coeff - 1)
            {
                Y = miny / width_reduce_coeff + 1;
                while (Y < maxy / width_reduce_coeff - 1)
                {
                    // tempval counts selected pixels in the cell's 2 × 2 full-resolution block
                    // (offsets -1 and 0 on each axis), so it ranges from 0 to 4.
                    int tempval = 0;
                    for (i = -width_reduce_coeff / 2; i < width_reduce_coeff / 2; i++)
                    {
                        for (j = -width_reduce_coeff / 2; j < width_reduce_coeff / 2; j++)
                        {
                            if (pSelectedLoGPixels[((X * width_reduce_coeff + i) + (Y * width_reduce_coeff + j) * width)] > 0)
                            {
                                tempval += 1;
                            }
                        }
                    }

                    // Each cell adds tempval to every in-range cell at an outline offset from it,
                    // so a centre whose ring holds many selected pixels gathers the most votes.
                    for (int i_index_offset = 0; i_index_offset < index_offset; i_index_offset++)
                    {
                        if (X + edge_x_offset[i_index_offset] >= 0 && Y + edge_y_offset[i_index_offset] > 0 &&
                            X + edge_x_offset[i_index_offset] < width / width_reduce_coeff && Y + edge_y_offset[i_index_offset] < height / height_reduce_coeff)
                        {
                            vote[(X + edge_x_offset[i_index_offset]) + (Y + edge_y_offset[i_index_offset]) * width / height_reduce_coeff] += tempval;

                        }
                    }

                    Y++;
                }

                X++;
            }
            int ij = 0;
            ij = 0;
            int max_vote_X2 = 0;
            int max_vote_Y2 = 0;
            max_vote_X = 0;
            max_vote_Y = 0;
            X = 1;
            // The scan skips the one-cell border, and strict > keeps the first maximum in
            // column-major order on ties. max_vote_X holds the peak count, and
            // max_vote_X2/max_vote_Y2 hold its cell.
            while (X < width / width_reduce_coeff - 1)
            {
                Y = 1;
                while (Y < height / height_reduce_coeff - 1)
                {
                    if (vote[X + Y * width / width_reduce_coeff] > max_vote_X)
                    {
                        max_vote_X = vote[X + Y * width / width_reduce_coeff];
                        max_vote_X2 = X;
                        max_vote_Y2 = Y;
                    }
                    Y++;
                }
                X++;
            }
            // Averages the votes from 5 cells before to 4 cells after the peak on each axis (at
            // most 100 cells), clipped at the border. max_vote_Y is reused for the sum and then
            // the integer mean.
            X = Math.Max(1, max_vote_X2 - 5);
            while (X < Math.Min(width / width_reduce_coeff - 1, max_vote_X2 + 5))
            {
                Y = Math.Max(1, max_vote_Y2 - 5);
                while (Y < Math.Min(height / height_reduce_coeff - 1, max_vote_Y2 + 5))
                {
                    max_vote_Y += vote[X + Y * width / width_reduce_coeff];
                    ij++;
                    Y++;
                }
                X++;
            }
            max_vote_Y = max_vote_Y / ij;
            // Peak 250 with mean 60 passes the first test. Peak 150 with mean 10 passes the
            // second. Peak 150 with mean 20 fails both, and the method returns false.
            if ((max_vote_X > 3.0 * max_vote_Y && max_vote_X > 200) || max_vote_X > 10 * max_vote_Y)
            {
                centerCoreX = max_vote_X2 * width_reduce_coeff;
                centerCoreY = max_vote_Y2 * width_reduce_coeff;

                // From here width_reduce_coeff is the side of the candidate-centre window, which
                // spans -4..+3 around the doubled stage-one centre.
                width_reduce_coeff = 8;

                max_vote_X = 0;
                max_vote_Y = 0;
                // maxvote is reset once, before the radius loop, so scores compete across all
                // radii and centres; ties keep the smaller radius and the earlier i, j. If no
                // outline point ever hits a selected pixel, the refs become centre (0, 0) with the
                // nominal radius.
                maxvote = 0;
                temprad_toremove = radius;
                for (int radd = radius - 10; radd < radius + 10 + 1; radd++)
                {
                    index_offset = 0;
                    for (int r = 0; r < 1; r++) //single iteration with no impact on output
                    {
                        X = (int)(-Math.Sqrt(2) / 2.0 * radd - 1.0);
                        while (X < (int)(Math.Sqrt(2) / 2.0 * radd + 1.0))
                        {
                            edge_x_offset[index_offset] = X;
                            edge_y_offset[index_offset] = (int)(Math.Sqrt((radd + r) * (radd + r) - X * X));
                            index_offset++;
                            edge_x_offset[index_offset] = X;
                            edge_y_offset[index_offset] = (int)(-(Math.Sqrt((radd + r) * (radd + r) - X * X)));
                            index_offset++;
                            X++;
                        }

                        Y = (int)(-Math.Sqrt(2) / 2.0 * radd - 1.0);
                        while (Y < (int)(Math.Sqrt(2) / 2.0 * radd + 1.0))
                        {
                            edge_y_offset[index_offset] = Y;
                            edge_x_offset[index_offset] = (int)(Math.Sqrt((radd + r) * (radd + r) - Y * Y));
                            index_offset++;
                            edge_y_offset[index_offset] = Y;
                            edge_x_offset[index_offset] = (int)(-(Math.Sqrt((radd + r) * (radd + r) - Y * Y)));
                            index_offset++;
                            Y++;
                        }
                    }


                    int[] voteR = new int[width_reduce_coeff * width_reduce_coeff];
                    for (i = 0; i < width_reduce_coeff; i++)
                    {
                        for (j = 0; j < width_reduce_coeff; j++)
                        {
                            for (int i_index_offset = 0; i_index_offset < index_offset; i_index_offset++)
                            {
                                // A candidate's score is the number of its outline points that
                                // land on selected pixels inside the image.
                                int X3 = centerCoreX - width_reduce_coeff / 2 + i + edge_x_offset[i_index_offset];
                                int Y3 = centerCoreY - width_reduce_coeff / 2 + j + edge_y_offset[i_index_offset];

                                if (X3 >= 0 && Y3 > 0 && X3 < width && Y3 < height)
                                {
                                    if (pSelectedLoGPixels[X3 + Y3 * width] > 0)
                                    {
                                        voteR[i + j * width_reduce_coeff]++;
                                    }
                                }
                            }

                        }

                    }
                    for (i = 0; i < width_reduce_coeff; i++)
                    {
                        for (j = 0; j < width_reduce_coeff; j++)
                        {
                            if (voteR[i + j * width_reduce_coeff] > maxvote)
                            {
                                maxvote = voteR[i + j * width_reduce_coeff];
                                max_vote_X = i - width_reduce_coeff / 2 + centerCoreX;
                                max_vote_Y = j - width_reduce_coeff / 2 + centerCoreY;
                                temprad_toremove = radd;

                            }
                        }
                    }
                }
                centerCoreX = max_vote_X;
                centerCoreY = max_vote_Y;
                radiusCore = temprad_toremove;
                return (true);
            }
            return (false);
        }
        
    }
}
