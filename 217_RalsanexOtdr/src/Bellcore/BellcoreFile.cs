/*
 * Reads and writes OTDR traces in the Bellcore layout, where a map block lists the data blocks
 * that follow it. Loading works in four steps. FileType sniffs the header and classifies the
 * stream as version 100 or 200. A MapBlock is built over the stream and read. Convert then either
 * decodes the OtdrData stored whole inside the Dorlerex proprietary block, or rebuilds one from
 * the standard general, supplier, fixed parameter, data point and key event blocks. Saving goes
 * the other way: OtdrDataToBellcore fills a fresh MapBlock with those blocks plus the proprietary,
 * additional-info and checksum blocks, and MapBlock.Write serializes them, one file per single
 * pulse trace named with a suffix from GetBellcoreFilenameSuffix. The map block last read by Load
 * is kept in an instance field, and Convert reaches it through the MapBlock property, so Convert
 * only works after Load has set it.
 */
namespace Ralsanex.Otdr.Bellcore
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Text;
	using Ralsanex.Kernos;
	using Ralsanex.Kernos.Optical;
	using Ralsanex.Otdr.PowerValue;
	using Ralsanex.Otdr.SignalProcessing;
	using Ralsanex.Otdr.Value;

	/// <summary>
	/// Contains methods to save file in the Bellcore format.
	/// </summary>
	public class BellcoreFile
	{
		/// <summary>
		/// Holds the map block of the most recent Load. Convert scans this field through the
		/// MapBlock property while also using its own parameter; on the load path both are the same
		/// object.
		/// </summary>
		private MapBlock mapBlock;

		/// <summary>
		/// When true, Load does not add the Dorlerex flag even if the proprietary block is present.
		/// The file is then rebuilt from the standard Bellcore blocks instead of from the embedded
		/// OtdrData.
		/// </summary>
		private bool alwaysReadBellcore;

		/// <summary>
		/// When true, the proprietary block that OtdrDataToBellcore writes keeps only the first raw
		/// sample. The full curve still goes to the data points block, and Convert rebuilds the
		/// samples from it when it finds a one-sample trace.
		/// </summary>
		private bool removeSamplesProprietaryBlock;

		// 1st of January 1970.
		private static DateTime defaultDateTime;

		/// <summary>
		/// Initializes a new instance of the <see cref="BellcoreFile"/> class.
		/// </summary>
		public BellcoreFile()
		{
			// This static field is reassigned on every construction to the Unix epoch in UTC. It
			// is the fallback date passed to DateTimeConvertOtdrToBellCore when the calibration
			// date is written, so it is set before any save can run.
			defaultDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		}

		/// <summary>
		/// Gets or sets a value indicating whether Test Results DorlerexProprietaryBlock is ignored.
		/// </summary>
		public bool AlwaysReadBellcore
		{
			get { return this.alwaysReadBellcore; }
			set { this.alwaysReadBellcore = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether remove the raw samples proprietary block.
		/// </summary>
		/// <value>
		/// True to remove raw sample proprietary block; otherwise, false.
		/// </value>
		public bool RemoveSamplesProprietaryBlock
		{
			get { return this.removeSamplesProprietaryBlock; }
			set { this.removeSamplesProprietaryBlock = value; }
		}

		/// <summary>
		/// Load and convert the data found in the file into an OTDR output.
		/// </summary>
		/// <param name="filename">The name of the file containing Bellcore data.</param>
		/// <param name="fileFormat">Type of the file i.e. Bellcore or Dorlerex.</param>
		/// <returns>An OTDR output containing the data found in the file.</returns>
		public OtdrData Load(string filename, out FileFormat fileFormat)
		{
			// The file is opened read-only and shared for reading, and it is disposed when Load
			// returns. The file name is passed down only so that an unrecognized file can be
			// reported by name.
			using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return this.Load(fileStream, filename, out fileFormat);
			}
		}

		/// <summary>
		/// Load and convert the data found in the stream into an OTDR output.
		/// </summary>
		/// <param name="stream">A stream containing Bellcore data.</param>
		/// <param name="fileFormat">Type of the file i.e. Bellcore or Dorlerex.</param>
		/// <returns>An OTDR output containing the data found in the file.</returns>
		public OtdrData Load(Stream stream, out FileFormat fileFormat)
		{
			// With no file name, an unrecognized stream raises InvalidDataFormatException instead
			// of UnknownFileTypeException.
			return this.Load(stream, null, out fileFormat);
		}

		/// <summary>
		/// Load and convert the data found in the file into an OTDR output.
		/// </summary>
		/// <param name="stream">A stream containing Bellcore data.</param>
		/// <param name="filename">The name of the file containing Bellcore data.</param>
		/// <param name="fileFormat">Type of the file i.e. Bellcore or Dorlerex.</param>
		/// <returns>An OTDR output containing the data found in the file.</returns>
		private OtdrData Load(Stream stream, string filename, out FileFormat fileFormat)
		{
			// Records where the Bellcore data begins in a seekable stream, so the reader can be
			// put back there; the data does not have to start at offset 0.
			long streamBasePosition = 0;
			if (stream.CanSeek)
			{
				streamBasePosition = stream.Position;
			}
			else
			{
				// The wrapper reports CanSeek as false. Every later seek-dependent branch
				// therefore takes its non-seek path, and the header values FileType consumes are
				// handed to MapBlock instead of being reread.
				stream = new StreamCount(stream);
			}

			using (var binaryReader = new BellcoreBinaryReader(stream))
			{
				var version = default(short);
				var size = default(int);
				var numberOfBlocks = default(int);

				// Check if it's a bellcore files i.e. Version 200 or 100
				fileFormat = this.FileType(binaryReader, out version, out size, out numberOfBlocks);
				// Only a stream that FileType classified as version 100 or 200 goes further. A
				// block count outside 6 to 100 also ends up here as Unknown.
				if (fileFormat != FileFormat.Bellcore200 && fileFormat != FileFormat.Bellcore100)
				{
					// The stream overload has no name to report, so it throws the generic format
					// exception. Otherwise only the name part of the path, without directories,
					// goes into the exception.
					if (string.IsNullOrEmpty(filename))
					{
						throw new InvalidDataFormatException();
					}

					throw new UnknownFileTypeException(Path.GetFileName(filename));
				}

				BaseBlock dorlerexProprietary, dorlerexAdditionalInfo;

				// On a seekable stream FileType has already rewound to the base position, so this
				// peeks at the leading string. If it is not the "Map" marker, the reader is put
				// back at the base so MapBlock sees a header that begins directly with the
				// version, as FileType's second layout reads it. If it is "Map", the reader stays
				// just past the marker.
				if (stream.CanSeek)
				{
					var str = binaryReader.ReadString();
					if (!string.Equals(str, "Map", StringComparison.Ordinal) && stream.CanSeek)
					{
						binaryReader.BaseStream.Seek(
							streamBasePosition,
							SeekOrigin.Begin);
					}

					this.mapBlock = new MapBlock(binaryReader, streamBasePosition);
				}
				else
				{
					// A non-seekable stream cannot give back the header bytes that FileType
					// consumed, so the version, size and block count FileType returned are passed
					// in instead.
					this.mapBlock = new MapBlock(binaryReader, version, size, numberOfBlocks);
				}

				// Read fills BaseBlockList, keyed by block id. It must run before any of the block
				// lookups below.
				this.mapBlock.Read();
				// The format is recomputed from the version MapBlock itself read, replacing
				// FileType's result: 200 or more gives Bellcore200, anything lower gives
				// Bellcore100.
				if (this.mapBlock.Version >= 200)
				{
					fileFormat = FileFormat.Bellcore200;
				}
				else
				{
					fileFormat = FileFormat.Bellcore100;
				}

				// The proprietary block's presence adds the Dorlerex flag on top of the Bellcore
				// bit, unless AlwaysReadBellcore is set. Convert tests both bits, so the Bellcore
				// bit must stay set.
				if (this.mapBlock.BaseBlockList.TryGetValue("DorlerexNewProprietaryBlock 01", out dorlerexProprietary))
				{
					if (!this.alwaysReadBellcore)
					{
						fileFormat |= FileFormat.Dorlerex;
					}
				}

				this.mapBlock.BaseBlockList.TryGetValue("DorlerexAdditionalInfo", out dorlerexAdditionalInfo);

				// Convert returns the OtdrData while the reader is still open.
				return this.Convert(this.mapBlock, fileFormat);
			}
		}

		/// <summary>
		/// Validates that all input files exist.
		/// </summary>
		/// <param name="wavelengths">Group of wavelength to test.</param>
		/// <param name="filename">File name to look (filename or path + filename).</param>
		/// <returns>If true all the files exist otherwise false.</returns>
		public static bool ValidateFileExist(
			double[] wavelengths,
			String filename)
		{
			// With zero or one wavelength, only the exact file name is checked, with no suffix.
			if (wavelengths.Length <= 1)
			{
				return File.Exists(filename);
			}

			// file exist if there is at least one match with the suffix wavelength and pulse
			foreach (var wavelength in wavelengths)
			{
				// A NaN pulse fails the pulse > 0 test and index 0 is omitted, so the suffix holds
				// the wavelength alone: 1.55e-6 gives "_1550". The wildcard added below lets any
				// longer pulse or index suffix match as well.
				var suffix = GetSuffixWithWavelengthAndPulse(
					wavelength,
					double.NaN,
					0);

				// The suffix goes before the extension, so "dir/run.sor" and "_1550*" give
				// "dir/run_1550*.sor".
				var fullPathFilename = AddSuffixInFilename(filename, suffix + "*");

				var searchPattern = Path.GetFileName(fullPathFilename);

				var directoryToSearch = Path.GetDirectoryName(fullPathFilename);

				// A path with no directory part, such as a root, yields null here and counts as
				// missing.
				if (directoryToSearch == null || searchPattern == null)
				{
					return false;
				}

				// Only the named directory is searched, using Directory.GetFiles wildcard rules.
				// Every wavelength needs at least one match, and the first wavelength without one
				// returns false at once.
				var fileFound = Directory.GetFiles(
					directoryToSearch,
					searchPattern,
					SearchOption.TopDirectoryOnly);

				if (fileFound.Length < 1)
				{
					return false;
				}
			}

			// Reached only when every wavelength found at least one matching file.
			return true;
		}

		/// <summary>
		/// Generates the standard Kernos filename suffix for a wavelength and a pulse.
		/// Ex: _1300_1000ns
		/// </summary>
		/// <param name="wavelength">The wavelength of the trace.</param>
		/// <param name="pulse">The pulse of the trace (optional).</param>
		/// <param name="index">The index of file to save with the same wavelength.</param>
		/// <returns>The Kernos filename suffix for the given wavelength and pulse.</returns>
		public static string GetSuffixWithWavelengthAndPulse(
			double wavelength,
			double pulse,
			int index)
		{
			// Scales the wavelength by 1e9 and rounds it to three decimals, so 1.31e-6 gives
			// "_1310". A fractional value keeps up to three decimals and is written with the
			// current culture's number format, because the concatenation calls the default double
			// ToString.
			var result = "_" + Math.Round(wavelength * 1E+9, 3);
			// NaN, zero and negative pulses all fail this test. Callers pass NaN to leave the
			// pulse out.
			if (pulse > 0.0)
			{
				result += "_" + OtdrFormatter.CurrentFormatter.FormatPulseForFilename(pulse);
			}

			// Index 0 is left out, so the first file of a pulse group has no index; the second
			// gets "_1", the third "_2".
			if (index > 0)
			{
				result += "_" + index.ToString(CultureInfo.InvariantCulture);
			}

			return result;
		}

		/// <summary>
		/// Adds a suffix into a filename.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="suffix">The suffix to add.</param>
		/// <returns>The filename with the suffix concatenated.</returns>
		private static string AddSuffixInFilename(
			string filename,
			string suffix)
		{
			// ChangeExtension with null strips the extension and its dot, and GetExtension returns
			// it with the dot, so the suffix lands between them. A name with no extension simply
			// gets the suffix at its end.
			var extensionLessFilename = Path.ChangeExtension(filename, null);
			var filenameExtension = Path.GetExtension(filename);
			return extensionLessFilename + suffix + filenameExtension;
		}

		/// <summary>
		/// Helps to get a list of suffix to add in the filename in the saving process.
		/// </summary>
		/// <param name="singlePulseTraces">List of SinglePulseTrace.</param>
		/// <returns>Returns a dictionary of suffix for each SinglePulseTrace.</returns>
		public static Dictionary<SinglePulseTrace, string> GetBellcoreFilenameSuffix(
			SinglePulseTraceCollection singlePulseTraces)
		{
			// Keyed by trace object; Save writes one file per entry, in this dictionary's
			// enumeration order.
			var result = new Dictionary<SinglePulseTrace, string>();

			// A null collection gives an empty map, so Save writes no file.
			if (singlePulseTraces == null)
			{
				return result;
			}

			// A lone trace gets an empty suffix and is saved under the exact name given. An empty
			// collection falls through to the grouping below and yields an empty map.
			if (singlePulseTraces.Count == 1)
			{
				result.Add(singlePulseTraces[0], string.Empty);
			}
			else
			{
				// Tunable traces are grouped by their exact wavelength, all others by their
				// nominal one. Which values count as equal is decided by the Wavelength type.
				var traceGroupByWavelength = singlePulseTraces.GroupBy(trace => new Wavelength(trace.TunableWavelength ? trace.ExactWavelength : trace.Wavelength));

				foreach (var pair in traceGroupByWavelength)
				{
					// here group by wavelength
					var wavelength = pair.Key;

					// A wavelength with one trace gets a suffix with the wavelength only, for
					// example "_1310", with no pulse or index.
					if (pair.Count() == 1)
					{
						var trace = pair.FirstOrDefault();
						if (trace != null)
						{
							var suffix = GetSuffixWithWavelengthAndPulse(
								(double)wavelength,
								double.NaN,
								0);
							result.Add(trace, suffix);
						}
					}
					else
					{
						// Counts traces per pulse within one wavelength group. TryGetValue leaves
						// index at 0 for a pulse not yet seen, so the first trace with a pulse
						// gets index 0 and later ones with the same pulse get 1, 2 and so on. At
						// 1550, two traces at one pulse and one at another give the first pulse's
						// suffix, that suffix followed by "_1", and the second pulse's suffix.
						var pulseStat = new Dictionary<double, int>();
						foreach (var trace in pair)
						{
							int index;
							if (pulseStat.TryGetValue(trace.Pulse, out index))
							{
								index++;
							}

							// Stores the index just used, so the next trace with the same pulse
							// goes one higher.
							pulseStat[trace.Pulse] = index;

							// This uses the same wavelength as the grouping, so a tunable trace
							// formats its exact wavelength.
							var suffix = GetSuffixWithWavelengthAndPulse(
								trace.TunableWavelength ? trace.ExactWavelength : trace.Wavelength,
								trace.Pulse,
								index);
							// Dictionary.Add throws if a trace equal to one already keyed appears
							// again in the collection.
							result.Add(trace, suffix);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Save an OtdrData object in Bellcore format.
		/// If files already exist, file names with suffix, index will be used creating a file for each pulse.
		/// </summary>
		/// <param name="source">The OtdrData containing all traces to convert.</param>
		/// <param name="fileName">The file name that will be output.</param>
		/// <param name="fileFormat">Donc care.</param>
		/// <param name="overwriteExisting">If true, the file will be overwritten. Otherwise, an exception will be thrown if the file exists.</param>
		public void Save(OtdrData source, String fileName, FileFormat fileFormat, bool overwriteExisting)
		{
			// A new container is built so the source is not changed. Only the software version,
			// the OPM data and the PM measures are carried over, and the traces are placed in it
			// one at a time below.
			var dest = new OtdrData();
			dest.SaveSoftwareVersion = source.SaveSoftwareVersion;
			dest.OpmResults = source.OpmResults;
			dest.OpmThresholds = source.OpmThresholds;

			var singlePulseTraces = source.SinglePulseTraces;

			// All suffixes are worked out before any file is opened.
			var bellcoreFilenameSuffix = GetBellcoreFilenameSuffix(singlePulseTraces);

			// PM measures are copied only when the collection is present; null is skipped.
			if (source.PMMeasures != null)
			{
				foreach (var pmres in source.PMMeasures)
				{
					dest.Measures.Add(pmres);
				}
			}

			foreach (var keyValuePair in bellcoreFilenameSuffix)
			{
				var singlePulseTrace = keyValuePair.Key;
				var suffix = keyValuePair.Value;

				// One destination object is reused for every file, so its single trace is replaced
				// on each pass. The PM measures are added once, before the loop.
				dest.SinglePulseTraces.Clear();
				dest.SinglePulseTraces.Add(singlePulseTrace);

				// Each trace's file name is the given name with its suffix inserted before the
				// extension.
				var filename = AddSuffixInFilename(fileName, suffix);

				// With overwriteExisting false, CreateNew throws IOException if the file exists.
				// Files already written earlier in this loop stay on disk. FileShare.None keeps
				// others out while the file is written.
				using (var fileStream = new FileStream(filename, overwriteExisting ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
				{
					using (var binaryWriter = new BellcoreBinaryWriter(fileStream))
					{
						this.Save(dest, binaryWriter, fileFormat);
					}

					// Flush(true) asks the operating system to push the file data through to the
					// disk before the stream closes.
					fileStream.Flush(true);
				}
			}
		}

		/// <summary>
		/// Used by ChanneAutoSaveWaveform to save Series of Waveform in the same folder.
		/// </summary>
		/// <param name="source">The OtdrData containing all traces to convert.</param>
		/// <param name="fileNameWithWavelength">The file name that will be output with the right wavelength.</param>
		/// <param name="fileFormat">Donc care.</param>
		/// <param name="overwriteExisting">If true, the file will be overwritten. Otherwise, an exception will be thrown if the file exists.</param>
		public void SaveExactWavelength(OtdrData source, String fileNameWithWavelength, FileFormat fileFormat, bool overwriteExisting)
		{
			// Unlike Save, this writes at most one file, to exactly the given name, with no suffix
			// added.
			var dest = new OtdrData();
			dest.SaveSoftwareVersion = source.SaveSoftwareVersion;

			foreach (var pmres in source.PMMeasures)
			{
				dest.PMMeasures.Add(pmres);
			}

			var singlePulseTraces = source.SinglePulseTraces;
			// When the source has a single trace, it is written without looking at the name.
			if (singlePulseTraces.Count == 1) // First time with Kernos -> hardware give only 1 waveform at the time
			{
				dest.SinglePulseTraces.Clear();
				dest.SinglePulseTraces.Add(singlePulseTraces[0]);
				using (var fileStream = new FileStream(fileNameWithWavelength, overwriteExisting ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
				{
					using (var binaryWriter = new BellcoreBinaryWriter(fileStream))
					{
						this.Save(dest, binaryWriter, fileFormat);
					}

					fileStream.Flush(true);
				}
			}
			else
			{
				// With several traces, the first whose formatted nominal wavelength text appears
				// anywhere in the file name is written, and the method returns. If
				// FormatWavelength renders traces as "1310" and "1550" and the name contains
				// "1550", the 1550 trace is saved. If no trace matches, nothing is written and no
				// exception is raised.
				foreach (var singlePulseTrace in singlePulseTraces)
				{
					var strWavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(singlePulseTrace.Wavelength, false);
					if (fileNameWithWavelength.Contains(strWavelength))
					{
						dest.SinglePulseTraces.Clear();
						dest.SinglePulseTraces.Add(singlePulseTrace);

						using (var fileStream = new FileStream(fileNameWithWavelength, overwriteExisting ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
						{
							using (var binaryWriter = new BellcoreBinaryWriter(fileStream))
							{
								this.Save(dest, binaryWriter, fileFormat);
							}

							fileStream.Flush(true);
						}

						return;
					}
				}
			}
		}

		/// <summary>
		/// Save the OtdrData object in Bellcore format.
		/// </summary>
		/// <param name="otdrData">The OtdrData to be saved.</param>
		/// <param name="stream">The stream in which OtdrData will be saved.</param>
		/// <param name="fileFormat">File format.</param>
		public void Save(OtdrData otdrData, Stream stream, FileFormat fileFormat)
		{
			// The writer is not disposed here, so the caller keeps ownership of the stream and is
			// responsible for flushing or closing it.
			var binaryWriter = new BellcoreBinaryWriter(stream);
			this.Save(otdrData, binaryWriter, fileFormat);
		}

		/// <summary>
		/// Save the OtdrData object in Bellcore format.
		/// </summary>
		/// <param name="otdrData">The OtdrData to be saved.</param>
		/// <param name="binaryWriter">The Binary writer in which OtdrData will be saved.</param>
		/// <param name="fileFormat">File format.</param>
		private void Save(OtdrData otdrData, BinaryWriter binaryWriter, FileFormat fileFormat)
		{
			// The format must carry Bellcore100 or Bellcore200; for any other format
			// OtdrDataToBellcore returns null instead of a map block.
			var mapBlk = this.OtdrDataToBellcore(binaryWriter, otdrData, fileFormat);

			mapBlk.Write();
		}

		/// <summary>
		/// Convert the OtdrData object in Bellcore format.
		/// </summary>
		/// <param name="mapBlock">The OtdrData object from the file.</param>
		/// <param name="fileFormat">File format.</param>
		/// <returns>The OtdrData object representing the Bellcore data.</returns>
		private OtdrData Convert(MapBlock mapBlock, FileFormat fileFormat)
		{
			// Returns null when the format carries neither Bellcore bit.
			OtdrData otdrData = null;
			if ((fileFormat & FileFormat.Bellcore200) == FileFormat.Bellcore200 || (fileFormat & FileFormat.Bellcore100) == FileFormat.Bellcore100)
			{
				if ((fileFormat & FileFormat.Dorlerex) == FileFormat.Dorlerex)
				{
					// Finds the proprietary block by scanning the block values, then takes its
					// bytes through the keyed lookup. The result is the OtdrData stored inside
					// that block, not one rebuilt from the standard blocks.
					foreach (var baseBlock in this.MapBlock.BaseBlockList.Values)
					{
						if (baseBlock.BlockId == "DorlerexNewProprietaryBlock 01")
						{
							using (var dataStream = new MemoryStream(((UnknownBlock)mapBlock.BaseBlockList["DorlerexNewProprietaryBlock 01"]).Data, false))
							{
								otdrData = FileConverter.LoadRegFileFormat(dataStream);

								// A first trace holding exactly one raw sample is what a save with
								// RemoveSamplesProprietaryBlock leaves. In that case the full
								// curve is rebuilt from the standard data points block.
								if (otdrData.SinglePulseTraces.Count > 0 &&
									otdrData.SinglePulseTraces[0].RawSamples != null &&
									otdrData.SinglePulseTraces[0].RawSamples.Length == 1)
								{
									this.ConvertBellcoreDataPointOnly(mapBlock, otdrData.SinglePulseTraces[0]);
								}
							}
						}
					}
				}
				else
				{
					// Without the Dorlerex flag, the trace is reconstructed field by field from
					// the standard blocks.
					otdrData = this.OtdrBellcoreToOtdrData(mapBlock);
				}
			}
			else
			{
				return null;
			}

			return otdrData;
		}

		/// <summary>
		/// Identifies the file type.
		/// </summary>
		/// <param name="binaryReader">Reference to the binaryReader associated with the stream.</param>
		/// <returns>Return a FileType corresponding of the type of the file. Unknown if not a Bellcore file.</returns>
		public FileFormat FileType(BinaryReader binaryReader)
		{
			// Same check as the overload below, with the header values discarded.
			var version = default(short);
			var size = default(int);
			var numberOfBlocks = default(int);
			return this.FileType(binaryReader, out version, out size, out numberOfBlocks);
		}

		/// <summary>
		/// Identifies the file type.
		/// </summary>
		/// <param name="binaryReader">Reference to the binaryReader associated with the stream.</param>
		/// <param name="version">File version.</param>
		/// <param name="size">Size of the file.</param>
		/// <param name="numberOfBlocks">Number of blocks in the file.</param>
		/// <returns>Return a FileType corresponding of the type of the file. Unknown if not a Bellcore file.</returns>
		public FileFormat FileType(BinaryReader binaryReader, out short version, out int size, out int numberOfBlocks)
		{
			// The start position is kept so a seekable stream can be rewound after sniffing. A
			// non-seekable stream loses these bytes for good, which is why Load passes the
			// returned values on to MapBlock.
			var position = 0L;
			if (binaryReader.BaseStream.CanSeek)
			{
				position = binaryReader.BaseStream.Position;
			}

			// Two header layouts are accepted. If the first four bytes are "Map" plus a zero byte,
			// the version is bytes 4 to 5 and the size is the next Int32 read. Otherwise the
			// version is bytes 0 to 1 and the size is bytes 2 to 5. BitConverter uses the host
			// byte order, so on a little-endian host the bytes 0x64 0x00 give version 100. A
			// stream shorter than six bytes leaves zeros in the unread header bytes.
			var header = new byte[6];
			var bytesRead = binaryReader.Read(header, 0, header.Length);
			version = 0;
			size = 0;
			if (string.Equals(Encoding.ASCII.GetString(header, 0, 4), "Map\0", StringComparison.Ordinal))
			{
				version = BitConverter.ToInt16(header, 4);
				size = binaryReader.ReadInt32();
			}
			else
			{
				version = BitConverter.ToInt16(header, 0);
				size = BitConverter.ToInt32(header, 2);
			}

			// The block count is the UInt16 that follows either layout.
			numberOfBlocks = binaryReader.ReadUInt16();
			// Counts outside 6 to 100 inclusive are rejected. This return comes before the rewind
			// below, so a seekable stream is left just after the block count.
			if (numberOfBlocks < 6 || numberOfBlocks > 100)
			{
				return FileFormat.Unknown;
			}

			var fileFormat = FileFormat.Unknown;
			// Versions 200 and above map to Bellcore200; anything lower, including 0, maps to
			// Bellcore100.
			if (version >= 200)
			{
				fileFormat |= FileFormat.Bellcore200;
			}
			else
			{
				fileFormat |= FileFormat.Bellcore100;
			}

			// Rewinds so that Load can read the header again from the base position.
			if (binaryReader.BaseStream.CanSeek)
			{
				binaryReader.BaseStream.Seek(position, SeekOrigin.Begin);
			}

			return fileFormat;
		}

		/// <summary>
		/// Gets the map block of the file.
		/// </summary>
		public MapBlock MapBlock
		{
			get { return this.mapBlock; }
		}

		/// <summary>
		/// Gets a string from a BinaryReader. The string must be null terminating.
		/// </summary>
		/// <param name="binaryReader">The BinaryReader to be read.</param>
		/// <returns>The string read in the BinaryReader.</returns>
		public static string GetStringNullTerminating(BinaryReader binaryReader)
		{
			// Reads a zero-terminated string in two passes. It first counts the bytes up to the
			// zero byte, then seeks back and reads that many chars, then consumes the terminator.
			// This needs a seekable stream because it uses Position and Seek. A single space is
			// returned as an empty string. If the stream ends before a terminator, the result is
			// empty and the stream is left at its end.
			try
			{
				var strlen = 0;
				var pos = binaryReader.BaseStream.Position;
				int val;
				while ((val = binaryReader.ReadByte()) != 0)
				{
					strlen++;
				}

				binaryReader.BaseStream.Seek(pos, SeekOrigin.Begin);

				var str = new string(binaryReader.ReadChars(strlen));

				binaryReader.ReadByte(); // null terminator
				if (str == " ")
				{
					str = string.Empty;
				}

				return str;
			}
			catch (EndOfStreamException)
			{
				// mostly seen for Reserved parameter with empty data
				return string.Empty;
			}
		}

		/// <summary>
		/// Convert an OtdrData into a MapBlock containing all Bellcore Blocks already filled with all data in the OtdrData.
		/// </summary>
		/// <param name="binaryWriter">The BinaryWriter to be used to write when the mapblock is written.</param>
		/// <param name="otdrData">The OtdrData to be converted into a MapBlock.</param>
		/// <param name="fileFormat">The file format.</param>
		/// <returns>The MapBlock corresponding to the OtdrData.</returns>
		public MapBlock OtdrDataToBellcore(BinaryWriter binaryWriter, OtdrData otdrData, FileFormat fileFormat)
		{
			// The map block is created first, but null is returned when the format has neither
			// Bellcore bit. If both bits are set, version 100 wins. Only the first single pulse
			// trace is written; Save and SaveExactWavelength supply one trace at a time.
			var mapBlock = new MapBlock(binaryWriter);

			if ((fileFormat & FileFormat.Bellcore200) != FileFormat.Bellcore200 && (fileFormat & FileFormat.Bellcore100) != FileFormat.Bellcore100)
			{
				return null;
			}

			short currentSaveVersion = 200;
			if ((fileFormat & FileFormat.Bellcore100) == FileFormat.Bellcore100)
			{
				currentSaveVersion = 100;
			}

			mapBlock.Version = currentSaveVersion;

			// Must be updated in map block within write() method
			mapBlock.BaseBlockList.Clear();
			// A container with no trace is rejected with ArgumentException.
			if (otdrData.SinglePulseTraces.Count == 0)
			{
				throw new ArgumentException("The OTDR data doesn't contain any single pulse trace.", nameof(otdrData));
			}

			var saveableOtdr = otdrData.SinglePulseTraces[0];

			// The general parameters block gets the cable, fiber, comment, operator and nominal
			// wavelength details.
			var generalParametersBlock = new GeneralParametersBlock(binaryWriter);
			mapBlock.BaseBlockList.Add(GeneralParametersBlock.Id, generalParametersBlock);
			generalParametersBlock.Version = currentSaveVersion;

			var cableInfo = saveableOtdr.CableInformation;
			if (cableInfo != null)
			{
				generalParametersBlock.CableId = cableInfo.Id;
				generalParametersBlock.CableCode = cableInfo.Manufacturer;
			}

			var fiberInfo = saveableOtdr.FiberInformation;
			if (fiberInfo != null)
			{
				generalParametersBlock.FiberId = fiberInfo.Id;
				generalParametersBlock.OriginatingLocation = fiberInfo.LocationA;
				generalParametersBlock.TerminatingLocation = fiberInfo.LocationB;
				// The Bellcore fiber type is derived from the fiber's code.
				generalParametersBlock.FiberType = BellcoreUtils.BellcoreGetFiberType(fiberInfo.Code);
			}

			generalParametersBlock.Comment = saveableOtdr.Comment;
			generalParametersBlock.OperatorA = saveableOtdr.OperatorA;

			generalParametersBlock.NominalWavelength = BellcoreUtils.BellcoreGetNominalWavelength(saveableOtdr.Wavelength);

			// Custom IDs only fill fields that are still empty after the cable and fiber
			// information, so those take priority. Names are compared without case, and "Location"
			// and "Location A" both map to the originating location. Entries with empty values are
			// skipped, and within one field the first non-empty entry wins, because later ones
			// find it already set.
			foreach (var customId in saveableOtdr.CustomIDList)
			{
				if (!string.IsNullOrEmpty(customId.Value))
				{
					if (customId.Name.Equals("Cable ID", StringComparison.OrdinalIgnoreCase))
					{
						if (string.IsNullOrEmpty(generalParametersBlock.CableId))
						{
							generalParametersBlock.CableId = customId.Value;
						}

						continue;
					}

					if (customId.Name.Equals("Fiber ID", StringComparison.OrdinalIgnoreCase))
					{
						if (string.IsNullOrEmpty(generalParametersBlock.FiberId))
						{
							generalParametersBlock.FiberId = customId.Value;
						}

						continue;
					}

					if (customId.Name.Equals("Location", StringComparison.OrdinalIgnoreCase) ||
						customId.Name.Equals("Location A", StringComparison.OrdinalIgnoreCase))
					{
						if (string.IsNullOrEmpty(generalParametersBlock.OriginatingLocation))
						{
							generalParametersBlock.OriginatingLocation = customId.Value;
						}

						continue;
					}

					if (customId.Name.Equals("Location B", StringComparison.OrdinalIgnoreCase))
					{
						if (string.IsNullOrEmpty(generalParametersBlock.TerminatingLocation))
						{
							generalParametersBlock.TerminatingLocation = customId.Value;
						}
					}
				}
			}

			// The user offset is the span start's cursor A minus the launch level's cursor A, when
			// a launch level exists, in samples. It is stored as a one-way time and as a distance
			// multiplied by ten and truncated. For example, cursors at 120 and 20 give 100
			// samples.
			var temp_spanStartEvent = saveableOtdr.EventTable.SpanStartEvent;
			var temp_LaunchLevel = saveableOtdr.EventTable.LaunchLevelEvent;
			if (temp_spanStartEvent != null)
			{
				int positionInSamples = temp_spanStartEvent.CursorAIndex;
				if (temp_LaunchLevel != null)
				{
					positionInSamples -= temp_LaunchLevel.CursorAIndex;
				}

				generalParametersBlock.UserOffset = BellcoreUtils.OneWayTime(positionInSamples, saveableOtdr.SamplingPeriod);
				generalParametersBlock.UserOffsetDistance = (int)(saveableOtdr.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(positionInSamples * saveableOtdr.SamplingPeriod) * 10);
			}

			var fixedParametersBlock = new FixedParametersBlock(binaryWriter);

			mapBlock.BaseBlockList.Add(FixedParametersBlock.Id, fixedParametersBlock);
			fixedParametersBlock.Version = currentSaveVersion;

			/* ACQUISTION DATA */
			double startPoint;
			// The acquisition start time is the pulse sampling delay minus the time to the output
			// connector when injection data exists. Otherwise it is the trace's acquisition offset
			// distance turned into time with the invariant fiber.
			if (saveableOtdr.AcquisitionDataAtInjection != null)
			{
				startPoint = saveableOtdr.AcquisitionDataAtInjection.PulseSamplingDelay;
				startPoint -= saveableOtdr.AcquisitionDataAtInjection.TimeToOutputConnector;
			}
			else
			{
				startPoint = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(
					saveableOtdr.AcquisitionOffset);
			}

			// A start at or before zero is written as offset 0.
			if (startPoint > 0)
			{
				fixedParametersBlock.AcquisitionOffset = BellcoreUtils.SampleTimeToOneWayTime(startPoint);
			}
			else
			{
				fixedParametersBlock.AcquisitionOffset = 0;
			}

			// Distances written to this block are ten times the converted distance, truncated to
			// int. A negative start is clamped to zero here too.
			fixedParametersBlock.AcquisitionOffsetDistance = (int)(saveableOtdr.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(Math.Max(startPoint, 0.0)) * 10);

			// The range end is the start plus (samples - 1) sampling periods. For example, a start
			// of 0 with 1000 samples at 10 ns gives 9.99 µs. With one sample or none, the end
			// equals the start.
			var endPoint = startPoint;
			if (saveableOtdr.NumberOfSamples > 1)
			{
				endPoint += (saveableOtdr.NumberOfSamples - 1) * saveableOtdr.SamplingPeriod;
			}

			fixedParametersBlock.AcquisitionRange = BellcoreUtils.SampleTimeToOneWayTime(endPoint);
			fixedParametersBlock.AcquisitionRangeDistance = (int)(saveableOtdr.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(endPoint) * 10);

			// With injection data, the actual wavelength comes from the first acquisition data's
			// exact wavelength, so that list must hold an entry. Without it, the nominal
			// wavelength is used.
			var acquisitionDataAtInjection = saveableOtdr.AcquisitionDataAtInjection;
			if (acquisitionDataAtInjection != null)
			{
				fixedParametersBlock.ActualWavelength = BellcoreUtils.BellcoreGetActualWavelength(saveableOtdr.AcquisitionDatas[0].ExactWavelength);
			}
			else
			{
				fixedParametersBlock.ActualWavelength = BellcoreUtils.BellcoreGetActualWavelength(saveableOtdr.Wavelength);
			}

			// Only the hours, minutes and seconds components are summed, so a duration of 1:02:03
			// gives 3723 s and any whole days are dropped.
			fixedParametersBlock.AverageTime = BellcoreUtils.BellcoreGetAveragingTime((saveableOtdr.Duration.Hours * 3600) + (saveableOtdr.Duration.Minutes * 60) + saveableOtdr.Duration.Seconds);
			fixedParametersBlock.BackscatterCoefficient = BellcoreUtils.BellcoreGetBackscatterCoefficient(saveableOtdr.FirstPhysicalFiberCharacteristics.Rbs);
			// WDM main and WDM high-resolution traces use the WDM end-of-fiber threshold; every
			// other trace type uses the normal one.
			fixedParametersBlock.EndOfFiberThreshold = BellcoreUtils.BellcoreGetEndOfFiberThreshold(saveableOtdr.TraceType == OtdrTraceType.WdmMain || saveableOtdr.TraceType == OtdrTraceType.WdmHighResolution ? saveableOtdr.EventDetectionThresholds.EndOfFiberWDM : saveableOtdr.EventDetectionThresholds.EndOfFiber);
			fixedParametersBlock.FrontPanelOffset = 0; // Not used by Kernos

			fixedParametersBlock.GroupIndex = BellcoreUtils.GroupIndex(saveableOtdr.FirstPhysicalFiberCharacteristics.Ior, saveableOtdr.FirstPhysicalFiberCharacteristics.HelixFactor);
			fixedParametersBlock.LossThreshold = BellcoreUtils.BellcoreGetLossThreshold(saveableOtdr.EventDetectionThresholds.SpliceLoss);
			fixedParametersBlock.NoiseFloorLevel = BellcoreUtils.BellcoreGetNoiseFloorLevel(saveableOtdr.RmsNoise);
			// A noise floor scale factor of 1000 is written as a constant.
			fixedParametersBlock.NoiseFloorScaleFactor = 1000;

			// Without injection data, the average count keeps the block's default.
			if (acquisitionDataAtInjection != null)
			{
				fixedParametersBlock.NumberOfAverage = saveableOtdr.AcquisitionDatas[0].NumberOfAverages;
			}

			fixedParametersBlock.PowerOffsetFirstPoint = 0;

			// A single pulse width entry describes the whole trace: its sample spacing, its sample
			// count and its pulse.
			var pulseWidthInfo = new PulseWidthInfo();
			fixedParametersBlock.PulseWidthInfo.Add(pulseWidthInfo);

			pulseWidthInfo.DataSpacing = BellcoreUtils.BellcoreGetPulseWidthInfoDataSpacing(saveableOtdr.SamplingPeriod);
			pulseWidthInfo.NumberOfDataPoints = saveableOtdr.NumberOfSamples;

			pulseWidthInfo.PulseWidth = BellcoreUtils.BellcoreGetPulseWidthsUsed(saveableOtdr.Pulse);
			fixedParametersBlock.ReflectanceThreshold = BellcoreUtils.BellcoreGetReflectanceThreshold(saveableOtdr.EventDetectionThresholds.Reflectance);
			// The trace type and distance unit bytes are fixed constants written as they stand.
			fixedParametersBlock.TraceType = new byte[] {
				0x53,
				0x54
			};
			fixedParametersBlock.UnitsOfDistance = new byte[] {
				0x6D,
				0x74
			};
			fixedParametersBlock.WindowCoordinates = new WindowCoordinates();
			fixedParametersBlock.WindowCoordinates.X1 = 0;
			fixedParametersBlock.WindowCoordinates.X2 = 0;
			fixedParametersBlock.WindowCoordinates.Y1 = 0;
			fixedParametersBlock.WindowCoordinates.Y2 = 0;

			// The timestamp is whole seconds since 1970-01-01 UTC. Ticks are 100 ns units, so
			// dividing by 1e7 gives seconds, and the cast to uint drops the fraction. Subtract
			// ignores DateTimeKind, so a local time is counted as if it were UTC.
			var dateTimeSource = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			var timespan = saveableOtdr.DateTime.Subtract(dateTimeSource);
			fixedParametersBlock.DateTimeStamp = (uint)(timespan.Ticks / 1E7);

			// The supplier block takes the company name and the module model and serial number
			// when present; the mainframe fields and the other field are written empty.
			var suppliersParametersBlock = new SuppliersParametersBlock(binaryWriter);
			suppliersParametersBlock.Version = currentSaveVersion;

			if (saveableOtdr.JobInformation != null)
			{
				suppliersParametersBlock.SupplierName = saveableOtdr.JobInformation.CompanyName;
			}

			if (saveableOtdr.UnitA != null)
			{
				suppliersParametersBlock.OpticalModuleId = saveableOtdr.UnitA.ModelName;
				suppliersParametersBlock.OpticalSerialNumber = saveableOtdr.UnitA.SerialNumber;
			}

			suppliersParametersBlock.OtdrMainFrameId = string.Empty;
			suppliersParametersBlock.OtdrMainFrameSerialNumber = string.Empty;
			suppliersParametersBlock.SoftwareRevision = otdrData.SaveSoftwareVersion;
			suppliersParametersBlock.Other = string.Empty;

			mapBlock.BaseBlockList.Add(SuppliersParametersBlock.Id, suppliersParametersBlock);

			// The key events block is filled only when the event table has entries; otherwise it
			// is added with just its version set.
			var keyEventsBlock = new KeyEventsBlock(binaryWriter);
			mapBlock.BaseBlockList.Add(KeyEventsBlock.Id, keyEventsBlock);
			keyEventsBlock.Version = currentSaveVersion;

			var startEstimatedMarkerPosition = 0;
			var finishEstimatedMarkerPosition = 0;
			short eventLossCoef = 0;
			// Every event time written below is shifted by the acquisition offset minus the user
			// offset. The start marker stays at sample 0, and the finish marker comes from an
			// end-of-fiber event.
			var estimatedOriginOffset = fixedParametersBlock.AcquisitionOffset - generalParametersBlock.UserOffset;
			if (saveableOtdr.EventTable.Count > 0)
			{
				// The table alternates physical events and fiber sections, so the loop steps by
				// two. When a span start exists and is not estimated, the first event and section
				// pair is skipped, and numbering still starts at 1.
				short keyEventCount = 1;
				var eventPosition = 0;
				var spanStartEvent = saveableOtdr.EventTable.SpanStartEvent;
				if (spanStartEvent != null && (spanStartEvent.Status & EventStatus.Estimated) != EventStatus.Estimated)
				{
					eventPosition += 2;
				}

				while (eventPosition < saveableOtdr.EventTable.Count)
				{
					var physicalEvent = saveableOtdr.EventTable[eventPosition] as PhysicalEvent;

					FiberSection fiberSection = null;
					if (eventPosition + 1 < saveableOtdr.EventTable.Count)
					{
						fiberSection = saveableOtdr.EventTable[eventPosition + 1] as FiberSection;
					}

					var keyEvent = new KeyEvent();
					keyEvent.Number = keyEventCount;
					// The propagation time is the event's cursor A index turned into a one-way
					// time.
					keyEvent.PropagationTime = BellcoreUtils.OneWayTime(physicalEvent.CursorAIndex, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;

					// Each key event carries the coefficient computed on the previous pass, which
					// is that of the section ending at this event, so the first written event gets
					// 0. ConvertBellcoreEvents reads it back the same way.
					keyEvent.AttenuationCoefficient = eventLossCoef;
					if (eventPosition + 1 < saveableOtdr.EventTable.Count)
					{
						// The coefficient is section loss per kilometre times 1000, rounded half
						// away from zero by adding or subtracting 0.5 before the short cast. For
						// example, 0.2 dB over 1500 m gives 0.2 / 1.5 × 1000 = 133.3, written as
						// 133.
						var tmpDist = BellcoreUtils.Distance0(fiberSection.CursorBIndex - fiberSection.CursorAIndex, saveableOtdr.SamplingPeriod, saveableOtdr.FirstPhysicalFiberCharacteristics.Ior, saveableOtdr.FirstPhysicalFiberCharacteristics.HelixFactor, 0);
						tmpDist = tmpDist / 1000; // km
						if (((fiberSection.Loss / (tmpDist)) * 1000) > 0)
						{
							eventLossCoef = (short)(((fiberSection.Loss / (tmpDist)) * 1000) + 0.5);
						}
						else
						{
							eventLossCoef = (short)(((fiberSection.Loss / (tmpDist)) * 1000) - 0.5);
						}
					}

					keyEvent.Loss = BellcoreUtils.BellcoreGetKeyEventLoss((double)physicalEvent.Loss);

					// A NaN reflectance, as for non-reflective events, is written as 0.
					if (double.IsNaN(physicalEvent.Reflectance))
					{
						keyEvent.Reflectance = 0;
					}
					else
					{
						keyEvent.Reflectance = BellcoreUtils.BellcoreGetKeyEventReflectance(physicalEvent.Reflectance);
					}

					keyEvent.Comment = physicalEvent.Comment;

					var eventCode = this.GetEventCode(physicalEvent.Type, physicalEvent.Status);
					keyEvent.Code = eventCode;

					// An end-of-fiber event sets the finish marker to its cursor A. The last
					// sub-event also flagged end of fiber overrides that with its own position.
					if ((physicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
					{
						finishEstimatedMarkerPosition = physicalEvent.CursorAIndex;
						foreach (var subEvent in physicalEvent.SubEvents)
						{
							if ((subEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
							{
								finishEstimatedMarkerPosition = subEvent.PositionIndex;
							}
						}
					}

					keyEvent.LossMeasurementTechnique = new byte[] {
						0x4C,
						0x53
					};

					// Markers 1 to 4 hold sub-cursor A, cursor A, cursor B and sub-cursor B, each
					// as a one-way time with the same origin shift.
					keyEvent.MarkerLocations.MarkerLocation1 = BellcoreUtils.OneWayTime(physicalEvent.SubCursorAIndex, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;
					keyEvent.MarkerLocations.MarkerLocation2 = BellcoreUtils.OneWayTime(physicalEvent.CursorAIndex, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;
					keyEvent.MarkerLocations.MarkerLocation3 = BellcoreUtils.OneWayTime(physicalEvent.CursorBIndex, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;
					keyEvent.MarkerLocations.MarkerLocation4 = BellcoreUtils.OneWayTime(physicalEvent.SubCursorBIndex, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;

					var rawSamples = saveableOtdr.RawSamples;
					var curstorAIndex = physicalEvent.CursorAIndex;
					var cursorBIndex = physicalEvent.CursorBIndex;
					// Marker 5 is the index of the highest raw sample from cursor A up to, but not
					// including, cursor B, skipping indices outside the array. The search starts
					// at cursor A with a peak of 0 and only replaces it on a strictly larger
					// value, so ties keep the earliest index. If no sample exceeds 0, cursor A is
					// kept. The do-while looks at cursor A even when cursor B is not after it.
					var indexStep = curstorAIndex;
					var indexPeak = curstorAIndex;
					var peakValue = 0;
					if (rawSamples != null)
					{
						do
						{
							if (indexStep >= 0 && indexStep < rawSamples.Length && rawSamples[indexStep] > peakValue)
							{
								peakValue = rawSamples[indexStep];
								indexPeak = indexStep;
							}

							indexStep++;
						}
						while (indexStep < cursorBIndex);
					}

					keyEvent.MarkerLocations.MarkerLocation5 = BellcoreUtils.OneWayTime(indexPeak, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;

					keyEventsBlock.KeyEvents.Add(keyEvent);

					keyEventCount++;

					eventPosition += 2;
				}

				// End-to-end loss comes from the span loss, and optical return loss from the
				// absolute value of the span ORL.
				keyEventsBlock.EndToEndLoss = BellcoreUtils.BellcoreGetEndToEndLoss(saveableOtdr.SpansLoss);

				keyEventsBlock.EndToEndMarkerPositions.StartMarker = BellcoreUtils.OneWayTime(startEstimatedMarkerPosition, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;
				keyEventsBlock.EndToEndMarkerPositions.FinishMarker = BellcoreUtils.OneWayTime(finishEstimatedMarkerPosition, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;

				keyEventsBlock.OpticalReturnLoss = BellcoreUtils.BellcoreGetOpticalReturnLoss(Math.Abs(saveableOtdr.SpansOrl));

				keyEventsBlock.OpticalReturnLossMarkerPosition.StartMarkerPosition = BellcoreUtils.OneWayTime(startEstimatedMarkerPosition, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;
				keyEventsBlock.OpticalReturnLossMarkerPosition.FinishMarkerPosition = BellcoreUtils.OneWayTime(finishEstimatedMarkerPosition, saveableOtdr.SamplingPeriod) + estimatedOriginOffset;
			}

			// Data points are written inverted. The smallest raw sample, held in peak, maps to
			// 65535, and every sample becomes 65535 - (sample - smallest), scaled by 1000 /
			// RawSamplesFactor and truncated to ushort. For example, with a smallest value of 1000
			// and a factor of 1000, a sample of 1500 is written as 65035.
			var rawSamplesSub = saveableOtdr.RawSamples;
			if (rawSamplesSub != null)
			{
				var rawSamplesSubFactorized = new ushort[saveableOtdr.RawSamples.Length];

				var dataPointBlock = new DataPointsBlock(binaryWriter);
				dataPointBlock.Version = currentSaveVersion;
				mapBlock.BaseBlockList.Add(DataPointsBlock.Id, dataPointBlock);

				var scaleFactor = new ScaleFactor();

				var peak = (ushort)65535;
				for (var i = 0; i < rawSamplesSub.Length; i++)
				{
					if (rawSamplesSub[i] < peak)
					{
						peak = rawSamplesSub[i];
					}
				}

				var factoredScale = 1000.0 / saveableOtdr.RawSamplesFactor;
				for (uint i = 0; i < rawSamplesSub.Length; i++)
				{
					var shiftedData = (ushort)(65535 - (rawSamplesSub[i] - peak));
					rawSamplesSubFactorized[i] = (ushort)(shiftedData * factoredScale);
				}

				scaleFactor.Data = rawSamplesSubFactorized;
				// A scale factor of 1000 makes GetOtdrTrace multiply the data by 0.001 × 1000 = 1
				// when reading it back.
				scaleFactor.ScaleFactorUsed = 1000;

				scaleFactor.TotalDataPoints = saveableOtdr.NumberOfSamples;

				dataPointBlock.NumberOfDataPoints = saveableOtdr.NumberOfSamples;
				dataPointBlock.ListFactor.Add(scaleFactor);
			}

			// The proprietary block holds the whole OtdrData in FileConverter's reg format, so a
			// Dorlerex load can restore it without going through the Bellcore fields.
			var dorlerexProprietaryBlock = new UnknownBlock(binaryWriter, "DorlerexNewProprietaryBlock 01");
			dorlerexProprietaryBlock.Version = currentSaveVersion;

			using (var memoryStream = new MemoryStream())
			{
				// The first trace's samples are swapped for a one-element array only while
				// serializing, and the finally block restores them even if the save throws. Null
				// or empty sample arrays are left untouched. The single sample is the marker that
				// Convert checks on load.
				if (this.removeSamplesProprietaryBlock)
				{
					var backupSamples = saveableOtdr.RawSamples;
					try
					{
						if (backupSamples != null && backupSamples.Length > 0)
						{
							saveableOtdr.RawSamples = new[] { backupSamples[0] };
						}

						FileConverter.SaveRegFileFormat(otdrData, memoryStream, false);
					}
					finally
					{
						saveableOtdr.RawSamples = backupSamples;
					}
				}
				else
				{
					FileConverter.SaveRegFileFormat(otdrData, memoryStream, false);
				}

				dorlerexProprietaryBlock.Data = memoryStream.ToArray();
			}

			mapBlock.BaseBlockList.Add(UnknownBlock.Id, dorlerexProprietaryBlock);

			// The additional-info block carries the module calibration date and the optical power
			// values.
			var dorlerexAdditionalInfoBlock = ConvertDorlerexAdditionalInfoToDorlerexAdditionalInfoBlock(binaryWriter, currentSaveVersion, otdrData, saveableOtdr, dorlerexProprietaryBlock);
			dorlerexAdditionalInfoBlock.Version = currentSaveVersion;

			mapBlock.BaseBlockList.Add(DorlerexAdditionalInfoBlock.Id, dorlerexAdditionalInfoBlock);

			// The checksum block is added last, with only its version set here.
			var checkSumBlock = new ChecksumBlock(binaryWriter);
			checkSumBlock.Version = currentSaveVersion;
			mapBlock.BaseBlockList.Add(ChecksumBlock.Id, checkSumBlock);

			return mapBlock;
		}

		/// <summary>
		/// Converts DorlerexAdditionalInfo to DorlerexAdditionalInfoBlock.
		/// </summary>
		/// <param name="binaryWriter">Reference to the binaryWriter associated with the stream.</param>
		/// <param name="currentSaveVersion">File version.</param>
		/// <param name="otdrData">Reference to the OtdrData.</param>
		/// <param name="singlePulseTrace">Reference to the SinglePulseTrace.</param>
		/// <param name="unknown">Instance of unknown block.</param>
		/// <returns>An instance of obtained DorlerexAdditionalInfoBlock.</returns>
		private static DorlerexAdditionalInfoBlock ConvertDorlerexAdditionalInfoToDorlerexAdditionalInfoBlock(BinaryWriter binaryWriter, short currentSaveVersion, OtdrData otdrData, SinglePulseTrace singlePulseTrace, UnknownBlock unknown)
		{
			// The calibration date is set only when UnitA is a Module7000DInformation; otherwise
			// the block keeps its default.
			var dorlerexInfoBlock = new DorlerexAdditionalInfoBlock(binaryWriter);
			unknown.Version = currentSaveVersion;
			using (var memoryStream = new MemoryStream())
			{
				var highres = singlePulseTrace.UnitA as Module7000DInformation;
				if (highres != null)
				{
					dorlerexInfoBlock.CalibrationDate = BellcoreUtils.DateTimeConvertOtdrToBellCore(highres.LastCalibrationDate, defaultDateTime);
				}

				// OPM results take precedence; PM measures are used only when there are no OPM
				// results.
				if (otdrData.OpmResults.Count > 0)
				{
					foreach (OpmResult opm in otdrData.OpmResults)
					{
						var powerValue = new PowerValue();

						// The power value's wavelength is the nominal value of the result's
						// wavelength, cast to short.
						powerValue.Wavelength = (short)new Wavelength(opm.Wavelength).NominalValue;

						// NaN and infinite powers are handed over directly. Finite ones are
						// formatted with the invariant culture and parsed back, so the value
						// passed on carries only what that text keeps.
						if (double.IsNaN((double)opm.Power) || double.IsInfinity((double)opm.Power))
						{
							powerValue.Power = BellcoreUtils.BellcoreConvertHighLowValue((double)opm.Power);
						}
						else
						{
							var power = opm.Power.ToString(null, OtdrFormatter.InvariantCulture);
							powerValue.Power = BellcoreUtils.BellcoreConvertHighLowValue(double.Parse(power, OtdrFormatter.InvariantCulture));
						}

						dorlerexInfoBlock.PowerValues.Add(powerValue);
					}
				}
				else
				{
					foreach (var pmmeasure in otdrData.PMMeasures)
					{
						var powerValue = new PowerValue();

						// Only the first measure of each PM entry is used, so every entry must
						// contain at least one measure.
						powerValue.Wavelength = (short)new Wavelength(pmmeasure.Measures[0].Wavelength).NominalValue;

						if (double.IsNaN(pmmeasure.Measures[0].Power.Value)
							|| double.IsInfinity(pmmeasure.Measures[0].Power.Value))
						{
							powerValue.Power = BellcoreUtils.BellcoreConvertHighLowValue(pmmeasure.Measures[0].Power.Value);
						}
						else
						{
							Unit unit;
							// The power is formatted in dBm by the PM formatter and parsed back
							// with the same formatter's power format provider.
							var power = PMFormatter.CurrentFormatter.FormatPower(pmmeasure.Measures[0].Power, pmmeasure.DetectorType, false, Unit.dBm, out unit);
							powerValue.Power = BellcoreUtils.BellcoreConvertHighLowValue(double.Parse(power, PMFormatter.CurrentFormatter.Power));
						}

						dorlerexInfoBlock.PowerValues.Add(powerValue);
					}
				}

				// The count written matches the number of power values added, cast to short.
				dorlerexInfoBlock.PowerMeterNumberValues = (short)dorlerexInfoBlock.PowerValues.Count;
			}

			return dorlerexInfoBlock;
		}

		/// <summary>
		/// Gets the event codes required from Bellcore for Key Event.
		/// </summary>
		/// <param name="eventType">Type of the event.</param>
		/// <param name="eventStatus">Status of the event.</param>
		/// <returns>The array of bytes representing the event.</returns>
		private byte[] GetEventCode(EventType eventType, EventStatus eventStatus)
		{
			// Bytes 2 to 5 are fixed. Event types other than splices and connectors return with
			// bytes 0 and 1 still zero.
			var eventCode = new byte[6];

			eventCode[2] = 0x39; // Irrelevant
			eventCode[3] = 0x39; // Irrelevant
			eventCode[4] = 0x39; // Irrelevant
			eventCode[5] = 0x39; // Irrelevant

			switch (eventType)
			{
				case EventType.Splice:
					eventCode[0] = 0x30; // Non reflective
					break;
				case EventType.MechanicalSplice:
					eventCode[0] = 0x30; // Non reflective
					break;
				case EventType.Connector:
				case EventType.ReflectiveConnector:
				case EventType.ReflectiveConnectorEndOLT:
					if ((eventStatus & EventStatus.Saturated) == EventStatus.Saturated)
					{
						eventCode[0] = 0x32; // Saturated reflective
					}
					else
					{
						eventCode[0] = 0x31; // Reflective
					}

					break;
				default:
					return eventCode;
			}

			// Reflective connector types get a fixed second byte. Splices and plain connectors
			// take manual first, then end of fiber, then found by software. For example, a
			// saturated, end-of-fiber connector gives 0x32 followed by 0x45.
			switch (eventType)
			{
				case EventType.ReflectiveConnector:
				case EventType.ReflectiveConnectorEndOLT:
					eventCode[1] = 0x4F;
					break;
				default:
					if ((eventStatus & EventStatus.Manual) == EventStatus.Manual)
					{
						eventCode[1] = 0x41; // Added by user
					}
					else if ((eventStatus & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
					{
						eventCode[1] = 0x45; // End of fiber
					}
					else
					{
						eventCode[1] = 0x46; // Found by software
					}

					break;
			}

			return eventCode;
		}

		/// <summary>
		/// Convert the OtdrBellcore to a OtdrData.
		/// </summary>
		/// <param name="mapBlock">Reference of MapBlock.</param>
		/// <returns>A converted OtdrData.</returns>
		private OtdrData OtdrBellcoreToOtdrData(MapBlock mapBlock)
		{
			// Returns null when any of the general, fixed or supplier blocks is null.
			if (mapBlock.BaseBlockList[GeneralParametersBlock.Id] == null || mapBlock.BaseBlockList[FixedParametersBlock.Id] == null || mapBlock.BaseBlockList[SuppliersParametersBlock.Id] == null)
			{
				return null;
			}

			var otdrData = new OtdrData();

			// A single trace is built with empty sub-objects that the converters below fill in:
			// one fiber characteristics entry and a Module7000DInformation unit. It is added to
			// Measures, and every converter reaches it as SinglePulseTraces[0].
			var saveableOtdr = new SinglePulseTrace();
			saveableOtdr.Permissions = TracePermission.Annotation | TracePermission.Accept | TracePermission.Save;
			saveableOtdr.CableInformation = new CableInformation();
			saveableOtdr.FiberInformation = new OtdrFiberInformation();
			saveableOtdr.JobInformation = new JobInformation();
			saveableOtdr.UnitA = new Module7000DInformation();
			saveableOtdr.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
			saveableOtdr.SoftwareContext = new SoftwareContext();
			otdrData.Measures.Add(saveableOtdr);

			// The order matters. The data point step sets the sampling period and the wavelength
			// that the event step uses, and the general step sets the fiber code that the event
			// step reads.
			this.ConvertBellcoreGeneralParameters(mapBlock, otdrData);

			this.ConvertBellcoreSuppliersParameters(mapBlock, otdrData);

			this.ConvertBellcoreDataPoint(mapBlock, otdrData);

			this.ConvertBellcoreEvents(mapBlock, otdrData);

			return otdrData;
		}

		/// <summary>
		/// Convert the Bellcore General Parameters Block into an OtdrData.
		/// </summary>
		/// <param name="mapBlock">Reference of MapBlock.</param>
		/// <param name="otdrData">Reference of OtdrData to convert into.</param>
		private void ConvertBellcoreGeneralParameters(
			MapBlock mapBlock,
			OtdrData otdrData)
		{
			// Each non-empty identifier or location is set both on the cable or fiber information
			// and as a CustomID. Levels count up from 0 in the order cable, fiber, location A,
			// location B, so a file with only a fiber ID and location B gives levels 0 and 1. The
			// names match those OtdrDataToBellcore looks for, so a later save maps them back.
			var generalParametersBlock = (GeneralParametersBlock)mapBlock.BaseBlockList[GeneralParametersBlock.Id];

			var saveableOtdr = otdrData.SinglePulseTraces[0];

			saveableOtdr.CableInformation.Manufacturer = generalParametersBlock.CableCode;
			saveableOtdr.FiberInformation.Code = BellcoreUtils.OtdrDataGetFiberCode(generalParametersBlock.FiberType);
			saveableOtdr.OperatorA = generalParametersBlock.OperatorA;
			saveableOtdr.Comment = generalParametersBlock.Comment;

			var customId = 0;
			if (!string.IsNullOrEmpty(generalParametersBlock.CableId))
			{
				saveableOtdr.CableInformation.Id = generalParametersBlock.CableId;

				var customIdItem = new CustomID();
				customIdItem.Name = "Cable ID";
				customIdItem.Value = generalParametersBlock.CableId;
				customIdItem.Level = customId;
				saveableOtdr.CustomIDList.Add(customIdItem);

				customId++;
			}

			if (!string.IsNullOrEmpty(generalParametersBlock.FiberId))
			{
				saveableOtdr.FiberInformation.Id = generalParametersBlock.FiberId;

				var customIdItem = new CustomID();
				customIdItem.Name = "Fiber ID";
				customIdItem.Value = generalParametersBlock.FiberId;
				customIdItem.Level = customId;
				saveableOtdr.CustomIDList.Add(customIdItem);

				customId++;
			}

			if (!string.IsNullOrEmpty(generalParametersBlock.OriginatingLocation))
			{
				saveableOtdr.FiberInformation.LocationA = generalParametersBlock.OriginatingLocation;

				var customIdItem = new CustomID();
				customIdItem.Name = "Location A";
				customIdItem.Value = generalParametersBlock.OriginatingLocation;
				customIdItem.Level = customId;
				saveableOtdr.CustomIDList.Add(customIdItem);

				customId++;
			}

			if (!string.IsNullOrEmpty(generalParametersBlock.TerminatingLocation))
			{
				saveableOtdr.FiberInformation.LocationB = generalParametersBlock.TerminatingLocation;

				var customIdItem = new CustomID();
				customIdItem.Name = "Location B";
				customIdItem.Value = generalParametersBlock.TerminatingLocation;
				customIdItem.Level = customId;
				saveableOtdr.CustomIDList.Add(customIdItem);

				customId++;
			}
		}

		// Converts a Bellcore Suppliers Parameters Block into OtdrData
		private void ConvertBellcoreSuppliersParameters(
			MapBlock mapBlock,
			OtdrData otdrData)
		{
			var generalParametersBlock = (GeneralParametersBlock)mapBlock.BaseBlockList[GeneralParametersBlock.Id];
			var suppliersParametersBlock = (SuppliersParametersBlock)mapBlock.BaseBlockList[SuppliersParametersBlock.Id];
			var saveableOtdr = otdrData.SinglePulseTraces[0];

			// The company name, the unit's serial number and the software revision are copied. The
			// model type and fiber code go on the unit only when it is a ModuleInformation.
			saveableOtdr.JobInformation.CompanyName = suppliersParametersBlock.SupplierName;

			saveableOtdr.UnitA.SerialNumber = suppliersParametersBlock.OpticalSerialNumber;

			var module = saveableOtdr.UnitA as ModuleInformation;
			if (module != null)
			{
				module.ModelType = suppliersParametersBlock.OpticalModuleId;
				module.FiberCode = BellcoreUtils.OtdrDataGetFiberCode(generalParametersBlock.FiberType);
			}

			otdrData.SaveSoftwareVersion = suppliersParametersBlock.SoftwareRevision;
		}

		// Converts a Bellcore Datapoints Block into an OtdrData
		private void ConvertBellcoreDataPoint(MapBlock mapBlock, OtdrData otdrData)
		{
			// Only the first pulse width entry is read. GetOtdrTrace runs first because it sets
			// the sampling period that every conversion below depends on.
			var generalParametersBlock = (GeneralParametersBlock)mapBlock.BaseBlockList[GeneralParametersBlock.Id];
			var fixedParametersBlock = (FixedParametersBlock)mapBlock.BaseBlockList[FixedParametersBlock.Id];
			var pulseWidthInfo = fixedParametersBlock.PulseWidthInfo[0];

			var saveableOtdr = GetOtdrTrace(mapBlock, otdrData);
			var tempPhysicalFiberCharacteristics = saveableOtdr.PhysicalFiberCharacteristics[0];

			// The acquisition offset is turned into a sample index. It gives the trace's offset
			// distance, through the invariant fiber, and the start of the acquisition range.
			var localOffsetIndex = BellcoreUtils.OtdrDataGetAcquisitionOffset(fixedParametersBlock.AcquisitionOffset, saveableOtdr.SamplingPeriod);
			saveableOtdr.AcquisitionOffset = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(localOffsetIndex * saveableOtdr.SamplingPeriod);
			tempPhysicalFiberCharacteristics.FiberCode = BellcoreUtils.OtdrDataGetFiberCode(generalParametersBlock.FiberType);
			tempPhysicalFiberCharacteristics.Ior = BellcoreUtils.OtdrDataGetIor(fixedParametersBlock.GroupIndex);
			tempPhysicalFiberCharacteristics.HelixFactor = BellcoreUtils.OtdrDataGetHelixFactor();
			tempPhysicalFiberCharacteristics.Rbs = BellcoreUtils.OtdrDataGetRbs(fixedParametersBlock.BackscatterCoefficient);
			// The range covers the acquisition range minus the acquisition offset.
			saveableOtdr.Range = BellcoreUtils.OtdrDataGetRange(fixedParametersBlock.AcquisitionRange - fixedParametersBlock.AcquisitionOffset, saveableOtdr.SamplingPeriod, tempPhysicalFiberCharacteristics.Ior, tempPhysicalFiberCharacteristics.HelixFactor, localOffsetIndex);

			saveableOtdr.Wavelength = BellcoreUtils.OtdrDataGetWavelength(generalParametersBlock.NominalWavelength);
			saveableOtdr.Pulse = BellcoreUtils.OtdrDataGetPulse(pulseWidthInfo.PulseWidth);

			// The averaging time is read as whole seconds.
			saveableOtdr.Duration = new TimeSpan(0, 0, (int)fixedParametersBlock.AverageTime);

			saveableOtdr.EventDetectionThresholds.SpliceLoss = BellcoreUtils.OtdrDataGetSpliceLossThreshold(fixedParametersBlock.LossThreshold);
			saveableOtdr.EventDetectionThresholds.Reflectance = BellcoreUtils.OtdrDataGetReflectanceThreshold(fixedParametersBlock.ReflectanceThreshold);
			saveableOtdr.EventDetectionThresholds.EndOfFiber = BellcoreUtils.OtdrDataGetEndOfFiberThreshold(fixedParametersBlock.EndOfFiberThreshold);

			saveableOtdr.RmsNoise = BellcoreUtils.OtdrDataGetRmsNoise(fixedParametersBlock.NoiseFloorLevel);

			// The timestamp is read as seconds after 1970-01-01 UTC, the inverse of what the save
			// side writes.
			var dateTimeInS = (long)(fixedParametersBlock.DateTimeStamp);
			var localTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			saveableOtdr.DateTime = localTime + TimeSpan.FromSeconds(dateTimeInS);

			// One AcquisitionData template is filled here, then stored three times with gain modes
			// 0, 2 and 1.
			var acquisitionData = new AcquisitionData();

			acquisitionData.PulseSamplingDelay = localOffsetIndex * saveableOtdr.SamplingPeriod;
			acquisitionData.NominalWavelength = generalParametersBlock.NominalWavelength;
			acquisitionData.FresnelCorrection = BellcoreUtils.OtdrDataGetFresnelCorrection();
			acquisitionData.RangeStart = acquisitionData.PulseSamplingDelay;
			saveableOtdr.RangeStart = acquisitionData.RangeStart;

			// With one sample or none, the range end equals the range start.
			if (saveableOtdr.NumberOfSamples > 1)
			{
				acquisitionData.RangeEnd = BellcoreUtils.OtdrDataGetRangeEnd(localOffsetIndex, saveableOtdr.NumberOfSamples, saveableOtdr.SamplingPeriod);
			}
			else
			{
				acquisitionData.RangeEnd = acquisitionData.RangeStart;
			}

			saveableOtdr.RangeEnd = acquisitionData.RangeEnd;
			acquisitionData.BaseClockPeriod = saveableOtdr.SamplingPeriod;
			acquisitionData.NominalPulseWidth = BellcoreUtils.OtdrDataGetNominalPulseWidth(pulseWidthInfo.PulseWidth);
			acquisitionData.CalibratedPulseWidth = BellcoreUtils.OtdrDataGetCalibratedPulseWidth(pulseWidthInfo.PulseWidth);
			acquisitionData.NominalWavelength = BellcoreUtils.OtdrDataGetNominalWavelength(generalParametersBlock.NominalWavelength);
			acquisitionData.ExactWavelength = BellcoreUtils.OtdrDataGetExactWavelength(fixedParametersBlock.ActualWavelength);
			acquisitionData.InternalModuleReflection = BellcoreUtils.OtdrDataGetInternalModuleReflection();
			if (fixedParametersBlock.NumberOfAverage == 0) // Consider 0 as 1 for old files written by OTDR. Because in new version, this value is always at 1.
			{
				acquisitionData.NumberOfAverages = 1;
			}
			else
			{
				acquisitionData.NumberOfAverages = fixedParametersBlock.NumberOfAverage;
			}

			acquisitionData.NumberOfPhases = 1;
			acquisitionData.NumberOfAddedSamplesDecimation = 1;
			acquisitionData.BaseSumBits = BellcoreUtils.OtdrDataGetBaseSumBits();
			acquisitionData.NormalizationExponent = BellcoreUtils.OtdrDataGetNormalizationExponents();
			acquisitionData.NormalizationGainAppliedForStitch = BellcoreUtils.OtdrDataGetNormalizationGainAppliedForStitch();
			acquisitionData.TimeToOutputConnector = BellcoreUtils.OtdrDataGetTimeToOutputConnector();
			acquisitionData.UsedPortionStart = BellcoreUtils.OtdrDataGetUsedPortionStart();
			acquisitionData.UsedPortionEnd = BellcoreUtils.OtdrDataGetUsedPortionEnd();
			acquisitionData.UnfilteredRawDataRmsNoise = BellcoreUtils.OtdrDataGetUnfilteredRmsNoise(saveableOtdr.RmsNoise, acquisitionData.NormalizationFactor);
			acquisitionData.HighBandwidthFilteredRawDataRmsNoise = BellcoreUtils.OtdrDataGetUnfilteredRmsNoise(saveableOtdr.RmsNoise, acquisitionData.NormalizationFactor);
			acquisitionData.LowBandwidthFilteredRawDataRmsNoise = BellcoreUtils.OtdrDataGetUnfilteredRmsNoise(saveableOtdr.RmsNoise, acquisitionData.NormalizationFactor);
			acquisitionData.FresnelCorrection = BellcoreUtils.OtdrDataGetFresnelCorrection();
			acquisitionData.SaturationLevelLinear = BellcoreUtils.OtdrDataGetSaturationLevelLinear(saveableOtdr.SaturationLevel, acquisitionData.NormalizationExponent, acquisitionData.BaseSumBits);
			acquisitionData.ExpectedInjectionLinear = double.NaN;
			acquisitionData.Bandwidth = BellcoreUtils.OtdrDataGetBandwidth();
			acquisitionData.PulseRiseTime = BellcoreUtils.OtdrDataGetPulseRiseTime();
			acquisitionData.PulseFallTime = BellcoreUtils.OtdrDataGetPulseFallTime();
			acquisitionData.HighBandwidthFilter = BellcoreUtils.OtdrDataGetHighBandwidthFilter();
			acquisitionData.LowBandwidthFilter = BellcoreUtils.OtdrDataGetLowBandwidthFilter();
			acquisitionData.SpeckleNoiseFor10nsPulse = BellcoreUtils.OtdrDataGetSpeckleNoiseFor10nsPulse();
			acquisitionData.TypicalAnalogGain = double.NaN;
			acquisitionData.TypicalApdGain = double.NaN;

			acquisitionData.GainMode = 0;
			// The first two entries are clones, so later edits to the template do not reach them.
			// The template itself, as gain mode 1, is inserted at index 1, which leaves the list
			// ordered by gain mode 0, 1, 2.
			saveableOtdr.AcquisitionDatas.Add((AcquisitionData)acquisitionData.Clone());

			acquisitionData.GainMode = 2;
			saveableOtdr.AcquisitionDatas.Add((AcquisitionData)acquisitionData.Clone());

			acquisitionData.GainMode = 1;
			// Gain mode 1's used portion reaches the range end only when raw samples exist;
			// otherwise it is 0.
			if (saveableOtdr.RawSamples != null && saveableOtdr.RawSamples.Length != 0)
			{
				acquisitionData.UsedPortionEnd = acquisitionData.RangeEnd;
			}
			else
			{
				acquisitionData.UsedPortionEnd = 0;
			}

			acquisitionData.UnfilteredRawDataRmsNoise = BellcoreUtils.OtdrDataGetUnfilteredRmsNoise(saveableOtdr.RmsNoise, acquisitionData.NormalizationFactor);
			acquisitionData.HighBandwidthFilteredRawDataRmsNoise = BellcoreUtils.OtdrDataGetUnfilteredRmsNoise(saveableOtdr.RmsNoise, acquisitionData.NormalizationFactor);
			acquisitionData.LowBandwidthFilteredRawDataRmsNoise = BellcoreUtils.OtdrDataGetUnfilteredRmsNoise(saveableOtdr.RmsNoise, acquisitionData.NormalizationFactor);
			saveableOtdr.AcquisitionDatas.Insert(1, acquisitionData);
		}

		/// <summary>
		/// Gets the SinglePulseTrace.
		/// </summary>
		/// <param name="mapBlock">Reference to the MapBlock.</param>
		/// <param name="otdrData">Reference tothe OtdrData.</param>
		/// <returns>An instance of SinglePulseTrace.</returns>
		private static SinglePulseTrace GetOtdrTrace(MapBlock mapBlock, OtdrData otdrData)
		{
			// All scale factor data arrays are concatenated, each multiplied by ScaleFactorUsed /
			// 1000. Points before the front panel offset index are skipped, and the rest are
			// flipped around their maximum. With a factor of 1000, the data 65535, 65035, 64000
			// becomes 0, 500, 1535. The query is lazy and is enumerated again by each Max, Min and
			// ToArray.
			var dataPointsBlock = mapBlock.BaseBlockList[DataPointsBlock.Id] as DataPointsBlock;
			var dataSpacing = 0;

			IEnumerable<ushort> adjustedCurvePoints = null;

			if (dataPointsBlock != null)
			{
				var fixedParametersBlock = mapBlock.BaseBlockList[FixedParametersBlock.Id] as FixedParametersBlock;
				dataSpacing = fixedParametersBlock.PulseWidthInfo[0].DataSpacing;

				double localSamplePeriod = BellcoreUtils.OtdrDataGetSamplingPeriod(dataSpacing);
				var bellcoreIndexOfFrontPanelOffset = BellcoreUtils.IndexOfPoint(fixedParametersBlock.FrontPanelOffset, localSamplePeriod);

				var curvePoints = dataPointsBlock.ListFactor.SelectMany(scaleFactor => scaleFactor.Data.Select(rawData => rawData * (0.001 * scaleFactor.ScaleFactorUsed))).Skip(bellcoreIndexOfFrontPanelOffset);

				var max = curvePoints.Max();
				adjustedCurvePoints = curvePoints.Select(x => (ushort)(max - x));
			}

			var min = adjustedCurvePoints.Min();
			var max1 = adjustedCurvePoints.Max();

			var saveableOtdr = otdrData.SinglePulseTraces[0];
			saveableOtdr.RawSamples = adjustedCurvePoints.ToArray();
			// The factor is set to 1000, matching the unscaled values produced above. The
			// saturation level is the sample span divided by 1000, and the display range is taken
			// from the largest sample.
			saveableOtdr.RawSamplesFactor = 1000;
			saveableOtdr.SaturationLevel = (double)((max1 - min) / 1000f);
			saveableOtdr.SamplingPeriod = BellcoreUtils.OtdrDataGetSamplingPeriod(dataSpacing);
			saveableOtdr.DisplayRange = BellcoreUtils.OtdrDataGetDisplayRange(max1);

			return saveableOtdr;
		}

		/// <summary>
		/// Converts the Dorlerex datapoints block into OtdrData.
		/// </summary>
		/// <param name="mapBlock">Reference of MapBlock.</param>
		/// <param name="singlePulseTrace">Reference of SinglePulseTrace.</param>
		private void ConvertBellcoreDataPointOnly(MapBlock mapBlock, SinglePulseTrace singlePulseTrace)
		{
			// Rebuilds the full samples of a trace whose proprietary copy kept only its first
			// sample, by undoing the inversion the save applied.
			var dataPointsBlock = (DataPointsBlock)mapBlock.BaseBlockList[DataPointsBlock.Id];

			var scaleFactor = dataPointsBlock.ListFactor[0];
			var bellcoreData = scaleFactor.Data;

			if (bellcoreData != null && bellcoreData.Length != 0)
			{
				var adjustedData = new ushort[bellcoreData.Length];
				// Stored values are divided by 1000 / RawSamplesFactor and rounded. The first one
				// fixes the offset that puts the smallest original sample back: its first sample
				// minus (65535 - stored), clamped at 0. For example, with a factor of 1000, an
				// original first sample of 1500 and a smallest sample of 1000, the stored 65035
				// gives 500 and an offset of 1000, and a stored 65535 comes back as 1000.
				var bellCoreResolution = 1000 / singlePulseTrace.RawSamplesFactor;

				var figure = Math.Round(bellcoreData[0] / bellCoreResolution);
				double negValue = ((UInt16.MaxValue) - Math.Min(UInt16.MaxValue, figure));
				var traceOffset = (ushort)Math.Max(0, singlePulseTrace.RawSamples[0] - negValue);
				for (int i = 0; i < bellcoreData.Length; i++)
				{
					figure = Math.Round(bellcoreData[i] / bellCoreResolution);
					adjustedData[i] = (ushort)((65535 - Math.Min(UInt16.MaxValue, figure)) + traceOffset);
				}

				singlePulseTrace.RawSamples = adjustedData;
			}
		}

		/// <summary>
		/// Convert all bellcore events to OtdrData.
		/// </summary>
		/// <param name="mapBlock">Reference of MapBlock.</param>
		/// <param name="otdrData">Reference of OtdrData.</param>
		private void ConvertBellcoreEvents(MapBlock mapBlock, OtdrData otdrData)
		{
			// Turns the key events into alternating physical events and fiber sections, the layout
			// OtdrDataToBellcore walks, and then recomputes spans.
			var saveableOtdr = otdrData.SinglePulseTraces[0];
			var tempPhysicalFiberCharacteristics = saveableOtdr.PhysicalFiberCharacteristics[0];

			var generalParametersBlock = (GeneralParametersBlock)mapBlock.BaseBlockList[GeneralParametersBlock.Id];
			var fixedParametersBlock = (FixedParametersBlock)mapBlock.BaseBlockList[FixedParametersBlock.Id];

			var dataFrontPanelOffset = BellcoreUtils.IndexOfPoint(fixedParametersBlock.FrontPanelOffset, saveableOtdr.SamplingPeriod);
			var estimatedOriginOffset = BellcoreUtils.IndexOfPoint(generalParametersBlock.UserOffset, saveableOtdr.SamplingPeriod);

			var mainNominalOffset = BellcoreUtils.OtdrDataGetAcquisitionOffset(fixedParametersBlock.AcquisitionOffset, saveableOtdr.SamplingPeriod);

			// The injection values start as NaN so the check near the end can tell whether span
			// analysis set them.
			saveableOtdr.ExpectedInjection = double.NaN;
			saveableOtdr.InjectionLevel = double.NaN;

			// The fiber attenuation limits are reset to the defaults for this wavelength and fiber
			// code.
			var defaultPhysicalFiberCharacteristicsForCurrentWavelength = new PhysicalFiberCharacteristics(saveableOtdr.Wavelength, saveableOtdr.FiberInformation.Code);
			tempPhysicalFiberCharacteristics.ChangeFiberAttenuation(
				defaultPhysicalFiberCharacteristicsForCurrentWavelength.MinimumFiberAttenuation,
				defaultPhysicalFiberCharacteristicsForCurrentWavelength.MaximumFiberAttenuation,
				defaultPhysicalFiberCharacteristicsForCurrentWavelength.TypicalFiberAttenuation);

			// Generally this is a critical part because of inherent errors involved in bellore file format, between our version and the original description
			if (mapBlock.BaseBlockList.ContainsKey(KeyEventsBlock.Id))
			{
				var keyEventsBlock = (KeyEventsBlock)mapBlock.BaseBlockList[KeyEventsBlock.Id];
				if (keyEventsBlock.KeyEvents.Count > 0)
				{
					// The data points block must be present here. Its point count bounds every
					// cursor index set below.
					var dataPointsBlock = (DataPointsBlock)mapBlock.BaseBlockList[DataPointsBlock.Id];
					var keyEvent = keyEventsBlock.KeyEvents[0];
					var rawDataLimit = dataPointsBlock.NumberOfDataPoints;

					var estimatedOrigin = false;
					var noEvents = false;

					// In case of no events, Bellcore start marker is not null. This means, no starting event and patch the irf curve and create a new origin is fabulous.
					if (mapBlock.Version >= 200)
					{
						var markerSubjudiceLocation = 0;
						var lossMeasurementTechnique = keyEvent.LossMeasurementTechnique[0];

						if (lossMeasurementTechnique == 0x32 || lossMeasurementTechnique == 0x4F)
						{
							markerSubjudiceLocation += keyEvent.MarkerLocations.MarkerLocation1 + generalParametersBlock.UserOffset;
							markerSubjudiceLocation += keyEvent.MarkerLocations.MarkerLocation2 + generalParametersBlock.UserOffset;
						}

						if (lossMeasurementTechnique == 0x4C)
						{
							markerSubjudiceLocation += keyEvent.MarkerLocations.MarkerLocation1 + generalParametersBlock.UserOffset;
							markerSubjudiceLocation += keyEvent.MarkerLocations.MarkerLocation2 + generalParametersBlock.UserOffset;
							markerSubjudiceLocation += keyEvent.MarkerLocations.MarkerLocation3 + generalParametersBlock.UserOffset;
							markerSubjudiceLocation += keyEvent.MarkerLocations.MarkerLocation4 + generalParametersBlock.UserOffset;
							markerSubjudiceLocation += keyEvent.MarkerLocations.MarkerLocation5 + generalParametersBlock.UserOffset;
						}

						if (keyEventsBlock.KeyEvents.Count > 1)
						{
							var firstKeyEvent = keyEventsBlock.KeyEvents[1];
							lossMeasurementTechnique = firstKeyEvent.LossMeasurementTechnique[0];
							if (lossMeasurementTechnique == 0x32 || lossMeasurementTechnique == 0x4F)
							{
								markerSubjudiceLocation += firstKeyEvent.MarkerLocations.MarkerLocation1 + generalParametersBlock.UserOffset;
								markerSubjudiceLocation += firstKeyEvent.MarkerLocations.MarkerLocation2 + generalParametersBlock.UserOffset;
							}

							if (lossMeasurementTechnique == 0x4C)
							{
								markerSubjudiceLocation += firstKeyEvent.MarkerLocations.MarkerLocation1 + generalParametersBlock.UserOffset;
								markerSubjudiceLocation += firstKeyEvent.MarkerLocations.MarkerLocation2 + generalParametersBlock.UserOffset;
								markerSubjudiceLocation += firstKeyEvent.MarkerLocations.MarkerLocation3 + generalParametersBlock.UserOffset;
								markerSubjudiceLocation += firstKeyEvent.MarkerLocations.MarkerLocation4 + generalParametersBlock.UserOffset;
								markerSubjudiceLocation += firstKeyEvent.MarkerLocations.MarkerLocation5 + generalParametersBlock.UserOffset;
							}
						}

						if (markerSubjudiceLocation == 0)
						{
							noEvents = true;
						}
					}

					// The origin shift is the acquisition offset plus the user offset. It drops to
					// 0 when there is an acquisition offset, no user offset, and the first event
					// lies before the acquisition offset. For example, an offset of 500 with the
					// first event at 300 gives a shift of 0.
					var acquisitionAndUserOffset = fixedParametersBlock.AcquisitionOffset + generalParametersBlock.UserOffset;
					var estimatedCorrectedOriginOffset = acquisitionAndUserOffset;
					if (fixedParametersBlock.AcquisitionOffset > 0 && generalParametersBlock.UserOffset == 0)
					{
						if (keyEvent.PropagationTime < fixedParametersBlock.AcquisitionOffset)
						{
							estimatedCorrectedOriginOffset = 0;
						}
					}

					var originIndex = dataFrontPanelOffset + BellcoreUtils.IndexOfPoint(keyEvent.PropagationTime - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);

					// When the first event does not fall on index 0, an estimated connector is
					// placed at the front panel index, followed by a fiber section up to the first
					// event.
					if (originIndex != 0)
					{
						estimatedOrigin = true;

						var virtualEvent = new PhysicalEvent();
						virtualEvent.Position = 0;
						virtualEvent.Length = 0;
						virtualEvent.LocalNoise = 0;
						virtualEvent.Loss = 0;
						virtualEvent.PeakReflectionToRbs = 0;
						virtualEvent.Status = EventStatus.Estimated;
						virtualEvent.Type = EventType.Connector;
						virtualEvent.CursorAIndex = dataFrontPanelOffset;
						virtualEvent.CursorBIndex = dataFrontPanelOffset + 1;
						virtualEvent.SubCursorBIndex = dataFrontPanelOffset + 1;
						saveableOtdr.EventTable.Add(virtualEvent);

						var firstFiberSection = new FiberSection();
						var originTo = 0;

						originTo = dataFrontPanelOffset + BellcoreUtils.IndexOfPoint(keyEvent.PropagationTime - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);

						// The section's loss is its length in km times the first event's
						// coefficient divided by 1000, so 2000 m at 350 gives 0.7 dB.
						var departureDistance = BellcoreUtils.Distance0(originTo, saveableOtdr.SamplingPeriod, tempPhysicalFiberCharacteristics.Ior, tempPhysicalFiberCharacteristics.HelixFactor, mainNominalOffset);

						firstFiberSection.Length = departureDistance;
						firstFiberSection.Position = virtualEvent.Position;

						firstFiberSection.CursorAIndex = virtualEvent.CursorAIndex;
						var markerIndex = BellcoreUtils.IndexOfPoint(
							keyEvent.MarkerLocations.MarkerLocation2 - estimatedCorrectedOriginOffset,
							saveableOtdr.SamplingPeriod);

						// For version 200 and above with a positive second marker, the section
						// ends at that marker; otherwise it ends at the first event's index.
						if (mapBlock.Version >= 200 && keyEvent.MarkerLocations.MarkerLocation2 > 0)
						{
							firstFiberSection.CursorBIndex = dataFrontPanelOffset + markerIndex;
						}
						else
						{
							firstFiberSection.CursorBIndex = originTo;
						}

						departureDistance = departureDistance / 1000;
						firstFiberSection.Loss = (double)(departureDistance * (keyEvent.AttenuationCoefficient / 1000f));
						saveableOtdr.EventTable.Add(firstFiberSection);
					}

					PhysicalEvent localPhysicalEvent = null;
					for (var eventCount = 0; eventCount < keyEventsBlock.KeyEvents.Count; eventCount++)
					{
						var lossMeasurementTechnique = keyEventsBlock.KeyEvents[eventCount].LossMeasurementTechnique[0];

						localPhysicalEvent = new PhysicalEvent();

						localPhysicalEvent.Type = BellcoreUtils.GetEventType(keyEventsBlock.KeyEvents[eventCount].Code);

						var eventStatus = BellcoreUtils.GetEventStatus(keyEventsBlock.KeyEvents[eventCount].Code, keyEventsBlock.KeyEvents[eventCount].Number, (short)keyEventsBlock.KeyEvents.Count);
						// The first event receives the Initial flag when no estimated origin was
						// inserted before it; with Initial and no estimated origin, it is also
						// marked Estimated.
						if (eventCount == 0 && saveableOtdr.EventTable.Count == 0)
						{
							eventStatus |= EventStatus.Initial;
						}

						// Dorlerex apparently knowing that it was a Estimated origin for only one the event
						if ((eventStatus & EventStatus.Initial) == EventStatus.Initial)
						{
							if (!estimatedOrigin)
							{
								eventStatus |= EventStatus.Estimated;
								localPhysicalEvent.Status = eventStatus;
							}
						}
						else
						{
							localPhysicalEvent.Status = eventStatus;
						}

						var index = dataFrontPanelOffset + BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].PropagationTime - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);

						// The event's position is the distance of its index from the origin, using
						// the first fiber characteristics entry.
						var position = BellcoreUtils.Distance0(index, saveableOtdr.SamplingPeriod, tempPhysicalFiberCharacteristics.Ior, tempPhysicalFiberCharacteristics.HelixFactor, mainNominalOffset);
						localPhysicalEvent.Position = position;
						localPhysicalEvent.Loss = BellcoreUtils.OtdrDataGetKeyEventLoss(keyEventsBlock.KeyEvents[eventCount].Loss);
						// Only connectors keep a reflectance; every other event type gets NaN.
						if (localPhysicalEvent.Type == EventType.Connector)
						{
							localPhysicalEvent.Reflectance = BellcoreUtils.OtdrDataGetKeyEventReflectance(keyEventsBlock.KeyEvents[eventCount].Reflectance);
						}
						else
						{
							localPhysicalEvent.Reflectance = double.NaN;
						}

						localPhysicalEvent.Comment = keyEventsBlock.KeyEvents[eventCount].Comment;

						// Marker-based cursors apply only for version 200 and above when markers
						// exist. The adjustments below also rewrite the key events stored in the
						// map block.
						if (mapBlock.Version >= 200 && !noEvents)
						{
							var tempStart = dataFrontPanelOffset;
							var tempPeakEnd = dataFrontPanelOffset;

							// Cursor End and Subcursor End are the 2 Blue Squares. The first one is above the curve
							var tempStop = dataFrontPanelOffset;
							var tempCursorEnd = dataFrontPanelOffset;

							// For these technique bytes, marker 1 is forced to the propagation
							// time and marker 2 raised to at least marker 1. Sub-cursor A and
							// cursor A come from marker 1, cursor B and sub-cursor B from marker
							// 2.
							if (lossMeasurementTechnique == 0x32 || lossMeasurementTechnique == 0x4F)
							{
								if (keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1 != keyEventsBlock.KeyEvents[eventCount].PropagationTime)
								{
									// hack on bad detection of event
									keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1 = keyEventsBlock.KeyEvents[eventCount].PropagationTime;
									if (keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2 < keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1)
									{
										keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2 = keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1;
									}
								}

								tempStart += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
								tempPeakEnd += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
								tempStop += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
								tempCursorEnd += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
							}
							else if (lossMeasurementTechnique == 0x4C)
							{
								// For this technique byte, marker 2 is forced to the propagation
								// time, marker 1 lowered to at most marker 2, and markers 3 and 4
								// raised to at least marker 2. The four cursors then map to
								// markers 1 to 4 in turn.
								if (keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2 != keyEventsBlock.KeyEvents[eventCount].PropagationTime)
								{
									// hack on bad detection of event
									keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2 = keyEventsBlock.KeyEvents[eventCount].PropagationTime;
									if (keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1 > keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2)
									{
										keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1 = keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2;
									}

									if (keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation3 < keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2)
									{
										keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation3 = keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2;
									}

									if (keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation4 < keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2)
									{
										keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation4 = keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2;
									}
								}

								tempStart += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation1 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
								tempPeakEnd += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation2 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
								tempStop += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation3 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
								tempCursorEnd += BellcoreUtils.IndexOfPoint(keyEventsBlock.KeyEvents[eventCount].MarkerLocations.MarkerLocation4 - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
							}

							// Each cursor is clamped to between 0 and the last data point. With
							// 1000 points, an index of 1200, or even 999, ends at 999.
							if (tempStart + 1 < rawDataLimit)
							{
								localPhysicalEvent.SubCursorAIndex = Math.Max(0, tempStart);
							}
							else
							{
								localPhysicalEvent.SubCursorAIndex = Math.Max(0, rawDataLimit - 1);
							}

							if (tempPeakEnd + 1 < rawDataLimit)
							{
								localPhysicalEvent.CursorAIndex = Math.Max(0, tempPeakEnd);
							}
							else
							{
								localPhysicalEvent.CursorAIndex = Math.Max(0, rawDataLimit - 1);
							}

							if (tempStop + 1 < rawDataLimit)
							{
								localPhysicalEvent.CursorBIndex = Math.Max(0, tempStop);
							}
							else
							{
								localPhysicalEvent.CursorBIndex = Math.Max(0, rawDataLimit - 1);
							}

							if (tempCursorEnd + 1 < rawDataLimit)
							{
								localPhysicalEvent.SubCursorBIndex = Math.Max(0, tempCursorEnd);
							}
							else
							{
								localPhysicalEvent.SubCursorBIndex = Math.Max(0, rawDataLimit - 1);
							}
						}
						else
						{
							// Without markers, cursor A sits at the event's index and cursor B one
							// sample later. Near the end they fall back to the last two points,
							// and the sub-cursors copy them.
							if (index + 1 >= rawDataLimit)
							{
								localPhysicalEvent.CursorAIndex = Math.Max(0, rawDataLimit - 2);
								localPhysicalEvent.CursorBIndex = Math.Max(0, rawDataLimit - 1);
							}
							else
							{
								localPhysicalEvent.CursorAIndex = Math.Max(0, index);
								localPhysicalEvent.CursorBIndex = Math.Max(0, index + 1);
							}

							localPhysicalEvent.SubCursorAIndex = localPhysicalEvent.CursorAIndex;
							localPhysicalEvent.SubCursorBIndex = localPhysicalEvent.CursorBIndex;
						}

						localPhysicalEvent.LocalNoise = 0;

						saveableOtdr.EventTable.Add(localPhysicalEvent);

						// Every event except the last is followed by a section to the next event.
						// Its loss uses the next event's coefficient, which the save side writes
						// as that of the section ending at it.
						if (eventCount < keyEventsBlock.KeyEvents.Count - 1)
						{
							var nextKeyEvent = keyEventsBlock.KeyEvents[eventCount + 1];
							var newFiberSection = new FiberSection();
	                        newFiberSection.Position = position;

							var fiberTo = dataFrontPanelOffset + BellcoreUtils.IndexOfPoint(nextKeyEvent.PropagationTime - estimatedCorrectedOriginOffset, saveableOtdr.SamplingPeriod);
							position = BellcoreUtils.Distance0(fiberTo - index, saveableOtdr.SamplingPeriod, tempPhysicalFiberCharacteristics.Ior, tempPhysicalFiberCharacteristics.HelixFactor, mainNominalOffset);
							newFiberSection.Length = position;
							newFiberSection.CursorAIndex = index;
							newFiberSection.CursorBIndex = fiberTo;

							newFiberSection.Comment = string.Empty;

							// The variable first held the section's start position and now holds
							// its length, converted here to km before the loss is computed.
							position = position / 1000;
							newFiberSection.Loss = position * (nextKeyEvent.AttenuationCoefficient / 1000f);
							saveableOtdr.EventTable.Add(newFiberSection);
						}
					}

					// Spans run from the distance of the acquisition plus user offset to that
					// distance plus the last event's cursor A distance; the loop always ran at
					// least once, so that event exists. The curve level is recalculated before the
					// injection fallback and the span update.
					var eventDetection = new EventAnalysis(saveableOtdr);
					var fromStartPoint = saveableOtdr.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(BellcoreUtils.IndexOfPoint(acquisitionAndUserOffset, saveableOtdr.SamplingPeriod) * saveableOtdr.SamplingPeriod);
					var fromEndPoint = fromStartPoint + saveableOtdr.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(localPhysicalEvent.CursorAIndex * saveableOtdr.SamplingPeriod);
					eventDetection.SetSpans(fromStartPoint, fromEndPoint, true);
					eventDetection.RecalculateCurveLevel();

					var opticalTrace = (SinglePulseTrace)otdrData.OtdrTraces[0];
					// If the span analysis left the expected injection unset, it takes the
					// injection level.
					if (double.IsNaN(opticalTrace.ExpectedInjection))
					{
						opticalTrace.ExpectedInjection = opticalTrace.InjectionLevel;
					}

					eventDetection.UpdateSpansValues();
				}
			}
		}
	}
}
