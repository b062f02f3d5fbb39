/*
 * Draws a fiber-inspection result onto an image. Each zone gets a ring in a pass, fail or fallback
 * color, and each defect and scratch is painted pixel by pixel in the color its criterion earned.
 * An Overlay holds an analysis setup, an optional fiber analysis result and an OverlayData built
 * from them; OverlayData supplies the fiber center and the micrometre-to-pixel scale for the
 * rings. The public entry points take a context from DrawingContextFactory and lock it. They then
 * paste the original, run DrawResult inside a pixel-drawing bracket, watermark the image and
 * return its bytes as a new DrawingImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Models.TestConfiguration;
using PointF = System.Drawing.PointF;

namespace Ralsanex.Fip.Images.Overlay
{
    public class Overlay
    {
        private readonly AnalysisSetup _analysisSetup;
        private readonly OverlayData _overlayData;
        /// <summary>
        /// Null when built with the two-argument constructor; DrawResult then takes zone colors and
        /// imperfections from the setup's own criteria instead of a result.
        /// </summary>
        private readonly FiberAnalysisResult _fiberAnalysisResult;

        #region Constructors

        public Overlay(AnalysisSetup analysisSetup, Size imageSize)
        {
            _analysisSetup = analysisSetup;
            _overlayData = new OverlayData(_analysisSetup, imageSize);
        }

        public Overlay(AnalysisSetup analysisSetup, Size imageSize, FiberAnalysisResult fiberAnalysis)
        {
            _analysisSetup = analysisSetup;
            _fiberAnalysisResult = fiberAnalysis;
            _overlayData = new OverlayData(_analysisSetup, imageSize, fiberAnalysis);
        }

        #endregion

        /// <summary>
        /// PrepareForAnalysis is run on a clone of the setup rather than on the passed instance,
        /// and the overlay is built on that prepared clone.
        /// </summary>
        public static Overlay FromUnpreparedAnalysisSetup(AnalysisSetup analysisSetup, Size imageSize)
        {
            AnalysisSetup preparedAnalysisSetup = (AnalysisSetup)analysisSetup.Clone();
            AnalysisSetupConverter.PrepareForAnalysis(preparedAnalysisSetup);
            return new Overlay(preparedAnalysisSetup, imageSize);
        }

        /// <summary>
        /// Same as the other overload, but the fiber result is cloned too and both clones go
        /// through one PrepareForAnalysis call before the overlay is built on them.
        /// </summary>
        public static Overlay FromUnpreparedAnalysisSetup(AnalysisSetup analysisSetup, Size imageSize, FiberAnalysisResult fiberAnalysis)
        {
            AnalysisSetup preparedAnalysisSetup = (AnalysisSetup)analysisSetup.Clone();
            FiberAnalysisResult preparedFiberAnalysis = (FiberAnalysisResult)fiberAnalysis.Clone();
            AnalysisSetupConverter.PrepareForAnalysis(preparedAnalysisSetup, preparedFiberAnalysis);
            return new Overlay(preparedAnalysisSetup, imageSize, preparedFiberAnalysis);
        }

        /// <summary>
        /// Locking the context keeps out other threads that lock the same context until the paste,
        /// overlay, watermark and byte read are all done.
        /// </summary>
        public DrawingImage CreateResultImage(DrawingImage original, OverlayOptions options)
        {
            var dc = DrawingContextFactory.Get(original.Size);
            lock (dc)
            {
                dc.DrawImage(original, new Point(0,0));
                return CreateResultImage(dc, options);
            }
        }

        /// <summary>
        /// Order matters: the overlay is drawn over what the context already holds, the watermark
        /// goes on after it so it sits on top, and the bytes are read from the working surface
        /// last.
        /// </summary>
        private DrawingImage CreateResultImage(DrawingContextBase dc, OverlayOptions options)
        {
            DrawResult(dc, options);
            dc.ApplyWatermark();
            return new DrawingImage(dc.Working.GetBytes());
        }

        /// <summary>
        /// The zone index i also indexes options.ZoneOptions and, when present, the result's
        /// FiberZoneAnalysisResults, so both need at least as many entries as the setup has zones;
        /// the default OverlayOptions has four.
        /// </summary>
        private void DrawResult(DrawingContextBase dc, OverlayOptions options)
        {
            // StartPixelDrawing is paired with EndPixelDrawing in the finally block, so the pixel
            // session is closed even when a lookup inside the loop throws.
            dc.StartPixelDrawing();
            try
            {
                for (int i = 0; i < _analysisSetup.Zones.Count; i++)
                {
                    var zone = _analysisSetup.Zones[i];
                    var zoneOptions = options.ZoneOptions[i];

                    // Ring color is DisasterColor unless the zone has defect or scratch analysis
                    // active. With a fiber result, an active zone becomes PassColor or FailColor
                    // by its Pass flag. Without a result, it takes the setup zone's
                    // ExternalBorderColor.
                    Color zoneColor = AnalysisSetup.DefaultZoneColors.DisasterColor;

                    if (_fiberAnalysisResult != null)
                    {
                        if ((_fiberAnalysisResult.FiberZoneAnalysisResults[i].IsDefectsAnalysisActive) ||
                            (_fiberAnalysisResult.FiberZoneAnalysisResults[i].IsScratchesAnalysisActive))
                            zoneColor = _fiberAnalysisResult.FiberZoneAnalysisResults[i].Pass ? AnalysisSetup.DefaultZoneColors.PassColor : AnalysisSetup.DefaultZoneColors.FailColor;
                    }

                    else if ((zone.IsDefectsAnalysisActive) || (zone.IsScratchesAnalysisActive))
                        zoneColor = zone.ExternalBorderColor;

                    if (zoneOptions.DrawDefinition)
                        DrawZoneDefinition(dc, zone, zoneColor);

                    // Under IecEd3, zones with index 2 and up go through DrawParticles, which
                    // marks over-tolerance criteria yellow; every other case goes through
                    // DrawDefects, which uses DisasterColor.
                    if (zoneOptions.DrawDefects)
                        {
                            if ((i > 1) && (_analysisSetup.FipThresholdStandard == FipThresholdStandard.IecEd3)) // in _FZ2 numbering (i = 2 -> _FZ3, i = 3 -> _FZ0) Different treatement for Zones 0 and 3 because both named _FZ0
                            {    // in the particles, some have been rejected for failures in other zones, we have to draw only the other
                                if (_fiberAnalysisResult != null)
                                    DrawParticles(dc, _fiberAnalysisResult.FiberZoneAnalysisResults[i].Defects, options);
                                else
                                    DrawParticles(dc, zone.DefectsCriteria, options);
                            }
                            else
                            {
                                if (_fiberAnalysisResult != null)
                                    DrawDefects(dc, _fiberAnalysisResult.FiberZoneAnalysisResults[i].Defects, options);
                                else
                                    DrawDefects(dc, zone.DefectsCriteria, options);
                            }
                        }

                        // Scratches are drawn after defects, so a pixel hit by both ends up in the
                        // scratch color.
                        if (zoneOptions.DrawStratches)
                        {
                            if (_fiberAnalysisResult != null)
                                DrawScratches(dc, _fiberAnalysisResult.FiberZoneAnalysisResults[i].Scratches, options);
                            else
                                DrawScratches(dc, zone.ScratchesCriteria, options);
                        } 
                }
            }
            finally
            {
                dc.EndPixelDrawing();
            }
        }

        /// <summary>
        /// A criterion keeps PassColor unless its ToleranceCount is zero or below the number of
        /// imperfections found; then it turns yellow. Example: tolerance 2 with 3 imperfections is
        /// yellow, while tolerance 3 with 3 stays PassColor. Tolerance 0 is yellow even with none
        /// found, though then no pixel is drawn.
        /// </summary>
        private void DrawParticles(DrawingContextBase dc, IEnumerable<Criterion<Defect>> defectsCriteria, OverlayOptions options)
        {
            foreach (Criterion<Defect> defectCriterion in defectsCriteria)
            {
                Color color = AnalysisSetup.DefaultDefectColors.PassColor;
                if (defectCriterion.ToleranceCount == 0 || defectCriterion.ToleranceCount < defectCriterion.Results.Imperfections.Count)
                    color = Color.Yellow;

                var usedColor = AddAlpha(color, options.Alpha);

                foreach (var defect in defectCriterion.Results.Imperfections)
                    foreach (var point in defect.Coordinates)
                        dc.DrawPixel(point, usedColor);
            }
        }

        /// <summary>
        /// Same tolerance rule as DrawParticles, but over-tolerance criteria are painted
        /// DisasterColor.
        /// </summary>
        private void DrawDefects(DrawingContextBase dc, IEnumerable<Criterion<Defect>> defectsCriteria, OverlayOptions options)
        {
            foreach (Criterion<Defect> defectCriterion in defectsCriteria)
            {
                Color color = AnalysisSetup.DefaultDefectColors.PassColor;
                if (defectCriterion.ToleranceCount == 0 || defectCriterion.ToleranceCount < defectCriterion.Results.Imperfections.Count)
                    color = AnalysisSetup.DefaultDefectColors.DisasterColor;

                var usedColor = AddAlpha(color, options.Alpha);

                foreach (var defect in defectCriterion.Results.Imperfections)
                    foreach (var point in defect.Coordinates)
                        dc.DrawPixel(point, usedColor);
            }
        }

        /// <summary>
        /// Scratches use the defect rule: a ToleranceCount of zero, or one below the scratch count,
        /// turns the criterion's pixels DisasterColor.
        /// </summary>
        private void DrawScratches(DrawingContextBase dc, IEnumerable<Criterion<Scratch>> scratchesCriteria, OverlayOptions options)
        {
            foreach (Criterion<Scratch> scratchCriterion in scratchesCriteria)
            {
                Color color = AnalysisSetup.DefaultDefectColors.PassColor;
                if (scratchCriterion.ToleranceCount == 0 || scratchCriterion.ToleranceCount < scratchCriterion.Results.Imperfections.Count)
                    color = AnalysisSetup.DefaultDefectColors.DisasterColor;

                var usedColor = AddAlpha(color, options.Alpha);

                foreach (var scratch in scratchCriterion.Results.Imperfections)
                    foreach (var point in scratch.Coordinates)
                        dc.DrawPixel(point, usedColor);
            }
        }

        /// <summary>
        /// Keeps R, G and B and replaces the alpha byte with alpha times 255, truncated. For alpha
        /// in 0 to 1, 1.0 gives 255 and 0.5 gives 127.
        /// </summary>
        private Color AddAlpha(Color color, float alpha)
        {
            return Color.FromArgb((int)(255*alpha) << 24 | color.R << 16 | color.G << 8 | color.B);
        }

        /// <summary>
        /// Draw a  colored zone definition
        /// </summary>
        /// <param name="zone">the zone to draw</param>
        /// <param name="zoneColor">zone color as ARGB</param>
        private void DrawZoneDefinition(DrawingContextBase dc, Zone zone, Color zoneColor)
        {
            // Defining Local variables (and recompute it to avoid an excessive recomputation of each property)
            int centerConnY = _overlayData.centerConnY;
            int centerConnX = _overlayData.centerConnX;
            int height = _overlayData.ImageSize.Height;
            int width = _overlayData.ImageSize.Width;

            Color colorXRGB = zoneColor;
            // The ring radius in pixels is the external diameter times radiusConn over
            // diameterSize, which is about the diameter over twice the micrometres per pixel.
            // Example: 25 µm at 0.5 µm per pixel gives 25 px.
            double currentRadius = zone.ExternalDiameter;
            currentRadius *= _overlayData.radiusConn;
            currentRadius /= _overlayData.diameterSize;

            // A zone whose inner and outer diameters match has no width and gets no ring.
            if (Math.Abs(zone.InternalDiameter - zone.ExternalDiameter) < double.Epsilon)
                return;

            // X RING
            float yMin= Math.Max(0, centerConnY - (float) (currentRadius * 0.9));
            float yMax = Math.Min(height, centerConnY + (float) (currentRadius *0.9));
            // Row pass: for each row within 0.9 radius of the center, both points at center x plus
            // and minus sqrt(r² − dy²) are plotted. Near the top and bottom one step per row would
            // leave gaps, so those parts are left to the column pass. Since 0.9 exceeds the 0.71
            // of a 45° point, the two passes overlap and together close the circle. Rows are
            // clamped to the image, and points off the left or right edge are skipped.
            for (float y = yMin; y < yMax; y++)
            {
                float tempXpos = (float)Math.Sqrt(currentRadius * currentRadius - (centerConnY - y) * (centerConnY - y));
                float xpos = centerConnX + tempXpos;
                if ((xpos < width) && (xpos >= 0))
                    dc.DrawPixel(new PointF(xpos, y), colorXRGB);
                xpos = centerConnX - (float) Math.Sqrt(currentRadius * currentRadius - (centerConnY - y) * (centerConnY - y));
                if ((xpos < width) && (xpos >= 0))
                    dc.DrawPixel(new PointF(xpos, y), colorXRGB);
            }

            // Y RING
            float xMin = Math.Max(0, centerConnX - (float) (currentRadius * 0.9));
            float xMax = Math.Min(width, centerConnX + (float) (currentRadius * 0.9));
            // Column pass: the same by columns, plotting upper and lower points. It fills the top
            // and bottom arcs and skips points above or below the image.
            for (float x = xMin; x < xMax; x++)
            {
                float tempYpos = (float) Math.Sqrt(currentRadius * currentRadius - (centerConnX - x) * (centerConnX - x));
                float ypos = centerConnY + tempYpos;
                if ((ypos < height) && (ypos >= 0))
                    dc.DrawPixel(new PointF(x, ypos), colorXRGB);
                ypos = centerConnY - tempYpos;
                if ((ypos < height) && (ypos >= 0))
                    dc.DrawPixel(new PointF(x, ypos), colorXRGB);
            }

        }

        /// <summary>
        /// Redraws the overlay on an image that already carries a watermark. The original is pasted
        /// and the watermark removed using the saved corner image. The overlay is then drawn with
        /// default options (every layer of the first four zones, full opacity), and a watermark is
        /// added last so it sits above the overlay.
        /// </summary>
        public DrawingImage CreateResultImageFromWatermarkedOriginal(DrawingImage original, DrawingImage corner)
        {
            var dc = DrawingContextFactory.Get(original.Size);
            lock (dc)
            {
                dc.DrawImage(original, new Point(0,0));
                RemoveWatermark(dc, corner);            
                DrawResult(dc, new OverlayOptions());
                AddWatermark(dc);
                return new DrawingImage(dc.Working.GetBytes()); 
            }
        }

        private void RemoveWatermark(DrawingContextBase dc, DrawingImage corner)
        {
            WatermarkHelper helper = new WatermarkHelper();
            helper.RestoreWatermarkedImage(dc, corner);
        }

        private void AddWatermark(DrawingContextBase dc)
        {
            WatermarkHelper helper = new WatermarkHelper();
            helper.AddWatermark(dc);
        }
    }
}
