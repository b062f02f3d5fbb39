/*
 * Renders OTDR measurements into report images and builds small event icons. GetTargetMultiMeasure
 * turns the selected measurements into an OtdrUniAndBidirCombinedDataBuilder. That builder is
 * drawn either as a fiber view by GetOtdrFibersView or as a link view by GetOtdrImage, through
 * GetOtdrLinkView and Resize. AXS measurements take a separate path through
 * TargetMeasurementUtility in GetFiberViewImage. Both link-view paths write the distance unit into
 * the shared OtdrFormatter.CurrentFormatter before drawing, so its value depends on the last such
 * call. Event and section icons come from GetMergedImage, which places a span icon and an event
 * icon side by side and wraps the result in a CustomPictureBox.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.Olm.UI.LinkView;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ralsanex.Olm.UI.LinkView.LinearViewData;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Umm;
using System.Text;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.OtdrOlm;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Keeps no instance state; every image is rebuilt on each call from the arguments and the
    /// ServiceRepository settings.
    /// </summary>
    internal sealed class GraphService : IGraphService
    {
        #region IGraphService Members

        /// <summary>
        /// Draws the fiber view of the OTDR and BDR measurements in the list. A rounding precision
        /// is passed only when the application distance unit is not meters; otherwise null is
        /// passed.
        /// </summary>
        public Image GetOtdrFibersView(List<IMeasurement> selectedMeasurement)
        {
            int? distanceRoundingValue = null;

            if (ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.m &&
                ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.m)
            {
                distanceRoundingValue = OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;
            }

            // GetTargetMultiMeasure returns null when the list holds no OTDR or BDR measurement,
            // and that null is handed to LinkFiberView as is.
            return LinkFiberView.GetReportImage(GetTargetMultiMeasure(selectedMeasurement), ServiceRepository.ApplicationSetting.DistanceUnit,
                false, Ralsanex.FastReporter.LinkViewData.LinkViewData.FormattingType.FormatedOutput, distanceRoundingValue);
        }

        /// <summary>
        /// Gets the Multimeasure For the FiberViewGraph based on the selectedMeasurments.
        /// </summary>
        /// <param name="selectedMeasurements">The collection of measurements.</param>
        private static ITargtetMultiMeasurement GetTargetMultiMeasure(List<IMeasurement> selectedMeasurements)
        {
            //specify the target multi measurement
            ITargtetMultiMeasurement targetMultiMeasurement = null;

            //collect the measurement pairs for OTDR measurements
            List<MeasurementPair> measurementPairs = new List<MeasurementPair>();
            // AXS measurements are skipped here; they are drawn only by GetFiberViewImage.
            // Measurements of any type other than OTDR and BDR leave currentPair null, so they are
            // dropped after their identifier is built.
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                //check if it's not an AXS measurement
                if (!(measurement is AxsMeasurement))
                {
                    // Collect the measurements for the FiberView graph
                    MeasurementPair currentPair = null;
                    //switch using the measurement type
                    switch (measurement.MeasurementType)
                    {
                        case "OTDR":
                            currentPair = new MeasurementPair(measurement.MeasurementReaderObject as SinglePulseTrace);
                            break;
                        case "BDR":
                            currentPair = new MeasurementPair(measurement.MeasurementReaderObject as BidirectionalTrace);
                            break;
                    }

                    //get the final identifier from the measurement
                    StringBuilder finalIdentifier = OtdrBaseFileProcessing.GetFinalIdentifierPerMeasurement(measurement);

                    //update the identification and add the pair if the pair is not null
                    if (currentPair != null)
                    {
                        currentPair.PrimaryMeasureDetails.Identifiers = finalIdentifier.ToString();
                        measurementPairs.Add(currentPair);
                    }
                }
            }

            //check if there are any measure pairs
            if (measurementPairs.Count > 0)
            {
                //create the target measure from the pairs using the OtdrUniAndBidirCombinedDataBuilder
                OtdrUniAndBidirCombinedDataBuilder measurement = new OtdrUniAndBidirCombinedDataBuilder(measurementPairs);

                //set the show elements after and before to true
                measurement.ShowElementsAfterB = true;
                // These flags are set here and again in GetOtdrLinkView, so every image built from
                // this builder includes elements outside the A to B span.
                measurement.ShowElementsBeforeA = true;

                //set the matching tolerance value from OtdrBaseFileProcessing
                measurement.MatchingTolerance = OtdrBaseFileProcessing.EventMatchingTolerance;

                //update the result object with the measurement
                targetMultiMeasurement = measurement;
            }

            //return the result
            return targetMultiMeasurement;
        }

        /// <summary>
        /// Builds the same combined target as the fiber view, draws it as a link view, and scales
        /// it onto a 1500 by 300 canvas.
        /// </summary>
        public Image GetOtdrImage(List<IMeasurement> selectedMeasurements)
        {
            return GetOtdrLinkView(GetTargetMultiMeasure(selectedMeasurements));
        }

        /// <summary>
        /// Unlike the other image methods, this one uses the report settings' distance unit rather
        /// than the application setting, and it draws at a width of 870 without resizing.
        /// </summary>
        public Image GetFiberViewImage(IMeasurement axsMeasurement)
        {
            ITargtetMultiMeasurement liveMeasureMultiCM = OtdrOlm.TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(
                new List<IMeasurement> { axsMeasurement }, false, ServiceRepository.AxsFibersViewSettings,
                ServiceRepository.MeasurementWindowServices, OtdrPlug.OtdrProperties.CreateInstance());

            // The formatter is shared, so its unit is set before drawing, and the same value is
            // passed to GetReportImage.
            OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ReportSettings.DistanceUnit;
            return LinkView.GetReportImage(liveMeasureMultiCM, 870, OtdrFormatter.CurrentFormatter.DistanceUnit);
        }

        /// <summary>
        /// Sets the view flags and the formatter unit, draws at a width of 800, and then fits the
        /// result into the fixed canvas.
        /// </summary>
        private static Image GetOtdrLinkView(ITargtetMultiMeasurement multi)
        {
            //update the options for before and after event
            multi.ShowElementsAfterB = true;
            multi.ShowElementsBeforeA = true;

            //update the formatter unit
            OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            int? distanceRoundingValue = null;

            // Uses the same rounding rule as GetOtdrFibersView: a precision is passed only when
            // the unit is not meters.
            if (ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.m &&
                ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.m)
            {
                distanceRoundingValue = OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;
            }

            // Resize the image to the best size according to the total width (fibers number) and the total length (reading points number)
            return Resize(LinkView.GetReportImage(multi, 800, OtdrFormatter.CurrentFormatter.DistanceUnit,
                Ralsanex.FastReporter.LinkViewData.LinkViewData.FormattingType.FormatedOutput, distanceRoundingValue));
        }

        /// <summary>
        /// Passing null as the first image leaves an empty 8-pixel-wide slot and a 2-pixel gap to
        /// the left of the section icon.
        /// </summary>
        public Image GetSectionImage()
        {
            CustomPictureBox pictureBox = new CustomPictureBox(GetMergedImage(null, Resources.FiberSection_Image));
            return pictureBox.GetImage();
        }

        /// <summary>
        /// Picks at most one span icon from the span flags and at most one event icon, then merges
        /// them. The checks are ordered so that a status with both SpanStart and SpanEnd gets the
        /// combined icon before either single flag is tested.
        /// </summary>
        public Image GetEventImage(string eventType, Ralsanex.Otdr.EventStatus spanType)
        {
            Bitmap spanImage = null, eventImage = null;

            // Get the Span Image if any
            if ((spanType & EventStatus.SpanStart) == EventStatus.SpanStart && (spanType & EventStatus.SpanEnd) == EventStatus.SpanEnd)
            {
                spanImage = Resources.SpanStartEnd_16;
            }
            else if ((spanType & EventStatus.SpanStart) == EventStatus.SpanStart)
            {
                spanImage = Resources.SpanStart_16;
            }
            else if ((spanType & EventStatus.SpanEnd) == EventStatus.SpanEnd)
            {
                spanImage = Resources.SpanEnd_16;
            }

            if ((spanType & EventStatus.CouplerPort) == EventStatus.CouplerPort)
            {
                // The coupler icon is only a fallback: a Splitter flag or any matched event type
                // below replaces it. For example, SpanStart | CouplerPort with eventType
                // "Reflective" yields SpanStart_16 and ReflectiveFault_Image.
                eventImage = Resources.Coupler_Image;
            }

            // Get the event image
            if ((spanType & EventStatus.Splitter) == EventStatus.Splitter)
            {
                // The Splitter flag takes priority over the event type text.
                eventImage = Resources.Image_Splitter;
            }
            else if (eventType == "Launch Level")
            {
                eventImage = Resources.LaunchLevel_Image;
            }
            else if (eventType == "Positive")
            {
                eventImage = Resources.PositiveFault_Image;
            }
            else if (eventType == "Non-Reflective")
            {
                eventImage = Resources.NonReflectiveFault_Image;
            }
            else if (eventType == "Refl. (Possible Echo)")
            {
                eventImage = Resources.ReflectiveFaultEcho_Image;
            }
            else if (eventType == "Echo")
            {
                eventImage = Resources.Echo_Image;
            }
            else if (eventType == "Reflective")
            {
                eventImage = Resources.ReflectiveFault_Image;
            }
            else if (eventType == "End of Analysis")
            {
                eventImage = Resources.EndOfAnalysis_Image;
            }
            else if (eventType == "Continuous Fiber")
            {
                // Event types are compared as exact, case-sensitive strings. Any other text, with
                // no coupler or splitter flag, leaves eventImage null, so the merged image shows
                // only the span part and an empty slot.
                eventImage = Resources.ContinuousFiber_Image;
            }

            // Merge the two images
            CustomPictureBox pictureBox = new CustomPictureBox(GetMergedImage(spanImage, eventImage));
            return pictureBox.GetImage();
        }

        /// <summary>
        /// Gets the merged image.
        /// </summary>
        /// <param name="image1">The image 1.</param>
        /// <param name="image2">The image 2.</param>
        /// <returns></returns>
        private Bitmap GetMergedImage(Bitmap image1, Bitmap image2)
        {
            // A missing image still reserves an 8 by 16 slot, so the layout keeps its shape
            // whether or not a span icon exists.
            int image1Height = 16, image1Width = 8, image2Height = 16, image2Width = 8;
            if (image1 != null)
            {
                image1Height = image1.Height;
                image1Width = image1.Width;
            }
            if (image2 != null)
            {
                image2Height = image2.Height;
                image2Width = image2.Width;
            }

            // The width is both widths plus a 2-pixel gap, and the height is that of the taller
            // image. Two 16 by 16 icons give a 34 by 16 bitmap; no span icon and a 16 by 16 event
            // icon give 26 by 16.
            Bitmap result = new Bitmap(image1Width + image2Width + 2, image1Height > image2Height ? image1Height : image2Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                //draw the image 1 if any
                if (image1 != null)
                {
                    // The first image is drawn 2 pixels in from the left and the top. The second
                    // starts after the first slot plus the gap, at y = 0.
                    g.DrawImage(image1, new Rectangle(2, 2, image1Width, image1Height), new Rectangle(0, 0, image1Width, image1Height), GraphicsUnit.Pixel);

                }

                //draw the image 2 if any
                if (image2 != null)
                {
                    g.DrawImage(image2, image1Width + 2, 0);
                }

                g.Save();
            }
            return result;
        }

        /// <summary>
        /// Scales the image uniformly by the smaller of the two ratios so that it fits 1500 by 300,
        /// then centers it on a white background. Example: an 800 by 400 image gives ratios 1.875
        /// and 0.75, is scaled by 0.75 to 600 by 300, and is padded by 450 pixels on each side.
        /// </summary>
        private static Image Resize(Image image)
        {
            int originWidth = image.Width;
            int originHeight = image.Height;

            // height and width of the resized page
            int resizeWidth = 1500;
            int resizeHeight = 300;

            float spreadWidth = (float)resizeWidth / (float)originWidth;
            float spreadHeight = (float)resizeHeight / (float)originHeight;

            float spreadRatio = spreadHeight < spreadWidth ? spreadHeight : spreadWidth;

            int resultantWidth = (int)(originWidth * spreadRatio);
            int resultantHeight = (int)(originHeight * spreadRatio);

            int horizontalPad = 0, verticalPad = 0;

            if (resultantWidth < resizeWidth)
            {
                horizontalPad = (resizeWidth - resultantWidth) / 2;
            }
            if (resultantHeight < resizeHeight)
            {
                verticalPad = (resizeHeight - resultantHeight) / 2;
            }

            Bitmap bitmap = new Bitmap(resizeWidth, resizeHeight);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image,
                                    horizontalPad,
                                    verticalPad,
                                    resultantWidth,
                                    resultantHeight);

                // The bitmap is returned from inside the using block; only the Graphics object is
                // disposed, so the bitmap stays valid for the caller.
                return bitmap;
            }
        }
        #endregion
    }
}
