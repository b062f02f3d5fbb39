/*
 * Turns OTDR measurement data into an XML summary and, when the metadata asks for it, one rendered
 * trace image per wavelength, exposed through the ArtifactsBuilder overrides. The data comes
 * either from a cloned OtdrData object or from raw file bytes parsed by FileConverter. GetSummary
 * and MeasureImages both check single-pulse traces first and fall back to bidirectional traces, so
 * data holding both kinds is handled as single-pulse. The static wavelength-key helpers let
 * callers look up per-wavelength strings in dictionaries keyed by nanometre text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Mxp.Module.Otdr.Summary;
using Ralsanex.Otdr;

namespace Ralsanex.Mxp.Module.Otdr
{
    public class OtdrFileBuilder : ArtifactsBuilder, IDisposable
    {
        public OtdrData OtdrData { get; private set; }

        /// <summary>
        /// ARGB colour values keyed by the exact Wavelength double stored on each trace. A key must
        /// equal that value exactly, or the trace is drawn with Color.Empty.
        /// </summary>
        private readonly Dictionary<double, int> colors;

        private readonly MacroBendingEventCollection macroBendingEventCollection;
        /// <summary>
        /// This is only set from a constructor argument when no macrobending event collection is
        /// given; the event-collection constructor fixes it to NoMacrobendDetected.
        /// </summary>
        private readonly EMacrobendMessage macroBendMessage;
        private readonly Dictionary<string, string> filenameList;

        public OtdrFileBuilder(OtdrData otdrData, Dictionary<double, int> colors, Dictionary<string, string> metadata, Dictionary<string, string> filenameList, MacroBendingEventCollection macroBendingEvents)
            : base(metadata)
        {
            // Works on a clone so later changes to the caller's object do not alter the artifacts.
            // If Clone returns something other than OtdrData, the 'as' cast leaves the property
            // null, which GetSummary treats as no data.
            OtdrData = otdrData.Clone() as OtdrData;
            this.colors = colors;
            macroBendingEventCollection = macroBendingEvents;
            macroBendMessage = EMacrobendMessage.NoMacrobendDetected;
            this.filenameList = filenameList;
        }

        public OtdrFileBuilder(OtdrData otdrData, Dictionary<double, int> colors, Dictionary<string, string> metadata, Dictionary<string, string> filenameList, EMacrobendMessage macroBendMessage)
            : base(metadata)
        {
            OtdrData = otdrData.Clone() as OtdrData;
            this.colors = colors;
            macroBendingEventCollection = null;
            this.macroBendMessage = macroBendMessage;
            this.filenameList = filenameList;
        }

        /// <summary>
        /// Parses raw file bytes. The format reported by the converter is discarded, and the colour
        /// map is left empty, so every image gets Color.Empty.
        /// </summary>
        public OtdrFileBuilder(byte[] rawData, Dictionary<string, string> metadata)
            : base(metadata)
        {
            try
            {
                using (var stream = new MemoryStream(rawData))
                {
                    FileFormat format;
                    var converter = new FileConverter();
                    OtdrData = converter.Load(stream, out format);
                    stream.Flush();
                }
                colors = new Dictionary<double, int>();
            }
            catch (Exception ex)
            {
                // Any load failure is rethrown as NotSupportedException, with the inner message
                // and stack trace flattened into its text.
                throw new NotSupportedException("File not supported or corrupt: " + ex.Message + ". " + ex.StackTrace);
            }

            // This check sits outside the try, so a converter that returns null without throwing
            // still yields NotSupportedException, without inner details.
            if (OtdrData == null)
            {
                throw new NotSupportedException("File not supported or corrupt");
            }
        }

        /// <summary>
        /// Builds the text key for a wavelength given in metres. A non-zero value is converted to
        /// nanometres, rounded to three decimals and printed without trailing zeros, so 1.55e-6
        /// becomes "1550" and 1.5501234e-6 becomes "1550.123". Zero is kept as is and gives "0",
        /// the key the fallback lookup uses.
        /// </summary>
        public static string FormatWavelengthDictionaryKey(double wavelength)
        {
            if (!Mathematics.DoubleCompare(0, wavelength))
            {
                wavelength = Kernos.Convert.ToUnit(wavelength, Unit.m, Unit.nm);
            }
            return String.Format("{0:0.###}", Mathematics.RoundValue(wavelength, 3));
        }

        /// <summary>
        /// Looks up the wavelength's formatted key. If it is absent and fallBackToZeroIfNotFound is
        /// set, the lookup retries with the "0" key, and it returns String.Empty when neither key
        /// is present.
        /// </summary>
        public static string TryGetWavelengthDictionaryValue(double wavelength, Dictionary<string, string> dictionary,
            bool fallBackToZeroIfNotFound)
        {
            string value;
            if (!dictionary.TryGetValue(FormatWavelengthDictionaryKey(wavelength), out value))
            {
                if (fallBackToZeroIfNotFound && dictionary.TryGetValue(FormatWavelengthDictionaryKey(0), out value))
                {
                    return value;
                }
                return String.Empty;
            }
            return value;
        }

        /// <summary>
        /// Return the summary of the current instance of the OTDR file
        /// </summary>
        public override KeyValuePair<string, byte[]> GetSummary(SplitMeasures splitMeasures, MeasureImages measureImages)
        {
            if (OtdrData == null)
            {
                // A missing OtdrData yields a default pair whose key and value are both null.
                return new KeyValuePair<string, byte[]>();
            }

            var summaryName = ArtifactNameBuilder.GetSummaryName();

            // Single-pulse data wins over bidirectional data, and only the unidirectional summary
            // receives the macrobend data and the file-name list.
            if (OtdrData.SinglePulseTraces != null && OtdrData.SinglePulseTraces.Count > 0)
            {
                var summary = new OtdrUnidirSummary(summaryName, OtdrData, Metadata, measureImages, macroBendingEventCollection, macroBendMessage, filenameList);
                return summary.XmlSummary;
            }

            if (OtdrData.BidirectionalTraces != null && OtdrData.BidirectionalTraces.Count > 0)
            {
                var summary = new OtdrBidirSummary(summaryName, OtdrData, Metadata, measureImages);
                return summary.XmlSummary;
            }

            // Data with neither kind of trace still gets a summary, built from the file name's
            // extension.
            return GetEmptySummary(summaryName);
        }


        /// <summary>
        /// Return the split measures for the current OTDR file instance.
        /// </summary>
        public override SplitMeasures SplitMeasures
        {
            get { return null; }
        }

        /// <summary>
        /// Return the measure images for the current OTDR instance.
        /// </summary>
        public override MeasureImages MeasureImages
        {
            get
            {
                // Image generation is opt-in through the metadata, and the same precedence of
                // trace kinds as in GetSummary applies.
                if (!Metadata.GenerateImage)
                {
                    return null;
                }

                if (OtdrData.SinglePulseTraces != null && OtdrData.SinglePulseTraces.Count > 0)
                {
                    return GetMeasureImagesFromSinglePulseTraces();
                }

                if (OtdrData.BidirectionalTraces != null && OtdrData.BidirectionalTraces.Count > 0)
                {
                    return GetMeasureImagesFromBidirectionalTraces();
                }

                return null;
            }
        }


        private MeasureImages GetMeasureImagesFromSinglePulseTraces()
        {
            var images = new MeasureImages();

            // Re-wraps the common metadata dictionary as OtdrMetadata, because the trace generator
            // takes that type.
            var metadata = new OtdrMetadata(Metadata.AsDictionary());
            foreach (var spt in OtdrData.SinglePulseTraces)
            {
                var wavelength = OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(spt, false);
                var color = colors.ContainsKey(spt.Wavelength) ? System.Drawing.Color.FromArgb(colors[spt.Wavelength]) : System.Drawing.Color.Empty;
                // Each image is named from the formatted wavelength and the distance unit in the
                // metadata.
                images.AddImage(GetTraceStream(spt, color, metadata), ArtifactNameBuilder.GetImageName(wavelength, Metadata.DistanceUnit));
            }
            return images;
        }

        private MeasureImages GetMeasureImagesFromBidirectionalTraces()
        {
            var images = new MeasureImages();
            var metadata = new OtdrMetadata(Metadata.AsDictionary());
            foreach (var bt in OtdrData.BidirectionalTraces)
            {
                // Bidirectional traces use the shared wavelength formatter instead of the OTDR
                // formatter used for single-pulse traces.
                var wavelength = Mxp.Module.Common.Summary.Services.GetFormattedWavelength(bt.Wavelength);
                var color = colors.ContainsKey(bt.Wavelength) ? System.Drawing.Color.FromArgb(colors[bt.Wavelength]) : System.Drawing.Color.Empty;
                images.AddImage(GetTraceStream(bt, color, metadata), ArtifactNameBuilder.GetImageName(wavelength, Metadata.DistanceUnit));
            }
            return images;
        }

        /// <summary>
        /// Renders the trace and copies it to a byte array, then disposes the image, so only the
        /// bytes outlive the call.
        /// </summary>
        static byte[] GetTraceStream(BidirectionalTrace trace, System.Drawing.Color color, OtdrMetadata metadata)
        {
            using (var image = OtdrTraceGenerator.CreateTrace(trace, color, metadata))
            {
                return MeasureImages.ConvertImageToByteArray(image);
            }
        }

        static byte[] GetTraceStream(SinglePulseTrace trace, System.Drawing.Color color, OtdrMetadata metadata)
        {
            using (var image = OtdrTraceGenerator.CreateTrace(trace, color, metadata))
            {
                return MeasureImages.ConvertImageToByteArray(image);
            }
        }

        /// <summary>
        /// Dispose the image streams and any other associated resource.
        /// </summary>
        public void Dispose()
        {
        }

        private KeyValuePair<string, byte[]> GetEmptySummary(string summaryName)
        {
            // Derives the blob file type from the extension of Metadata.FileName.
            var fileInfo = new FileInfo(Metadata.FileName);
            var blobFileType = ResultsData.GetBlobFileType(fileInfo.Extension);

            // Type "110" selects the first identifier and numeric argument set, and every other
            // type selects the second.
            var summary = (blobFileType == "110") ?
                          new EmptySummary(summaryName, Metadata, "com.dorlerex.ECBiOTDR", "5", "2001", blobFileType) :
                          new EmptySummary(summaryName, Metadata, "com.dorlerex.ECOTDR", "6", "2001", blobFileType);
            return summary.XmlSummary;
        }

    }
}
