/*
 * Reads a captured image's green channel, finds a circular center and radius, checks magnification
 * and focus, then runs zone detection and imperfection analysis and records pass or fail per
 * criterion, per zone and for the whole sample. Execute creates a StarChoiceImageAnalysis, calls
 * SetImages (which locates the center and measures focus) and then Analyze only when magnification
 * and focus are acceptable. SetImages must run before Analyze, because it allocates the per-pixel
 * arrays and sets centerConnX, centerConnY and radiusConn, which every later step reads. Zone
 * labels written into zoneAnalysisData index the per-zone statistic arrays.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Security.Permissions;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.LegacySignalProcessing
{
	public static partial class Analyze
	{
		/// <summary>
		/// Fills in measure.AnalysisSetup.Result; it returns no value and does not rethrow
		/// exceptions.
		/// </summary>
		public static void Execute(CmaxV2Measure measure)
		{
			double focusPercent = 0;
			StarChoiceImageAnalysis lama = new StarChoiceImageAnalysis();

			try
			{
				// Preset to the runtime-error value so that an exception thrown anywhere below
				// leaves this value in the result, since the catch block only traces.
				measure.AnalysisSetup.Result.AnalysisError = AnalysisError.AnalysisRuntimeError;
				// Passing true for alwaysReset forces a full center search on every call, so no
				// center from an earlier image is reused.
				lama.SetImages(measure.CapturedImage, measure.ResultImage, true);
				focusPercent = lama.GetFocusPercent();

				if (lama.IsHighMagnification() == false)
				{
					measure.AnalysisSetup.Result.AnalysisError = AnalysisError.WrongMagnification;
				}
				else if (focusPercent < 45.0)
				{
					measure.AnalysisSetup.Result.AnalysisError = AnalysisError.BadFocus;
				}
				else
				{
					// Only this branch reaches Analyze, which overwrites AnalysisError with
					// NoError when it completes.
					lama.Analyze(measure);
				}
			}
			catch (Exception ex)
			{
				Trace.Write(ex.ToString());
				Trace.WriteLine("\n\n");
			}
		}

	public partial class StarChoiceImageAnalysis
	{
		private const string Key = "__Ralsanex.Fip.SignalProcessing.StarChoiceImageAnalysis";

        AnalysisSensitivityMode sensitivityMode;
        int zoneCounter;
        int bitmapWidth;
        int bitmapHeight;
        bool highMagnification;
        int centerConnX;
        int centerConnY;
        int radiusConn;
        /// <summary>
        /// Per-zone arrays whose use is not in the code shown here.
        /// </summary>
        double[] distSquaredByZone;
        double[] defectSizeByZoneGreen;
        double[] defectSizeByZoneRed;
        double[] scratchSizeByZoneGreen;
        double[] scratchSizeByZoneRed;

        /// <summary>
        /// Squared radii compared against ComputeDistSquaredFromCenter values, so boundaries are
        /// tested without square roots.
        /// </summary>
        int distSquaredZoneAB;
        int distSquaredZoneD;
        int distSquaredZoneHighSensitivityAB;

        int distSquared5um;
        int distSquared10um;
        double pixelsPerMicrometer;
        double micrometerPerPixel;
        double diameterSize;
        double eventWeight;
        /// <summary>
        /// Per-pixel arrays are indexed [x, y], which is column first; SetImages reallocates them
        /// for each image.
        /// </summary>
        byte[,] bitmapData;
        byte[,] bitmapDataHistCorrected;
        double[,] convolvedData;
        /// <summary>
        /// Holds 1 at Laplacian sign changes; values above 10 are treated as zone labels by
        /// EqualizeThresholdAnalysisData.
        /// </summary>
        int[,] zoneAnalysisData;
        int[,] thresoldAnalysisData;
        int[,] reducedSensitivityZone;
        int[,] characResult;
        int[,] highestSensitivityZone;
        int[,] eventDetectedInOverlay;

        FastMarrHildreth fastMarrHildreth;

        /// <summary>
        /// Offset tables of 93 rows by 24 columns, filled once by the constructor; the Rp1 tables
        /// are the negation of the Rm1 tables.
        /// </summary>
        int[,] IOffsetRm1;
        int[,] JOffsetRm1;
        int[] distanceArr;
        int[,] IOffsetRp1;
        int[,] JOffsetRp1;

        Bitmap bitmapIn;
        Bitmap bitmapOut;

        int TargetSlopeForFocus;
        double focusMeter;
        /// <summary>
        /// Focus baseline captured after a full center search; SetImages reuses a previous center
        /// only if the new focus stays within 0.1 of it.
        /// </summary>
        double originalFocusMeter;
        int maxValOnCenter;
        int maxValOnCenterTolerance;

        /// <summary>
        /// Statistics indexed by zone label, allocated together by AllocateStatsBuffers.
        /// </summary>
        int[] populationInZone;
        int[] inABOrDZone;
        int[] maxIInZone, maxIJInZone, minIInZone, minIJInZone, maxJInZone, maxJIInZone, minJInZone, minJIInZone;
        int[] darkLoGInZone, darkLoGInZoneI, darkLoGInZoneJ;
        int[] whiteLoGInZone, whiteLoGInZoneI, whiteLoGInZoneJ;
        int[] whitestInZone, whitestInZoneI, whitestInZoneJ;
        int[] blackestInZone, blackestInZoneI, blackestInZoneJ;
        int[] sumOfGrayInZone, isAnalyzedZone, isReducedSensitivityZone;
        int[] critIndexWhereToAddRedDefect, critIndexWhereToAddYellowDefect, critIndexWhereToAddGreenDefect;
        int[] critIndexWhereToAddRedScratch, critIndexWhereToAddYellowScratch, critIndexWhereToAddGreenScratch;

        int currentDefectPoint1X, currentDefectPoint1Y;
        int currentDefectPoint2X, currentDefectPoint2Y;
        int currentDefectPoint3Y, currentDefectPoint3X;
        int currentDefectPoint4Y, currentDefectPoint4X;
        int currentDefectPointD12;
        int currentDefectPointD13;
        int currentDefectPointD14;
        int currentDefectPointD23;
        int currentDefectPointD24;
        int currentDefectPointD34;
        int currentDefectPointMinDistFromCenter;
        int currentDefectPointMaxDistFromCenter;
        double estimatedScratchWidth;
        int currentDefectDiameterSquaredMax;
        int currentDefectPointCount;
        Defect currentDefect;
        Scratch currentScratch;

        int scratchesFoundCountLinesOfGray;
        ScratchSolution[] scratchesLOGAlleys;
        SensitiveScratchInGray[] scratchesLinesOfGray;

        double FirstCoreRingSizeUm;


        public AnalysisSensitivityMode SensitivityMode
        {
            // Both casts are from AnalysisSensitivityMode to itself, so the property reads and
            // writes the field unchanged.
            get { return (AnalysisSensitivityMode)sensitivityMode; }
            set { sensitivityMode = (AnalysisSensitivityMode)value; }
        }

        internal static StarChoiceImageAnalysis Create()
        {
            return new StarChoiceImageAnalysis();
        }


		internal StarChoiceImageAnalysis()
		{
			// The convolver used by ComputeZoneCrossings to fill convolvedData.
			fastMarrHildreth = new FastMarrHildreth(9, 0.8);

			IOffsetRm1 = new int[93, 24];
			JOffsetRm1 = new int[93, 24];
			distanceArr = new int[93];
			IOffsetRp1 = new int[93, 24];
			JOffsetRp1 = new int[93, 24];

			// the default sensitivity is manufacturing level
			this.sensitivityMode = AnalysisSensitivityMode.Manufacturing;

			// Builds only the Rm1 tables; the Rp1 tables are derived from them below.
			BuildOffsetArrays24(distanceArr, IOffsetRm1, JOffsetRm1);

			int j;
			int i;
			for (i = 0; i < 93; i++)
			{
				for (j = 0; j < 24; j++)
				{
					// Mirrors each offset through the origin; for example, an Rm1 entry of 3
					// becomes -3.
					IOffsetRp1[i, j] = (-1) * IOffsetRm1[i, j];
					JOffsetRp1[i, j] = (-1) * JOffsetRm1[i, j];
				}
			}

		} // StarChoiceImageAnalysis


		/// <summary>
		/// imageIn must be non-null. The method sets up the per-image state and then either reuses
		/// or recomputes the center and the focus values.
		/// </summary>
		public void SetImages(Image imageIn, Image imageOut, bool alwaysReset)
		{
			bitmapIn = imageIn as Bitmap;
			// The output bitmap starts as a copy of the input image.
			bitmapOut = (Bitmap)imageIn.Clone();
			bitmapWidth = imageIn.Width;
			bitmapHeight = imageIn.Height;
			bitmapData = new byte[bitmapWidth, bitmapHeight];
			convolvedData = new double[bitmapWidth, bitmapHeight];
			zoneAnalysisData = new int[bitmapWidth, bitmapHeight];
			thresoldAnalysisData = new int[bitmapWidth, bitmapHeight];
			characResult = new int[bitmapWidth, bitmapHeight];
			reducedSensitivityZone = new int[bitmapWidth, bitmapHeight];
			highestSensitivityZone = new int[bitmapWidth, bitmapHeight];
			eventDetectedInOverlay = new int[bitmapWidth, bitmapHeight];
			bitmapDataHistCorrected = new byte[bitmapWidth, bitmapHeight];
			// Restarts zone counting for the new image.
			zoneCounter = 0;

			int startTicks = Environment.TickCount;

			FillArrayWithBitmapData(bitmapIn, bitmapWidth, bitmapHeight, bitmapData);

			bool reset = true;

			startTicks = Environment.TickCount;

			{
				// These local arrays hide the fields of the same names and exist only for the
				// reuse test below.
				int[] IOffsetRm1 = new int[16];
				int[] JOffsetRm1 = new int[16];
				int[] distanceArr = new int[16];
				int[] IOffsetRp1 = new int[16];
				int[,] loopableOffset = new int[3, 3];


				// A nonzero centerConnX means an earlier call located a center. The reuse test
				// runs only for such a center and when the caller allows it.
				if (centerConnX != 0 && alwaysReset == false)
				{
					// was done at some previous point.

					BuildOffsetArrays16(radiusConn, 2, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					// Samples the offset value at the previous center and at its eight neighbours;
					// only the center and the four edge neighbours are compared below.
					loopableOffset[0, 1] = ComputeOffset16(centerConnX - 1, centerConnY, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[1, 1] = ComputeOffset16(centerConnX, centerConnY, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[2, 1] = ComputeOffset16(centerConnX + 1, centerConnY, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[0, 0] = ComputeOffset16(centerConnX - 1, centerConnY - 1, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[0, 2] = ComputeOffset16(centerConnX - 1, centerConnY + 1, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[1, 0] = ComputeOffset16(centerConnX, centerConnY - 1, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[1, 2] = ComputeOffset16(centerConnX, centerConnY + 1, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[2, 0] = ComputeOffset16(centerConnX + 1, centerConnY - 1, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);
					loopableOffset[2, 2] = ComputeOffset16(centerConnX + 1, centerConnY + 1, IOffsetRm1, JOffsetRm1, distanceArr, IOffsetRp1);

					var t = focusMeter; // put a breakpoint here to diagnose borderline focus condition
                    ComputeFocus();
					// Reuse is considered only when the focus reading is not below 0.5.
					if (!(focusMeter < 0.5))
					{
						// Tests are tried in order: the center, then y-1, y+1, x-1 and x+1. The
						// first one whose value is within maxValOnCenterTolerance of
						// maxValOnCenter keeps the center or shifts it by one pixel. Each test
						// also requires focus within 0.1 of the baseline.
						if (Math.Abs(loopableOffset[1, 1] - maxValOnCenter) < maxValOnCenterTolerance && Math.Abs(this.focusMeter - this.originalFocusMeter) < 0.1)
						{
							reset = false;
						}
						else if (Math.Abs(loopableOffset[1, 0] - maxValOnCenter) < maxValOnCenterTolerance && Math.Abs(this.focusMeter - this.originalFocusMeter) < 0.1)
						{
							centerConnY--;
							reset = false;
						}
						else if (Math.Abs(loopableOffset[1, 2] - maxValOnCenter) < maxValOnCenterTolerance && Math.Abs(this.focusMeter - this.originalFocusMeter) < 0.1)
						{
							centerConnY++;
							reset = false;
						}
						else if (Math.Abs(loopableOffset[0, 1] - maxValOnCenter) < maxValOnCenterTolerance && Math.Abs(this.focusMeter - this.originalFocusMeter) < 0.1)
						{
							centerConnX--;
							reset = false;
						}
						else if (Math.Abs(loopableOffset[2, 1] - maxValOnCenter) < maxValOnCenterTolerance && Math.Abs(this.focusMeter - this.originalFocusMeter) < 0.1)
						{
							centerConnX++;
							reset = false;
						}
					}
				} // if

				// Reached when alwaysReset is true, when no center was stored, or when none of the
				// reuse tests matched.
				if (reset)
				{
					// The center and radius are cleared before the search so that stale values
					// cannot leak into it.
					centerConnX = 0;
					centerConnY = 0;
					radiusConn = 0;

					QuickFindCladdingAndCenter();
					ComputeFocus();
					// This baseline is only refreshed after a full search; the one-pixel shifts
					// above keep the older value.
					originalFocusMeter = focusMeter;

				} // if reset
			}

			int endTicks = Environment.TickCount;

		} // SetImages


        /// <summary>
        /// Copies the green channel of each pixel into bitmapArray[x, y]. The bitmap is locked as
        /// 32 bits per pixel ARGB, so the row step is width times the pixel size.
        /// </summary>
        unsafe private static void FillArrayWithBitmapData(Bitmap bitmapIn, int bitmapWidth, int bitmapHeight, byte[,] bitmapArray)
        {
            int pixelSize = sizeof(PixelData);
            Rectangle bounds = new Rectangle(Point.Empty, bitmapIn.Size);
            int width = bounds.Width * pixelSize;

            BitmapData data = bitmapIn.LockBits(bounds, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            byte* scan0 = (byte*)(data.Scan0.ToPointer());

            try
            {
                for (int x = 0; x < bitmapWidth; x++)
                {
                    for (int y = 0; y < bitmapHeight; y++)
                    {
                        PixelData* pixData = (PixelData*)(scan0 + y * width + x * pixelSize);
                        bitmapArray[x, y] = pixData->green;
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases the bitmap even if indexing throws.
                bitmapIn.UnlockBits(data);
            }
        }


        /// <summary>
        /// The steps run in a fixed order: zero crossings, then adhesive masking, then zones, then
        /// sensitivity flags, then per-zone extremes, then imperfection detection, and each step
        /// reads what the one before it wrote.
        /// </summary>
        public void Analyze(CmaxV2Measure measure)
		{
			// The mode from the setup replaces the Manufacturing default set by the constructor.
			sensitivityMode = measure.AnalysisSetup.AnalysisSensitivityMode;

			ComputeZoneCrossings();

            MaskAdhesiveZone(measure.AnalysisSetup);

			ComputeZones();

			ComputeHighestSensitivityArr();

			EqualizeThresholdAnalysisData();

			this.AnalyzeScratchesAndDefects(measure);

            bool sampleOverallPass = true;

            // evaluate the criteria and build the diagnostics lists
            foreach (Zone zone in measure.AnalysisSetup.Zones)
            {
                zone.Result.AnalysisCompleted = true;
                bool zonePass = true;

                foreach (Criterion<Defect> dc in zone.DefectsCriteria)
                {
                    // Failing needs a count strictly above the tolerance; with ToleranceCount 2,
                    // two imperfections pass and three fail.
                    if (dc.Results.Imperfections.Count > dc.ToleranceCount)
                    {
                        dc.Results.Pass = false;
                        zonePass = false;
                        sampleOverallPass = false;
                    }
                    else dc.Results.Pass = true;
                }
                foreach (Criterion<Scratch> sc in zone.ScratchesCriteria)
                {
                    if (sc.Results.Imperfections.Count > sc.ToleranceCount)
                    {
                        sc.Results.Pass = false;
                        zonePass = false;
                        sampleOverallPass = false;
                    }
                    else sc.Results.Pass = true;
                }

                // A zone with no criteria passes, and an empty Zones list leaves the sample
                // passing.
                zone.Result.Pass = zonePass;
            }

            measure.AnalysisSetup.Result.Pass = sampleOverallPass;
            measure.AnalysisSetup.Result.AnalysisError = AnalysisError.NoError;
            // Reports the center found or adjusted by SetImages, in pixel coordinates.
            measure.AnalysisSetup.Result.FiberCenter = new Point(centerConnX, centerConnY);
            measure.AnalysisSetup.Result.MicrometerPerPixel = this.micrometerPerPixel;
        }

		/// <summary>
		/// Flags pixels in the square around the center whose squared distance is strictly below
		/// distSquaredZoneHighSensitivityAB. It only sets flags to 1, relying on SetImages having
		/// zeroed the array.
		/// </summary>
		private void ComputeHighestSensitivityArr()
		{
			int i, j;
			for (i = (centerConnX - radiusConn); i <= (centerConnX + radiusConn); i++)
			{
				for (j = (centerConnY - radiusConn); j <= (centerConnY + radiusConn); j++)
				{
					if (ComputeDistSquaredFromCenter(i, j) < distSquaredZoneHighSensitivityAB)
					{
						highestSensitivityZone[i, j] = 1;
					}
				}
			}
		} // ComputeHighestSensitivityArr


		/// <summary>
		/// For each zone label above 10 inside a clamped window of 2*radius+4 around the center,
		/// records the largest and smallest truncated convolution values and their pixel
		/// coordinates. It also marks a zone as reduced-sensitivity if any of its pixels is.
		/// </summary>
		public void EqualizeThresholdAnalysisData()
		{
			int i, j, I;
			int startI, endI, startJ, endJ;

			// The lower bounds clamp to 1 and the ends are exclusive at width-1 and height-1, so
			// the first and last columns and rows are never scanned.
			startI = Math.Max(centerConnX - 2 * radiusConn - 4, 1);
			endI = Math.Min(centerConnX + 2 * radiusConn + 4, (bitmapWidth - 1));
			startJ = Math.Max(centerConnY - 2 * radiusConn - 4, 1);
			endJ = Math.Min(centerConnY + 2 * radiusConn + 4, (bitmapHeight - 1));

			for (i = startI; i < endI; i++)
			{
				for (j = startJ; j < endJ; j++)
				{
					I = zoneAnalysisData[i, j];
					if (I > 10)
					{
						if (reducedSensitivityZone[i, j] > 0)
						{
							isReducedSensitivityZone[I] = 1;
						}

						int convolvedDataValue = (int)convolvedData[i, j];
						// Pixels with reduced-sensitivity value 1 are excluded from the maximum,
						// and those with value 2 from the minimum. Strict comparisons keep the
						// first pixel found, in i-then-j order, when values tie.
						if (convolvedDataValue > darkLoGInZone[I] && reducedSensitivityZone[i, j] != 1)
						{
							darkLoGInZone[I] = convolvedDataValue;
							darkLoGInZoneI[I] = i;
							darkLoGInZoneJ[I] = j;
						}
						if (convolvedDataValue < whiteLoGInZone[I] && reducedSensitivityZone[i, j] != 2)
						{
							whiteLoGInZone[I] = convolvedDataValue;
							whiteLoGInZoneI[I] = i;
							whiteLoGInZoneJ[I] = j;
						}
					}
				} // for j
			} // for i
		} // EqualizeThresholdAnalysisData


		/// <summary>
		/// Convolves a column band of 2*radius+8 around the center and marks each pixel where the
		/// 2x2 block sum to its upper left changes sign against the block to its right, below, or
		/// diagonally below right.
		/// </summary>
		private void ComputeZoneCrossings()
		{
			int i, j;
		  int startI, endI;

			startI = Math.Max(centerConnX - 2 * radiusConn - 8, 0);
			endI = Math.Min(centerConnX + 2 * radiusConn + 8, bitmapWidth);

			// The crossing test reads neighbours at i-1 and i+1, so the loop below starts one
			// column after startI and ends one before endI.
			fastMarrHildreth.PartialConvolveFast(bitmapData, convolvedData, startI, endI, 0, bitmapHeight - 1);

			for (i = startI + 1; i < endI - 1; i++)
			{
				for (j = 1; j < (bitmapHeight - 1); j++)
				{
					bool flag = false;

					// A block sum of exactly 0 counts as non-positive, so it falls to the else
					// branch. There, a neighbouring sum of 0 is treated as a crossing, which means
					// a flat zero region is marked.
					if (convolvedData[i, j] + convolvedData[i - 1, j] + convolvedData[i, j - 1] + convolvedData[i - 1, j - 1] > 0)
					{

						if (convolvedData[i, j] + convolvedData[i, j - 1] + convolvedData[i + 1, j - 1] + convolvedData[i + 1, j] <= 0)
						{
							flag = true;
						}
						else if (convolvedData[i, j + 1] + convolvedData[i - 1, j + 1] + convolvedData[i, j] + convolvedData[i - 1, j] <= 0)
						{
							flag = true;
						}
						else if (convolvedData[i, j + 1] + convolvedData[i, j] + convolvedData[i + 1, j] + convolvedData[i + 1, j + 1] <= 0)
						{
							flag = true;
						}
					}
					else if (convolvedData[i, j] + convolvedData[i, j - 1] + convolvedData[i + 1, j - 1] + convolvedData[i + 1, j] >= 0)
					{
						flag = true;
					}
					else if (convolvedData[i, j + 1] + convolvedData[i - 1, j + 1] + convolvedData[i, j] + convolvedData[i - 1, j] >= 0)
					{
						flag = true;
					}
					else if (convolvedData[i, j + 1] + convolvedData[i, j] + convolvedData[i + 1, j] + convolvedData[i + 1, j + 1] >= 0)
					{
						flag = true;
					}
					if (flag == true)
					{
						// Only the value 1 is written, and pixels without a crossing keep their
						// previous value.
						zoneAnalysisData[i, j] = 1;
					}
				} // for j
			} // for i
		} // ComputeZoneCrossings


		private void ReplaceZone(int I, int J, int zoneToReplace, int replaceByVal)
		{
			int i, j;
			bool finished = false;
			i = I;
			while (finished == false)
			{
				finished = true;
				for (j = minJInZone[zoneToReplace]; j <= maxJInZone[zoneToReplace]; j++)
				{
					if (zoneAnalysisData[i, j] == zoneToReplace)
					{
						populationInZone[zoneToReplace]--;
						populationInZone[replaceByVal]++;
						zoneAnalysisData[i, j] = replaceByVal;
						finished = false;

					} // if
				} // for
				i--;
				if (populationInZone[zoneToReplace] == 0 || i < 4)
				{
					break;
				} // if

			} // while
		} // ReplaceZone


		private void ReplaceZoneForward(int I, int J, int zoneToReplace, int replaceByVal)
		{
			int i, j;
			int rightBoundary = bitmapWidth;
			bool finished = false;

			i = I;
			while (finished == false)
			{
				finished = true;
				for (j = 4; j < (bitmapHeight - 4); j++)
				{
					if (zoneAnalysisData[i, j] == zoneToReplace)
					{
						if ((i >= minIInZone[zoneToReplace]) && (i <= maxIInZone[zoneToReplace]) && (j >= minJInZone[zoneToReplace]))
						{
							int minJForI = j;
							int maxJForI = maxJInZone[zoneToReplace];
						} // if

						populationInZone[zoneToReplace]--;
						populationInZone[replaceByVal]++;
						zoneAnalysisData[i, j] = replaceByVal;
						finished = false;
					} // if

				} // for

				i++;
				if (i > (rightBoundary - 4))
				{
					break;
				} // if

			} // while

		} // ReplaceZoneForward


		/// <summary>
		/// All arrays start at zero and are indexed by zone label, so every label written into
		/// zoneAnalysisData must be below Count.
		/// </summary>
		private void AllocateStatsBuffers(int Count)
		{
			populationInZone = new int[Count];

			maxIInZone = new int[Count];
			maxIJInZone = new int[Count];
			minIInZone = new int[Count];
			minIJInZone = new int[Count];
			maxJInZone = new int[Count];
			maxJIInZone = new int[Count];
			minJInZone = new int[Count];
			minJIInZone = new int[Count];

			darkLoGInZone = new int[Count];
			whiteLoGInZone = new int[Count];
			whitestInZone = new int[Count];
			whitestInZoneI = new int[Count];
			whitestInZoneJ = new int[Count];
			blackestInZone = new int[Count];
			blackestInZoneI = new int[Count];
			blackestInZoneJ = new int[Count];
			sumOfGrayInZone = new int[Count];
			inABOrDZone = new int[Count];
			isAnalyzedZone = new int[Count];
			isReducedSensitivityZone = new int[Count];

			darkLoGInZoneI = new int[Count];
			darkLoGInZoneJ = new int[Count];
			whiteLoGInZoneI = new int[Count];
			whiteLoGInZoneJ = new int[Count];

		} // AllocateStatsBuffers

		/// <summary>
		/// Squared Euclidean distance to the center; for example, with the center at (10,0), the
		/// point (13,4) gives 9+16=25.
		/// </summary>
		private int ComputeDistSquaredFromCenter(int X, int Y)
		{
			return ((X - centerConnX) * (X - centerConnX) + (Y - centerConnY) * (Y - centerConnY));
		} // ComputeDistSquaredFromCenter

		/// <summary>
		/// Compares the zone's four extreme points: the leftmost and rightmost columns with their
		/// rows, and the top and bottom rows with their columns. It returns the smallest and
		/// largest squared distances, and ties go to the earlier candidate.
		/// </summary>
		private void ComputeDistSquaredFromCenter(int CurrentZone, ref int distSquaredMin, ref int distSquaredMax, ref int X, ref int Y)
		{
			int distSquared1 = (minIInZone[CurrentZone] - centerConnX) * (minIInZone[CurrentZone] - centerConnX) + (minIJInZone[CurrentZone] - centerConnY) * (minIJInZone[CurrentZone] - centerConnY);
			int distSquared2 = (maxIInZone[CurrentZone] - centerConnX) * (maxIInZone[CurrentZone] - centerConnX) + (maxIJInZone[CurrentZone] - centerConnY) * (maxIJInZone[CurrentZone] - centerConnY);
			int distSquared3 = (minJInZone[CurrentZone] - centerConnY) * (minJInZone[CurrentZone] - centerConnY) + (minJIInZone[CurrentZone] - centerConnX) * (minJIInZone[CurrentZone] - centerConnX);
			int distSquared4 = (maxJInZone[CurrentZone] - centerConnY) * (maxJInZone[CurrentZone] - centerConnY) + (maxJIInZone[CurrentZone] - centerConnX) * (maxJIInZone[CurrentZone] - centerConnX);
			if ((distSquared1 <= distSquared2) && (distSquared1 <= distSquared3) && (distSquared1 <= distSquared4))
			{
				X = minIInZone[CurrentZone];
				Y = minIJInZone[CurrentZone];
				distSquaredMin = distSquared1;
			}
			else if ((distSquared2 <= distSquared1) && (distSquared2 <= distSquared3) && (distSquared2 <= distSquared4))
			{
				X = maxIInZone[CurrentZone];
				Y = maxIJInZone[CurrentZone];
				distSquaredMin = distSquared2;
			}
			else if ((distSquared3 <= distSquared1) && (distSquared3 <= distSquared2) && (distSquared3 <= distSquared4))
			{
				X = minJIInZone[CurrentZone];
				Y = minJInZone[CurrentZone];
				distSquaredMin = distSquared3;
			}
			else if ((distSquared4 <= distSquared1) && (distSquared4 <= distSquared2) && (distSquared4 <= distSquared3))
			{
				X = maxJIInZone[CurrentZone];
				Y = maxJInZone[CurrentZone];
				distSquaredMin = distSquared4;
			}

			// X and Y are assigned by both selections, so on return they hold the farthest point,
			// not the nearest one.
			if ((distSquared1 >= distSquared2) && (distSquared1 >= distSquared3) && (distSquared1 >= distSquared4))
			{
				X = minIInZone[CurrentZone];
				Y = minIJInZone[CurrentZone];
				distSquaredMax = distSquared1;
			}
			else if ((distSquared2 >= distSquared1) && (distSquared2 >= distSquared3) && (distSquared2 >= distSquared4))
			{
				X = maxIInZone[CurrentZone];
				Y = maxIJInZone[CurrentZone];
				distSquaredMax = distSquared2;
			}
			else if ((distSquared3 >= distSquared1) && (distSquared3 >= distSquared2) && (distSquared3 >= distSquared4))
			{
				X = minJIInZone[CurrentZone];
				Y = minJInZone[CurrentZone];
				distSquaredMax = distSquared3;
			}
			else if ((distSquared4 >= distSquared1) && (distSquared4 >= distSquared2) && (distSquared4 >= distSquared3))
			{
				X = maxJIInZone[CurrentZone];
				Y = maxJInZone[CurrentZone];
				distSquaredMax = distSquared4;
			}
		} // ComputeDistSquaredFromCenter
	} // class StarChoiceImageAnalysis
}

}
