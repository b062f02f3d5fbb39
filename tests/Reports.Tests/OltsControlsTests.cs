using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.WinForms;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 212 over 211: the results the OLTS validator gives for a measurement are shown by the fiber details control.
    /// </summary>
    public class OltsControlsTests
    {
        private static int InkedPixels(FiberResults results)
        {
            using (var form = new Form { ClientSize = new Size(560, 300) })
            using (var details = new FiberDetails { Dock = DockStyle.Fill })
            using (var bitmap = new Bitmap(560, 300))
            {
                // The control paints only while it is shown, as in the program's window.
                form.Controls.Add(details);
                form.Show();
                details.FiberResults = results;
                details.DrawToBitmap(bitmap, new Rectangle(0, 0, 560, 300));
                int inked = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                            inked++;
                return inked;
            }
        }

        [Fact]
        public void AValidatedMeasurementIsDrawnWithItsRows()
        {
            OltsMeasurement measurement = MxpOltsxTests.NewOltsData().Measures.OfType<OltsMeasurement>().First();
            FiberResults results = OltsValidator.CurrentValidator.ValidateMeasure(measurement, true, UnitRole.Main).Fiber1Results;
            Assert.NotEmpty(results.Rows);

            Assert.True(InkedPixels(results) > InkedPixels(new FiberResults(false, PonUnitCloserTo.Unspecified)));
        }

        [Fact]
        public void ScrolledFiberDetailsEnlargedToShowAllRowsStartAtTheTop()
        {
            OltsMeasurement measurement = MxpOltsxTests.NewOltsData().Measures.OfType<OltsMeasurement>().First();
            using (var form = new Form { ClientSize = new Size(560, 300) })
            using (var details = new FiberDetails { Size = new Size(560, 50) })
            {
                form.Controls.Add(details);
                form.Show();
                details.FiberResults = OltsValidator.CurrentValidator.ValidateMeasure(measurement, true, UnitRole.Main).Fiber1Results;
                details.VScrollValue = 10;
                details.Height = 300;

                Assert.Equal(0, details.VScrollValue);
            }
        }

        [Fact]
        public void ADiagnosticTooLongForOneBubbleWithOnlyOneHeadingIsDrawnOnce()
        {
            using (var form = new Form { ClientSize = new Size(400, 300) })
            {
                var lines = new[] { new DiagnosticLine("Loss", DiagnosticLineType.Wording) }
                    .Concat(Enumerable.Range(0, 30).Select(i => new DiagnosticLine("Fiber " + i + " over the limit", DiagnosticLineType.Fail))).ToArray();

                Assert.Single(BubbleCreation.FillDiagnostics(form, lines, "- ", 450, 200, 0, true));
            }
        }

        [Fact]
        public void AMeasurementUnderItsLengthLimitPassesItsLength()
        {
            OltsMeasurement measurement = MxpOltsxTests.NewOltsData().Measures.OfType<OltsMeasurement>().First();
            measurement.TestConfiguration.ApplyCustomThresholds = true;
            measurement.TestConfiguration.CustomThresholds.Values.Add(new ThresholdValue(ValueKind.LinkLength, measurement.TestConfiguration.FiberTypes, Wavelength.Any, 6666.6));
            Assert.Equal(PassFail.Pass, OltsValidator.CurrentValidator.ValidateMeasure(measurement, true, UnitRole.Main).Fiber1Results.PassFail);
        }
    }
}
