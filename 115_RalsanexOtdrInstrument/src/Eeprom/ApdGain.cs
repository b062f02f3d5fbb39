/*
 * Holds the calibration data for one APD gain setting: the gain, its calibration status, two
 * linearity current limits, a high-gain flag, a temperature calibration list and a PON tailing
 * correction list. The object is saved in two ways. Keyed .NET and Kernos serialization goes
 * through GetObjectData and the protected constructors. The versioned EEPROM binary format goes
 * through Read and Write, which dispatch to per-version methods, each extending the layout of the
 * version before it. Both load paths finish by making sure the PON list is not null.
 */
using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using DebuggerDemand = System.Security.Permissions.SecurityPermissionAttribute;
using DebuggerDemandAction = System.Security.Permissions.SecurityAction;

namespace Ralsanex.Otdr.Instrument.Eeprom {
	[Serializable]
	[EepromGuid("{3D59EF36-25AF-4609-9FE0-76BBA3DBEE47}")]
	public class ApdGain : EepromBase, ISerializable {
		#region Create and Destroy

		/// <summary>
		/// Both lists start empty so the properties never return null on a newly built object.
		/// </summary>
		public ApdGain() {
			temperatureCalibrationList = new TemperatureCalibrationCollection();
			ponTailingCorrectionList = new PonTailingCorrectionCollection();
		}
		#endregion
		#region Serialization
		[CLSCompliant(false)]
		protected ApdGain(ISerializationInfo info, StreamingContext context) : base(info, context) {
			if (info == null) throw new ArgumentNullException("info");
			// Keys are read in a fixed order, and a missing key throws a SerializationException
			// that is swallowed. Every field after the missing key keeps the value it already had.
			// For example, if "highGain" is absent, the linearity limit is read but highGain stays
			// false and the fresnel limit keeps the sign-derived value.
			try {
				temperatureCalibrationList = (TemperatureCalibrationCollection)(info.GetValue("temperatureCalibrationList", typeof(TemperatureCalibrationCollection)));
				gain = info.GetDouble("gain");
				// The sign of the gain presets both limits to -1 or 1, so a gain of -3.2 gives -1.
				// These values last only if the stored limit keys turn out to be missing.
				if (gain < 0) {
					linearityCurrentLimit = -1;
					fresnelLinearityCurrentLimit = -1;
				} else {
					linearityCurrentLimit = 1;
					fresnelLinearityCurrentLimit = 1;
				}
				calibrationStatus = (CalibrationStatus)info.GetInt32("calibrationStatus");
				linearityCurrentLimit = info.GetDouble("linearityCurrentLimit");
				highGain = info.GetBoolean("highGain");
				fresnelLinearityCurrentLimit = info.GetDouble("fresnelLinearityCurrentLimit");
				ponTailingCorrectionList = (PonTailingCorrectionCollection)(info.GetValue("ponTailingCorrectionList", typeof(PonTailingCorrectionCollection)));
			} catch (SerializationException) { // (This can happen with value not present)
				// Ignore.
			}
			// After partial data the PON list may still be null, so an empty one is put in its
			// place.
			if (ponTailingCorrectionList == null) ponTailingCorrectionList = new PonTailingCorrectionCollection();
		}

		[CLSCompliant(false)]
		public override void GetObjectData(Kernos.ISerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("temperatureCalibrationList", temperatureCalibrationList);
			info.AddValue("gain", gain);
			info.AddValue("calibrationStatus", (int)calibrationStatus);
			info.AddValue("linearityCurrentLimit", linearityCurrentLimit);
			info.AddValue("highGain", highGain);
			info.AddValue("fresnelLinearityCurrentLimit", fresnelLinearityCurrentLimit);
			info.AddValue("ponTailingCorrectionList", ponTailingCorrectionList);
		}
		/// <summary>
		/// Each list reference is replaced with the result of its Clone, so this object ends up
		/// with its own lists instead of the ones it was holding.
		/// </summary>
		protected override void CloneReferenceMembers() {
			base.CloneReferenceMembers();
			// The temperature calibration list and the PON list are cloned here.
			ICloneable cloneable_temp7 = temperatureCalibrationList;
			if (cloneable_temp7 != null) temperatureCalibrationList = (TemperatureCalibrationCollection)cloneable_temp7.Clone();
			ICloneable cloneable_temp8 = ponTailingCorrectionList;
			if (cloneable_temp8 != null) ponTailingCorrectionList = (PonTailingCorrectionCollection)cloneable_temp8.Clone();
		}
		#endregion
		#region Public properties

		/// <summary>
		/// The setter rejects null, which keeps this list non-null through the public API.
		/// </summary>
		private TemperatureCalibrationCollection temperatureCalibrationList;
		public TemperatureCalibrationCollection TemperatureCalibrationList {
			get {
				return this.temperatureCalibrationList;
			}
			set {
				if (value == null) throw new ArgumentNullException();
				this.temperatureCalibrationList = value;
			}
		}
		private double gain;
		public double Gain {
			get {
				return this.gain;
			}
			set {
				this.gain = value;
			}
		}
		private CalibrationStatus calibrationStatus;
		public CalibrationStatus CalibrationStatus {
			get {
				return this.calibrationStatus;
			}
			set {
				this.calibrationStatus = value;
			}
		}
		/// <summary>
		/// Defaults to 1.0, in amperes per the Unit attribute.
		/// </summary>
		private double linearityCurrentLimit = 1.0;
		[Unit(Ralsanex.Kernos.Unit.A)]
		public double LinearityCurrentLimit {
			get {
				return this.linearityCurrentLimit;
			}
			set {
				this.linearityCurrentLimit = value;
			}
		}
		private bool highGain;
		public bool HighGain {
			get {
				return this.highGain;
			}
			set {
				this.highGain = value;
			}
		}
		private double fresnelLinearityCurrentLimit = 1.0;
		[Unit(Ralsanex.Kernos.Unit.A)]
		public double FresnelLinearityCurrentLimit {
			get {
				return this.fresnelLinearityCurrentLimit;
			}
			set {
				this.fresnelLinearityCurrentLimit = value;
			}
		}
		private PonTailingCorrectionCollection ponTailingCorrectionList;
		public PonTailingCorrectionCollection PonTailingCorrectionList {
			get {
				return ponTailingCorrectionList;
			}
			set {
				if (value == null) throw new ArgumentNullException();
				this.ponTailingCorrectionList = value;
			}
		}
		#endregion
		#region Binary Save and Load
		internal ApdGain(EepromBinaryReader reader) : base(reader) {
		}
		/// <summary>
		/// Version 4 is the layout that contains every field.
		/// </summary>
		protected internal override byte BinaryFormatVersion {
			get { return 4; }
		}
		/// <summary>
		/// The flag passed to UnknownEepromVersionException is false here for reads and true in
		/// Write.
		/// </summary>
		internal override void Read(EepromBinaryReader reader, byte version) {
			switch (version) {
				case 1:
					this.ReadVersion1(reader);
					break;
				case 2:
					this.ReadVersion2(reader);
					break;
				case 3:
					this.ReadVersion3(reader);
					break;
				case 4:
					this.ReadVersion4(reader);
					break;
				default:
					throw new UnknownEepromVersionException(false, this.GetType().FullName, version);
			}
			// Versions 1 to 3 carry no PON list, and a reader-built object has none yet, so an
			// empty one is created.
			if (ponTailingCorrectionList == null) ponTailingCorrectionList = new PonTailingCorrectionCollection();
		}
		internal override void Write(EepromBinaryWriter writer, byte version) {
			switch (version) {
				case 1:
					this.WriteVersion1(writer);
					break;
				case 2:
					WriteVersion2(writer);
					break;
				case 3:
					WriteVersion3(writer);
					break;
				case 4:
					WriteVersion4(writer);
					break;
				default:
					throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
			}
		}

		/// <summary>
		/// The layout is a float gain, a byte status, then the temperature calibration list.
		/// Version 1 stores no linearity limit, so it is derived from the gain sign. The fresnel
		/// limit keeps its 1.0 initializer.
		/// </summary>
		private void ReadVersion1(EepromBinaryReader reader) {
			this.gain = reader.ReadSingle(ApdGainEpsilon);
			this.calibrationStatus = (CalibrationStatus)reader.ReadByte();
			this.temperatureCalibrationList = new TemperatureCalibrationCollection(reader);
			if (this.gain < 0) {
				this.linearityCurrentLimit = -1;
			} else {
				this.linearityCurrentLimit = 1;
			}
		}
		/// <summary>
		/// Doubles are narrowed to float, so values read back can differ slightly from those
		/// written.
		/// </summary>
		private void WriteVersion1(EepromBinaryWriter writer) {
			writer.Write((float)this.gain);
			writer.Write((byte)this.calibrationStatus);
			((IEepromBinarySave)this.temperatureCalibrationList).Write(writer);
		}

		/// <summary>
		/// Each later version reads the full earlier layout first and then its own fields. This
		/// order must match the matching Write method exactly, or every following field is misread.
		/// </summary>
		private void ReadVersion2(EepromBinaryReader reader) {
			this.ReadVersion1(reader);
			this.linearityCurrentLimit = reader.ReadSingle(1e-9);
			this.highGain = reader.ReadBoolean();
		}
		private void WriteVersion2(EepromBinaryWriter writer) {
			this.WriteVersion1(writer);
			writer.Write((float)this.linearityCurrentLimit);
			writer.Write(this.highGain);
		}

		private void ReadVersion3(EepromBinaryReader reader) {
			this.ReadVersion2(reader);
			this.fresnelLinearityCurrentLimit = reader.ReadSingle(1e-9);
		}
		private void WriteVersion3(EepromBinaryWriter writer) {
			this.WriteVersion2(writer);
			writer.Write((float)this.fresnelLinearityCurrentLimit);
		}
		/// <summary>
		/// Version 4 appends the PON tailing correction list after the version 3 fields.
		/// </summary>
		private void ReadVersion4(EepromBinaryReader reader) {
			this.ReadVersion3(reader);
			this.ponTailingCorrectionList = new PonTailingCorrectionCollection(reader);
		}
		private void WriteVersion4(EepromBinaryWriter writer) {
			this.WriteVersion3(writer);
			((IEepromBinarySave)this.ponTailingCorrectionList).Write(writer);
		}
		#endregion
		#region Serialization
		/// <summary>
		/// Wraps the framework SerializationInfo so that both serialization paths share the same
		/// key logic.
		/// </summary>
		protected ApdGain(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) {
		}
		[DebuggerDemand(DebuggerDemandAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
