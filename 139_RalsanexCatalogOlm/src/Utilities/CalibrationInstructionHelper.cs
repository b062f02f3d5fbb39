/*
 * Builds the on-screen instructions for fiber calibration: a bulleted text and an annotated
 * picture. Both are chosen from which of the launch, loop and receive test fibers are enabled and
 * which one is being calibrated. GetInstructions combines GetTextInstructions and
 * GetImageInstructions into one OlmInstruction, while GetFinalInstructions gives closing text with
 * no image. Both text paths end in FormatText. The image path picks a base picture plus a
 * three-flag array, and BuildInstructionImage turns these into centred Launch, Loop and Receive
 * labels at fixed, DPI-scaled anchor points. The class keeps no state beyond those anchors.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Catalog.Olm.Properties;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr.Globalization.Properties;
using Resources = Ralsanex.Otdr.Globalization.Properties.Resources;

namespace Ralsanex.Catalog.Olm.Utilities
{
	public static class CalibrationInstructionHelper
	{
		/// <summary>
		/// Label centre points, scaled once when the class is initialized; the set used depends on
		/// how many labels are drawn: one centred, or two or three spread across the width. All
		/// share the same vertical position before scaling.
		/// </summary>
		private static Point firstOutOfOneTextLocation = DpiScaling.Scale(new Point(225, 15));
		private static Point firstOutOfTwoTextLocation = DpiScaling.Scale(new Point(110, 15));
		private static Point secondOutOfTwoTextLocation = DpiScaling.Scale(new Point(335, 15));
		private static Point firstOutOfThreeTextLocation = DpiScaling.Scale(new Point(85, 15));
		private static Point secondOutOfThreeTextLocation = DpiScaling.Scale(new Point(225, 15));
		private static Point thirdOutOfThreeTextLocation = DpiScaling.Scale(new Point(380, 15));

		/// <summary>
		/// Returns four bullet lines; only the third depends on isService, which switches between
		/// the two measurement-values lines.
		/// </summary>
		public static OlmInstruction GetFinalInstructions(bool isService)
		{
			var textInstructions = new List<string>
			{
				Resources.MSG_TEST_FIBERS_DISCONNECTED,
				Resources.PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN,
				isService ? Resources.PRESS_APPLY_EXIT_USE_MEASUREMENT_VALUES : Resources.PRESS_FINISH_USE_MEASUREMENT_VALUES,
				Resources.PRESS_CANCEL_RETURN_IOLM_MEASUREMENT
			};

			return new OlmInstruction
			{
				Text = FormatText(textInstructions),
				Title = Resources.INSTRUCTIONS
			};
		}

		/// <summary>
		/// Text and image are computed independently from the same calibration state; the title is
		/// always the instructions resource.
		/// </summary>
		public static OlmInstruction GetInstructions(OlmCalibration olmCalibration, CalibrationType currentCalibrationType, bool isService, Color backColor)
		{
			return new OlmInstruction
			{
				Text = GetTextInstructions(olmCalibration, currentCalibrationType, isService),
				Image = GetImageInstructions(olmCalibration, currentCalibrationType, backColor),
				Title = Resources.INSTRUCTIONS
			};
		}

		private static string GetTextInstructions(OlmCalibration olmCalibration, CalibrationType currentCalibrationType, bool isService)
		{
			var textInstructions = new List<string>();

			// True only when a calibration exists and at least one of the three fibers is enabled;
			// otherwise the text is just the cancel line added at the end.
			bool hasEnabledTestFiber = olmCalibration != null &&
				((olmCalibration.LaunchFiberCalibration != null && olmCalibration.LaunchFiberCalibration.Enabled) ||
				 (olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Enabled) ||
				 (olmCalibration.ReceiveFiberCalibration != null && olmCalibration.ReceiveFiberCalibration.Enabled));

			if (hasEnabledTestFiber)
			{
				// The first enabled fiber in launch, loop, receive order is connected to the
				// selected port; a later fiber is connected to the nearest enabled fiber before
				// it. A calibration type not handled here adds nothing.
				switch (currentCalibrationType)
				{
					case CalibrationType.LaunchFiber:
						textInstructions.Add(string.Format(Resources.MSG_CONNECT_TEST_FIBER_TO_PORT, Resources.LAUNCH_FIBER, olmCalibration.SelectedPort));

						// A fiber that is Completed but not Calibrated gets the test-again line;
						// otherwise, including when its calibration is null, it gets the
						// start-measurement line.
						if (olmCalibration.LaunchFiberCalibration != null && olmCalibration.LaunchFiberCalibration.Completed && !olmCalibration.LaunchFiberCalibration.Calibrated)
							textInstructions.Add(Resources.PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN);
						else
							textInstructions.Add(Resources.PRESS_MEASURE_START_MEASUREMENT);

						// The previous-step line appears only outside service mode, and only where
						// the fiber connects to the port.
						if (!isService)
							textInstructions.Add(Resources.PRESS_PREVIOUS_RETURN_CALIBRATION_INFORMATION);
						break;
					case CalibrationType.Loop:
						// With launch enabled the loop fiber is chained to it, and the test-again
						// line is always shown.
						if (olmCalibration.LaunchFiberCalibration != null && olmCalibration.LaunchFiberCalibration.Enabled)
						{
							textInstructions.Add(string.Format(Resources.MSG_CONNECT_TEST_FIBER_TO_TEST_FIBER, Resources.LOOP_FIBER, Resources.LAUNCH_FIBER));
							textInstructions.Add(Resources.PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN);
							// The next line is offered while the loop measurement is not completed
							// or once it is calibrated; it is withheld when it completed without
							// calibrating or its calibration is null.
							if (olmCalibration.LoopFiberCalibration != null && (!olmCalibration.LoopFiberCalibration.Completed || olmCalibration.LoopFiberCalibration.Calibrated))
								textInstructions.Add(Resources.PRESS_NEXT_CONTINUE_MEASUREMENT);
						}
						else
						{
							textInstructions.Add(string.Format(Resources.MSG_CONNECT_TEST_FIBER_TO_PORT, Resources.LOOP_FIBER, olmCalibration.SelectedPort));

							if (olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Completed && !olmCalibration.LoopFiberCalibration.Calibrated)
								textInstructions.Add(Resources.PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN);
							else
								textInstructions.Add(Resources.PRESS_MEASURE_START_MEASUREMENT);

							if (!isService)
								textInstructions.Add(Resources.PRESS_PREVIOUS_RETURN_CALIBRATION_INFORMATION);
						}

						break;
					case CalibrationType.ReceiveFiber:
						// Receive chains to loop when both launch and loop are enabled, to launch
						// when only launch is, and to loop when only loop is; with neither it
						// connects to the port.
						if (olmCalibration.LaunchFiberCalibration != null && olmCalibration.LaunchFiberCalibration.Enabled)
						{
							if (olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Enabled)
								textInstructions.Add(string.Format(Resources.MSG_CONNECT_TEST_FIBER_TO_TEST_FIBER, Resources.RECEIVE_FIBER, Resources.LOOP_FIBER));
							else
								textInstructions.Add(string.Format(Resources.MSG_CONNECT_TEST_FIBER_TO_TEST_FIBER, Resources.RECEIVE_FIBER, Resources.LAUNCH_FIBER));

							textInstructions.Add(Resources.PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN);

							if (olmCalibration.ReceiveFiberCalibration != null && (!olmCalibration.ReceiveFiberCalibration.Completed || olmCalibration.ReceiveFiberCalibration.Calibrated))
								textInstructions.Add(Resources.PRESS_NEXT_CONTINUE_MEASUREMENT);
						}
						else if (olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Enabled)
						{
							textInstructions.Add(string.Format(Resources.MSG_CONNECT_TEST_FIBER_TO_TEST_FIBER, Resources.RECEIVE_FIBER, Resources.LOOP_FIBER));
							textInstructions.Add(Resources.PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN);

							if (olmCalibration.ReceiveFiberCalibration != null && (!olmCalibration.ReceiveFiberCalibration.Completed || olmCalibration.ReceiveFiberCalibration.Calibrated))
								textInstructions.Add(Resources.PRESS_NEXT_CONTINUE_MEASUREMENT);
						}
						else
						{
							textInstructions.Add(string.Format(Resources.MSG_CONNECT_TEST_FIBER_TO_PORT, Resources.RECEIVE_FIBER, olmCalibration.SelectedPort));

							if (olmCalibration.ReceiveFiberCalibration != null && olmCalibration.ReceiveFiberCalibration.Completed && !olmCalibration.ReceiveFiberCalibration.Calibrated)
								textInstructions.Add(Resources.PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN);
							else
								textInstructions.Add(Resources.PRESS_MEASURE_START_MEASUREMENT);

							if (!isService)
								textInstructions.Add(Resources.PRESS_PREVIOUS_RETURN_CALIBRATION_INFORMATION);
						}

						break;
				}
			}

			// Added in every case, so the text is never empty.
			textInstructions.Add(Resources.PRESS_CANCEL_RETURN_IOLM_MEASUREMENT);

			return FormatText(textInstructions);
		}

		/// <summary>
		/// olmCalibration is read without a null check here, so it must be non-null. The flags are
		/// indexed launch, loop, receive; the fiber being calibrated is always true, and the others
		/// follow their Enabled flags.
		/// </summary>
		public static Image GetImageInstructions(OlmCalibration olmCalibration, CalibrationType currentCalibrationType, Color backColor)
		{
			Image baseImage = null;
			bool[] testFibersEnabled = null;

			// The picture depends on how many fibers are enabled and on whether the current fiber
			// hangs off an earlier one (a connected picture) or stands first (a disconnected or
			// single picture). For example, Loop with launch and receive enabled uses the
			// two-connected-one-disconnected picture.
			switch (currentCalibrationType)
			{
				case CalibrationType.LaunchFiber:
					if (olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Enabled)
					{
						if (olmCalibration.ReceiveFiberCalibration != null && olmCalibration.ReceiveFiberCalibration.Enabled)
						{
							testFibersEnabled = new[] { true, true, true };
							baseImage = PlatformDependentResources.CalibrationThreeTestFibersDisconnected;
						}
						else
						{
							testFibersEnabled = new[] { true, true, false };
							baseImage = PlatformDependentResources.CalibrationTwoTestFibersDisconnected;
						}
					}
					else
					{
						if (olmCalibration.ReceiveFiberCalibration != null && olmCalibration.ReceiveFiberCalibration.Enabled)
						{
							testFibersEnabled = new[] { true, false, true };
							baseImage = PlatformDependentResources.CalibrationTwoTestFibersDisconnected;
						}
						else
						{
							testFibersEnabled = new[] { true, false, false };
							baseImage = PlatformDependentResources.CalibrationOneTestFiber;
						}
					}
					break;

				case CalibrationType.Loop:
					if (olmCalibration.LaunchFiberCalibration != null && olmCalibration.LaunchFiberCalibration.Enabled)
					{
						if (olmCalibration.ReceiveFiberCalibration != null && olmCalibration.ReceiveFiberCalibration.Enabled)
						{
							testFibersEnabled = new[] { true, true, true };
							baseImage = PlatformDependentResources.CalibrationTwoTestFibersConnectedOneDisconnected;
						}
						else
						{
							testFibersEnabled = new[] { true, true, false };
							baseImage = PlatformDependentResources.CalibrationTwoTestFibersConnected;
						}
					}
					else
					{
						if (olmCalibration.ReceiveFiberCalibration != null && olmCalibration.ReceiveFiberCalibration.Enabled)
						{
							testFibersEnabled = new[] { false, true, true };
							baseImage = PlatformDependentResources.CalibrationTwoTestFibersDisconnected;
						}
						else
						{
							testFibersEnabled = new[] { false, true, false };
							baseImage = PlatformDependentResources.CalibrationOneTestFiber;
						}
					}
					break;

				case CalibrationType.ReceiveFiber:
					if (olmCalibration.LaunchFiberCalibration != null && olmCalibration.LaunchFiberCalibration.Enabled)
					{
						if (olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Enabled)
						{
							testFibersEnabled = new[] { true, true, true };
							baseImage = PlatformDependentResources.CalibrationThreeTestFibersConnected;
						}
						else
						{
							testFibersEnabled = new[] { true, false, true };
							baseImage = PlatformDependentResources.CalibrationTwoTestFibersConnected;
						}
					}
					else
					{
						if (olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Enabled)
						{
							testFibersEnabled = new[] { false, true, true };
							baseImage = PlatformDependentResources.CalibrationTwoTestFibersConnected;
						}
						else
						{
							testFibersEnabled = new[] { false, false, true };
							baseImage = PlatformDependentResources.CalibrationOneTestFiber;
						}
					}
					break;
			}
			// An unhandled calibration type leaves both values null, and BuildInstructionImage
			// then returns null.
			return BuildInstructionImage(backColor, testFibersEnabled, baseImage);
		}

		/// <summary>
		/// Prefixes each line with the bullet resource and a space, and separates lines with a
		/// newline. Example: ["A", "B"] becomes "&lt;bullet&gt; A" + newline + "&lt;bullet&gt; B";
		/// an empty sequence gives an empty string.
		/// </summary>
		private static string FormatText(IEnumerable<string> instructions)
		{
			string result = string.Empty;
			foreach (string instruction in instructions)
			{
				if (!string.IsNullOrEmpty(result))
					result += System.Environment.NewLine;

				result = string.Format("{0}{1} {2}", result, Resources.INVARIANT_SYMBOL_BULLET, instruction);
			}

			return result;
		}

		private static Bitmap BuildInstructionImage(Color backColor, bool[] enabledTestFibers, Image baseImage)
		{
			// Null or wrong-length flags give no image; the check runs before baseImage is used.
			if ((enabledTestFibers == null) || (enabledTestFibers.Length != 3))
				return null;

			// The new bitmap takes the base picture's size and is returned to the caller
			// undisposed.
			int width = baseImage.Width;
			int height = baseImage.Height;
			// This font is disposed once the labels are drawn.
			var textFont = new Font("Tahoma", 8, FontStyle.Regular);

			var image = new Bitmap(width, height);
			using (textFont)
			using (Graphics graphics = Graphics.FromImage(image))
			{
				try
				{
					// An ExternalException from Clear is ignored; the base picture is still drawn
					// over the canvas.
					graphics.Clear(backColor);
				}
				catch (ExternalException)
				{
				}
				graphics.DrawImage(baseImage, 0, 0);

				using (var brush = new SolidBrush(Color.Black))
				{
					// Sizes are measured in launch, loop, receive order, matching the flag indices
					// used below.
					var strings = new List<SizeF>
					{
						graphics.MeasureString(Resources.LAUNCH, textFont),
						graphics.MeasureString(Resources.LOOP, textFont),
						graphics.MeasureString(Resources.RECEIVE, textFont)
					};

					// Enabled labels go left to right in launch, loop, receive order, using the
					// slot set for their count. Each is centred on its anchor by subtracting half
					// its measured size. Example: with three labels and Launch measuring 40 by 14,
					// it is drawn at the first-of-three anchor minus (20, 7).
					if (enabledTestFibers[0])
					{
						if (enabledTestFibers[1])
						{
							if (enabledTestFibers[2])
							{
								graphics.DrawString(Resources.LAUNCH, textFont, brush, firstOutOfThreeTextLocation.X - strings[0].Width / 2, firstOutOfThreeTextLocation.Y - strings[0].Height / 2);
								graphics.DrawString(Resources.LOOP, textFont, brush, secondOutOfThreeTextLocation.X - strings[1].Width / 2, secondOutOfThreeTextLocation.Y - strings[1].Height / 2);
								graphics.DrawString(Resources.RECEIVE, textFont, brush, thirdOutOfThreeTextLocation.X - strings[2].Width / 2, thirdOutOfThreeTextLocation.Y - strings[2].Height / 2);
							}
							else
							{
								graphics.DrawString(Resources.LAUNCH, textFont, brush, firstOutOfTwoTextLocation.X - strings[0].Width / 2, firstOutOfTwoTextLocation.Y - strings[0].Height / 2);
								graphics.DrawString(Resources.LOOP, textFont, brush, secondOutOfTwoTextLocation.X - strings[1].Width / 2, secondOutOfTwoTextLocation.Y - strings[1].Height / 2);
							}
						}
						else
						{
							if (enabledTestFibers[2])
							{
								graphics.DrawString(Resources.LAUNCH, textFont, brush, firstOutOfTwoTextLocation.X - strings[0].Width / 2, firstOutOfTwoTextLocation.Y - strings[0].Height / 2);
								graphics.DrawString(Resources.RECEIVE, textFont, brush, secondOutOfTwoTextLocation.X - strings[2].Width / 2, secondOutOfTwoTextLocation.Y - strings[2].Height / 2);
							}
							else
							{
								graphics.DrawString(Resources.LAUNCH, textFont, brush, firstOutOfOneTextLocation.X - strings[0].Width / 2, firstOutOfOneTextLocation.Y - strings[0].Height / 2);
							}
						}
					}
					else
					{
						if (enabledTestFibers[1])
						{
							if (enabledTestFibers[2])
							{
								graphics.DrawString(Resources.LOOP, textFont, brush, firstOutOfTwoTextLocation.X - strings[1].Width / 2, firstOutOfTwoTextLocation.Y - strings[1].Height / 2);
								graphics.DrawString(Resources.RECEIVE, textFont, brush, secondOutOfTwoTextLocation.X - strings[2].Width / 2, secondOutOfTwoTextLocation.Y - strings[2].Height / 2);
							}
							else
							{
								graphics.DrawString(Resources.LOOP, textFont, brush, firstOutOfOneTextLocation.X - strings[1].Width / 2, firstOutOfOneTextLocation.Y - strings[1].Height / 2);
							}
						}
						else
						{
							// With all three flags false no label is drawn, leaving just the base
							// picture.
							if (enabledTestFibers[2])
							{
								graphics.DrawString(Resources.RECEIVE, textFont, brush, firstOutOfOneTextLocation.X - strings[2].Width / 2, firstOutOfOneTextLocation.Y - strings[2].Height / 2);
							}
						}
					}
				}
			}

			// Only the font, graphics and brush are disposed here; the returned bitmap belongs to
			// the caller.
			return image;
		}
	}
}
