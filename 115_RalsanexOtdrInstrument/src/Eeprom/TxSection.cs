using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	/// <summary>Tx (Optical Source) calibration</summary>
	[EepromGuid("{B1C558C3-8D37-4D9C-B2A3-4C0137E21909}")]
	[Serializable]
	public class TxSection : EepromBase, ISerializable
	{
		private Vfl vfl;
		private PulsorCollection pulsorList;
		private SupplyCurrent vlasSupplyCurrent;
		private SupplyCurrent tecSupplyCurrent;
		private byte vlasDacResolution;
		private double vlasDacC0;
		private double vlasDacC1;
		/// <summary>
		/// Non-zero defaults are kept when older formats do not carry the field. For example, the
		/// delay period stays 1e-6 s after a version 1 read.
		/// </summary>
		private double vlasDacDelay = 50e-3;
		private double vlasDacDelayPeriod = 1e-6;
		private double vlasBleedDelay;
		private ResolutionTable standardResolutionTableToUse;
		private ResolutionTable highResolutionTableToUse;
		private ResolutionTable realTimeResolutionTableToUse;
		private CalibrationStatus powerCheckupStatus;
		private double thermistorPullUpResistor = 10e3;
		private byte tecDacResolution = 12;
		private double tecSupplyCurrentLimit;
		private double tecCurrentAdcC0;
		private double tecCurrentAdcC1;

		/// <summary>Initialises a new instance of the <see cref="TxSection" /> class.</summary>
		public TxSection()
		{
			// These three members are never null after construction, and their setters enforce
			// that. Vfl may be null, and the binary format has a presence flag for it.
			pulsorList = new PulsorCollection();
			vlasSupplyCurrent = new SupplyCurrent();
			tecSupplyCurrent = new SupplyCurrent();
		}

		#region ISerializable
		/// <summary>Initialises a new instance of the <see cref="TxSection" /> class from the specified <see cref="ISerializationInfo" />.</summary>
		/// <param name="info">The <b>ISerializationInfo</b> holding <paramref name="info" />.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected TxSection(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// Fields are read in declaration order. The first missing key stops the read, and
			// every later field keeps its default; for example, tecDacResolution stays 12.
			try
			{
				vfl = (Vfl) info.GetValue("vfl", typeof (Vfl));
				pulsorList = (PulsorCollection) info.GetValue("pulsorList", typeof (PulsorCollection));
				vlasSupplyCurrent = (SupplyCurrent) info.GetValue("vlasSupplyCurrent", typeof (SupplyCurrent));
				tecSupplyCurrent = (SupplyCurrent) info.GetValue("tecSupplyCurrent", typeof (SupplyCurrent));
				vlasDacResolution = info.GetByte("vlasDacResolution");
				vlasDacC0 = info.GetDouble("vlasDacC0");
				vlasDacC1 = info.GetDouble("vlasDacC1");
				vlasDacDelay = info.GetDouble("vlasDacDelay");
				vlasDacDelayPeriod = info.GetDouble("vlasDacDelayPeriod");
				vlasBleedDelay = info.GetDouble("vlasBleedDelay");
				// Field initializers do not run for serialization constructors, so a missing key
				// here leaves the value at zero rather than 10e3.
				thermistorPullUpResistor = info.GetDouble("thermistorPullUpResistor");
				tecDacResolution = info.GetByte("tecDacResolution");
				// Enums are stored as int here but as a single byte in the binary format. Values
				// above 255 survive here but are truncated in binary.
				standardResolutionTableToUse = (ResolutionTable) info.GetInt32("standardResolutionTableToUse");
				highResolutionTableToUse = (ResolutionTable) info.GetInt32("highResolutionTableToUse");
				realTimeResolutionTableToUse = (ResolutionTable) info.GetInt32("realTimeResolutionTableToUse");
				powerCheckupStatus = (CalibrationStatus) info.GetInt32("powerCheckupStatus");
				tecSupplyCurrentLimit = info.GetDouble("tecSupplyCurrentLimit");
				tecCurrentAdcC0 = info.GetDouble("tecCurrentAdcC0");
				tecCurrentAdcC1 = info.GetDouble("tecCurrentAdcC1");
			}
			catch (SerializationException) {}
		}

		/// <summary>Initialises a new instance of the <see cref="TxSection" /> class from the specified <see cref="SerializationInfo" />.</summary>
		/// <param name="info">The <b>SerializationInfo</b> holding <paramref name="info" />.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected TxSection(SerializationInfo info, StreamingContext context) : this((ISerializationInfo) new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>Populates a <see cref="ISerializationInfo" /> with the data needed to serialize the target object.</summary>
		/// <param name="info">The <b>ISerializationInfo</b> to populate with data.</param>
		/// <param name="context">The context for the serialization (see <see cref="StreamingContext" />).</param>
		/// <exception cref="ArgumentNullException"><paramref name="info" /> is <b>null</b> (<b>Nothing</b> in Microsoft Visual Basic).</exception>
		/// <remarks>When you override this method, make sure you call the overriden base class method.</remarks>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("vfl", vfl);
			info.AddValue("pulsorList", pulsorList);
			info.AddValue("vlasSupplyCurrent", vlasSupplyCurrent);
			info.AddValue("tecSupplyCurrent", tecSupplyCurrent);
			info.AddValue("vlasDacResolution", vlasDacResolution);
			info.AddValue("vlasDacC0", vlasDacC0);
			info.AddValue("vlasDacC1", vlasDacC1);
			info.AddValue("vlasDacDelay", vlasDacDelay);
			info.AddValue("vlasDacDelayPeriod", vlasDacDelayPeriod);
			info.AddValue("vlasBleedDelay", vlasBleedDelay);
			info.AddValue("thermistorPullUpResistor", thermistorPullUpResistor);
			info.AddValue("tecDacResolution", tecDacResolution);
			info.AddValue("standardResolutionTableToUse", (int) standardResolutionTableToUse);
			info.AddValue("highResolutionTableToUse", (int) highResolutionTableToUse);
			info.AddValue("realTimeResolutionTableToUse", (int) realTimeResolutionTableToUse);
			info.AddValue("powerCheckupStatus", (int) powerCheckupStatus);
			info.AddValue("tecSupplyCurrentLimit", tecSupplyCurrentLimit);
			info.AddValue("tecCurrentAdcC0", tecCurrentAdcC0);
			info.AddValue("tecCurrentAdcC1", tecCurrentAdcC1);
		}

		/// <summary>Populates a <see cref="SerializationInfo" /> with the data needed to serialize the target object.</summary>
		/// <param name="info">The <b>SerializationInfo</b> to populate with data.</param>
		/// <param name="context">The context for the serialization (see <see cref="StreamingContext" />).</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData((ISerializationInfo) new SerializationInfoWrapper(info), context);
		}
		#endregion

		/// <summary>Clones all reference members.</summary>
		/// <remarks>Clones all reference members with <see cref="EepromBase.Clone()" /> by default. Overridable.</remarks>
		protected override void CloneReferenceMembers()
		{
			// Value-type fields were already copied. Only these references must be replaced, so
			// the clone shares no mutable state with the source.
			base.CloneReferenceMembers();
			ICloneable cloneable = vfl;
			if (cloneable != null)
				vfl = (Vfl) cloneable.Clone();
			cloneable = pulsorList;
			if (cloneable != null)
				pulsorList = (PulsorCollection) cloneable.Clone();
			cloneable = vlasSupplyCurrent;
			if (cloneable != null)
				vlasSupplyCurrent = (SupplyCurrent) cloneable.Clone();
			cloneable = tecSupplyCurrent;
			if (cloneable != null)
				tecSupplyCurrent = (SupplyCurrent) cloneable.Clone();
		}

		/// <summary>Gets or sets the VFL calibration of the instrument.</summary>
		/// <value>The VFL calibration. The default value is <b>null</b> (<b>Nothing</b> in Visual Basic).</value>
		public Vfl Vfl
		{
			get { return vfl; }
			set { vfl = value; }
		}

		/// <summary>Gets or sets the pulsor list calibration.</summary>
		/// <value>The pulsor list calibration. The default value is an empty <b>PulsorCollection</b>.</value>
		/// <exception cref="ArgumentNullException">The specified value is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		public PulsorCollection PulsorList
		{
			get { return pulsorList; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				pulsorList = value;
			}
		}

		/// <summary>Gets or sets the VLAS supply current calibration of the instrument.</summary>
		/// <value>The VLAS supply current calibration. The default value is an empty <b>SupplyCurrent</b>.</value>
		/// <exception cref="ArgumentNullException">The specified value is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		public SupplyCurrent VlasSupplyCurrent
		{
			get { return vlasSupplyCurrent; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				vlasSupplyCurrent = value;
			}
		}

		/// <summary>Gets or sets the TEC supply current calibration.</summary>
		/// <value>The TEC supply current calibration. The default value is an empty <b>SupplyCurrent</b>.</value>
		/// <exception cref="ArgumentNullException">The specified value is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		public SupplyCurrent TecSupplyCurrent
		{
			get { return tecSupplyCurrent; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				tecSupplyCurrent = value;
			}
		}

		/// <summary>Gets or sets the resolution (number of bits) of the VLAS power DAC.</summary>
		/// <value>The VLAS power DAC resolution. The default value is <b>0</b>.</value>
		public byte VlasDacResolution
		{
			get { return vlasDacResolution; }
			set { vlasDacResolution = value; }
		}

		/// <summary>Gets or sets the coefficient C0 for the VLAS DAC conversion function.</summary>
		/// <value>The C0 Coefficient (in V). The default value is <b>0</b>.</value>
		[Unit(Unit.V)]
		public double VlasDacC0
		{
			get { return vlasDacC0; }
			set { vlasDacC0 = value; }
		}

		/// <summary>Gets or sets the coefficient C1 for the VLAS DAC conversion function.</summary>
		/// <value>The C1 Coefficient (in V). The default value is <b>0</b>.</value>
		[Unit(Unit.V)]
		public double VlasDacC1
		{
			get { return vlasDacC1; }
			set { vlasDacC1 = value; }
		}

		/// <summary>Gets or sets the command-to-execute delay of the VLAS DAC in s.</summary>
		/// <value>The delay of the VLAS DAC (in s). The default value is <b>50 ms</b>.</value>
		public double VlasDacDelay
		{
			get { return vlasDacDelay; }
			set { vlasDacDelay = value; }
		}

		/// <summary>Gets or sets the period of time between two consecutives voltage adjustment events in s.</summary>
		/// <value>The delay of the VLAS DAC (in s). The default value is <b>1 &micro;s</b>.</value>
		[Unit(Unit.s)]
		public double VlasDacDelayPeriod
		{
			get { return vlasDacDelayPeriod; }
			set { vlasDacDelayPeriod = value; }
		}

		/// <summary>Gets or sets the laser bleed delay after a pulse in s.</summary>
		/// <value>The laser bleed delay (in s). The default value is <b>0</b>.</value>
		/// <remarks>The laser bleed delay is the time after which the laser can be bleeded after a pulse. This attribute was added to the OTDR starting in version 3 of the EEPROM.</remarks>
		[Unit(Unit.s)]
		public double VlasBleedDelay
		{
			get { return vlasBleedDelay; }
			set { vlasBleedDelay = value; }
		}

		/// <summary>Gets or sets the resistor used for pulling up the voltage of the thermistor.</summary>
		/// <value>The pull up resistor (in ohms). The default value is <b>10e3</b>.</value>
		public double ThermistorPullUpResistor
		{
			get { return thermistorPullUpResistor; }
			set { thermistorPullUpResistor = value; }
		}

		/// <summary>Gets or sets the resolution (number of bits) of the TEC DAC.</summary>
		/// <value>The resolution (number of bits) of the TEC DAC. The default value is <b>12</b>.</value>
		public byte TecDacResolution
		{
			get { return tecDacResolution; }
			set { tecDacResolution = value; }
		}

		/// <summary>Gets or sets the resolution table used for service events in regular mode.</summary>
		/// <value>The resolution table to use.</value>
		public ResolutionTable StandardResolutionTableToUse
		{
			get { return standardResolutionTableToUse; }
			set { standardResolutionTableToUse = value; }
		}

		/// <summary>Gets or sets the resolution table used for service events in high resolution mode.</summary>
		/// <value>The resolution table to use.</value>
		public ResolutionTable HighResolutionTableToUse
		{
			get { return highResolutionTableToUse; }
			set { highResolutionTableToUse = value; }
		}

		/// <summary>Gets or sets the resolution table used for service events in real time mode.</summary>
		/// <value>The resolution table to use.</value>
		public ResolutionTable RealTimeResolutionTableToUse
		{
			get { return realTimeResolutionTableToUse; }
			set { realTimeResolutionTableToUse = value; }
		}

		/// <summary>Gets or sets the status of the TX (optical source) checkup.</summary>
		/// <value>The checkup status.</value>
		public CalibrationStatus PowerCheckupStatus
		{
			get { return powerCheckupStatus; }
			set { powerCheckupStatus = value; }
		}

		/// <summary>Gets or sets the TEC current limit in A.</summary>
		/// <value>The TEC current limit (in A). The default value is <b>0</b>.</value>
		[Unit(Unit.A)]
		public double TecSupplyCurrentLimit
		{
			get { return tecSupplyCurrentLimit; }
			set { tecSupplyCurrentLimit = value; }
		}

		/// <summary>Gets or sets the coefficient C0 for the Tec Current ADC conversion function.</summary>
		/// <value>The C0 Coefficient. The default value is <b>0</b>.</value>
		public double TecCurrentAdcC0
		{
			get { return tecCurrentAdcC0; }
			set { tecCurrentAdcC0 = value; }
		}

		/// <summary>Gets or sets the coefficient C1 for the TecCurrent ADC conversion function.</summary>
		/// <value>The C1 Coefficient. The default value is <b>0</b>.</value>
		public double TecCurrentAdcC1
		{
			get { return tecCurrentAdcC1; }
			set { tecCurrentAdcC1 = value; }
		}

		#region Serialization
		internal TxSection(EepromBinaryReader reader) : base(reader)
		{
		}

		/// <summary>Gets the current binary format version.</summary>
		/// <value>The format version.</value>
		protected internal override byte BinaryFormatVersion
		{
			// Writing defaults to version 7. Adding a field needs a new version, a Read case, a
			// Write case, and this value updated together.
			get { return VERSION_7; }
		}

		internal override void Read(EepromBinaryReader reader, byte version)
		{
			switch (version)
			{
				// Each version reads exactly the layout written with that version. The order of
				// the cases does not matter, but every supported version must appear.
				case VERSION_1:
					ReadVersion1(reader);
					break;

				case VERSION_2:
					ReadVersion2(reader);
					break;

				case VERSION_3:
					ReadVersion3(reader);
					break;

				case VERSION_4:
					ReadVersion4(reader);
					break;

				case VERSION_5:
					ReadVersion5(reader);
					break;

				case VERSION_6:
					ReadVersion6(reader);
					break;

				case VERSION_7:
					ReadVersion7(reader);
					break;

				default:
					throw new UnknownEepromVersionException(false, GetType().FullName, version);
			}
		}

		internal override void Write(EepromBinaryWriter writer, byte version)
		{
			switch (version)
			{
				// Each version is written in the layout that its reader expects.
				case VERSION_1:
					WriteVersion1(writer);
					break;

				case VERSION_2:
					WriteVersion2(writer);
					break;

				case VERSION_3:
					WriteVersion3(writer);
					break;

				case VERSION_4:
					WriteVersion4(writer);
					break;

				case VERSION_5:
					WriteVersion5(writer);
					break;

				case VERSION_6:
					WriteVersion6(writer);
					break;

				case VERSION_7:
					WriteVersion7(writer);
					break;

				default:
					throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		/// <summary>
		/// Version 1 has no delay period and no bleed delay, so those two keep their current values
		/// (the defaults after construction).
		/// </summary>
		private void ReadVersion1(EepromBinaryReader reader)
		{
			vlasDacResolution = reader.ReadByte();
			vlasDacC0 = reader.ReadSingle(ApdGainEpsilon);
			vlasDacC1 = reader.ReadSingle(1e-6);
			vlasDacDelay = reader.ReadSingle(1e-9);
			// A boolean flag precedes the optional Vfl block. When it is false, vfl stays at its
			// previous value (null for a new object).
			var hasVfl = reader.ReadBoolean();
			if (hasVfl)
				vfl = new Vfl(reader);
			pulsorList = new PulsorCollection(reader);
			vlasSupplyCurrent = new SupplyCurrent(reader);
			tecSupplyCurrent = new SupplyCurrent(reader);
		}

		private void ReadVersion2(EepromBinaryReader reader)
		{
			vlasDacResolution = reader.ReadByte();
			vlasDacC0 = reader.ReadSingle(ApdGainEpsilon);
			vlasDacC1 = reader.ReadSingle(1e-6);
			vlasDacDelay = reader.ReadSingle(1e-9);
			// Version 2 adds the delay period after the DAC delay. Every field after it is shifted
			// accordingly.
			vlasDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
			var hasVfl = reader.ReadBoolean();
			if (hasVfl)
				vfl = new Vfl(reader);
			pulsorList = new PulsorCollection(reader);
			vlasSupplyCurrent = new SupplyCurrent(reader);
			tecSupplyCurrent = new SupplyCurrent(reader);
		}

		private void WriteVersion1(EepromBinaryWriter writer)
		{
			writer.Write(vlasDacResolution);
			writer.Write((float) vlasDacC0);
			writer.Write((float) vlasDacC1);
			writer.Write((float) vlasDacDelay);
			writer.Write(vfl != null);
			if (vfl != null)
				((IEepromBinarySave) vfl).Write(writer);
			((IEepromBinarySave) pulsorList).Write(writer);
			((IEepromBinarySave) vlasSupplyCurrent).Write(writer);
			((IEepromBinarySave) tecSupplyCurrent).Write(writer);
		}

		private void WriteVersion2(EepromBinaryWriter writer)
		{
			writer.Write(vlasDacResolution);
			writer.Write((float) vlasDacC0);
			writer.Write((float) vlasDacC1);
			writer.Write((float) vlasDacDelay);
			writer.Write((float) vlasDacDelayPeriod);
			writer.Write(vfl != null);
			if (vfl != null)
				((IEepromBinarySave) vfl).Write(writer);
			((IEepromBinarySave) pulsorList).Write(writer);
			((IEepromBinarySave) vlasSupplyCurrent).Write(writer);
			((IEepromBinarySave) tecSupplyCurrent).Write(writer);
		}

		private void ReadVersion3(EepromBinaryReader reader)
		{
			vlasDacResolution = reader.ReadByte();
			vlasDacC0 = reader.ReadSingle(ApdGainEpsilon);
			vlasDacC1 = reader.ReadSingle(1e-6);
			vlasDacDelay = reader.ReadSingle(1e-9);
			vlasDacDelayPeriod = reader.ReadSingle(PulseEpsilon);
			// Version 3 adds the bleed delay right after the delay period, before the Vfl flag.
			vlasBleedDelay = reader.ReadSingle(1e-9);
			var hasVfl = reader.ReadBoolean();
			if (hasVfl)
				vfl = new Vfl(reader);
			pulsorList = new PulsorCollection(reader);
			vlasSupplyCurrent = new SupplyCurrent(reader);
			tecSupplyCurrent = new SupplyCurrent(reader);
		}

		private void WriteVersion3(EepromBinaryWriter writer)
		{
			writer.Write(vlasDacResolution);
			writer.Write((float) vlasDacC0);
			writer.Write((float) vlasDacC1);
			writer.Write((float) vlasDacDelay);
			writer.Write((float) vlasDacDelayPeriod);
			writer.Write((float) vlasBleedDelay);
			// Write order must mirror ReadVersion3 field by field. Any mismatch shifts every later
			// field in the stream.
			writer.Write(vfl != null);
			if (vfl != null)
				((IEepromBinarySave) vfl).Write(writer);
			((IEepromBinarySave) pulsorList).Write(writer);
			((IEepromBinarySave) vlasSupplyCurrent).Write(writer);
			((IEepromBinarySave) tecSupplyCurrent).Write(writer);
		}

		private void ReadVersion4(EepromBinaryReader reader)
		{
			// Versions 4 to 7 each extend the previous layout by appending fields. Each reader
			// calls the one before it first, then reads its additions.
			ReadVersion3(reader);
			thermistorPullUpResistor = reader.ReadSingle(ApdGainEpsilon);
			tecDacResolution = reader.ReadByte();
		}

		private void WriteVersion4(EepromBinaryWriter writer)
		{
			WriteVersion3(writer);
			writer.Write((float) thermistorPullUpResistor);
			writer.Write(tecDacResolution);
		}

		private void ReadVersion5(EepromBinaryReader reader)
		{
			ReadVersion4(reader);
			// Each resolution table is stored as one byte, so enum values must fit in 0–255.
			standardResolutionTableToUse = (ResolutionTable) reader.ReadByte();
			highResolutionTableToUse = (ResolutionTable) reader.ReadByte();
			realTimeResolutionTableToUse = (ResolutionTable) reader.ReadByte();
		}

		private void WriteVersion5(EepromBinaryWriter writer)
		{
			WriteVersion4(writer);
			writer.Write((byte) standardResolutionTableToUse);
			writer.Write((byte) highResolutionTableToUse);
			writer.Write((byte) realTimeResolutionTableToUse);
		}

		private void ReadVersion6(EepromBinaryReader reader)
		{
			ReadVersion5(reader);
			powerCheckupStatus = (CalibrationStatus) reader.ReadByte();
		}

		private void WriteVersion6(EepromBinaryWriter writer)
		{
			WriteVersion5(writer);
			writer.Write((byte) powerCheckupStatus);
		}

		private void ReadVersion7(EepromBinaryReader reader)
		{
			ReadVersion6(reader);
			// The three TEC values appended in version 7 are read as 32-bit floats; the 1e-6
			// argument is passed unchanged to the reader.
			tecSupplyCurrentLimit = reader.ReadSingle(1e-6);
			tecCurrentAdcC0 = reader.ReadSingle(1e-6);
			tecCurrentAdcC1 = reader.ReadSingle(1e-6);
		}

		private void WriteVersion7(EepromBinaryWriter writer)
		{
			WriteVersion6(writer);
			writer.Write((float) tecSupplyCurrentLimit);
			writer.Write((float) tecCurrentAdcC0);
			writer.Write((float) tecCurrentAdcC1);
		}
		#endregion
	}
}
