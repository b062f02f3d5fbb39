/*
 * Chooses a reader by sniffing the leading text header. The CMAX v2 header gives CmaxV2FileReader,
 * the v1 header gives CmaxV1FileReader, and anything else is read as an image. Writers always use
 * the v2 layout. A v2 read puts a FileReadInfo into the StreamingContext so that deserializing
 * code can count measures. It also sets the static CmaxImageFactory options, which every later
 * read in the process then shares.
 */
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Images.Streaming;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Serialization.CmaxV1;
using Ralsanex.Fip.Serialization.CmaxV2;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization
{
	/// <summary>
	/// Tracks how many measures one v2 read has met, so a non-default read can keep just the first.
	/// </summary>
	internal class FileReadInfo
	{
		public FileReadType FileReadType { get; private set; }
		public int CmaxMeasureCount { get; private set; }

		public FileReadInfo(FileReadType readType)
		{
			FileReadType = readType;
			CmaxMeasureCount = 0;
		}

		/// <summary>
		/// Returns whether the caller should keep the measure just counted. Default keeps every
		/// one; any other read type returns true, false, false… for the first, second and third
		/// calls.
		/// </summary>
		public bool AddMeasure()
		{
			CmaxMeasureCount++;

			return FileReadType == FileReadType.Default || CmaxMeasureCount == 1;
		}
	}

	public class FileFactory
    {
        public const String CmaxV2FileExtension = "cmax2";
        private const String CmaxV1FileHeader = "fip___Ralsanex.Fip.Model";

        public static FileReaderBase CreateReader(String filePath)
        {
			return CreateReader(filePath, FileReadType.Default);
        }

		public static FileReaderBase CreateReader(String filePath, FileReadType readType)
        {
			// Opened with FileShare.None and disposeStream true, so the reader owns the stream and
			// the file stays locked until the reader is disposed.
			return CreateReader(File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.None), true, readType);
        }

		public static FileReaderBase CreateReader(Stream stream)
        {
	        return CreateReader(stream, FileReadType.Default);
        }

		public static FileReaderBase CreateReader(Stream stream, FileReadType readType)
        {
            // Caller-supplied streams are passed with disposeStream false, so disposing the reader
            // leaves them open.
            return CreateReader(stream, false, readType);
        }

        public static FileWriterBase CreateWriter(Fip.Models.CmaxV2MultiMeasures3Images measure, Fip.Models.ImageEncoding imgEncoding)
        {
            return CreateWriter(measure.AsOpticalData(), imgEncoding);
        }
			
		public static FileWriterBase CreateWriter(Fip.Models.CmaxV2Measure measure)
		{
			return CreateWriter(measure.AsOpticalData(), Fip.Models.ImageEncoding.None);
		}
		
		public static FileWriterBase CreateWriter(Kernos.Optical.OpticalData measure)
		{
			return CreateWriter(measure, Fip.Models.ImageEncoding.None);
		}

		public static FileWriterBase CreateWriter(Kernos.Optical.OpticalData opticalData, ImageEncoding imgEncoding)
		{
            // Always instanciate cmaxV2 layout even if cmaxV1 exists
            if (opticalData.IsCmaxV2MultiMeasures3Images())
            {
                // Multi-measure three-image data is tested before the general v2 check, so it
                // always gets MFSerializer and the requested encoding.
                return new CmaxV2FileWriter(new MFSerializer(opticalData, imgEncoding));
            }
			
			// Returns null for data that is neither v2 nor has any PM measures, so callers must
			// check the writer for null.
			if (opticalData == null || (!opticalData.IsCmaxV2() && (opticalData.PMMeasures.Count == 0 )))
			{
				return null;
			}
			else
			{
				return new CmaxV2FileWriter(new CmaxV2Serializer(opticalData));
			}
		}

        #region Privates

		private static FileReaderBase CreateReader(Stream stream, bool disposeStream, FileReadType readType)
        {
            if (stream == null)
                return null;
            
            if (TryReadHeader(stream, "cmax_ralsanex_fip"))
            {
	            // The image streamer is enabled only for Default reads.
	            CmaxImageFactory.ImageFactoryOptions = new CmaxImageFactoryOptions { UseImageStreamer = (readType == FileReadType.Default) };
				var ctx = new StreamingContext(StreamingContextStates.All, new FileReadInfo(readType));
                return new CmaxV2FileReader(stream, disposeStream, ctx);
            }

            if (TryReadHeader(stream, CmaxV1FileHeader))
                return new CmaxV1FileReader(stream, disposeStream);

            // Any stream matching neither header falls back to image reading.
            return new ImageFileReader(stream, disposeStream);
        }

        /// <summary>
        /// The stream must be seekable, because Length and Position are used. The StreamReader is
        /// not disposed, since that would close the caller's stream.
        /// </summary>
        private static bool TryReadHeader(Stream stream, String header)
        {
            // A stream shorter than the header cannot match.
            if (stream == null || stream.Length < header.Length)
                return false;

            long pos = stream.Position;

            var sr = new StreamReader(stream);
            var b = new char[header.Length];
            sr.Read(b, 0, header.Length);
            var strB = new string(b);

            // When Read returns fewer characters, the unfilled slots stay '\0' and the compare
            // fails.
            if (string.Compare(strB, header, StringComparison.InvariantCulture) == 0)
            {
                // StreamReader reads ahead into its buffer, so the position must be set by hand.
                // Adding header.Length chars as bytes holds because both header strings are plain
                // ASCII, one byte per char.
                stream.Position = pos + header.Length;
                return true;
            }

            stream.Position = pos;
            return false;
        }

        #endregion
    }
}
