using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.SignalProcessing;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 179: the probe plug-in's analysis of a single-fibre image (Analyze.Execute, as AnalyzeCMax2 runs it) finds the dark
    /// spots of the end face in their zones and rates the zones against their tolerance.
    /// </summary>
    public class FipSignalProcessingTests
    {
        [Fact]
        public void AnalysisFindsTheSpotsOfAFibreImageInTheirZonesAndFailsTheZoneOverItsTolerance()
        {
            // A 640x480 end face: bright cladding of radius 100 px centred at (320, 240), a thin dark border, a grey
            // contact; a dark spot (radius 4 px) in the cladding and one (radius 5 px) in the contact.
            var bitmap = new Bitmap(640, 480, PixelFormat.Format24bppRgb);
            var random = new Random(1);
            for (int y = 0; y < 480; y++)
            {
                for (int x = 0; x < 640; x++)
                {
                    double r = Math.Sqrt((x - 320) * (x - 320) + (y - 240) * (y - 240));
                    int gray = r < 10 ? 170 : r < 100 ? 180 : r < 103 ? 90 : 140;
                    if ((x - 350) * (x - 350) + (y - 260) * (y - 260) < 16 || (x - 420) * (x - 420) + (y - 150) * (y - 150) < 25)
                    {
                        gray = 40;
                    }

                    gray += random.Next(-3, 4);
                    bitmap.SetPixel(x, y, Color.FromArgb(gray, gray, gray));
                }
            }

            var setup = new AnalysisSetup { ConnectorType = ConnectorType.SingleFiber, Result = new AnalysisResult() };
            double[,] diameters = { { 0, 25 }, { 25, 120 }, { 120, 130 }, { 130, 250 } };
            for (int i = 0; i < 4; i++)
            {
                var zone = new Zone { InternalDiameter = diameters[i, 0], ExternalDiameter = diameters[i, 1], IsDefectsAnalysisActive = i != 2, IsScratchesAnalysisActive = i != 2 };
                zone.DefectsCriteria.Add(new Criterion<Defect> { MinimumSize = 0, MaximumSize = 9999, ToleranceCount = i == 3 ? 0 : 5 });
                zone.ScratchesCriteria.Add(new Criterion<Scratch> { MinimumSize = 0, MaximumSize = 9999, ToleranceCount = 5 });
                setup.Zones.Add(zone);
            }

            var measure = new CmaxV2Measure(bitmap, false) { AnalysisSetup = setup };
            measure.CapturedDrawingImage.GenerateGrayScaleBuffer();

            Analyze.Execute(ref measure);

            Assert.Equal(AnalysisError.NoError, setup.Result.AnalysisError);
            Assert.Empty(setup.Zones[0].DefectsCriteria[0].Results.Imperfections);
            Assert.Contains(setup.Zones[1].DefectsCriteria[0].Results.Imperfections,
                d => d.Diameter > 2 && d.Diameter < 8 && d.MinDistanceFromCenter > 12 && d.MinDistanceFromCenter < 26);
            Defect contactSpot = Assert.Single(setup.Zones[3].DefectsCriteria[0].Results.Imperfections);
            Assert.InRange(contactSpot.Diameter, 2, 8);
            Assert.InRange(contactSpot.MinDistanceFromCenter, 65, 85);
            Assert.True(setup.Zones[1].Result.Pass);
            Assert.False(setup.Zones[3].Result.Pass);
            Assert.False(setup.Result.Pass);
        }

        [Fact]
        public void ASetupWithThreeZonesIsAnalysed()
        {
            // A plain end face (cladding of radius 100 px, thin dark border, grey contact) and zones A, B, C only.
            var bitmap = new Bitmap(640, 480, PixelFormat.Format24bppRgb);
            var random = new Random(1);
            for (int y = 0; y < 480; y++)
            {
                for (int x = 0; x < 640; x++)
                {
                    double r = Math.Sqrt((x - 320) * (x - 320) + (y - 240) * (y - 240));
                    int gray = (r < 10 ? 170 : r < 100 ? 180 : r < 103 ? 90 : 140) + random.Next(-3, 4);
                    bitmap.SetPixel(x, y, Color.FromArgb(gray, gray, gray));
                }
            }

            var setup = new AnalysisSetup { ConnectorType = ConnectorType.SingleFiber, Result = new AnalysisResult() };
            double[,] diameters = { { 0, 25 }, { 25, 120 }, { 120, 130 } };
            for (int i = 0; i < 3; i++)
            {
                var zone = new Zone { InternalDiameter = diameters[i, 0], ExternalDiameter = diameters[i, 1], IsDefectsAnalysisActive = true, IsScratchesAnalysisActive = true };
                zone.DefectsCriteria.Add(new Criterion<Defect> { MinimumSize = 0, MaximumSize = 9999, ToleranceCount = 5 });
                zone.ScratchesCriteria.Add(new Criterion<Scratch> { MinimumSize = 0, MaximumSize = 9999, ToleranceCount = 5 });
                setup.Zones.Add(zone);
            }

            var measure = new CmaxV2Measure(bitmap, false) { AnalysisSetup = setup };
            measure.CapturedDrawingImage.GenerateGrayScaleBuffer();

            Analyze.Execute(ref measure);

            Assert.Equal(AnalysisError.NoError, setup.Result.AnalysisError);
        }
    }
}
