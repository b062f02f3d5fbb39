/*
 * Finds dark defects in the epoxy ring around a connector center and adds them to a measurement.
 * EpoxyFindDefects drives the work. setEpoxyBorders sets the ring radii and a clamped square box
 * around the center. FindDefects has MTPMarrHildreth fill border and LoG arrays, then SelectPixels
 * tags pixels much darker than their 9 x 9 local mean in a widened annulus. ProcessLabels groups
 * the tagged pixels through DefectsLabeling, measures each group, and files those passing
 * intensity and LoG tests under a size criterion of the chosen zone. EpoxyZoneCompensation
 * separately flattens brightness around the center by resampling the image into polar bins and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.IO;

using Ralsanex.Fip.Models;
using Ralsanex.Fip.SignalProcessing.MTPAnalysis;


namespace Ralsanex.Fip.SignalProcessing.EpoxyZoneAnalysis
{
	using System;
	using System.Collections.Generic;
	using Ralsanex.Fip.Models;

	using Ralsanex.Fip.SignalProcessing.MTPAnalysis;
	using System.Drawing;

	/// <summary>
	/// Keeps the image and cladding data read by convertToRadial; pRadialMatrix is filled only by
	/// LoadRadiusReference.
	/// </summary>
	internal class EpoxyZoneCompensation
	{
		private ImageProperties imageProperties;
		CladdingProperties claddingProperties;
		private int[] pRadialMatrix;

		public EpoxyZoneCompensation(ImageProperties imageProperties, CladdingProperties claddingProperties)
		{
			this.imageProperties = imageProperties;
			this.claddingProperties = claddingProperties;

			pRadialMatrix = null;
		}

		/// <summary>
		/// Returns a new ImageWidth x ImageHeight image whose brightness is equalized along each
		/// circle around the connector center. The image is sampled into a polar grid, each sample
		/// is scaled against the mean of nearby angles at the same radius, and the grid is mapped
		/// back with bilinear interpolation. Pixels about 229 pixels or more from the center stay
		/// 0.
		/// </summary>
		public byte[] convertToRadial()
		{
			int ImageWidth = imageProperties.ImageWidth;
			int ImageHeight = imageProperties.ImageHeight;
			byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;
			int connCenterX = claddingProperties.CenterConnX;
			int connCenterY = claddingProperties.CenterConnY;

			// The grid has radMaxY angle bins of half a degree covering 360 degrees and radMaxX
			// radius bins of half a pixel reaching 230 pixels. It is stored with angle as the fast
			// index: tmpRad[angle + radius * radMaxY].
			int radMaxX = 460;
			int radMaxY = 720;
			int[] tmpRad = new int[radMaxX * radMaxY];

			int connCenterX2 = connCenterX;
			int connCenterY2 = connCenterY;

			int i, j;

			for (i = 0; i < radMaxY; i++)
			{
				for (j = 0; j < radMaxX; j++)
				{
					double xf, yf;

					// Bin i is i/2 degrees and bin j is j/2 pixels from the center. For example, i
					// = 180, j = 100 samples 50 pixels away at 90 degrees, which in image rows
					// lies below the center.
					xf = j / 2.0 * Math.Cos(i * 3.1415 / 360.0) + connCenterX2;
					yf = j / 2.0 * Math.Sin(i * 3.1415 / 360.0) + connCenterY2;

					int xi = (int)xf;
					int yi = (int)yf;

					// Positions whose right or lower neighbour would fall outside the image are
					// skipped, and their tmpRad entries stay 0.
					if (xf > 1 && yf > 1 && xf < ImageWidth - 1 && yf < ImageHeight - 1)
					{
						int i00 = pGrayscaleMatrix[xi + yi * ImageWidth];
						int i10 = pGrayscaleMatrix[xi + 1 + yi * ImageWidth];
						int i01 = pGrayscaleMatrix[xi + (yi + 1) * ImageWidth];
						int i11 = pGrayscaleMatrix[xi + 1 + (yi + 1) * ImageWidth];

						double dx = xf - xi;
						double dy = yf - yi;

						// Bilinear weights are in fixed point scaled by 1024. With dx = 0.25 and
						// dy = 0.5 they are 384, 128, 384 and 128, summing to 1024, so the shift
						// by 10 below turns the weighted sum back into a gray level.
						int w00 = (int)((1.0 - dx) * (1.0 - dy) * 1024.0);
						int w10 = (int)((dx) * (1.0 - dy) * 1024.0);
						int w01 = (int)((1.0 - dx) * (dy) * 1024.0);
						int w11 = (int)((dx) * (dy) * 1024.0);

						tmpRad[i + j * radMaxY] = i00 * w00 + i10 * w10 + i01 * w01 + i11 * w11;
						tmpRad[i + j * radMaxY] = tmpRad[i + j * radMaxY] >> 10;

					}
				}
			}

			int[] tmpRad2 = new int[radMaxX * radMaxY];

			for (i = 0; i < radMaxX; i++)
			{
				for (j = 0; j < radMaxY; j++)
				{
					int sum = 0;

					// The window holds 101 angle bins (50.5 degrees) centered on bin j at the same
					// radius. Indices wrap, so bin 719 and bin 0 are neighbours.
					for (int k = -50; k < 50 + 1; k++)
					{
						int tmpj = j + k;
						if (tmpj < 0) tmpj += radMaxY;
						if (tmpj >= radMaxY) tmpj -= radMaxY;

						sum += tmpRad[tmpj + i * radMaxY];
					}

					// A window that averages below 1 (for example a ring entirely outside the
					// image) gives a zero mean, and its values are then left at 0.
					sum /= 101;

					// Each sample is scaled so the window mean maps to 200: a sample of 80 in a
					// window averaging 100 becomes 160.
					double mult = sum > 0 ? (double)200 / sum : 0;

					tmpRad2[j + i * radMaxY] = (int)(mult * tmpRad[j + i * radMaxY]);

				}
			}

			// The normalized grid replaces tmpRad for the mapping back.
			Array.Copy(tmpRad2, tmpRad, radMaxX * radMaxY);

			byte[] tmpGray = new byte[ImageWidth * ImageHeight];
			for (i = 0; i < ImageHeight; i++)
			{
				for (j = 0; j < ImageWidth; j++)
				{
					// This inverts the sampling. angle is twice the angle in degrees, and a
					// negative value gains 720. dist is twice the distance. Both therefore index
					// the same half-degree and half-pixel bins as tmpRad.
					double angle = 2 * Math.Atan2(-connCenterY2 + i, -connCenterX2 + j) * 180 / 3.1415;
					if (angle < 0) angle += 720;
					double dist = 2 * Math.Sqrt(Math.Pow(-connCenterX2 + j, 2) + Math.Pow(-connCenterY2 + i, 2));

					int angleint = (int)angle;
					int distint = (int)dist;

					// In this case the four surrounding polar samples exist without wrapping. dx
					// runs along the angle and dy along the radius.
					if (angle >= 0 && dist >= 0 && angle < radMaxY - 1 && dist < radMaxX - 1)
					{
						int i00 = tmpRad[angleint + distint * radMaxY];
						int i10 = tmpRad[angleint + 1 + distint * radMaxY];
						int i01 = tmpRad[angleint + (distint + 1) * radMaxY];
						int i11 = tmpRad[angleint + 1 + (distint + 1) * radMaxY];

						double dx = angle - angleint;
						double dy = dist - distint;

						int w00 = (int)((1.0 - dx) * (1.0 - dy) * 1024.0);
						int w10 = (int)((dx) * (1.0 - dy) * 1024.0);
						int w01 = (int)((1.0 - dx) * (dy) * 1024.0);
						int w11 = (int)((dx) * (dy) * 1024.0);

						// Normalised values above 255 are saturated before the cast to byte.
						tmpGray[j + i * ImageWidth] = (byte)Math.Min(255, (i00 * w00 + i10 * w10 + i01 * w01 + i11 * w11) >> 10);
					}

					// The last angle bin wraps to angle bin 0, so i10 and i11 are read at angle 0
					// of the same two radii.
					if (angle >= radMaxY - 1 && dist < radMaxX - 1)
					{
						int i00 = tmpRad[angleint + distint * radMaxY];
						int i10 = tmpRad[distint * radMaxY];
						int i01 = tmpRad[angleint + (distint + 1) * radMaxY];
						int i11 = tmpRad[(distint + 1) * radMaxY];

						double dx = angle - angleint;
						double dy = dist - distint;

						int w00 = (int)((1.0 - dx) * (1.0 - dy) * 1024.0);
						int w10 = (int)((dx) * (1.0 - dy) * 1024.0);
						int w01 = (int)((1.0 - dx) * (dy) * 1024.0);
						int w11 = (int)((dx) * (dy) * 1024.0);

						tmpGray[j + i * ImageWidth] = (byte)Math.Min(255, (i00 * w00 + i10 * w10 + i01 * w01 + i11 * w11) >> 10);
					}
				}
			}

			return tmpGray;

		}
		/// <summary>
		/// Reads a 552 x 552 table of 4-byte ints from an embedded resource into pRadialMatrix. For
		/// each image row i, it copies ImageWidth values of table row i starting at column 276 -
		/// ImageWidth/2, so the image window is centered horizontally. For ImageWidth 480 the copy
		/// starts at column 36. ImageWidth and ImageHeight must not exceed 552.
		/// </summary>
		private void LoadRadiusReference()
		{
			var assembly = Assembly.GetExecutingAssembly();
			Stream resourceStream = assembly.GetManifestResourceStream("Ralsanex.Fip.SignalProcessing.MTPAnalysis.RadiusMatrix.radius_matrix.dat");
			using (BinaryReader reader = new BinaryReader(resourceStream))
			{

				int ImageWidth = imageProperties.ImageWidth;
				int ImageHeight = imageProperties.ImageHeight;

				int fileImageWidth = 552;
				int fileImageHeight = 552;

				pRadialMatrix = new int[ImageWidth * ImageHeight];
				byte[] data1 = new byte[4 * fileImageWidth * fileImageHeight];
				reader.Read(data1, 0, 4 * fileImageWidth * fileImageHeight);

				for (int i = 0; i < ImageHeight; i++)
				{

					// Offsets are byte offsets for BlockCopy, and the destination offset uses
					// ImageWidth as the row stride.
					Buffer.BlockCopy(data1, 4 * ((fileImageWidth / 2) - (ImageWidth / 2) + (i * fileImageWidth)), pRadialMatrix, 4 * (i * ImageWidth), 4 * ImageWidth);

				}

			}
		}


	}




	/// <summary>
	/// Labels connected groups of selected pixels with a two-pass union-find scan. parents and
	/// ranks are allocated once with MAX_LABEL entries and reset on each call. One scan can hand
	/// out at most MAX_LABEL - 11 provisional labels; more would index past the arrays.
	/// </summary>
	internal class DefectsLabeling
	{
		private ImageProperties imageProperties;
		const int MAX_LABEL = 10000;

		int[] parents;
		int[] ranks;

		int nextLabel = 11;

		public DefectsLabeling(ImageProperties imageProperties)
		{
			this.imageProperties = imageProperties;
			parents = new int[MAX_LABEL];
			ranks = new int[MAX_LABEL];

		}

		/// <summary>
		/// Pixels tagged at or above PixelNotSelected count as foreground, and all others take
		/// label 1. On return, pLabels inside the box holds labels shifted down by 11, so the first
		/// provisional label is 0 and background is negative. finalLabelsCharacteristics[k] belongs
		/// to provisional label k + 11, including labels merged into others. Reads reach two pixels
		/// outside the MinXCenter..MaxYCenter box.
		/// </summary>
		public void FastConnectedComponentLabeling(int[] pSelectedPixelsMatrix, out int[] pLabels, out List<labelinfo> finalLabelsCharacteristics)
		{
			int ImageWidth = imageProperties.ImageWidth;
			int ImageHeight = imageProperties.ImageHeight;

			pLabels = new int[ImageWidth * ImageHeight];

			labelinfo[] labelsCharacteristics = new labelinfo[MAX_LABEL];

			nextLabel = 11; //labels 0-10 reserved for cladding related attributions

			int i = 0;

			for (i = 0; i < MAX_LABEL; i++)
			{
				labelsCharacteristics[i] = new labelinfo();
				parents[i] = i;
				ranks[i] = 0;

				// Starting extremes are set so the first pixel of a label replaces them: minimums
				// start high and maximums start at 0.
				labelsCharacteristics[i].minX = 552;
				labelsCharacteristics[i].maxX = 0;
				labelsCharacteristics[i].minY = 552;
				labelsCharacteristics[i].maxY = 0;

				labelsCharacteristics[i].pixelcount = 0;
				labelsCharacteristics[i].pixelcountExcludedZone = 0;

				labelsCharacteristics[i].centroidX = 0;
				labelsCharacteristics[i].centroidY = 0;

				labelsCharacteristics[i].darkestPixel = 255;
				labelsCharacteristics[i].darkestAbsolutePixel = 255;
				labelsCharacteristics[i].whitestPixel = 0;

				labelsCharacteristics[i].averageDarkAbsolutePixel = 0;

				labelsCharacteristics[i].weight = 0;

				// The LoG extremes start at 0, so highestLoG can never go below 0 and lowestLoG
				// can never go above 0.
				labelsCharacteristics[i].lowestLoG = 0;
				labelsCharacteristics[i].highestLoG = 0;

				labelsCharacteristics[i].minimumDistancesquaredFromCenter = 99999999;
				labelsCharacteristics[i].maximumDistancesquaredFromCenter = 0;

				labelsCharacteristics[i].isDefect = false;
				labelsCharacteristics[i].isScratch = false;

				labelsCharacteristics[i].zoneAdded = -1;
				labelsCharacteristics[i].criterionAdded = -1;
			}

			int x;
			int y;

			int minXCenter = imageProperties.MinXCenter;
			int maxXCenter = imageProperties.MaxXCenter;
			int minYCenter = imageProperties.MinYCenter;
			int maxYCenter = imageProperties.MaxYCenter;


			// The box one pixel wider than the analysis area is cleared to 0. The rows and columns
			// just outside it are then set to label 1.
			for (x = minXCenter - 1; x < maxXCenter + 1; x++)
				for (y = minYCenter - 1; y < maxYCenter + 1; y++)
					pLabels[x + y * ImageWidth] = 0; //label 0 completely encircles labels 1 through n

			for (x = minXCenter; x < maxXCenter; x++)
			{
				pLabels[x + (minYCenter - 2) * ImageWidth] = 1; //label 1 outside everything
				pLabels[x + (maxYCenter + 1) * ImageWidth] = 1; //label 1 outside everything
			}

			for (y = minYCenter; y < maxYCenter; y++)
			{
				pLabels[minXCenter - 2 + y * ImageWidth] = 1; //label 1 outside everything
				pLabels[maxXCenter + 1 + y * ImageWidth] = 1; //label 1 outside everything
			}

			// Label 1 gets a rank no merge can reach. The scan below only unites labels above 1.
			parents[1] = 1; //make label1 its own parent
			ranks[1] = 10000000;

			for (y = minYCenter - 2; y < maxYCenter + 2; y++)
			{
				for (x = minXCenter - 2; x < maxXCenter + 2; x++)
				{
					// A pixel tagged below PixelNotSelected is background and takes label 1. A
					// foreground pixel already set to 1 by the frame keeps that label.
					if (pSelectedPixelsMatrix[x + y * ImageWidth] < (byte)PixelTag.PixelNotSelected)
						pLabels[x + y * ImageWidth] = 1; //mark non-continous backgorund as selected
					else if (pLabels[x + y * ImageWidth] != 1) //if the label of the pixel is not 1 
					{
						int minlabel = 999999999;

						// These are the neighbours already visited in raster order: left,
						// upper-left, upper and upper-right, which gives 8-connectivity. Labels 0
						// and 1 are ignored.
						int labela = pLabels[x - 1 + y * ImageWidth];
						int labelb = pLabels[x - 1 + (y - 1) * ImageWidth];
						int labelc = pLabels[x + (y - 1) * ImageWidth];
						int labeld = pLabels[x + 1 + (y - 1) * ImageWidth];

						if (labela > 1)
							if (labela < minlabel)
								minlabel = labela;
						if (labelb > 1)
							if (labelb < minlabel)
								minlabel = labelb;
						if (labelc > 1)
							if (labelc < minlabel)
								minlabel = labelc;
						if (labeld > 1)
							if (labeld < minlabel)
								minlabel = labeld;

						// With no labelled neighbour, a new provisional label starts. Otherwise
						// the pixel takes the smallest neighbour label, and each labelled
						// neighbour is united with it. For example, left 15 and upper-right 12
						// give the pixel 12 and join 12 and 15.
						if (minlabel == 999999999)
						{
							parents[nextLabel] = nextLabel;     // Make a new label
							pLabels[x + y * ImageWidth] = nextLabel;
							nextLabel++;
						}
						else
						{

							pLabels[x + y * ImageWidth] = minlabel;

							if (labela > 1)
								Union_label(minlabel, labela);
							if (labelb > 1)
								Union_label(minlabel, labelb);
							if (labelc > 1)
								Union_label(minlabel, labelc);
							if (labeld > 1)
								Union_label(minlabel, labeld);
						}
					}
				}
			}

			// The second pass replaces each pixel's label by its root and gathers pixel counts and
			// bounding boxes per label before MTPFill runs.
			for (x = minXCenter; x < maxXCenter; x++)
			{
				for (y = minYCenter; y < maxYCenter; y++)
				{
					pLabels[x + y * ImageWidth] = find_parent_label(pLabels[x + y * ImageWidth]);
					int label = pLabels[x + y * ImageWidth];

					labelsCharacteristics[label].pixelcount++;

					if (x < labelsCharacteristics[label].minX) labelsCharacteristics[label].minX = x;
					if (x > labelsCharacteristics[label].maxX) labelsCharacteristics[label].maxX = x;
					if (y < labelsCharacteristics[label].minY) labelsCharacteristics[label].minY = y;
					if (y > labelsCharacteristics[label].maxY) labelsCharacteristics[label].maxY = y;
				}
			}

			MTPFill fill = new MTPFill(imageProperties, Diagonals.Without);
			fill.FillAllLabels(pLabels, labelsCharacteristics, nextLabel);

			//Recount the pixelcount
			for (x = 0; x < MAX_LABEL; x++)
			{
				labelsCharacteristics[x].pixelcount = 0;
			}


			for (x = minXCenter; x < maxXCenter; x++)
			{
				for (y = minYCenter; y < maxYCenter; y++)
				{
					// Shifting by 11 makes labels start at 0, matching list positions. Labels 0
					// and 1 become -11 and -10, which ProcessLabels skips with its >= 0 test.
					pLabels[x + y * ImageWidth] = pLabels[x + y * ImageWidth] - 11;
				}
			}

			finalLabelsCharacteristics = new List<labelinfo>();

			for (int f = 11; f < nextLabel; f++)
			{
				finalLabelsCharacteristics.Add(labelsCharacteristics[f]);
			}
		}

		/// <summary>
		/// Finds the root by recursion with path compression: each label on the path is pointed
		/// straight at the root.
		/// </summary>
		private int find_parent_label(int label) 
		{
			if (parents[label] == label)
				return label;

			parents[label] = find_parent_label(parents[label]);

			return parents[label];
		}

		/// <summary>
		/// Unites by rank: the root with the lower rank goes under the other. On a tie, label2's
		/// root goes under label1's root, and that root's rank rises by one.
		/// </summary>
		private void Union_label(int label1, int label2) 
		{
			int parent1 = find_parent_label(label1);
			int parent2 = find_parent_label(label2);

			if (parent1 == parent2)
				return;

			if (ranks[parent1] < ranks[parent2]) 
			{
				parents[parent1] = parent2;
			}
			else if (ranks[parent1] > ranks[parent2]) 
			{
				parents[parent2] = parent1;
			}
			else 
			{
				parents[parent2] = parent1;
				ranks[parent1]++;
			}
		}

	}



	/// <summary>
	/// setEpoxyBorders must run before FindDefects. The box fields minXCenter..maxYCenter are
	/// assigned only there and in FastFilter, and SelectPixels and ProcessLabels loop over that
	/// box.
	/// </summary>
	internal class EpoxyFindDefects
	{
		ImageProperties imageProperties;
		CladdingProperties claddingProperties;

		int minXCenter, maxXCenter, minYCenter, maxYCenter;

		public EpoxyFindDefects(ImageProperties imageProperties, CladdingProperties claddingProperties)
		{
			this.imageProperties = imageProperties;
			this.claddingProperties = claddingProperties;

			// These default radii apply until setEpoxyBorders replaces them.
			internalRadius = 100;
			externalRadius = 110;

			int ImageWidth = this.imageProperties.ImageWidth;
			int ImageHeight = this.imageProperties.ImageHeight;

			int CenterConnX = this.claddingProperties.CenterConnX;
			int CenterConnY = this.claddingProperties.CenterConnY;

			int minYCenter = (int)(CenterConnY - 1.25 * (externalRadius + radiusOffset));
			int maxYCenter = (int)(CenterConnY + 1.25 * (externalRadius + radiusOffset));

			int minXCenter = (int)(CenterConnX - 1.25 * (externalRadius + radiusOffset));
			int maxXCenter = (int)(CenterConnX + 1.25 * (externalRadius + radiusOffset));

			// Holds one tag per image pixel; SelectPixels writes it and DefectsLabeling reads it.
			pSelectedPixelsMatrix = new int[ImageWidth * ImageHeight];
		}


		/// <summary>
		/// The box spans 1.25 x (externalRadius + radiusOffset) on each side of the center, kept at
		/// least 10 pixels inside the image. With externalRadius 110 and center X 276, X runs from
		/// 107 (107.25 truncated) to 444 (444.75 truncated).
		/// </summary>
		public void setEpoxyBorders(int internalRadius, int externalRadius)
		{
			int ImageWidth = imageProperties.ImageWidth;
			int ImageHeight = imageProperties.ImageHeight;

			int CenterConnX = claddingProperties.CenterConnX;
			int CenterConnY = claddingProperties.CenterConnY;

			this.internalRadius = internalRadius;
			this.externalRadius = externalRadius;

			minXCenter = (int)(CenterConnX - 1.25 * (externalRadius + radiusOffset));
			if (minXCenter < 10) minXCenter = 10;

			maxXCenter = (int)(CenterConnX + 1.25 * (externalRadius + radiusOffset));
			if (maxXCenter > ImageWidth - 10) maxXCenter = ImageWidth - 10;

			minYCenter = (int)(CenterConnY - 1.25 * (externalRadius + radiusOffset));
			if (minYCenter < 10) minYCenter = 10;

			maxYCenter = (int)(CenterConnY + 1.25 * (externalRadius + radiusOffset));
			if (maxYCenter > ImageHeight - 10) maxYCenter = ImageHeight - 10;

		}

		int indexZone = 2;
		/// <summary>
		/// Selects which entry of measure.AnalysisSetup.Zones receives the defects; it defaults to
		/// 2.
		/// </summary>
		public void setZoneIndex(int index)
		{
			indexZone = index;
		}

		/// <summary>
		/// The order of calls matters. The border and LoG arrays filled here are read by
		/// SelectPixels and ProcessLabels. ProcessLabels also needs pCloseConvolution and
		/// medianGrayscale, which SelectPixels produces.
		/// </summary>
		public void FindDefects(CmaxV2Measure measure)
		{
			int ImageWidth = imageProperties.ImageWidth;
			int ImageHeight = imageProperties.ImageHeight;

			MTPMarrHildreth mh = new MTPMarrHildreth(imageProperties, claddingProperties);
			mh.ComputeZoneCrossingsFast(ref pBordersMatrix, ref pLoGMatrix);

			SelectPixels();
			ProcessLabels(measure);
		}
		/// <summary>
		/// Widens the selection annulus by 25 pixels inward and outward, and widens the analysis
		/// box.
		/// </summary>
		private const int radiusOffset = 25; //from the scope side

		int externalRadius;
		int internalRadius;

		private int[] pSelectedPixelsMatrix;
		private int[] pBordersMatrix;
		private int[] pLoGMatrix;


		/// <summary>
		/// Has the same values as the MTPAnalysis PixelTag; only DarkSelectedPixel and DoNotAnalyze
		/// are read in this class.
		/// </summary>
		private enum PixelTag
		{
			VeryDarkPixel = 40,
			VeryWhitePixel = 41,

			ZoneAroundVeryDarkPixel = 30,
			ZoneAroundVeryWhitePixel = 31,

			PixelNotSelected = 120,

			DarkSelectedPixel = 128,
			WhiteSelectedPixel = 129,

			ZoneAroundDarkSelectedPixel = 64,
			ZoneAroundWhiteSelectedPixel = 65,

			DoNotAnalyze = 35


		}

		/// <summary>
		/// Holds local means over the box: 35 x 35 (large) and 27 x 27 (medium) from the frame
		/// passed to FastFilter, and 9 x 9 (close) from the grayscale image.
		/// </summary>
		private int[] pLargeConvolution, pMediumConvolution, pCloseConvolution;

		/// <summary>
		/// Computes box means in two sliding passes: row sums over a window are kept in
		/// pIntegralImage, then those row sums are summed down each column and divided by the
		/// window area. First the box is pulled in to stay 35 pixels from each image edge, which
		/// changes the shared box fields that later steps loop over.
		/// </summary>
		private void FastFilter(byte[] pConvolutionFrame)
		{
			int ImageWidth = imageProperties.ImageWidth;
			int ImageHeight = imageProperties.ImageHeight;

			byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;

			int CenterConnX = claddingProperties.CenterConnX;
			int CenterConnY = claddingProperties.CenterConnY;

			int[] pIntegralImage = new int[ImageWidth * ImageHeight];



			pCloseConvolution = new int[ImageWidth * ImageHeight];
			pLargeConvolution = new int[ImageWidth * ImageHeight];
			pMediumConvolution = new int[ImageWidth * ImageHeight];

			if ((minXCenter - 34 - 1) < 0)
				minXCenter = 35;

			if ((minYCenter - 34 - 1) < 0)
				minYCenter = 35;

			if ((maxXCenter + 34 + 1) > ImageWidth)
				maxXCenter = ImageWidth - 34 - 1;

			if ((maxYCenter + 34 + 1) > ImageHeight)
				maxYCenter = ImageHeight - 34 - 1;


			// The seed column minXCenter-18 gets the full sum of 35 frame values. Each next column
			// adds the value entering on the right and drops the one leaving on the left, so the
			// sum at x covers x-17 to x+17.
			for (int y = minYCenter - 17; y < maxYCenter + 17; y++)
			{
				pIntegralImage[minXCenter - 17 - 1 + y * ImageWidth] = 0;

				for (int w = -17; w < 17 + 1; w++)
				{
					pIntegralImage[minXCenter - 17 - 1 + y * ImageWidth] += pConvolutionFrame[minXCenter - 17 - 1 + w + y * ImageWidth];
				}

				for (int x = minXCenter - 17; x < maxXCenter + 17; x++)
				{
					pIntegralImage[x + y * ImageWidth] = pIntegralImage[x - 1 + y * ImageWidth] - pConvolutionFrame[x - 1 - 17 + y * ImageWidth] + pConvolutionFrame[x + 17 + y * ImageWidth];
				}
			}

			for (int x = minXCenter; x < maxXCenter; x++)
			{
				pLargeConvolution[x + (minYCenter - 1) * ImageWidth] = 0;

				for (int w = -17; w < 17 + 1; w++)
				{
					pLargeConvolution[x + (minYCenter - 1) * ImageWidth] += pIntegralImage[x + (minYCenter - 1 + w) * ImageWidth];
				}

				// The same sliding update runs down each column, giving a 35 x 35 sum that is then
				// divided by 1225.
				for (int y = minYCenter; y < maxYCenter; y++)
				{
					pLargeConvolution[x + y * ImageWidth] = pLargeConvolution[x + (y - 1) * ImageWidth] - pIntegralImage[x + (y - 1 - 17) * ImageWidth] + pIntegralImage[x + (y + 17) * ImageWidth];
				}
			}

			for (int x = minXCenter - 1; x < maxXCenter; x++)
			{
				for (int y = minYCenter - 1; y < maxYCenter; y++)
				{
					pLargeConvolution[x + y * ImageWidth] /= (34 + 1) * (34 + 1);
				}
			}



			// The 9 x 9 mean (81 pixels) is built the same way, but from pGrayscaleMatrix rather
			// than the frame argument.
			for (int y = minYCenter - 4; y < maxYCenter + 4; y++)
			{
				pIntegralImage[minXCenter - 4 - 1 + y * ImageWidth] = 0;

				for (int w = -4; w < 5; w++)
				{
					pIntegralImage[minXCenter - 4 - 1 + y * ImageWidth] += pGrayscaleMatrix[minXCenter - 4 - 1 + w + y * ImageWidth];
				}

				for (int x = minXCenter - 4; x < maxXCenter + 4; x++)
				{
					pIntegralImage[x + y * ImageWidth] = pIntegralImage[x - 1 + y * ImageWidth] - pGrayscaleMatrix[x - 1 - 4 + y * ImageWidth] + pGrayscaleMatrix[x + 4 + y * ImageWidth];
				}
			}

			for (int x = minXCenter; x < maxXCenter; x++)
			{
				pCloseConvolution[x + (minYCenter - 1) * ImageWidth] = 0;

				for (int w = -4; w < 5; w++)
				{
					pCloseConvolution[x + (minYCenter - 1) * ImageWidth] += pIntegralImage[x + (minYCenter - 1 + w) * ImageWidth];
				}

				for (int y = minYCenter; y < maxYCenter; y++)
				{
					pCloseConvolution[x + y * ImageWidth] = pCloseConvolution[x + (y - 1) * ImageWidth] - pIntegralImage[x + (y - 1 - 4) * ImageWidth] + pIntegralImage[x + (y + 4) * ImageWidth];
				}
			}

			for (int x = minXCenter - 1; x < maxXCenter; x++)
			{
				for (int y = minYCenter - 1; y < maxYCenter; y++)
				{
					pCloseConvolution[x + y * ImageWidth] /= (4 * 2 + 1) * (4 * 2 + 1);
				}
			}

			// The 27 x 27 window (729 pixels) is again taken from the frame argument.
			for (int y = minYCenter - 13; y < maxYCenter + 13; y++)
			{
				pIntegralImage[minXCenter - 13 - 1 + y * ImageWidth] = 0;

				for (int w = -13; w < 14; w++)
				{
					pIntegralImage[minXCenter - 13 - 1 + y * ImageWidth] += pConvolutionFrame[minXCenter - 13 - 1 + w + y * ImageWidth];
				}

				for (int x = minXCenter - 13; x < maxXCenter + 13; x++)
				{
					pIntegralImage[x + y * ImageWidth] = pIntegralImage[x - 1 + y * ImageWidth] - pConvolutionFrame[x - 1 - 13 + y * ImageWidth] + pConvolutionFrame[x + 13 + y * ImageWidth];
				}
			}

			for (int x = minXCenter; x < maxXCenter; x++)
			{
				pLargeConvolution[x + (minYCenter - 1) * ImageWidth] = 0;

				for (int w = -13; w < 14; w++)
				{
					pMediumConvolution[x + (minYCenter - 1) * ImageWidth] += pIntegralImage[x + (minYCenter - 1 + w) * ImageWidth];
				}

				for (int y = minYCenter; y < maxYCenter; y++)
				{
					pMediumConvolution[x + y * ImageWidth] = pMediumConvolution[x + (y - 1) * ImageWidth] - pIntegralImage[x + (y - 1 - 13) * ImageWidth] + pIntegralImage[x + (y + 13) * ImageWidth];
				}
			}

			for (int x = minXCenter - 1; x < maxXCenter; x++)
			{
				for (int y = minYCenter - 1; y < maxYCenter; y++)
				{
					pMediumConvolution[x + y * ImageWidth] /= (13 * 2 + 1) * (13 * 2 + 1);
				}
			}

		}



		/// <summary>
		/// Clears the tags in the box, builds the filters, and takes the median gray level inside
		/// the circle of radius externalRadius. It then tags as DarkSelectedPixel each pixel that
		/// is not a border pixel and lies strictly between radii internalRadius-25 and
		/// externalRadius+25. The pixel must also be more than 15 below its 9 x 9 mean.
		/// </summary>
		public void SelectPixels()
		{
			int ImageWidth = imageProperties.ImageWidth;
			int ImageHeight = imageProperties.ImageHeight;

			byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;

			int CenterConnX = claddingProperties.CenterConnX;
			int CenterConnY = claddingProperties.CenterConnY;

			byte[] pPre = (byte[])pGrayscaleMatrix.Clone();

			double doubleAdaptedThreshold = 15;

			for (int x = minXCenter; x < maxXCenter; x++)
			{
				for (int y = minYCenter; y < maxYCenter; y++)
				{
					pSelectedPixelsMatrix[x + y * ImageWidth] = 0;
				}
			}



			FastFilter(pPre);


			int[] grayscaleHist = new int[256];
			int totalBackground = 0;

			int maxRadius = (int)(1.0f * externalRadius);

			for (int x = 0; x < ImageWidth; x++)
			{
				for (int y = 0; y < ImageHeight; y++)
				{
					if ((x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY) < maxRadius * maxRadius)
					{
						grayscaleHist[pGrayscaleMatrix[x + y * ImageWidth]]++;
						totalBackground++;
					}
				}
			}

			int accumulator = 0;

			// The median is the first gray level where the cumulative count reaches half the
			// pixels in the circle; with no pixels in the circle it is 0.
			for (int value = 0; value < 256; value++)
			{
				accumulator = accumulator + grayscaleHist[value];

				if (accumulator >= 0.5 * totalBackground)
				{
					medianGrayscale = value;
					break;
				}
			}
			// Example with radii 100 and 110: the band runs from 75 to 135 pixels from the center.
			// A pixel of 90 with a 9 x 9 mean of 110 differs by -20, which is below -15, so it is
			// selected.
			for (int x = minXCenter; x < maxXCenter; x++)
			{
				for (int y = minYCenter; y < maxYCenter; y++)
				{
					int distance = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);

					if (pSelectedPixelsMatrix[x + y * ImageWidth] != (int)(PixelTag.DoNotAnalyze))
						if (pBordersMatrix[x + y * ImageWidth] != 1)
							if (distance > (internalRadius - radiusOffset) * (internalRadius - radiusOffset))
								if (distance < (externalRadius + radiusOffset) * (externalRadius + radiusOffset))
									if (((int)pGrayscaleMatrix[x + y * ImageWidth] - pCloseConvolution[x + y * ImageWidth]) < -doubleAdaptedThreshold)  //dark area
									{
										pSelectedPixelsMatrix[x + y * ImageWidth] = (byte)PixelTag.DarkSelectedPixel;
									}

				}
			}

		}

		int medianGrayscale;





		/// <summary>
		/// Labels the tagged pixels and gathers per-component statistics in one pass over the box,
		/// then divides the sums by the pixel count. A component becomes a candidate if any LoG,
		/// contrast or darkness test passes. Its pixels go to MTPDefectMeasurement. If more than
		/// 30% of the returned coordinates lie strictly inside the epoxy ring, it joins the first
		/// size criterion of zone indexZone that holds its diameter.
		/// </summary>
		public void ProcessLabels(CmaxV2Measure measure)
		{
			int ImageWidth = imageProperties.ImageWidth;
			int ImageHeight = imageProperties.ImageHeight;

			byte[] pGrayscaleMatrix = imageProperties.pGrayscaleMatrix;

			int CenterConnX = claddingProperties.CenterConnX;
			int CenterConnY = claddingProperties.CenterConnY;

			int[] pLabels = null;
			List<labelinfo> finalLabelsCharacteristics = null;

			DefectsLabeling labelling = new DefectsLabeling(imageProperties);
			labelling.FastConnectedComponentLabeling(pSelectedPixelsMatrix, out pLabels, out finalLabelsCharacteristics);

			int higherPixelcount = 0;

			for (int x = minXCenter; x < maxXCenter; x++)
			{
				for (int y = minYCenter; y < maxYCenter; y++)
				{
					int distanceSquared = (x - CenterConnX) * (x - CenterConnX) + (y - CenterConnY) * (y - CenterConnY);

					int thislabel = pLabels[x + y * ImageWidth];

					// Negative labels are background after the shift by 11. The bounding box here
					// only grows from the one DefectsLabeling stored, while pixelcount restarts
					// from 0.
					if (thislabel >= 0)
					{
						if (x < finalLabelsCharacteristics[thislabel].minX) finalLabelsCharacteristics[thislabel].minX = x;
						if (x > finalLabelsCharacteristics[thislabel].maxX) finalLabelsCharacteristics[thislabel].maxX = x;
						if (y < finalLabelsCharacteristics[thislabel].minY) finalLabelsCharacteristics[thislabel].minY = y;
						if (y > finalLabelsCharacteristics[thislabel].maxY) finalLabelsCharacteristics[thislabel].maxY = y;

						finalLabelsCharacteristics[thislabel].centroidX += x;
						finalLabelsCharacteristics[thislabel].centroidY += y;

						finalLabelsCharacteristics[thislabel].pixelcount++;
						if (finalLabelsCharacteristics[thislabel].pixelcount > higherPixelcount)
							higherPixelcount = finalLabelsCharacteristics[thislabel].pixelcount;

						if (distanceSquared < finalLabelsCharacteristics[thislabel].minimumDistancesquaredFromCenter) finalLabelsCharacteristics[thislabel].minimumDistancesquaredFromCenter = distanceSquared;
						if (distanceSquared > finalLabelsCharacteristics[thislabel].maximumDistancesquaredFromCenter) finalLabelsCharacteristics[thislabel].maximumDistancesquaredFromCenter = distanceSquared;

						// Each pixel's contrast is its gray level minus its 9 x 9 mean.
						// averageDarkPixel and averageWhitePixel both sum the contrast, and weight
						// sums its negation, so weight grows as the component gets darker.
						finalLabelsCharacteristics[thislabel].averageDarkPixel += pGrayscaleMatrix[x + y * ImageWidth] - pCloseConvolution[x + y * ImageWidth];
						finalLabelsCharacteristics[thislabel].averageWhitePixel += pGrayscaleMatrix[x + y * ImageWidth] - pCloseConvolution[x + y * ImageWidth];
						finalLabelsCharacteristics[thislabel].weight += - pGrayscaleMatrix[x + y * ImageWidth] + pCloseConvolution[x + y * ImageWidth];



						if ((pGrayscaleMatrix[x + y * ImageWidth] - pCloseConvolution[x + y * ImageWidth]) > finalLabelsCharacteristics[thislabel].whitestPixel)
							finalLabelsCharacteristics[thislabel].whitestPixel = (pGrayscaleMatrix[x + y * ImageWidth] - pCloseConvolution[x + y * ImageWidth]);
						if ((pGrayscaleMatrix[x + y * ImageWidth] - pCloseConvolution[x + y * ImageWidth]) < finalLabelsCharacteristics[thislabel].darkestPixel)
							finalLabelsCharacteristics[thislabel].darkestPixel = (pGrayscaleMatrix[x + y * ImageWidth] - pCloseConvolution[x + y * ImageWidth]);
						if (pGrayscaleMatrix[x + y * ImageWidth] < finalLabelsCharacteristics[thislabel].darkestAbsolutePixel)
							finalLabelsCharacteristics[thislabel].darkestAbsolutePixel = pGrayscaleMatrix[x + y * ImageWidth];
						finalLabelsCharacteristics[thislabel].averageDarkAbsolutePixel += pGrayscaleMatrix[x + y * ImageWidth];

						if (pLoGMatrix[x + y * ImageWidth] > finalLabelsCharacteristics[thislabel].highestLoG)
							finalLabelsCharacteristics[thislabel].highestLoG = pLoGMatrix[x + y * ImageWidth];

						if (pLoGMatrix[x + y * ImageWidth] < finalLabelsCharacteristics[thislabel].lowestLoG)
							finalLabelsCharacteristics[thislabel].lowestLoG = pLoGMatrix[x + y * ImageWidth];

					}
				}
			}

			for (int i = 0; i < finalLabelsCharacteristics.Count; i++)
			{

				// Entries with no pixels in the box keep their raw sums, which avoids dividing by
				// zero.
				if (finalLabelsCharacteristics[i].pixelcount > 0)
				{
					finalLabelsCharacteristics[i].centroidX = finalLabelsCharacteristics[i].centroidX / finalLabelsCharacteristics[i].pixelcount;
					finalLabelsCharacteristics[i].centroidY = finalLabelsCharacteristics[i].centroidY / finalLabelsCharacteristics[i].pixelcount;

					finalLabelsCharacteristics[i].averageDarkPixel = finalLabelsCharacteristics[i].averageDarkPixel / finalLabelsCharacteristics[i].pixelcount;
					finalLabelsCharacteristics[i].averageWhitePixel = finalLabelsCharacteristics[i].averageWhitePixel / finalLabelsCharacteristics[i].pixelcount;
					finalLabelsCharacteristics[i].averageDarkAbsolutePixel = finalLabelsCharacteristics[i].averageDarkAbsolutePixel / finalLabelsCharacteristics[i].pixelcount;
				}
			}


			for (int i = 0; i < finalLabelsCharacteristics.Count; i++)
			{
				// && binds tighter than ||, so the 150-pixel limit applies only to the average
				// contrast test. A component averaging -14 over 200 pixels passes that test; one
				// averaging -14 over 100 pixels needs another test to pass.
				if (finalLabelsCharacteristics[i].highestLoG > 18000 ||
				    finalLabelsCharacteristics[i].lowestLoG < -50000 ||
                    finalLabelsCharacteristics[i].averageDarkPixel < -12 && finalLabelsCharacteristics[i].pixelcount > 150 ||
				    finalLabelsCharacteristics[i].darkestAbsolutePixel < medianGrayscale - 40 ||
				    (finalLabelsCharacteristics[i].lowestLoG < -41600 && finalLabelsCharacteristics[i].whitestPixel > 10))
				{
					{
						List<Point> pixels = new List<Point>();
						// Collects the component's pixels by scanning its bounding box; a
						// component with only one pixel is dropped below.
						for (int x = finalLabelsCharacteristics[i].minX; x < finalLabelsCharacteristics[i].maxX + 1; x++)
							for (int y = finalLabelsCharacteristics[i].minY; y < finalLabelsCharacteristics[i].maxY + 1; y++)
							{
								if (pLabels[x + y * ImageWidth] == i)
								{
									pixels.Add(new Point(x, y));
								}
							}

						if (pixels.Count > 1)
						{
							// The measurement gets its own CladdingProperties built from the
							// shared one, with DistanceSquaredZoneB set to externalRadius +
							// radiusOffset.
							CladdingProperties claddingProperties2 = new CladdingProperties(this.claddingProperties);
							claddingProperties2.DistanceSquaredZoneB = externalRadius + radiusOffset;
							ExtendedDefect Imperfection = new ExtendedDefect(MTPDefectMeasurement.GetDefectParameters(
								imageProperties, claddingProperties2, pixels));

							if (((Ralsanex.Fip.Models.Imperfection)Imperfection).Coordinates.Count > 0)
							{
								int numberOfCoordinatesExcludedZone0 = 0;

								for (int z = 0; z < ((Ralsanex.Fip.Models.Imperfection)Imperfection).Coordinates.Count; z++)
								{
									int distanceSquared = (((Ralsanex.Fip.Models.Imperfection)Imperfection).Coordinates[z].X - CenterConnX) * (((Ralsanex.Fip.Models.Imperfection)Imperfection).Coordinates[z].X - CenterConnX) +
															(((Ralsanex.Fip.Models.Imperfection)Imperfection).Coordinates[z].Y - CenterConnY) * (((Ralsanex.Fip.Models.Imperfection)Imperfection).Coordinates[z].Y - CenterConnY);

									int minDistanceZone = internalRadius * internalRadius;
									int maxDistanceZone = externalRadius * externalRadius;

									if (distanceSquared > minDistanceZone && distanceSquared < maxDistanceZone)
										numberOfCoordinatesExcludedZone0++;
								}

								// More than 30% of the coordinates must lie strictly between radii
								// internalRadius and externalRadius; with 10 coordinates, at least
								// 4 are needed.
								if (numberOfCoordinatesExcludedZone0 > 0.3 * ((Ralsanex.Fip.Models.Imperfection)Imperfection).Coordinates.Count)
								{
									// Criteria are tried in list order, and the defect goes to the
									// first with MinimumSize <= Diameter < MaximumSize. zoneAdded
									// is recorded as 0 whatever indexZone is.
									for (int j = 0; j < measure.AnalysisSetup.Zones[indexZone].DefectsCriteria.Count; j++)
									{


										Criterion<Defect> defect = measure.AnalysisSetup.Zones[indexZone].DefectsCriteria[j];

										if (Imperfection.Diameter >= defect.MinimumSize && Imperfection.Diameter < defect.MaximumSize)
										{
											Imperfection.LabelNumber = i;
											finalLabelsCharacteristics[i].isDefect = true;
											finalLabelsCharacteristics[i].zoneAdded = 0;
											finalLabelsCharacteristics[i].criterionAdded = j;
											measure.AnalysisSetup.Zones[indexZone].DefectsCriteria[j].Results.Imperfections.Add(Imperfection);

											break;
										}
									}
								}

								
							}
						}
					}
				}
			}
		
		}
	}
}
