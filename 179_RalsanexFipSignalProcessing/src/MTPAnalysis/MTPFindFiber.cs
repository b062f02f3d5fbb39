/*
 * Finds the fiber circle (center and radius in pixels) in a grayscale image and turns its radius
 * into a length-per-pixel scale. FindFiber derives an expected radius from the configured zone
 * diameter and smooths the image once to fill the shared gradient buffers. It then runs one search
 * chosen by connector subtype. Each search votes into a downsampled accumulator and keeps the peak
 * only if it clearly beats the rest of the map. Some searches then refine center and radius over a
 * small window at finer resolution. The searches share the ref center/radius values and the
 * expectedFiberRadius field, which some of them rescale or overwrite, so the call order in
 * FindFiber and HoughTransformFast matters.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis;
using Ralsanex.Fip.SignalProcessing.EndFaceAnalysis;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// One instance is bound to one ImageProperties and one tip kind. Each FindFiber call
    /// recomputes the expected radius and the flags before smoothing again, so the instance can be
    /// reused for later images that share that properties object.
    /// </summary>
    class MTPFindFiber
    {
        /// <summary>
        /// Supplies the grayscale bytes, the image width and height, and the MinXCenter..MaxYCenter
        /// bounds the smoothing works within. Every buffer in this class is indexed as x + y *
        /// ImageWidth.
        /// </summary>
        ImageProperties imageProperties;
        /// <summary>
        /// Expected fiber radius in full-resolution pixels, set by FindFiber. The OptiTip search
        /// scales it to 0.75 and later restores it from radiusConn. The low-gradient search reloads
        /// it from radiusConn, and its new-tip branch replaces it with the best radius it finds.
        /// </summary>
        int expectedFiberRadius;
        /// <summary>
        /// Written only by FastGaussianFilter, and only inside the center bounds shrunk by 10
        /// pixels on each side; on a new instance the cells outside stay zero. Holds max(|dx|,
        /// |dy|) of the smoothed image, where one gray level of step between neighbours is worth
        /// 15625, so every gradient threshold below is in those units.
        /// </summary>
        int[] pGradientMatrix;
        /// <summary>
        /// Signed forward differences of the smoothed image. X is positive when the right neighbour
        /// is brighter and Y when the pixel one row down is brighter. Searches that vote along the
        /// edge direction average these two arrays.
        /// </summary>
        int[] pGradientMatrixX;
        int[] pGradientMatrixY;
        /// <summary>
        /// The separable Gaussian result, scaled by 125 * 125 relative to gray levels. It is
        /// reallocated on every filter call. BlackBorderHoughTransform declares its own local array
        /// with the same name, which hides this field inside that method.
        /// </summary>
        int[] pFilteredMatrix;
        /// <summary>
        /// Fixed at construction. It selects the pixel scale in FindFiber, removes the bottom
        /// overlay band, and picks the old-tip or new-tip branch with its own thresholds in every
        /// search.
        /// </summary>
        bool newMTPTip;
        /// <summary>
        /// Refreshed from the setup on each FindFiber call. When true, HoughTransformFast tries the
        /// OptiTip search before the other strategies.
        /// </summary>
        bool arCoated;
        /// <summary>
        /// Refreshed on each FindFiber call. When true, DirectionalEdgeHoughTransform returns its
        /// coarse center even for a new tip and skips the fine radius search.
        /// </summary>
        bool isMPOTransceiver;

        /// <summary>
        /// Allocates the three gradient buffers once at TotalPixels size. FastGaussianFilter fills
        /// them on every FindFiber call and never resizes them. newMTPTip is kept for the lifetime
        /// of the instance, while the AR-coated and transceiver flags are set per call.
        /// </summary>
        public MTPFindFiber(ImageProperties imageproperties, bool newMTPTip)
        {
            this.imageProperties = imageproperties;
            this.expectedFiberRadius = 0;
            this.isMPOTransceiver = false;
            this.pGradientMatrix = new int[imageProperties.TotalPixels];
            this.pGradientMatrixX = new int[imageProperties.TotalPixels];
            this.pGradientMatrixY = new int[imageProperties.TotalPixels];
            this.newMTPTip = newMTPTip;


        }

        /// <summary>
        /// Derives the expected radius, sets the per-call flags, smooths the image, and then runs
        /// the subtype's search. It writes the center, radius and scale into both
        /// claddingProperties and setup.Result. The search only updates the ref values it receives,
        /// so the defaults set here are what the caller sees when no search claims a circle.
        /// </summary>
        public void FindFiber(AnalysisSetup setup, ref CladdingProperties claddingProperties)
        {

            int centerConnX = 0, centerConnY = 0, radiusConn = 0;
            double fiberdiamater = 0;

            // With three or more zones the diameter is the midpoint of zone 2's inner and outer
            // diameters; for example 120 and 130 give 125. With exactly two zones it is zone 1's
            // outer diameter. With fewer zones it stays 0, which makes the expected radius 0.
            if (setup.Zones.Count >= 3)
            {
                fiberdiamater = (setup.Zones[2].InternalDiameter + setup.Zones[2].ExternalDiameter) / 2;
                // Values within 5 of 125 snap to exactly 125. For example 122 becomes 125, while
                // 119 (6 away) is kept as is.
                if (Math.Abs(fiberdiamater - 125) < 5) fiberdiamater = 125;
            }
            else if (setup.Zones.Count >= 2)
            {
                fiberdiamater = setup.Zones[1].ExternalDiameter;
                if (Math.Abs(fiberdiamater - 125) < 5) fiberdiamater = 125;
            }

            // Reset before the tip-dependent formula so a value left by an earlier call's search,
            // which may have overwritten the field, cannot leak into this call.
            this.expectedFiberRadius = 0;


            // The diameter is divided by the tip's scale (0.67 for the new tip, 0.57 otherwise),
            // halved, and truncated. For 125 that gives 125 / 0.67 / 2 = 93.28, so 93 pixels for
            // the new tip, and 125 / 0.57 / 2 = 109.6, so 109 pixels otherwise.
            if (newMTPTip == true)
            {
                this.expectedFiberRadius = (int)((fiberdiamater / 0.67) / 2 * 1);
            }
            else
            {
                this.expectedFiberRadius = (int)((fiberdiamater / 0.57) / 2 * 1);
            }

            // Read by HoughTransformFast to decide whether the OptiTip search runs first.
            if (setup.ARCoated)
                arCoated = true;
            else
                arCoated = false;

            // Read by DirectionalEdgeHoughTransform, where it cuts the new-tip refinement short.
            if (setup.ConnectorType == ConnectorType.MultiFiberStub)
                isMPOTransceiver = true;
            else
                isMPOTransceiver = false;

            // The radius starts at the expected value, so any search that finds only a center
            // reports the expected radius. HoughTransformFastOptiTipMT also restores
            // expectedFiberRadius from this value after scaling it.
            radiusConn = this.expectedFiberRadius;

            // Must run before any search, because every search reads the gradient buffers it
            // fills.
            FastGaussianFilter();

            // Only the MpoMtp and Optitip subtypes start a search. For any other subtype the
            // center stays (0, 0) and the radius stays at the expected value.
            if (setup.ConnectorSubType == ConnectorSubType.MpoMtp)
                HoughTransformFast(ref centerConnX, ref centerConnY, ref radiusConn);
            else if (setup.ConnectorSubType == ConnectorSubType.MpoMtp)
                HoughTransformFast(ref centerConnX, ref centerConnY, ref radiusConn);
            else if (setup.ConnectorSubType == ConnectorSubType.Optitip)
                HoughTransformFastOptiTipMT(ref centerConnX, ref centerConnY, ref radiusConn);

            // Copies whatever the search left in the ref values, including the (0, 0) center some
            // branches use when a circle would cross the image edge.
            claddingProperties.CenterConnX = centerConnX;
            claddingProperties.CenterConnY = centerConnY;
            claddingProperties.RadiusConn = radiusConn;

            // Half the diameter divided by the pixel radius. With diameter 125 and radius 93 this
            // is 62.5 / 93 ≈ 0.672, close to the new-tip scale of 0.67. So the value moves away
            // from the tip scale only when a search has changed radiusConn. The radius is an int,
            // but the double numerator keeps the division in floating point.
            claddingProperties.MicrometerPerPixel = (fiberdiamater / 2) / radiusConn;


            // setup.Result gets the same center and scale as claddingProperties, recomputed here
            // with the same formula.
            setup.Result.FiberCenter = new Point(claddingProperties.CenterConnX, claddingProperties.CenterConnY);
            setup.Result.MicrometerPerPixel = (fiberdiamater / 2) / radiusConn;
        }

        /// <summary>
        /// Smooths the grayscale image with a 5-tap integer Gaussian, horizontally and then
        /// vertically, over the center-search bounds. It then takes forward differences of the
        /// result into the three gradient fields. The integer kernel keeps everything in int
        /// arithmetic, and the fixed scale it introduces is what the absolute thresholds elsewhere
        /// in the class are measured against.
        /// </summary>
        private void FastGaussianFilter()
        {
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int ImageWidth = imageProperties.ImageWidth;
            int ImageHeight = imageProperties.ImageHeight;
            int MinXCenter = imageProperties.MinXCenter;
            int MinYCenter = imageProperties.MinYCenter;
            int MaxXCenter = imageProperties.MaxXCenter;
            int MaxYCenter = imageProperties.MaxYCenter;

            int[] gaussianKernel1D = new int[5];

            double[] gaussianKernel1Dnonround = new double[5];
            int[] tempMatrix = new int[imageProperties.TotalPixels];
            this.pFilteredMatrix = new int[imageProperties.TotalPixels];

            // With sigma 1.2 the raw weights for offsets 0, ±1 and ±2 are 1, 0.7066 and 0.2494,
            // summing to 2.912. Scaling by 128 / 2.912 and truncating gives the kernel 10, 31, 43,
            // 31, 10, which sums to 125, not 128. So each pass multiplies a flat gray level by
            // 125.
            double sigma = 1.2;
            double sum = 0.0;
            for (int i = -2; i < 3; i++)
            {
                gaussianKernel1Dnonround[i + 2] = Math.Exp(-(i * i) / (2 * sigma * sigma));
                sum += gaussianKernel1Dnonround[i + 2];
            }
            for (int i = -2; i < 3; i++)
            {
                gaussianKernel1D[i + 2] = (int)(gaussianKernel1Dnonround[i + 2] / sum * 128);
            }


            //filter the x direction
            int tempSum = 0;

            // The horizontal pass reads two pixels on each side of every x in [MinXCenter,
            // MaxXCenter). It stores raw weighted sums without dividing, so a flat area of gray g
            // becomes 125 * g.
            for (int y = MinYCenter; y < MaxYCenter; y++)
            {
                for (int x = MinXCenter; x < MaxXCenter; x++)
                {
                    tempSum = 0;
                    for (int i = -2; i < 3; i++)
                    {
                        tempSum += gaussianKernel1D[i + 2] * pGrayscaleMatrix[x + i + y * ImageWidth];
                    }
                    tempMatrix[x + y * ImageWidth] = tempSum;
                }
            }

            //filter the y direction
            for (int y = MinYCenter; y < MaxYCenter; y++)
            {
                // The vertical pass reads two rows above and below from tempMatrix. Rows outside
                // the bounds were never written and are zero, so the first and last two rows of
                // the region get partial sums. A flat area now reads 15625 * g, at most 255 *
                // 15625 = 3,984,375, well within int.
                for (int x = MinXCenter; x < MaxXCenter; x++)
                {
                    tempSum = 0;
                    for (int j = -2; j < 3; j++)
                    {
                        tempSum += gaussianKernel1D[j + 2] * tempMatrix[x + (y + j) * ImageWidth];
                    }
                    pFilteredMatrix[x + y * ImageWidth] = tempSum;
                }
            }

            // The gradient region is shrunk by 10 pixels so the partial sums at the region's
            // edges, only 2 pixels deep, are never differenced. The magnitude is the larger
            // absolute forward difference rather than a Euclidean norm. A one-gray-level step
            // between neighbours therefore gives 15625, and the 128 * 128 = 16384 threshold used
            // later is just above that.
            for (int y = MinYCenter + 10; y < MaxYCenter - 10; y++)
            {
                for (int x = MinXCenter + 10; x < MaxXCenter - 10; x++)
                {
                    pGradientMatrixX[x + y * ImageWidth] = pFilteredMatrix[x + 1 + y * ImageWidth] - pFilteredMatrix[x + y * ImageWidth];
                    pGradientMatrixY[x + y * ImageWidth] = pFilteredMatrix[x + (y + 1) * ImageWidth] - pFilteredMatrix[x + y * ImageWidth];
                    pGradientMatrix[x + y * ImageWidth] = Math.Max(Math.Abs(pFilteredMatrix[x + 1 + y * ImageWidth] - pFilteredMatrix[x + y * ImageWidth]), Math.Abs(pFilteredMatrix[x + (y + 1) * ImageWidth] - pFilteredMatrix[x + y * ImageWidth]));
                }
            }
        }

        /// <summary>
        /// Runs the MPO/MTP searches in a fixed order and stops at the first one that returns true.
        /// Every search except the low-gradient one writes the ref center and radius only when it
        /// succeeds. That way each later search starts from the expected radius FindFiber put in
        /// radiusConn. The low-gradient search runs last and its result is used whether it succeeds
        /// or not.
        /// </summary>
        private void HoughTransformFast(ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            // The bottom 96 rows are left out of the voting in the searches that take this value.
            // For the new tip the band is 0, so the whole height is used.
            int OVERLAY_SIZE = 96;

            //No overlay for new Tip
            if (newMTPTip == true) OVERLAY_SIZE = 0;

            // The && short-circuits, so the OptiTip search runs only for AR-coated setups. Because
            // that search restores expectedFiberRadius from radiusConn before it returns, the
            // strategies that follow still see the original expected radius.
            if ((arCoated && HoughTransformFastOptiTipMT(ref centerConnX, ref centerConnY, ref radiusConn)))
                return;
            else if (BlackBorderHoughTransform(OVERLAY_SIZE, ref centerConnX, ref centerConnY, ref radiusConn))
                return;
            else if (DirectionalEdgeHoughTransform(OVERLAY_SIZE, ref centerConnX, ref centerConnY, ref radiusConn))
                return;
            else LowGradientInsideFiberHoughTransform(OVERLAY_SIZE, ref centerConnX, ref centerConnY, ref radiusConn);
        }

        /// <summary>
        /// Checks for a circle of the given radius by gradient-direction voting at half resolution.
        /// It accepts only when the peak is both dominant and strong, and when the strongest edge
        /// points around it lie on a sharp circle. The center is written back in full-resolution
        /// pixels before the sharpness test, so callers must use it only when true is returned. The
        /// radius is only read.
        /// </summary>
        private bool BlackBorderMMCoreHoughTransform(ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            int ImageWidth = imageProperties.ImageWidth, ImageHeight = imageProperties.ImageHeight;
            int[] pVotedMatrix = new int[ImageWidth * ImageHeight];
            int expectedCoreRadius = radiusConn;

            int[] pVoteMatrix, pVoteXMatrix, pVoteYMatrix, pVoteXYMatrix, pVoteYXMatrix;


            int deltax, deltay;
            // At scale 2 each accumulator cell stands for a 2 × 2 pixel block. The four class
            // accumulators and the combined map are all (ImageWidth / 2) × (ImageHeight / 2).
            int scaleFactor = 2;
            pVoteMatrix = new int[ImageWidth / scaleFactor * ImageHeight / scaleFactor];
            pVoteXMatrix = new int[ImageWidth / scaleFactor * ImageHeight / scaleFactor];
            pVoteYMatrix = new int[ImageWidth / scaleFactor * ImageHeight / scaleFactor];
            pVoteXYMatrix = new int[ImageWidth / scaleFactor * ImageHeight / scaleFactor];
            pVoteYXMatrix = new int[ImageWidth / scaleFactor * ImageHeight / scaleFactor];

            for (int y = 1; y < ImageHeight / scaleFactor - 1; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor - 1; x++)
                {
                    //calculate template matching
                    int numberOfVotedPoints = 0;
                    int overallX = 0;
                    int overallY = 0;
                    int overallXY = 0;

                    // With scale 2 the offsets run from -1 to 0, so each cell pools the 2 × 2
                    // block that ends at pixel (2x, 2y).
                    for (int deltay2 = -scaleFactor / 2; deltay2 < scaleFactor / 2; deltay2++)
                    {
                        for (int deltax2 = -scaleFactor / 2; deltax2 < scaleFactor / 2; deltax2++)
                        {
                            // Only pixels whose gradient exceeds 16384, a little over one smoothed
                            // gray level, contribute their direction to the block average.
                            if (pGradientMatrix[x * scaleFactor + deltax2 + (y * scaleFactor + deltay2) * ImageWidth] > 128 * 128)
                            {
                                numberOfVotedPoints++;
                                overallX += pGradientMatrixX[x * scaleFactor + deltax2 + (y * scaleFactor + deltay2) * ImageWidth];
                                overallY += pGradientMatrixY[x * scaleFactor + deltax2 + (y * scaleFactor + deltay2) * ImageWidth];
                                overallXY += pGradientMatrix[x * scaleFactor + deltax2 + (y * scaleFactor + deltay2) * ImageWidth];
                            }

                        }
                    }

                    // The mean X and Y gradients give one direction per block. Integer division
                    // truncates toward zero, so small means can collapse to 0.
                    if (numberOfVotedPoints > 0)
                    {
                        overallX = (int)(overallX / numberOfVotedPoints);
                        overallY = (int)(overallY / numberOfVotedPoints);
                        //calculate angles
                        int angleXY = 0;
                        // When the mean X component is 0 the angle stays 0, which lies outside
                        // every voting range below, so that block casts no vote.
                        if (overallX != 0) angleXY = Transcendental.FastAtan2(overallY, overallX);

                        //vote in angle direction
                        int epsilon = 2;

                        // The span 512..1536 is cut into sixteen 64-wide bins, and each of the
                        // four accumulators takes the bins at one offset within every 256-wide
                        // quarter. This one takes offset 0, the next blocks take offsets 64, 128
                        // and 192. Angles outside 512..1536 vote nowhere.
                        if ((angleXY >= 1024 && angleXY < 1087.9979628214921) || (angleXY >= 512.0162974280621 && angleXY < 576.0142602495544) || (angleXY >= 1279.991851285969 && angleXY < 1343.9898141074611) || (angleXY >= 768.008148714031 && angleXY < 832.0061115355234))
                        {
                            // The vote lands expectedCoreRadius / 2 cells along the direction; for
                            // radius 50 that is 25 cells. FastCos and FastSin are divided by 1024,
                            // the scale they are used at here. The vote is spread over a 5 × 5
                            // patch (epsilon 2) to absorb rounding.
                            deltax = (int)(x + expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y + expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    // The strict > 0 tests keep votes out of row 0 and column 0,
                                    // and the < tests keep them inside the downsampled map.
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }
                            // The same vote is cast in the opposite direction, so a center
                            // collects votes whichever way the edge's brightness step points.
                            deltax = (int)(x - expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y - expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }
                        }

                        // The second class takes the bins at offset 64 in each quarter and uses
                        // the same two-sided 5 × 5 vote.
                        if ((angleXY >= 1087.9979628214921 && angleXY < 1151.9959256429845) || (angleXY >= 576.0142602495544 && angleXY < 640.0122230710466) || (angleXY >= 1343.9898141074611 && angleXY < 1407.9877769289533) || (angleXY >= 832.0061115355234 && angleXY < 896.0040743570155))
                        {
                            deltax = (int)(x + expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y + expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteXYMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }
                            deltax = (int)(x - expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y - expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteXYMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }

                        }


                        // The third class takes the bins at offset 128 in each quarter.
                        if ((angleXY >= 1151.9959256429845 && angleXY < 1215.9938884644766) || (angleXY >= 640.0122230710466 && angleXY < 704.0101858925389) || (angleXY >= 1407.9877769289533 && angleXY < 1471.9857397504456) || (angleXY >= 896.0040743570155 && angleXY < 960.0020371785077))
                        {
                            deltax = (int)(x + expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y + expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteYMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }
                            deltax = (int)(x - expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y - expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteYMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }

                        }

                        // The fourth class takes the bins at offset 192, up to 1024 and 1536 at
                        // the top ends.
                        if ((angleXY >= 1215.9938884644766 && angleXY < 1279.991851285969) || (angleXY >= 704.0101858925389 && angleXY < 768.008148714031) || (angleXY >= 1471.9857397504456 && angleXY < 1535.983702571938) || (angleXY >= 960.0020371785077 && angleXY < 1024))
                        {
                            deltax = (int)(x + expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y + expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteYXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }
                            deltax = (int)(x - expectedCoreRadius / scaleFactor * Transcendental.FastCos(angleXY) / 1024);
                            deltay = (int)(y - expectedCoreRadius / scaleFactor * Transcendental.FastSin(angleXY) / 1024);
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor && deltay + j < ImageHeight / scaleFactor && deltax + i > 0 && deltay + j > 0) pVoteYXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor] += 1;
                                }
                            }

                        }
                    }
                }
            }
            // The four class counts are multiplied, so any class with no votes zeroes the cell. A
            // winning center must be reached from edge points in all four direction classes, which
            // a circle provides and a straight edge does not.
            for (int y = 1; y < ImageHeight / scaleFactor - 1; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor - 1; x++)
                {
                    pVoteMatrix[x + y * ImageWidth / scaleFactor] = pVoteXMatrix[x + y * ImageWidth / scaleFactor] * 1;
                    pVoteMatrix[x + y * ImageWidth / scaleFactor] *= pVoteXYMatrix[x + y * ImageWidth / scaleFactor] * 1;
                    pVoteMatrix[x + y * ImageWidth / scaleFactor] *= pVoteYMatrix[x + y * ImageWidth / scaleFactor] * 1;
                    pVoteMatrix[x + y * ImageWidth / scaleFactor] *= pVoteYXMatrix[x + y * ImageWidth / scaleFactor] * 1;
                }
            }


            for (int y = 1; y < ImageHeight - 1; y++)
            {
                for (int x = 1; x < ImageWidth - 1; x++)
                {
                    pVotedMatrix[x + y * ImageWidth] = pVoteMatrix[x / scaleFactor + y / scaleFactor * ImageWidth / scaleFactor];
                }
            }

            //Find best position by template matching
            int maxoccurences = 0;
            int totalnumbercount = 0;
            int totalcount = 0;
            int maxpositionX = 0, maxpositionY = 0;

            maxoccurences = 0;
            maxpositionX = 0;
            maxpositionY = 0;
            totalcount = 0;

            // Scans columns in the outer loop. The strict > keeps the first maximum found, so on
            // ties the smallest x, then the smallest y, wins. If every product is 0, the peak
            // stays at (0, 0) with value 0.
            for (int x = 1; x < ImageWidth / scaleFactor - 1; x++)
            {
                for (int y = 1; y < ImageHeight / scaleFactor - 1; y++)
                {
                    if (pVoteMatrix[x + y * ImageWidth / scaleFactor] > maxoccurences)
                    {
                        maxoccurences = pVoteMatrix[x + y * ImageWidth / scaleFactor];
                        maxpositionX = x;
                        maxpositionY = y;
                    }
                }
            }

            // Compares the peak with the best cell at least 6 cells away in x or y. A distant cell
            // with 0 votes gives a ratio of +infinity (or NaN when the peak is 0 too), which never
            // passes the < test. So the ratio is peak divided by the largest nonzero distant vote,
            // and it stays double.MaxValue when there is none.
            double gradientratio = double.MaxValue;

            for (int x = 1; x < ImageWidth / scaleFactor - 1; x++)
            {
                for (int y = 1; y < ImageHeight / scaleFactor - 1; y++)
                {
                    if (Math.Abs(x - maxpositionX) >= 6 || Math.Abs(y - maxpositionY) >= 6)
                    {
                        if ((maxoccurences) / (double)pVoteMatrix[x + y * ImageWidth / scaleFactor] < gradientratio)
                        {
                            gradientratio = (maxoccurences) / (double)pVoteMatrix[x + y * ImageWidth / scaleFactor];
                        }
                    }
                }
            }

            for (int x = 1; x < ImageWidth / scaleFactor - 1; x++)
            {
                for (int y = 1; y < ImageHeight / scaleFactor - 1; y++)
                {
                    totalcount += pVoteMatrix[x + y * ImageWidth / scaleFactor];
                    totalnumbercount++;
                }
            }
            totalcount /= totalnumbercount;

            // The peak must beat every distant rival by more than 2.75 times and reach (0.75396 *
            // r)^4, since it is a product of four counts that each grow with r. For r = 50 that is
            // 37.7^4 ≈ 2.02 million, and for r = 30 about 262,000.
            if (gradientratio > 2.75 && maxoccurences >= Math.Pow(0.75396 * expectedCoreRadius, 4))
            {
                // The coarse peak is scaled back to full-resolution pixels. These values stay in
                // the ref outputs even if the sharpness test below fails.
                centerConnX = maxpositionX * scaleFactor;
                centerConnY = maxpositionY * scaleFactor;
                //Check the sharpness of the found circle, 5 sigma
                int[] occurMatrix = new int[200];
                int[] occurX = new int[200];
                int[] occurY = new int[200];
                double minInlyingNoizeStdDev;

                // Casts 200 rays about 0.0314 rad apart (6.283 / 200) and keeps, on each ray, the
                // pixel with the strongest gradient between r - 5 and r + 4. If the gradient is
                // zero all along a ray, that ray's point stays at (0, 0), far from the center,
                // which inflates the spread.
                for (int angleCircle = 0; angleCircle < 200; angleCircle++)
                {
                    for (int radiusCircle = expectedCoreRadius - 5; radiusCircle < expectedCoreRadius + 5; radiusCircle++)
                    {
                        int tempX = (int)Math.Floor(centerConnX + radiusCircle * Math.Cos(angleCircle * 6.283 / 200));
                        int tempY = (int)Math.Floor(centerConnY + radiusCircle * Math.Sin(angleCircle * 6.283 / 200));
                        int occur = pGradientMatrix[tempX + tempY * ImageWidth];
                        if (occur > occurMatrix[angleCircle])
                        {
                            occurMatrix[angleCircle] = occur;
                            occurX[angleCircle] = tempX;
                            occurY[angleCircle] = tempY;
                        }
                    }
                }

                minInlyingNoizeStdDev = double.MaxValue;

                // Tries every center offset from -5 to 4 in each axis, 100 candidates, and keeps
                // the lowest spread of ray-point distances. A true circle centered within that
                // window gives a low spread even when the coarse peak is a few pixels off.
                for (int tempCenterY = -5; tempCenterY < 5; tempCenterY++)
                {
                    for (int tempCenterX = -5; tempCenterX < 5; tempCenterX++)
                    {
                        // Both the mean and each distance are truncated to whole pixels. The
                        // spread is therefore measured in integer steps around an integer mean.
                        int regMean = 0;
                        for (int i = 0; i < 200; i++)
                        {
                            regMean += (int)Math.Sqrt((double)((centerConnX + tempCenterX - occurX[i]) * (centerConnX + tempCenterX - occurX[i]) + (centerConnY + tempCenterY - occurY[i]) * (centerConnY + tempCenterY - occurY[i])));
                        }
                        regMean = regMean / 200;
                        double regStdDev = 0.0;
                        for (int i = 0; i < 200; i++)
                        {
                            int temp = (int)Math.Sqrt((double)((centerConnX + tempCenterX - occurX[i]) * (centerConnX + tempCenterX - occurX[i]) + (centerConnY + tempCenterY - occurY[i]) * (centerConnY + tempCenterY - occurY[i])));
                            regStdDev += ((double)temp - (double)regMean) * ((double)temp - (double)regMean);
                        }
                        regStdDev = regStdDev / 200.0;
                        regStdDev = Math.Sqrt(regStdDev);
                        if (regStdDev < minInlyingNoizeStdDev) minInlyingNoizeStdDev = regStdDev;
                    }
                }
                // The lowest spread must be at most 2.2 pixels for the circle to count as sharp.
                if (minInlyingNoizeStdDev > 2.2)
                    return false;
                else return true;
            }
            else return false;
        }


        /// <summary>
        /// Looks for the center of the largest disk of low-gradient pixels at 1/8 resolution and
        /// accepts the peak only if it stands out locally and has no near-equal rival far away. It
        /// then fits a ring to the strong gradient pixels around that peak over a range of radii.
        /// It writes the coarse center to the ref outputs before the rival check, so those values
        /// can change even when false is returned.
        /// </summary>
        private bool LowGradientInsideFiberHoughTransform(int OVERLAY_SIZE, ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            int ImageWidth = imageProperties.ImageWidth, ImageHeight = imageProperties.ImageHeight;

            // Fixed margins that differ from imageProperties' bounds. Only pixels more than 65
            // from the left and top edges (45 + 20) and more than 20 from the right and bottom
            // edges count as flat.
            int MinXCenter = 45;
            int MinYCenter = 45;

            int[] pDeltaX = new int[4096];
            int[] pDeltaY = new int[4096];

            int index = 0;
            // Each coarse cell stands for an 8 × 8 pixel block. The later refinement reuses this
            // variable as a window size of 32 and then 4.
            int scaleFactor1 = 8;
            int[] pointMatrix = new int[ImageWidth / scaleFactor1 * ImageHeight / scaleFactor1];
            // The field is reloaded from the ref radius so this search always uses the radius its
            // caller passes in.
            expectedFiberRadius = radiusConn;

            //index for expectedFiberRadius 
            index = 0;

            // Builds disk offsets in coarse cells. The bound is evaluated left to right in
            // integers; for r = 93 that is 93 / 8 = 11, then 11 * 93 / 8 = 127. So all offsets
            // from -11 to 11 with i² + j² < 127 are kept, a disk of about 11.3 cells.
            for (int i = -expectedFiberRadius / scaleFactor1; i < (expectedFiberRadius / scaleFactor1) + 1; i++)
            {
                for (int j = -expectedFiberRadius / scaleFactor1; j < (expectedFiberRadius / scaleFactor1) + 1; j++)
                {
                    if (i * i + j * j < expectedFiberRadius / scaleFactor1 * expectedFiberRadius / scaleFactor1)
                    {
                        pDeltaY[index] = j;
                        pDeltaX[index] = i;
                        index++;
                    }
                }
            }


            //Overall weight matrix for detecting inside fiber non gradient area
            for (int y = 1; y < ImageHeight / scaleFactor1 - 1 - OVERLAY_SIZE / scaleFactor1; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor1 - 1; x++)
                {
                    // Counts the pixels in the 8 × 8 block (offsets -4..3) whose gradient is below
                    // 17694.72, about 1.13 smoothed gray levels.
                    int nonEdgeCount = 0;
                    for (int dy = -scaleFactor1 / 2; dy < scaleFactor1 / 2; dy++)
                    {
                        for (int dx = -scaleFactor1 / 2; dx < scaleFactor1 / 2; dx++)
                        {
                            int tempcoordx = (x * scaleFactor1 + dx);
                            int tempcoordy = (y * scaleFactor1 + dy);
                            if (tempcoordx > MinXCenter + 20 && tempcoordy > MinYCenter + 20 && tempcoordx < ImageWidth - 20 && tempcoordy < ImageHeight - 20 && pGradientMatrix[tempcoordx + tempcoordy * ImageWidth] < 17694.72) nonEdgeCount++;
                        }
                    }
                    // Adds the block's flat count to every cell within the disk around it. Each
                    // accumulator cell therefore ends up holding the number of flat pixels within
                    // one radius of it, and that sum peaks at the center of a uniform disk.
                    for (int i = 0; i < index; i++)
                    {
                        if (x + pDeltaX[i] >= 0 && y + pDeltaY[i] > 0 && x + pDeltaX[i] < ImageWidth / scaleFactor1 && y + pDeltaY[i] < ImageHeight / scaleFactor1)
                            pointMatrix[x + pDeltaX[i] + (y + pDeltaY[i]) * ImageWidth / scaleFactor1] += nonEdgeCount;
                    }
                }
            }

            //Find best position by template matching
            int maxoccurences1 = 0;
            int maxpositionX1 = 0, maxpositionY1 = 0;
            int totalnonedgecount = 0;
            int totalnonedgenumbercount = 0;

            maxoccurences1 = 0;
            maxpositionX1 = 0;
            maxpositionY1 = 0;
            totalnonedgecount = 0;

            for (int y = 1; y < ImageHeight / scaleFactor1 - 1; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor1 - 1; x++)
                {
                    // Rows are the outer loop here. The strict > keeps the first maximum in
                    // row-major order, and the peak stays at (0, 0) if every cell is 0.
                    if (pointMatrix[x + y * ImageWidth / scaleFactor1] > maxoccurences1)
                    {
                        maxoccurences1 = pointMatrix[x + y * ImageWidth / scaleFactor1];
                        maxpositionX1 = x;
                        maxpositionY1 = y;
                    }
                }
            }


            // Averages the 10 × 10 cells from -5 to +4 around the peak, clamped to the map and
            // including the peak itself, to give a local background level for the contrast test.
            for (int y = Math.Max(1, maxpositionY1 - 5); y < Math.Min(ImageHeight / scaleFactor1 - 1, maxpositionY1 + 5); y++)
            {
                for (int x = Math.Max(1, maxpositionX1 - 5); x < Math.Min(ImageWidth / scaleFactor1 - 1, maxpositionX1 + 5); x++)
                {
                    totalnonedgecount += pointMatrix[x + y * ImageWidth / scaleFactor1];
                    totalnonedgenumbercount++;
                }
            }
            totalnonedgecount /= totalnonedgenumbercount;

            // The old-tip branch needs the peak to exceed 1.7 times that local mean.
            if (maxoccurences1 > 1.7 * totalnonedgecount && !newMTPTip)
            {
                // Written before the rival check. If a rival is found, this method returns false
                // but the coarse center stays in the ref outputs.
                centerConnX = maxpositionX1 * scaleFactor1;
                centerConnY = maxpositionY1 * scaleFactor1;

                //Check the distance of max gradient occurence point from other occurences
                bool foundconstraintnongradientmaxpoint = false;

                // Any cell at least 7 cells (56 pixels) from the peak, measured as a Euclidean
                // distance, that reaches over 90% of the peak marks the result as ambiguous. Then
                // the refinement is skipped and the old-tip path falls through to return false.
                for (int tempy = 1; tempy < ImageHeight / scaleFactor1 - 1; tempy++)
                {
                    for (int tempx = 1; tempx < ImageWidth / scaleFactor1 - 1; tempx++)
                    {
                        if (Math.Pow(tempx - maxpositionX1, 2) + Math.Pow(tempy - maxpositionY1, 2) >= 7 * 7)
                        {
                            if ((pointMatrix[tempx + tempy * ImageWidth / scaleFactor1] / (double)maxoccurences1) * 100 > 90)
                            {
                                foundconstraintnongradientmaxpoint = true;
                            }
                        }
                    }

                }

                if (!foundconstraintnongradientmaxpoint)
                {
                    // The refinement searches a 32 × 32 pixel window of candidate centers around
                    // the coarse center.
                    scaleFactor1 = 32;
                    int maxoccurencesXY = 0;
                    int maxpositionXYX = 0, maxpositionXYY = 0;
                    int expectedFiberRadiusMax = expectedFiberRadius;

                    // Radii run from r - 15 to r + 5 in steps of 2; for r = 109 that is 94, 96, …,
                    // 114, eleven radii.
                    for (int fiberRadius = expectedFiberRadius - 15; fiberRadius < expectedFiberRadius + 5 + 1; fiberRadius += 2)
                    {
                        index = 0;
                        // This loop runs once (deltay 0). Each i from -R/√2 to R/√2 adds the two
                        // points (i, ±√(R² − i²)) and then the same points with the axes swapped,
                        // which together trace all eight octants. For R = 100, i runs from -70 to
                        // 69, so 140 steps give 560 outline points.
                        for (int deltay = 0; deltay < 1; deltay++)
                        {
                            for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); i++)
                            {
                                pDeltaX[index] = i;
                                pDeltaY[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                                pDeltaX[index] = i;
                                pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                            }
                            for (int j = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); j < (int)(Math.Sqrt(2) / 2 * (fiberRadius + deltay)); j++)
                            {
                                pDeltaY[index] = j;
                                pDeltaX[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                                pDeltaY[index] = j;
                                pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                            }
                        }

                        // Candidates are taken every 2 pixels, so 16 × 16 = 256 centers. Scores
                        // are stored at their offset inside the window.
                        int[] binarizedPointMatrix = new int[scaleFactor1 * scaleFactor1];

                        for (int y = 0; y < scaleFactor1; y += 2)
                        {
                            for (int x = 0; x < scaleFactor1; x += 2)
                            {
                                for (int i = 0; i < index; i++)
                                {
                                    // A candidate center is the coarse center plus an offset from
                                    // -16 to +14.
                                    int tempX = centerConnX - scaleFactor1 / 2 + x + pDeltaX[i];
                                    int tempY = centerConnY - scaleFactor1 / 2 + y + pDeltaY[i];
                                    if (tempX >= 0 && tempY > 0 && tempX < ImageWidth && tempY < ImageHeight)
                                    {
                                        // Counts outline pixels whose gradient exceeds 33177.6,
                                        // about 2.1 smoothed gray levels.
                                        if (pGradientMatrix[tempX + tempY * ImageWidth] > 33177.6)
                                            binarizedPointMatrix[x + y * scaleFactor1]++;
                                    }
                                }
                            }
                        }

                        for (int x = 0; x < scaleFactor1; x++)
                        {
                            for (int y = 0; y < scaleFactor1; y++)
                            {
                                // The raw count is compared across all radii without scaling, so a
                                // larger ring, which has more points, can win on count alone. The
                                // strict > keeps the earliest best, which favors the smaller
                                // radius.
                                if (binarizedPointMatrix[x + y * scaleFactor1] > maxoccurencesXY)
                                {
                                    maxoccurencesXY = binarizedPointMatrix[x + y * scaleFactor1];
                                    maxpositionXYX = x - scaleFactor1 / 2 + centerConnX;
                                    maxpositionXYY = y - scaleFactor1 / 2 + centerConnY;
                                    expectedFiberRadiusMax = fiberRadius;
                                }
                            }
                        }
                    }
                    // The best center and radius replace the outputs. If that circle would cross
                    // any image edge or reach into the bottom overlay band, the center is set to
                    // (0, 0), the radius is kept, and true is still returned.
                    centerConnX = maxpositionXYX;
                    centerConnY = maxpositionXYY;
                    radiusConn = expectedFiberRadiusMax;
                    if (centerConnY + radiusConn > ImageHeight - OVERLAY_SIZE)
                    {
                        centerConnX = 0;
                        centerConnY = 0;
                    }
                    if (centerConnX + radiusConn > ImageWidth)
                    {
                        centerConnX = 0;
                        centerConnY = 0;
                    }
                    if (centerConnX - radiusConn < 0)
                    {
                        centerConnX = 0;
                        centerConnY = 0;
                    }
                    if (centerConnY - radiusConn < 0)
                    {
                        centerConnX = 0;
                        centerConnY = 0;
                    }
                    return true;
                }
            }

            //new MTP tip
            if (maxoccurences1 > 1.3 * totalnonedgecount && newMTPTip)
            {
                centerConnX = maxpositionX1 * scaleFactor1;
                centerConnY = maxpositionY1 * scaleFactor1;

                //Check the distance of max gradient occurence point from other occurences
                bool foundconstraintnongradientmaxpoint = false;

                for (int tempy = 1; tempy < ImageHeight / scaleFactor1 - 1; tempy++)
                {
                    for (int tempx = 1; tempx < ImageWidth / scaleFactor1 - 1; tempx++)
                    {
                        if (Math.Pow(tempx - maxpositionX1, 2) + Math.Pow(tempy - maxpositionY1, 2) >= 7 * 7)
                        {
                            if ((pointMatrix[tempx + tempy * ImageWidth / scaleFactor1] / (double)maxoccurences1) * 100 > 90)
                            {
                                foundconstraintnongradientmaxpoint = true;
                            }
                        }
                    }

                }

                if (!foundconstraintnongradientmaxpoint)
                {
                    scaleFactor1 = 32;
                    int maxoccurencesXY = 0;
                    int maxpositionXYX = 0, maxpositionXYY = 0;
                    int expectedFiberRadiusMax = expectedFiberRadius;

                    // Radii run from r - 7 to r + 7 in steps of 2, eight radii.
                    for (int fiberRadius = expectedFiberRadius - 7; fiberRadius < expectedFiberRadius + 7 + 1; fiberRadius += 2)
                    {
                        index = 0;
                        // Five concentric outlines, R to R + 4, are added together so the edge can
                        // sit anywhere in that band.
                        for (int deltay = 0; deltay < 5; deltay++)
                        {
                            for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); i++)
                            {
                                pDeltaX[index] = i;
                                pDeltaY[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                                pDeltaX[index] = i;
                                pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                            }
                            for (int j = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); j < (int)(Math.Sqrt(2) / 2 * (fiberRadius + deltay)); j++)
                            {
                                pDeltaY[index] = j;
                                pDeltaX[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                                pDeltaY[index] = j;
                                pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                            }
                        }

                        int[] binarizedPointMatrix = new int[scaleFactor1 * scaleFactor1];

                        // Candidates are taken every 4 pixels across the 32-pixel window, so 8 × 8
                        // = 64 centers.
                        for (int y = 0; y < scaleFactor1; y += 4)
                        {
                            for (int x = 0; x < scaleFactor1; x += 4)
                            {
                                for (int i = 0; i < index; i++)
                                {
                                    int tempX = centerConnX - scaleFactor1 / 2 + x + pDeltaX[i];
                                    int tempY = centerConnY - scaleFactor1 / 2 + y + pDeltaY[i];
                                    if (tempX >= 0 && tempY > 0 && tempX < ImageWidth && tempY < ImageHeight)
                                    {
                                        // Outline pixels above 22118.4, about 1.4 smoothed gray
                                        // levels, add to the score.
                                        if (pGradientMatrix[tempX + tempY * ImageWidth] > 22118.4)
                                            binarizedPointMatrix[x + y * scaleFactor1]++;
                                    }
                                }
                            }
                        }

                        index = 0;
                        // Five inner outlines at R - 1, R - 3, R - 5, R - 7 and R - 9 subtract
                        // from the score. A center scores well only when strong gradients sit at
                        // or just outside R and the band just inside is quiet.
                        for (int deltay = -1; deltay > -10; deltay -= 2)
                        {
                            for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); i++)
                            {
                                pDeltaX[index] = i;
                                pDeltaY[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                                pDeltaX[index] = i;
                                pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                            }
                            for (int j = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); j < (int)(Math.Sqrt(2) / 2 * (fiberRadius + deltay)); j++)
                            {
                                pDeltaY[index] = j;
                                pDeltaX[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                                pDeltaY[index] = j;
                                pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                            }
                        }

                        for (int y = 0; y < scaleFactor1; y += 4)
                        {
                            for (int x = 0; x < scaleFactor1; x += 4)
                            {
                                for (int i = 0; i < index; i++)
                                {
                                    int tempX = centerConnX - scaleFactor1 / 2 + x + pDeltaX[i];
                                    int tempY = centerConnY - scaleFactor1 / 2 + y + pDeltaY[i];
                                    if (tempX >= 0 && tempY > 0 && tempX < ImageWidth && tempY < ImageHeight)
                                    {
                                        if (pGradientMatrix[tempX + tempY * ImageWidth] > 22118.4)
                                            binarizedPointMatrix[x + y * scaleFactor1]--;
                                    }
                                }
                            }
                        }

                        for (int y = 0; y < scaleFactor1; y++)
                        {
                            for (int x = 0; x < scaleFactor1; x++)
                            {
                                // Compares score / radius by cross-multiplying, so larger rings
                                // gain no advantage from their extra points. The best starts at 0
                                // with the expected radius, so a candidate must score above zero.
                                // If none does, the center falls back to the window's zero
                                // offsets.
                                if (binarizedPointMatrix[x + y * scaleFactor1] * expectedFiberRadiusMax > maxoccurencesXY * fiberRadius)
                                {
                                    maxoccurencesXY = binarizedPointMatrix[x + y * scaleFactor1];
                                    maxpositionXYX = x - scaleFactor1 / 2 + centerConnX;
                                    maxpositionXYY = y - scaleFactor1 / 2 + centerConnY;
                                    expectedFiberRadiusMax = fiberRadius;
                                }
                            }
                        }
                    }

                    // A second pass at 4-pixel scale tries four candidates, offsets -2 and 0 in
                    // each axis, around the new center. It searches radii within ±7 of the best
                    // radius so far.
                    scaleFactor1 = 4;
                    centerConnX = maxpositionXYX;
                    centerConnY = maxpositionXYY;
                    // The field now holds the refined radius. It sets the radius range of the
                    // finer pass and the core radius chosen below.
                    expectedFiberRadius = expectedFiberRadiusMax;

                    for (int fiberRadius = expectedFiberRadius - 7; fiberRadius < expectedFiberRadius + 7 + 1; fiberRadius += 2)
                    {
                        index = 0;
                        for (int deltay = 0; deltay < 5; deltay++)
                        {
                            for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); i++)
                            {
                                pDeltaX[index] = i;
                                pDeltaY[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                                pDeltaX[index] = i;
                                pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                            }
                            for (int j = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); j < (int)(Math.Sqrt(2) / 2 * (fiberRadius + deltay)); j++)
                            {
                                pDeltaY[index] = j;
                                pDeltaX[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                                pDeltaY[index] = j;
                                pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                            }
                        }

                        int[] binarizedPointMatrix = new int[scaleFactor1 * scaleFactor1];

                        for (int y = 0; y < scaleFactor1; y += 2)
                        {
                            for (int x = 0; x < scaleFactor1; x += 2)
                            {
                                for (int i = 0; i < index; i++)
                                {
                                    int tempX = centerConnX - scaleFactor1 / 2 + x + pDeltaX[i];
                                    int tempY = centerConnY - scaleFactor1 / 2 + y + pDeltaY[i];
                                    if (tempX >= 0 && tempY > 0 && tempX < ImageWidth && tempY < ImageHeight)
                                    {
                                        if (pGradientMatrix[tempX + tempY * ImageWidth] > 22118.4)
                                            binarizedPointMatrix[x + y * scaleFactor1]++;
                                    }
                                }
                            }
                        }

                        index = 0;
                        for (int deltay = -1; deltay > -10; deltay -= 2)
                        {
                            for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); i++)
                            {
                                pDeltaX[index] = i;
                                pDeltaY[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                                pDeltaX[index] = i;
                                pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                                index++;
                            }
                            for (int j = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); j < (int)(Math.Sqrt(2) / 2 * (fiberRadius + deltay)); j++)
                            {
                                pDeltaY[index] = j;
                                pDeltaX[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                                pDeltaY[index] = j;
                                pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - j * j);
                                index++;
                            }
                        }

                        for (int y = 0; y < scaleFactor1; y += 2)
                        {
                            for (int x = 0; x < scaleFactor1; x += 2)
                            {
                                for (int i = 0; i < index; i++)
                                {
                                    int tempX = centerConnX - scaleFactor1 / 2 + x + pDeltaX[i];
                                    int tempY = centerConnY - scaleFactor1 / 2 + y + pDeltaY[i];
                                    if (tempX >= 0 && tempY > 0 && tempX < ImageWidth && tempY < ImageHeight)
                                    {
                                        if (pGradientMatrix[tempX + tempY * ImageWidth] > 22118.4)
                                            binarizedPointMatrix[x + y * scaleFactor1]--;
                                    }
                                }
                            }
                        }

                        for (int y = 0; y < scaleFactor1; y++)
                        {
                            for (int x = 0; x < scaleFactor1; x++)
                            {
                                // The best score and radius carry over from the coarser pass, so a
                                // finer candidate replaces that result only if its score per
                                // radius is higher.
                                if (binarizedPointMatrix[x + y * scaleFactor1] * expectedFiberRadiusMax > maxoccurencesXY * fiberRadius)
                                {
                                    maxoccurencesXY = binarizedPointMatrix[x + y * scaleFactor1];
                                    maxpositionXYX = x - scaleFactor1 / 2 + centerConnX;
                                    maxpositionXYY = y - scaleFactor1 / 2 + centerConnY;
                                    expectedFiberRadiusMax = fiberRadius;
                                }
                            }
                        }
                    }

                    //add black border check for minme filtering
                    int MMcenterconnx = maxpositionXYX;
                    int MMcenterconny = maxpositionXYY;
                    // The core check runs with radius 50, or with half the refined radius when
                    // that radius is below 70; for example a radius of 60 gives 30.
                    int MMradiusconn = 50;
                    if (expectedFiberRadius < 70) MMradiusconn = expectedFiberRadius / 2;

                    // The core search only reads the radius, so on success the result is twice the
                    // value passed in: 50 gives 100, and 30 gives 60. Otherwise the ring fit is
                    // kept with 3 pixels added to its radius.
                    if (BlackBorderMMCoreHoughTransform(ref MMcenterconnx, ref MMcenterconny, ref MMradiusconn))
                    {
                        centerConnX = MMcenterconnx;
                        centerConnY = MMcenterconny;
                        radiusConn = MMradiusconn * 2;
                    }
                    else
                    {
                        centerConnX = maxpositionXYX;
                        centerConnY = maxpositionXYY;
                        radiusConn = expectedFiberRadiusMax + 3;
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Votes for centers at 1/4 resolution from strong-gradient blocks, stepping one expected
        /// radius along and against the mean gradient direction. It keeps four direction-class maps
        /// and multiplies them into one. A dominant, strong peak is accepted, and only new-tip
        /// non-transceiver cases refine it at full resolution.
        /// </summary>
        private bool DirectionalEdgeHoughTransform(int OVERLAY_SIZE, ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            int ImageWidth = imageProperties.ImageWidth, ImageHeight = imageProperties.ImageHeight;

            int[] pDeltaX = new int[4096];
            int[] pDeltaY = new int[4096];

            //another MTHT aprach
            // for MT template, we do not want to miss the lens and also not want to miss the fiber.
            int index = 0;
            int deltax, deltay;
            // Each coarse cell covers a 4 × 4 pixel block; the accumulators are (ImageWidth / 4) ×
            // (ImageHeight / 4).
            int scaleFactor2 = 4;
            int[] pVoteMatrix = new int[ImageWidth / scaleFactor2 * ImageHeight / scaleFactor2];
            int[] pVoteXMatrix = new int[ImageWidth / scaleFactor2 * ImageHeight / scaleFactor2];
            int[] pVoteYMatrix = new int[ImageWidth / scaleFactor2 * ImageHeight / scaleFactor2];
            int[] pVoteYXMatrix = new int[ImageWidth / scaleFactor2 * ImageHeight / scaleFactor2];

            index = 0;
            for (deltay = 0; deltay < 1; deltay++)
            {
                for (int i = (int)(-Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor2; i < (int)(Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor2; i++)
                {
                    pDeltaX[index] = i;
                    pDeltaY[index] = (int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor2 * (expectedFiberRadius + deltay) / scaleFactor2 - i * i));
                    index++;
                    pDeltaX[index] = i;
                    pDeltaY[index] = -(int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor2 * (expectedFiberRadius + deltay) / scaleFactor2 - i * i));
                    index++;
                }
                for (int i = (int)(-Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor2; i < (int)(Math.Sqrt(2) / 2 * (expectedFiberRadius + deltay)) / scaleFactor2; i++)
                {
                    pDeltaY[index] = i;
                    pDeltaX[index] = (int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor2 * (expectedFiberRadius + deltay) / scaleFactor2 - i * i));
                    index++;
                    pDeltaY[index] = i;
                    pDeltaX[index] = -(int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor2 * (expectedFiberRadius + deltay) / scaleFactor2 - i * i));
                    index++;
                }
            }


            //Overall weight matrix for detecting lens edges
            for (int y = 1; y < ImageHeight / scaleFactor2 - 1 - OVERLAY_SIZE / scaleFactor2; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor2 - 1; x++)
                {
                    //calculate template matching
                    int numberOfVotedPoints = 0;
                    int overallX = 0;
                    int overallY = 0;
                    int overallXY = 0;

                    for (int deltay2 = -scaleFactor2 / 2; deltay2 < scaleFactor2 / 2; deltay2++)
                    {
                        for (int deltax2 = -scaleFactor2 / 2; deltax2 < scaleFactor2 / 2; deltax2++)
                        {
                            // Only pixels above 36044.8, about 2.3 smoothed gray levels,
                            // contribute their direction.
                            if (pGradientMatrix[x * scaleFactor2 + deltax2 + (y * scaleFactor2 + deltay2) * ImageWidth] > 65536 * 0.55)
                            {
                                numberOfVotedPoints++;
                                overallX += pGradientMatrixX[x * scaleFactor2 + deltax2 + (y * scaleFactor2 + deltay2) * ImageWidth];
                                overallY += pGradientMatrixY[x * scaleFactor2 + deltax2 + (y * scaleFactor2 + deltay2) * ImageWidth];
                                overallXY += pGradientMatrix[x * scaleFactor2 + deltax2 + (y * scaleFactor2 + deltay2) * ImageWidth];
                            }

                        }
                    }

                    if (numberOfVotedPoints > 0)
                    {
                        overallX /= numberOfVotedPoints;
                        overallY /= numberOfVotedPoints;
                        //calculate angles
                        double angleXY = 0;
                        // Math.Atan2 gives radians in (-π, π]. When the mean X component is 0 the
                        // angle stays 0, which falls in the first sector below and votes
                        // horizontally.
                        if (overallX != 0) angleXY = Math.Atan2(overallY, overallX);

                        //vote in angle direction
                        int epsilon = 2;
                        // The vote patch is 5 × 5, or 3 × 3 for the new tip.
                        if (newMTPTip == true) epsilon = 1;

                        // An angle of π is -π, the opposite of 0, so it votes in this sector.
                        if ((angleXY >= 0 && angleXY < 0.785375) || (angleXY >= -Math.PI && angleXY < -2.356125) || angleXY == Math.PI)
                        {
                            // The step is expectedFiberRadius / 4 with integer division; for r =
                            // 93 that is 23 cells. Adding 3.1415 to the angle casts the matching
                            // vote on the opposite side.
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY + 3.1415));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY + 3.1415));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }
                        }
                        // Second class, [π/4, π/2) and its opposite sector [-3π/4, -π/2), using
                        // the same two-sided vote.
                        if ((angleXY >= 0.785375 && angleXY < 1.57075) || (angleXY >= -2.356125 && angleXY < -1.57075))
                        {
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY + 3.1415));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY + 3.1415));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }
                        }
                        // Third class, [π/2, 3π/4) and [-π/2, -π/4).
                        if ((angleXY >= 1.57075 && angleXY < 2.356125) || (angleXY >= -1.57075 && angleXY < -0.785375))
                        {
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteYMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY + 3.1415));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY + 3.1415));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteYMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }

                        }
                        // Fourth class, [3π/4, π) and [-π/4, 0).
                        if ((angleXY >= 2.356125 && angleXY < Math.PI) || (angleXY >= -0.785375 && angleXY < 0))
                        {
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteYXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }
                            deltax = (int)(x + (expectedFiberRadius / scaleFactor2) * Math.Cos(angleXY + 3.1415));
                            deltay = (int)(y + (expectedFiberRadius / scaleFactor2) * Math.Sin(angleXY + 3.1415));
                            for (int i = -epsilon; i < epsilon + 1; i++)
                            {
                                for (int j = -epsilon; j < epsilon + 1; j++)
                                {
                                    if (deltax + i < ImageWidth / scaleFactor2 && deltay + j < ImageHeight / scaleFactor2 && deltax + i > 0 && deltay + j > 0) pVoteYXMatrix[deltax + i + (deltay + j) * ImageWidth / scaleFactor2] += 1;
                                }
                            }

                        }
                    }
                }
            }

            // pVoteMatrix holds the first class and then becomes the product of all four in place.
            // The product is zero wherever any direction class had no votes.
            for (int y = 1; y < ImageHeight / scaleFactor2 - 1; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor2 - 1; x++)
                {
                    pVoteMatrix[x + y * ImageWidth / scaleFactor2] = pVoteMatrix[x + y * ImageWidth / scaleFactor2] * 1;
                    pVoteMatrix[x + y * ImageWidth / scaleFactor2] *= pVoteXMatrix[x + y * ImageWidth / scaleFactor2] * 1;
                    pVoteMatrix[x + y * ImageWidth / scaleFactor2] *= pVoteYMatrix[x + y * ImageWidth / scaleFactor2] * 1;
                    pVoteMatrix[x + y * ImageWidth / scaleFactor2] *= pVoteYXMatrix[x + y * ImageWidth / scaleFactor2] * 1;
                }
            }


            //Find best position by template matching
            int maxoccurences = 0;
            int maxpositionX = 0, maxpositionY = 0;
            int totalcount = 0;
            int totalnumbercount = 0;

            maxoccurences = 0;
            maxpositionX = 0;
            maxpositionY = 0;
            totalcount = 0;

            // Columns are the outer loop. The strict > keeps the first maximum, so the peak stays
            // at (0, 0) when every product is 0.
            for (int x = 1; x < ImageWidth / scaleFactor2 - 1; x++)
            {
                for (int y = 1; y < ImageHeight / scaleFactor2 - 1; y++)
                {
                    if (pVoteMatrix[x + y * ImageWidth / scaleFactor2] > maxoccurences)
                    {
                        maxoccurences = pVoteMatrix[x + y * ImageWidth / scaleFactor2];
                        maxpositionX = x;
                        maxpositionY = y;
                    }
                }
            }

            double gradientratio = double.MaxValue;

            gradientratio = double.MaxValue;

            for (int y = 1; y < ImageHeight / scaleFactor2 - 1; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor2 - 1; x++)
                {
                    // Rival cells here must be at least 12 cells away in x or y. As elsewhere,
                    // zero-vote cells give an infinite or NaN ratio and never lower it.
                    if (Math.Abs(x - maxpositionX) >= 12 || Math.Abs(y - maxpositionY) >= 12)
                    {
                        if ((maxoccurences) / (double)pVoteMatrix[x + y * ImageWidth / scaleFactor2] < gradientratio)
                        {
                            gradientratio = (maxoccurences) / (double)pVoteMatrix[x + y * ImageWidth / scaleFactor2];
                        }
                    }
                }
            }

            for (int y = 1; y < ImageHeight / scaleFactor2 - 1; y++)
            {
                for (int x = 1; x < ImageWidth / scaleFactor2 - 1; x++)
                {
                    totalcount += pVoteMatrix[x + y * ImageWidth / scaleFactor2];
                    totalnumbercount++;
                }
            }
            totalcount /= totalnumbercount;


            // The peak must be over 1.5 times any distant rival and at least 80000, which needs
            // each of the four counts to average about 16.8 (the fourth root of 80000).
            if (gradientratio > 1.5 && maxoccurences >= 80000)
            {
                centerConnX = maxpositionX * scaleFactor2;
                centerConnY = maxpositionY * scaleFactor2;
                //new MT tip
                if (newMTPTip == false || isMPOTransceiver == true)
                    return true;

                // The new-tip refinement searches an 8-pixel window at 2-pixel steps (16
                // candidates) and radii r - 5 to r + 5 in steps of 2 (six radii), each drawn as
                // five outlines R..R + 4.
                scaleFactor2 = 8;
                // Starting far below zero means the first candidate always wins its comparison, so
                // a center and radius are always produced here.
                int maxoccurencesXY = -1048576 * 2;
                int maxpositionXYX = 0, maxpositionXYY = 0;
                int expectedFiberRadiusMax = expectedFiberRadius;

                for (int fiberRadius = expectedFiberRadius - 5; fiberRadius < expectedFiberRadius + 5 + 1; fiberRadius += 2)
                {
                    index = 0;
                    for (int dy = 0; dy < 5; dy++)
                    {
                        for (int dx = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); dx < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); dx++)
                        {
                            pDeltaX[index] = dx;
                            pDeltaY[index] = (int)Math.Sqrt((fiberRadius + dy) * (fiberRadius + dy) - dx * dx);
                            index++;
                            pDeltaX[index] = dx;
                            pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + dy) * (fiberRadius + dy) - dx * dx);
                            index++;
                        }
                        for (int dx = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); dx < (int)(Math.Sqrt(2) / 2 * (fiberRadius + dy)); dx++)
                        {
                            pDeltaY[index] = dx;
                            pDeltaX[index] = (int)Math.Sqrt((fiberRadius + dy) * (fiberRadius + dy) - dx * dx);
                            index++;
                            pDeltaY[index] = dx;
                            pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + dy) * (fiberRadius + dy) - dx * dx);
                            index++;
                        }
                    }

                    // Only the top-left 8 × 8 corner of this full-image buffer is used, indexed [y
                    // + x * ImageWidth]. In these loops the variable named y shifts the X
                    // coordinate and the one named x shifts the Y coordinate.
                    int[] binarizedPointMatrix = new int[ImageWidth * ImageHeight];

                    for (int y = 0; y < scaleFactor2; y += 2)
                    {
                        for (int x = 0; x < scaleFactor2; x += 2)
                        {
                            for (int i = 0; i < index; i++)
                            {
                                int tempX = centerConnX - scaleFactor2 / 2 + y + pDeltaX[i];
                                int tempY = centerConnY - scaleFactor2 / 2 + x + pDeltaY[i];
                                if (tempX >= 0 && tempY > 0 && tempX < ImageWidth && tempY < ImageHeight)
                                {
                                    // Outline pixels above 8192, about half a smoothed gray level,
                                    // add to the score.
                                    if (pGradientMatrix[tempX + tempY * ImageWidth] > 65536 / 8)
                                        binarizedPointMatrix[y + x * ImageWidth]++;
                                }
                            }
                        }
                    }


                    for (int y = 0; y < scaleFactor2; y++)
                    {
                        for (int x = 0; x < scaleFactor2; x++)
                        {
                            // Compares score / radius by cross-multiplying, as the other radius
                            // searches do.
                            if (binarizedPointMatrix[y + x * ImageWidth] * expectedFiberRadiusMax > maxoccurencesXY * fiberRadius)
                            {
                                maxoccurencesXY = binarizedPointMatrix[y + x * ImageWidth];
                                maxpositionXYX = y - scaleFactor2 / 2 + centerConnX;
                                maxpositionXYY = x - scaleFactor2 / 2 + centerConnY;
                                expectedFiberRadiusMax = fiberRadius;
                            }
                        }
                    }
                }
                centerConnX = maxpositionXYX;
                centerConnY = maxpositionXYY;
                // 3 pixels are added to the best outline radius before it is returned.
                radiusConn = expectedFiberRadiusMax + 3;
                //for new MT tip
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a map of pixels darker than their local box-filtered mean and votes each 4 × 4
        /// block's dark count onto a ring of the expected radius at 1/4 resolution. That locates
        /// centers surrounded by a dark border. A dominant, large enough peak is then refined at
        /// full resolution, with a center-only fit for the old tip and a dark/bright ring fit plus
        /// a core check for the new tip.
        /// </summary>
        private bool BlackBorderHoughTransform(int OVERLAY_SIZE, ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            int ImageWidth = imageProperties.ImageWidth, ImageHeight = imageProperties.ImageHeight;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int[] pDeltaX = new int[4096];
            int[] pDeltaY = new int[4096];

            int index = 0;
            int scaleFactor3 = 4;

            int[] pVoteMatrix = new int[ImageWidth / scaleFactor3 * ImageHeight / scaleFactor3];

            int[] pFilteredMatrix = new int[ImageWidth * ImageHeight];
            int[] pTempMatrix = new int[ImageWidth * ImageHeight];
            int[] smoothedMatrix = new int[ImageWidth * ImageHeight];

            // The box half-width d is 30, or 20 for the new tip, giving a 61 × 61 or 41 × 41 mean
            // filter. The mean is valid from 2d + 5 (65 or 45) pixels inside each edge.
            int deltaborderXmm = 30;
            //MT tip
            if (newMTPTip == true) deltaborderXmm = 20;

            int deltaborderX = 2 * deltaborderXmm + 5;
            int deltaborderY = 2 * deltaborderXmm + 5;
            int deltalimitborderX = ImageWidth - 2 * deltaborderXmm - 5;
            int deltalimitborderY = ImageHeight - 2 * deltaborderXmm - 5;

            // Horizontal running sums: the first column of each row is summed directly over 2d + 1
            // pixels. Each next column adds the pixel entering on the right and subtracts the one
            // leaving on the left. Rows extend d beyond the valid area so the vertical pass has
            // full windows.
            for (int deltay = deltaborderY - deltaborderXmm; deltay < deltalimitborderY + deltaborderXmm; deltay++)
            {
                pTempMatrix[deltaborderX - deltaborderXmm - 1 + deltay * ImageWidth] = 0;
                for (int deltax = -deltaborderXmm; deltax < deltaborderXmm + 1; deltax++)
                {
                    pTempMatrix[deltaborderX - deltaborderXmm - 1 + deltay * ImageWidth] += pGrayscaleMatrix[deltaborderX - deltaborderXmm - 1 + deltax + deltay * ImageWidth];
                }
                for (int deltax = deltaborderX - deltaborderXmm; deltax < deltalimitborderX + deltaborderXmm; deltax++)
                {
                    pTempMatrix[deltax + deltay * ImageWidth] = pTempMatrix[deltax - 1 + deltay * ImageWidth] - pGrayscaleMatrix[deltax - 1 - deltaborderXmm + deltay * ImageWidth] + pGrayscaleMatrix[deltax + deltaborderXmm + deltay * ImageWidth];
                }
            }
            // Vertical running sums over the horizontal sums, built the same way, give the full
            // (2d + 1)² box sum for each pixel in the valid area.
            for (int deltax = deltaborderX; deltax < deltalimitborderX; deltax++)
            {
                smoothedMatrix[deltax + (deltaborderY - 1) * ImageWidth] = 0;
                for (int deltay = -deltaborderXmm; deltay < deltaborderXmm + 1; deltay++)
                {
                    smoothedMatrix[deltax + (deltaborderY - 1) * ImageWidth] += pTempMatrix[deltax + (deltaborderY - 1 + deltay) * ImageWidth];
                }
                for (int deltay = deltaborderY; deltay < deltalimitborderY; deltay++)
                {
                    smoothedMatrix[deltax + deltay * ImageWidth] = smoothedMatrix[deltax + (deltay - 1) * ImageWidth] - pTempMatrix[deltax + (deltay - 1 - deltaborderXmm) * ImageWidth] + pTempMatrix[deltax + (deltay + deltaborderXmm) * ImageWidth];
                }
            }

            for (int deltax = deltaborderX - 1; deltax < deltalimitborderX; deltax++)
            {
                for (int deltay = deltaborderY - 1; deltay < deltalimitborderY; deltay++)
                {
                    // Divides by 3721 (d = 30) or 1681 (d = 20) to turn box sums into local mean
                    // gray levels.
                    smoothedMatrix[deltax + deltay * ImageWidth] /= (2 * deltaborderXmm + 1) * (2 * deltaborderXmm + 1);
                }
            }
            // Negative values mark pixels darker than their surroundings. Outside the valid area
            // the mean is 0, so the raw gray value (never negative) is kept and cannot count as
            // dark. The outermost 25 pixels stay 0.
            for (int x = 25; x < ImageWidth - 25; ++x)
            {
                for (int y = 25; y < ImageHeight - 25; ++y)
                {
                    pFilteredMatrix[x + y * ImageWidth] = pGrayscaleMatrix[x + y * ImageWidth] - smoothedMatrix[x + y * ImageWidth];
                }
            }

            // Ring offsets with a radius of expectedFiberRadius / 4 coarse cells, built octant by
            // octant as in the other searches.
            index = 0;
            for (int deltay = 0; deltay < 1; deltay++)
            {
                for (int i = (int)(-Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor3; i < (int)(Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor3; i++)
                {
                    pDeltaX[index] = i;
                    pDeltaY[index] = (int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor3 * (expectedFiberRadius + deltay) / scaleFactor3 - i * i));
                    index++;
                    pDeltaX[index] = i;
                    pDeltaY[index] = -(int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor3 * (expectedFiberRadius + deltay) / scaleFactor3 - i * i));
                    index++;
                }
                for (int i = (int)(-Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor3; i < (int)(Math.Sqrt(2) / 2 * (expectedFiberRadius + deltay)) / scaleFactor3; i++)
                {
                    pDeltaY[index] = i;
                    pDeltaX[index] = (int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor3 * (expectedFiberRadius + deltay) / scaleFactor3 - i * i));
                    index++;
                    pDeltaY[index] = i;
                    pDeltaX[index] = -(int)Math.Sqrt((double)((expectedFiberRadius + deltay) / scaleFactor3 * (expectedFiberRadius + deltay) / scaleFactor3 - i * i));
                    index++;
                }
            }

            //Overall weight matrix for detecting lens edges
            for (int y = 1; y < ImageWidth / scaleFactor3 - 1; y++)
            {
                // In these loops the variable named y walks columns (ImageWidth / 4) and x walks
                // rows, stopping OVERLAY_SIZE / 4 rows short of the bottom.
                for (int x = 1; x < ImageHeight / scaleFactor3 - 1 - OVERLAY_SIZE / scaleFactor3; x++)
                {
                    int nonEdgeCount = 0;
                    // A pixel counts as dark below -8 for the new tip and below -5 otherwise.
                    if (newMTPTip == true)
                    {
                        for (int dx = -scaleFactor3 / 2; dx < scaleFactor3 / 2; dx++)
                        {
                            for (int dy = -scaleFactor3 / 2; dy < scaleFactor3 / 2; dy++)
                            {
                                if (pFilteredMatrix[y * scaleFactor3 + dx + (x * scaleFactor3 + dy) * ImageWidth] < -8) nonEdgeCount++;
                            }
                        }
                    }
                    else
                    {
                        for (int dx = -scaleFactor3 / 2; dx < scaleFactor3 / 2; dx++)
                        {
                            for (int dy = -scaleFactor3 / 2; dy < scaleFactor3 / 2; dy++)
                            {
                                if (pFilteredMatrix[y * scaleFactor3 + dx + (x * scaleFactor3 + dy) * ImageWidth] < -5) nonEdgeCount++;
                            }
                        }
                    }

                    // Adding the block's dark count to every cell on the ring around it makes each
                    // cell's total the number of dark pixels lying one radius away, which peaks at
                    // the center of a dark circular border.
                    for (int i = 0; i < index; i++)
                    {
                        if (y + pDeltaX[i] >= 0 && x + pDeltaY[i] > 0 && y + pDeltaX[i] < ImageWidth / scaleFactor3 && x + pDeltaY[i] < ImageHeight / scaleFactor3)
                            pVoteMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth / scaleFactor3] += nonEdgeCount;
                    }
                }
            }

            //Find best position by template matching
            int maxoccurences = 0;
            int totalcount = 0;
            int maxpositionX = 0, maxpositionY = 0;
            int totalnumbercount = 0;

            maxoccurences = 0;
            maxpositionX = 0;
            maxpositionY = 0;
            totalcount = 0;

            // Columns are the outer loop. The strict > keeps the first maximum, with (0, 0) if all
            // cells are 0.
            for (int x = 1; x < ImageWidth / scaleFactor3 - 1; x++)
            {
                for (int y = 1; y < ImageHeight / scaleFactor3 - 1; y++)
                {
                    if (pVoteMatrix[x + y * ImageWidth / scaleFactor3] > maxoccurences)
                    {
                        maxoccurences = pVoteMatrix[x + y * ImageWidth / scaleFactor3];
                        maxpositionX = x;
                        maxpositionY = y;
                    }
                }
            }

            //Check the distance of max gradient occurence point from other occurences
            double gradientratio = double.MaxValue;

            gradientratio = double.MaxValue;

            for (int x = 1; x < ImageWidth / scaleFactor3 - 1; x++)
            {
                for (int y = 1; y < ImageHeight / scaleFactor3 - 1; y++)
                {
                    // Rivals must be at least 6 cells away in x or y; zero-vote cells never lower
                    // the ratio.
                    if (Math.Abs(x - maxpositionX) >= 6 || Math.Abs(y - maxpositionY) >= 6)
                    {
                        if ((maxoccurences) / (double)pVoteMatrix[x + y * ImageWidth / scaleFactor3] < gradientratio)
                        {
                            gradientratio = (maxoccurences) / (double)pVoteMatrix[x + y * ImageWidth / scaleFactor3];

                        }
                    }
                }
            }

            for (int x = 1; x < ImageWidth / scaleFactor3 - 1; x++)
            {
                for (int y = 1; y < ImageHeight / scaleFactor3 - 1; y++)
                {
                    totalcount += pVoteMatrix[x + y * ImageWidth / scaleFactor3];
                    totalnumbercount++;
                }
            }
            totalcount /= totalnumbercount;

            // For the old tip the peak must be over 1.2 times any distant rival and reach 600.
            if (gradientratio > 1.2 && maxoccurences >= 600 && newMTPTip == false)
            {
                centerConnX = maxpositionX * scaleFactor3;
                centerConnY = maxpositionY * scaleFactor3;
                int maxoccurencesXY = 0;
                int maxpositionXYX = 0, maxpositionXYY = 0;

                // Tries radii r, r + 5, r + 10 and r + 15.
                for (int fiberRadius = expectedFiberRadius; fiberRadius < expectedFiberRadius + 20; fiberRadius += 5)
                {
                    index = 0;
                    for (int deltay = 0; deltay < 1; deltay++)
                    {
                        for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); i++)
                        {
                            pDeltaX[index] = i;
                            pDeltaY[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                            pDeltaX[index] = i;
                            pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                        }
                        for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius + deltay)); i++)
                        {
                            pDeltaY[index] = i;
                            pDeltaX[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                            pDeltaY[index] = i;
                            pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                        }
                    }
                    int[] pointMatrix = new int[ImageWidth * ImageHeight];
                    // Candidate centers cover 16 × 16 full-resolution pixels around the coarse
                    // center, ±8 pixels. y is the column and x is the row.
                    for (int y = centerConnX - scaleFactor3 * 2; y < centerConnX + scaleFactor3 * 2; y++)
                    {
                        for (int x = centerConnY - scaleFactor3 * 2; x < centerConnY + scaleFactor3 * 2; x++)
                        {
                            for (int i = 0; i < index; i++)
                            {
                                if (y + pDeltaX[i] >= 0 && x + pDeltaY[i] > 0 && y + pDeltaX[i] < ImageWidth && x + pDeltaY[i] < ImageHeight)
                                {
                                    // Counts ring pixels darker than their local mean by more than
                                    // 10.
                                    if (pFilteredMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth] < -10)
                                        pointMatrix[y + x * ImageWidth]++;
                                }
                            }
                        }
                    }
                    // The whole image is scanned, but only the window cells can be nonzero. The
                    // strict > keeps the first best across radii. Only the center is updated, so
                    // radiusConn keeps the expected radius.
                    for (int y = 1; y < ImageWidth - 1; y++)
                    {
                        for (int x = 1; x < ImageHeight - 1; x++)
                        {
                            if (pointMatrix[y + x * ImageWidth] > maxoccurencesXY)
                            {
                                maxoccurencesXY = pointMatrix[y + x * ImageWidth];
                                maxpositionXYX = y;
                                maxpositionXYY = x;
                            }
                        }
                    }
                }
                centerConnX = maxpositionXYX;
                centerConnY = maxpositionXYY;
                return true;
            }

            //new tip
            if (gradientratio > 1.32 && maxoccurences >= 500 && newMTPTip == true)
            {
                // The new tip writes the expected radius up front, so radiusConn is reset even if
                // the ring fit below changes nothing.
                centerConnX = maxpositionX * scaleFactor3;
                centerConnY = maxpositionY * scaleFactor3;
                radiusConn = expectedFiberRadius;
                int maxoccurencesXY = 0;
                int maxpositionXYX = 0, maxpositionXYY = 0;
                int maxFiberRadius = expectedFiberRadius;

                int maxoccurencesXY2 = 0;
                int maxpositionXYX2 = 0, maxpositionXYY2 = 0;
                int maxFiberRadius2 = expectedFiberRadius;

                // Radii run from r - 10 to r + 8 in steps of 3, seven radii; for r = 93 that is
                // 83, 86, …, 101.
                for (int fiberRadius = expectedFiberRadius - 10; fiberRadius < expectedFiberRadius + 10; fiberRadius += 3)
                {
                    index = 0;
                    for (int deltay = 0; deltay < 1; deltay++)
                    {
                        for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius)); i++)
                        {
                            pDeltaX[index] = i;
                            pDeltaY[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                            pDeltaX[index] = i;
                            pDeltaY[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                        }
                        for (int i = (int)(-Math.Sqrt(2) / 2 * (fiberRadius)); i < (int)(Math.Sqrt(2) / 2 * (fiberRadius + deltay)); i++)
                        {
                            pDeltaY[index] = i;
                            pDeltaX[index] = (int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                            pDeltaY[index] = i;
                            pDeltaX[index] = -(int)Math.Sqrt((fiberRadius + deltay) * (fiberRadius + deltay) - i * i);
                            index++;
                        }
                    }
                    int[] pointMatrix = new int[ImageWidth * ImageHeight];
                    int[] pointMatrix2 = new int[ImageWidth * ImageHeight];

                    for (int y = centerConnX - scaleFactor3 * 2; y < centerConnX + scaleFactor3 * 2; y++)
                    {
                        for (int x = centerConnY - scaleFactor3 * 2; x < centerConnY + scaleFactor3 * 2; x++)
                        {
                            for (int i = 0; i < index; i++)
                            {
                                if (y + pDeltaX[i] >= 0 && x + pDeltaY[i] > 0 && y + pDeltaX[i] < ImageWidth && x + pDeltaY[i] < ImageHeight)
                                {
                                    // Two weighted scores per candidate: 3 points for a ring pixel
                                    // more than 40 darker than its mean and 1 point for more than
                                    // 6 darker. The brighter-than-mean score uses the same weights
                                    // with 40 and 6.
                                    if (pFilteredMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth] < -40)
                                        pointMatrix[y + x * ImageWidth] += 3;
                                    else if (pFilteredMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth] < -6)
                                        pointMatrix[y + x * ImageWidth] += 1;

                                    if (pFilteredMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth] > 40)
                                        pointMatrix2[y + x * ImageWidth] += 3;
                                    else if (pFilteredMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth] > 6)
                                        pointMatrix2[y + x * ImageWidth] += 1;
                                }
                            }
                        }
                    }
                    // Each score keeps its own best center and radius, compared as score / radius
                    // by cross-multiplying so larger rings gain no advantage from extra points.
                    for (int y = 1; y < ImageHeight - 1; y++)
                    {
                        for (int x = 1; x < ImageWidth - 1; x++)
                        {
                            if (pointMatrix[y * ImageWidth + x] * maxFiberRadius > maxoccurencesXY * fiberRadius)
                            {
                                maxFiberRadius = fiberRadius;
                                maxoccurencesXY = pointMatrix[y * ImageWidth + x];
                                maxpositionXYX = x;
                                maxpositionXYY = y;
                            }
                            if (pointMatrix2[y * ImageWidth + x] * maxFiberRadius2 > maxoccurencesXY2 * fiberRadius)
                            {
                                maxFiberRadius2 = fiberRadius;
                                maxoccurencesXY2 = pointMatrix2[y * ImageWidth + x];
                                maxpositionXYX2 = x;
                                maxpositionXYY2 = y;
                            }
                        }
                    }
                }
                centerConnX = maxpositionXYX;
                centerConnY = maxpositionXYY;
                radiusConn = maxFiberRadius;

                // The dark-ring fit is the default. When the bright-ring score exceeds 400, center
                // and radius are the integer averages of both fits.
                if (maxoccurencesXY2 > 400)
                {
                    centerConnX = (maxpositionXYX + maxpositionXYX2) / 2;
                    centerConnY = (maxpositionXYY + maxpositionXYY2) / 2;
                    radiusConn = (maxFiberRadius + maxFiberRadius2) / 2;
                }

                //add black border check for minme filtering
                int MMcenterconnx = centerConnX;
                int MMcenterconny = centerConnY;
                int MMradiusconn = 50;
                // As in the low-gradient search, the core radius is 50, or half the expected
                // radius when that is below 70.
                if (expectedFiberRadius < 70) MMradiusconn = expectedFiberRadius / 2;

                // On success the core result replaces the ring fit, with twice the radius passed
                // in. This method returns true whether or not the core check succeeds.
                if (BlackBorderMMCoreHoughTransform(ref MMcenterconnx, ref MMcenterconny, ref MMradiusconn))
                {
                    centerConnX = MMcenterconnx;
                    centerConnY = MMcenterconny;
                    radiusConn = MMradiusconn * 2;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scores each 1/8-resolution cell by the product of two maps. One is the bright,
        /// low-gradient pixels within a disk of 0.75 times the expected radius; the other is the
        /// dark pixels on a ring at the expected radius. A peak more than 1.75 times any distant
        /// rival is accepted as the center. The radius is left unchanged, and expectedFiberRadius
        /// is restored from radiusConn before return.
        /// </summary>
        private bool HoughTransformFastOptiTipMT(ref int centerConnX, ref int centerConnY, ref int radiusConn)
        {
            int ImageWidth = imageProperties.ImageWidth, ImageHeight = imageProperties.ImageHeight;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int MinXCenter = imageProperties.MinXCenter;
            int MinYCenter = imageProperties.MinYCenter;

            int[] pDeltaX = new int[4096];
            int[] pDeltaY = new int[4096];

            //another MTHT aprach
            // for MT template, we do not want to miss the lens and also not want to miss the fiber.
            int index = 0;
            int scaleFactor2 = 8;

            int[] pVoteMatrix = new int[ImageWidth / scaleFactor2 * ImageHeight / scaleFactor2];
            int[] postVoteMatrix = new int[ImageWidth / scaleFactor2 * ImageHeight / scaleFactor2];
            int[] multVoteMatrix = new int[ImageWidth / scaleFactor2 * ImageHeight / scaleFactor2];

            int[] thMatrix = new int[ImageWidth * ImageHeight];
            int[] gradientMatrix = new int[ImageWidth * ImageHeight];

            // A single gray threshold, taken from the histogram with the bottom 96 rows excluded,
            // separates bright from dark for both maps.
            double otsu_threshold = FindOptiTipThreshold(96);

            // Scaled to 0.75 only while the disk offsets are built; the field is restored from
            // radiusConn further down, so later searches see the original radius.
            expectedFiberRadius = (int)(0.75 * expectedFiberRadius);

            index = 0;
            // Disk offsets in coarse cells. For r = 93 the scaled radius is 69, and 69 / 8 * 69 /
            // 8 evaluates to 69, so offsets with i² + j² < 69 form a disk of about 8.3 cells.
            for (int deltay = -expectedFiberRadius / scaleFactor2; deltay < (expectedFiberRadius / scaleFactor2) + 1; deltay++)
            {
                for (int i = -expectedFiberRadius / scaleFactor2; i < (expectedFiberRadius / scaleFactor2) + 1; i++)
                {
                    if (deltay * deltay + i * i < expectedFiberRadius / scaleFactor2 * expectedFiberRadius / scaleFactor2)
                    {
                        pDeltaY[index] = i;
                        pDeltaX[index] = deltay;
                        index++;
                    }
                }
            }
            //Overall weight matrix for detecting lens edges
            for (int y = 1; y < ImageWidth / scaleFactor2 - 1; y++)
            {
                // y walks columns and x walks rows; the last 12 coarse rows (96 / 8) are skipped
                // regardless of tip type.
                for (int x = 1; x < ImageHeight / scaleFactor2 - 1 - 96 / scaleFactor2; x++)
                {
                    int nonEdgeCount = 0;
                    for (int dy = -scaleFactor2 / 2; dy < scaleFactor2 / 2; dy++)
                    {
                        for (int dx = -scaleFactor2 / 2; dx < scaleFactor2 / 2; dx++)
                        {
                            int tempcoordx = (y * scaleFactor2 + dy);
                            int tempcoordy = (x * scaleFactor2 + dx);
                            // A pixel counts only if it lies inside the fixed margins, is brighter
                            // than the threshold and has a gradient below 17694.72 (about 1.13
                            // smoothed gray levels).
                            if (tempcoordx > MinXCenter + 20 && tempcoordy > MinYCenter + 20 && tempcoordx < ImageWidth - 20 && tempcoordy < ImageHeight - 20 && pGrayscaleMatrix[tempcoordy * ImageWidth + tempcoordx] > otsu_threshold && pGradientMatrix[tempcoordy * ImageWidth + tempcoordx] < 17694.72)
                            {
                                thMatrix[tempcoordy * ImageWidth + tempcoordx] = 1; //this pixel is not edge pixel    
                                nonEdgeCount += 1; //increment by 1
                            }

                        }
                    }
                    // Spreading the count over the disk gives each cell the number of bright flat
                    // pixels within 0.75 radius of it.
                    for (int i = 0; i < index; i++)
                    {
                        if (y + pDeltaX[i] >= 0 && x + pDeltaY[i] > 0 && y + pDeltaX[i] < ImageWidth / scaleFactor2 && x + pDeltaY[i] < ImageHeight / scaleFactor2)
                            pVoteMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth / scaleFactor2] += nonEdgeCount;
                    }
                }
            }


            // Restores the expected radius, on which HoughTransformFast relies when this search
            // fails and the next strategies run.
            expectedFiberRadius = radiusConn;

            //index for expectedFiberRadius 
            index = 0;
            // Four outline sets for radii r - 2 to r + 1, each scaled to about (r + k) / 8 coarse
            // cells. The i range comes from r alone, and the integer division makes neighbouring
            // outlines nearly coincide.
            for (int y_Fiber = -2; y_Fiber < 2; y_Fiber++)
            {
                for (int i = (int)(-Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor2; i < (int)(Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor2; i++)
                {
                    pDeltaX[index] = i;
                    pDeltaY[index] = (int)Math.Sqrt((double)((expectedFiberRadius + y_Fiber) / scaleFactor2 * (expectedFiberRadius + y_Fiber) / scaleFactor2 - i * i));
                    index++;
                    pDeltaX[index] = i;
                    pDeltaY[index] = -(int)Math.Sqrt((double)((expectedFiberRadius + y_Fiber) / scaleFactor2 * (expectedFiberRadius + y_Fiber) / scaleFactor2 - i * i));
                    index++;
                }
                for (int i = (int)(-Math.Sqrt(2) / 2 * (expectedFiberRadius)) / scaleFactor2; i < (int)(Math.Sqrt(2) / 2 * (expectedFiberRadius + y_Fiber)) / scaleFactor2; i++)
                {
                    pDeltaY[index] = i;
                    pDeltaX[index] = (int)Math.Sqrt((double)((expectedFiberRadius + y_Fiber) / scaleFactor2 * (expectedFiberRadius + y_Fiber) / scaleFactor2 - i * i));
                    index++;
                    pDeltaY[index] = i;
                    pDeltaX[index] = -(int)Math.Sqrt((double)((expectedFiberRadius + y_Fiber) / scaleFactor2 * (expectedFiberRadius + y_Fiber) / scaleFactor2 - i * i));
                    index++;
                }
            }
            for (int y = 1; y < ImageWidth / scaleFactor2 - 1; y++)
            {
                for (int x = 1; x < ImageHeight / scaleFactor2 - 1 - 96 / scaleFactor2; x++)
                {
                    int nonEdgeCount = 0;
                    for (int dy = -scaleFactor2 / 2; dy < scaleFactor2 / 2; dy++)
                    {
                        for (int dx = -scaleFactor2 / 2; dx < scaleFactor2 / 2; dx++)
                        {
                            // Here every pixel below the threshold counts, with no margin or
                            // gradient test.
                            if (pGrayscaleMatrix[y * scaleFactor2 + dx + (x * scaleFactor2 + dy) * ImageWidth] < otsu_threshold)
                            {
                                gradientMatrix[y * scaleFactor2 + dx + (x * scaleFactor2 + dy) * ImageWidth] = 1; //invert the bit values
                                nonEdgeCount += 1;
                            }
                        }
                    }
                    // Spreading over the ring gives each cell the number of dark pixels about one
                    // radius away.
                    for (int i = 0; i < index; i++)
                    {
                        if (y + pDeltaX[i] >= 0 && x + pDeltaY[i] > 0 && y + pDeltaX[i] < ImageWidth / scaleFactor2 && x + pDeltaY[i] < ImageHeight / scaleFactor2)
                            postVoteMatrix[y + pDeltaX[i] + (x + pDeltaY[i]) * ImageWidth / scaleFactor2] += nonEdgeCount;
                    }
                }
            }




            // The product is high only where a bright flat disk is ringed by dark pixels; either
            // map being zero zeroes the cell.
            for (int y = 1; y < ImageWidth / scaleFactor2 - 1; y++)
            {
                for (int x = 1; x < ImageHeight / scaleFactor2 - 1; x++)
                {
                    multVoteMatrix[y + x * ImageWidth / scaleFactor2] = postVoteMatrix[y + x * ImageWidth / scaleFactor2] * pVoteMatrix[y + x * ImageWidth / scaleFactor2];
                }
            }

            //Find best position by template matching
            int maxoccurences = 0;
            int maxpositionX = 0, maxpositionY = 0;
            int totalcount = 0;
            int totalnumbercount = 0;

            maxoccurences = 0;
            maxpositionX = 0;
            maxpositionY = 0;
            totalcount = 0;

            for (int y = 1; y < ImageWidth / scaleFactor2 - 1; y++)
            {
                for (int x = 1; x < ImageHeight / scaleFactor2 - 1; x++)
                {
                    // Columns are the outer loop. The strict > keeps the first maximum, with (0,
                    // 0) when every product is 0.
                    if (multVoteMatrix[y + x * ImageWidth / scaleFactor2] > maxoccurences)
                    {
                        maxoccurences = multVoteMatrix[y + x * ImageWidth / scaleFactor2];
                        maxpositionX = y;
                        maxpositionY = x;
                    }
                }
            }

            double gradientratio = double.MaxValue;

            gradientratio = double.MaxValue;

            for (int y = 1; y < ImageWidth / scaleFactor2 - 1; y++)
            {
                for (int x = 1; x < ImageHeight / scaleFactor2 - 1; x++)
                {
                    // Rivals must be at least 5 cells away in x or y; zero-score cells never lower
                    // the ratio.
                    if (Math.Abs(x - maxpositionY) >= 5 || Math.Abs(y - maxpositionX) >= 5)
                    {
                        if ((maxoccurences) / (double)multVoteMatrix[y + x * ImageWidth / scaleFactor2] < gradientratio)
                        {
                            gradientratio = (maxoccurences) / (double)multVoteMatrix[y + x * ImageWidth / scaleFactor2];
                        }
                    }
                }
            }
            for (int y = Math.Max(1, maxpositionX - 5); y < Math.Min(ImageWidth / scaleFactor2 - 1, maxpositionX + 5); y++)
            {
                for (int x = Math.Max(1, maxpositionY - 5); x < Math.Min(ImageHeight / scaleFactor2 - 1, maxpositionY + 5); x++)
                {
                    totalcount += multVoteMatrix[y + x * ImageWidth / scaleFactor2];
                    totalnumbercount++;
                }
            }
            totalcount /= totalnumbercount;

            // Accepts when the peak beats every distant rival by more than 1.75 and returns the
            // center in full pixels (times 8). The ref radius is left as it came in.
            if (gradientratio > 1.75)
            {
                centerConnX = maxpositionX * scaleFactor2;
                centerConnY = maxpositionY * scaleFactor2;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a gray-level histogram of every column over all rows except the bottom
        /// OVERLAY_SIZE. It finds the level where the darkest 10% of pixels end and the level where
        /// the brightest 40% begin, and returns their integer midpoint as the bright/dark
        /// threshold.
        /// </summary>
        private double FindOptiTipThreshold(int OVERLAY_SIZE)
        {
            int ImageWidth = imageProperties.ImageWidth, ImageHeight = imageProperties.ImageHeight;
            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
            int[] histogram = new int[256];
            int sum, ctsum, count;
            int th1, th2, otsu_count;

            //build histogram
            for (int occuranceX = 0; occuranceX < ImageWidth; occuranceX++)
            {
                // Rows at or below ImageHeight - OVERLAY_SIZE are never counted, so that bottom
                // band cannot shift the threshold.
                for (int occuranceY = 0; occuranceY < ImageHeight - OVERLAY_SIZE; occuranceY++)
                {
                    histogram[pGrayscaleMatrix[occuranceX + occuranceY * ImageWidth]] += 1;
                }
            }

            sum = 0;
            for (int j = 0; j < 256; j++)
            {
                sum += histogram[j];
            }


            //eliminate lowest 10%
            ctsum = 0;
            th1 = 0;
            // th1 is the first gray level at which the cumulative count from the dark end exceeds
            // 10% of all pixels. If the whole image has one value v, th1 is v.
            for (count = 0; count < 256; count++)
            {
                ctsum += histogram[count];
                th1 = count;
                if (ctsum > 0.10 * sum) break;
                histogram[count] = 0;
            }

            //eliminate highest 40%
            ctsum = 0;
            th2 = 0;
            // th2 is the first level, counting down from 255, at which the cumulative count
            // exceeds 40%. The bins zeroed along the way are not read again.
            for (count = 255; count >= 0; count--)
            {
                ctsum += histogram[count];
                th2 = count;
                if (ctsum > 0.40 * sum) break;
                histogram[count] = 0;
            }

            // Integer midpoint of the two levels. For example th1 = 30 and th2 = 150 give a
            // threshold of 90, so pixels above 90 count as bright and those below as dark.
            otsu_count = (th1 + th2) / 2;

            return otsu_count;
        }
    }
}
