using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	/// <summary>Thermistor</summary>
	[EepromGuid("{25B8E2FF-F668-44F4-AD7E-D48D259AC3F3}")]
	[Serializable]
	public class Thermistor : EepromBase, ISerializable
	{
		private double pullUpResistor;
		private double nominalResistance;
		private double nominalTemperature;
		private double beta;

		/// <summary>Initialises a new instance of the <see cref="Thermistor" /> class.</summary>
		public Thermistor()
		{
		}

		#region ISerializable
		/// <summary>Initialises a new instance of the <see cref="Thermistor" /> class from the specified <see cref="ISerializationInfo" />.</summary>
		/// <param name="info">The <b>ISerializationInfo</b> holding <paramref name="info" />.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected Thermistor(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Base fields are read before this check runs, so a null info may throw from the base
			// constructor first.
			if (info == null)
				throw new ArgumentNullException("info");
			// A missing entry stops reading at that field. The fields already read keep their
			// values, and the rest stay at zero, so older serialized data still loads.
			try
			{
				pullUpResistor = info.GetDouble("pullUpResistor");
				nominalResistance = info.GetDouble("nominalResistance");
				nominalTemperature = info.GetDouble("nominalTemperature");
				beta = info.GetDouble("beta");
			}
			catch (SerializationException) {}
		}

		/// <summary>Initialises a new instance of the <see cref="Thermistor" /> class from the specified <see cref="SerializationInfo" />.</summary>
		/// <param name="info">The <b>SerializationInfo</b> holding <paramref name="info" />.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected Thermistor(SerializationInfo info, StreamingContext context) : this((ISerializationInfo) new SerializationInfoWrapper(info), context)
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
			// Keys must match the names read in the constructor. Renaming one silently gives zero
			// on reload, because the exception is swallowed.
			info.AddValue("pullUpResistor", pullUpResistor);
			info.AddValue("nominalResistance", nominalResistance);
			info.AddValue("nominalTemperature", nominalTemperature);
			info.AddValue("beta", beta);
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

		/// <summary>Gets or sets the pull up resistor in ohms.</summary>
		/// <value>The pull up resistor in ohms. The default value is <b>0</b>.</value>
		public double PullUpResistor
		{
			get { return pullUpResistor; }
			set { pullUpResistor = value; }
		}

		/// <summary>Gets or sets the nominal resistance in ohms of the thermistor at the nominal temperature.</summary>
		/// <value>The nominal resistance in ohms. The default value is <b>0</b>.</value>
		public double NominalResistance
		{
			get { return nominalResistance; }
			set { nominalResistance = value; }
		}

		/// <summary>Gets or sets the nominal temperature at which the given nominal resistance is at (B-constant).</summary>
		/// <value>The nominal temperature in degree Celsius. The default value is <b>0</b>.</value>
		[Unit(Unit.C)]
		public double NominalTemperature
		{
			get { return nominalTemperature; }
			set { nominalTemperature = value; }
		}

		/// <summary>Gets or sets the B-constant (<b>Beta</b>) of the thermistor.</summary>
		/// <value>The B-constant (in K). The default value is <b>0</b>.</value>
		[Unit(Unit.K)]
		public double Beta
		{
			get { return beta; }
			set { beta = value; }
		}

		#region Serialization
		/// <summary>
		/// The base constructor reads the version and dispatches to Read, so the fields are filled
		/// in by the time this body runs.
		/// </summary>
		internal Thermistor(EepromBinaryReader reader) : base(reader)
		{
		}

		/// <summary>Gets the current binary format version.</summary>
		/// <value>The format version.</value>
		protected internal override byte BinaryFormatVersion
		{
			// Only one format exists. A new field needs a new version constant, a case in both
			// switches, and a bump of this value.
			get { return VERSION_1; }
		}

		internal override void Read(EepromBinaryReader reader, byte version)
		{
			// Read and Write must accept the same set of versions. Any other version throws,
			// naming the direction (false for read, true for write) and the type.
			switch (version)
			{
				case VERSION_1:
					ReadVersion1(reader);
					break;

				default:
					throw new UnknownEepromVersionException(false, GetType().FullName, version);
			}
		}

		internal override void Write(EepromBinaryWriter writer, byte version)
		{
			switch (version)
			{
				case VERSION_1:
					WriteVersion1(writer);
					break;

				default:
					throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		private void ReadVersion1(EepromBinaryReader reader)
		{
			// All four values are stored as 32-bit floats, in this order. The ApdGainEpsilon
			// argument is passed unchanged to the reader, and its effect is defined there.
			pullUpResistor = reader.ReadSingle(ApdGainEpsilon);
			nominalResistance = reader.ReadSingle(ApdGainEpsilon);
			nominalTemperature = reader.ReadSingle(ApdGainEpsilon);
			beta = reader.ReadSingle(ApdGainEpsilon);
		}

		private void WriteVersion1(EepromBinaryWriter writer)
		{
			// Casting to float loses precision. A value such as 10000.1 comes back close to it but
			// not identical, so the round-trip is not exact.
			writer.Write((float) pullUpResistor);
			writer.Write((float) nominalResistance);
			writer.Write((float) nominalTemperature);
			writer.Write((float) beta);
		}
		#endregion
	}
}
