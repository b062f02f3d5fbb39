namespace Ralsanex.Otdr.Instrument.Eeprom {
	using System.Diagnostics.CodeAnalysis;

	using Ralsanex.Kernos;

	/// <summary>Container with TZ-related properties.</summary>
	[System.Serializable]
	[EepromGuid("{D4C6331B-05ED-4DA1-83F7-BD6EDBFDC9D6}")]
	[EepromField("minimumdEPP", AlternativeName = "dEPPMinimum")]
	public class Tz : EepromBase, System.Runtime.Serialization.ISerializable {
		/// <summary>
		/// Each field pairs with a serialization key of the same name; the class attribute also
		/// lets minimumdEPP be found under dEPPMinimum.
		/// </summary>
		private byte code;
		private double feedbackResistor;
		private double saturation;
		private double typicalBandwidth;
		private double typicalEquivalentNoiseDensity;
		private int minimumdEPP;
		private double apdNodeOffsetVoltage;
		private bool useApdTec;
		private double serialInputResistance;
		private double rawInputRmsNoise;
		private PonTailingCorrectionCollection ponTailingCorrectionList;
		private byte apdPositionUsed;

		/// <summary>Creates a new <see cref="Tz"/>.</summary>
		public Tz() {
			// Keeps the correction list non-null from the start, since Read, the serialization
			// constructor and the setter all hold that rule too.
			ponTailingCorrectionList = new PonTailingCorrectionCollection();
		}

		/// <summary>Initializes a new instance of the <see cref="Tz"/> class.</summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">Description of the source for serialization.</param>
		[System.CLSCompliant(false)]
		protected Tz(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context) {
			if (info == null) {
				throw new System.ArgumentNullException("info");
			}

			// A missing key throws and ends the reads at that point, so fields after it keep their
			// defaults; this lets data saved with fewer fields still load.
			try {
				code = info.GetByte("code");
				feedbackResistor = info.GetDouble("feedbackResistor");
				saturation = info.GetDouble("saturation");
				typicalBandwidth = info.GetDouble("typicalBandwidth");
				typicalEquivalentNoiseDensity = info.GetDouble("typicalEquivalentNoiseDensity");

				minimumdEPP = info.GetInt32("minimumdEPP");
				apdNodeOffsetVoltage = info.GetDouble("apdNodeOffsetVoltage");
				useApdTec = info.GetBoolean("useApdTec");

				serialInputResistance = info.GetDouble("serialInputResistance");
				rawInputRmsNoise = info.GetDouble("rawInputRmsNoise");
				ponTailingCorrectionList = (PonTailingCorrectionCollection)info.GetValue("ponTailingCorrectionList", typeof(PonTailingCorrectionCollection));
				apdPositionUsed = info.GetByte("apdPositionUsed");
			}
			catch (System.Runtime.Serialization.SerializationException) {
			}

			// The collection is null if its key was missing or stored as null, so it is replaced
			// with an empty one.
			if (ponTailingCorrectionList == null) {
				ponTailingCorrectionList = new PonTailingCorrectionCollection();
			}
		}

		/// <summary>Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the <see cref="Tz"/>.</summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">Description of the source for serialization.</param>
		[System.CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// The base data must go in first so that the base constructor finds it under the same
			// keys.
			base.GetObjectData(info, context);

			info.AddValue("code", code);
			info.AddValue("feedbackResistor", feedbackResistor);
			info.AddValue("saturation", saturation);
			info.AddValue("typicalBandwidth", typicalBandwidth);
			info.AddValue("typicalEquivalentNoiseDensity", typicalEquivalentNoiseDensity);

			info.AddValue("minimumdEPP", minimumdEPP);
			info.AddValue("apdNodeOffsetVoltage", apdNodeOffsetVoltage);
			info.AddValue("useApdTec", useApdTec);

			info.AddValue("serialInputResistance", serialInputResistance);
			info.AddValue("rawInputRmsNoise", rawInputRmsNoise);
			info.AddValue("ponTailingCorrectionList", ponTailingCorrectionList);
			info.AddValue("apdPositionUsed", apdPositionUsed);
		}

		/// <summary>Clones the reference properties and fields in the object.</summary>
		/// <remarks>
		/// This method is called by the <see cref="EepromBase.MemberwiseClone"/> method,
		/// which in turn is called by the <see cref="EepromBase.Clone"/> method.
		/// </remarks>
		protected override void CloneReferenceMembers() {
			base.CloneReferenceMembers();

			// MemberwiseClone copied only the reference, so without this a clone would share its
			// correction list with the original.
			if (ponTailingCorrectionList is System.ICloneable) {
				ponTailingCorrectionList = (PonTailingCorrectionCollection)((System.ICloneable)ponTailingCorrectionList).Clone();
			}
		}

		public byte Code {
			get { return code; }
			set { code = value; }
		}

		public double FeedbackResistor {
			get { return feedbackResistor; }
			set { feedbackResistor = value; }
		}

		[Unit(Unit.A)]
		public double Saturation {
			get { return saturation; }
			set { saturation = value; }
		}

		/// <summary>The typical optical bandwidth.</summary>
		/// <returns>The typical bandwidth at the maximum gain.</returns>
		[Unit(Unit.Hz)]
		public double TypicalBandwidth {
			get { return typicalBandwidth; }
			set { typicalBandwidth = value; }
		}

		/// <remarks>This might not be found on all instruments.</remarks>
		public double TypicalEquivalentNoiseDensity {
			get { return typicalEquivalentNoiseDensity; }
			set { typicalEquivalentNoiseDensity = value; }
		}

		public int MinimumdEPP {
			get { return minimumdEPP; }
			set { minimumdEPP = value; }
		}

		[Unit(Unit.A)]
		public double ApdNodeOffsetVoltage {
			get { return apdNodeOffsetVoltage; }
			set { apdNodeOffsetVoltage = value; }
		}

		public bool UseApdTec {
			get { return useApdTec; }
			set { useApdTec = value; }
		}

		/// <remarks>
		/// This might not be found on all instruments.  If so it will zero, and a
		/// channel codes value should be used instead.
		/// </remarks>
		public double SerialInputResistance {
			get { return serialInputResistance; }
			set { serialInputResistance = value; }
		}

		/// <remarks>
		/// This might not be found on all instruments.  If so it will zero, and a
		/// channel codes value should be used instead.
		/// </remarks>
		[Unit(Unit.A)]
		public double RawInputRmsNoise {
			get { return rawInputRmsNoise; }
			set { rawInputRmsNoise = value; }
		}

		/// <summary>The collection of PON tailing correction items.</summary>
		public PonTailingCorrectionCollection PonTailingCorrectionList {
			get { return ponTailingCorrectionList; }
			// Null is refused so that readers and writers never need a null check.
			set {
				if (value == null) {
					throw new System.ArgumentNullException();
				}
				ponTailingCorrectionList = value;
			}
		}

		/// <summary>The actual APD operating position that is used by the instrument.</summary>
		/// <remarks>
		/// Most instruments will just use the value in the <see cref="Channel.ApdPosition"/> property,
		/// however under certain circumstances that value can be automatically changed by the instrument
		/// software.
		/// </remarks>
		public byte ApdPositionUsed {
			get { return apdPositionUsed; }
			set { apdPositionUsed = value; }
		}

		internal Tz(EepromBinaryReader reader) : base(reader) { }

		/// <summary>The version to use when performing binary serialization.</summary>
		protected internal override byte BinaryFormatVersion {
			// Write is called with this number, so raising it needs a matching case in both Read
			// and Write.
			get { return 7; }
		}

		internal override void Read(EepromBinaryReader reader, byte version) {
			switch (version) {
			case 1:
				ReadVersion1(reader);
				break;
			case 2:
				ReadVersion2(reader);
				break;
			case 3:
				ReadVersion3(reader);
				break;
			case 4:
				ReadVersion4(reader);
				break;
			case 5:
				ReadVersion5(reader);
				break;
			case 6:
				ReadVersion6(reader);
				break;
			case 7:
				ReadVersion7(reader);
				break;
			default:
				throw new UnknownEepromVersionException(false, GetType().FullName, version);
			}

			// Versions before 7 do not store the list, so this gives every read an empty
			// collection at least.
			if (ponTailingCorrectionList == null) {
				ponTailingCorrectionList = new PonTailingCorrectionCollection();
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
			case 3:
				WriteVersion3(writer);
				break;
			case 4:
				WriteVersion4(writer);
				break;
			case 5:
				WriteVersion5(writer);
				break;
			case 6:
				WriteVersion6(writer);
				break;
			case 7:
				WriteVersion7(writer);
				break;
			default:
				throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		/// <summary>
		/// Version 1 layout: code byte, then four floats. Later versions read this block first and
		/// then add their own fields after it.
		/// </summary>
		private void ReadVersion1(EepromBinaryReader reader) {
			code = reader.ReadByte();
			feedbackResistor = reader.ReadSingle(ApdGainEpsilon);
			saturation = reader.ReadSingle(ApdGainEpsilon);
			typicalBandwidth = reader.ReadSingle(100.0);
			typicalEquivalentNoiseDensity = reader.ReadSingle(1e-12);

			// Version 1 has none of these fields, so they are reset in case the object is being
			// reused.
			minimumdEPP = 0;
			apdNodeOffsetVoltage = 0.0;
			useApdTec = false;

			// The raw input noise can be calculated with the following formula:
			//
			// X = (sqrt(typicalBandwidth) * typicalEquivalentNoiseDensity) / feedbackResistor
			//
			if (feedbackResistor != 0.0) {
				// Worked example: bandwidth 1e6, density 1e-11 and resistor 1e4 give 1000 * 1e-11
				// / 1e4 = 1e-12. When the resistor is zero, the value already in the field stays.
				rawInputRmsNoise = System.Math.Sqrt(typicalBandwidth) * typicalEquivalentNoiseDensity / feedbackResistor;
			}
		}
		/// <summary>
		/// Floats are written, so doubles lose precision on a round trip; the epsilon passed to
		/// ReadSingle on the read side is applied to the narrowed value.
		/// </summary>
		private void WriteVersion1(EepromBinaryWriter writer) {
			writer.Write(code);
			writer.Write((float)feedbackResistor);
			writer.Write((float)saturation);
			writer.Write((float)typicalBandwidth);
			writer.Write((float)typicalEquivalentNoiseDensity);
		}
		private void ReadVersion2(EepromBinaryReader reader) {
			ReadVersion1(reader);
			// Written as ushort, so only values from 0 to 65535 survive a round trip; other values
			// wrap.
			minimumdEPP = reader.ReadUInt16();
		}
		private void WriteVersion2(EepromBinaryWriter writer) {
			WriteVersion1(writer);
			writer.Write((ushort)minimumdEPP);
		}
		private void ReadVersion3(EepromBinaryReader reader) {
			ReadVersion2(reader);
			apdNodeOffsetVoltage = reader.ReadDouble();
		}
		private void WriteVersion3(EepromBinaryWriter writer) {
			WriteVersion2(writer);
			writer.Write(apdNodeOffsetVoltage);
		}
		private void ReadVersion4(EepromBinaryReader reader) {
			ReadVersion3(reader);
			useApdTec = reader.ReadBoolean();
		}
		private void WriteVersion4(EepromBinaryWriter writer) {
			WriteVersion3(writer);
			writer.Write(useApdTec);
		}
		private void ReadVersion5(EepromBinaryReader reader) {
			ReadVersion4(reader);
			serialInputResistance = reader.ReadSingle(1e-05);
		}
		private void WriteVersion5(EepromBinaryWriter writer) {
			WriteVersion4(writer);
			writer.Write((float)serialInputResistance);
		}
		private void ReadVersion6(EepromBinaryReader reader) {
			ReadVersion5(reader);
			// This overwrites the value computed in ReadVersion1 with the stored one.
			rawInputRmsNoise = reader.ReadSingle(1e-16);
		}
		private void WriteVersion6(EepromBinaryWriter writer) {
			WriteVersion5(writer);
			writer.Write((float)rawInputRmsNoise);
		}
		private void ReadVersion7(EepromBinaryReader reader) {
			ReadVersion6(reader);
			// The collection reads its items straight from the stream, so it must come before
			// apdPositionUsed, in the same order WriteVersion7 uses.
			ponTailingCorrectionList = new PonTailingCorrectionCollection(reader);
			apdPositionUsed = reader.ReadByte();
		}
		private void WriteVersion7(EepromBinaryWriter writer) {
			WriteVersion6(writer);
			((IEepromBinarySave)ponTailingCorrectionList).Write(writer);
			writer.Write(apdPositionUsed);
		}

		/// <summary>
		/// The runtime calls this constructor; it wraps the info so that only one set of read logic
		/// is needed.
		/// </summary>
		protected Tz(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
