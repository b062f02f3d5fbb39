/*
 * Turns a full-resolution grayscale frame into the reduced maps used for fiber discovery, in a
 * fixed order. Decimate sums 3x3 pixel blocks into a smaller grid, and Filter estimates the local
 * background with a 49x49 box mean. ComputeGrayscaleRatio then expresses each cell relative to
 * that background in fixed point, and ComputeGradient takes Sobel derivatives of the relative map.
 * Each step reads the array produced by the previous step, all arrays share the xsize row stride,
 * and margins a step does not reach are left as the caller allocated them.
 */
namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    class DiscoveryPreparation
    {
        /// <summary>
        /// Each output cell (j, i) is the sum of the 3x3 source pixels centred on (j*DECIMATION,
        /// i*DECIMATION), so values range from 0 to 9*255 = 2295. Starting DECIMATION cells in from
        /// each edge keeps the -1 and +1 offsets inside the source.
        /// </summary>
        public static void Decimate(byte[] pGrayscaleImage, int width, int height, int DECIMATION, int[] pDecimatedImage, int xsize, int ysize)
        {
            for (int i = DECIMATION; i < ysize - DECIMATION; i++)
                for (int j = DECIMATION; j < xsize - DECIMATION; j++)
                {
                    int aux = 0;
                    for (int k = -1; k < 2; k++)
                        for (int l = -1; l < 2; l++)
                            aux += pGrayscaleImage[j * DECIMATION + l + (i * DECIMATION + k) * width];

                    pDecimatedImage[j + i * xsize] = aux;
                }
        }

        /// <summary>
        /// Computes a separable box mean. First a sliding horizontal sum of 49 samples per row goes
        /// into cache, then a sliding vertical sum of 49 cache rows goes into pBackgroundConv, then
        /// each sum is divided by 49*49 = 2401. The border the window cannot reach is then filled
        /// by copying nearby computed values.
        /// </summary>
        public static void Filter(int[] pDecimatedImage, int xsize, int ysize, int[] pBackgroundConv)
        {
            const int HALF_CONV_KERNEL = 24;
            int[] cache = new int[xsize * ysize];

            int linhaInicial = 2 * HALF_CONV_KERNEL + 1;
            int colunaInicial = 2 * HALF_CONV_KERNEL + 1;

            int linhaFinal = ysize - 2 * HALF_CONV_KERNEL - 1;
            int colunaFinal = xsize - 2 * HALF_CONV_KERNEL - 1;

            // Acumula colunas dentro da imagem
            for (int i = linhaInicial - HALF_CONV_KERNEL; i < linhaFinal + HALF_CONV_KERNEL; i++)
            {
                cache[(colunaInicial - HALF_CONV_KERNEL - 1) + i * xsize] = 0;
                for (int j = -HALF_CONV_KERNEL; j < HALF_CONV_KERNEL + 1; j++)
                {
                    cache[(colunaInicial - HALF_CONV_KERNEL - 1) + i * xsize] += pDecimatedImage[(colunaInicial - HALF_CONV_KERNEL - 1) + j + i * xsize];
                }

                for (int k = colunaInicial - HALF_CONV_KERNEL; k < colunaFinal + HALF_CONV_KERNEL; k++)
                {
                    // This is a sliding window: it drops the sample leaving on the left and adds
                    // the one entering on the right. At k = 25 it turns the sum of columns 0..48
                    // into the sum of columns 1..49, so each window stays centred on k.
                    cache[k + i * xsize] = cache[k - 1 + i * xsize] - pDecimatedImage[k - 1 - HALF_CONV_KERNEL + i * xsize] + pDecimatedImage[k + HALF_CONV_KERNEL + i * xsize];
                }
            }

            // Acumula linhas dentro da imagem
            for (int i = colunaInicial; i < colunaFinal; i++)
            {
                pBackgroundConv[i + (linhaInicial - 1) * xsize] = 0;
                for (int j = -HALF_CONV_KERNEL; j < HALF_CONV_KERNEL + 1; j++)
                {
                    pBackgroundConv[i + (linhaInicial - 1) * xsize] += cache[i + (linhaInicial - 1 + j) * xsize];
                }

                for (int k = linhaInicial; k < linhaFinal; k++)
                {
                    // The same running-sum step runs down a column over the row sums, so each
                    // value becomes the 49x49 block sum centred on the cell, at two adds per cell
                    // instead of 2401.
                    pBackgroundConv[i + k * xsize] = pBackgroundConv[i + (k - 1) * xsize] - cache[i + (k - 1 - HALF_CONV_KERNEL) * xsize] + cache[i + (k + HALF_CONV_KERNEL) * xsize];
                }
            }

            // Divide para tirar a media
            for (int i = linhaInicial - 1; i < linhaFinal; i++)
                for (int j = colunaInicial - 1; j < colunaFinal; j++)
                {
                    // A block sum is at most 2295 * 2401 = 5,510,295, which fits in an int before
                    // the division. The integer division truncates the mean.
                    pBackgroundConv[j + i * xsize] /= (2 * HALF_CONV_KERNEL + 1) * (2 * HALF_CONV_KERNEL + 1);
                }


            // Extrafora pela primeira linha
            for (int i = 0; i < linhaInicial; i++)
                for (int j = colunaInicial - 1; j < colunaFinal; j++)
                {
                    // Border rows and columns the window could not reach copy the nearest computed
                    // row or column, so the background has no zero band at the edges. The four
                    // corner blocks below each take a single value from near their corner.
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[j + linhaInicial * xsize];
                }

            // Extrafora pela ultima linha
            for (int i = linhaFinal; i < ysize; i++)
                for (int j = colunaInicial - 1; j < colunaFinal; j++)
                {
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[j + (linhaFinal - 1) * xsize];
                }

            // Extrafora pela primeira coluna
            for (int i = linhaInicial; i < linhaFinal; i++)
                for (int j = 0; j < colunaInicial; j++)
                {
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[colunaInicial + 1 + i * xsize];
                }

            // Extrafora pela ultima coluna
            for (int i = linhaInicial; i < linhaFinal; i++)
                for (int j = colunaFinal; j < xsize; j++)
                {
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[colunaFinal - 1 + i * xsize];
                }



            //cantos
            for (int i = linhaFinal; i < ysize; i++)
                for (int j = colunaFinal; j < xsize; j++)
                {
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[colunaFinal - 1 + (linhaFinal - 1) * xsize];
                }

            for (int i = 0; i < linhaInicial; i++)
                for (int j = colunaFinal; j < xsize; j++)
                {
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[colunaFinal - 1 + (linhaInicial + 1) * xsize];
                }

            for (int i = 0; i < linhaInicial; i++)
                for (int j = 0; j < colunaInicial; j++)
                {
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[colunaInicial + 1 + (linhaInicial + 1) * xsize];
                }

            for (int i = linhaFinal; i < ysize; i++)
                for (int j = 0; j < colunaInicial; j++)
                {
                    pBackgroundConv[j + i * xsize] = pBackgroundConv[colunaInicial + 1 + (linhaFinal - 1) * xsize];
                }
        }

        /// <summary>
        /// Writes pRelativeConv = decimated * 4096 / background - 4096, which is the ratio to the
        /// background minus one, in fixed point with 12 fractional bits. A cell of 300 on a
        /// background of 200 gives 6144 - 4096 = 2048, or +0.5, and a cell equal to its background
        /// gives 0. A 4-cell margin is left untouched.
        /// </summary>
        public static void ComputeGrayscaleRatio(int[] pDecimatedImage, int[] pBackgroundConv, int[] pRelativeConv, int xsize, int ysize)
        {
            const int OFFSET = 4;
            for (int i = OFFSET; i < ysize - OFFSET; i++)
                for (int j = OFFSET; j < xsize - OFFSET; j++)
                {
                    // A background value below 1 is replaced, in pBackgroundConv itself, by the
                    // cell value, and a remaining zero is replaced by 1, so the division never
                    // sees zero. Callers that read the background afterwards see these
                    // replacements.
                    if (pBackgroundConv[j + i * xsize] < 1)
                    {
                        pBackgroundConv[j + i * xsize] = pDecimatedImage[j + i * xsize];
                    }

                    if (pBackgroundConv[j + i * xsize] == 0)
                        pBackgroundConv[j + i * xsize] = 1;


                    pRelativeConv[j + i * xsize] = ((pDecimatedImage[j + i * xsize] * ((int)1 << (12))) / (pBackgroundConv[j + i * xsize])) - ((int)1 << (12));
                }
        }

        /// <summary>
        /// Applies 3x3 Sobel kernels to the relative map and skips a 2-cell margin. pSobelx
        /// responds to left-right change and pSobely to top-bottom change. pSobelTotal holds the
        /// squared magnitude x*x + y*y with no square root, which keeps the ordering of edge
        /// strengths.
        /// </summary>
        public static void ComputeGradient(int[] pRelativeConv, int[] pSobelx, int[] pSobely, int[] pSobelTotal, int xsize, int ysize)
        {
            for (int i = 2; i < ysize - 2; i++)
                for (int j = 2; j < xsize - 2; j++)
                {
                    pSobelx[j + i * xsize] = (-1 * pRelativeConv[j - 1 + (i - 1) * xsize]);
                    pSobelx[j + i * xsize] += (-2 * pRelativeConv[j - 1 + i * xsize]);
                    pSobelx[j + i * xsize] += (-1 * pRelativeConv[j - 1 + (i + 1) * xsize]);
                    pSobelx[j + i * xsize] += (pRelativeConv[j + 1 + (i - 1) * xsize]);
                    pSobelx[j + i * xsize] += (2 * pRelativeConv[j + 1 + i * xsize]);
                    pSobelx[j + i * xsize] += (pRelativeConv[j + 1 + (i + 1) * xsize]);

                    pSobely[j + i * xsize] = (-1 * pRelativeConv[(j - 1) + (i - 1) * xsize]);
                    pSobely[j + i * xsize] += (-2 * pRelativeConv[(j) + (i - 1) * xsize]);
                    pSobely[j + i * xsize] += (-1 * pRelativeConv[(j + 1) + (i - 1) * xsize]);
                    pSobely[j + i * xsize] += (pRelativeConv[(j - 1) + (i + 1) * xsize]);
                    pSobely[j + i * xsize] += (2 * pRelativeConv[(j) + (i + 1) * xsize]);
                    pSobely[j + i * xsize] += (pRelativeConv[(j + 1) + (i + 1) * xsize]);

                    pSobelTotal[j + i * xsize] = pSobelx[j + i * xsize] * pSobelx[j + i * xsize] + pSobely[j + i * xsize] * pSobely[j + i * xsize];
                }

            int aux = int.MinValue;
            for (int i = 0; i < xsize; i++)
                for (int j = 0; j < ysize; j++)
                {
                    if (pSobely[i + j * xsize] > aux)
                        aux = pSobely[i + j * xsize];
                }
        }
    }
}
