/*
 * Reads and writes an OlmMeasurement as a zip archive. The measurement goes into one JSON entry.
 * Its reporting traces, single-pulse traces and measurement steps go either inside that JSON
 * (AllInOne) or into numbered BSON entries under three directories, as the Options flags select.
 * Loading reads the JSON entry first, appends each enabled group's BSON entries in index order,
 * and then calls UpdateTracesInMultiPulseData. Saving swaps out the measurement's collections, and
 * possibly the events' multipulse data, while the JSON is written, and restores them in a finally
 * block. The BSON entries are then written from the restored collections.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using static Ralsanex.Olm.OlmStorage.Json;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Functions for storing/loading either a <see cref="OlmMeasurement"/> object or all its IOlmDataStorage objects.
	/// </summary>
	public class OlxStorage
	{
		#region file names

		internal const string OlmMeasurementEntryName = @"OlmMeasurement.json";
		/// <summary>
		/// Each of these directories holds entries named 0.bson, 1.bson and so on. Loading stops at
		/// the first missing index, so the saved indexes must run without gaps from 0.
		/// </summary>
		internal const string OlmMeasurementSinglePulseTracesDirectory = @"OlmMeasurement/SinglePulseTraces/";
		internal const string OlmMeasurementMeasurementStepsDirectory = @"OlmMeasurement/MeasurementSteps/";
		internal const string OlmMeasurementReportingTracesDirectory = @"OlmMeasurement/ReportingTraces/";

		#endregion
		#region Fields

		/// <summary>
		/// Shared by the JSON entry and every BSON entry: LoadBson and SaveBson build their
		/// serializers from it through CreateSerializer.
		/// </summary>
		private JsonStorage jsonStorage;

		#endregion
		#region Lifecycle
		public OlxStorage()
		{
			this.jsonStorage = new JsonStorage();
		}

		#endregion
		#region Properties

		public JsonStorage JsonStorage
		{
			get { return this.jsonStorage; }
		}

		#endregion
		#region loading

		/// <summary>
		/// The caller owns the stream; the archive is opened with leaveOpen so the stream stays
		/// usable afterwards. A file saved with AllInOne has no BSON entries, so the loops below
		/// add nothing and the groups come only from the JSON.
		/// </summary>
		public OlmMeasurement LoadOlmMeasurement(Stream stream, Options options)
		{
			long zipStartPosition = 0;
			try
			{
				if (stream.CanSeek)
					zipStartPosition = stream.Position;

				OlmMeasurement result = null;

				using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read, leaveOpen: true))
				{
					ZipArchiveEntry entry = archive.GetEntry(OlmMeasurementEntryName);
					// A zip without the measurement entry is rejected the same way as a corrupt
					// zip.
					if (entry == null)
						throw new InvalidDataFormatException();
					using (Stream rawTraceStream = entry.Open())
					using (BufferedStream bufferedStream = new BufferedStream(rawTraceStream))
						result = (OlmMeasurement) jsonStorage.Load(bufferedStream, typeof (OlmMeasurement));

					// The do/while probes 0.bson, 1.bson and so on until GetEntry returns null.
					// For example, entries 0, 1 and 3 load only 0 and 1.
					if ((options & Options.ReportingTraces) == Options.ReportingTraces)
					{
						int i = 0;
						do
						{
							string percentName = OlmMeasurementReportingTracesDirectory + i.ToString(CultureInfo.InvariantCulture) + ".bson";
							entry = archive.GetEntry(percentName);
							if (entry != null)
							{
								using (Stream rawTraceStream = entry.Open())
								using (BufferedStream bufferedStream = new BufferedStream(rawTraceStream))
								{
									var otdrTrace = (SinglePulseTrace) LoadBson(jsonStorage, bufferedStream, typeof (SinglePulseTrace));
									result.ReportingTraces.Add(otdrTrace);
								}
								++i;
							}
						} while (entry != null);
					}

					// AnalyseData controls the single-pulse trace directory and appends to
					// SinglePulseTraces.
					if ((options & Options.AnalyseData) == Options.AnalyseData)
					{
						int i = 0;
						do
						{
							string percentName = OlmMeasurementSinglePulseTracesDirectory + i.ToString(CultureInfo.InvariantCulture) + ".bson";
							entry = archive.GetEntry(percentName);
							if (entry != null)
							{
								using (Stream rawTraceStream = entry.Open())
								using (BufferedStream bufferedStream = new BufferedStream(rawTraceStream))
								{
									var otdrTrace = (SinglePulseTrace) LoadBson(jsonStorage, bufferedStream, typeof (SinglePulseTrace));
									result.SinglePulseTraces.Add(otdrTrace);
								}
								++i;
							}
						} while (entry != null);
					}

					// DebugData controls the measurement step directory, deserialized as
					// MeasurementStep.
					if ((options & Options.DebugData) == Options.DebugData)
					{
						int i = 0;
						do
						{
							string percentName = OlmMeasurementMeasurementStepsDirectory + i.ToString(CultureInfo.InvariantCulture) + ".bson";
							entry = archive.GetEntry(percentName);
							if (entry != null)
							{
								using (Stream rawTraceStream = entry.Open())
								using (BufferedStream bufferedStream = new BufferedStream(rawTraceStream))
								{
									var step = (MeasurementStep) LoadBson(jsonStorage, bufferedStream, typeof (MeasurementStep));
									result.MeasurementSteps.Add(step);
								}
								++i;
							}
						} while (entry != null);
					}
				}

				// Called once, after all requested groups are appended, even when no flag is set.
				result.UpdateTracesInMultiPulseData();
				return result;
			}
			catch (Exception ex)
			{
				// The base exception's type is compared by full name. Zip format errors are
				// rewrapped as InvalidDataFormatException with the original as the inner
				// exception; all other exceptions are rethrown unchanged.
				if (ex.GetBaseException().GetType().FullName == "System.IO.InvalidDataException")
					throw new InvalidDataFormatException(null, ex);
				throw;
			}
		}

		/// <summary>
		/// Writes a new zip into the caller's stream and leaves the stream open. The zip's central
		/// directory is written when the archive is disposed at the end of this method.
		/// </summary>
		public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, Stream stream, Options options)
		{
			using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create, leaveOpen: true))
			{
				ZipArchiveEntry entry = archive.CreateEntry(OlmMeasurementEntryName, CompressionLevel.Optimal);
				using (Stream rawTraceStream = entry.Open())
				{
					// The original collections are kept so the finally block can put them back
					// even if serialization throws.
					SinglePulseTraceCollection tmpReportingTraces = olmMeasurement.ReportingTraces;
					SinglePulseTraceCollection tmpSinglePulseTraces = olmMeasurement.SinglePulseTraces;
					MeasurementStepCollection tmpMeasurementSteps = olmMeasurement.MeasurementSteps;
					List<KeepMultipulseData> kept = null;
					try
					{
						// With AllInOne, unrequested groups are swapped for empty collections so
						// that only requested groups are written into the JSON. Without AllInOne,
						// all three groups are emptied here and written as BSON entries further
						// down. For example, Full without AllInOne gives a JSON with empty groups
						// plus three filled directories.
						if ((options & Options.AllInOne) == Options.AllInOne)
						{
							if ((options & Options.ReportingTraces) != Options.ReportingTraces)
								olmMeasurement.ReportingTraces = new SinglePulseTraceCollection();
							if ((options & Options.AnalyseData) != Options.AnalyseData)
								olmMeasurement.SinglePulseTraces = new SinglePulseTraceCollection();
							if ((options & Options.DebugData) != Options.DebugData)
								olmMeasurement.MeasurementSteps = new MeasurementStepCollection();
						}
						else
						{
							olmMeasurement.ReportingTraces = new SinglePulseTraceCollection();
							olmMeasurement.SinglePulseTraces = new SinglePulseTraceCollection();
							olmMeasurement.MeasurementSteps = new MeasurementStepCollection();
						}

						// When neither DebugData nor AnalyseData is set (Minimum, for instance),
						// every physical event of every link element has MultiPulseData and
						// MultiPulseDataBA set to null for the save. The old values are kept in
						// the list for restoring.
						if ((options & Options.DebugData) != Options.DebugData && (options & Options.AnalyseData) != Options.AnalyseData)
						{
							kept = new List<KeepMultipulseData>();
							foreach (BaseLinkElement linkElement in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
							{
								foreach (OlmPhysicalEvent pEvent in linkElement.PhysicalEvents)
								{
									kept.Add(new KeepMultipulseData(pEvent));
								}
							}
						}

						jsonStorage.Save(rawTraceStream, olmMeasurement, typeof (OlmMeasurement));
					}
					finally
					{
						// Restoring here leaves the caller's measurement as it was, whether or not
						// Save threw.
						olmMeasurement.ReportingTraces = tmpReportingTraces;
						olmMeasurement.SinglePulseTraces = tmpSinglePulseTraces;
						olmMeasurement.MeasurementSteps = tmpMeasurementSteps;
						if (kept != null)
						{
							foreach (var keptData in kept)
							{
								keptData.Restore();
							}
						}
					}
				}

				// These loops must run after the finally block above, because they read
				// olmMeasurement's collections; before the restore those would be the empty
				// replacements.
				if ((options & Options.AllInOne) != Options.AllInOne && (options & Options.ReportingTraces) == Options.ReportingTraces)
				{
					int i = 0;
					foreach (SinglePulseTrace otdrTrace in olmMeasurement.ReportingTraces)
					{
						string percentName = OlmMeasurementReportingTracesDirectory + i.ToString(CultureInfo.InvariantCulture) + ".bson";
						entry = archive.CreateEntry(percentName, CompressionLevel.Optimal);
						using (Stream rawTraceStream = entry.Open())
						{
							SaveBson(jsonStorage, rawTraceStream, otdrTrace, typeof (SinglePulseTrace));
						}
						++i;
					}
				}

				if ((options & Options.AllInOne) != Options.AllInOne && (options & Options.AnalyseData) == Options.AnalyseData)
				{
					int i = 0;
					foreach (SinglePulseTrace otdrTrace in olmMeasurement.SinglePulseTraces)
					{
						string percentName = OlmMeasurementSinglePulseTracesDirectory + i.ToString(CultureInfo.InvariantCulture) + ".bson";
						entry = archive.CreateEntry(percentName, CompressionLevel.Optimal);
						using (Stream rawTraceStream = entry.Open())
						{
							SaveBson(jsonStorage, rawTraceStream, otdrTrace, typeof (SinglePulseTrace));
						}
						++i;
					}
				}

				if ((options & Options.AllInOne) != Options.AllInOne && (options & Options.DebugData) == Options.DebugData)
				{
					int i = 0;
					foreach (MeasurementStep step in olmMeasurement.MeasurementSteps)
					{
						string percentName = OlmMeasurementMeasurementStepsDirectory + i.ToString(CultureInfo.InvariantCulture) + ".bson";
						entry = archive.CreateEntry(percentName, CompressionLevel.Optimal);
						using (Stream rawTraceStream = entry.Open())
						{
							SaveBson(jsonStorage, rawTraceStream, step, typeof (MeasurementStep));
						}
						++i;
					}
				}
			}
		}

		/// <summary>
		/// Holds one event's two multipulse values. The constructor nulls them on the event, and
		/// Restore writes them back. Restore is meant to be called once per constructed instance.
		/// </summary>
		internal struct KeepMultipulseData
		{
			private OlmPhysicalEvent obj;
			private OlmPhysicalEvent.MultiPulse mp;
			private OlmPhysicalEvent.MultiPulse mpBA;

			public KeepMultipulseData(OlmPhysicalEvent obj)
			{
				this.obj = obj;
				this.mp = obj.MultiPulseData;
				this.mpBA = obj.MultiPulseDataBA;
				obj.MultiPulseData = null;
				obj.MultiPulseDataBA = null;
			}

			public void Restore()
			{
				obj.MultiPulseData = mp;
				obj.MultiPulseDataBA = mpBA;
			}
		}

		/// <summary>
		/// Opens the file read-only and lets other readers share it, then loads with Options.Full.
		/// </summary>
		public OlmMeasurement LoadOlmMeasurement(String fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return LoadOlmMeasurement(stream);
			}
		}

		public OlmMeasurement LoadOlmMeasurement(String fileName, Options options)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return LoadOlmMeasurement(stream, options);
			}
		}

		/// <summary>
		/// Returns the measurement entry's raw JSON text without deserializing it, so no BSON
		/// entries are read. Zip format errors are mapped the same way as in LoadOlmMeasurement.
		/// </summary>
		public String LoadMeasurementJson(String fileName)
		{
			using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				try
				{
					using (ZipArchive archive = new ZipArchive(fileStream, ZipArchiveMode.Read, leaveOpen: true))
					{
						ZipArchiveEntry entry = archive.GetEntry(OlmMeasurementEntryName);
						if (entry == null)
							throw new InvalidDataFormatException();

						using (Stream rawMeasurementStream = entry.Open())
						using (StreamReader reader = new StreamReader(rawMeasurementStream))
						{
							var result = reader.ReadToEnd();
							return result;
						}
					}
				}
				catch (Exception ex)
				{
					if (ex.GetBaseException().GetType().FullName == "System.IO.InvalidDataException")
						throw new InvalidDataFormatException(null, ex);
					throw;
				}
			}
		}

		public OlmMeasurement LoadOlmMeasurement(Stream stream)
		{
			return this.LoadOlmMeasurement(stream, Options.Full);
		}

		/// <summary>
		/// Deserializes bare JSON, not a zip, through the shared JsonStorage; nameLookup is passed
		/// on to it unchanged.
		/// </summary>
		public OlmMeasurement LoadOlmMeasurementFromJson(String json, PropertyNameLookup nameLookup = null)
		{
			return (OlmMeasurement)this.jsonStorage.Load(json, typeof(OlmMeasurement), nameLookup);
		}

		/// <summary>
		/// With overwrite false, FileMode.CreateNew throws an IOException if the file already
		/// exists.
		/// </summary>
		public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, String fileName)
		{
			this.SaveOlmMeasurement(olmMeasurement, fileName, false);
		}

		public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, String fileName, bool overwrite)
		{
			this.SaveOlmMeasurement(olmMeasurement, fileName, overwrite, Options.Full);
		}

		public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, Stream stream)
		{
			this.SaveOlmMeasurement(olmMeasurement, stream, Options.Full);
		}

		public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, String fileName, bool overwrite, Options options)
		{
			// With overwrite true, FileMode.Create truncates an existing file. Flush(true) runs
			// after the archive is disposed, so the finished zip, central directory included, is
			// pushed through to disk.
			using (FileStream stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
			{
				SaveOlmMeasurement(olmMeasurement, stream, options);
				stream.Flush(true);
			}
		}

		/// <summary>
		/// Builds a fresh serializer for each call and adds the array converter so packed arrays
		/// decode. The readers are not disposed, so the entry stream stays under the caller's
		/// using.
		/// </summary>
		internal static Object LoadBson(JsonStorage jsonStorage, Stream stream, Type objectType)
		{
			JsonSerializer serializer = jsonStorage.CreateSerializer();
			serializer.Converters.Add(new SingleDimensionArrayBsonConverter());
			BinaryReader reader = new BinaryReader(stream);
			MyBsonDataReader bsonReader = new MyBsonDataReader(reader);
			return serializer.Deserialize(bsonReader, objectType);
		}

		/// <summary>
		/// Handles one-dimensional arrays of primitive element types other than byte, storing each
		/// as a single BSON binary blob. Byte arrays are left to BSON's own binary handling.
		/// </summary>
		internal sealed class SingleDimensionArrayBsonConverter : JsonConverter
		{
			public override bool CanConvert(Type objectType)
			{
				if (objectType.IsArray && objectType.GetArrayRank() == 1 && objectType.GetElementType().IsPrimitive && objectType.GetElementType() != typeof (byte))
					return true;
				return false;
			}

			public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
			{
				if (reader.TokenType == JsonToken.Null)
					return null;
				int rank = objectType.GetArrayRank();
				if (rank > 1)
					throw new NotSupportedException("Multidimension array are not supported.");

				Object value = reader.Value;
				// A value that is not a byte array, such as a plain BSON array, is returned
				// unchanged.
				byte[] byteValue = value as byte[];
				if (byteValue != null)
				{
					Int32 dataSize = Marshal.SizeOf(objectType.GetElementType());
					// The element count is the blob length divided by the element size. For
					// example, 24 bytes read as a double array give 3 elements; 10 bytes read as
					// an int array give 2, and the last 2 bytes are dropped.
					Array newValue = Array.CreateInstance(objectType.GetElementType(), byteValue.Length / dataSize);
					// Stored data is little-endian, so on big-endian hosts each element's bytes
					// are reversed in place before copying.
					if (!BitConverter.IsLittleEndian)
					{
						for (int i = 0; i < newValue.Length * dataSize; i += dataSize)
						{
							Array.Reverse(byteValue, i, dataSize);
						}
					}
					Buffer.BlockCopy(byteValue, 0, newValue, 0, newValue.Length * dataSize);
					value = newValue;
				}
				return value;
			}

			public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
			{
				if (value == null)
				{
					writer.WriteNull();
					return;
				}

				Array array = (Array)value;
				if (array.Rank > 1)
					throw new NotSupportedException("Multidimension array are not supported.");

				// Copies the raw element bytes into a blob. On big-endian hosts the size of each
				// element is length divided by element count, and each element is reversed to
				// store it little-endian.
				int length = Buffer.ByteLength(array);
				byte[] byteValue = new byte[length];
				Buffer.BlockCopy(array, 0, byteValue, 0, length);
				if (!BitConverter.IsLittleEndian)
				{
					int dataSize = length / array.GetLength(0);
					for (int i = 0; i < length; i += dataSize)
					{
						Array.Reverse(byteValue, i, dataSize);
					}
				}
				writer.WriteValue(byteValue);
			}
		}

		/// <summary>
		/// For a null value nothing is serialized, and the BSON entry is left empty.
		/// </summary>
		internal static void SaveBson(JsonStorage jsonStorage, Stream stream, Object value, Type objectType)
		{
			JsonSerializer serializer = jsonStorage.CreateSerializer();

			serializer.Converters.Add(new SingleDimensionArrayBsonConverter());

			BinaryWriter writer = new BinaryWriter(stream);

			MyBsonDataWriter dataWriter = new MyBsonDataWriter(writer);
			if (value != null)
			{
				serializer.Serialize(dataWriter, value, objectType);
				dataWriter.Flush();
			}
		}

		/// <summary>
		/// Reads dates as UTC and renames NewPropertyTypeName back to OriginalPropertyTypeName,
		/// undoing MyBsonDataWriter's rename so the serializer sees the name it expects.
		/// </summary>
		internal sealed class MyBsonDataReader : BsonDataReader
		{
			public MyBsonDataReader(BinaryReader reader) : base(reader)
			{
				this.DateTimeKindHandling = DateTimeKind.Utc;
			}

			public override bool Read()
			{
				Boolean read = base.Read();
				if (read && base.TokenType == JsonToken.PropertyName && Object.Equals(base.Value, NewPropertyTypeName))
				{
					SetToken(JsonToken.PropertyName, OriginalPropertyTypeName);
				}
				return read;
			}
		}

		internal sealed class MyBsonDataWriter : BsonDataWriter
		{
			public MyBsonDataWriter(BinaryWriter writer) : base(writer)
			{
				this.DateTimeKindHandling = DateTimeKind.Utc;
			}

			/// <summary>
			/// Only an exact ordinal match of OriginalPropertyTypeName is renamed; every other
			/// property name passes through unchanged.
			/// </summary>
			public override void WritePropertyName(string name, Boolean escape)
			{
				if (String.Equals(name, OriginalPropertyTypeName, StringComparison.Ordinal))
				{
					name = NewPropertyTypeName;
				}
				base.WritePropertyName(name, escape);
			}
		}

		#endregion
		#region options

		/// <summary>
		/// Flags of data to store
		/// </summary>
		[Flags]
		public enum Options
		{
			None = 0,
			AnalyseData = 0x01,
			DebugData = 0x02,
			ReportingTraces = 0x04,
			/// <summary>
			/// Puts every requested group inside the JSON entry instead of separate BSON entries.
			/// </summary>
			AllInOne = 0x08,

			/// <summary>
			/// Full does not include AllInOne, so a Full save writes the three groups as separate
			/// BSON entries.
			/// </summary>
			Minimum = ReportingTraces,
			Full = AnalyseData | DebugData | ReportingTraces
		}

		#endregion
	}
}
