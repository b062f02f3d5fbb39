/*
 * Turns optical inspection data, given as a loaded OpticalData or as raw file bytes, into the
 * artifacts that ArtifactsBuilder exposes: an XML summary, split files for each measure, and
 * scaled images. Both constructors first convert CMAX V1 data to the CMAX V2 model, so every later
 * member reads only the opticalData field, which is null when that conversion failed.
 * SplitMeasures writes each measure or fiber result back to bytes and lists the image names it
 * belongs with. MeasureImages scales and encodes the pictures, and GetSummary passes the split
 * measures and images it is given into FipSummary. Reading SplitMeasures can also change the
 * power-meter measures held in opticalData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Serialization;
using Ralsanex.Fip.Extensions;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Mxp.Module.Fip.Summary;

using CmaxV2Measure = Ralsanex.Fip.Models.CmaxV2Measure;

using Size = System.Drawing.Size;
using Constants = Ralsanex.Mxp.Module.Fip.Summary.Constants;

namespace Ralsanex.Mxp.Module.Fip
{
    public class FipFileBuilder : ArtifactsBuilder
    {
        /// <summary>
        /// Scale-down rate applied to original measure and result images.
        /// </summary>
        private double FiberImageScale = 0.7;
        /// <summary>
        /// Scale-down rate applied to instant images.
        /// </summary>
        private double ConnectorImageScale = 0.37;

        /// <summary>
        /// Working data that every artifact member reads; a constructor may replace it with its
        /// CMAX V2 conversion, and SplitMeasures writes CMAX information into its power-meter
        /// measures.
        /// </summary>
        private OpticalData opticalData;

        /// <summary>
        /// Works on the result of Clone rather than the argument itself; a null argument throws
        /// NullReferenceException at the Clone call.
        /// </summary>
        public FipFileBuilder(OpticalData opticalData, Dictionary<string, string> metadata) : base(metadata)
        {
            this.opticalData = (OpticalData)opticalData.Clone();
            // If conversion fails, opticalData becomes null; GetSummary then returns an empty
            // pair, and SplitMeasures and MeasureImages return null.
            ConvertCmaxV1Measures();
        }

        /// <summary>
        /// Parses raw file bytes. Any failure ends in NotSupportedException, whether it is an
        /// exception, a format with no reader or a failed CMAX V1 conversion, so a constructed
        /// instance holds non-null data.
        /// </summary>
        public FipFileBuilder(byte[] rawData, Dictionary<string, string> metadata) : base(metadata)
        {
            try
            {
                using (var memory = new MemoryStream(rawData))
                {
                    opticalData = ReadStream(memory);
                    ConvertCmaxV1Measures();
                }
            }
            catch (Exception e)
            {
                // The new message carries the caught exception's message and stack trace, but the
                // exception is not set as InnerException.
                throw new NotSupportedException(string.Format("File not supported or corrupt: {0}. {1}", e.Message, e.StackTrace));
            }

            // ReadStream and ConvertData catch their own errors and return null, so bad input is
            // mostly reported by this check rather than by the catch above.
            if (opticalData == null)
            {
                throw new NotSupportedException("File not supported or corrupt");
            }
        }

        /// <summary>
        /// Gets a summary in order to create an artifact.
        /// </summary>
        /// <param name="splitMeasures">All the measures.</param>
        /// <param name="measureImages">The Images.</param>
        public override KeyValuePair<string, byte[]> GetSummary(SplitMeasures splitMeasures, MeasureImages measureImages)
        {
            // A default pair, with a null key and a null value, means there is nothing to
            // summarize.
            if (opticalData == null) return new KeyValuePair<string, byte[]>();

            var name = ArtifactNameBuilder.GetSummaryName();

            // Data without measures still yields a summary, built from the fixed CMAX V2 type and
            // version constants instead of from measure content.
            if (opticalData.Measures.Count > 0)
            {
                return new FipSummary(name, opticalData, Metadata, measureImages, splitMeasures).XmlSummary;
            }
            return GetEmptySummary(name);
        }

        public override SplitMeasures SplitMeasures
        {
            get
            {
                // Returns null, not an empty list, when the metadata turns splitting off or when
                // there is no data.
                if (!Metadata.GenerateSplitMeasures || opticalData == null) return null;

                var list = new SplitMeasures();
                int currentIndex = 0;
                // Multi-fiber captures give one split for each fiber result.
                if (opticalData.IsCmaxV2MultiMeasures3Images())
                {
                    var multiMeasures3Images = opticalData.Measures.Where(x => x.GetType() == typeof(CmaxV2MultiMeasures3Images)).Cast<CmaxV2MultiMeasures3Images>().ToList();
                    if (multiMeasures3Images.Count <= 1)
                    {
                        // i counts only fiber results that carry a captured image, so image names
                        // stay consecutive. For example, results with, without and with an image
                        // get image 0, no image and image 1. Result images of fiber results are
                        // not listed here.
                        var i = 0;
                        foreach (var multiMeasures3ImagesItem in multiMeasures3Images)
                        {
                            foreach (var fiberResult in multiMeasures3ImagesItem.FiberResults)
                            {
                                var measure = new SplitMeasure
                                {
                                    FileName = ArtifactNameBuilder.GetSplitFileName(currentIndex),
                                    Content = SaveMeasure(fiberResult),
                                    Index = currentIndex++,
                                    ImageFilenameList = new List<string>()
                                };
                                if (null != fiberResult.CapturedImage)
                                {
                                    measure.ImageFilenameList.Add(ArtifactNameBuilder.GetImageName(i));
                                    i++;
                                }
                                list.Add(measure);
                            }
                        }
                    }
                }
                else
                {
                    // The type must match exactly, so subclasses of CmaxV2Measure are not
                    // collected here.
                    List<CmaxV2Measure> cmaxMeasures = opticalData.Measures.Where(x => x.GetType() == typeof(CmaxV2Measure)).Cast<CmaxV2Measure>().ToList();
                    if (cmaxMeasures.Count <= 1)
                    {
                        // With at most one measure and no power-meter data, or with no measure at
                        // all, no split is produced.
                        if (opticalData.PMMeasures.Count == 0 || cmaxMeasures.Count == 0)
                        {
                            return null;
                        }
                        // Collects clones of every power-meter measure after each has received the
                        // CMAX measure's information blocks, operators and comment. That copying
                        // writes into this.opticalData itself, so reading this property changes
                        // the builder's data.
                        var opticalData2 = new OpticalData();
                        foreach (PMMeasure pmMeasure in this.opticalData.PMMeasures)
                        {
                            // Exactly one CMAX measure is present here.
                            UpdateInfoFromCmaxtoPm(cmaxMeasures[0], pmMeasure);
                            opticalData2.PMMeasures.Add((PMMeasure)pmMeasure.Clone());
                        }
                        // The single CMAX measure and its power-meter partner get the fixed names
                        // cmax2 and opm and the indexes 0 and 1, since currentIndex is 0 before
                        // the increment and 1 after it.
                        var measure2 = new SplitMeasure
                        {
                            FileName = ArtifactNameBuilder.GetSplitFileName("cmax2"),
                            Content = SaveMeasure(cmaxMeasures[0]),
                            Index = currentIndex++,
                            ImageFilenameList = new List<string>()
                        };
                        var part = measure2;
                        // Image slots are fixed here: a captured image is always image 0 and a
                        // result image always image 1, even when only the result image exists.
                        if (cmaxMeasures[0].HasCapturedImage())
                        {
                            part.ImageFilenameList.Add(ArtifactNameBuilder.GetImageName(0));
                        }
                        if (cmaxMeasures[0].HasResultImage())
                        {
                            part.ImageFilenameList.Add(ArtifactNameBuilder.GetImageName(1));
                        }
                        list.Add(part);
                        SplitMeasures measures = list;
                        var measure3 = new SplitMeasure
                        {
                            FileName = ArtifactNameBuilder.GetSplitFileName("opm"),
                            Content = SaveMeasure(opticalData2),
                            Index = currentIndex,
                            ImageFilenameList = new List<string>()
                        };
                        measures.Add(measure3);
                    }
                    else
                    {
                        // With two or more CMAX measures, each gets a numbered split and no
                        // power-meter split is made. i runs over captured and result images
                        // together. For example, a first measure with both images lists 0 and 1,
                        // and a second measure with only a result image lists 2.
                        var i = 0;
                        foreach (var cmaxV2Measure in cmaxMeasures)
                        {
                            var measure = new SplitMeasure
                            {
                                FileName = ArtifactNameBuilder.GetSplitFileName(currentIndex),
                                Content = SaveMeasure(cmaxV2Measure),
                                Index = currentIndex++,
                                ImageFilenameList = new List<string>()
                            };
                            var part = measure;

                            if (cmaxV2Measure.HasCapturedImage())
                            {
                                part.ImageFilenameList.Add(ArtifactNameBuilder.GetImageName(i));
                                i++;
                            }

                            if (cmaxV2Measure.HasResultImage())
                            {
                                part.ImageFilenameList.Add(ArtifactNameBuilder.GetImageName(i));
                                i++;
                            }
                            list.Add(part);
                        }
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Builds the summary used when the data holds no measures; it is labelled only by the CMAX
        /// V2 constants and the metadata.
        /// </summary>
        private KeyValuePair<string, byte[]> GetEmptySummary(string summaryName)
        {
            return new EmptySummary(summaryName, Metadata
                , Constants.ECCMAX
                , Constants.ECCMAX_MAJOR_VERS
                , Constants.ECCMAX_MINOR_VERS
                , Constants.CMAX_V2_TYPE).XmlSummary;
        }

        /// <summary>
        /// Gets all measures images.
        /// </summary>
        public override MeasureImages MeasureImages
        {
            get
            {
                if (opticalData == null) return null;
                var list = new MeasureImages();
                // The counter numbers image names from 1. It advances once per CMAX measure and
                // once per fiber result, not once per image, so the capture and result of one
                // measure share a number.
                int measure = 1;
                foreach (var item in opticalData.Measures)
                {
                    var cmaxV2Measure = item as CmaxV2Measure;
                    if (cmaxV2Measure != null)
                    {
                        if (cmaxV2Measure.HasCapturedImage())
                        {
                            var image = cmaxV2Measure.CapturedDrawingImage.Scale(ScaleSize(cmaxV2Measure.CapturedDrawingImage.Size, FiberImageScale, false));
                            list.AddImage(image.ConvertTo16Bits(image).GetBytes(), ArtifactNameBuilder.GetImageName("Capture_" + measure.ToString(CultureInfo.InvariantCulture)));
                        }
                        if (cmaxV2Measure.HasResultImage())
                        {
                            var image2 = cmaxV2Measure.ResultDrawingImage.Scale(ScaleSize(cmaxV2Measure.ResultDrawingImage.Size, FiberImageScale, false));
                            list.AddImage(image2.ConvertTo16Bits(image2).GetBytes(), ArtifactNameBuilder.GetImageName("Result_" + measure.ToString(CultureInfo.InvariantCulture)));
                        }
                        measure++;
                    }
                    var cmaxV2MultiMeasures3Images = item as CmaxV2MultiMeasures3Images;
                    if (cmaxV2MultiMeasures3Images != null)
                    {
                        // The connector-wide image is the one whose position is All. It is scaled
                        // by ConnectorImageScale and takes the current number without advancing
                        // it, so it shares that number with the entry's first fiber result. For
                        // example, after one single measure the names are Instant_2, Capture_2,
                        // Result_2, then Capture_3 for the next fiber.
                        var mfImage = cmaxV2MultiMeasures3Images.MFImages.Find((MFImage x) => x.ImgPosition == ImagePosition.All);
                        if (mfImage != null)
                        {
                            var image3 = new DrawingImage(mfImage.Img);
                            image3 = image3.Scale(ScaleSize(image3.Size, ConnectorImageScale, true));
                            list.AddImage(image3.ConvertTo16Bits(image3).GetBytes(), ArtifactNameBuilder.GetImageName("Instant_" + measure.ToString(CultureInfo.InvariantCulture)));
                        }
                        foreach (var fiberResult in cmaxV2MultiMeasures3Images.FiberResults)
                        {
                            if (fiberResult.CapturedImage != null)
                            {
                                var image4 = fiberResult.CapturedImage.Scale(ScaleSize(fiberResult.CapturedImage.Size, FiberImageScale, false));
                                list.AddImage(image4.ConvertTo16Bits(image4).GetBytes(), ArtifactNameBuilder.GetImageName("Capture_" + measure.ToString(CultureInfo.InvariantCulture)));
                            }

                            if (fiberResult.ResultImage != null)
                            {
                                var image5 = fiberResult.ResultImage.Scale(ScaleSize(fiberResult.ResultImage.Size, FiberImageScale, false));
                                list.AddImage(image5.ConvertTo16Bits(image5).GetBytes(), ArtifactNameBuilder.GetImageName("Result_" + measure.ToString(CultureInfo.InvariantCulture)));
                            }
                            measure++;
                        }
                    }
                }
                // Returns null rather than an empty collection when no image was found.
                if (list.Count == 0)
                {
                    return null;
                }
                return list;
            }
        }

        /// <summary>
        /// The ratio comes from the connectorImage flag: ConnectorImageScale when it is true,
        /// FiberImageScale otherwise. Floor(x * ratio + 0.5) rounds halves up. For example, 1000 x
        /// 800 at 0.7 gives 700 x 560, and a 1281 pixel side at 0.37 gives Floor(473.97 + 0.5) =
        /// 474.
        /// </summary>
        private Size ScaleSize(Size size, double scale, bool connectorImage)
        {
            var ratio = connectorImage ? ConnectorImageScale : FiberImageScale;
            var height = Convert.ToInt32(Math.Floor(size.Height * ratio + 0.5));
            var width = Convert.ToInt32(Math.Floor(size.Width * ratio + 0.5));

            return new Size(width, height);
        }

        /// <summary>
        /// Only CMAX V1 data is converted; when conversion fails, ConvertData returns null and that
        /// null replaces opticalData.
        /// </summary>
        private void ConvertCmaxV1Measures()
        {
            if (null != opticalData && opticalData.IsCmaxV1())
            {
                opticalData = ConvertData(opticalData);
            }
        }

        /// <summary>
        /// Wraps the single measure as its own OpticalData, so each split is a complete file by
        /// itself.
        /// </summary>
        private static byte[] SaveMeasure(CmaxV2Measure measure)
        {
            return SaveMeasure(measure.AsOpticalData());
        }

        /// <summary>
        /// A lone fiber result is put into a new multi-measure container that holds only that
        /// result, then saved like any other data.
        /// </summary>
        private static byte[] SaveMeasure(FiberResult fiberResult)
        {
            var measures = new CmaxV2MultiMeasures3Images { FiberResults = { fiberResult } };
            return SaveMeasure(measures.AsOpticalData());
        }

        /// <summary>
        /// Serializes through the writer that FileFactory picks for the data; MemoryStream.ToArray
        /// copies the whole contents whatever the stream position.
        /// </summary>
        private static byte[] SaveMeasure(OpticalData measure)
        {
            using (var stream = new MemoryStream())
            {
                FileFactory.CreateWriter(measure).Save(stream);
                stream.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Returns null both when FileFactory has no reader for the content and when reading
        /// throws. It always disposes the given stream, so the caller must not use the stream
        /// afterwards.
        /// </summary>
        private static OpticalData ReadStream(Stream stream)
        {
            try
            {
                var reader = FileFactory.CreateReader(stream);

                if (null == reader)
                {
                    return null;
                }

                return reader.Read();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                stream.Dispose();
            }
        }

        /// <summary>
        /// Converts to CMAX V2 with the inspection probe name; any exception becomes a null result,
        /// which callers handle as missing data.
        /// </summary>
        private static OpticalData ConvertData(OpticalData data)
        {
            try
            {
                var convert = new ConvertParams { ProbeName = ProbeName.AsString(ProbeType.INSPECTION) };
                return data.ConvertToCmaxV2(convert);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Exposes the field itself: it reflects any conversion, any information SplitMeasures
        /// copied in, and null after a failed conversion.
        /// </summary>
        public OpticalData OpticalData
        {
            get
            {
                return opticalData;
            }
        }

        /// <summary>
        /// Information blocks are cloned and copied only when present, so a null block keeps the
        /// power-meter measure's existing value. The operators and comment are always overwritten,
        /// even with null.
        /// </summary>
        private void UpdateInfoFromCmaxtoPm(CmaxV2Measure cmaxV2Measure, PMMeasure pmMeasure)
        {
            if (cmaxV2Measure.CableInformation != null)
            {
                pmMeasure.CableInformation = (CableInformation)cmaxV2Measure.CableInformation.Clone();
            }
            if (cmaxV2Measure.FiberInformation != null)
            {
                pmMeasure.FiberInformation = (FiberInformation)cmaxV2Measure.FiberInformation.Clone();
            }
            if (cmaxV2Measure.JobInformation != null)
            {
                pmMeasure.JobInformation = (JobInformation)cmaxV2Measure.JobInformation.Clone();
            }
            if (cmaxV2Measure.LocationInformation != null)
            {
                pmMeasure.LocationInformation = (LocationInformation)cmaxV2Measure.LocationInformation.Clone();
            }
            if (cmaxV2Measure.PathInformation != null)
            {
                pmMeasure.PathInformation = (PathInformation)cmaxV2Measure.PathInformation.Clone();
            }

            pmMeasure.OperatorA = cmaxV2Measure.OperatorA;
            pmMeasure.OperatorB = cmaxV2Measure.OperatorB;
            pmMeasure.Comment = cmaxV2Measure.Comment;

        }
    }
}
