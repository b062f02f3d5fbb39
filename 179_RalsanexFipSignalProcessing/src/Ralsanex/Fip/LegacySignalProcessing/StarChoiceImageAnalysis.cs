/*
 * Locates a fiber centre and a scale value in a grey-level bitmap by maximising a sixteen-pair
 * difference score. It also offers a zone-constrained ray walk and a duplicate-aware scratch
 * register. In QuickFindCladdingAndCenter, BuildOffsetArrays16 fills four parallel offset arrays
 * and ComputeOffset16 samples bitmapData through them. The best point then passes through a coarse
 * grid, a 10 by 10 refinement, an iterative scale and centre correction and a final rescan.
 * Results go to shared fields such as centerConnX, centerConnY, radiusConn and
 * TargetSlopeForFocus, so bitmapData, bitmapWidth and bitmapHeight must be set first.
 */
namespace Ralsanex.Fip.LegacySignalProcessing
{
    using System;

    public static partial class Analyze
    {
        public partial class StarChoiceImageAnalysis
        {
            /// <summary>
            /// Find the cladding ending and the fiber center
            /// </summary>
            public void QuickFindCladdingAndCenter()
            {
                //Sets a 30% margin on sides
                int Li = (bitmapWidth * 30) / 100;
                // The coarse search covers only the middle 40% of each axis, from 30% up to but
                // excluding 70%. For a 640-pixel width that is i from 192 to 447, so the centre
                // must lie inside this window or the grid never reaches it.
                int Ls = (bitmapWidth * 70) / 100;
                int Bi = (bitmapHeight * 30) / 100;
                int Bs = (bitmapHeight * 70) / 100;

                // These defaults only stand until a winner branch below runs. At least one branch
                // always runs: the set holding the overall coarse maximum passes its own >= test
                // unless an earlier branch has already set the centre.
                int centerX = bitmapWidth / 2;
                int centerY = bitmapHeight / 2;

                //seach loop
                int i = 0;
                int j = 0;


                int[] I04Rm1 = new int[16];
                int[] J04Rm1 = new int[16];
                int[] I04Rp1 = new int[16];
                int[] J04Rp1 = new int[16];

                int[] I10Rm1 = new int[16];
                int[] J10Rm1 = new int[16];
                int[] I10Rp1 = new int[16];
                int[] J10Rp1 = new int[16];

                int[] I16Rm1 = new int[16];
                int[] J16Rm1 = new int[16];
                int[] I16Rp1 = new int[16];
                int[] J16Rp1 = new int[16];

                int[] I7512Rm1 = new int[16];
                int[] J7512Rm1 = new int[16];
                int[] I7512Rp1 = new int[16];
                int[] J7512Rp1 = new int[16];

                // Each set is built once for the coarse grid with its own first argument (65, 75,
                // 100, 115) and a second argument of 8 or 10. The I04 set is overwritten later and
                // reused as working storage for every scale in the correction loop.
                BuildOffsetArrays16(65, 8, I7512Rm1, J7512Rm1, I7512Rp1, J7512Rp1);
                BuildOffsetArrays16(75, 8, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                BuildOffsetArrays16(100, 10, I10Rm1, J10Rm1, I10Rp1, J10Rp1);
                BuildOffsetArrays16(115, 10, I16Rm1, J16Rm1, I16Rp1, J16Rp1);

                // Running maxima start at 0 and only strictly greater scores replace them. A set
                // whose scores never exceed 0 therefore keeps position (0, 0).
                int ofr04max = 0;
                int ofr10max = 0;
                int ofr16max = 0;
                int ofr7512max = 0;

                // Grid positions of each set's best coarse score; they become the centres of the
                // 10 by 10 refinement windows.
                int I04 = 0;
                int J04 = 0;
                int I10 = 0;
                int J10 = 0;
                int I16 = 0;
                int J16 = 0;
                int I7512 = 0;
                int J7512 = 0;

                // Holders for individual scores inside the 10 by 10 refinement windows.
                int offset04;
                int offset10;
                int offset16;
                int offset7512;

                // Receives the 10 by 10 window of scores in the I10 refinement and again in the
                // final rescan. The window offsets i - Li and j - Bi run from 0 to 9, matching its
                // size exactly, so widening a window needs a larger buffer.
                int[,] buffer = new int[10, 10];

                // Steps 5 pixels on both axes, so a 640 by 480 image gives 52 by 39 grid points (i
                // 192..447, j 144..334), each scored at four scales. The 10 by 10 passes later
                // cover the gaps between grid points.
                for (i = Li; i < Ls; i += 5)
                {
                    for (j = Bi; j < Bs; j += 5)
                    {
                        // ofr7512 is scored with the I04 arrays (built with 75) and ofr65 with the
                        // I7512 arrays (built with 65). The comparisons below pair ofr65 with
                        // ofr7512max and ofr7512 with ofr04max, so each maximum stays tied to the
                        // arrays that produced it.
                        var ofr7512 = ComputeOffset16(i, j, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        var ofr10 = ComputeOffset16(i, j, I10Rm1, J10Rm1, I10Rp1, J10Rp1);
                        var ofr16 = ComputeOffset16(i, j, I16Rm1, J16Rm1, I16Rp1, J16Rp1);
                        var ofr65 = ComputeOffset16(i, j, I7512Rm1, J7512Rm1, I7512Rp1, J7512Rp1);

                        // Strict greater-than keeps the earliest grid point on ties, scanning
                        // column by column since i is the outer loop.
                        if (ofr65 > ofr7512max)
                        {
                            ofr7512max = ofr65;
                            I7512 = i;
                            J7512 = j;
                        }

                        // ofr04max follows ofr7512, the score from the I04 arrays built with 75.
                        if (ofr7512 > ofr04max)
                        {
                            ofr04max = ofr7512;
                            I04 = i;
                            J04 = j;
                        }

                        if (ofr10 > ofr10max)
                        {
                            ofr10max = ofr10;
                            I10 = i;
                            J10 = j;
                        }

                        if (ofr16 > ofr16max)
                        {
                            ofr16max = ofr16;
                            I16 = i;
                            J16 = j;
                        }

                    }
                }

                // Fallbacks for the correction stage. Every winner branch overwrites newMag with
                // its own scale, sets newI to 10 and seeds maxval with its refined peak.
                int maxval = 0;
                int newMag = 90;
                int newI = 10;

                // The four winner tests use >=, so equal maxima can select several branches. They
                // run in this order against the values as updated by earlier branches, and the
                // last one that still qualifies sets the centre, newMag and highMagnification.
                if (ofr10max >= ofr16max &&
                    ofr10max >= ofr04max &&
                    ofr10max >= ofr7512max)
                {
                    
                    //high focous
                    BuildOffsetArrays16(100, 5, I10Rm1, J10Rm1, I10Rp1, J10Rp1);
                    // Reset because the arrays were just rebuilt with a second argument of 5, so
                    // the coarse maximum, scored with 10, is not comparable. The other three
                    // branches keep their coarse maximum, so they move only to a point that beats
                    // it.
                    ofr10max = 0;
                    // The window runs 10 by 10 pixels from I10 - 5 to I10 + 4, since the upper
                    // bounds are exclusive. Its scores are also copied into buffer.
                    Li = I10 - 5;
                    Ls = I10 + 5;
                    Bi = J10 - 5;
                    Bs = J10 + 5;

                    for (i = Li; i < Ls; ++i)
                    {
                        for (j = Bi; j < Bs; ++j)
                        {
                            offset10 = ComputeOffset16(i, j, I10Rm1, J10Rm1, I10Rp1, J10Rp1);

                            buffer[i - Li, j - Bi] = offset10;

                            if (offset10 > ofr10max)
                            {
                                ofr10max = offset10;
                                I10 = i;
                                J10 = j;
                            }
                        }
                    }


                    // The winner's refined peak seeds maxval, which the correction loop compares
                    // cell scores against. newMag 100 is the same first argument the I10 set was
                    // built with.
                    maxval = ofr10max;
                    centerX = I10;
                    centerY = J10;
                    newMag = 100;
                    newI = 10;
                    highMagnification = true;
                }



                // This test sees ofr10max as left by the previous block, which may have changed it
                // during refinement.
                if (ofr16max >= ofr10max &&
                    ofr16max >= ofr04max &&
                    ofr16max >= ofr7512max)
                {
                    //very high focus
                    Li = I16 - 5;
                    // Same 10 by 10 window around the coarse I16 peak, scored with the unchanged
                    // coarse I16 arrays.
                    Ls = I16 + 5;
                    Bi = J16 - 5;
                    Bs = J16 + 5;

                    for (i = Li; i < Ls; ++i)
                    {
                        for (j = Bi; j < Bs; ++j)
                        {
                            offset16 = ComputeOffset16(i, j, I16Rm1, J16Rm1, I16Rp1, J16Rp1);
                            if (offset16 > ofr16max)
                            {
                                ofr16max = offset16;
                                I16 = i;
                                J16 = j;
                            }
                        }
                    }


                    // newMag takes the I16 build value 115 and highMagnification is set, as in the
                    // I10 branch.
                    maxval = ofr16max;
                    centerX = I16;
                    centerY = J16;
                    newMag = 115;
                    newI = 10;
                    highMagnification = true;
                }

                // The I04 branch runs when the score from the arrays built with 75 leads.
                if (ofr04max >= ofr10max &&
                    ofr04max >= ofr16max &&
                    ofr04max >= ofr7512max)
                {
                    //low focous
                    Li = I04 - 5;
                    // Window around the coarse I04 peak, using the I04 arrays still holding their
                    // coarse build with 75.
                    Ls = I04 + 5;
                    Bi = J04 - 5;
                    Bs = J04 + 5;

                    for (i = Li; i < Ls; ++i)
                    {
                        for (j = Bi; j < Bs; ++j)
                        {
                            offset04 = ComputeOffset16(i, j, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            if (offset04 > ofr04max)
                            {
                                ofr04max = offset04;
                                I04 = i;
                                J04 = j;
                            }
                        }
                    }

                    // The I04 arrays' build value 75 becomes newMag and highMagnification is
                    // cleared.
                    maxval = ofr04max;
                    centerX = I04;
                    centerY = J04;
                    newMag = 75;
                    newI = 10;
                    highMagnification = false;

                }

                // The I7512 branch is tested last, so on an exact tie with the others it overrides
                // earlier winners.
                if (ofr7512max >= ofr10max &&
                    ofr7512max >= ofr16max &&
                    ofr7512max >= ofr04max)
                {
                    //low focous
                    Li = I7512 - 5;
                    // Window around the coarse I7512 peak, scored with the I7512 arrays built with
                    // 65.
                    Ls = I7512 + 5;
                    Bi = J7512 - 5;
                    Bs = J7512 + 5;

                    for (i = Li; i < Ls; ++i)
                    {
                        for (j = Bi; j < Bs; ++j)
                        {
                            offset7512 = ComputeOffset16(i, j, I7512Rm1, J7512Rm1, I7512Rp1, J7512Rp1);
                            if (offset7512 > ofr7512max)
                            {
                                ofr7512max = offset7512;
                                I7512 = i;
                                J7512 = j;
                            }
                        }
                    }

                    // Scale 65 is taken over, and highMagnification is cleared as in the I04
                    // branch.
                    maxval = ofr7512max;
                    centerX = I7512;
                    centerY = J7512;
                    newMag = 65;
                    newI = 10;
                    highMagnification = false;
                }


                // 3 by 3 score grids indexed [x offset + 1, y offset + 1]. of16b holds the current
                // neighbourhood and ofrmin1 and ofr16t hold copies shifted by one column or one
                // row. ofrbuf and ofrplus1 hold the same neighbourhood at savedMag - 1 and
                // savedMag + 1.
                int[,] of16b = new int[3, 3];
                int[,] ofr16t = new int[3, 3];

                int[,] ofrbuf = new int[3, 3];
                int[,] ofrmin1 = new int[3, 3];
                int[,] ofrplus1 = new int[3, 3];

                // Eleven-sample horizontal (of7tab) and vertical (of8tab) profiles through the
                // centre; index 5 is the centre itself.
                int[] of7tab = new int[11];
                int[] of8tab = new int[11];

                // Reset so the loop below keeps the largest nine-cell value it sees; a floor of 40
                // is applied at the end.
                TargetSlopeForFocus = 0;

                // Runs with l from newI down to 2, which is nine passes since newI is always 10.
                // The second argument to BuildOffsetArrays16 shrinks each pass while newMag and
                // the centre are adjusted, and l never reaches 1 inside the loop.
                for (int l = newI; l > 1; l--)
                {
                    //main offset
                    BuildOffsetArrays16(newMag, l, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    // Each pass first rebuilds the I04 arrays for the current newMag and l, so
                    // whatever earlier passes left in them does not matter. The nine calls then
                    // score the centre and its eight neighbours.
                    of16b[0, 1] = ComputeOffset16(centerX - 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    of16b[1, 1] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    of16b[2, 1] = ComputeOffset16(centerX + 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                    of16b[0, 0] = ComputeOffset16(centerX - 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    of16b[0, 2] = ComputeOffset16(centerX - 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    of16b[1, 0] = ComputeOffset16(centerX, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    of16b[1, 2] = ComputeOffset16(centerX, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    of16b[2, 0] = ComputeOffset16(centerX + 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                    of16b[2, 2] = ComputeOffset16(centerX + 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                    // Sum of the nine cell scores. With a uniform score of 56 per cell the sum is
                    // 504, so sum / 16 = 31 feeds maxval and sum / 72 = 7 feeds
                    // TargetSlopeForFocus. Integer division truncates both.
                    int offsetAssignment = of16b[0, 0] + of16b[0, 1] + of16b[0, 2] + of16b[1, 0] + of16b[1, 1] + of16b[1, 2] + of16b[2, 0] + of16b[2, 1] + of16b[2, 2];
                    // Continuing the example, 31 raises maxval only if maxval was below 31.
                    if (offsetAssignment / 16 > maxval)
                        maxval = offsetAssignment / 16;

                    // TargetSlopeForFocus keeps the largest such value over all passes, and
                    // nothing here lowers it.
                    if ((offsetAssignment / 72) > TargetSlopeForFocus)
                        TargetSlopeForFocus = (offsetAssignment / 72);

                    // The last pass (l = 2) replaces the neighbour-shift logic with centroid
                    // centring along each axis and a final scale check.
                    if (l == 2)
                    {
                        //last refinement pass
                        if (of16b[0, 0] < maxval ||
                             of16b[0, 1] < maxval ||
                             of16b[0, 2] < maxval ||
                            of16b[1, 0] < maxval ||
                             of16b[1, 1] < maxval ||
                             of16b[1, 2] < maxval ||
                             of16b[2, 0] < maxval ||
                             of16b[2, 1] < maxval ||
                             of16b[2, 2] < maxval)
                        {
                            // When any neighbour falls below maxval, the arrays are rebuilt with l
                            // + 1 = 3 and the centroid searches that follow use that build.
                            // Otherwise they keep the l = 2 build.
                            BuildOffsetArrays16(newMag, l + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                        }

                        // centeringX holds the previous distance of the centroid from 5, starting
                        // at 5. nextIx holds the centre before the last step, and searchDirectionX
                        // records the sign of the first step.
                        double centeringX = 5;
                        double centroidXLastPass = 0;
                        double centroidX = 0;
                        int searchDirectionX = 0;
                        int nextIx = 0;
                        // Up to ten one-pixel steps along x; each iteration resamples the
                        // eleven-point profile at the current centre.
                        for (j = 0; j < 10; j++)
                        {

                            // of7tab[k] holds the score at centerX + k - 5, so index 0 is the
                            // leftmost sample.
                            of7tab[5] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[4] = ComputeOffset16(centerX - 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[6] = ComputeOffset16(centerX + 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[3] = ComputeOffset16(centerX - 2, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[2] = ComputeOffset16(centerX - 3, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[1] = ComputeOffset16(centerX - 4, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[0] = ComputeOffset16(centerX - 5, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[7] = ComputeOffset16(centerX + 2, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[8] = ComputeOffset16(centerX + 3, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[9] = ComputeOffset16(centerX + 4, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of7tab[10] = ComputeOffset16(centerX + 5, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                            centroidXLastPass = 0;
                            centroidX = 0;
                            for (i = 0; i < 11; i++)
                            {
                                centroidXLastPass += of7tab[i];
                                // Weights run from 10 at index 0 down to 0 at index 10, so a
                                // profile symmetric about the centre gives exactly 5. With only
                                // of7tab[4] = 1 and of7tab[5] = 1, the centroid is (6 + 5) / 2 =
                                // 5.5, which is above 5 and moves the centre left.
                                centroidX += of7tab[i] * (10 - i);
                            }
                            // This is a double division, so if the eleven scores sum to zero the
                            // result is NaN or an infinity. NaN fails both comparisons below,
                            // leaving the centre in place for this iteration.
                            centroidX /= centroidXLastPass;


                            // A centroid above 5 means more weight on the left samples, so the
                            // centre steps left and the first step fixes the direction at -1. A
                            // centroid of exactly 5 matches neither branch, so later iterations
                            // resample the same spot.
                            if ((centroidX - 5) > 0)
                            {
                                if (searchDirectionX == 0)
                                {
                                    searchDirectionX = -1;//affine towards left
                                }

                                // A sign change after moving right means the last step overshot.
                                // The new position is kept if its centroid is closer to 5 than the
                                // previous one (centeringX); otherwise nextIx restores the
                                // position before the step. Either way the search ends.
                                if (searchDirectionX == 1)
                                {
                                    //going up then down => correction goes too far
                                    //keep closest to zero
                                    if ((centroidX - 5) < centeringX)
                                        nextIx = centerX;

                                    centerX = nextIx;
                                    break;
                                }

                                // Records this distance and the current position before stepping,
                                // so an overshoot on the next iteration can fall back to it.
                                centeringX = (centroidX - 5);
                                nextIx = centerX;
                                centerX--;

                            }

                            // Mirror case: a centroid below 5 means more weight on the right
                            // samples and moves the centre right.
                            if ((centroidX - 5) < 0)
                            {
                                if (searchDirectionX == 0)
                                {
                                    searchDirectionX = 1;//affine towards right
                                }

                                // Overshoot after moving left, resolved the same way but with the
                                // distance measured as 5 - centroidX.
                                if (searchDirectionX == -1)
                                {
                                    //going up then down => correction goes too far
                                    //keep closest to zero
                                    if ((5 - centroidX) < centeringX)
                                        nextIx = centerX;

                                    centerX = nextIx;
                                    break;
                                }

                                centeringX = (5 - centroidX);
                                nextIx = centerX;
                                centerX++;
                            }

                        }

                        // Same search along y with of8tab, starting from the x position just
                        // settled.
                        double centeringY = 5;
                        double centroidYLastPass = 0;
                        double centroidY = 0;
                        int searchDirectionY = 0;
                        int nextIy = 0;
                        for (j = 0; j < 10; j++)
                        {
                            // of8tab[k] holds the score at centerY + k - 5, so a centroid above 5
                            // means more weight toward smaller y.
                            of8tab[5] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[4] = ComputeOffset16(centerX, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[6] = ComputeOffset16(centerX, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[3] = ComputeOffset16(centerX, centerY - 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[2] = ComputeOffset16(centerX, centerY - 3, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[1] = ComputeOffset16(centerX, centerY - 4, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[0] = ComputeOffset16(centerX, centerY - 5, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[7] = ComputeOffset16(centerX, centerY + 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[8] = ComputeOffset16(centerX, centerY + 3, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[9] = ComputeOffset16(centerX, centerY + 4, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            of8tab[10] = ComputeOffset16(centerX, centerY + 5, I04Rm1, J04Rm1, I04Rp1, J04Rp1);


                            centroidYLastPass = 0;
                            centroidY = 0;
                            for (i = 0; i < 11; i++)
                            {
                                centroidYLastPass += of8tab[i];
                                centroidY += of8tab[i] * (10 - i);
                            }
                            // Behaves like the x centroid when the column sums to zero: NaN or an
                            // infinity, with NaN causing no step.
                            centroidY /= centroidYLastPass;

                            // Steps toward smaller y when the centroid exceeds 5, under the same
                            // overshoot rule as along x.
                            if ((centroidY - 5) > 0)
                            {
                                if (searchDirectionY == 0)
                                {
                                    searchDirectionY = -1;//affine towards top
                                }

                                // A reversal after moving toward larger y ends the search at the
                                // closer of the two positions.
                                if (searchDirectionY == 1)
                                {
                                    //going up then down => correction goes too far
                                    //keep closest to zero
                                    if ((centroidY - 5) < centeringY)
                                        nextIy = centerY;

                                    centerY = nextIy;
                                    break;
                                }

                                centeringY = (centroidY - 5);
                                nextIy = centerY;
                                centerY--;


                            }

                            // A centroid below 5 moves the centre toward larger y, and the first
                            // step fixes direction 1.
                            if ((centroidY - 5) < 0)
                            {
                                if (searchDirectionY == 0)
                                {
                                    searchDirectionY = 1;//affine towards bottom
                                }

                                // A reversal after moving toward smaller y keeps whichever of the
                                // current and previous positions has its centroid nearer 5.
                                if (searchDirectionY == -1)
                                {
                                    //going up then down => correction goes too far
                                    //keep closest to zero
                                    if ((5 - centroidY) < centeringY)
                                        nextIy = centerY;

                                    centerY = nextIy;
                                    break;
                                }

                                centeringY = (5 - centroidY);
                                nextIy = centerY;
                                centerY++;


                            }

                        }

                        //Confirm the magnification
                        BuildOffsetArrays16(newMag, l, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        // Scale check at the settled centre. The centre score is taken at newMag,
                        // newMag + 1 and newMag - 1, once with the current l (row 1) and once with
                        // a second argument of 1 (row 0). This overwrites of16b, which is not read
                        // again after this pass.
                        of16b[1, 1] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        BuildOffsetArrays16(newMag + 1, l, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        of16b[1, 2] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        BuildOffsetArrays16(newMag - 1, l, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        of16b[1, 0] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        BuildOffsetArrays16(newMag, 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        of16b[0, 1] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        BuildOffsetArrays16(newMag + 1, 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        of16b[0, 2] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        BuildOffsetArrays16(newMag - 1, 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                        of16b[0, 0] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                        // newMag moves up by one only when the larger scale wins under both
                        // builds. If both neighbouring scales win, the two tests cancel and newMag
                        // is unchanged.
                        if (of16b[1, 2] > of16b[1, 1] && of16b[0, 2] > of16b[0, 1])
                        {
                            newMag++;
                        }
                        // newMag moves down under the same both-builds rule.
                        if (of16b[1, 0] > of16b[1, 1] && of16b[0, 0] > of16b[0, 1])
                        {
                            newMag--;
                        }


                    }
                    else if (l != 1)
                    {
                        // Passes with l from 10 down to 3. When any cell of the neighbourhood
                        // falls below maxval, the centre is probed for a one-pixel shift and the
                        // scale for a one-step change.
                        if (of16b[0, 0] < maxval ||
                             of16b[0, 1] < maxval ||
                             of16b[0, 2] < maxval ||
                            of16b[1, 0] < maxval ||
                             of16b[1, 1] < maxval ||
                             of16b[1, 2] < maxval ||
                             of16b[2, 0] < maxval ||
                             of16b[2, 1] < maxval ||
                             of16b[2, 2] < maxval)
                        {
                            // Shifts are staged in savedCenterX and savedCenterY while all probing
                            // stays at the current centre. They are applied at the end depending
                            // on the scale outcome.
                            int savedCenterX = centerX;
                            int savedCenterY = centerY;
                            int savedMag = newMag;
                            int offsetBest = offsetAssignment;
                            int offsetAlt = offsetAssignment;
                            // of16b[0, *] is the x - 1 column and of16b[2, *] the x + 1 column. A
                            // heavier left column probes one pixel further left.
                            if (of16b[0, 0] + of16b[0, 1] + of16b[0, 2] > of16b[2, 0] + of16b[2, 1] + of16b[2, 2])
                            {
                                //go left
                                if (of16b[2, 0] < maxval ||
                                     of16b[2, 1] < maxval ||
                                     of16b[2, 2] < maxval)
                                {
                                    //rotate array
                                    ofrmin1[2, 0] = of16b[1, 0];
                                    // The shifted window reuses the old left and centre columns as
                                    // its centre and right columns, so only the new column at x -
                                    // 2 needs fresh scores.
                                    ofrmin1[1, 0] = of16b[0, 0];
                                    ofrmin1[0, 0] = ComputeOffset16(centerX - 2, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrmin1[2, 1] = of16b[1, 1];
                                    ofrmin1[1, 1] = of16b[0, 1];
                                    ofrmin1[0, 1] = ComputeOffset16(centerX - 2, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrmin1[2, 2] = of16b[1, 2];
                                    ofrmin1[1, 2] = of16b[0, 2];
                                    ofrmin1[0, 2] = ComputeOffset16(centerX - 2, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                                    // The shifted sum only raises maxval. The shift decision
                                    // compares the new x - 2 column against the x + 1 column being
                                    // dropped.
                                    offsetAlt = ofrmin1[0, 0] + ofrmin1[0, 1] + ofrmin1[0, 2] + ofrmin1[1, 0] + ofrmin1[1, 1] + ofrmin1[1, 2] + ofrmin1[2, 0] + ofrmin1[2, 1] + ofrmin1[2, 2];
                                    if (offsetAlt / 16 > maxval)
                                        maxval = offsetAlt / 16;

                                    // If the x - 2 column sums to 300 and the x + 1 column to 250,
                                    // savedCenterX moves left by one.
                                    if ((ofrmin1[0, 0] + ofrmin1[0, 1] + ofrmin1[0, 2]) > (of16b[2, 0] + of16b[2, 1] + of16b[2, 2]))
                                        savedCenterX--;
                                }
                            }
                            else
                            {
                                // The right probe runs only when the right column is strictly
                                // heavier, so equal column sums skip both horizontal probes.
                                if (of16b[0, 0] + of16b[0, 1] + of16b[0, 2] < of16b[2, 0] + of16b[2, 1] + of16b[2, 2])
                                {
                                    //go right
                                    if (of16b[0, 0] < maxval ||
                                            of16b[0, 1] < maxval ||
                                        of16b[0, 2] < maxval)
                                    {
                                        //rotate array
                                        ofrmin1[2, 0] = ComputeOffset16(centerX + 2, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                        // Mirror of the left case: the old centre and right
                                        // columns move down one slot and only the x + 2 column is
                                        // scored.
                                        ofrmin1[1, 0] = of16b[2, 0];
                                        ofrmin1[0, 0] = of16b[1, 0];
                                        ofrmin1[2, 1] = ComputeOffset16(centerX + 2, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                        ofrmin1[1, 1] = of16b[2, 1];
                                        ofrmin1[0, 1] = of16b[1, 1];
                                        ofrmin1[2, 2] = ComputeOffset16(centerX + 2, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                        ofrmin1[1, 2] = of16b[2, 2];
                                        ofrmin1[0, 2] = of16b[1, 2];

                                        // As in the left case, this sum only feeds maxval.
                                        offsetAlt = ofrmin1[0, 0] + ofrmin1[0, 1] + ofrmin1[0, 2] + ofrmin1[1, 0] + ofrmin1[1, 1] + ofrmin1[1, 2] + ofrmin1[2, 0] + ofrmin1[2, 1] + ofrmin1[2, 2];
                                        if (offsetAlt / 16 > maxval)
                                            maxval = (offsetAlt / 16);

                                        // Moves right only when the new x + 2 column outweighs the
                                        // dropped x - 1 column.
                                        if ((ofrmin1[2, 0] + ofrmin1[2, 1] + ofrmin1[2, 2]) > (of16b[0, 0] + of16b[0, 1] + of16b[0, 2]))
                                            savedCenterX++;
                                    }
                                }
                            }

                            // of16b[*, 0] is the y - 1 row and of16b[*, 2] the y + 1 row. The same
                            // comparison chooses a probe one row toward smaller or larger y,
                            // independent of the horizontal choice.
                            if ((of16b[0, 0] + of16b[1, 0] + of16b[2, 0]) > (of16b[0, 2] + of16b[1, 2] + of16b[2, 2]))
                            {
                                //go top
                                if (of16b[0, 2] < maxval ||
                                        of16b[1, 2] < maxval ||
                                        of16b[2, 2] < maxval)
                                {
                                    //rotate array
                                    ofr16t[0, 2] = of16b[0, 1];
                                    // In the row-shifted window, the existing y - 1 and y cells
                                    // become its centre and y + 1 rows, and only the y - 2 row is
                                    // scored.
                                    ofr16t[0, 1] = of16b[0, 0];
                                    ofr16t[0, 0] = ComputeOffset16(centerX - 1, centerY - 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofr16t[1, 2] = of16b[1, 1];
                                    ofr16t[1, 1] = of16b[1, 0];
                                    ofr16t[1, 0] = ComputeOffset16(centerX, centerY - 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofr16t[2, 2] = of16b[2, 1];
                                    ofr16t[2, 1] = of16b[2, 0];
                                    ofr16t[2, 0] = ComputeOffset16(centerX + 1, centerY - 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                                    offsetBest = ofr16t[0, 0] + ofr16t[0, 1] + ofr16t[0, 2] + ofr16t[1, 0] + ofr16t[1, 1] + ofr16t[1, 2] + ofr16t[2, 0] + ofr16t[2, 1] + ofr16t[2, 2];
                                    if (offsetBest / 16 > maxval)
                                        maxval = offsetBest / 16;

                                    // savedCenterY moves toward smaller y only when the new y - 2
                                    // row outweighs the dropped y + 1 row.
                                    if ((ofr16t[0, 0] + ofr16t[1, 0] + ofr16t[2, 0]) > (of16b[0, 2] + of16b[1, 2] + of16b[2, 2]))
                                        savedCenterY--;
                                }
                            }
                            else
                            {
                                // The probe toward larger y runs when the y + 1 row is strictly
                                // heavier, so equal row sums skip both vertical probes.
                                if ((of16b[0, 0] + of16b[1, 0] + of16b[2, 0]) < (of16b[0, 2] + of16b[1, 2] + of16b[2, 2]))
                                {
                                    //go bottom
                                    if (of16b[0, 0] < maxval ||
                                        of16b[1, 0] < maxval ||
                                            of16b[2, 0] < maxval)
                                    {
                                        //rotate array
                                        ofr16t[0, 2] = ComputeOffset16(centerX - 1, centerY + 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                        // Mirror of the case toward smaller y; only the y + 2 row
                                        // is scored.
                                        ofr16t[0, 1] = of16b[0, 2];
                                        ofr16t[0, 0] = of16b[0, 1];
                                        ofr16t[1, 2] = ComputeOffset16(centerX, centerY + 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                        ofr16t[1, 1] = of16b[1, 2];
                                        ofr16t[1, 0] = of16b[1, 1];
                                        ofr16t[2, 2] = ComputeOffset16(centerX + 1, centerY + 2, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                        ofr16t[2, 1] = of16b[2, 2];
                                        ofr16t[2, 0] = of16b[2, 1];

                                        // Like offsetAlt, offsetBest only feeds maxval; the staged
                                        // vertical shift depends on the row comparison below.
                                        offsetBest = ofr16t[0, 0] + ofr16t[0, 1] + ofr16t[0, 2] + ofr16t[1, 0] + ofr16t[1, 1] + ofr16t[1, 2] + ofr16t[2, 0] + ofr16t[2, 1] + ofr16t[2, 2];
                                        if (offsetBest / 16 > maxval)
                                            maxval = offsetBest / 16;

                                        // savedCenterY moves toward larger y only when the new y +
                                        // 2 row outweighs the dropped y - 1 row.
                                        if ((ofr16t[0, 2] + ofr16t[1, 2] + ofr16t[2, 2]) > (of16b[0, 0] + of16b[1, 0] + of16b[2, 0]))
                                            savedCenterY++;
                                    }
                                }
                            }


                            //low focous
                            BuildOffsetArrays16(savedMag - 1, l, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            // The same nine cells at the unshifted centre are scored with the
                            // arrays rebuilt for savedMag - 1 (ofrbuf). Below, the same is done
                            // for savedMag + 1 (ofrplus1), and both are compared with
                            // offsetAssignment, taken at savedMag.
                            ofrbuf[0, 1] = ComputeOffset16(centerX - 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrbuf[1, 1] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrbuf[2, 1] = ComputeOffset16(centerX + 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                            ofrbuf[0, 0] = ComputeOffset16(centerX - 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrbuf[0, 2] = ComputeOffset16(centerX - 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrbuf[1, 0] = ComputeOffset16(centerX, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrbuf[1, 2] = ComputeOffset16(centerX, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrbuf[2, 0] = ComputeOffset16(centerX + 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrbuf[2, 2] = ComputeOffset16(centerX + 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                            //high focus
                            BuildOffsetArrays16(savedMag + 1, l, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            // After these calls the arrays hold the savedMag + 1 build until a
                            // later build replaces them.
                            ofrplus1[0, 1] = ComputeOffset16(centerX - 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrplus1[1, 1] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrplus1[2, 1] = ComputeOffset16(centerX + 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                            ofrplus1[0, 0] = ComputeOffset16(centerX - 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrplus1[0, 2] = ComputeOffset16(centerX - 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrplus1[1, 0] = ComputeOffset16(centerX, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrplus1[1, 2] = ComputeOffset16(centerX, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrplus1[2, 0] = ComputeOffset16(centerX + 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                            ofrplus1[2, 2] = ComputeOffset16(centerX + 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                            // Both sums are taken at the unshifted centre, so the scale decision
                            // is made before any staged shift is applied.
                            int offsetPlus1 = ofrplus1[0, 0] + ofrplus1[0, 1] + ofrplus1[0, 2] + ofrplus1[1, 0] + ofrplus1[1, 1] + ofrplus1[1, 2] + ofrplus1[2, 0] + ofrplus1[2, 1] + ofrplus1[2, 2];
                            int offsetMin1 = ofrbuf[0, 0] + ofrbuf[0, 1] + ofrbuf[0, 2] + ofrbuf[1, 0] + ofrbuf[1, 1] + ofrbuf[1, 2] + ofrbuf[2, 0] + ofrbuf[2, 1] + ofrbuf[2, 2];

                            // The larger scale must beat both the smaller one and the current sum.
                            // Sums of 520 at +1, 480 at -1 and 500 current raise newMag by one.
                            if ((offsetPlus1 > offsetMin1) && (offsetPlus1 > offsetAssignment))
                            {
                                newMag++;
                                savedMag = newMag;
                                if (offsetPlus1 / 16 > maxval)
                                    maxval = offsetPlus1 / 16;


                                // After one step up, up to four more steps are tried while the
                                // nine-cell sum keeps rising, so newMag can grow by at most five
                                // in one pass.
                                for (j = 1; j < 5; j++)
                                {
                                    // Each probe uses savedMag + 1, and savedMag already follows
                                    // newMag, so every iteration tests one step beyond the last
                                    // accepted scale.
                                    BuildOffsetArrays16(savedMag + 1, l, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[0, 1] = ComputeOffset16(centerX - 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[1, 1] = ComputeOffset16(centerX, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[2, 1] = ComputeOffset16(centerX + 1, centerY, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                                    ofrplus1[0, 0] = ComputeOffset16(centerX - 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[0, 2] = ComputeOffset16(centerX - 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[1, 0] = ComputeOffset16(centerX, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[1, 2] = ComputeOffset16(centerX, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[2, 0] = ComputeOffset16(centerX + 1, centerY - 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);
                                    ofrplus1[2, 2] = ComputeOffset16(centerX + 1, centerY + 1, I04Rm1, J04Rm1, I04Rp1, J04Rp1);

                                    // Each probe can raise maxval to sum / 16, and maxval feeds
                                    // the 8 times maxval test after the climb.
                                    int offsetNext = ofrplus1[0, 0] + ofrplus1[0, 1] + ofrplus1[0, 2] + ofrplus1[1, 0] + ofrplus1[1, 1] + ofrplus1[1, 2] + ofrplus1[2, 0] + ofrplus1[2, 1] + ofrplus1[2, 2];
                                    if (offsetNext / 16 > maxval)
                                        maxval = offsetNext / 16;

                                    // Equal sums also stop the climb, so a plateau keeps the lower
                                    // scale.
                                    if (offsetNext <= offsetPlus1)
                                        break;

                                    offsetPlus1 = offsetNext;
                                    newMag++;
                                    savedMag = newMag;
                                }

                                // The staged shift is applied only when the best sum exceeds 8
                                // times maxval. With maxval 50, a sum of 450 beats 400 and the
                                // centre moves, while 380 leaves it. The test fails only when
                                // maxval is already at least sum / 8.
                                if (offsetPlus1 > maxval * 8)
                                {
                                    if (savedCenterX != centerX)
                                        centerX = savedCenterX;

                                    if (savedCenterY != centerY)
                                        centerY = savedCenterY;
                                }
                            }
                            else if ((offsetMin1 > offsetPlus1) && (offsetMin1 > offsetAssignment))
                            {
                                // The smaller scale wins only if it beats both the larger one and
                                // the current sum. There is no further descent, so newMag drops by
                                // at most one per pass.
                                newMag--;
                                savedMag = newMag;
                                if (offsetMin1 / 16 > maxval)
                                    maxval = offsetMin1 / 16;

                                // The staged shift uses the same 8 times maxval condition as the
                                // upward case.
                                if (offsetMin1 > maxval * 8)
                                {
                                    if (savedCenterX != centerX)
                                        centerX = savedCenterX;

                                    if (savedCenterY != centerY)
                                        centerY = savedCenterY;
                                }
                            }
                            else
                            {
                                // When neither neighbouring scale wins, the staged shift is
                                // applied unconditionally.
                                if (savedCenterX != centerX)
                                    centerX = savedCenterX;
                                if (savedCenterY != centerY)
                                    centerY = savedCenterY;
                            }


                        }

                    }

                }

                // Final rescan with the I10 arrays rebuilt for the settled newMag and a second
                // argument of 2. It covers a 10 by 10 window from centre - 5 to centre + 4.
                BuildOffsetArrays16(newMag, 2, I10Rm1, J10Rm1, I10Rp1, J10Rp1);
                // Resets the peak because the I10 arrays were just rebuilt, so older scores are
                // not comparable.
                ofr10max = 0;
                // offr10_2 tracks the runner-up score in the window, which sets the tolerance
                // below.
                int offr10_2 = 0;

                int li = centerX - 5;
                int ls = centerX + 5;
                int bi = centerY - 5;
                int bs = centerY + 5;

                for (i = li; i < ls; ++i)
                {
                    for (j = bi; j < bs; ++j)
                    {
                        offset10 = ComputeOffset16(i, j, I10Rm1, J10Rm1, I10Rp1, J10Rp1);
                        buffer[i - li, j - bi] = offset10;
                        // A new peak demotes the old peak to runner-up; otherwise a score above
                        // the runner-up replaces it. Scores of 30, 50, 40 in that order end with
                        // peak 50 and runner-up 40.
                        if (offset10 > ofr10max)
                        {
                            offr10_2 = ofr10max;
                            ofr10max = offset10;
                            I10 = i;
                            J10 = j;
                        }
                        else if (offset10 > offr10_2)
                        {
                            offr10_2 = offset10;
                        }
                    }
                }

                // Half the gap between peak and runner-up, never below 10. Peak 50 and runner-up
                // 40 give 5, so the tolerance is 10; 90 and 40 give 25.
                maxValOnCenterTolerance = Math.Max(((ofr10max - offr10_2) / 2), 10);

                // The final peak position replaces the centre from the correction loop; maxval is
                // not read after this.
                maxval = ofr10max;
                centerX = I10;
                centerY = J10;

                //store max val at center
                maxValOnCenter = ofr10max;

                // TargetSlopeForFocus ends at no less than 40, whatever the loop measured.
                TargetSlopeForFocus = Math.Max(TargetSlopeForFocus, 40);

                //Transfer results into the GLOBAL STRUCTURES
                this.centerConnX = centerX;
                this.centerConnY = centerY;
                // radiusConn receives newMag, the scale value settled by the correction loop and
                // last used to build the offset arrays.
                this.radiusConn = newMag;

            }

            /// <summary>
            /// compute image gradient
            /// </summary>
            private int ComputeOffset16(int X, int Y, int[] IOffsetRm1, int[] JOffsetRm1, int[] IOffsetRp1, int[] JOffsetRp1)
            {
                // Scores one point from sixteen paired samples. Each pair gives bitmapData at the
                // Rp1 offset minus bitmapData at the Rm1 offset; the largest and smallest
                // differences are dropped, and the remaining fourteen are averaged and scaled by
                // 8. Every offset point must lie inside bitmapData, since nothing here checks
                // bounds.
                int total = 0;
                // The first difference always replaces both sentinels as long as differences stay
                // within ±999999.
                int max = -999999;
                int min = 999999;
                int val = 0;
                for (int i = 0; i < 16; ++i)
                {
                    // Rp1 sample 120 and Rm1 sample 113 give a difference of 7; positive scores
                    // mean the Rp1 samples are brighter overall.
                    val = bitmapData[X + IOffsetRp1[i], Y + JOffsetRp1[i]] - bitmapData[X + IOffsetRm1[i], Y + JOffsetRm1[i]];
                    if (val > max)
                        max = val;

                    if (val < min)
                        min = val;

                    total += val;
                }


                // Exactly one maximum and one minimum are removed, so fourteen values remain even
                // when several pairs share an extreme value.
                total = (total - max - min);
                // Integer scaling to 8 times the trimmed mean, truncated toward zero. Sixteen
                // differences of 7 give 112 - 7 - 7 = 98, and 98 * 8 / 14 = 56.
                total = (total * 8) / 14;


                return total;
            }

            /// <summary>
            /// Same thing as ComputeOffset but with zone constraint
            /// </summary>
            private int ComputeAlleyConstrained(int Angle, int[] RDistance, int[,] IOffsetRm1, int[,] JOffsetRm1, int X, int Y, bool[,] visited)
            {
                // Walks a ray for the given Angle from (X, Y) through the offsets IOffsetRm1 and
                // JOffsetRm1 for RDistance[Angle] steps, and returns how many steps stay inside
                // the zone. RDistance[Angle] must be at least 1, because the segment end is read
                // at index RDistance[Angle] - 1.
                int RIndex = 0;
                int totalTouchedOutside = 0;

                int offsetX = 0, offsetY = 0;
                int distSquared = 0;
                RIndex = 0;
                // A point counts as outside when its zoneAnalysisData value is below 10. Up to two
                // such points are tolerated and the third ends the walk.
                for (; (RIndex < RDistance[Angle]); RIndex++)
                {
                    // Offsets are relative to this segment's start (X, Y), so each recursive call
                    // moves the origin forward along the ray.
                    offsetX = X + IOffsetRm1[Angle, RIndex];
                    offsetY = Y + JOffsetRm1[Angle, RIndex];

                    if (zoneAnalysisData[offsetX, offsetY] < 10)
                    {
                        totalTouchedOutside++;
                        if (totalTouchedOutside > 2)//if '1' is reached, then it is a valid stop.
                            break;
                    }
                    // Marks every point reached except the one that triggers the break.
                    visited[offsetX, offsetY] = true;
                }
                // A segment with at most two outside points ran its full length, so RIndex equals
                // RDistance[Angle] here.
                if (totalTouchedOutside <= 2)
                {
                    // The value ComputeDistSquaredFromCenter returns for the segment end is
                    // compared with distSquaredZoneHighSensitivityAB to decide between stopping
                    // within that limit and continuing.
                    distSquared = ComputeDistSquaredFromCenter(X + IOffsetRm1[Angle, RDistance[Angle] - 1], Y + JOffsetRm1[Angle, RDistance[Angle] - 1]);
                    if (distSquared > (distSquaredZoneHighSensitivityAB))
                    {
                        // go back to the point that passes the test
                        RIndex -= 1;
                        // Walks back from the last step until a point lies strictly within the
                        // limit. If none does before index 0, the count returned is 0.
                        for (; (RIndex > 0); RIndex--)
                        {
                            distSquared = ComputeDistSquaredFromCenter(X + IOffsetRm1[Angle, RIndex], Y + JOffsetRm1[Angle, RIndex]);
                            if (distSquared < (distSquaredZoneHighSensitivityAB))
                                break;
                        }
                        // Returns an index within this segment only, which a recursive caller adds
                        // to its own count.
                        return RIndex;
                    }

                    // Otherwise the same offset pattern is applied again from the segment end, so
                    // the ray extends segment by segment and the counts add up. The recursion ends
                    // only at an outside break or at the distance limit.
                    return RIndex + ComputeAlleyConstrained(Angle, RDistance, IOffsetRm1, JOffsetRm1,
                                                            X + IOffsetRm1[Angle, RDistance[Angle] - 1],
                                                             Y + JOffsetRm1[Angle, RDistance[Angle] - 1],
                                                             visited);
                }
                // Returns the break index less the three outside points, so a break at RIndex 7
                // returns 4.
                return RIndex - totalTouchedOutside;
            }

            /// <summary>
            /// Register the currently computed analyzed on to the scratches array, test it for duplicates
            /// </summary>
            private void RegisterCurrentAlley(
                Analyze.ScratchSolution currentScratch,
                ref int scratchesFoundCount,
                Analyze.ScratchSolution[] scratches)
            {
                // Compares currentScratch with each stored entry through seven tests in order. The
                // first entry matching any test counts as the same scratch and is replaced only if
                // currentScratch is strictly longer. An unmatched scratch is appended while fewer
                // than 100 are stored.
                bool exists = false;
                int angleReference = 0;

                //if a scrap has been found
                for (int l = 0; l < scratchesFoundCount; ++l)
                {
                    //The comparison is by 4 tests
                    // 1 - Take the angle corresponding to the start of the scrap.
                    //      Things are not straightforward because math angles are
                    //      counted from the left going clockwise
                    //      The priority is given for the battery orientation which is
                    //      directed upward.
                    //      We shift the angle 92 degrees to fit with battery orientation
                    //      then we test if we are at less than 3 degrees included
                    // 1. Backmost point comparison (2nd condition -1- )
                    // 2. at x25c and x75c which has better widthtude
                    // 3. at xc
                    // 4. at y25c and y75c which has better chances to pass badly

                    int angleTarget = scratches[l].angleStart + 92;//angle at scrap start
                    // The same 92 is added to both angles, so it cancels in the difference and the
                    // test depends only on the raw angle gap being at most 3. Start points must
                    // also be closer than 8 pixels: (10, 10) and (15, 14) give 25 + 16 = 41, below
                    // 64, and match.
                    angleReference = currentScratch.angleStart + 92;

                    //test target against attempted assignation
                    if (
                           (Math.Abs(angleTarget - angleReference) <= 3)
                            &&
                            ((((scratches[l].startX - currentScratch.startX) * (scratches[l].startX - currentScratch.startX)) +
                              ((scratches[l].startY - currentScratch.startY) * (scratches[l].startY - currentScratch.startY))) < (8 * 8))
                       )
                    {
                        //then this is the same alley (or we can assume that) because distance x^2 = u^2
                        //This is the exact same alley than already banked
                        exists = true;
                        //retain only the longest alley of '2'
                        if (currentScratch.length > scratches[l].length)
                        {
                            //copy all the new datas on
                            scratches[l] = currentScratch;
                        }
                        // A match ends the search at this entry, so later entries are not checked
                        // and currentScratch is not appended.
                        break;
                    }//end if angle at scrap backmost point is approximatly the same

                    //=============================================================
                    // 2 - Take the angle and projection corresponding to point x25c
                    //=============================================================
                    if (scratches[l].projectionAtX25c != 0 && currentScratch.projectionAtX25c != 0)
                    {

                        // Test 2 applies only when both scratches have a nonzero projection at
                        // x25c, so a zero projection skips it. Angles within 3 and projections
                        // differing by less than 7 match: 40 and 46 match, 40 and 47 do not.
                        angleTarget = scratches[l].angleAtX25c + 92;//angle at scrap start
                        angleReference = currentScratch.angleAtX25c + 92;

                        //test target against attempted assignation
                        if (
                               (Math.Abs(angleTarget - angleReference) <= 3)
                                &&
                                (Math.Abs(scratches[l].projectionAtX25c - currentScratch.projectionAtX25c) < 7)
                           )
                        {
                            //This is the exact same alley than already banked
                            exists = true;

                            //retain only the longest alley of '2'
                            if (currentScratch.length > scratches[l].length)
                            {
                                //copy all the new datas on
                                scratches[l] = currentScratch;
                            }
                            break;
                        }//end if angle at x25c is approximatly the same
                    }

                    //=============================================================
                    // 3 - Take the angle and projection corresponding to point xc
                    //=============================================================
                    if (scratches[l].projectionAtXc != 0 && currentScratch.projectionAtXc != 0)
                    {

                        // Test 3 applies the same zero check and thresholds at xc.
                        angleTarget = scratches[l].angleAtXc + 92;//angle at scrap start
                        angleReference = currentScratch.angleAtXc + 92;

                        //test target against attempted assignation
                        if (
                               (Math.Abs(angleTarget - angleReference) <= 3)
                                &&
                                (Math.Abs(scratches[l].projectionAtXc - currentScratch.projectionAtXc) < 7)
                           )
                        {
                            //This is the exact same alley than already banked
                            exists = true;

                            //retain only the longest alley of '2'
                            if (currentScratch.length > scratches[l].length)
                            {
                                //copy all the new datas on
                                scratches[l] = currentScratch;
                            }
                            break;
                        }//end if angle at xc is approximatly the same
                    }

                    //=============================================================
                    // 4 - Take the angle and projection corresponding to point x75c
                    //=============================================================
                    if (scratches[l].projectionAtX75c != 0 && currentScratch.projectionAtX75c != 0)
                    {

                        // Test 4 applies the same rule at x75c.
                        angleTarget = scratches[l].angleAtX75c + 92;//angle at scrap start
                        angleReference = currentScratch.angleAtX75c + 92;

                        //test target against attempted assignation
                        if (
                               (Math.Abs(angleTarget - angleReference) <= 3)
                                &&
                                (Math.Abs(scratches[l].projectionAtX75c - currentScratch.projectionAtX75c) < 7)
                           )
                        {
                            //This is the exact same alley than already banked
                            exists = true;

                            //retain only the longest alley of '2'
                            if (currentScratch.length > scratches[l].length)
                            {
                                //copy all the new datas on
                                scratches[l] = currentScratch;
                            }
                            break;
                        }//end if angle at x75c is approximatly the same
                    }
                    //=============================================================
                    // 5 - Take the angle and projection corresponding to point y25c
                    //=============================================================
                    if (scratches[l].projectionAtY25c != 0 && currentScratch.projectionAtY25c != 0)
                    {

                        // Tests 5 to 7 apply the same rule to the y25c, yc and y75c projections.
                        angleTarget = scratches[l].angleAtY25c + 92;//angle at scrap start
                        angleReference = currentScratch.angleAtY25c + 92;

                        //test target against attempted assignation
                        if (
                               (Math.Abs(angleTarget - angleReference) <= 3)
                                &&
                                (Math.Abs(scratches[l].projectionAtY25c - currentScratch.projectionAtY25c) < 7)
                           )
                        {
                            //This is the exact same alley than already banked
                            exists = true;

                            //retain only the longest alley of '2'
                            if (currentScratch.length > scratches[l].length)
                            {
                                //copy all the new datas on
                                scratches[l] = currentScratch;
                            }
                            break;
                        }//end if angle at y25c is approximatly the same
                    }

                    //=============================================================
                    // 6 - Take the angle and projection corresponding to point yc
                    //=============================================================
                    if (scratches[l].projectionAtYc != 0 && currentScratch.projectionAtYc != 0)
                    {

                        angleTarget = scratches[l].angleAtYc + 92;//angle at scrap start
                        angleReference = currentScratch.angleAtYc + 92;

                        //test target against attempted assignation
                        if (
                               (Math.Abs(angleTarget - angleReference) <= 3)
                                &&
                                (Math.Abs(scratches[l].projectionAtYc - currentScratch.projectionAtYc) < 7)
                           )
                        {
                            //This is the exact same alley than already banked
                            exists = true;

                            //retain only the longest alley of '2'
                            if (currentScratch.length > scratches[l].length)
                            {
                                //copy all the new datas on
                                scratches[l] = currentScratch;
                            }
                            break;
                        }//end if angle at yc is approximatly the same
                    }

                    //=============================================================
                    // 7 - Take the angle and projection corresponding to point y75c
                    //=============================================================
                    if (scratches[l].projectionAtY75c != 0 && currentScratch.projectionAtY75c != 0)
                    {

                        angleTarget = scratches[l].angleAtY75c + 92;//angle at scrap start
                        angleReference = currentScratch.angleAtY75c + 92;

                        //test target against attempted assignation
                        if (
                               (Math.Abs(angleTarget - angleReference) <= 3)
                                &&
                                (Math.Abs(scratches[l].projectionAtY75c - currentScratch.projectionAtY75c) < 7)
                           )
                        {
                            //This is the exact same alley than already banked
                            exists = true;

                            //retain only the longest alley of '2'
                            if (currentScratch.length > scratches[l].length)
                            {
                                //copy all the new datas on
                                scratches[l] = currentScratch;
                            }
                            // When none of the seven tests matches, the loop moves on to the next
                            // stored entry.
                            break;
                        }//end if angle at y75c is approximatly the same
                    }
                }//end for to check if scrap does not exist already

                //if no scrap was assigned somewhere, add it
                if (exists == false && scratchesFoundCount < 100)
                {
                    // The caller's array must have room for 100 entries, because the count caps at
                    // 100 and indexes the next free slot. At the cap, a new scratch is dropped
                    // without notice.
                    scratches[scratchesFoundCount] = currentScratch;
                    // The count increases through the ref parameter, so the caller sees the new
                    // total.
                    scratchesFoundCount = scratchesFoundCount + 1;
                }//end if not exist add it
            }



        }
    }
}
