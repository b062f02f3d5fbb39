/*
 * Builds the Windows Forms control that shows fiber end-face images for a FIP measurement, and
 * composes the bitmaps that control displays. GetFip500Image clears the previous views and
 * extracts the measurement's images through FipFileOperations. It then sends multi-fiber
 * measurements to either a per-fiber view or the shared overview, and single-fiber ones to one
 * reusable image control. Both image controls are static fields created on first use, so every
 * caller shares them, and ClearImages resets them together with the overview singleton. GetImage
 * loads a captured image from the extracted folder and can draw a WebP or SVG overlay onto a copy
 * of it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime;
using System.Windows.Forms;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.ProbePlug.UI.FIP500;
using Svg;
using WebPWrapper;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.ProbePlug.Classes.FIP500
{
    internal static class FipImageManagement
    {
        /// <summary>
        /// Both controls are created on first use by their display paths and reused afterwards;
        /// until then they are null.
        /// </summary>
        private static Fip500Image singleFiberImage;
        private static MultiFiberImage multiFiberImage;

        public static Control GetFip500Image(IMeasurement measurement)
        {
            // Clearing runs first, even when the measurement turns out not to be a FIP one and
            // null is returned.
            ClearImages();

            var imagesExtracted = FipFileOperations.ExtractImages(measurement);

            if (!(measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement && opticalMeasurement.Measurement is FipMeasurement fipMeasurement))
            {
                return null;
            }
            if (IsMultiFiberMeasurement(fipMeasurement))
            {
                return GetImageForMultiFiberMeasurement(imagesExtracted, fipMeasurement);
            }

            // A single-fiber measurement gets a control only when image extraction succeeded; the
            // multi-fiber path above passes the flag on instead.
            return imagesExtracted ? GetImageForSingleFiberMeasurement(fipMeasurement) : null;
        }

        private static bool IsMultiFiberMeasurement(FipMeasurement fipMeasurement)
        {
            // More than one fiber means multi-fiber and exactly one means single-fiber. With no
            // fibers, the first expected connector in the test setup decides, and any null along
            // that chain yields false.
            if (fipMeasurement.Fibers.Length > 1)
            {
                return true;
            }
            return (fipMeasurement.Fibers.Length == 0) && (fipMeasurement.TestConfiguration?.TestSetup?.ExpectedConnector?.Connectors?.Length > 0) 
                   && ((fipMeasurement.TestConfiguration?.TestSetup?.ExpectedConnector?.Connectors[0]?.ConnectorType == ConnectorType.Multifiber
                   || fipMeasurement.TestConfiguration?.TestSetup?.ExpectedConnector?.Connectors[0]?.ConnectorType == ConnectorType.Multifiber));
        }

        public static void ClearImages()
        {
            singleFiberImage?.ClearView();
            multiFiberImage?.ClearView();
            MultiFiberOverview.Instance.ClearView();

            // CompactOnce applies to the next blocking full collection, which GC.Collect starts at
            // once, so the large-object heap is compacted a single time before the mode reverts.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect();
        }

        public static Image GetImage(string capturedImageName, string overlayImageName, bool displayOverlay, int count = 0, bool showCapturedInAbsenceOfOverlay = false)
        {
            if (string.IsNullOrEmpty(capturedImageName))
            {
                return null;
            }

            var imagesPath = FipFileOperations.GetImagesPath(count);

            capturedImageName = capturedImageName.Replace("file:///", string.Empty);
            var capturedImagePath = Path.Combine(imagesPath, capturedImageName);
            if (!File.Exists(capturedImagePath))
            {
                return null;
            }

            var overlayImagePath = string.Empty;
            if (!string.IsNullOrEmpty(overlayImageName))
            {
                overlayImageName = overlayImageName.Replace("file:///", string.Empty);
                overlayImagePath = Path.Combine(imagesPath, overlayImageName);
            }

            return AddOverlay(GetCapturedImageBasedOnFileFormat(capturedImagePath), overlayImagePath, displayOverlay, showCapturedInAbsenceOfOverlay);
        }

        private static Image GetCapturedImageBasedOnFileFormat(string capturedImagePath)
        {
            // The match is exact and case-sensitive, so a ".WEBP" file goes to Image.FromFile.
            if (Path.GetExtension(capturedImagePath) == ".webp")
            {
                using (WebP webPLoader = new WebP())
                {
                    return webPLoader.Load(capturedImagePath);
                }
            }

            return Image.FromFile(capturedImagePath);
        }

        /// <summary>
        /// Draws the capture onto a new bitmap of the same size, with the overlay on top. With
        /// displayOverlay false the plain copy is returned. With no overlay file, the copy is
        /// returned only if showCapturedInAbsenceOfOverlay is set; otherwise the result is null.
        /// The captured image is disposed on every path, which also releases the file that
        /// Image.FromFile keeps open.
        /// </summary>
        private static Image AddOverlay(Image capturedImage, string overlayImagePath, bool displayOverlay, bool showCapturedInAbsenceOfOverlay)
        {
            Bitmap capturedBitmap = null;
            try
            {
                capturedBitmap = new Bitmap(capturedImage.Width, capturedImage.Height);
                using (Graphics graphics = Graphics.FromImage(capturedBitmap))
                {
                    graphics.DrawImage(capturedImage, 0, 0);
                    if (displayOverlay == false)
                    {
                        return capturedBitmap;
                    }
                    if (!string.IsNullOrEmpty(overlayImagePath) && File.Exists(overlayImagePath))
                    {
                        DrawOverlayImage(graphics, overlayImagePath);
                    }
                    else if (showCapturedInAbsenceOfOverlay)
                    {
                        // With an empty path the extension is empty, no overlay case matches, and
                        // the plain copy is returned.
                        DrawOverlayImage(graphics, overlayImagePath);
                    }
                    else
                    {
                        graphics.Dispose();
                        capturedBitmap.Dispose();
                        return null;
                    }

                    return capturedBitmap;
                }
            }
            catch
            {
                // The new bitmap is disposed before rethrowing, so a failed draw does not leak it.
                capturedBitmap?.Dispose();
                throw;
            }
            finally
            {
                capturedImage.Dispose();
            }
        }

        private static void DrawOverlayImage(Graphics graphics, string overlayImagePath)
        {
            // Only ".webp" and ".svg" are drawn, matched case-sensitively; any other extension
            // draws nothing and raises no error.
            var extension = Path.GetExtension(overlayImagePath);
            switch (extension)
            {
                case ".webp":
                    DrawWebPImage(graphics, overlayImagePath);
                    break;

                case ".svg":
                    DrawSvgImage(graphics, overlayImagePath);
                    break;
            }
        }

        private static void DrawWebPImage(Graphics graphics, string overlayImagePath)
        {
            // The overlay is drawn from the top-left corner of the capture and disposed in
            // finally, even when drawing throws.
            Image overlayImage = null;
            try
            {
                using (WebP webPLoader = new WebP())
                {
                    overlayImage = webPLoader.Load(overlayImagePath);
                    graphics.DrawImage(overlayImage, 0, 0);
                }
            }
            finally
            {
                overlayImage?.Dispose();
            }
        }

        private static void DrawSvgImage(Graphics graphics, string overlayImagePath)
        {
            var svgDocument = SvgDocument.Open(overlayImagePath);
            svgDocument.Draw(graphics);
        }

        private static void ShowMessageAndSwitchToCableView()
        {
            MessageBox.Show((IWin32Window)ServiceRepository.MainFormService, Resources.Message_MultifiberViewNotAvailable,
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Leaving MPO mode sends later multi-fiber measurements straight to the overview. The
            // context menu and FIP view are then refreshed, the view only when the service is a
            // ViewControllerServices.
            ProbePlugSetting.Default.DisplayType = "CABLECONNECTOR_MENU";
            ViewControllerServices.SetContextMenuViewState(ServiceRepository.HaViewControllerService.GraphContextMenu);
            (ServiceRepository.FastReporterHaService.GetService<PlugServices>()
                .ViewControllerServices as ViewControllerServices)?.ChangeFipView();
        }

        private static Fip500Image GetImageForSingleFiberMeasurement(FipMeasurement fipMeasurement)
        {
            if (singleFiberImage == null)
            {
                singleFiberImage = new Fip500Image();
            }
            // Only the first fiber is shown; an empty fiber array shows the not-available state.
            if (fipMeasurement.Fibers.Length > 0)
                singleFiberImage.UpdateView(fipMeasurement.Fibers[0]);
            else
                singleFiberImage.SetImageNotAvailable();
            return singleFiberImage;
        }

        private static Control GetImageForMultiFiberMeasurement(bool imagesAvailable, FipMeasurement fipMeasurement)
        {
            // The per-fiber view needs MPO mode, extracted images and at least one fiber.
            // Otherwise, for example in MPO mode without images, the user is told, the mode
            // switches to cable view and the overview is returned.
            if (ProbePlugSetting.Default.DisplayType == "MPOCONNECTOR_MENU")
            {
                if (imagesAvailable && fipMeasurement.Fibers.Length > 0)
                {
                    if (multiFiberImage == null)
                    {
                        multiFiberImage = new MultiFiberImage();
                    }
                    multiFiberImage.UpdateView(fipMeasurement.Fibers);
                    return multiFiberImage;
                }
                ShowMessageAndSwitchToCableView();
            }
            MultiFiberOverview.Instance.UpdateView(fipMeasurement, imagesAvailable);
            return MultiFiberOverview.Instance;
        }
    }
}
