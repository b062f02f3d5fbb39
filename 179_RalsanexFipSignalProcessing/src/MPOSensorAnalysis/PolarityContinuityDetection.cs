/*
 * Reads a 4-bit light code for each detected fiber from a grayscale sensor image, records on each
 * fiber whether light was found and which far-end fiber its code maps to, and names the connector
 * polarity from the codes. GetPolarity does all the work. It splits the 2560×1920 buffer into
 * column bands 320 pixels wide and three fields of 640 rows, and for each fiber tests four bands,
 * each giving one bit of the code. The fiber count picks one of three reading paths, and the
 * codes, filed by fiber position modulo 12, are matched against four fixed patterns. The source
 * buffer and fiber array must both be set, by constructor or setters, before GetPolarity or
 * GetContinuity runs, and the fiber array is changed in place.
 */
using System;
using System.Linq;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
	public class PolarityContinuityDetection
	{
		/// <summary>
		/// Row-major 8-bit image, 2560 bytes per row; every read indexes it as column + row * 2560,
		/// so it must hold at least 2560×1920 bytes.
		/// </summary>
		byte[] pSourceBuffer;

		/// <summary>
		/// Fibers whose continuity and farConnectorFiberNumber are written in place, and whose
		/// fiberNumber is changed for the length of GetPolarity.
		/// </summary>
		FiberInfo[] detectedFibers;


		#region Constantes

		// World properties
		private const int SENSOR_WIDTH = 2560;
		/// <summary>
		/// Field offsets reuse SENSOR_WIDTH: SENSOR_WIDTH / 4 = 640 and / 2 = 1280 are the starting
		/// rows of the middle and right fields, each SENSOR_HEIGHT / 3 = 640 rows high.
		/// </summary>
		private const int SENSOR_HEIGHT = 1920;
		/// <summary>
		/// Divisors that scale a fiber's X into its 320-column band and Y into its 640-row field;
		/// later paths use the literals 8 and 3 instead.
		/// </summary>
		private const int SENSOR_SKIP_X = 8;
		private const int SENSOR_SKIP_Y = 3;


		/// <summary>
		/// Sizes the readingProfile lookup to 2^8 = 256 entries, more than enough for every 4-bit
		/// code.
		/// </summary>
		private const int ENCODING_BITS = 8;

		/// <summary>
		/// Codes are filed at (fiberNumber - 1) % 12, so fibers 1 and 13 share slot 0.
		/// </summary>
		private const int EXPECTED_FIBERS_PER_LINE = 12;
		private const double SAMPLING_RATE = 0.67;
		/// <summary>
		/// Level above the local background that a single pixel must exceed to count in a
		/// thresholded read.
		/// </summary>
		private const int THRESHOLD_DETECTION = 35;

		#endregion

		/// <summary>
		/// Leaves both inputs null; SetSourceImage and SetDetectedFibers must be called before
		/// GetPolarity.
		/// </summary>
		public PolarityContinuityDetection()
		{
			pSourceBuffer = null;

			detectedFibers = null;
		}

		/// <summary>
		/// Reads from the image's grayscale buffer; the fiber array reference is kept and is edited
		/// by GetPolarity.
		/// </summary>
		public PolarityContinuityDetection(Fip.Images.DrawingImage drawingImage, FiberInfo[] detectedFibers)
		{
			pSourceBuffer = drawingImage.GrayScaleBuffer.Buffer;

			this.detectedFibers = detectedFibers;
		}

		/// <summary>
		/// Copies the first width × height bytes into a fresh 2560×1920 buffer, so width × height
		/// must not exceed that size and the source must hold that many bytes; bytes past the copy
		/// stay zero.
		/// </summary>
		public PolarityContinuityDetection(byte[] pBaseInputImageSource, int width, int height, FiberInfo[] detectedFibers)
		{
			this.pSourceBuffer = new byte[SENSOR_WIDTH * SENSOR_HEIGHT];

			this.detectedFibers = detectedFibers;

			Array.Copy(pBaseInputImageSource, this.pSourceBuffer, width * height);
		}

		/// <summary>
		/// Keeps the current buffer when the image has no grayscale buffer.
		/// </summary>
		public void SetSourceImage(Fip.Images.DrawingImage sourceImage)
		{
			if (sourceImage.GrayScaleBuffer != null)
			{
				pSourceBuffer = sourceImage.GrayScaleBuffer.Buffer;
			}
		}

		/// <summary>
		/// The array given here is the one GetPolarity edits.
		/// </summary>
		public void SetDetectedFibers(FiberInfo[] finalDetectedFibers)
		{
			this.detectedFibers = finalDetectedFibers;
		}

		/// <summary>
		/// Runs the reading path chosen by fiber count, writes continuity and far-end numbers to
		/// each fiber, and returns the first of polarities A to D whose pattern agrees with every
		/// nonzero code, or Unknown.
		/// </summary>
		public Polarity GetPolarity()
		{
			// One 4-bit code per position 0–11; positions no fiber fills stay 0 and act as
			// wildcards in the matching at the end.
			int[] encodedPixelsDetected = new int[EXPECTED_FIBERS_PER_LINE];


			// Polarity A profile
			int[] detectedPolarityAPattern = { 15, 7, 13, 8, 10, 12, 3, 6, 9, 5, 11, 14 };

			// Polarity B profile
			int[] detectedPolarityBPattern = { 14, 11, 5, 9, 6, 3, 12, 10, 8, 13, 7, 15 };
				
			// Polarity C profile
			int[] detectedPolarityCPattern = { 7, 15, 8, 13, 12, 10, 6, 3, 5, 9, 14, 11 };

			// Polarity D profile
			int[] detectedPolarityDPattern = { 11, 14, 9, 5, 3, 6, 10, 12, 13, 8, 15, 7 };

			int COMPARE_BASE = 2;
			int encodingSizeBits = (int)Math.Pow(COMPARE_BASE, ENCODING_BITS);

			// Reverse lookup of pattern A only: entry v holds the 1-based position of v in pattern
			// A, or 0 if v is absent. Example: pattern A has 15 at position 0 and 7 at position 1,
			// so readingProfile[15] = 1 and readingProfile[7] = 2, while codes 0, 1, 2 and 4 map
			// to 0.
			int[] readingProfile = new int[encodingSizeBits];

			for (int counterI = 0; counterI < encodingSizeBits; ++counterI)
			{
				for (int counterJ = 0; counterJ < EXPECTED_FIBERS_PER_LINE; ++counterJ)
				{
					if (detectedPolarityAPattern[counterJ] == counterI)
					{
						readingProfile[counterI] = counterJ + 1;
						break;
					}
				}
			}

			// For 8 or 16 fibers, spreads fiber numbers before the slot index is taken: 1–4 stay,
			// 5–12 gain 4 and 13–16 gain 8, so 5 becomes 9, 9 becomes 13 and 13 becomes 21. With 8
			// fibers this puts them at positions 1–4 and 9–12. The block after the reading paths
			// undoes this.
			if (detectedFibers.Length == 8 || detectedFibers.Length == 16)
			{
				for (int i = 0; i < detectedFibers.Length; ++i)
				{
					if (detectedFibers[i].fiberNumber >= 13)
						detectedFibers[i].fiberNumber += 8;

					else if (detectedFibers[i].fiberNumber >= 9)
						detectedFibers[i].fiberNumber += 4;

					else if (detectedFibers[i].fiberNumber >= 5)
						detectedFibers[i].fiberNumber += 4;
				}
			}

			// 24 fibers: a first pass reads a code and a far number in 13–24 from bands 0–3, then
			// a second pass checks bands 4–7 and, if lit, moves the far number down by 12.
			if(detectedFibers.Length == 24)
			{ 
				for (int counterFound = 0; counterFound < detectedFibers.Length; counterFound++)
				{
					int fieldOffset = 0;

					// Fields sit one above another: Left starts at row 0, Middle at 640, Right at
					// 1280. A field value outside the three cases leaves the offset 0.
					switch (detectedFibers[counterFound].field)
					{
						case Field.Left:
							fieldOffset = 0;
							break;

						case Field.Middle:
							fieldOffset = SENSOR_WIDTH / 4;
							break;

						case Field.Right:
							fieldOffset = SENSOR_WIDTH / 2;
							break;

					}

					// Reset so continuity is confirmed only when a band below sets a bit.
					detectedFibers[counterFound].continuity = Continuity.NoContinuity;

					// Sums of pixel-minus-background over a disc of radius about 33.9 around the
					// fiber in the left half (A) and at the same spot 1280 columns right (B); the
					// larger picks the half the code is read from.
					double valueAccumulatorReeadA = 0;
					double valueAccumulatorReeadB = 0;
					for (int counterI = 0; counterI < 4; counterI++)
					{
						// Band counterI spans columns counterI * 320 to +319; bands 0–3 lie in the
						// left half of the sensor.
						int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;
						double mean = 0;
						int numberOfPixelsTakenInTheMeanCalc = 0;

						// Local background: mean of a 23×23 patch at columns rowInitializerOffset
						// + 2..24 and rows fieldOffset + 2..24, as the index counterL + counterK *
						// SENSOR_WIDTH sets.
						for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
						{
							for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
							{
								mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
								numberOfPixelsTakenInTheMeanCalc++;
							}
						}

						// Always 23 × 23 = 529 pixels, so the division is never by zero.
						mean /= numberOfPixelsTakenInTheMeanCalc;

						double sensorFiberRadius = 33.921302578018995;

						// Fiber center in sensor pixels: X / 8 plus the band start, Y / 3 plus the
						// field start.
						int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / SENSOR_SKIP_X;
						int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / SENSOR_SKIP_Y;

						// Scans the bounding square of the disc; the inner tests keep points
						// inside the radius, on the sensor and inside this band and field.
						for (int counterL = (int)(sensorCoordofFiberY - sensorFiberRadius); counterL < (int)(sensorCoordofFiberY + sensorFiberRadius); counterL++)
						{
							for (int counterK = (int)(sensorCoordofFiberX - sensorFiberRadius); counterK < (int)(sensorCoordofFiberX + sensorFiberRadius); counterK++)
							{
								// Is Inside Ellipse
								double distanceOfPoint = (counterK - sensorCoordofFiberX) * (counterK - sensorCoordofFiberX) + (counterL - sensorCoordofFiberY) * (counterL - sensorCoordofFiberY);
								if (distanceOfPoint < ((sensorFiberRadius) * (sensorFiberRadius)))
								{
									// Drops points off the sensor before indexing.
									if (counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
									{
										// Esta Dentro del field correcto
										if (counterK >= rowInitializerOffset && counterK < rowInitializerOffset + SENSOR_WIDTH / 2 / 4 && counterL >= fieldOffset && counterL < fieldOffset + SENSOR_HEIGHT / 3)
										{
											valueAccumulatorReeadA += pSourceBuffer[counterK + counterL * SENSOR_WIDTH] - mean;
											// Same point shifted 1280 columns; it stays on the row
											// because the band check keeps counterK below 1280.
											valueAccumulatorReeadB += pSourceBuffer[counterK + SENSOR_WIDTH / 2 + counterL * SENSOR_WIDTH] - mean;
										}
									}
								}
							}
						}

					}

					// 4-bit code; band 0 gives bit 3 and band 3 gives bit 0.
					int matchPatternEncoding = 0;

					for (int counterI = 0; counterI < 4; counterI++)
					{
						int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;

						double mean = 0;
						int numberOfPixelsTakenInTheMeanCalc = 0;

						for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
						{
							for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
							{
								mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
								numberOfPixelsTakenInTheMeanCalc++;
							}
						}

						mean /= numberOfPixelsTakenInTheMeanCalc;

						// The code read uses a rectangle of about 46 columns by 124 rows around
						// the fiber, not the disc used for the A/B choice.
						double sensorFiberXDimension = 23.32089552238806;
						double sensorFiberYDimension = 62.18905472636816;
						double minimumDetectableIntensityLimit = THRESHOLD_DETECTION;

						int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / SENSOR_SKIP_X;
						int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / SENSOR_SKIP_Y;

						double readValueRaw = 0;

						for (int counterL = (int)(sensorCoordofFiberY - sensorFiberYDimension); counterL < (int)(sensorCoordofFiberY + sensorFiberYDimension); counterL++)
						{
							for (int counterK = (int)(sensorCoordofFiberX - sensorFiberXDimension); counterK < (int)(sensorCoordofFiberX + sensorFiberXDimension); counterK++)
							{
								if (counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
								{
									// Esta Dentro del field correcto
									if (counterK >= rowInitializerOffset && counterK < rowInitializerOffset + SENSOR_WIDTH / 2 / 4 && counterL >= fieldOffset && counterL < fieldOffset + SENSOR_HEIGHT / 3)
									{
										// Reads from the half with the larger disc sum; on a tie
										// the right half is used.
										if (valueAccumulatorReeadA > valueAccumulatorReeadB)
										{
											double valueRead = pSourceBuffer[counterK + counterL * SENSOR_WIDTH] - mean;
											// Only pixels more than THRESHOLD_DETECTION above
											// background are added, so small noise does not build
											// up across the rectangle.
											if (valueRead > minimumDetectableIntensityLimit)
												readValueRaw += valueRead;
										}
										else
										{
											double valueRead = pSourceBuffer[counterK + SENSOR_WIDTH / 2 + counterL * SENSOR_WIDTH] - mean;
											if (valueRead > minimumDetectableIntensityLimit)
												readValueRaw += valueRead;
										}
									}
								}
							}
						}

						double MValue = 6;
						// Band threshold: 54.97787… / (4 ln 2) × 6² ≈ 19.83 × 36 ≈ 713.8 summed
						// intensity units.
						double Km2Value = 54.97787143782138 / (4d * Math.Log(2d)) * Math.Pow(MValue, 2d);

						if (readValueRaw > Km2Value)
						{
							// Example: bands 0, 1, 2 and 3 all lit give 8|4|2|1 = 15, which
							// readingProfile maps to far fiber 1, then 13 after the shift below.
							matchPatternEncoding |= 1 << (3 - counterI);
							// One lit band is enough to mark continuity, even if the code later
							// matches no pattern.
							detectedFibers[counterFound].continuity = Continuity.ContinuityConfirmed;
						}
					}

					// Slot by near position modulo 12; a later fiber with the same slot overwrites
					// an earlier one.
					encodedPixelsDetected[(detectedFibers[counterFound].fiberNumber - 1) % EXPECTED_FIBERS_PER_LINE] = matchPatternEncoding;
					detectedFibers[counterFound].farConnectorFiberNumber = readingProfile[matchPatternEncoding];
				}

				// Moves every found far number into 13–24; 0, meaning no code, stays 0.
				for (int counterFound = 0; counterFound < detectedFibers.Length; counterFound++)
				{
					if (detectedFibers[counterFound].farConnectorFiberNumber != 0)
						detectedFibers[counterFound].farConnectorFiberNumber += EXPECTED_FIBERS_PER_LINE;
				}

				// Second pass: decides from bands 0–3 whether the right half is brighter, and if
				// so looks for light in bands 4–7.
				for (int counterFound = 0; counterFound < detectedFibers.Length; counterFound++)
				{
					int fieldOffset = 0;

					switch (detectedFibers[counterFound].field)
					{
						case Field.Left:
							fieldOffset = 0;
							break;

						case Field.Middle:
							fieldOffset = SENSOR_WIDTH / 4;
							break;

						case Field.Right:
							fieldOffset = SENSOR_WIDTH / 2;
							break;

					}

					// Unlike the first pass, these sums cover the whole rectangle rather than a
					// disc, and use the literals 320, 640 and 1280 for band width, field height
					// and half width.
					double valueAccumulatorReeadA = 0;
					double valueAccumulatorReeadB = 0;

					for (int counterI = 0; counterI < 4; counterI++)
					{
						int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;
						double mean = 0;
						int numberOfPixelsTakenInTheMeanCalc = 0;

						for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
						{
							for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
							{
								mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
								numberOfPixelsTakenInTheMeanCalc++;
							}
						}

						mean /= numberOfPixelsTakenInTheMeanCalc;


						double sensorFiberXDimension = 23.32089552238806;
						double sensorFiberYDimension = 62.18905472636816;

						int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / 8;
						int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / 3;

						for (int counterL = (int)(sensorCoordofFiberY - sensorFiberYDimension); counterL < (int)(sensorCoordofFiberY + sensorFiberYDimension); counterL++)
						{
							for (int counterK = (int)(sensorCoordofFiberX - sensorFiberXDimension); counterK < (int)(sensorCoordofFiberX + sensorFiberXDimension); counterK++)
							{
								if (counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
								{
									// Esta Dentro del field correcto
									if (counterK >= rowInitializerOffset && counterK < rowInitializerOffset + 320 && counterL >= fieldOffset && counterL < fieldOffset + 640)
									{
										valueAccumulatorReeadA += pSourceBuffer[counterK + counterL * SENSOR_WIDTH] - mean;
										valueAccumulatorReeadB += pSourceBuffer[counterK + 1280 + counterL * SENSOR_WIDTH] - mean;
									}
								}
							}	
						}
					}

					int matchPatternEncoding = 0;

					// Bands 4–7 are checked only when the right half is brighter; otherwise the
					// far number stays in 13–24.
					if(valueAccumulatorReeadB > valueAccumulatorReeadA)
					{ 
						for (int counterI = 4; counterI < 8; counterI++)
						{
							// Bands 4–7 start at columns 1280, 1600, 1920 and 2240, the right half
							// of the sensor.
							int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;

							double mean = 0;
							int numberOfPixelsTakenInTheMeanCalc = 0;

							for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
							{
								for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
								{
									mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
									numberOfPixelsTakenInTheMeanCalc++;
								}
							}

							mean /= numberOfPixelsTakenInTheMeanCalc;

							// Background is capped at 11, so a bright patch cannot lift it above
							// that level.
							if (mean > 11.0)
								mean = 11.0;




							double sensorFiberXDimension = 23.32089552238806;
							double sensorFiberYDimension = 62.18905472636816;

							double minimumDetectableIntensityLimit = THRESHOLD_DETECTION;

							int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / 8;
							int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / 3;

							double readValueRaw = 0;

							for (int counterL = (int)(sensorCoordofFiberY - sensorFiberYDimension); counterL < (int)(sensorCoordofFiberY + sensorFiberYDimension); counterL++)
							{
								for (int counterK = (int)(sensorCoordofFiberX - sensorFiberXDimension); counterK < (int)(sensorCoordofFiberX + sensorFiberXDimension); counterK++)
								{
									if (counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
									{
										// Esta Dentro del field correcto
										if (counterK >= rowInitializerOffset && counterK < rowInitializerOffset + 320 && counterL >= fieldOffset && counterL < fieldOffset + 640)
										{
											double valueRead = pSourceBuffer[counterK + counterL * SENSOR_WIDTH] - mean;
											if (valueRead > minimumDetectableIntensityLimit)
												readValueRaw += valueRead;
										}
									}
								}
							}

							double MValue = 6;
							double Km2Value = 54.97787143782138 / (4d * Math.Log(2d)) * Math.Pow(MValue, 2d);

							if (readValueRaw > Km2Value)
							{
								// Any lit band just sets bit 0, since only zero versus nonzero is
								// tested next; a nonzero result takes 12 off the far number, e.g.
								// 13 back to 1.
								matchPatternEncoding |= 1;
							}
						}
					}

					// Set Fibers			
					if (matchPatternEncoding != 0)
						detectedFibers[counterFound].farConnectorFiberNumber -= 12;
				}
			}
			else if (detectedFibers.Length == 12)
			{
				// 12 fibers: as the first 24-fiber pass, but each half's disc sum is divided by
				// that half's exposure time before the two are compared, and no +12 shift follows.
				for (int counterFound = 0; counterFound < detectedFibers.Length; counterFound++)
				{
					int fieldOffset = 0;

					double expFirstField = 0;
					double expSecondField = 0;

					switch (detectedFibers[counterFound].field)
					{
						case Field.Left:
							fieldOffset = 0;

							// Each field's first exposure time is decoded from its first row, the
							// second from the row below.
							expFirstField = GetLeftFieldFirstExposureTime();
							expSecondField = GetLeftFieldSecondExposureTime();
							break;

						case Field.Middle:
							fieldOffset = SENSOR_WIDTH / 4;

							expFirstField = GetMiddleFieldFirstExposureTime();
							expSecondField = GetMiddleFieldSecondExposureTime();
							break;

						case Field.Right:
							fieldOffset = SENSOR_WIDTH / 2;

							expFirstField = GetRightFieldFirstExposureTime();
							expSecondField = GetRightFieldSecondExposureTime();
							break;

					}

					detectedFibers[counterFound].continuity = Continuity.NoContinuity;

					double valueAccumulatorReeadA = 0;
					double valueAccumulatorReeadB = 0;

					// This loop fills only A, from the left half; the next loop repeats the
					// background and disc work for B.
					for (int counterI = 0; counterI < 4; counterI++)
					{
						int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;
						double mean = 0;
						int numberOfPixelsTakenInTheMeanCalc = 0;

						for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
						{
							for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
							{
								mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
								numberOfPixelsTakenInTheMeanCalc++;
							}
						}

						mean /= numberOfPixelsTakenInTheMeanCalc;


						double sensorFiberRadius = 33.921302578018995;

						int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / 8;
						int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / 3;

						for (int counterL = (int)(sensorCoordofFiberY - sensorFiberRadius); counterL < (int)(sensorCoordofFiberY + sensorFiberRadius); counterL++)
						{
							for (int counterK = (int)(sensorCoordofFiberX - sensorFiberRadius); counterK < (int)(sensorCoordofFiberX + sensorFiberRadius); counterK++)
							{
								// Is Inside Ellipse
								double distanceOfPoint = (counterK - sensorCoordofFiberX) * (counterK - sensorCoordofFiberX) + (counterL - sensorCoordofFiberY) * (counterL - sensorCoordofFiberY);
								if (distanceOfPoint < sensorFiberRadius * sensorFiberRadius && counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
								{
									// Esta Dentro del field correcto
									if (counterK >= rowInitializerOffset && counterK < rowInitializerOffset + 320 && counterL >= fieldOffset && counterL < fieldOffset + 640)
									{										
											valueAccumulatorReeadA += pSourceBuffer[counterK + counterL * SENSOR_WIDTH] - mean;										
									}
								}
							}
						}
					}

					// Divides only when the decoded time is positive, so a zero time never
					// divides.
					if (expFirstField > 0)
						valueAccumulatorReeadA /= expFirstField;


					for (int counterI = 0; counterI < 4; counterI++)
					{
						int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;
						double mean = 0;
						int numberOfPixelsTakenInTheMeanCalc = 0;

						for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
						{
							for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
							{
								mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
								numberOfPixelsTakenInTheMeanCalc++;
							}
						}

						mean /= numberOfPixelsTakenInTheMeanCalc;


						double sensorFiberRadius = 33.921302578018995;

						int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / 8;
						int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / 3;

						for (int counterL = (int)(sensorCoordofFiberY - sensorFiberRadius); counterL < (int)(sensorCoordofFiberY + sensorFiberRadius); counterL++)
						{
							for (int counterK = (int)(sensorCoordofFiberX - sensorFiberRadius); counterK < (int)(sensorCoordofFiberX + sensorFiberRadius); counterK++)
							{
								// Is Inside Ellipse
								double distanceOfPoint = (counterK - sensorCoordofFiberX) * (counterK - sensorCoordofFiberX) + (counterL - sensorCoordofFiberY) * (counterL - sensorCoordofFiberY);
								if (distanceOfPoint < sensorFiberRadius * sensorFiberRadius && counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
								{
									// Esta Dentro del field correcto
									if (counterK >= rowInitializerOffset && counterK < rowInitializerOffset + 320 && counterL >= fieldOffset && counterL < fieldOffset + 640)
									{
										valueAccumulatorReeadB += pSourceBuffer[counterK + 1280 + counterL * SENSOR_WIDTH] - mean;
									}
								}
							}
						}
					}

					if (expSecondField > 0)
						valueAccumulatorReeadB /= expSecondField;


					int matchPatternEncoding = 0;

					for (int counterI = 0; counterI < 4; counterI++)
					{
						int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;

						double mean = 0;
						int numberOfPixelsTakenInTheMeanCalc = 0;

						for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
						{
							for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
							{
								mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
								numberOfPixelsTakenInTheMeanCalc++;
							}
						}

						mean /= numberOfPixelsTakenInTheMeanCalc;


						double sensorFiberXDimension = 23.32089552238806;
						double sensorFiberYDimension = 62.18905472636816;

						double minimumDetectableIntensityLimit = THRESHOLD_DETECTION;

						int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / 8;
						int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / 3;

						double readValueRaw = 0;

						for (int counterL = (int)(sensorCoordofFiberY - sensorFiberYDimension); counterL < (int)(sensorCoordofFiberY + sensorFiberYDimension); counterL++)
						{
							for (int counterK = (int)(sensorCoordofFiberX - sensorFiberXDimension); counterK < (int)(sensorCoordofFiberX + sensorFiberXDimension); counterK++)
							{
								if (counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
								{
									// Esta Dentro del field correcto
									if (counterK >= rowInitializerOffset && counterK < rowInitializerOffset + 320 && counterL >= fieldOffset && counterL < fieldOffset + 640)
									{
										// Reads from the half with the larger exposure-normalized
										// sum; ties go to the right half.
										if (valueAccumulatorReeadA > valueAccumulatorReeadB)
										{
											double valueRead = pSourceBuffer[counterK + counterL * SENSOR_WIDTH] - mean;
											if (valueRead > minimumDetectableIntensityLimit)
												readValueRaw += valueRead;
										}
										else
										{
											double valueRead = pSourceBuffer[counterK + 1280 + counterL * SENSOR_WIDTH] - mean;
											if (valueRead > minimumDetectableIntensityLimit)
												readValueRaw += valueRead;
										}
									}
								}
							}
						}

						double MValue = 6;
						double Km2Value = 54.97787143782138 / (4d * Math.Log(2d)) * Math.Pow(MValue, 2d);

						if (readValueRaw > Km2Value)
						{
							matchPatternEncoding |= 1 << (3 - counterI);
							detectedFibers[counterFound].continuity = Continuity.ContinuityConfirmed;
						}
					}

					encodedPixelsDetected[(detectedFibers[counterFound].fiberNumber - 1) % 12] = matchPatternEncoding;
					detectedFibers[counterFound].farConnectorFiberNumber = readingProfile[matchPatternEncoding];
				}
			}
			else
			{
				// Any other count, including 8 and 16: one disc read per band in the left half
				// only, radius about 27.1, with no per-pixel threshold and no A/B choice.
				for (int counterFound = 0; counterFound < detectedFibers.Length; counterFound++)
				{
					int fieldOffset = 0;

					switch (detectedFibers[counterFound].field)
					{
						case Field.Left:
							fieldOffset = 0;
							break;

						case Field.Middle:
							fieldOffset = SENSOR_WIDTH / 4;
							break;

						case Field.Right:
							fieldOffset = SENSOR_WIDTH / 2;
							break;

					}

					detectedFibers[counterFound].continuity = Continuity.NoContinuity;

					int matchPatternEncoding = 0;

					for (int counterI = 0; counterI < 4; counterI++)
					{
						int rowInitializerOffset = counterI * SENSOR_WIDTH / 8;
						double mean = 0;
						int numberOfPixelsTakenInTheMeanCalc = 0;

						for (int counterL = rowInitializerOffset + 2; counterL < rowInitializerOffset + 25; counterL++)
						{
							for (int counterK = fieldOffset + 2; counterK < fieldOffset + 25; counterK++)
							{
								mean += pSourceBuffer[counterL + counterK * SENSOR_WIDTH];
								numberOfPixelsTakenInTheMeanCalc++;
							}
						}

						mean /= numberOfPixelsTakenInTheMeanCalc;

						double sensorFiberRadiusX = 27.137042062415194;

						int sensorCoordofFiberX = rowInitializerOffset + detectedFibers[counterFound].X / 8;
						int sensorCoordofFiberY = fieldOffset + detectedFibers[counterFound].Y / 3;

						double readValueRaw = 0;

						for (int counterL = (int)(sensorCoordofFiberY - sensorFiberRadiusX); counterL < (int)(sensorCoordofFiberY + sensorFiberRadiusX); counterL++)
						{
							for (int counterK = (int)(sensorCoordofFiberX - sensorFiberRadiusX); counterK < (int)(sensorCoordofFiberX + sensorFiberRadiusX); counterK++)
							{
								// Is Inside Ellipse
								double distanceofPoint = (counterK - sensorCoordofFiberX) * (counterK - sensorCoordofFiberX) +
																	 (counterL - sensorCoordofFiberY) * (counterL - sensorCoordofFiberY);

								if (counterK >= 0 && counterL >= 0 && counterK < SENSOR_WIDTH && counterL < SENSOR_HEIGHT)
								{
									if (distanceofPoint < ((sensorFiberRadiusX) * (sensorFiberRadiusX)))
									{
										// Every in-disc pixel is added, so pixels darker than the
										// background lower the total.
										readValueRaw += pSourceBuffer[counterK + counterL * SENSOR_WIDTH] - mean;
									}
								}
							}
						}

						double MValue = 6;
						// Threshold twice that of the other paths: 109.955… / (4 ln 2) × 36 ≈
						// 1427.7.
						double Km2Value = 109.95574287564276 / (4d * Math.Log(2d)) * Math.Pow(MValue, 2d);

						if (readValueRaw > Km2Value)
						{
							matchPatternEncoding |= 1 << (3 - counterI);
							detectedFibers[counterFound].continuity = Continuity.ContinuityConfirmed;
						}
					}

					encodedPixelsDetected[(detectedFibers[counterFound].fiberNumber - 1) % 12] = matchPatternEncoding;
					detectedFibers[counterFound].farConnectorFiberNumber = readingProfile[matchPatternEncoding];
				}
			}


			// Return Fibers to the right value
			if (detectedFibers.Length == 8 || detectedFibers.Length == 16)
			{
				// Undoes the spread: 21–24 lose 8, 13–16 and 9–12 lose 4, so 21, 13 and 9 go back
				// to 13, 9 and 5. Codes were already stored, so only the fibers' numbers change.
				for (int i = 0; i < detectedFibers.Length; ++i)
				{
					if (detectedFibers[i].fiberNumber >= 21)
						detectedFibers[i].fiberNumber -= 8;

					else if (detectedFibers[i].fiberNumber >= 13)
						detectedFibers[i].fiberNumber -= 4;

					else if (detectedFibers[i].fiberNumber >= 9)
						detectedFibers[i].fiberNumber -= 4;
				}
			}

			// No encoded fibers
			bool detectedPolarityAFlag = true;

			// If no fiber gave a code, the result is Unknown.
			for (int polarityAiterator = 0; polarityAiterator < EXPECTED_FIBERS_PER_LINE; polarityAiterator++)
			{
				if (encodedPixelsDetected[polarityAiterator] != 0)
				{
					detectedPolarityAFlag = false;
					break;
				}
			}

			if (detectedPolarityAFlag == true)
			{
				return Polarity.Unknown;
			}

			// Polarity A
			bool detectedPolarityBFlag = true;
			// A slot agrees if its code is 0 or equals the pattern entry. Patterns are tried in
			// order A, B, C, D and the first with no disagreeing slot wins. Example: a lone code
			// 15 at slot 0 matches A since A[0] = 15; a lone 14 fails A and matches B since B[0] =
			// 14.
			for (int polarityAiterator = 0; polarityAiterator < EXPECTED_FIBERS_PER_LINE; polarityAiterator++)
			{
				if (encodedPixelsDetected[polarityAiterator] != 0)
					if (encodedPixelsDetected[polarityAiterator] != detectedPolarityAPattern[polarityAiterator])
					{
						detectedPolarityBFlag = false;
						break;
					}
			}

			if (detectedPolarityBFlag == true)
			{
				return Polarity.A;
			}

			// Polarity B
			bool detectedPolarityCFlag = true;
			for (int polarityAiterator = 0; polarityAiterator < EXPECTED_FIBERS_PER_LINE; polarityAiterator++)
			{
				if (encodedPixelsDetected[polarityAiterator] != 0)
					if (encodedPixelsDetected[polarityAiterator] != detectedPolarityBPattern[polarityAiterator])
					{
						detectedPolarityCFlag = false;
						break;
					}
			}

			if (detectedPolarityCFlag == true)
			{
				return Polarity.B;
			}

			// Polarity C
			bool detectedPolarityDFlag = true;
			for (int polarityAiterator = 0; polarityAiterator < EXPECTED_FIBERS_PER_LINE; polarityAiterator++)
			{
				if (encodedPixelsDetected[polarityAiterator] != 0)
					if (encodedPixelsDetected[polarityAiterator] != detectedPolarityCPattern[polarityAiterator])
					{
						detectedPolarityDFlag = false;
						break;
					}
			}

			if (detectedPolarityDFlag == true)
			{
				return Polarity.C;
			}

			// Polarity D
			bool detectedPolarityEFlag = true;
			for (int polarityAiterator = 0; polarityAiterator < EXPECTED_FIBERS_PER_LINE; polarityAiterator++)
			{
				if (encodedPixelsDetected[polarityAiterator] != 0)
					if (encodedPixelsDetected[polarityAiterator] != detectedPolarityDPattern[polarityAiterator])
					{
						detectedPolarityEFlag = false;
						break;
					}
			}

			if (detectedPolarityEFlag == true)
			{
				return Polarity.D;
			}

			// Some nonzero code disagrees with all four patterns.
			return Polarity.Unknown;
		}

		/// <summary>
		/// Runs GetPolarity only for its effects on the fibers, drops the polarity and returns the
		/// same array it edited.
		/// </summary>
		public FiberInfo[] GetContinuity()
		{
			GetPolarity();

			return detectedFibers;
		}

		#region Tempo de Exposição

		private double GetLeftFieldFirstExposureTime()
		{
			// Decodes from the first two pixels of the field's first row (0, 640 or 1280); the
			// *SecondExposureTime methods use the next row down.
			return GetExposureTimeFromEncodedPixels(pSourceBuffer[0 + 0 * 2560], pSourceBuffer[1 + 0 * 2560]);
		}

		private double GetMiddleFieldFirstExposureTime()
		{
			return GetExposureTimeFromEncodedPixels(pSourceBuffer[0 + 640 * 2560], pSourceBuffer[1 + 640 * 2560]);
		}

		private double GetRightFieldFirstExposureTime()
		{
			return GetExposureTimeFromEncodedPixels(pSourceBuffer[0 + 1280 * 2560], pSourceBuffer[1 + 1280 * 2560]);
		}

		private double GetLeftFieldSecondExposureTime()
		{
			return GetExposureTimeFromEncodedPixels(pSourceBuffer[0 + 1 * 2560], pSourceBuffer[1 + 1 * 2560]);
		}

		private double GetMiddleFieldSecondExposureTime()
		{
			return GetExposureTimeFromEncodedPixels(pSourceBuffer[0 + 641 * 2560], pSourceBuffer[1 + 641 * 2560]);
		}

		private double GetRightFieldSecondExposureTime()
		{
			return GetExposureTimeFromEncodedPixels(pSourceBuffer[0 + 1281 * 2560], pSourceBuffer[1 + 1281 * 2560]);
		}


		/// <summary>
		/// Each byte indexes Array_Kickback; the first result is shifted left 7 bits and the second
		/// added to give encodedKickback. Each byte must be a valid index into the table.
		/// </summary>
		private double GetExposureTimeFromEncodedPixels(int firstPixelGrayscale, int secondPixelGrayscale)
		{
			int noCable = 640; // valor de média tirado do sensor sem cabo.

			int averageCable = 640; // valor de média tirado do sensor com cabo.

			int averageCableInseridoToQuadrado = 640;

			// Array dos decodificadores do kickback.
			int[] Array_Kickback = {
            0,1,2,3,4,5,6,0,7,8,9,10,11,12,0,13,14,15,16,17,18,0,19,20,21,22,23,24,0,25,26,27,28,29,30,0,31,32,33,34,35,36,
            0,37,38,39,40,41,42,0,43,44,45,46,47,48,0,49,50,51,52,53,54,0,55,56,57,58,59,60,0,61,62,63,64,65,66,67,0,68,69,
            70,71,72,73,0,74,75,76,77,78,79,0,80,81,82,83,84,85,0,86,87,88,89,90,91,0,92,93,94,95,96,97,0,98,99,100,101,102,103,0,
            104,105,106,107,108,109,0,110,111,112,113,114,115,0,116,117,118,119,120,121,0,122,123,124,125,126,127,128,0,129,130,131,132,133,134,0,135,
            136,137,138,139,140,0,141,142,143,144,145,146,0,147,148,149,150,151,152,0,153,154,155,156,157,158,0,159,160,161,162,163,164,0,165, 166,167,168,169,170,0,171,
            172,173,174,175,176,0,177,178,179,180,181,182,0,183,184,185,186,187,188,189,0,190,191,192,193,194,195,0,196,197,198,199,200,201,0,202,
            203,204,205,206,207,0,208,209,210,211,212,213,0,214,215,216,217,218,219,220
        };

			// With noCable and averageCable both 640 this ratio is 2090 / 2090 = 1, so the code is
			// left unchanged.
			double correctionPercentage = (averageCable + 450.0 + 1000.0) / (noCable + 450.0 + 1000.0);		// calculo da porcentagem de correção 

			int encodedKickback = (int)(((Array_Kickback[firstPixelGrayscale] << 7) + Array_Kickback[secondPixelGrayscale]) * correctionPercentage);		// a correção entre medições é feita aqui
			// At least 1, which keeps the result positive since 770 × 1 exceeds the 212 offset.
			encodedKickback = Math.Max(1, encodedKickback);

			// 306 + min(0, 1232) − 94 = 212 clock units.
			double offsetIntegrationus = (306 + Math.Min(0, 1232) - 94);

			double sensorClockTiming = 3.549858252187847e-08;

			// max(640 / 2 + 450, 486) = 770.
			int period = Math.Max(averageCableInseridoToQuadrado / 2 + Math.Max(1, 450), 486);

			double sensorClockus = 2.0 * sensorClockTiming * (double)(period);

			// Result = 2 × clock × (770 × encodedKickback − 212); encodedKickback 1 gives 2 ×
			// 3.55e-8 × 558 ≈ 3.96e-5, returned ×1000 as about 0.0396.
			double sensorIntegrationTiming = encodedKickback * sensorClockus - offsetIntegrationus * 2.0 * sensorClockTiming;   // resulted time that is taken into account

			return sensorIntegrationTiming * 1000.0;
		}

		#endregion
	}
}
