namespace Ralsanex.Otdr.Instrument.Eeprom {
	using System.Diagnostics.CodeAnalysis;

	using Ralsanex.Kernos;

	/// <summary>Container with VAMP-related properties.</summary>
	[System.Serializable]
	[EepromGuid("{487FFE50-90F1-41DC-B12E-BF62E94B7741}")]
	public class Vamp : EepromBase, System.Runtime.Serialization.ISerializable {
		/// <summary>
		/// A Vamp with no data loaded has all values zero.
		/// </summary>
		private byte code;
		private double gain;
		private double saturation;
		private double typicalBandwidth;
		private double delay;

		/// <summary>Constructs a new instance of the <see cref="Vamp"/> class.</summary>
		public Vamp() {
		}

		/// <summary>Initializes a new instance of the <see cref="Vamp"/> class.</summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">Description of the source for serialization.</param>
		[System.CLSCompliant(false)]
		protected Vamp(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context) {
			if (info == null) {
				throw new System.ArgumentNullException("info");
			}

			// A missing key stops the reads at that point, so later fields keep their defaults.
			try {
				code = info.GetByte("code");
				gain = info.GetDouble("gain");
				saturation = info.GetDouble("saturation");
				typicalBandwidth = info.GetDouble("typicalBandwidth");
				delay = info.GetDouble("delay");
			}
			catch (System.Runtime.Serialization.SerializationException) {
			}
		}

		/// <summary>Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the <see cref="Vamp"/>.</summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">Description of the source for serialization.</param>
		[System.CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);

			info.AddValue("code", code);
			info.AddValue("gain", gain);
			info.AddValue("saturation", saturation);
			info.AddValue("typicalBandwidth", typicalBandwidth);
			info.AddValue("delay", delay);
		}

		public byte Code {
			get { return code; }
			set { code = value; }
		}

		/// <summary>APD gain in dB.</summary>
		public double Gain {
			get { return gain; }
			set { gain = value; }
		}

		/// <summary>Reverse-biased current the APD can draw before saturation.</summary>
		[Unit(Unit.A)]
		public double Saturation {
			get { return saturation; }
			set { saturation = value; }
		}

		/// <summary>The optical bandwidth.</summary>
		[Unit(Unit.Hz)]
		public double TypicalBandwidth {
			get { return typicalBandwidth; }
			set { typicalBandwidth = value; }
		}

		/// <remarks>Not currently used by the Ferre software.</remarks>
		[Unit(Unit.s)]
		public double Delay {
			get { return delay; }
			set { delay = value; }
		}

		internal Vamp(EepromBinaryReader reader) : base(reader) { }

		/// <summary>The version to use when performing binary serialization.</summary>
		protected internal override byte BinaryFormatVersion {
			get { return 2; }
		}

		internal override void Read(EepromBinaryReader reader, byte version) {
			switch (version) {
			case 1:
				ReadVersion1(reader);
				break;
			case 2:
				ReadVersion2(reader);
				break;
			default:
				throw new UnknownEepromVersionException(false, GetType().FullName, version);
			}
		}

		internal override void Write(EepromBinaryWriter writer, byte version) {
			switch (version) {
			case 1:
				WriteVersion1(writer);
				break;
			case 2:
				WriteVersion2(writer);
				break;
			default:
				throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		/// <summary>
		/// Version 1 has no delay field, so delay is always zero after this read.
		/// </summary>
		private void ReadVersion1(EepromBinaryReader reader) {
			code = reader.ReadByte();
			gain = reader.ReadSingle(ApdGainEpsilon);
			saturation = reader.ReadSingle(ApdGainEpsilon);
			typicalBandwidth = reader.ReadSingle(100.0);
			delay = 0.0;

			// Some modules were shipped with wrong gain values in their version one
			// EEPROM; replace them with corrected values.
			if (code == 0 && Gain > (-1.034) && gain < (-1.032)) {
				gain = -1.045;
			}

			if (code == 17 && gain > 0.99 && gain < 1.01) {
				gain = 0.91;
			}

			if (code == 33 && gain > 6.15 && gain < 6.17) {
				gain = 5.62;
			}
		}
		/// <summary>
		/// Writing version 1 drops the delay value. Reading it back also applies the gain
		/// corrections again.
		/// </summary>
		private void WriteVersion1(EepromBinaryWriter writer) {
			writer.Write(code);
			writer.Write((float)gain);
			writer.Write((float)saturation);
			writer.Write((float)typicalBandwidth);
		}
		/// <summary>
		/// Version 2 puts delay before bandwidth, so the field order here differs from version 1.
		/// </summary>
		private void ReadVersion2(EepromBinaryReader reader) {
			code = reader.ReadByte();
			gain = reader.ReadSingle(ApdGainEpsilon);
			saturation = reader.ReadSingle(ApdGainEpsilon);
			delay = reader.ReadSingle(1e-12);
			typicalBandwidth = reader.ReadSingle(100.0);
		}
		private void WriteVersion2(EepromBinaryWriter writer) {
			writer.Write(code);
			writer.Write((float)gain);
			writer.Write((float)saturation);
			writer.Write((float)delay);
			writer.Write((float)typicalBandwidth);
		}

		protected Vamp(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
