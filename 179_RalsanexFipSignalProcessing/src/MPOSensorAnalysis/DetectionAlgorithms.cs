/*
 * Finds candidate fiber centres in decimated vote matrices using five independent static
 * detectors. Each detector merges one or more vote matrices into a score image and thresholds it
 * against its mean, standard deviation and maximum. It then labels the connected regions with
 * ConnectedComponent.FindLabels and prunes the labelled peaks by pairwise distance and, in most
 * detectors, by a ring contrast test. Survivors are appended to the caller's list, scaled by
 * DECIMATION and tagged with their DetectionMethod. Every image is a row-major array of
 * xsize*ysize ints indexed x + y*xsize. The detectors share no state and may be called in any
 * order.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    /// <summary>
    /// Holds only static methods and no fields. Each call allocates its own working arrays and
    /// touches nothing but its parameters, so the only output is what it appends to
    /// fibersCenterPositions.
    /// </summary>
    class DetectionAlgorithms
    {
        /// <summary>
        /// Scores each pixel by the product of the black-border, sharp-edge-sum and
        /// low-gradient-sum votes, then keeps well-separated, high-contrast peaks. All three input
        /// arrays must hold at least xsize*ysize entries. radius sets the minimum spacing between
        /// reported peaks (2*radius in decimated pixels).
        /// </summary>
        public static void DetectionMethodBlackBorder(int[] pVoteMatrixBlackBorder, int[] pVoteMatrixSharpEdgeSum, int[] pVoteMatrixLowGradSum, int DECIMATION, int radius, int xsize, int ysize, ref List<Fiber> fibersCenterPositions)
        {
            int[] pVoteMatrix = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    // Each factor is divided by 4 with integer truncation before it is multiplied
                    // in, so any factor below 4 forces the pixel to zero. For example, votes 10,
                    // 20 and 7 become 2*5*1 = 10. The product is held in an int.
                    pVoteMatrix[x + y * xsize] = pVoteMatrixBlackBorder[x + y * xsize] / 4;
                    pVoteMatrix[x + y * xsize] *= pVoteMatrixSharpEdgeSum[x + y * xsize] / 4;
                    pVoteMatrix[x + y * xsize] *= pVoteMatrixLowGradSum[x + y * xsize] / 4;
                }
            }

            long accPixSum = 0;
            long accPixMean = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    accPixSum = accPixSum + pVoteMatrix[x + y * xsize];
                }
            }
            // Long division truncates the mean toward zero. An xsize or ysize of zero makes the
            // divisor zero and throws DivideByZeroException.
            accPixMean = accPixSum / (xsize * ysize);

            float standardDeviation = 0;
            float MSE = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    // The difference is a long because accPixMean is long. Its square is then
                    // added into a float accumulator.
                    MSE = MSE + (pVoteMatrix[x + y * xsize] - accPixMean) * (pVoteMatrix[x + y * xsize] - accPixMean);
                }
            }
            // Population standard deviation: the square root of the summed squares divided by the
            // pixel count, with no n-1 correction.
            standardDeviation = (float)(1.0 * MSE) / (xsize * ysize);
            standardDeviation = (float)(Math.Sqrt(standardDeviation));

            int accPixMax = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrix[x + y * xsize] > accPixMax)
                        accPixMax = pVoteMatrix[x + y * xsize];
                }
            }

            // rmin = 16,000,000 serves twice: as the floor of the threshold, and as the minimum
            // peakMatrix a label needs to take part in the pair check below.
            int rmin = 2000 * 2000 * 4;

            // Takes the largest of rmin, mean+2σ and 5% of the maximum. For example, mean
            // 1,000,000, σ 3,000,000 and max 400,000,000 give candidates 16,000,000, 7,000,000 and
            // 20,000,000, so the threshold is 20,000,000.
            int threshold = (int)Math.Max(rmin, Math.Max(accPixMean + 2 * standardDeviation, accPixMax * 0.05));

            int[] binarizedImage = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    // The comparison is strict, so a pixel exactly at the threshold stays 0.
                    if (pVoteMatrix[x + y * xsize] > threshold)
                        binarizedImage[x + y * xsize] = 1;
                }
            }

            // perform connection component ccLabeling of binarized voting matrix
            int[] labeledImage = new int[xsize * ysize];
            List<labelstruct> labels = new List<labelstruct>();
            // The code below reads each entry's totalpixels, its peakMatrix score and its
            // peakMatrixX/peakMatrixY position in the decimated grid. The vote matrix is passed
            // alongside the mask so those peak values come from it.
            ConnectedComponent.FindLabels(binarizedImage, pVoteMatrix, labeledImage, xsize, ysize, ref labels);

            // Entries 0 to 10 are never examined or reported by any loop here. Among labels with
            // more than one pixel and a peak of at least rmin, any pair closer than 2*radius loses
            // the weaker one. Zeroing happens in place during the scan, so a label zeroed early
            // drops out and no longer suppresses its other neighbours. The assignment through
            // labels[j] changes the stored entry, which the compiler only allows because
            // labelstruct is a reference type.
            for (int k = 11; k < labels.Count; k++)
            {
                if (labels[k].totalpixels > 1 && labels[k].peakMatrix >= rmin)
                {
                    for (int j = 11; j < labels.Count; j++)
                    {
                        if (labels[j].totalpixels > 1 && labels[j].peakMatrix >= rmin)
                        {
                            if (j != k)
                            {
                                double dist = Math.Sqrt(Math.Pow(labels[k].peakMatrixX - labels[j].peakMatrixX, 2) + Math.Pow(labels[k].peakMatrixY - labels[j].peakMatrixY, 2));
                                if (dist < 2 * radius)
                                {
                                    // On equal peaks the outer label k is the one zeroed. Example
                                    // with radius 6: a 50,000,000 peak at (10,10) and a 30,000,000
                                    // peak at (18,10) are 8 apart, which is under 12, so the
                                    // 30,000,000 label is zeroed.
                                    if (labels[k].peakMatrix > labels[j].peakMatrix)
                                        labels[j].peakMatrix = 0;
                                    else
                                        labels[k].peakMatrix = 0;
                                }
                            }
                        }
                    }
                }
            }

            /************   find max value around a segmented peak   ************/
            for (int n = 11; n < labels.Count; n++)
            {
                // With these constants the ring runs from 26 to 53 pixels: floor(26.67) and
                // floor(53.33).
                int innerRadius = (int)Math.Floor(50 * 16.0 / 30.0);
                int outerRadius = (int)Math.Floor(50 * 32.0 / 30.0);
                long accum = 0;
                int area = 0;
                int max = 0;
                // The window is clipped to columns [1, xsize) and rows [1, ysize), so column 0 and
                // row 0 never enter the ring statistics. The exclusive upper bound drops only
                // offsets of 53, which lie outside the ring anyway.
                for (int i = Math.Max(1, labels[n].peakMatrixX - outerRadius); i < Math.Min(xsize, labels[n].peakMatrixX + outerRadius); i++)
                {
                    for (int j = Math.Max(1, labels[n].peakMatrixY - outerRadius); j < Math.Min(ysize, labels[n].peakMatrixY + outerRadius); j++)
                    {
                        int distInPix = (i - labels[n].peakMatrixX) * (i - labels[n].peakMatrixX) + (j - labels[n].peakMatrixY) * (j - labels[n].peakMatrixY);

                        // Squared distances are compared against squared radii, so only pixels
                        // with 676 < d² < 2809 are counted.
                        if (distInPix > innerRadius * innerRadius && distInPix < outerRadius * outerRadius)
                        {
                            accum += pVoteMatrix[i + j * xsize];
                            area = area + 1;
                            if (pVoteMatrix[i + j * xsize] > max)
                                max = pVoteMatrix[i + j * xsize];
                        }
                    }
                }
                // accum / area is long integer division, so the mean is truncated before it
                // becomes a double.
                double mean = accum / area;
                // Drops a peak whose rise above the ring mean is less than 1.75 times the ring
                // maximum's rise. For example, peak 100M, ring mean 10M and ring max 50M give 90M
                // against 70M, so the peak is kept. A ring max of 70M would give 90M against 105M,
                // and the peak would be zeroed.
                if (labels[n].peakMatrix - mean < 1.75 * (max - mean))
                    labels[n].peakMatrix = 0;
            }

            for (int k = 11; k < labels.Count; k++)
            {
                // Output only requires peakMatrix > 0. A label skipped by the pair check, with one
                // pixel or a peak below rmin, is still reported if its ring test passed.
                if (labels[k].peakMatrix > 0)
                {
                    int x = labels[k].peakMatrixX;
                    int y = labels[k].peakMatrixY;
                    // Converts decimated coordinates back to full resolution; with DECIMATION 4, a
                    // peak at (30,45) becomes (120,180).
                    fibersCenterPositions.Add(new Fiber(new FiberPosition(DECIMATION * x, DECIMATION * y), DetectionMethod.DMBlackBorderAroundFiber));
                }
            }
        }

        /// <summary>
        /// Detects fibres from the directional-edge vote matrix alone. It uses a fixed threshold, a
        /// pair check that admits single-pixel labels, and a ring test run only on labels still in
        /// play.
        /// </summary>
        public static void DetectionMethodDirectionalEdge(int[] pVoteMatrixDirectionalEdgeMult, int DECIMATION, int radius, int xsize, int ysize, ref List<Fiber> fibersCenterPositions)
        {
            long accPixSum = 0;
            int accPixMean = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    accPixSum = accPixSum + pVoteMatrixDirectionalEdgeMult[x + y * xsize];
                }
            }
            // The long quotient is truncated, then narrowed to int.
            accPixMean = (int)(accPixSum / (xsize * ysize));

            long MSE = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    // The (long) cast applies to the first int difference, so the multiplication
                    // and the running sum are done in long.
                    MSE = MSE + (long)(pVoteMatrixDirectionalEdgeMult[x + y * xsize] - accPixMean) * (pVoteMatrixDirectionalEdgeMult[x + y * xsize] - accPixMean);
                }
            }
            float standardDeviation = (float)(1.0 * MSE) / (xsize * ysize);
            standardDeviation = (float)(Math.Sqrt(standardDeviation));

            int accPixMax = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrixDirectionalEdgeMult[x + y * xsize] > accPixMax)
                        accPixMax = pVoteMatrixDirectionalEdgeMult[x + y * xsize];
                }
            }

            int rmin = 1000000;
            // The binarization threshold here is the fixed rmin of 1,000,000, whatever the image
            // statistics are.
            int threshold = rmin;

            int[] binarizedImage = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrixDirectionalEdgeMult[x + y * xsize] > threshold)
                        binarizedImage[x + y * xsize] = 1;
                }
            }

            // perform connection component ccLabeling of binarized voting matrix
            int[] labeledImage = new int[xsize * ysize];
            List<labelstruct> labels = new List<labelstruct>();
            ConnectedComponent.FindLabels(binarizedImage, pVoteMatrixDirectionalEdgeMult, labeledImage, xsize, ysize, ref labels);

            for (int k = 11; k < labels.Count; k++)
            {
                // Unlike the product-based detectors, the size test here is totalpixels > 0, so
                // one-pixel labels can suppress and be suppressed.
                if (labels[k].totalpixels > 0 && labels[k].peakMatrix >= rmin)
                {
                    for (int j = 11; j < labels.Count; j++)
                    {
                        if (labels[j].totalpixels > 0 && labels[j].peakMatrix >= rmin)
                        {
                            if (j != k)
                            {
                                double dist = Math.Sqrt(Math.Pow(labels[k].peakMatrixX - labels[j].peakMatrixX, 2) + Math.Pow(labels[k].peakMatrixY - labels[j].peakMatrixY, 2));
                                if (dist < 2 * radius)
                                {
                                    if (labels[k].peakMatrix > labels[j].peakMatrix)
                                        labels[j].peakMatrix = 0;
                                    else
                                        labels[k].peakMatrix = 0;
                                }
                            }
                        }
                    }
                }
            }

            /************   find max value around a segmented peak   ************/
            for (int n = 11; n < labels.Count; n++)
            {
                // The ring test is applied only to labels that are still active after the pair
                // check.
                if (labels[n].totalpixels > 0 && labels[n].peakMatrix >= rmin)
                {
                    // The ring runs from 15 to 35 pixels in this detector.
                    int innerRadius = (int)Math.Floor(30 * 15.0 / 30.0);
                    int outerRadius = (int)Math.Floor(30 * 35.0 / 30.0);
                    long accum = 0;
                    int area = 0;
                    int max = 0;
                    for (int i = Math.Max(1, labels[n].peakMatrixX - outerRadius); i < Math.Min(xsize, labels[n].peakMatrixX + outerRadius); i++)
                    {
                        for (int j = Math.Max(1, labels[n].peakMatrixY - outerRadius); j < Math.Min(ysize, labels[n].peakMatrixY + outerRadius); j++)
                        {
                            // Uses true Euclidean distance in double, with both bounds exclusive.
                            double dist = Math.Sqrt(Math.Pow(i - labels[n].peakMatrixX, 2) + Math.Pow(j - labels[n].peakMatrixY, 2));
                            if (dist > innerRadius && dist < outerRadius)
                            {
                                accum += pVoteMatrixDirectionalEdgeMult[i + j * xsize];
                                area = area + 1;
                                if (pVoteMatrixDirectionalEdgeMult[i + j * xsize] > max)
                                    max = pVoteMatrixDirectionalEdgeMult[i + j * xsize];
                            }
                        }
                    }
                    double mean = accum / area;
                    // Uses a 1.5 factor. For example, peak 5M, ring mean 1M and ring max 3M give
                    // 4M against 3M, so the peak is kept. A ring max of 4M would give 4M against
                    // 4.5M, and the peak would be zeroed.
                    if (labels[n].peakMatrix - mean < 1.5 * (max - mean))
                        labels[n].peakMatrix = 0;
                }
            }

            for (int k = 11; k < labels.Count; k++)
            {
                // The same activity test as before, so labels zeroed by the pair check or the ring
                // test are not reported.
                if (labels[k].totalpixels > 0 && labels[k].peakMatrix >= rmin)
                {
                    int x = labels[k].peakMatrixX;
                    int y = labels[k].peakMatrixY;
                    fibersCenterPositions.Add(new Fiber(new FiberPosition(DECIMATION * x, DECIMATION * y), DetectionMethod.DMDirectionalEdge));
                }
            }
        }

        /// <summary>
        /// Follows the black-border pipeline step for step, but the third vote factor is the
        /// directional-edge product instead of the low-gradient sum. Results are tagged
        /// DMDirtyFiber.
        /// </summary>
        public static void DetectionMethodDirtyFibers(int[] pVoteMatrixBlackBorder, int[] pVoteMatrixSharpEdgeSum, int[] pVoteMatrixDirectionalEdgeMult, int DECIMATION, int radius, int xsize, int ysize, ref List<Fiber> fibersCenterPositions)
        {
            int[] pVoteMatrix = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    pVoteMatrix[x + y * xsize] = pVoteMatrixBlackBorder[x + y * xsize] / 4;
                    pVoteMatrix[x + y * xsize] *= pVoteMatrixSharpEdgeSum[x + y * xsize] / 4;
                    // The directional-edge vote is divided by 32 twice, truncating each time; 5000
                    // becomes 156 and then 4. Any value below 1024 zeroes the pixel.
                    pVoteMatrix[x + y * xsize] *= pVoteMatrixDirectionalEdgeMult[x + y * xsize] / 32 / 32;
                }
            }

            long accPixSum = 0;
            long accPixMean = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    accPixSum = accPixSum + pVoteMatrix[x + y * xsize];
                }
            }
            accPixMean = accPixSum / (xsize * ysize);

            float standardDeviation = 0;
            float MSE = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    MSE = MSE + (pVoteMatrix[x + y * xsize] - accPixMean) * (pVoteMatrix[x + y * xsize] - accPixMean);
                }
            }
            standardDeviation = (float)(1.0 * MSE) / (xsize * ysize);
            standardDeviation = (float)(Math.Sqrt(standardDeviation));

            int accPixMax = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrix[x + y * xsize] > accPixMax)
                        accPixMax = pVoteMatrix[x + y * xsize];
                }
            }

            int rmin = 2000 * 2000 * 4;

            // Same rule as the black-border detector: at least 16,000,000, mean+2σ and 5% of the
            // maximum.
            int threshold = (int)Math.Max(rmin, Math.Max(accPixMean + 2 * standardDeviation, accPixMax * 0.05));

            int[] binarizedImage = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrix[x + y * xsize] > threshold)
                        binarizedImage[x + y * xsize] = 1;
                }
            }

            // perform connection component ccLabeling of binarized voting matrix
            int[] labeledImage = new int[xsize * ysize];
            List<labelstruct> labels = new List<labelstruct>();
            ConnectedComponent.FindLabels(binarizedImage, pVoteMatrix, labeledImage, xsize, ysize, ref labels);

            for (int k = 11; k < labels.Count; k++)
            {
                // Same suppression as the black-border detector: labels need more than one pixel
                // and a peak of at least rmin, and of two close labels the weaker (or, on a tie,
                // k) is zeroed.
                if (labels[k].totalpixels > 1 && labels[k].peakMatrix >= rmin)
                {
                    for (int j = 11; j < labels.Count; j++)
                    {
                        if (labels[j].totalpixels > 1 && labels[j].peakMatrix >= rmin)
                        {
                            if (j != k)
                            {
                                double dist = Math.Sqrt(Math.Pow(labels[k].peakMatrixX - labels[j].peakMatrixX, 2) + Math.Pow(labels[k].peakMatrixY - labels[j].peakMatrixY, 2));
                                if (dist < 2 * radius)
                                {
                                    if (labels[k].peakMatrix > labels[j].peakMatrix)
                                        labels[j].peakMatrix = 0;
                                    else
                                        labels[k].peakMatrix = 0;
                                }
                            }
                        }
                    }
                }
            }

            /************   find max value around a segmented peak   ************/
            for (int n = 11; n < labels.Count; n++)
            {
                int innerRadius = (int)Math.Floor(50 * 16.0 / 30.0);
                int outerRadius = (int)Math.Floor(50 * 32.0 / 30.0);
                long accum = 0;
                int area = 0;
                int max = 0;
                for (int i = Math.Max(1, labels[n].peakMatrixX - outerRadius); i < Math.Min(xsize, labels[n].peakMatrixX + outerRadius); i++)
                {
                    for (int j = Math.Max(1, labels[n].peakMatrixY - outerRadius); j < Math.Min(ysize, labels[n].peakMatrixY + outerRadius); j++)
                    {
                        int distInPix = (i - labels[n].peakMatrixX) * (i - labels[n].peakMatrixX) + (j - labels[n].peakMatrixY) * (j - labels[n].peakMatrixY);

                        if (distInPix > innerRadius * innerRadius && distInPix < outerRadius * outerRadius)
                        {
                            accum += pVoteMatrix[i + j * xsize];
                            area = area + 1;
                            if (pVoteMatrix[i + j * xsize] > max)
                                max = pVoteMatrix[i + j * xsize];
                        }
                    }
                }
                double mean = accum / area;
                // Same 1.75 contrast rule, applied to every label from index 11, including those
                // already zeroed.
                if (labels[n].peakMatrix - mean < 1.75 * (max - mean))
                    labels[n].peakMatrix = 0;
            }

            for (int k = 11; k < labels.Count; k++)
            {
                // As in the black-border detector, any positive peakMatrix is enough to be
                // reported.
                if (labels[k].peakMatrix > 0)
                {
                    int x = labels[k].peakMatrixX;
                    int y = labels[k].peakMatrixY;
                    fibersCenterPositions.Add(new Fiber(new FiberPosition(DECIMATION * x, DECIMATION * y), DetectionMethod.DMDirtyFiber));
                }
            }
        }

        /// <summary>
        /// Finds bright fibre cores. Vote pixels are zeroed where the decimated image is dark. The
        /// whole method returns early when the bright areas break into many mid-sized blobs. Blocks
        /// around coarse bins with a steep brightness gradient or low total brightness are masked
        /// out. The remaining peaks are thresholded and pair-checked, and each must also show a
        /// directional-edge vote above 3000 nearby.
        /// </summary>
        public static void DetectionMethodIlluminatedCore(int[] pDecimatedImage, int[] pVoteMatrixBlackBorder, int[] pVoteMatrixLowGradMult, int[] pVoteMatrixIlluminatedCoreMult, int[] pVoteMatrixDirectionalEdgeMult, int DECIMATION, int radius,int xsize, int ysize, ref List<Fiber> fibersCenterPositions)
        {
            int[] pVoteMatrix = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    pVoteMatrix[x + y * xsize] = pVoteMatrixIlluminatedCoreMult[x + y * xsize];
                    // The black-border and low-gradient votes are each divided by 32 with
                    // truncation, so either one below 32 zeroes the pixel.
                    pVoteMatrix[x + y * xsize] *= pVoteMatrixBlackBorder[x + y * xsize] / 32;
                    pVoteMatrix[x + y * xsize] *= pVoteMatrixLowGradMult[x + y * xsize] / 32;
                    // Decimated pixels darker than 1242 cannot vote.
                    if (pDecimatedImage[x + y * xsize] < 1242)
                        pVoteMatrix[x + y * xsize] = 0;
                }
            }

            // remove fibers corrupted with many scratches/defects
            int[] binarizedImage = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    // This mask is exactly the complement of the pixels zeroed above: 1 where the
                    // decimated value is at least 1242.
                    if (pDecimatedImage[x + y * xsize] < 1242)
                        binarizedImage[x + y * xsize] = 0;
                    else
                        binarizedImage[x + y * xsize] = 1;
                }
            }

            List<labelstruct> labels = new List<labelstruct>();
            int[] labeledImage = new int[xsize * ysize];
            // The mask is passed as both the region image and the value image, so only the label
            // sizes matter here.
            ConnectedComponent.FindLabels(binarizedImage, binarizedImage, labeledImage, xsize, ysize, ref labels);

            int accum = 0;
            for (int n = 11; n < labels.Count; n++)
            {
                // Counts labels (index 11 and up) whose pixel count is strictly between 64 and
                // 900.
                if (labels[n].totalpixels > 8 * 8 && labels[n].totalpixels < 30 * 30)
                    accum = accum + 1;
            }
            // With 41 or more such blobs, the method adds no fibres at all; exactly 40 still
            // proceeds.
            if (accum > 40)
                return;

            int binsize = 24;
            // Integer division drops any partial bin, so pixels beyond x_bins*24 or y_bins*24 are
            // not covered by the bin grid.
            int x_bins = xsize / binsize;
            int y_bins = ysize / binsize;
            int[] aa = new int[x_bins * y_bins];
            // Border bins are skipped and stay 0. Each inner bin sums a 25×25 window (offsets -12
            // to 12 inclusive) centred on the bin corner (j*24, i*24). Neighbouring windows
            // therefore overlap by one row and one column.
            for (int i = 1; i < y_bins - 1; i++)
            {
                for (int j = 1; j < x_bins - 1; j++)
                {
                    int sum = 0;
                    for (int p = -binsize / 2; p < binsize / 2 + 1; p++)
                    {
                        for (int q = -binsize / 2; q < binsize / 2 + 1; q++)
                        {
                            sum = sum + pDecimatedImage[j * binsize + q + (i * binsize + p) * xsize];
                        }
                    }
                    aa[j + i * x_bins] = sum;
                }
            }

            int[] Gx = new int[x_bins * y_bins];
            int[] Gy = new int[x_bins * y_bins];
            int[] G = new int[x_bins * y_bins];
            // A Sobel operator is run over the bin sums, skipping two bins at each edge, so it
            // never reads the zero border bins.
            for (int i = 2; i < y_bins - 2; i++)
            {
                for (int j = 2; j < x_bins - 2; j++)
                {
                    // Gx is the right bin column minus the left one, weighted 1, 2, 1 from top to
                    // bottom.
                    Gx[j + i * x_bins] = -1 * aa[j - 1 + (i - 1) * x_bins];
                    Gx[j + i * x_bins] = Gx[j + i * x_bins] + -2 * aa[j - 1 + i * x_bins];
                    Gx[j + i * x_bins] = Gx[j + i * x_bins] + -1 * aa[j - 1 + (i + 1) * x_bins];
                    Gx[j + i * x_bins] = Gx[j + i * x_bins] + aa[j + 1 + (i - 1) * x_bins];
                    Gx[j + i * x_bins] = Gx[j + i * x_bins] + 2 * aa[j + 1 + i * x_bins];
                    Gx[j + i * x_bins] = Gx[j + i * x_bins] + aa[j + 1 + (i + 1) * x_bins];

                    // Gy is the bottom bin row minus the top one, weighted 1, 2, 1 from left to
                    // right.
                    Gy[j + i * x_bins] = -1 * aa[j - 1 + (i - 1) * x_bins];
                    Gy[j + i * x_bins] = Gy[j + i * x_bins] + -2 * aa[j + (i - 1) * x_bins];
                    Gy[j + i * x_bins] = Gy[j + i * x_bins] + -1 * aa[j + 1 + (i - 1) * x_bins];
                    Gy[j + i * x_bins] = Gy[j + i * x_bins] + aa[j - 1 + (i + 1) * x_bins];
                    Gy[j + i * x_bins] = Gy[j + i * x_bins] + 2 * aa[j + (i + 1) * x_bins];
                    Gy[j + i * x_bins] = Gy[j + i * x_bins] + aa[j + 1 + (i + 1) * x_bins];

                    // Each component is divided by 128 with truncation before squaring. For
                    // example, Gx = 640,000 and Gy = 0 give 5000² = 25,000,000.
                    G[j + i * x_bins] = Gx[j + i * x_bins] / (256 / 2) * (Gx[j + i * x_bins] / (256 / 2)) + Gy[j + i * x_bins] / (256 / 2) * (Gy[j + i * x_bins] / (256 / 2));
                }
            }

            int[] G2 = new int[xsize * ysize];
            for (int i = 2 * binsize; i < ysize - 2 * binsize; i++)
            {
                for (int j = 2 * binsize; j < xsize - 2 * binsize; j++)
                {
                    if ((G[(j + binsize / 2) / binsize + (i + binsize / 2) / binsize * x_bins] > 300 * 300 * 200) || (aa[(j + binsize / 2) / binsize + (i + binsize / 2) / binsize * x_bins] < 144 * 120 * 24))
                    {
                        G2[j + i * xsize] = 180;
                    }
                    else
                        G2[j + i * xsize] = pDecimatedImage[j + i * xsize];
                }
            }

            for (int i = 2; i < y_bins - 2; i++)
            {
                for (int j = 2; j < x_bins - 2; j++)
                {
                    // A bin is rejected when its squared gradient exceeds 18,000,000 or its
                    // 625-pixel sum is below 414,720, which is an average below about 663.6 per
                    // pixel.
                    if (G[j + i * x_bins] > 300 * 300 * 200 || aa[j + i * x_bins] < 144 * 120 * 24)
                    {
                        // Zeroes a 65×65 block centred on (j*24+12, i*24+12). Because j and i stay
                        // two bins from each edge, the block stays inside the image.
                        for (int p = -32; p < 32 + 1; p++)
                        {
                            for (int q = -32; q < 32 + 1; q++)
                            {
                                pVoteMatrix[j * binsize + binsize / 2 + p + (i * binsize + binsize / 2 + q) * xsize] = 0;
                            }
                        }
                    }
                }
            }

            // The statistics are taken after masking, so the zeroed blocks count in the mean and σ
            // as zero-valued pixels.
            long accPixSum = 0;
            int accPixMean = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    accPixSum = accPixSum + pVoteMatrix[x + y * xsize];
                }
            }
            // The division is done in long before the cast.
            accPixMean = (int)(accPixSum / (xsize * ysize));

            float standardDeviation = 0;
            long MSE = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    // Holding the difference in a long keeps the square from being computed in
                    // int.
                    long MSEtemp = pVoteMatrix[x + y * xsize] - accPixMean;
                    MSE = MSE + MSEtemp * MSEtemp;
                }
            }
            standardDeviation = (float)(1.0 * MSE) / (xsize * ysize);
            standardDeviation = (float)(Math.Sqrt(standardDeviation));

            int accPixMax = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrix[x + y * xsize] > accPixMax)
                        accPixMax = pVoteMatrix[x + y * xsize];
                }
            }

            // rmin is 250,000. The threshold is the largest of rmin, mean+5σ and 15% of the
            // maximum.
            int rmin = 500 * 500 * 1;
            int threshold = (int)Math.Max(rmin, Math.Max(accPixMean + 5 * standardDeviation, accPixMax * 0.15));

            int[] binarizedImage2 = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrix[x + y * xsize] > threshold)
                        binarizedImage2[x + y * xsize] = 1;
                }
            }

            // perform connected component labeling of binarized image
            int[] labeledImage2 = new int[xsize * ysize];
            List<labelstruct> labels2 = new List<labelstruct>();
            // These labels come from the masked vote matrix and are separate from the blob-count
            // labels above.
            ConnectedComponent.FindLabels(binarizedImage2, pVoteMatrix, labeledImage2, xsize, ysize, ref labels2);

            // check if labeled peaks are not too close to each other (seems too dilated)
            for (int k = 11; k < labels2.Count; k++)
            {
                // Same suppression as the other detectors: labels need more than one pixel and a
                // peak of at least rmin, and the weaker of any close pair is zeroed.
                if (labels2[k].totalpixels > 1 && labels2[k].peakMatrix >= rmin)
                {
                    for (int j = 11; j < labels2.Count; j++)
                    {
                        if (labels2[j].totalpixels > 1 && labels2[j].peakMatrix >= rmin)
                        {
                            if (j != k)
                            {
                                double dist = Math.Sqrt(Math.Pow(labels2[k].peakMatrixX - labels2[j].peakMatrixX, 2) + Math.Pow(labels2[k].peakMatrixY - labels2[j].peakMatrixY, 2));
                                if (dist < 2 * radius)
                                {
                                    if (labels2[k].peakMatrix > labels2[j].peakMatrix)
                                        labels2[j].peakMatrix = 0;
                                    else
                                        labels2[k].peakMatrix = 0;
                                }
                            }
                        }
                    }
                }
            }

            /************   find max value around a segmented peak   ************/
            for (int n = 11; n < labels2.Count; n++)
            {
                int innerRadius = (int)Math.Floor(50 * 16.0 / 30.0);
                int outerRadius = (int)Math.Floor(50 * 32.0 / 30.0);
                accum = 0;
                int area = 0;
                int max = 0;
                for (int i = Math.Max(1, labels2[n].peakMatrixX - outerRadius); i < Math.Min(xsize, labels2[n].peakMatrixX + outerRadius); i++)
                {
                    for (int j = Math.Max(1, labels2[n].peakMatrixY - outerRadius); j < Math.Min(ysize, labels2[n].peakMatrixY + outerRadius); j++)
                    {
                        double dist = Math.Sqrt(Math.Pow(i - labels2[n].peakMatrixX, 2) + Math.Pow(j - labels2[n].peakMatrixY, 2));
                        if (dist > innerRadius && dist < outerRadius)
                        {
                            accum += pVoteMatrix[i + j * xsize];
                            area = area + 1;
                            if (pVoteMatrix[i + j * xsize] > max)
                                max = pVoteMatrix[i + j * xsize];
                        }
                    }
                }
                double mean = accum / area;
            }

            for (int n = 11; n < labels2.Count; n++)
            {
                if (labels2[n].peakMatrix > 0)
                {
                    int x = labels2[n].peakMatrixX;
                    int y = labels2[n].peakMatrixY;

                    // Starting from int.MinValue, a peak whose whole window falls outside the
                    // checked bounds can never pass the test below.
                    int max = int.MinValue;
                    for (int m = -5; m < 5 + 1; m++)
                    {
                        for (int n2 = -5; n2 < 5 + 1; n2++)
                        {
                            // Searches an 11×11 window (offsets -5 to 5) of the directional-edge
                            // votes. The strict > 0 test skips column 0 and row 0.
                            if ((x + m > 0 && x + m < xsize) && (y + n2 > 0 && y + n2 < ysize))
                                if (pVoteMatrixDirectionalEdgeMult[x + m + (y + n2) * xsize] > max)
                                    max = pVoteMatrixDirectionalEdgeMult[x + m + (y + n2) * xsize];
                        }
                    }
                    // A peak is reported only when some directional-edge vote in that window
                    // exceeds 3000.
                    if (max > 3000)
                    {
                        fibersCenterPositions.Add(new Fiber(new FiberPosition(DECIMATION * x, DECIMATION * y), DetectionMethod.DMIlluminatedCore));
                    }
                }
            }
        }

        /// <summary>
        /// Scores pixels by the product of the sharp-edge and low-gradient vote products and
        /// reports thresholded, pair-checked peaks directly, with no ring test.
        /// </summary>
        public static void DetectionMethodLowGradientInsideFiber(int[] pVoteMatrixSharpEdgeMult, int[] pVoteMatrixLowGradMult, int DECIMATION, int radius, int xsize, int ysize, ref List<Fiber> fibersCenterPositions)
        {
            int[] pVoteMatrix = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    // Each vote is divided by 4096 with truncation first; 1,000,000 and 500,000
                    // become 244 and 122, giving 29,768. A vote below 4096 zeroes the pixel.
                    pVoteMatrix[x + y * xsize] = pVoteMatrixSharpEdgeMult[x + y * xsize] / 4096;
                    pVoteMatrix[x + y * xsize] *= pVoteMatrixLowGradMult[x + y * xsize] / 4096;
                }
            }

            long accPixSum = 0;
            int accPixMean = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    accPixSum = accPixSum + pVoteMatrix[x + y * xsize];
                }
            }
            accPixMean = (int)(accPixSum / (xsize * ysize));

            float standardDeviation = 0;
            long MSE = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    MSE = MSE + (long)(pVoteMatrix[x + y * xsize] - accPixMean) * (pVoteMatrix[x + y * xsize] - accPixMean);
                }
            }
            standardDeviation = (float)(1.0 * MSE) / (xsize * ysize);
            standardDeviation = (float)(Math.Sqrt(standardDeviation));

            int accPixMax = 0;
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrix[x + y * xsize] > accPixMax)
                        accPixMax = pVoteMatrix[x + y * xsize];
                }
            }

            // rmin is 50,000,000. The threshold is the largest of rmin, mean+4σ and 15% of the
            // maximum.
            int rmin = 5000 * 5000 * 2;
            int threshold = (int)Math.Max(rmin, Math.Max(accPixMean + 4 * standardDeviation, accPixMax * 0.15));

            int[] binarizedImage = new int[xsize * ysize];
            for (int y = 0; y < ysize; y++)
            {
                for (int x = 0; x < xsize; x++)
                {
                    if (pVoteMatrix[x + y * xsize] > threshold)
                        binarizedImage[x + y * xsize] = 1;
                }
            }

            // perform connection component ccLabeling of binarized voting matrix
            int[] labeledImage = new int[xsize * ysize];
            List<labelstruct> labels = new List<labelstruct>();
            ConnectedComponent.FindLabels(binarizedImage, pVoteMatrix, labeledImage, xsize, ysize, ref labels);

            for (int k = 11; k < labels.Count; k++)
            {
                // Same suppression as the other detectors: labels need more than one pixel and a
                // peak of at least rmin, and of two close labels the weaker (or, on a tie, k) is
                // zeroed.
                if (labels[k].totalpixels > 1 && labels[k].peakMatrix >= rmin)
                {
                    for (int j = 11; j < labels.Count; j++)
                    {
                        if (labels[j].totalpixels > 1 && labels[j].peakMatrix >= rmin)
                        {
                            if (j != k)
                            {
                                double dist = Math.Sqrt(Math.Pow(labels[k].peakMatrixX - labels[j].peakMatrixX, 2) + Math.Pow(labels[k].peakMatrixY - labels[j].peakMatrixY, 2));
                                if (dist < 2 * radius)
                                {
                                    if (labels[k].peakMatrix > labels[j].peakMatrix)
                                        labels[j].peakMatrix = 0;
                                    else
                                        labels[k].peakMatrix = 0;
                                }
                            }
                        }
                    }
                }
            }

            for (int k = 11; k < labels.Count; k++)
            {
                // Any label from index 11 with a positive peak is reported, including one-pixel
                // labels that the pair check skipped.
                if (labels[k].peakMatrix > 0)
                {
                    int x = labels[k].peakMatrixX;
                    int y = labels[k].peakMatrixY;
                    fibersCenterPositions.Add(new Fiber(new FiberPosition(DECIMATION * x, DECIMATION * y), DetectionMethod.DMLowGradientInsideFiber));
                }
            }
        }
    }
}
