/*
 * Locates a circular brightness edge in a grayscale image and returns its center and radius in
 * pixels. QuickFindCladdingAndCenter uses BuildOffsetArrays16 to build sample-offset tables for
 * several preset radii. It scores candidate centers on a 5-pixel grid with ComputeOffset16 and
 * keeps the best center for each radius. It then picks one detector, refines its center pixel by
 * pixel in a small window, and sweeps ten radii around the preset in a wider window. The best
 * center and radius are written to its ref parameters. Every score reads the same row-major byte
 * buffer held by the instance.
 */
using System;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Keeps the caller's array reference rather than a copy, so pixel (x, y) is read at x + y *
    /// width from whatever the array holds when a search runs.
    /// </summary>
    class SingleFiberFinder
    {
        private byte[] pGrayscaleMatrix;
        private int width;
        private int height;

        public SingleFiberFinder(byte[] pGrayscaleImage, int width, int height)
        {
            pGrayscaleMatrix = pGrayscaleImage;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Only the refinement branches at the end write results to the ref parameters. The
        /// TipRotatif branch writes them first, and the 80-cladding branch overwrites them when it
        /// also runs. The radius-115 and radius-100 detectors always run; the others are gated: 128
        /// by the zone test, 95 by TipRotatif, 72 by CladdingSize 80, and 345 and 396 by a
        /// 1920-pixel image width.
        /// </summary>
        public void QuickFindCladdingAndCenter(AnalysisSetup setup, ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            // A 143-pixel margin keeps every sample of the coarse 115, 100, 128, 95 and 72
            // detectors inside the image, since the farthest of them reaches 128 + 10 = 138 pixels
            // from the candidate center.
            int xmin = 143;
            int xmax = width - 143;
            int ymin = 143;
            int ymax = height - 143;

            // True only with exactly four zones whose third zone has (ExternalDiameter +
            // InternalDiameter) / 2 nearer to 140 than to 125, that is above 132.5. At exactly
            // 132.5 the distances tie and the strict < leaves it false. It enables the radius-128
            // detector.
            bool test = false;
            if (setup.Zones.Count == 4)
            {
                double radius = setup.Zones[2].ExternalDiameter + setup.Zones[2].InternalDiameter;
                radius /= 2;
                if (Math.Abs(radius - 140) < Math.Abs(radius - 125)) test = true;
            }

            // Start at the image center; each branch overwrites them before copying them to the
            // outputs.
            int X = width / 2;
            int Y = height / 2;

            int i = 0, j = 0;

            // Each group of four arrays holds, for 16 directions, the I/J offsets of an inner
            // sample (Rm) and an outer sample (Rp); BuildOffsetArrays16 fills them and
            // ComputeOffset16 reads them.
            int[] IOffsetRm1 = new int[16];
            int[] JOffsetRm1 = new int[16];
            int[] IOffsetRp1 = new int[16];
            int[] JOffsetRp1 = new int[16];

            //Cladding
            int[] IOffsetRm1ForEdge = new int[16];
            int[] JOffsetRm1ForEdge = new int[16];
            int[] IOffsetRp1ForEdge = new int[16];
            int[] JOffsetRp1ForEdge = new int[16];

            //Conn 2
            int[] IOffsetRm1ForEdge2 = new int[16];
            int[] JOffsetRm1ForEdge2 = new int[16];
            int[] IOffsetRp1ForEdge2 = new int[16];
            int[] JOffsetRp1ForEdge2 = new int[16];

            int[] IOffsetRm1ForEdge3 = new int[16];
            int[] JOffsetRm1ForEdge3 = new int[16];
            int[] IOffsetRp1ForEdge3 = new int[16];
            int[] JOffsetRp1ForEdge3 = new int[16];

            int[] IOffsetRm180 = new int[16];
            int[] JOffsetRm180 = new int[16];
            int[] IOffsetRp180 = new int[16];
            int[] JOffsetRp180 = new int[16];

            int[] IOffsetRm1ForEdge80Dls = new int[16];
            int[] JOffsetRm1ForEdge80Dls = new int[16];
            int[] IOffsetRp1ForEdge80Dls = new int[16];
            int[] JOffsetRp1ForEdge80Dls = new int[16];

            int[] IOffsetRmForEdgeParam = new int[16];
            int[] JOffsetRmForEdgeParam = new int[16];
            int[] IOffsetRpForEdgeParam = new int[16];
            int[] JOffsetRpForEdgeParam = new int[16];

            int[] IOffsetRmForEdge80 = new int[16];
            int[] JOffsetRmForEdge80 = new int[16];
            int[] IOffsetRpForEdge80 = new int[16];
            int[] JOffsetRpForEdge80 = new int[16];

            // First argument is the ring radius and second the half-gap, so 115/10 samples each
            // direction at 105 and 125 pixels from the candidate center.
            BuildOffsetArrays16(115, 10, IOffsetRm1, JOffsetRm1, IOffsetRp1, JOffsetRp1);
            BuildOffsetArrays16(100, 10, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
            BuildOffsetArrays16(345, 10, IOffsetRm1ForEdge2, JOffsetRm1ForEdge2, IOffsetRp1ForEdge2, JOffsetRp1ForEdge2);
            BuildOffsetArrays16(345, 50, IOffsetRm1ForEdge3, JOffsetRm1ForEdge3, IOffsetRp1ForEdge3, JOffsetRp1ForEdge3);
            BuildOffsetArrays16(128, 10, IOffsetRm180, JOffsetRm180, IOffsetRp180, JOffsetRp180);
            // The 345 and 396 detectors use a half-gap of 50, so for 396 the samples lie at 346
            // and 446; they are evaluated only inside the wider 1920-width margins below.
            BuildOffsetArrays16(396, 50, IOffsetRm1ForEdge80Dls, JOffsetRm1ForEdge80Dls, IOffsetRp1ForEdge80Dls, JOffsetRp1ForEdge80Dls);
            BuildOffsetArrays16(95, 10, IOffsetRmForEdgeParam, JOffsetRmForEdgeParam, IOffsetRpForEdgeParam, JOffsetRpForEdgeParam);
            BuildOffsetArrays16(72, 10, IOffsetRmForEdge80, JOffsetRmForEdge80, IOffsetRpForEdge80, JOffsetRpForEdge80);

            // Each detector keeps its best grid score and the grid point where it occurred. Scores
            // start at 0, so a detector that never scores above 0 keeps position (0, 0).
            int test115 = 0;
            int I_test115 = 0, J_test115 = 0;
            int testMax = 0;
            int testEdge = 0;
            int testMaxEdge = 0, I_testMaxEdge = 0, J_testMaxEdge = 0;
            int testEdge2 = 0;
            int testMaxEdge2 = 0, I_testMaxEdge2 = 0, J_testMaxEdge2 = 0;
            int testEdge180 = 0;
            int testAngle180 = 0;
            int I_testAngle180 = 0, J_testAngle180 = 0;
            int testEdge80Dls = 0;
            int testMaxEdge80Dls = 0, I_testMaxEdge80Dls = 0, J_testMaxEdge80Dls = 0;
            int testEdgeParam = 0;
            int testMaxEdgeParam = 0, I_testMaxEdgeParam = 0, J_testMaxEdgeParam = 0;
            int testEdge72 = 0;
            int testMax72 = 0, I_testMax72 = 0, J_testMax72 = 0;

            // Coarse grid with a step of 5 pixels; i is the column and j the row. Because i is the
            // outer loop and comparisons are strict, ties go to the smallest i, then the smallest
            // j.
            for (i = xmin; i < xmax; i += 5)
            {
                for (j = ymin; j < ymax; j += 5)
                {
                    // A grid point replaces a detector's best only when its score is strictly
                    // higher.
                    test115 = ComputeOffset16(i, j, IOffsetRm1, JOffsetRm1, IOffsetRp1, JOffsetRp1);
                    if (test115 > testMax)
                    {
                        testMax = test115;
                        I_test115 = i;
                        J_test115 = j;
                    }

                    testEdge = ComputeOffset16(i, j, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                    if (testEdge > testMaxEdge)
                    {
                        testMaxEdge = testEdge;
                        I_testMaxEdge = i;
                        J_testMaxEdge = j;
                    }

                    if (test)
                    {
                        // Runs only when test is true; otherwise testAngle180 stays 0.
                        testEdge180 = ComputeOffset16(i, j, IOffsetRm180, JOffsetRm180, IOffsetRp180, JOffsetRp180);
                        if (testEdge180 > testAngle180)
                        {
                            testAngle180 = testEdge180;
                            I_testAngle180 = i;
                            J_testAngle180 = j;
                        }
                    }

                    if (setup.Tip == Tip.TipRotatif)
                    {
                        // Only TipRotatif setups score the radius-95 detector.
                        testEdgeParam = ComputeOffset16(i, j, IOffsetRmForEdgeParam, JOffsetRmForEdgeParam, IOffsetRpForEdgeParam, JOffsetRpForEdgeParam);
                        if (testEdgeParam > testMaxEdgeParam)
                        {
                            testMaxEdgeParam = testEdgeParam;
                            I_testMaxEdgeParam = i;
                            J_testMaxEdgeParam = j;
                        }
                    }

                    if (setup.CladdingSize == 80)
                    {
                        // Only setups with CladdingSize 80 score the radius-72 detector.
                        testEdge72 = ComputeOffset16(i, j, IOffsetRmForEdge80, JOffsetRmForEdge80, IOffsetRpForEdge80, JOffsetRpForEdge80);
                        if (testEdge72 > testMax72)
                        {
                            testMax72 = testEdge72;
                            I_testMax72 = i;
                            J_testMax72 = j;
                        }
                    }

                    // The 400 margin covers the 345 + 50 = 395 reach of the Edge2 detector, and
                    // the 460 margin covers the 396 + 50 = 446 reach of the 80Dls detector. On
                    // other widths both scores stay 0.
                    if (width == 1920)
                    {
                        if (i > 400 && j > 400 && i < width - 400 && j < height - 400)
                        {
                            testEdge2 = ComputeOffset16(i, j, IOffsetRm1ForEdge2, JOffsetRm1ForEdge2, IOffsetRp1ForEdge2, JOffsetRp1ForEdge2);
                            if (testEdge2 > testMaxEdge2)
                            {
                                testMaxEdge2 = testEdge2;
                                I_testMaxEdge2 = i;
                                J_testMaxEdge2 = j;
                            }
                        }

                        if (i > 460 && j > 460 && i < width - 460 && j < height - 460)
                        {
                            testEdge80Dls = ComputeOffset16(i, j, IOffsetRm1ForEdge80Dls, JOffsetRm1ForEdge80Dls, IOffsetRp1ForEdge80Dls, JOffsetRp1ForEdge80Dls);
                            if (testEdge80Dls > testMaxEdge80Dls)
                            {
                                testMaxEdge80Dls = testEdge80Dls;
                                I_testMaxEdge80Dls = i;
                                J_testMaxEdge80Dls = j;
                            }
                        }
                    }
                }
            }

            // Fallback radius, replaced by whichever branch below runs.
            int typeFibre = 90;
            // Largest of five grid scores. The 95 and 72 detector scores are left out because
            // their own branches below decide separately.
            int testMaxFinal = Math.Max(Math.Max(Math.Max(Math.Max(testMaxEdge, testMax), testMaxEdge2), testAngle180), testMaxEdge80Dls);

            //Pour la fibre de type TA axiale 125µm
            if (setup.Tip == Tip.TipRotatif && testMaxEdgeParam > 150 && testMaxEdgeParam > testMaxEdge)
            {
                // Runs when the rotating-tip detector scored above 150 and above the radius-100
                // detector. A score of 150 means the 14 kept outer-minus-inner differences average
                // about 18.75 gray levels (150 × 14 / 8 = 262.5 in total).
                testMaxFinal = testMaxEdgeParam;
                // Refinement window of ±5 around the grid best. xmax and ymax are exclusive, so
                // the window covers 10 × 10 pixels from center − 5 to center + 4.
                xmin = I_testMaxEdgeParam - 5; xmax = I_testMaxEdgeParam + 5;
                ymin = J_testMaxEdgeParam - 5; ymax = J_testMaxEdgeParam + 5;

                for (i = xmin; i < xmax; i++)
                {
                    for (j = ymin; j < ymax; j++)
                    {
                        // testMaxEdgeParam still holds the grid best, so the center moves only if
                        // a pixel here scores strictly higher.
                        testEdgeParam = ComputeOffset16(i, j, IOffsetRmForEdgeParam, JOffsetRmForEdgeParam, IOffsetRpForEdgeParam, JOffsetRpForEdgeParam);
                        if (testEdgeParam > testMaxEdgeParam)
                        {
                            testMaxEdgeParam = testEdgeParam;
                            I_testMaxEdgeParam = i;
                            J_testMaxEdgeParam = j;
                        }
                    }
                }

                X = I_testMaxEdgeParam;
                Y = J_testMaxEdgeParam;
                // Provisional result: the refined center with radius 95, kept if the sweep below
                // finds no positive score.
                typeFibre = 95;

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMaxEdgeParam - 10; xmax = I_testMaxEdgeParam + 10;
                ymin = J_testMaxEdgeParam - 10; ymax = J_testMaxEdgeParam + 10;
                // Reset so that the sweep's half-gap-2 scores compete only with each other, not
                // with the half-gap-10 score found above.
                testMaxEdgeParam = 0;

                // Sweeps radii 85..94 over every pixel of a 20 × 20 window and keeps the first
                // (center, radius) pair with the highest score, so ties keep the smaller radius.
                // The sweep rebuilds the ...ForEdge arrays in place, and afterwards they hold
                // radius 94 with half-gap 2.
                for (int decal = 85; decal < 95; decal++)
                {
                    BuildOffsetArrays16(decal, 2, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                    for (i = xmin; i < xmax; i++)
                    {
                        for (j = ymin; j < ymax; j++)
                        {
                            testEdgeParam = ComputeOffset16(i, j, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                            if (testEdgeParam > testMaxEdgeParam)
                            {
                                testMaxEdgeParam = testEdgeParam;
                                I_testMaxEdgeParam = i;
                                J_testMaxEdgeParam = j;
                                typeFibre = decal;
                            }
                        }
                    }
                }
                X = I_testMaxEdgeParam;
                Y = J_testMaxEdgeParam;
                // These outputs stay only if the CladdingSize 80 branch below does not also run.
                centerConnX = X; centerConnY = Y; radiusConn = typeFibre;
            }

            //Pour la fibre de type TA axiale 80µm
            if (setup.CladdingSize == 80 && testMax72 > 150)
            {
                // Tested on its own threshold of 150 regardless of testMaxFinal. When it runs, the
                // else-if chain below is skipped, so this result overrides the other detectors and
                // any TipRotatif result.
                testMaxFinal = testMax72;
                // Same 10 × 10 refinement as above, applied to the radius-72 detector; the center
                // moves only past the grid best.
                xmin = I_testMax72 - 5; xmax = I_testMax72 + 5;
                ymin = J_testMax72 - 5; ymax = J_testMax72 + 5;

                for (i = xmin; i < xmax; i++)
                {
                    for (j = ymin; j < ymax; j++)
                    {
                        testEdge72 = ComputeOffset16(i, j, IOffsetRmForEdge80, JOffsetRmForEdge80, IOffsetRpForEdge80, JOffsetRpForEdge80);
                        if (testEdge72 > testMax72)
                        {
                            testMax72 = testEdge72;
                            I_testMax72 = i;
                            J_testMax72 = j;
                        }
                    }
                }

                X = I_testMax72;
                Y = J_testMax72;
                // Provisional radius, kept if no score in the sweep below is positive.
                typeFibre = 72;

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMax72 - 10; xmax = I_testMax72 + 10;
                ymin = J_testMax72 - 10; ymax = J_testMax72 + 10;
                // Reset so the sweep starts from zero rather than from the half-gap-10 score.
                testMax72 = 0;

                //Cherche à faire une boucle sur le rayon pour faire matcher au mieux la zone correspondant à la gaine
                for (int decal = 67; decal < 77; decal++)
                {
                    // Sweeps radii 67..76 with half-gap 2 in a 20 × 20 window on the shared
                    // ...ForEdge arrays; ties keep the smaller radius and the earlier pixel.
                    BuildOffsetArrays16(decal, 2, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                    //Calcul le produit cross-convolution pour trouver ou est le max global
                    for (i = xmin; i < xmax; i++)
                    {
                        for (j = ymin; j < ymax; j++)
                        {
                            testEdge72 = ComputeOffset16(i, j, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                            if (testEdge72 > testMax72)
                            {
                                testMax72 = testEdge72;
                                I_testMax72 = i;
                                J_testMax72 = j;
                                typeFibre = decal;
                            }
                        }
                    }
                }

                X = I_testMax72;
                Y = J_testMax72;
                centerConnX = X; centerConnY = Y; radiusConn = typeFibre;
            }
            else if (testMaxFinal == testMax)
            {
                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_test115 - 5; xmax = I_test115 + 5;
                // Chosen when the radius-115 detector holds the maximum. The chain tests testMax,
                // testMaxEdge, testMaxEdge2, testMaxEdge80Dls and then testAngle180, so the
                // earliest equal score wins; with testMax and testMaxEdge both 200, this branch
                // runs.
                ymin = J_test115 - 5; ymax = J_test115 + 5;

                //Calcul le produit cross-convolution pour trouver ou est le max global
                for (i = xmin; i < xmax; i++)
                {
                    for (j = ymin; j < ymax; j++)
                    {
                        // Refines over every pixel of the 10 × 10 window; only a score strictly
                        // above the grid best moves the center.
                        test115 = ComputeOffset16(i, j, IOffsetRm1, JOffsetRm1, IOffsetRp1, JOffsetRp1);
                        if (test115 > testMax)
                        {
                            testMax = test115;
                            I_test115 = i;
                            J_test115 = j;
                        }
                    }
                }

                X = I_test115;
                Y = J_test115;
                // Provisional radius, kept if no score in the sweep is positive.
                typeFibre = 115;
                // Reset so the radius sweep compares only its own half-gap-2 scores.
                testMax = 0;

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_test115 - 10; xmax = I_test115 + 10;
                ymin = J_test115 - 10; ymax = J_test115 + 10;

                //Cherche à faire une boucle sur le rayon pour faire matcher au mieux la zone correspondant à la gaine
                for (int decal = 110; decal < 120; decal++)
                {
                    // Sweeps radii 110..119 with half-gap 2 in a 20 × 20 window, rebuilding the
                    // radius-115 arrays in place; ties keep the smaller radius.
                    BuildOffsetArrays16(decal, 2, IOffsetRm1, JOffsetRm1, IOffsetRp1, JOffsetRp1);
                    //Calcul le produit cross-convolution pour trouver ou est le max global
                    for (i = xmin; i < xmax; i++)
                    {
                        for (j = ymin; j < ymax; j++)
                        {
                            test115 = ComputeOffset16(i, j, IOffsetRm1, JOffsetRm1, IOffsetRp1, JOffsetRp1);
                            if (test115 > testMax)
                            {
                                testMax = test115;
                                I_test115 = i;
                                J_test115 = j;
                                typeFibre = decal;
                            }
                        }
                    }
                }

                X = I_test115;
                Y = J_test115;
                centerConnX = X; centerConnY = Y; radiusConn = typeFibre;
            }
            else if (testMaxFinal == testMaxEdge)
            {
                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMaxEdge - 5; xmax = I_testMaxEdge + 5;
                // Chosen when the radius-100 detector holds the maximum; the same two-stage
                // refinement as the 115 branch follows.
                ymin = J_testMaxEdge - 5; ymax = J_testMaxEdge + 5;

                //Calcul le produit cross-convolution pour trouver ou est le max global
                for (i = xmin; i < xmax; i++)
                {
                    for (j = ymin; j < ymax; j++)
                    {
                        testEdge = ComputeOffset16(i, j, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                        if (testEdge > testMaxEdge)
                        {
                            testMaxEdge = testEdge;
                            I_testMaxEdge = i;
                            J_testMaxEdge = j;
                        }
                    }
                }

                X = I_testMaxEdge;
                Y = J_testMaxEdge;
                // Provisional radius, kept if no score in the sweep is positive.
                typeFibre = 100;

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMaxEdge - 10; xmax = I_testMaxEdge + 10;
                ymin = J_testMaxEdge - 10; ymax = J_testMaxEdge + 10;
                // Reset so the sweep starts from zero.
                testMaxEdge = 0;

                //Cherche à faire une boucle sur le rayon pour faire matcher au mieux la zone correspondant à la gaine
                for (int decal = 95; decal < 105; decal++)
                {
                    // Sweeps radii 95..104 with half-gap 2 in a 20 × 20 window; ties keep the
                    // smaller radius.
                    BuildOffsetArrays16(decal, 2, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                    //Calcul le produit cross-convolution pour trouver ou est le max global
                    for (i = xmin; i < xmax; i++)
                    {
                        for (j = ymin; j < ymax; j++)
                        {
                            testEdge = ComputeOffset16(i, j, IOffsetRm1ForEdge, JOffsetRm1ForEdge, IOffsetRp1ForEdge, JOffsetRp1ForEdge);
                            if (testEdge > testMaxEdge)
                            {
                                testMaxEdge = testEdge;
                                I_testMaxEdge = i;
                                J_testMaxEdge = j;
                                typeFibre = decal;
                            }
                        }
                    }
                }

                X = I_testMaxEdge;
                Y = J_testMaxEdge;
                centerConnX = X; centerConnY = Y; radiusConn = typeFibre;
            }
            else if (testMaxFinal == testMaxEdge2)
            {
                // Rebuilds the 345 detector with half-gap 30, so samples lie at 315 and 375.
                // testMaxEdge2 still holds the half-gap-50 grid score, so the center moves only
                // where a half-gap-30 score beats it.
                BuildOffsetArrays16(345, 30, IOffsetRm1ForEdge2, JOffsetRm1ForEdge2, IOffsetRp1ForEdge2, JOffsetRp1ForEdge2);

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMaxEdge2 - 15; xmax = I_testMaxEdge2 + 15;
                // Refinement window of ±15, covering 30 × 30 pixels.
                ymin = J_testMaxEdge2 - 15; ymax = J_testMaxEdge2 + 15;

                //Calcul le produit cross-convolution pour trouver ou est le max global
                for (i = xmin; i < xmax; i++)
                {
                    for (j = ymin; j < ymax; j++)
                    {
                        testEdge2 = ComputeOffset16(i, j, IOffsetRm1ForEdge2, JOffsetRm1ForEdge2, IOffsetRp1ForEdge2, JOffsetRp1ForEdge2);
                        if (testEdge2 > testMaxEdge2)
                        {
                            testMaxEdge2 = testEdge2;
                            I_testMaxEdge2 = i;
                            J_testMaxEdge2 = j;
                        }
                    }
                }

                X = I_testMaxEdge2;
                Y = J_testMaxEdge2;
                // Provisional radius, kept if no score in the sweep is positive.
                typeFibre = 345;

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMaxEdge2 - 30; xmax = I_testMaxEdge2 + 30;
                // Wider ±30 window, 60 × 60 pixels, for the radius sweep.
                ymin = J_testMaxEdge2 - 30; ymax = J_testMaxEdge2 + 30;
                // Reset so the sweep starts from zero.
                testMaxEdge2 = 0;

                //Cherche à faire une boucle sur le rayon pour faire matcher au mieux la zone correspondant à la gaine
                for (int decal = 340; decal < 350; decal++)
                {
                    // Sweeps radii 340..349 with half-gap 2; ties keep the smaller radius and the
                    // earlier pixel.
                    BuildOffsetArrays16(decal, 2, IOffsetRm1ForEdge2, JOffsetRm1ForEdge2, IOffsetRp1ForEdge2, JOffsetRp1ForEdge2);
                    //Calcul le produit cross-convolution pour trouver ou est le max global
                    for (i = xmin; i < xmax; i++)
                    {
                        for (j = ymin; j < ymax; j++)
                        {
                            testEdge2 = ComputeOffset16(i, j, IOffsetRm1ForEdge2, JOffsetRm1ForEdge2, IOffsetRp1ForEdge2, JOffsetRp1ForEdge2);
                            if (testEdge2 > testMaxEdge2)
                            {
                                testMaxEdge2 = testEdge2;
                                I_testMaxEdge2 = i;
                                J_testMaxEdge2 = j;
                                typeFibre = decal;
                            }
                        }
                    }
                }

                X = I_testMaxEdge2;
                Y = J_testMaxEdge2;
                centerConnX = X; centerConnY = Y; radiusConn = typeFibre;
            }
            else if (testMaxFinal == testMaxEdge80Dls)
            {
                // Same scheme for the 396 detector. It is rebuilt with half-gap 30 (samples at 366
                // and 426), then refined in a ±15 window that moves the center only past the
                // half-gap-50 grid score.
                BuildOffsetArrays16(396, 30, IOffsetRm1ForEdge80Dls, JOffsetRm1ForEdge80Dls, IOffsetRp1ForEdge80Dls, JOffsetRp1ForEdge80Dls);

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMaxEdge80Dls - 15; xmax = I_testMaxEdge80Dls + 15;
                ymin = J_testMaxEdge80Dls - 15; ymax = J_testMaxEdge80Dls + 15;

                //Calcul le produit cross-convolution pour trouver ou est le max global
                for (i = xmin; i < xmax; i++)
                {
                    for (j = ymin; j < ymax; j++)
                    {
                        testEdge80Dls = ComputeOffset16(i, j, IOffsetRm1ForEdge80Dls, JOffsetRm1ForEdge80Dls, IOffsetRp1ForEdge80Dls, JOffsetRp1ForEdge80Dls);
                        if (testEdge80Dls > testMaxEdge80Dls)
                        {
                            testMaxEdge80Dls = testEdge80Dls;
                            I_testMaxEdge80Dls = i;
                            J_testMaxEdge80Dls = j;
                        }
                    }
                }

                X = I_testMaxEdge80Dls;
                Y = J_testMaxEdge80Dls;
                // Returned only if every score of the 391..400 sweep is 0 or less; otherwise the
                // sweep's radius replaces it.
                typeFibre = 386;

                //largeur de la zone pour la recherche autour d'un point déja trouvé
                xmin = I_testMaxEdge80Dls - 30; xmax = I_testMaxEdge80Dls + 30;
                // ±30 window of 60 × 60 pixels for the sweep.
                ymin = J_testMaxEdge80Dls - 30; ymax = J_testMaxEdge80Dls + 30;
                // Reset so the sweep starts from zero.
                testMaxEdge80Dls = 0;

                //Cherche à faire une boucle sur le rayon pour faire matcher au mieux la zone correspondant à la gaine
                for (int decal = 391; decal < 401; decal++)
                {
                    // Radii 391..400 with half-gap 2; ties keep the smaller radius.
                    BuildOffsetArrays16(decal, 2, IOffsetRm1ForEdge80Dls, JOffsetRm1ForEdge80Dls, IOffsetRp1ForEdge80Dls, JOffsetRp1ForEdge80Dls);
                    //Calcul le produit cross-convolution pour trouver ou est le max global
                    for (i = xmin; i < xmax; i++)
                    {
                        for (j = ymin; j < ymax; j++)
                        {
                            testEdge80Dls = ComputeOffset16(i, j, IOffsetRm1ForEdge80Dls, JOffsetRm1ForEdge80Dls, IOffsetRp1ForEdge80Dls, JOffsetRp1ForEdge80Dls);
                            if (testEdge80Dls > testMaxEdge80Dls)
                            {
                                testMaxEdge80Dls = testEdge80Dls;
                                I_testMaxEdge80Dls = i;
                                J_testMaxEdge80Dls = j;
                                typeFibre = decal;
                            }
                        }
                    }
                }

                X = I_testMaxEdge80Dls;
                Y = J_testMaxEdge80Dls;
                centerConnX = X; centerConnY = Y; radiusConn = typeFibre;
            }
            else
                if (testMaxFinal == testAngle180)
                {
                    //largeur de la zone pour la recherche autour d'un point déja trouvé
                    xmin = I_testAngle180 - 5; xmax = I_testAngle180 + 5;
                    // Reachable only when test was true. Otherwise testAngle180 is 0, and a
                    // testMaxFinal of 0 already matches testMax earlier in the chain. Refines the
                    // radius-128 detector in a 10 × 10 window.
                    ymin = J_testAngle180 - 5; ymax = J_testAngle180 + 5;

                    //Calcul le produit cross-convolution pour trouver ou est le max global
                    for (i = xmin; i < xmax; i++)
                    {
                        for (j = ymin; j < ymax; j++)
                        {
                            testEdge180 = ComputeOffset16(i, j, IOffsetRm180, JOffsetRm180, IOffsetRp180, JOffsetRp180);
                            if (testEdge180 > testAngle180)
                            {
                                testAngle180 = testEdge180;
                                I_testAngle180 = i;
                                J_testAngle180 = j;
                            }
                        }
                    }

                    X = I_testAngle180;
                    Y = J_testAngle180;
                    // Provisional radius, kept if no score of the sweep is positive.
                    typeFibre = 128;

                    //largeur de la zone pour la recherche autour d'un point déja trouvé
                    xmin = I_testAngle180 - 10; xmax = I_testAngle180 + 10;
                    ymin = J_testAngle180 - 10; ymax = J_testAngle180 + 10;
                    // Reset so the sweep starts from zero.
                    testAngle180 = 0;

                    //Cherche à faire une boucle sur le rayon pour faire matcher au mieux la zone correspondant à la gaine
                    for (int decal = 123; decal < 133; decal++)
                    {
                        // Sweeps radii 123..132 with half-gap 2 in a 20 × 20 window; ties keep the
                        // smaller radius.
                        BuildOffsetArrays16(decal, 2, IOffsetRm180, JOffsetRm180, IOffsetRp180, JOffsetRp180);
                        //Calcul le produit cross-convolution pour trouver ou est le max global
                        for (i = xmin; i < xmax; i++)
                        {
                            for (j = ymin; j < ymax; j++)
                            {
                                testEdge180 = ComputeOffset16(i, j, IOffsetRm180, JOffsetRm180, IOffsetRp180, JOffsetRp180);
                                if (testEdge180 > testAngle180)
                                {
                                    testAngle180 = testEdge180;
                                    I_testAngle180 = i;
                                    J_testAngle180 = j;
                                    typeFibre = decal;
                                }
                            }
                        }
                    }

                    X = I_testAngle180;
                    Y = J_testAngle180;
                    centerConnX = X; centerConnY = Y; radiusConn = typeFibre;
                }
        }

        /// <summary>
        /// Scores how well a circle centered at (X, Y) matches an edge that is brighter outside
        /// than inside. For each of 16 directions it takes the outer sample minus the inner one and
        /// sums the differences. It then drops the largest and smallest difference and scales the
        /// remaining 14 by 8/14. Example: 16 differences of 20 give 320 − 40 = 280, and 280 × 8 /
        /// 14 = 160. A ring darker outside scores negative. Nothing here checks bounds, so every
        /// sample index must fall inside the buffer.
        /// </summary>
        private int ComputeOffset16(int X, int Y, int[] IOffsetRm1, int[] JOffsetRm1, int[] IOffsetRp1, int[] JOffsetRp1)
        {
            // Sentinels beyond any possible difference (−255..255), so the first direction always
            // sets both.
            int val = 0, minMax = -999999, minMin = 999999, test = 0;

            for (int rayon = 0; rayon < 16; rayon++)
            {
                // Rp samples lie farther from (X, Y) than Rm samples along the same direction, so
                // a positive value means brighter outside.
                test = (int)pGrayscaleMatrix[X + IOffsetRp1[rayon] + (Y + JOffsetRp1[rayon]) * width] -
                    (int)pGrayscaleMatrix[X + IOffsetRm1[rayon] + (Y + JOffsetRm1[rayon]) * width];
                if (test > minMax)
                {
                    minMax = test;
                }

                if (test < minMin)
                {
                    minMin = test;
                }

                val += test;
            }

            // Trims one extreme value in each direction so that a single odd sample cannot
            // dominate; when all 16 differences equal d, this leaves 14·d.
            val -= (minMax + minMin);
            // Multiplying before dividing keeps precision; the integer division truncates toward
            // zero, so −100 × 8 / 14 gives −57.
            val *= (8);
            val /= (14);
            return val;
        }

        /// <summary>
        /// Fills 16 inner/outer offsets for a ring of radius RCenter, with inner samples at RCenter
        /// − RDistance and outer samples at RCenter + RDistance. Indexes 0, 2, 4, 6 lie on the axes
        /// (+I, −J, −I, +J), 1, 3, 5, 7 on the diagonals, and 8..15 in between. ComputeOffset16
        /// only sums the directions, so index order does not matter. The factors are thousandths
        /// truncated toward zero; 0.707² × 2 ≈ 1 and 0.923² + 0.382² ≈ 1, so each point lies about
        /// the intended distance from the center.
        /// </summary>
        private void BuildOffsetArrays16(int RCenter, int RDistance, int[] IOffsetRm1, int[] JOffsetRm1, int[] IOffsetRp1, int[] JOffsetRp1)
        {
            IOffsetRm1[0] = RCenter - RDistance;
            JOffsetRm1[0] = 0;
            IOffsetRp1[0] = RCenter + RDistance;
            JOffsetRp1[0] = 0;

            // Example with RCenter 115 and RDistance 10: the inner point is (105·707/1000,
            // −105·707/1000) = (74, −74) and the outer point is (88, −88).
            IOffsetRm1[1] = (RCenter - RDistance) * 707 / 1000;
            JOffsetRm1[1] = (RCenter - RDistance) * -707 / 1000;
            IOffsetRp1[1] = (RCenter + RDistance) * 707 / 1000;
            JOffsetRp1[1] = (RCenter + RDistance) * -707 / 1000;

            // If truncation leaves the inner and outer samples closer than RDistance, the outer
            // one moves one pixel further out along this direction's signs (+I, −J). In the
            // example above the gap is 14 on each axis, so nothing changes.
            if ((IOffsetRp1[1] - IOffsetRm1[1]) * (IOffsetRp1[1] - IOffsetRm1[1]) +
                (JOffsetRp1[1] - JOffsetRm1[1]) * (JOffsetRp1[1] - JOffsetRm1[1]) < RDistance * RDistance)
            {
                IOffsetRp1[1]++;
                JOffsetRp1[1]--;
            }

            // Index 9 lies between the diagonal at index 1 and the −J axis.
            IOffsetRm1[9] = (RCenter - RDistance) * 382 / 1000;
            JOffsetRm1[9] = (RCenter - RDistance) * -923 / 1000;
            IOffsetRp1[9] = (RCenter + RDistance) * 382 / 1000;
            JOffsetRp1[9] = (RCenter + RDistance) * -923 / 1000;

            if ((IOffsetRp1[9] - IOffsetRm1[9]) * (IOffsetRp1[9] - IOffsetRm1[9]) +
                (JOffsetRp1[9] - JOffsetRm1[9]) * (JOffsetRp1[9] - JOffsetRm1[9]) < RDistance * RDistance)
            {
                IOffsetRp1[9]++;
                JOffsetRp1[9]--;
            }

            IOffsetRm1[10] = (RCenter - RDistance) * 923 / 1000;
            JOffsetRm1[10] = (RCenter - RDistance) * -382 / 1000;
            IOffsetRp1[10] = (RCenter + RDistance) * 923 / 1000;
            JOffsetRp1[10] = (RCenter + RDistance) * -382 / 1000;

            if ((IOffsetRp1[10] - IOffsetRm1[10]) * (IOffsetRp1[10] - IOffsetRm1[10]) +
                (JOffsetRp1[10] - JOffsetRm1[10]) * (JOffsetRp1[10] - JOffsetRm1[10]) < RDistance * RDistance)
            {
                IOffsetRp1[10]++;
                JOffsetRp1[10]--;
            }

            // On the −J axis the offsets are exact, so no truncation check is needed.
            IOffsetRm1[2] = 0;
            JOffsetRm1[2] = -RCenter + RDistance;
            IOffsetRp1[2] = 0;
            JOffsetRp1[2] = -RCenter - RDistance;

            IOffsetRm1[3] = (RCenter - RDistance) * -707 / 1000;
            JOffsetRm1[3] = (RCenter - RDistance) * -707 / 1000;
            IOffsetRp1[3] = (RCenter + RDistance) * -707 / 1000;
            JOffsetRp1[3] = (RCenter + RDistance) * -707 / 1000;

            if ((IOffsetRp1[3] - IOffsetRm1[3]) * (IOffsetRp1[3] - IOffsetRm1[3]) +
                (JOffsetRp1[3] - JOffsetRm1[3]) * (JOffsetRp1[3] - JOffsetRm1[3]) < RDistance * RDistance)
            {
                // In the (−I, −J) quadrant the outer sample is pushed out by decrementing both
                // offsets.
                IOffsetRp1[3]--;
                JOffsetRp1[3]--;
            }

            IOffsetRm1[11] = (RCenter - RDistance) * -923 / 1000;
            JOffsetRm1[11] = (RCenter - RDistance) * -382 / 1000;
            IOffsetRp1[11] = (RCenter + RDistance) * -923 / 1000;
            JOffsetRp1[11] = (RCenter + RDistance) * -382 / 1000;

            if ((IOffsetRp1[11] - IOffsetRm1[11]) * (IOffsetRp1[11] - IOffsetRm1[11]) +
                (JOffsetRp1[11] - JOffsetRm1[11]) * (JOffsetRp1[11] - JOffsetRm1[11]) < RDistance * RDistance)
            {
                IOffsetRp1[11]--;
                JOffsetRp1[11]--;
            }

            IOffsetRm1[12] = (RCenter - RDistance) * -382 / 1000;
            JOffsetRm1[12] = (RCenter - RDistance) * -923 / 1000;
            IOffsetRp1[12] = (RCenter + RDistance) * -382 / 1000;
            JOffsetRp1[12] = (RCenter + RDistance) * -923 / 1000;

            if ((IOffsetRp1[12] - IOffsetRm1[12]) * (IOffsetRp1[12] - IOffsetRm1[12]) +
                (JOffsetRp1[12] - JOffsetRm1[12]) * (JOffsetRp1[12] - JOffsetRm1[12]) < RDistance * RDistance)
            {
                IOffsetRp1[12]--;
                JOffsetRp1[12]--;
            }

            IOffsetRm1[4] = -RCenter + RDistance;
            JOffsetRm1[4] = 0;
            IOffsetRp1[4] = -RCenter - RDistance;
            JOffsetRp1[4] = 0;

            IOffsetRm1[5] = (RCenter - RDistance) * -707 / 1000;
            JOffsetRm1[5] = (RCenter - RDistance) * 707 / 1000;
            IOffsetRp1[5] = (RCenter + RDistance) * -707 / 1000;
            JOffsetRp1[5] = (RCenter + RDistance) * 707 / 1000;

            if ((IOffsetRp1[5] - IOffsetRm1[5]) * (IOffsetRp1[5] - IOffsetRm1[5]) +
                (JOffsetRp1[5] - JOffsetRm1[5]) * (JOffsetRp1[5] - JOffsetRm1[5]) < RDistance * RDistance)
            {
                IOffsetRp1[5]--;
                JOffsetRp1[5]++;
            }

            IOffsetRm1[13] = (RCenter - RDistance) * -382 / 1000;
            JOffsetRm1[13] = (RCenter - RDistance) * 923 / 1000;
            IOffsetRp1[13] = (RCenter + RDistance) * -382 / 1000;
            JOffsetRp1[13] = (RCenter + RDistance) * 923 / 1000;

            if ((IOffsetRp1[13] - IOffsetRm1[13]) * (IOffsetRp1[13] - IOffsetRm1[13]) +
                (JOffsetRp1[13] - JOffsetRm1[13]) * (JOffsetRp1[13] - JOffsetRm1[13]) < RDistance * RDistance)
            {
                IOffsetRp1[13]--;
                JOffsetRp1[13]++;
            }

            IOffsetRm1[14] = (RCenter - RDistance) * -923 / 1000;
            JOffsetRm1[14] = (RCenter - RDistance) * 382 / 1000;
            IOffsetRp1[14] = (RCenter + RDistance) * -923 / 1000;
            JOffsetRp1[14] = (RCenter + RDistance) * 382 / 1000;

            if ((IOffsetRp1[14] - IOffsetRm1[14]) * (IOffsetRp1[14] - IOffsetRm1[14]) +
                (JOffsetRp1[14] - JOffsetRm1[14]) * (JOffsetRp1[14] - JOffsetRm1[14]) < RDistance * RDistance)
            {
                IOffsetRp1[14]--;
                JOffsetRp1[14]++;
            }

            // On the +J axis the offsets are exact.
            IOffsetRm1[6] = 0;
            JOffsetRm1[6] = RCenter - RDistance;
            IOffsetRp1[6] = 0;
            JOffsetRp1[6] = RCenter + RDistance;

            IOffsetRm1[7] = (RCenter - RDistance) * 707 / 1000;
            JOffsetRm1[7] = (RCenter - RDistance) * 707 / 1000;
            IOffsetRp1[7] = (RCenter + RDistance) * 707 / 1000;
            JOffsetRp1[7] = (RCenter + RDistance) * 707 / 1000;

            if ((IOffsetRp1[7] - IOffsetRm1[7]) * (IOffsetRp1[7] - IOffsetRm1[7]) +
                (JOffsetRp1[7] - JOffsetRm1[7]) * (JOffsetRp1[7] - JOffsetRm1[7]) < RDistance * RDistance)
            {
                // In the (+I, +J) quadrant both offsets are incremented.
                IOffsetRp1[7]++;
                JOffsetRp1[7]++;
            }

            IOffsetRm1[8] = (RCenter - RDistance) * 923 / 1000;
            JOffsetRm1[8] = (RCenter - RDistance) * 382 / 1000;
            IOffsetRp1[8] = (RCenter + RDistance) * 923 / 1000;
            JOffsetRp1[8] = (RCenter + RDistance) * 382 / 1000;

            if ((IOffsetRp1[8] - IOffsetRm1[8]) * (IOffsetRp1[8] - IOffsetRm1[8]) +
                (JOffsetRp1[8] - JOffsetRm1[8]) * (JOffsetRp1[8] - JOffsetRm1[8]) < RDistance * RDistance)
            {
                IOffsetRp1[8]++;
                JOffsetRp1[8]++;
            }

            // Index 15 lies between the +J axis (index 6) and the diagonal at index 7.
            IOffsetRm1[15] = (RCenter - RDistance) * 382 / 1000;
            JOffsetRm1[15] = (RCenter - RDistance) * 923 / 1000;
            IOffsetRp1[15] = (RCenter + RDistance) * 382 / 1000;
            JOffsetRp1[15] = (RCenter + RDistance) * 923 / 1000;

            if ((IOffsetRp1[15] - IOffsetRm1[15]) * (IOffsetRp1[15] - IOffsetRm1[15]) +
                (JOffsetRp1[15] - JOffsetRm1[15]) * (JOffsetRp1[15] - JOffsetRm1[15]) < RDistance * RDistance)
            {
                IOffsetRp1[15]++;
                JOffsetRp1[15]++;
            }
        }
    }
}
