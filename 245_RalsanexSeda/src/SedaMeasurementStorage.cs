/*
 * Stores a SedaData measurement as a zip archive. The archive holds one main JSON record under a
 * root folder, plus numbered side entries for traces, CD acquisitions, convoluted CD acquisitions
 * and PMD scan acquisitions. Saving moves those bulky items out of the measurement into copy
 * collections, writes each group to its own entry, writes the stripped main record, and then puts
 * the items back. Loading reads the main record first and, when ReportingTraces is set, fills the
 * left-behind slots from the side entries by index. SedaMeasurementStorage binds the root folder,
 * and all reads and writes share one JsonStorage whose resolver adds a raw-byte converter for
 * sample arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;


namespace Ralsanex.Seda {
	public partial class SedaStorage : IDisposable {

		/// <summary>
		/// Root folder prefixed to every entry name; the directory constants below are relative to
		/// it, e.g. "SEDA/SedaMeasurement/SingleEndCD/0.bson".
		/// </summary>
		internal const string SedaMeasurementDirectory = @"SEDA/";

		/// <summary>
		/// Base name of the main record; the loader tries ".json" and then ".bson", and the saver
		/// always writes ".json".
		/// </summary>
		internal const string SedaMeasurementEntryName = "SedaMeasurement";
		internal const string SedaMeasurementSingleEndCDDirectory = @"SedaMeasurement/SingleEndCD/";
		internal const string SedaMeasurementSingleEndCDConvoluedDirectory = @"SedaMeasurement/SingleEndCDConvolued/";
		internal const string SedaMeasurementSingleEndPMDDirectory = @"SedaMeasurement/SingleEndPMD/";
		internal const string SedaMeasurementMultipulseAcquisitionDataDirectory = @"SedaMeasurement/MultipulseAcquisitionData/";

		/// <summary>
		/// Shared by load and save; the constructor replaces its resolver so the sample-array
		/// converter applies.
		/// </summary>
		Json.JsonStorage jsonStorage;
		SedaMeasurementStorage seda;
		/// <summary>
		/// Only chooses the extension of side entries named in WriteZip; their bytes come from
		/// SaveBson either way.
		/// </summary>
		private bool allowSaveBson;

		public SedaStorage()
			: this(true) {
		}

		public SedaStorage(bool allowSaveBson) {
			this.allowSaveBson = allowSaveBson;
			this.jsonStorage = new Json.JsonStorage();
			// The replacement resolver gets the same binder the settings already hold, because
			// ResolveContract registers each resolved type with that binder and BindToType
			// consults the same binder.
			this.jsonStorage.settings.ContractResolver = new MyContractResolver((Json.MyJsonSerializationBinder)this.jsonStorage.settings.SerializationBinder);
			this.seda = new SedaMeasurementStorage(this, SedaMeasurementDirectory);
		}

		#region Properties

		public Json.JsonStorage JsonStorage { get { return this.jsonStorage; } }

		public bool AllowSaveBson {
			get { return this.allowSaveBson; }
			set { this.allowSaveBson = value; }
		}

		#endregion

		#region Loading and Saving

		/// <summary>
		/// Expects the stream at the start of a zip archive. On any failure a seekable stream is
		/// moved back to the position it had on entry before the exception leaves.
		/// </summary>
		internal SedaData InternalLoadSedaMeasurement(string rootFolder, Stream stream, Options options) {
			long originalPosition = 0;
			try {
				if (stream.CanSeek) {
					originalPosition = stream.Position;
				}

				SedaData retVal = null;
				// leaveOpen is true, so disposing the archive does not close the caller's stream.
				using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true)) {
					bool useBson = false;
					ZipArchiveEntry entry = zipArchive.GetEntry(rootFolder + SedaMeasurementEntryName + ".json");
					if (entry == null) {
						useBson = true;
						entry = zipArchive.GetEntry(rootFolder + SedaMeasurementEntryName + ".bson");
					}
					if (entry == null) { throw new InvalidDataFormatException(); }
					using (Stream entryStream = entry.Open()) {
						using (BufferedStream bufferedStream = new BufferedStream(entryStream)) {
							if (useBson) {
								retVal = (SedaData)LoadBson(jsonStorage, bufferedStream, typeof(SedaData));
							} else {
								retVal = (SedaData)jsonStorage.Load(bufferedStream, typeof(SedaData));
							}
						}
					}

					// Tested as a flag, so Minimum (4), Normal (5) and Full (7) load side entries,
					// while AllInOne (8) alone does not.
					if ((options & Options.ReportingTraces) == Options.ReportingTraces) {
						for (int i = 0; i < retVal?.AcquisitionCollection?.Count; i++) {
							bool bsonLoad;
							string entryName;
							string entryDirectory = rootFolder + SedaMeasurementMultipulseAcquisitionDataDirectory;
							GetEntry(zipArchive, out bsonLoad, out entry, i, entryDirectory, out entryName);
							// A missing entry for index i leaves that slot exactly as the main
							// record produced it.
							if (entry == null) { continue; }
							using (Stream entryStream = entry.Open()) {
								using (BufferedStream bufferedStream = new BufferedStream(entryStream)) {
									// Every trace of acquisition i sits in one entry as
									// consecutive BSON documents, read in order; document j
									// replaces slot j.
									for (int j = 0; j < retVal?.AcquisitionCollection[i]?.Result?.TraceCollection?.Count; j++) {
										object multipulseAcquisitionData = LoadBson(jsonStorage, bufferedStream, typeof(Trace));
										retVal.AcquisitionCollection[i].Result.TraceCollection[j] = (Trace)multipulseAcquisitionData;
									}
								}
							}
						}
						for (int i = 0; i < retVal.SingleEndedCD?.CDAcquisitionDatas?.Count; i++) {
							bool bsonLoad;
							string entryName;
							string entryDirectory = rootFolder + SedaMeasurementSingleEndCDDirectory;
							GetEntry(zipArchive, out bsonLoad, out entry, i, entryDirectory, out entryName);
							if (entry == null) { continue; }
							using (Stream entryStream = entry.Open()) {
								using (BufferedStream bufferedStream = new BufferedStream(entryStream)) {
									object cdAcquisition = LoadBson(jsonStorage, bufferedStream, typeof(CDAcquisitionData));
									retVal.SingleEndedCD.CDAcquisitionDatas[i] = (CDAcquisitionData)cdAcquisition;
								}
							}
						}
						// This loop has no null-entry check; any exception here, including opening
						// a missing entry, ends the loop and is discarded, keeping the items
						// already loaded.
						try {
							for (int i = 0; i < retVal.SingleEndedCD?.CDAcquisitionDatasConvoluted?.Count; i++) {
								bool bsonLoad;
								string entryName;
								string entryDirectory = rootFolder + SedaMeasurementSingleEndCDConvoluedDirectory;
								GetEntry(zipArchive, out bsonLoad, out entry, i, entryDirectory, out entryName);
								using (Stream entryStream = entry.Open()) {
									using (BufferedStream bufferedStream = new BufferedStream(entryStream)) {
										object cdAcquisition = LoadBson(jsonStorage, bufferedStream, typeof(CDAcquisitionData));
										retVal.SingleEndedCD.CDAcquisitionDatasConvoluted[i] = (CDAcquisitionData)cdAcquisition;
									}
								}
							}
						} catch (Exception) {
						}
						for (int i = 0; i < retVal.SingleEndedPmd?.ScanAcquisitions?.Count; i++) {
							bool bsonLoad;
							string entryName;
							string entryDirectory = rootFolder + SedaMeasurementSingleEndPMDDirectory;
							GetEntry(zipArchive, out bsonLoad, out entry, i, entryDirectory, out entryName);
							if (entry == null) { continue; }
							using (Stream entryStream = entry.Open()) {
								using (BufferedStream bufferedStream = new BufferedStream(entryStream)) {
									object lmdAcquisition = LoadBson(jsonStorage, bufferedStream, typeof(SopAcquisition));
									retVal.SingleEndedPmd.ScanAcquisitions[i] = (SopAcquisition)lmdAcquisition;
								}
							}
						}
					}
				}
				return retVal;
			} catch (Exception ex) {
				if (stream.CanSeek) {
					stream.Position = originalPosition;
				}
				// Compares the type by name; ZipArchive raises System.IO.InvalidDataException for
				// data that is not a valid archive, so that case becomes
				// InvalidDataFormatException and anything else is rethrown unchanged.
				if (ex.GetBaseException().GetType().FullName == "System.IO.InvalidDataException") {
					throw new InvalidDataFormatException(null, ex);
				}
				throw;
			}
		}

		/// <summary>
		/// Finds the side entry for index i, preferring ".json" over ".bson"; entry is null when
		/// neither exists. Example: directory "SEDA/SedaMeasurement/SingleEndPMD/" and i = 2 tries
		/// ".../2.json" and then ".../2.bson".
		/// </summary>
		private static void GetEntry(ZipArchive zipArchive, out bool bsonLoad, out ZipArchiveEntry entry, int i, string entryDirectory, out string entryName) {
			bsonLoad = false;
			entryName = entryDirectory + i.ToString(CultureInfo.InvariantCulture) + ".json";
			entry = zipArchive.GetEntry(entryName);
			if (entry == null) {
				bsonLoad = true;
				entryName = entryDirectory + i.ToString(CultureInfo.InvariantCulture) + ".bson";
				entry = zipArchive.GetEntry(entryName);
			}
		}

		/// <summary>
		/// Writes side entries first and the main record last. The options value is compared by
		/// equality here, not as flags.
		/// </summary>
		internal void InternalSaveSedaMeasurement(string rootFolder, SedaData sedaMeasurement, Stream stream, Options options = Options.AllInOne) {
			Console.WriteLine("Saving SedaMeasurement " + DateTime.Now);

			string entryDirectory;





			AcquisitionCollection multiplyPulseAcquisitionDatas = null;
			CDAcquisitionDataCollection sedaCDAcquisitionDatas = null;
			CDAcquisitionDataCollection sedaCDAcquisitionDatasConvoluted = null;
			SopAcquisitionCollection sedaLMDAcquisition = null;
			ExceptionDispatchInfo sideEntryError = null;

			// Disposed in the outer finally, which writes the archive's central directory;
			// leaveOpen keeps the caller's stream open afterwards.
			ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true);
			try {


				// Exact comparison: side entries are written only for AllInOne (8) or Full (7).
				// Normal (5) leaves every item inline in the main record.
				if (options == Options.AllInOne || options == Options.Full) {

					// An exception anywhere in this section is kept and the next section still
					// runs. The first one kept is thrown before the main record is written. Items
					// already moved stay in the copy collection and are restored by the finally below.
					try {
						multiplyPulseAcquisitionDatas = new AcquisitionCollection();
						entryDirectory = rootFolder + SedaMeasurementMultipulseAcquisitionDataDirectory;
						for (int i = 0; i < sedaMeasurement?.AcquisitionCollection?.Count; i++) {
							using (MemoryStream memoryStream = new MemoryStream()) {
								Acquisition acquisition = new Acquisition();
								// The copy acquisition is added before its traces, so index i in
								// the copy matches index i in the measurement when the finally
								// restores them.
								multiplyPulseAcquisitionDatas.Add(acquisition);
								for (int j = 0; j < sedaMeasurement?.AcquisitionCollection?[i]?.Result?.TraceCollection?.Count; j++) {
									// Traces are appended to the same memory stream, giving one
									// entry per acquisition with its traces back to back, which is
									// the layout the loader's inner loop reads.
									SaveBson(jsonStorage, memoryStream, sedaMeasurement.AcquisitionCollection[i].Result.TraceCollection[j], typeof(Trace));
									acquisition.Result.TraceCollection.Add(sedaMeasurement.AcquisitionCollection[i].Result.TraceCollection[j]);
									// Nulling keeps the collection's length in the main record
									// without the trace data; the loader refills these slots by
									// index.
									sedaMeasurement.AcquisitionCollection[i].Result.TraceCollection[j] = null;
								}
								WriteZip(memoryStream, i, allowSaveBson, zip, entryDirectory);
							}
						}

					} catch (Exception ex) {
						sideEntryError = sideEntryError ?? ExceptionDispatchInfo.Capture(ex);
					}

					try {
						sedaCDAcquisitionDatas = new CDAcquisitionDataCollection();
						entryDirectory = rootFolder + SedaMeasurementSingleEndCDDirectory;
						for (int i = 0; i < sedaMeasurement?.SingleEndedCD?.CDAcquisitionDatas?.Count; i++) {
							using (MemoryStream memoryStream = new MemoryStream()) {
								SaveBson(jsonStorage, memoryStream, sedaMeasurement.SingleEndedCD.CDAcquisitionDatas[i], typeof(CDAcquisitionData));
								sedaCDAcquisitionDatas.Add(sedaMeasurement.SingleEndedCD.CDAcquisitionDatas[i]);
								// The copy collection now owns the item, so the finally can put it
								// back at index i.
								sedaMeasurement.SingleEndedCD.CDAcquisitionDatas[i] = null;
								WriteZip(memoryStream, i, allowSaveBson, zip, entryDirectory);
							}
						}

					} catch (Exception ex) {
						sideEntryError = sideEntryError ?? ExceptionDispatchInfo.Capture(ex);
					}

					try {
						sedaCDAcquisitionDatasConvoluted = new CDAcquisitionDataCollection();
						entryDirectory = rootFolder + SedaMeasurementSingleEndCDConvoluedDirectory;
						for (int i = 0; i < sedaMeasurement?.SingleEndedCD?.CDAcquisitionDatasConvoluted?.Count; i++) {
							using (MemoryStream memoryStream = new MemoryStream()) {
								SaveBson(jsonStorage, memoryStream, sedaMeasurement.SingleEndedCD.CDAcquisitionDatasConvoluted[i], typeof(CDAcquisitionData));
								sedaCDAcquisitionDatasConvoluted.Add(sedaMeasurement.SingleEndedCD.CDAcquisitionDatasConvoluted[i]);
								sedaMeasurement.SingleEndedCD.CDAcquisitionDatasConvoluted[i] = null;
								WriteZip(memoryStream, i, allowSaveBson, zip, entryDirectory);
							}
						}

					} catch (Exception ex) {
						sideEntryError = sideEntryError ?? ExceptionDispatchInfo.Capture(ex);
					}

					try {
						sedaLMDAcquisition = new SopAcquisitionCollection();
						entryDirectory = rootFolder + SedaMeasurementSingleEndPMDDirectory;
						for (int i = 0; i < sedaMeasurement?.SingleEndedPmd?.ScanAcquisitions?.Count; i++) {
							using (MemoryStream memoryStream = new MemoryStream()) {
								SaveBson(jsonStorage, memoryStream, sedaMeasurement.SingleEndedPmd.ScanAcquisitions[i], typeof(SopResult));
								sedaLMDAcquisition.Add(sedaMeasurement.SingleEndedPmd.ScanAcquisitions[i]);
								sedaMeasurement.SingleEndedPmd.ScanAcquisitions[i] = null;
								WriteZip(memoryStream, i, allowSaveBson, zip, entryDirectory);
							}
						}

					} catch (Exception ex) {
						sideEntryError = sideEntryError ?? ExceptionDispatchInfo.Capture(ex);
					}
				}

				// Exact ReportingTraces (4): the collections are removed outright, so the main
				// record holds none of them. The restore loops below then find nothing to refill,
				// and the caller's object is left without them.
				if (options == Options.ReportingTraces) {
					sedaMeasurement.AcquisitionCollection = null;

					if (sedaMeasurement?.SingleEndedCD?.CDAcquisitionDatas != null) {
						sedaMeasurement.SingleEndedCD.CDAcquisitionDatas = null;
					}
					if (sedaMeasurement?.SingleEndedCD?.CDAcquisitionDatasConvoluted != null) {
						sedaMeasurement.SingleEndedCD.CDAcquisitionDatasConvoluted = null;
					}
					if (sedaMeasurement?.SingleEndedPmd?.ScanAcquisitions != null) {
						sedaMeasurement.SingleEndedPmd.ScanAcquisitions = null;
					}
				}


				// Written after all side entries, always with the ".json" extension.
				using (Stream entryStream = zip.CreateEntry(rootFolder + SedaMeasurementEntryName + ".json", CompressionLevel.Optimal).Open()) {
					try {
						// Rethrows the first side-group failure with its original stack trace, so
						// no main record is serialized when any group failed.
						sideEntryError?.Throw();
						jsonStorage.Save(entryStream, sedaMeasurement, typeof(SedaData));
					} catch {
						entryStream.Close();
						throw;
					} finally {
						// Runs on success and on failure. Each moved item goes back to its index,
						// bounded by both the measurement's and the copy's counts, so a group that
						// failed part way restores only what it moved.
						for (int i = 0; i < sedaMeasurement?.AcquisitionCollection?.Count; i++) {
							if (i < multiplyPulseAcquisitionDatas?.Count) {
								for (int j = 0; j < sedaMeasurement?.AcquisitionCollection?[i]?.Result?.TraceCollection?.Count && j < multiplyPulseAcquisitionDatas[i].Result.TraceCollection.Count; j++) {
									sedaMeasurement.AcquisitionCollection[i].Result.TraceCollection[j] = multiplyPulseAcquisitionDatas[i].Result.TraceCollection[j];
								}
							}
						}
						for (int i = 0; i < sedaMeasurement?.SingleEndedCD?.CDAcquisitionDatas?.Count; i++) {
							if (i < sedaCDAcquisitionDatas?.Count) {
								sedaMeasurement.SingleEndedCD.CDAcquisitionDatas[i] = sedaCDAcquisitionDatas[i];
							}
						}
						for (int i = 0; i < sedaMeasurement?.SingleEndedCD?.CDAcquisitionDatasConvoluted?.Count; i++) {
							if (i < sedaCDAcquisitionDatasConvoluted?.Count) {
								sedaMeasurement.SingleEndedCD.CDAcquisitionDatasConvoluted[i] = sedaCDAcquisitionDatasConvoluted[i];
							}
						}
						for (int i = 0; i < sedaMeasurement?.SingleEndedPmd?.ScanAcquisitions?.Count; i++) {
							if (i < sedaLMDAcquisition?.Count) {
								sedaMeasurement.SingleEndedPmd.ScanAcquisitions[i] = sedaLMDAcquisition[i];
							}
						}
					}
				}
			} finally {
                zip?.Dispose();
			}

			Console.WriteLine("SedaMeasurement saved " + DateTime.Now);
		}

		/// <summary>
		/// Locking the archive serializes entry creation. The memory stream is rewound because it
		/// was just written. Example: directory ".../SingleEndCD/", i = 3 and allowSaveBson true
		/// give ".../SingleEndCD/3.bson".
		/// </summary>
		private void WriteZip(MemoryStream memoryStream, int i, bool allowSaveBson, ZipArchive zip, string entryDirectory) {
			lock (zip) {
				string entryName = entryDirectory + i.ToString() + (allowSaveBson ? ".bson" : ".json");
				using (Stream entryStream = zip.CreateEntry(entryName, CompressionLevel.Optimal).Open()) {
					memoryStream.Position = 0;
					memoryStream.CopyTo(entryStream);
				}
			}
		}

		#endregion 

		public SedaMeasurementStorage Seda { get { return this.seda; } }



		/// <summary>
		/// The reader is not disposed, so the stream stays open and repeated calls read consecutive
		/// documents from one entry. MyBsonDataReader maps "__type" back to "$type".
		/// </summary>
		internal static object LoadBson(Json.JsonStorage jsonStorage, Stream stream, Type objectType) {
			JsonSerializer serializer = jsonStorage.CreateSerializer();
			MyBsonDataReader reader = new MyBsonDataReader(new BinaryReader(stream));
			return serializer.Deserialize(reader, objectType);
		}

		/// <summary>
		/// A null value writes no bytes. The writer is left undisposed, so later calls can append
		/// further documents to the same stream.
		/// </summary>
		internal static void SaveBson(Json.JsonStorage jsonStorage, Stream stream, object value, Type objectType) {
			JsonSerializer serializer = jsonStorage.CreateSerializer();
			MyBsonDataWriter writer = new MyBsonDataWriter(new BinaryWriter(stream));
			if (value != null) {
				serializer.Serialize(writer, value, objectType);

				writer.Flush();
			}
		}



		#region Dispose, Finalize

		/// <summary>
		/// After Dispose(true), forces a collection, waits for pending finalizers, then collects
		/// again.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		private bool disposed = false;

		/// <summary>
		/// The disposed flag makes repeated calls, and the finalizer after an explicit Dispose, do
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (this.disposed) { return; }
			if (disposing) {
				// Free other state (managed objects).
				this.seda?.Dispose();
				this.seda = null;
				this.jsonStorage = null;
			}

			this.disposed = true;

		}

		/// <summary>
		/// Dispose(false) touches no managed fields; it only sets the flag.
		/// </summary>
		~SedaStorage() {
			// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
			Dispose(false);
		}

		#endregion

		/// <summary>
		/// Returns a plain JsonStorage with the Json resolver, so unlike this instance's storage it
		/// has no sample-array converter.
		/// </summary>
		public static Json.JsonStorage CreateJsonStorage() {
			return new Json.JsonStorage();
		}

		/// <summary>
		/// Binds a root folder to its owning SedaStorage. Every member forwards there, the file
		/// overloads wrap buffered file streams, and the shortcuts default to Full.
		/// </summary>
		public sealed class SedaMeasurementStorage : IDisposable {

			private readonly SedaStorage sedaStorage;
			private readonly string rootFolder;

			internal SedaMeasurementStorage(SedaStorage sedaStorage, string rootFolder) {
				this.sedaStorage = sedaStorage;
				this.rootFolder = rootFolder;
			}

			public SedaData LoadSedaMeasurement(Stream stream, Options options) {
				return sedaStorage.InternalLoadSedaMeasurement(this.rootFolder, stream, options);
			}

			public void SaveSedaMeasurement(SedaData sedaData, Stream stream, Options options) {
				sedaStorage.InternalSaveSedaMeasurement(this.rootFolder, sedaData, stream, options);
			}

			#region Load and Save shortcut
			/// <summary>
			/// Uses Full, so side entries are loaded.
			/// </summary>
			public SedaData LoadSedaMeasurement(string fileName) {
				using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
					using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
						return LoadSedaMeasurement(bufferedStream);
					}
				}
			}

			public SedaData LoadSedaMeasurement(string fileName, Options options) {
				using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
					using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
						return LoadSedaMeasurement(bufferedStream, options);
					}
				}
			}

			public SedaData LoadSedaMeasurement(Stream stream) {
				return LoadSedaMeasurement(stream, Options.Full);
			}

			public void SaveSedaMeasurement(SedaData sedaMeasurement, string fileName) {
				// overwrite false means FileMode.CreateNew, which throws an IOException if the
				// file already exists.
				SaveSedaMeasurement(sedaMeasurement, fileName, false);
			}

			public void SaveSedaMeasurement(SedaData olmMeasurement, string fileName, bool overwrite) {
				SaveSedaMeasurement(olmMeasurement, fileName, overwrite, Options.Full);
			}

			public void SaveSedaMeasurement(SedaData olmMeasurement, Stream stream) {
				SaveSedaMeasurement(olmMeasurement, stream, Options.Full);
			}

			public void SaveSedaMeasurement(SedaData olmMeasurement, string fileName, bool overwrite, Options options) {
				using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None)) {
					using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
						SaveSedaMeasurement(olmMeasurement, bufferedStream, options);
						// Flushes the buffer into the file stream first; Flush(true) then asks the
						// OS to write the file to disk before disposal.
						bufferedStream.Flush();
						fileStream.Flush(true);
					}
				}
			}
			#endregion

			#region Dispose, Finalize

			/// <summary>
			/// Holds no resources; SedaStorage.Dispose calls it.
			/// </summary>
			public void Dispose() {
			}
			#endregion
		}

		internal sealed class MyContractResolver : Json.MyContractResolver {

			public MyContractResolver(Json.MyJsonSerializationBinder binder) : base(binder) {
			}


			/// <summary>
			/// Applies the Json resolver's rules first. It then attaches the raw-byte converter to
			/// the three sample members, matching DeclaringType by equality, so a same-named member
			/// declared on a subclass of Trace or CDAcquisitionData is not matched.
			/// </summary>
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
				JsonProperty prop = base.CreateProperty(member, memberSerialization);

				if (string.Equals("NormalizedSamplesApd1", member.Name, StringComparison.Ordinal)
				|| string.Equals("NormalizedSamplesApd2", member.Name, StringComparison.Ordinal)
				|| string.Equals("Samples", member.Name, StringComparison.Ordinal)) {
					if (member.DeclaringType == typeof(Trace) || member.DeclaringType == typeof(CDAcquisitionData)) {
						prop.Converter = new SingleDimensionArrayJsonConverter();
					}
				}

				return prop;
			}




		}

		internal sealed class SingleDimensionArrayJsonConverter : JsonConverter {

			public override bool CanConvert(Type objectType) {
				// Accepts one-dimensional arrays of primitive elements other than byte.
				bool retVal = objectType.IsArray
					&& objectType.GetArrayRank() == 1
					&& objectType.GetElementType().IsPrimitive
					&& objectType.GetElementType() != typeof(byte);
				return retVal;
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {

				if (reader.TokenType == JsonToken.Null) {
					return null;
				}

				if (objectType.GetArrayRank() > 1) { throw new NotSupportedException("Multidimension array are not supported."); }

				// A BSON reader yields binary as byte[], and a JSON text reader yields a base64
				// string; both become bytes. Any other token value is returned unchanged.
				object retVal = reader.Value;
				byte[] bytes = retVal as byte[];
				if (bytes == null) {
					string json = reader.Value as string;
					if (json != null) {
						bytes = System.Convert.FromBase64String(json);
					}
				}
				if (bytes != null) {
					int sizeOf = Marshal.SizeOf(objectType.GetElementType());

					// Element count is byte length divided by element size, e.g. 24 bytes for a
					// double[] (size 8) gives 3 elements.
					Array values = Array.CreateInstance(objectType.GetElementType(), bytes.Length / sizeOf);
					// Bytes are stored little-endian, so a big-endian host reverses each element's
					// bytes in place before the copy.
					if (!BitConverter.IsLittleEndian) {
						for (int i = 0; i < bytes.Length;) {
							Array.Reverse(bytes, i, sizeOf);
							i += sizeOf;
						}
					}
					Buffer.BlockCopy(bytes, 0, values, 0, bytes.Length);
					retVal = values;
				}

				return retVal;
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
				if (value == null) {
					writer.WriteNull();
					return;
				}
				Array valueAsArray = (Array)value;
				if (valueAsArray.Rank > 1) { throw new NotSupportedException("Multidimension array are not supported."); }
				// Raw byte size of the array, e.g. 12 for a float[3].
				int valueByteLength = Buffer.ByteLength(valueAsArray);
				byte[] target = new byte[valueByteLength];
				Buffer.BlockCopy(value as Array, 0, target, 0, valueByteLength);
				if (!BitConverter.IsLittleEndian) {
					// Element size from total length over element count, e.g. 12 / 3 = 4, reversed
					// per element so the stored form stays little-endian.
					int sizeOf = valueByteLength / valueAsArray.GetLength(0);
					for (int i = 0; i < valueByteLength;) {
						Array.Reverse(target, i, sizeOf);
						i += sizeOf;
					}
				}
				// A BSON writer stores the byte[] as binary; a JSON text writer writes it as a
				// base64 string.
				writer.WriteValue(target);
			}
		}





		internal sealed class MyBsonDataReader : BsonDataReader {

			public MyBsonDataReader(BinaryReader reader) : base(reader) {
				// DateTime values read from BSON are given UTC kind; the writer below uses the
				// same setting.
				this.DateTimeKindHandling = System.DateTimeKind.Utc;
			}

			public override bool Read() {
				bool retVal = base.Read();

				if (retVal) {
					if (this.TokenType == JsonToken.PropertyName) {
						// The stored discriminator "__type" is renamed back to "$type" so
						// TypeNameHandling.Auto recognises it; MyBsonDataWriter does the reverse.
						if (object.Equals(this.Value, Json.NewPropertyTypeName)) {
							SetToken(JsonToken.PropertyName, Json.OriginalPropertyTypeName);
						}

					}
				}

				return retVal;
			}
		}

		internal sealed class MyBsonDataWriter : BsonDataWriter {

			public MyBsonDataWriter(BinaryWriter writer) : base(writer) {
				this.DateTimeKindHandling = System.DateTimeKind.Utc;
			}

			public override void WritePropertyName(string name, bool escape) {
				if (string.Equals(name, Json.OriginalPropertyTypeName, StringComparison.Ordinal)) {
					name = Json.NewPropertyTypeName;
				}
				base.WritePropertyName(name, escape);
			}
		}

		/// <summary>
		/// Combinations: Minimum equals ReportingTraces (4), Normal is AnalyseData|ReportingTraces
		/// (5), and Full is 1|2|4 (7). AllInOne (8) is outside Full. Loading tests the
		/// ReportingTraces bit, while saving compares exact values.
		/// </summary>
		[Flags]
		public enum Options {
			None = 0,
			AnalyseData = 1,
			DebugData = 2,
			ReportingTraces = 4,
			AllInOne = 8,
			Minimum = 4,
			Normal = 5,
			Full = 7,
		}

	}
}
