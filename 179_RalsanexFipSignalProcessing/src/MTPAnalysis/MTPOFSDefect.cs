/*
 * Finds a circle around the fiber core in a Laplacian-of-Gaussian image and clears nearby entries
 * from a caller's defect array, so that the edge of that circle is not counted as a defect.
 * RemoveDarkCircle drives the work. SelectPixels first turns pLoGMatrix values near the cladding
 * centre into weights in pSelectedLoGPixels. HoughTransformFast then votes those weights into a
 * downsampled accumulator for a fixed radius, accepts a single strong peak, and refines the centre
 * and radius at full resolution. Any ring that is found is then used to zero defect pixels by LoG
 * range. setNewMTPTip, setMPOTransceiver and setUsableRegionMask must be called before
 * RemoveDarkCircle, because they change the thresholds, the ring shapes and the radius it uses.
 */
using System;

using Ralsanex.Fip2;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Classe para calcular presença de tricas 
    /// </summary>
    class MTPOFSDefect
    { 
        #region Constants ------------------------------------------------------------------------
        const int FIXED_POINT_FACTOR = 128;
        #endregion

        #region Variables ------------------------------------------------------------------------
        private ImageProperties imageProperties;
        private CladdingProperties claddingProperties;

        /// <summary>
        /// Radius in full-resolution pixels used for the coarse Hough circle, and also the centre
        /// of the radius range tried during refinement. It is 45 for the default tip and 46 for the
        /// new tip.
        /// </summary>
        private int radius;
        /// <summary>
        /// One byte per pixel, indexed x + y * ImageWidth, where nonzero means usable. Only the
        /// new-tip branch of SelectPixels reads it.
        /// </summary>
        byte[] pUsableRegionMask;
        int[] pLoGMatrix;
        /// <summary>
        /// Per-pixel vote weights, indexed x + y * ImageWidth. SelectPixels writes them and
        /// HoughTransformFast reads them. The array is never reset between calls, so any pixel a
        /// pass does not write keeps its earlier value.
        /// </summary>
        int[] pSelectedLoGPixels;
        bool newMTPTip;
        /// <summary>
        /// Read only by RemoveDarkCircle, and only in the new-tip branch after the found core lies
        /// within 23 px of the cladding centre.
        /// </summary>
        bool isMPOTransceiver;
        #endregion

        #region Constructors ---------------------------------------------------------------------

        /// <summary>
        /// pLoGMatrix is held as the same array the caller passed in. It is indexed x + y *
        /// ImageWidth and treated as fixed-point LoG responses.
        /// </summary>
        public MTPOFSDefect(ImageProperties imageProperties, CladdingProperties claddingProperties, int[] pLoGMatrix)
        {
            this.imageProperties = imageProperties;
            this.claddingProperties = claddingProperties;

            this.newMTPTip = false;
            this.isMPOTransceiver = false;

            this.pLoGMatrix = pLoGMatrix;

            // Until setUsableRegionMask replaces it, every pixel counts as usable.
            this.pUsableRegionMask = new byte[imageProperties.TotalPixels];
            for (int i = 0; i < imageProperties.TotalPixels; ++i)
                this.pUsableRegionMask[i] = 1;

            this.pSelectedLoGPixels = new int[imageProperties.TotalPixels];

            // newMTPTip is always false at this point, so the constructor always sets 45. Calling
            // setNewMTPTip later sets radius again for the chosen tip.
            if (newMTPTip)
                radius = 46;
            else
                radius = 45;
        }

        #endregion

        #region Metodos ------------------------------------------------------------------------
        /// <summary>
        /// Função que marca as áreas que serão usadas na detecção de tricas
        /// </summary>
        /// <param name="pUsableRegionMask">pUsableRegionMask</param>
        public void setUsableRegionMask(byte[] pUsableRegionMask)
        {
            // Keeps the caller's array, so later changes the caller makes to it are seen here. Its
            // length must cover every index x + y * ImageWidth inside the selection window.
            this.pUsableRegionMask = pUsableRegionMask;
        }

        /// <summary>
        /// Call this before RemoveDarkCircle. It switches thresholds, the Hough decimation
        /// factor and radius.
        /// </summary>
        public void setNewMTPTip(bool newMTPTip)
        {
            this.newMTPTip = newMTPTip;
            if (newMTPTip)
                radius = 46;
            else
                radius = 45;
        }

        public void setMPOTransceiver(bool mpoTransceiver)
        {
            // Only selects between the two ring sets in the new-tip branch of RemoveDarkCircle.
            this.isMPOTransceiver = mpoTransceiver;
        }

        /// <summary>
        /// Função que remove dos defeitos os pixels do círculo escuro em torno do núcleo
        /// </summary>
        /// <param name="pSelectedDefectsPixels">Matriz [imageWidth][imageHeight] com as posições das trincas</param>
        /// <param name="medianGrayscale">Parametro da imagem em escala de cinza</param>
        public void RemoveDarkCircle(int[] pSelectedDefectsPixels, int medianGrayscale)
        {
            // Sets pSelectedDefectsPixels entries to 0 and changes nothing else. For the new tip
            // only a dark ring is searched for. For the default tip, a white ring is tried when
            // the dark search fails.
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;

            int centerX = claddingProperties.CenterConnX;
            int centerY = claddingProperties.CenterConnY;
			
            // These stay 0 unless HoughTransformFast succeeds and overwrites them through the ref
            // arguments.
            int centerCoreX = 0;
            int centerCoreY = 0;
            int radiusCore = 0;


            SelectPixels(CoreCircleColor.CoreCicleDark);

            if (HoughTransformFast(ref centerCoreX, ref centerCoreY, ref radiusCore))
            {
                // With the new tip, a failed dark search leaves the defect array untouched,
                // because the white retry below is guarded by !newMTPTip.
                if (newMTPTip)
                {                    
                    // 529 is 23 squared, so the ring is used only when its centre lies within 23
                    // px of the cladding centre. Otherwise nothing is cleared.
                    if ((centerCoreX - centerX) * (centerCoreX - centerX) + 
                        (centerCoreY - centerY) * (centerCoreY - centerY) < 529)
                    {                        
                        if (isMPOTransceiver)
                        {
                            // Rings scale with the refined radiusCore. For radiusCore 46 the main
                            // ring runs from about 20.7 to 66.7 px, with LoG in (-25600, 32000].
                            for (int i = 0; i < imageWidth; ++i)
                                for (int j = 0; j < imageHeight; ++j)
                                {
                                    int r2CenterCore = (i - centerCoreX) * (i - centerCoreX) + (j - centerCoreY) * (j - centerCoreY);

                                    // The int squared distance is compared with a double product,
                                    // and 0.45 * r * 0.45 * r equals (0.45 r) squared, so no
                                    // square root is needed.
                                    if (r2CenterCore >= 0.45 * radiusCore * 0.45 * radiusCore &&
                                        r2CenterCore < 1.45 * radiusCore * 1.45 * radiusCore)
                                    {
                                        if (pLoGMatrix[i + j * imageWidth] > -25600 &&
                                            pLoGMatrix[i + j * imageWidth] <= 32000)
                                            pSelectedDefectsPixels[i + j * imageWidth] = 0;
                                    }
                                    else if (r2CenterCore >= 0.4 * radiusCore * 0.4 * radiusCore &&
                                        r2CenterCore < 1.4 * radiusCore * 1.4 * radiusCore)
                                    {
                                        // This else branch is reached only outside 0.45r–1.45r.
                                        // Combined with the 0.4r–1.4r test, it covers only the
                                        // thin band from 0.4r to 0.45r, which gets the narrower
                                        // LoG range of ±11520.
                                        if (pLoGMatrix[i + j * imageWidth] > -11520 &&
                                            pLoGMatrix[i + j * imageWidth] <= 11520)
                                            pSelectedDefectsPixels[i + j * imageWidth] = 0;
                                    }
                                }
                        }
                        else
                        {
                            // Non-MPO variant: a narrower main ring from 0.75r to 1.3r, which also
                            // requires the pixel to be brighter than medianGrayscale - 55.
                            for (int i = 0; i < imageWidth; ++i)
                                for (int j = 0; j < imageHeight; ++j)
                                {
                                    int r2CenterCore = (i - centerCoreX) * (i - centerCoreX) + (j - centerCoreY) * (j - centerCoreY);

                                    if (r2CenterCore >= 0.75 * radiusCore * 0.75 * radiusCore &&
                                        r2CenterCore < 1.3 * radiusCore * 1.3 * radiusCore)
                                    {
                                        if (pLoGMatrix[i + j * imageWidth] > -25600 &&
                                            pLoGMatrix[i + j * imageWidth] <= 32000 &&
                                            pGrayscaleMatrix[i + j * imageWidth] > medianGrayscale - 55)
                                            pSelectedDefectsPixels[i + j * imageWidth] = 0;
                                    }
                                    else if (r2CenterCore >= 0.4 * radiusCore * 0.4 * radiusCore &&
                                        r2CenterCore < 1.4 * radiusCore * 1.4 * radiusCore)
                                    {
                                        // This covers 0.4r–0.75r and 1.3r–1.4r, the parts of the
                                        // wider band outside the main ring.
                                        if (pLoGMatrix[i + j * imageWidth] > -11520 &&
                                            pLoGMatrix[i + j * imageWidth] <= 11520)
                                            pSelectedDefectsPixels[i + j * imageWidth] = 0;
                                    }
                                }
                        }
                    }
                }
                else if ((centerCoreX - centerX) * (centerCoreX - centerX) + 
                    (centerCoreY - centerY) * (centerCoreY - centerY) < 225)
                {
                    // The default tip uses fixed ring radii in pixels around the found centre and
                    // ignores radiusCore. Here 225 is 15 squared, so the centre must lie within 15
                    // px.
                    for (int i = 0; i < imageWidth; ++i)
                        for (int j = 0; j < imageHeight; ++j)
                        {
                            int r2CenterCore = (i - centerCoreX) * (i - centerCoreX) + (j - centerCoreY) * (j - centerCoreY);

                            // Ring from 36 to 49.5 px, which clears only positive LoG values
                            // strictly between 3904 and 15360.
                            if (r2CenterCore > 36 * 36 &&
                                r2CenterCore < 49.5 * 49.5)
                            {  
                                if (pLoGMatrix[i + j * imageWidth] > 3904 &&
                                    pLoGMatrix[i + j * imageWidth] < 15360)
                                    pSelectedDefectsPixels[i + j * imageWidth] = 0;
                            }
                            // This is a separate test, not an else. The 14.93–60.75 px ring
                            // contains the ring above, so a pixel there can pass either test.
                            // Values in (-19200, 19200] are cleared.
                            if (r2CenterCore >= 14.93 * 14.93 &&
                                r2CenterCore < 60.75 * 60.75)
                            {
                                if (pLoGMatrix[i + j * imageWidth] > -19200  &&
                                    pLoGMatrix[i + j * imageWidth] <= 19200)
                                    pSelectedDefectsPixels[i + j * imageWidth] = 0;
                            }
                        }
                }
            }
            else if (!newMTPTip)
            {
                // The second pass selects strongly negative LoG pixels instead and runs the same
                // Hough search. The clearing rules are the same as for the dark ring.
                SelectPixels(CoreCircleColor.CoreCicleWhite);

                if (HoughTransformFast(ref centerCoreX, ref centerCoreY, ref radiusCore))
                {
                    if ((centerCoreX - centerX) * (centerCoreX - centerX) + 
                        (centerCoreY - centerY) * (centerCoreY - centerY) < 225)
                    {
                        for (int i = 0; i < imageWidth; ++i)
                            for (int j = 0; j < imageHeight; ++j)
                            {
                                int r2CenterCore = (i - centerCoreX) * (i - centerCoreX) + (j - centerCoreY) * (j - centerCoreY);

                                if (r2CenterCore > 36 * 36 &&
                                    r2CenterCore < 49.5 * 49.5)
                                {  
                                    if (pLoGMatrix[i + j * imageWidth] > 3904 &&
                                        pLoGMatrix[i + j * imageWidth] < 15360)
                                        pSelectedDefectsPixels[i + j * imageWidth] = 0;
                                }
                                if (r2CenterCore >= 14.93 * 14.93 &&
                                    r2CenterCore < 60.75 * 60.75)
                                {
                                    if (pLoGMatrix[i + j * imageWidth] > -19200 &&
                                        pLoGMatrix[i + j * imageWidth] <= 19200)
                                        pSelectedDefectsPixels[i + j * imageWidth] = 0;
                                }
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Função que marca os pixels de acordo com a forma e cor estimada da trinca
        /// </summary>
        /// <param name="coreCircleColor">cor do circulo principal da trinca (escuro ou claro)</param>
        private void SelectPixels(CoreCircleColor coreCircleColor)
        {
            // Marks candidate circle pixels in pSelectedLoGPixels within the window MinXCenter ≤ x
            // < MaxXCenter, MinYCenter ≤ y < MaxYCenter, measured around the cladding centre.
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            int centerX = claddingProperties.CenterConnX;
            int centerY = claddingProperties.CenterConnY;

            int xMinSelect = imageProperties.MinXCenter;
            int xMaxSelect = imageProperties.MaxXCenter;
            int yMinSelect = imageProperties.MinYCenter;
            int yMaxSelect = imageProperties.MaxYCenter;			

            // The new tip ignores coreCircleColor and grades both LoG signs. It only writes pixels
            // in the 27.5–55 px annulus that are usable and pass a threshold, and all other pixels
            // keep their values.
            if (newMTPTip)
            {
                for (int i = xMinSelect; i < xMaxSelect; ++i)
                    for (int j = yMinSelect; j < yMaxSelect; ++j)
                    {
                        int r2 = (i - centerX) * (i - centerX) + (j - centerY) * (j - centerY);

                        if (r2 < 55 * 55 &&
                            r2 > 27.5 * 27.5 &&
						    pUsableRegionMask[i + j * imageWidth] != 0)
						{
                            // Absolute LoG above 3840 gets weight 2. Absolute LoG between 2048 and
                            // 3840 gets weight 1, because larger values were caught first. For
                            // example, 3000 gives 1, -5000 gives 2, and 1000 writes nothing.
                            if (pLoGMatrix[i + j * imageWidth] > 3840)
                                pSelectedLoGPixels[i + j * imageWidth] = 2;
                            else if (pLoGMatrix[i + j * imageWidth] < -3840)
                                pSelectedLoGPixels[i + j * imageWidth] = 2;
                            else if (pLoGMatrix[i + j * imageWidth] > 2048 &&
                                     pLoGMatrix[i + j * imageWidth] < 10240)
                                pSelectedLoGPixels[i + j * imageWidth] = 1;
                            else if (pLoGMatrix[i + j * imageWidth] < -2048 &&
                                     pLoGMatrix[i + j * imageWidth] > -10240)
                                pSelectedLoGPixels[i + j * imageWidth] = 1;
                        }
                    }
            }
            else
            {
                // Default tip: a binary mark inside a 77 px disk. Dark selects LoG > 3904 and
                // white selects LoG < -3904, and every other pixel in the disk is set to 0.
                if (coreCircleColor == CoreCircleColor.CoreCicleDark)
                {
                    for (int i = xMinSelect; i < xMaxSelect; ++i)
                        for (int j = yMinSelect; j < yMaxSelect; ++j)
                        {
                            if ((i - centerX) * (i - centerX) +
                                (j - centerY) * (j - centerY) < 77 * 77)
                            {
                                if (pLoGMatrix[i + j * imageWidth] > 3904)
                                    pSelectedLoGPixels[i + j * imageWidth] = 1;
                                else
                                    pSelectedLoGPixels[i + j * imageWidth] = 0;
                            }
                        }
                }
                else
                {
                    for (int i = xMinSelect; i < xMaxSelect; ++i)
                        for (int j = yMinSelect; j < yMaxSelect; ++j)
                        {
                            if ((i - centerX) * (i - centerX) +
                                (j - centerY) * (j - centerY) < 77 * 77)
                            {
                                if (pLoGMatrix[i + j * imageWidth] < -3904)
                                    pSelectedLoGPixels[i + j * imageWidth] = 1;
                                else
                                    pSelectedLoGPixels[i + j * imageWidth] = 0;
                            }
                        }
                }
            }
        }
        
        /// <summary>
        /// Detecta a posição e o raio do círculo do núcleo em pixels
        /// </summary>
        /// <param name="centerCoreX">Posição X do centro</param>
        /// <param name="centerCoreY">Posição Y do centro</param>
        /// <param name="radiusCore">raio</param>
        private bool HoughTransformFast(ref int centerCoreX, ref int centerCoreY, ref int radiusCore)
        {
            // Two-stage circle search. A coarse vote runs over cells of sizeReduction ×
            // sizeReduction pixels for the fixed radius. The peak must then pass a strength and
            // uniqueness test. Finally an 8 × 8 pixel neighbourhood around the peak is searched
            // over radius ± 10 at full resolution. The method returns true and writes all three
            // ref values only when the peak is accepted.
            int imageWidth = imageProperties.ImageWidth;
            int imageHeight = imageProperties.ImageHeight;

            int xMinSelect = imageProperties.MinXCenter;
            int xMaxSelect = imageProperties.MaxXCenter;
            int yMinSelect = imageProperties.MinYCenter;
            int yMaxSelect = imageProperties.MaxYCenter;

            int aVec = 0, bVec = 0;
            // Holds the coarse circle offsets. The counts reached here are at most 128, well below
            // 2048.
            int[] aCoordenates = new int[2 * 1024];
            int[] bCoordenates = new int[2 * 1024];
            int coordenatesCounter = 0;
            // Cells are 2 × 2 pixels for the default tip and 8 × 8 for the new tip.
            int sizeReduction = 2;
            if (newMTPTip)
                sizeReduction = 8;
            // Integer division runs left to right, so the size is ((W / s) * H) / s, and cells are
            // indexed a + (b * W) / s.
            int[] pAccumulationMatrix = new int[imageWidth / sizeReduction *
                imageHeight / sizeReduction];
            coordenatesCounter = 0;

            // Runs once, with i = 0.
            for (int i = 0; i < 1; ++i)
            {

                // Offsets cover the half of each arc where |a| ≤ |b|, and the loop below covers
                // the other half. For radius 45 and s = 2, aVec runs from -16 to 15, giving 64
                // entries per loop and 128 in total. For radius 46 and s = 8, aVec runs from -4 to
                // 3.
                for (aVec = (int)((-Math.Sqrt(2) / 2 * radius) - 1) / sizeReduction; aVec < (int)((Math.Sqrt(2) / 2 * radius) + 1) / sizeReduction; aVec++)
                {
                    aCoordenates[coordenatesCounter] = aVec;
                    // With integer division the squared reduced radius is ((45 / 2) * 45) / 2 =
                    // 495 for radius 45, and ((46 / 8) * 46) / 8 = 28 for the new tip.
                    bCoordenates[coordenatesCounter] = (int)Math.Sqrt((radius + i) / sizeReduction * (radius + i) / sizeReduction - aVec * aVec);
                    ++coordenatesCounter;
                    aCoordenates[coordenatesCounter] = aVec;
                    bCoordenates[coordenatesCounter] = (int)(-Math.Sqrt((radius + i) / sizeReduction * (radius + i) / sizeReduction - aVec * aVec));
                    ++coordenatesCounter;
                }

                for (bVec = (int)((-Math.Sqrt(2) / 2 * radius) - 1) / sizeReduction; bVec < (int)((Math.Sqrt(2) / 2 * radius) + 1) / sizeReduction; bVec++)
                {
                    bCoordenates[coordenatesCounter] = bVec;
                    aCoordenates[coordenatesCounter] = (int)Math.Sqrt((radius + i) / sizeReduction * (radius + i) / sizeReduction - bVec * bVec);
                    ++coordenatesCounter;
                    bCoordenates[coordenatesCounter] = bVec;
                    aCoordenates[coordenatesCounter] = (int)(-Math.Sqrt((radius + i) / sizeReduction * (radius + i) / sizeReduction - bVec * bVec));
                    ++coordenatesCounter;
                }
            }

            int sizeReductionSquare = sizeReduction * sizeReduction;
            // Each interior cell's weight is the sum of positive pSelectedLoGPixels over its pixel
            // block. For s = 2 that is pixels 2a-1..2a, and for s = 8 it is pixels 8a-4..8a+3.
            for (aVec = xMinSelect / sizeReduction + 1; aVec < xMaxSelect / sizeReduction - 1; ++aVec)
            {
                for (bVec = yMinSelect / sizeReduction + 1; bVec < yMaxSelect / sizeReduction - 1; ++bVec)
                {
                    int weight = 0;

                    for (int i = -sizeReduction / 2; i < sizeReduction / 2; ++i)
                    {

                        for (int j = -sizeReduction / 2; j < sizeReduction / 2; ++j)
                        {
                            if (pSelectedLoGPixels[aVec * sizeReduction + i + (bVec * sizeReduction + j) * imageWidth] > 0)
                            {
                                weight += pSelectedLoGPixels[aVec * sizeReduction + i + (bVec * sizeReduction + j) * imageWidth];
                            }
                        }
                    }

                    if (sizeReduction == 1)
                    {
                        if (pSelectedLoGPixels[aVec + bVec * imageWidth] > 0)
                            ++weight;
                    }

                    // The cell adds its weight to every centre cell lying one reduced radius away,
                    // so centres of rings of selected pixels collect the most.
                    for (int i = 0; i < coordenatesCounter; ++i)
                    {
                        // Votes falling outside the accumulator are dropped, and so are votes for
                        // row 0.
                        if (aVec + aCoordenates[i] >= 0 && 
                            bVec + bCoordenates[i] > 0 && 
                            aVec + aCoordenates[i] < imageWidth / sizeReduction && 
                            bVec + bCoordenates[i] < imageHeight / sizeReduction)
                            {
                                pAccumulationMatrix[aVec + aCoordenates[i] + 
                                    (bVec + bCoordenates[i]) *
                                    imageWidth / sizeReduction] += weight;
                            }
                    }
                }
            }

            int maxWeight = 0;
            int meanWeight = 0;

            int maxAVec = 0;
            int maxBVec = 0;

            // Peak search over interior cells. Because the comparison is a strict >, ties keep the
            // first cell in scan order (lowest a, then lowest b). If every cell is 0, the peak is
            // cell (0, 0) with weight 0.
            for (aVec = 1; aVec < imageWidth / sizeReduction - 1; ++aVec)
            {
                for (bVec = 1; bVec < imageHeight / sizeReduction - 1; ++bVec)
                {
                    if (pAccumulationMatrix[aVec + bVec * imageWidth / sizeReduction] > maxWeight)
                    {
                        maxWeight = pAccumulationMatrix[aVec + bVec * imageWidth / sizeReduction];
                        maxAVec = aVec;
                        maxBVec = bVec;
                    }
                }
            }

            // Mean over the 10 × 10 cells from max - 5 to max + 4, clipped to the interior and
            // including the peak itself.
            int meanWeightValue = 0;

            for (aVec = Math.Max(1, maxAVec - 5);
                 aVec < Math.Min((imageWidth / sizeReduction) - 1, maxAVec + 5);
                 ++aVec)
            {
                for (bVec = Math.Max(1, maxBVec - 5);
                    bVec < Math.Min((imageHeight / sizeReduction) - 1, maxBVec + 5);
                    ++bVec)
                {
                    meanWeightValue += pAccumulationMatrix[aVec + bVec * imageWidth / sizeReduction];
                    ++meanWeight;
                }
            }

            if (meanWeight > 0) meanWeightValue /= meanWeight;

            if (newMTPTip)
            {
                int peakWeight = maxWeight;
                // Both values are scaled by 1.28, so the ratio tests change only by truncation.
                // The absolute > 200 test becomes easier to pass. For example, peak 180 and mean
                // 60 become 230 and 76; 230 exceeds 2.6 × 76 = 197.6 and 200, so the peak is
                // accepted.
                maxWeight = (int)(maxWeight * 1.28);
                meanWeightValue = (int)(meanWeightValue * 1.28);

                if ((maxWeight > 2.6 * meanWeightValue && maxWeight > 200) ||
                    maxWeight > 10 * meanWeightValue)
                {
                    bool findError = false;
                    // Uniqueness test. The peak is rejected if any cell at least 7 cells away
                    // holds more than 80% of the unscaled peak. For example, with peak 300, a cell
                    // 8 cells away holding 250 (83%) rejects it.
                    for (aVec = xMinSelect / sizeReduction; aVec < xMaxSelect / sizeReduction - 1; ++aVec)
                    {
                        for (bVec = yMinSelect / sizeReduction; bVec < yMaxSelect / sizeReduction - 1; ++bVec)
                        {
                            // 49 is 7 squared, so cells within 7 cells of the peak are skipped.
                            if (Math.Pow(aVec - maxAVec, 2) + Math.Pow(bVec - maxBVec, 2) < 49)
                                continue;

                            if (((double)pAccumulationMatrix[aVec + bVec * imageWidth / sizeReduction] /
                                (double)peakWeight) * 100 > 80)
                                findError = true;
                        }
                    }

                    if (!findError)
                    {
                        // Converts the coarse cell back to full-resolution pixels. Refinement then
                        // tries the 8 × 8 centres from centre - 4 to centre + 3 on each axis.
                        centerCoreX = maxAVec * sizeReduction;
                        centerCoreY = maxBVec * sizeReduction;

                        sizeReduction = 8;

                        int maxWeightFine = 0, bestCenterXFine = 0, bestCenterYFine = 0, bestRadiusFine = 0;
                        int[] apCoordenatesFine = new int[1024];
                        int[] bpCoordenatesFine = new int[1024];

                        // Tries 21 radii, for example 35 to 55 when radius is 45.
                        for (int ajust = radius - 10; ajust <= radius + 10; ++ajust)
                        {
                            //Coordenadas aCoordenates e bCoordenates do raio do "circulo"
                            coordenatesCounter = 0;
                            for (int i = 0; i < 1; ++i)
                            {

                                // These are full-resolution offsets. For ajust 45, aVec runs from
                                // -32 to 31, giving 256 offsets. The largest radius, 56, gives
                                // 320, which fits in 1024.
                                for (aVec = (int)((-Math.Sqrt(2) / 2 * ajust) - 1); aVec < (int)((Math.Sqrt(2) / 2 * ajust) + 1); aVec++)
                                {
                                    apCoordenatesFine[coordenatesCounter] = aVec;
                                    bpCoordenatesFine[coordenatesCounter] = (int)Math.Sqrt((ajust + i) * (ajust + i) - aVec * aVec);
                                    ++coordenatesCounter;
                                    apCoordenatesFine[coordenatesCounter] = aVec;
                                    bpCoordenatesFine[coordenatesCounter] = (int)(-Math.Sqrt((ajust + i) * (ajust + i) - aVec * aVec));
                                    ++coordenatesCounter;
                                }

                                for (bVec = (int)((-Math.Sqrt(2) / 2 * ajust) - 1); bVec < (int)((Math.Sqrt(2) / 2 * ajust) + 1); bVec++)
                                {
                                    bpCoordenatesFine[coordenatesCounter] = bVec;
                                    apCoordenatesFine[coordenatesCounter] = (int)Math.Sqrt((ajust + i) * (ajust + i) - bVec * bVec);
                                    ++coordenatesCounter;
                                    bpCoordenatesFine[coordenatesCounter] = bVec;
                                    apCoordenatesFine[coordenatesCounter] = (int)(-Math.Sqrt((ajust + i) * (ajust + i) - bVec * bVec));
                                    ++coordenatesCounter;
                                }
                            }

                            int[] tempMaxima = new int[sizeReduction * sizeReduction];
                            for (aVec = 0; aVec < sizeReduction; ++aVec)
                            {
                                for (bVec = 0; bVec < sizeReduction; ++bVec)
                                {
                                    for (int i = 0; i < coordenatesCounter; ++i)
                                    {   
                                        if (centerCoreX - sizeReduction / 2 + aVec + apCoordenatesFine[i] >= 0 &&
                                            centerCoreY - sizeReduction / 2 + bVec + bpCoordenatesFine[i] > 0 &&
                                            centerCoreX - sizeReduction / 2 + aVec + apCoordenatesFine[i] < imageWidth &&
                                            centerCoreY - sizeReduction / 2 + bVec + bpCoordenatesFine[i] < imageHeight &&
                                            pSelectedLoGPixels[centerCoreX - sizeReduction / 2 + aVec + apCoordenatesFine[i] + 
                                            (centerCoreY - sizeReduction / 2 + bVec + bpCoordenatesFine[i]) *
                                            imageWidth] > 0)
                                        {
                                            // Refinement counts how many selected circle points
                                            // land on marked pixels. It ignores the weights 1 and
                                            // 2.
                                            tempMaxima[aVec + bVec * sizeReduction]++;
                                        }
                                    }
                                }
                            }

                            for (aVec = 0; aVec < sizeReduction; ++aVec)
                            {
                                for (bVec = 0; bVec < sizeReduction; ++bVec)
                                {
                                    // The strict > keeps the first best candidate, trying smaller
                                    // radii first, then lower x, then lower y. If every count is
                                    // 0, the best values stay 0, 0, 0 and are still returned with
                                    // true.
                                    if (tempMaxima[aVec + bVec * sizeReduction] > maxWeightFine)
                                    {
                                        maxWeightFine = tempMaxima[aVec + bVec * sizeReduction];
                                        bestCenterXFine = aVec - sizeReduction / 2 + centerCoreX;
                                        bestCenterYFine = bVec - sizeReduction / 2 + centerCoreY;
                                        bestRadiusFine = ajust;
                                    }
                                }
                            }
                        }

                        centerCoreX = bestCenterXFine;
                        centerCoreY = bestCenterYFine;
                        radiusCore = bestRadiusFine;

                        return true;
                    }
                }
            }
            else if ((maxWeight > 3 * meanWeightValue && maxWeight > 200) ||
                     maxWeight > 12 * meanWeightValue)
            {
                // Default tip. The unscaled peak passed the test max > 3 × mean and > 200, or max
                // > 12 × mean. The 7-cell, 80% uniqueness rule then applies against maxWeight.
                bool findError = false;
                for (aVec = xMinSelect / sizeReduction; aVec < xMaxSelect / sizeReduction - 1; ++aVec)
                {
                    for (bVec = yMinSelect / sizeReduction; bVec < yMaxSelect / sizeReduction - 1; ++bVec)
                    {
                        if (Math.Pow(aVec - maxAVec, 2) + Math.Pow(bVec - maxBVec, 2) < 49)
                            continue;

                        if (((double)pAccumulationMatrix[aVec + bVec * imageWidth / sizeReduction] /
                            (double)maxWeight) * 100 > 80)
                            findError = true;
                    }
                }

                if (!findError)
                {
                    centerCoreX = maxAVec * sizeReduction;
                    centerCoreY = maxBVec * sizeReduction;

                    // From here the refinement is the same as in the new-tip branch. The 8 × 8
                    // window and radius ± 10 apply whatever the coarse cell size was.
                    sizeReduction = 8;

                    int maxWeightFine = 0, bestCenterXFine = 0, bestCenterYFine = 0, bestRadiusFine = 0;
                    int[] apCoordenatesFine = new int[1024];
                    int[] bpCoordenatesFine = new int[1024];

                    for (int ajust = radius - 10; ajust <= radius + 10; ++ajust)
                    {
                        //Coordenadas aCoordenates e bCoordenates do raio do "circulo"
                        coordenatesCounter = 0;
                        for (int i = 0; i < 1; ++i)
                        {

                            for (aVec = (int)((-Math.Sqrt(2) / 2 * ajust) - 1); aVec < (int)((Math.Sqrt(2) / 2 * ajust) + 1); aVec++)
                            {
                                apCoordenatesFine[coordenatesCounter] = aVec;
                                bpCoordenatesFine[coordenatesCounter] = (int)Math.Sqrt((ajust + i) * (ajust + i) - aVec * aVec);
                                ++coordenatesCounter;
                                apCoordenatesFine[coordenatesCounter] = aVec;
                                bpCoordenatesFine[coordenatesCounter] = (int)(-Math.Sqrt((ajust + i) * (ajust + i) - aVec * aVec));
                                ++coordenatesCounter;
                            }

                            for (bVec = (int)((-Math.Sqrt(2) / 2 * ajust) - 1); bVec < (int)((Math.Sqrt(2) / 2 * ajust) + 1); bVec++)
                            {
                                bpCoordenatesFine[coordenatesCounter] = bVec;
                                apCoordenatesFine[coordenatesCounter] = (int)Math.Sqrt((ajust + i) * (ajust + i) - bVec * bVec);
                                ++coordenatesCounter;
                                bpCoordenatesFine[coordenatesCounter] = bVec;
                                apCoordenatesFine[coordenatesCounter] = (int)(-Math.Sqrt((ajust + i) * (ajust + i) - bVec * bVec));
                                ++coordenatesCounter;
                            }
                        }

                        int[] tempMaxima = new int[sizeReduction * sizeReduction];
                        for (aVec = 0; aVec < sizeReduction; ++aVec)
                        {
                            for (bVec = 0; bVec < sizeReduction; ++bVec)
                            {
                                for (int i = 0; i < coordenatesCounter; ++i)
                                {
                                    if (centerCoreX - sizeReduction / 2 + aVec + apCoordenatesFine[i] >= 0 &&
                                        centerCoreY - sizeReduction / 2 + bVec + bpCoordenatesFine[i] > 0 &&
                                        centerCoreX - sizeReduction / 2 + aVec + apCoordenatesFine[i] < imageWidth &&
                                        centerCoreY - sizeReduction / 2 + bVec + bpCoordenatesFine[i] < imageHeight &&
                                        pSelectedLoGPixels[centerCoreX - sizeReduction / 2 + aVec + apCoordenatesFine[i] + 
                                        (centerCoreY - sizeReduction / 2 + bVec + bpCoordenatesFine[i]) *
                                        imageWidth] > 0)
                                    {
                                        tempMaxima[aVec + bVec * sizeReduction]++;
                                    }
                                }
                            }
                        }
                                   
                        for (aVec = 0; aVec < sizeReduction; ++aVec)
                        {
                            for (bVec = 0; bVec < sizeReduction; ++bVec)
                            {
                                if (tempMaxima[aVec + bVec * sizeReduction] > maxWeightFine)
                                {
                                    maxWeightFine = tempMaxima[aVec + bVec * sizeReduction];
                                    bestCenterXFine = aVec - sizeReduction / 2 + centerCoreX;
                                    bestCenterYFine = bVec - sizeReduction / 2 + centerCoreY;
                                    bestRadiusFine = ajust;
                                }
                            }
                        }
                    }
                    
                    centerCoreX = bestCenterXFine;
                    centerCoreY = bestCenterYFine;
                    radiusCore = bestRadiusFine;

                    return true;
                }
            }

            // On rejection the ref arguments keep the values the caller passed.
            return false;
        }
        #endregion
    }
}
