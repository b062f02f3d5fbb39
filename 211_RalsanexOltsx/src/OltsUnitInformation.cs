using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx {
	/// <summary>
	/// OLTS-specific unit information.
	/// </summary>
	[Serializable]
	public class OltsUnitInformation : UnitInformation {
		/// <summary>
		/// Written as the first byte of the "fs" blob; the reader accepts only this version as both
		/// minimum and maximum.
		/// </summary>
		private const byte FieldsStreamVersion = 1;

		#region Capabilities
		/// <summary>
		/// Unit feature for R1 measurement.
		/// </summary>
		public const string R1Feature = "R1";

		/// <summary>
		/// Unit feature for ORL measurement.
		/// </summary>
		public const string OrlFeature = "ORL";

		/// <summary>
		/// Unit feature for R2 measurement.
		/// </summary>
		public const string R2Feature = "R2";

		private string[] features;

		#endregion

		private DateTime calibrationDate;
		private Double detectorRegionTemperature = Double.NaN;
		private Double sourceRegionTemperature = Double.NaN;
		private string softwareProductName = String.Empty;
		private Version softwareProductVersion;
		private string[] firmwareVersions;
		private SourceCollection sources;

		/// <summary>
		/// Initializes a new instance of the <see cref="OltsUnitInformation"/> class.
		/// </summary>
		public OltsUnitInformation() {
			sources = new SourceCollection();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OltsUnitInformation"/> class.
		/// </summary>
		/// <param name="info">The serialization info (implementation of the <see cref="ISerializationInfo"/> interface).</param>
		/// <param name="context">The serialization context.</param>
		[CLSCompliant(false)]
		protected OltsUnitInformation(ISerializationInfo info, StreamingContext context)
			: base(info, context) {
			try {
				// Fields are read in exactly the order GetObjectData writes them; any change to
				// one side must be made to the other.
				using (FsReader cmpReader = new FsReader((byte[])info.GetValue("fs", typeof(byte[])), FieldsStreamVersion, FieldsStreamVersion)) {
					BinaryReader br = cmpReader.BinaryReader;
					
					// Counts are stored as one byte, so at most 255 entries can round-trip.
					int nb = (int)br.ReadByte();
					System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
					for (int i = 0; i < nb; i++) {
						list.Add(br.ReadString());
					}
					features = list.ToArray();
					
					// Ticks are restored as UTC, matching the UTC-only rule of the CalibrationDate
					// setter.
					calibrationDate = new DateTime(br.ReadInt64(), DateTimeKind.Utc);
					detectorRegionTemperature = br.ReadDouble();
					sourceRegionTemperature = br.ReadDouble();
					softwareProductName = br.ReadString();
					string versionString = br.ReadString();
					// An empty stored string means no version was set and is read back as 0.0.
					softwareProductVersion = String.IsNullOrEmpty(versionString) ? new Version(0, 0) : new Version(versionString);
					
					nb = (int)br.ReadByte();
					list.Clear();
					for (int i = 0; i < nb; i++) {
						list.Add(br.ReadString());
					}
					firmwareVersions = list.ToArray();
					// Skips any bytes left in the blob after the fields this version knows.
					cmpReader.Align();
				}
				sources = (SourceCollection)info.GetValue("sources", typeof(SourceCollection));
			} catch (SerializationException) {//Just forget data in version > 1.
			}
			// Ensures Sources is never null, even when the data above could not be read.
			if (sources == null) {
				sources = new SourceCollection();
			}
		}

		/// <summary>
		/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			base.GetObjectData(info, context);
			using (MemoryStream cmpStream = new MemoryStream()) {
				using (BinaryWriter cmpWriter = new BinaryWriter(cmpStream)) {
					cmpWriter.Write(FieldsStreamVersion);
					if (features != null) {
						// The cast to byte wraps lengths above 255, so more features than that
						// would not be read back as written.
						cmpWriter.Write((byte)features.Length);
						foreach (string f in features) {
							cmpWriter.Write(f);
						}
					} else {
						cmpWriter.Write((byte)0);
					}
					// Ticks are written without the Kind; the reader assumes UTC.
					cmpWriter.Write(calibrationDate.Ticks);
					cmpWriter.Write(detectorRegionTemperature);
					cmpWriter.Write(sourceRegionTemperature);
					// Null values are written as empty strings, since BinaryWriter cannot write a
					// null string.
					cmpWriter.Write((softwareProductName ?? String.Empty));
					if (softwareProductVersion != null) {
						cmpWriter.Write((softwareProductVersion.ToString()));
					} else {
						cmpWriter.Write(String.Empty);
					}
					if (firmwareVersions != null) {
						cmpWriter.Write((byte)firmwareVersions.Length);
						foreach (string version in firmwareVersions) {
							cmpWriter.Write(version);
						}
					} else {
						cmpWriter.Write((byte)0);
					}
					info.AddValue("fs", cmpStream.ToArray());
				}
			}
			info.AddValue("sources", sources);
		}

		/// <summary>
		/// Gets or sets the features that are supported by this unit (e.g. IsFeatureSupported(OrlFeature)).
		/// </summary>
		public string[] Features {
			get { return features; }
			set { features = value; }
		}
		/// <summary>
		/// Determines whether a particular feature is supported by this unit.
		/// </summary>
		/// <param name="feature">The feature to check.</param>
		public bool IsFeatureSupported(string feature) {
			if (features != null) {
				foreach (string f in features) {
					if (String.Equals(feature, f, StringComparison.Ordinal)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gets or sets the calibration date of the unit.
		/// </summary>
		public DateTime CalibrationDate {
			get { return calibrationDate; }
			set {
				// Unspecified dates are taken as UTC; local dates are rejected rather than
				// converted.
				if (value.Kind == DateTimeKind.Unspecified) {
					value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
				} else if (value.Kind != DateTimeKind.Utc) {
					throw new ArgumentException("The given DateTime is not UTC.");
				}
				calibrationDate = value;
			}
		}
		/// <summary>
		/// Gets or sets the detector region temperature.
		/// </summary>
		public Double DetectorRegionTemperature {
			get { return detectorRegionTemperature; }
			set { detectorRegionTemperature = value; }
		}
		/// <summary>
		/// Gets or sets the source region temperature.
		/// </summary>
		public Double SourceRegionTemperature {
			get { return sourceRegionTemperature; }
			set { sourceRegionTemperature = value; }
		}
		/// <summary>
		/// Gets or sets the name of the software product that was used to perform the measurement.
		/// </summary>
		public string SoftwareProductName {
			get { return softwareProductName; }
			// Null is stored as an empty string, so the getter never returns null.
			set { softwareProductName = String.IsNullOrEmpty(value) ? String.Empty : value; }
		}
		/// <summary>
		/// Gets or sets the version of the software product that was used to perform the measurement.
		/// </summary>
		public Version SoftwareProductVersion {
			get { return softwareProductVersion; }
			set { softwareProductVersion = value; }
		}
		/// <summary>
		/// Gets or sets the firmware version of the base device as well as of the modules.
		/// </summary>
		public string[] FirmwareVersions {
			get { return firmwareVersions; }
			set { firmwareVersions = value; }
		}

		/// <summary>
		/// Gets or sets the sources related to the unit.
		/// </summary>
		public SourceCollection Sources {
			get { return sources; }
			set {
				if (value == null) {
					// Sources must never be null, matching the constructors and deserialization.
					throw new ArgumentNullException();
				}
				sources = value;
			}
		}

	}
}
