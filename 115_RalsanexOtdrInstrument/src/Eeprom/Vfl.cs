namespace Ralsanex.Otdr.Instrument.Eeprom {
	using Ralsanex.Kernos;

	/// <summary>Container for data retrieved from the VFL module.</summary>
	[System.Serializable]
	[EepromGuid("{B8C81989-47F8-4A12-9391-D253F31D5D14}")]
	public class Vfl : EepromBase, System.Runtime.Serialization.ISerializable {
		private SupplyCurrent supplyCurrent;
		private CalibrationStatus calibrationStatus;
		private short dacCode;

		/// <summary>Creates a new <see cref="Vfl"/>.</summary>
		public Vfl() {
			// Keeps supplyCurrent non-null, as the setter requires.
			supplyCurrent = new SupplyCurrent();
		}

		/// <summary>Initializes a new instance of the <see cref="Vfl"/> class.</summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">Description of the source for serialization.</param>
		[System.CLSCompliant(false)]
		protected Vfl(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context) {
			if (info == null) {
				throw new System.ArgumentNullException("info");
			}

			// A missing key ends the reads; supplyCurrent then keeps the default assigned here.
			supplyCurrent = new SupplyCurrent();
			try {
				supplyCurrent = (SupplyCurrent)info.GetValue("supplyCurrent", typeof(SupplyCurrent));
				calibrationStatus = (CalibrationStatus)info.GetInt32("calibrationStatus");
				dacCode = info.GetInt16("dacCode");
			}
			catch (System.Runtime.Serialization.SerializationException) {
			}
		}

		/// <summary>Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the <see cref="Vfl"/>.</summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">Description of the source for serialization.</param>
		[System.CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);

			info.AddValue("supplyCurrent", supplyCurrent);
			// The enum is stored as int here but as a byte in the binary format, so values above
			// 255 do not survive a binary round trip.
			info.AddValue("calibrationStatus", (int)calibrationStatus);
			info.AddValue("dacCode", dacCode);
		}

		/// <summary>Clones the reference properties and fields in the object.</summary>
		/// <remarks>
		/// This method is called by the <see cref="EepromBase.MemberwiseClone"/> method,
		/// which in turn is called by the <see cref="EepromBase.Clone"/> method.
		/// </remarks>
		protected override void CloneReferenceMembers() {
			base.CloneReferenceMembers();

			// Without this, a clone would share its SupplyCurrent with the original.
			if (supplyCurrent is System.ICloneable) {
				supplyCurrent = (SupplyCurrent)((System.ICloneable)supplyCurrent).Clone();
			}
		}

		public SupplyCurrent SupplyCurrent {
			get { return supplyCurrent; }
			set {
				if (value == null) {
					throw new System.ArgumentNullException();
				}
				supplyCurrent = value;
			}
		}

		public CalibrationStatus CalibrationStatus {
			get { return calibrationStatus; }
			set { calibrationStatus = value; }
		}

		public short DacCode {
			get { return dacCode; }
			set { dacCode = value; }
		}

		internal Vfl(EepromBinaryReader reader) : base(reader) { }

		/// <summary>The version to use when performing binary serialization.</summary>
		protected internal override byte BinaryFormatVersion {
			get { return 1; }
		}

		internal override void Read(EepromBinaryReader reader, byte version) {
			switch (version) {
			case 1:
				ReadVersion1(reader);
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
			default:
				throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		private void ReadVersion1(EepromBinaryReader reader) {
			// The field order must match WriteVersion1: status byte, Int16 DAC code, then the
			// supply current block.
			calibrationStatus = (CalibrationStatus)reader.ReadByte();
			dacCode = reader.ReadInt16();
			supplyCurrent = new SupplyCurrent(reader);
		}
		private void WriteVersion1(EepromBinaryWriter writer) {
			writer.Write((byte)calibrationStatus);
			writer.Write(dacCode);
			((IEepromBinarySave)supplyCurrent).Write(writer);
		}

		protected Vfl(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
