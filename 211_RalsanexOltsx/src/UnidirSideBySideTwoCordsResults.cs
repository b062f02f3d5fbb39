/*
 * Holds one set of two-cord measurement results as doubles that start at NaN, meaning not set.
 * They are written and read in two ways. The name/value pairs in GetObjectData and the protected
 * constructor use matching keys. The binary stream from WriteTo and CreateFrom uses a fixed field
 * order behind a version byte, and a single zero byte stands for a null object. Clone gives an
 * independent copy that subclasses can extend through CloneReferenceMembers. The collection class
 * writes and reads each element through these static stream methods.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	#region UnidirSideBySideTwoCordsResults class

	[Serializable]
	public class UnidirSideBySideTwoCordsResults : ICloneable, ISerializableInfo
	{

		#region Public constructors

		public UnidirSideBySideTwoCordsResults()
		{
		}

		#endregion //Public constructors

		#region Serialization support

		[CLSCompliant(false)]
		protected UnidirSideBySideTwoCordsResults(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// If a read throws SerializationException, reading stops there, construction still
			// succeeds, and every field not yet read keeps its NaN default.
			try
			{
				this.wavelength = info.GetDouble("wavelength");
				this.initialPowerReference = info.GetDouble("initialPowerReference");
				this.factoryPowerAtDetector = info.GetDouble("factoryPowerAtDetector");
				this.tc1Length = info.GetDouble("tc1Length");
				this.tc1LossTc1OnEui = info.GetDouble("tc1LossTc1OnEui");
				this.tc1Tc2ConnectionLossTc1Tc2 = info.GetDouble("tc1Tc2ConnectionLossTc1Tc2");
				this.tc1Tc2Loss = info.GetDouble("tc1Tc2Loss");
				this.tc1Tc2Length = info.GetDouble("tc1Tc2Length");
				this.tc1Tc2LengthTc2 = info.GetDouble("tc1Tc2LengthTc2");
				this.referencePower = info.GetDouble("referencePower");

			}
			catch (SerializationException)
			{
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// These keys must stay identical to the ones the protected constructor reads.
			info.AddValue("wavelength", this.wavelength);
			info.AddValue("initialPowerReference", this.initialPowerReference);
			info.AddValue("factoryPowerAtDetector", this.factoryPowerAtDetector);
			info.AddValue("tc1Length", this.tc1Length);
			info.AddValue("tc1LossTc1OnEui", this.tc1LossTc1OnEui);
			info.AddValue("tc1Tc2ConnectionLossTc1Tc2", this.tc1Tc2ConnectionLossTc1Tc2);
			info.AddValue("tc1Tc2Loss", this.tc1Tc2Loss);
			info.AddValue("tc1Tc2Length", this.tc1Tc2Length);
			info.AddValue("tc1Tc2LengthTc2", this.tc1Tc2LengthTc2);
			info.AddValue("referencePower", this.referencePower);

		}

		#endregion //Serialization support

		#region File format serialization support

		/// <summary>
		/// This is written as the first byte of each non-null record. CreateFrom treats version 0
		/// as a null record.
		/// </summary>
		private const byte FieldsStreamVersion = 1;

		/// <summary>
		/// Layout: version byte, wavelength as Int16, then nine doubles in declaration order.
		/// CreateFrom must read them in exactly this order.
		/// </summary>
		internal static void WriteTo(UnidirSideBySideTwoCordsResults results, BinaryWriter bw)
		{
			if (results != null)
			{
				bw.Write(FieldsStreamVersion);
				// Only the Int16 nominal value is stored. On reading, the wavelength is rebuilt
				// through Wavelength(int).Value, not restored from the stored double.
				bw.Write((short)(new Wavelength(results.wavelength)).NominalValue);
				bw.Write(results.initialPowerReference);
				bw.Write(results.factoryPowerAtDetector);
				bw.Write(results.tc1Length);
				bw.Write(results.tc1LossTc1OnEui);
				bw.Write(results.tc1Tc2ConnectionLossTc1Tc2);
				bw.Write(results.tc1Tc2Loss);
				bw.Write(results.tc1Tc2Length);
				bw.Write(results.tc1Tc2LengthTc2);
				bw.Write(results.referencePower);

			}
			else
			{
				// A lone zero byte marks a null object, and CreateFrom returns null for it.
				bw.Write((byte)0);
			}
		}

		/// <summary>
		/// Returns null when the reader reports version 0. Otherwise it reads the fields in
		/// WriteTo's order, with the wavelength rebuilt from its Int16 nominal value.
		/// </summary>
		internal static UnidirSideBySideTwoCordsResults CreateFrom(BinaryReader br)
		{
			UnidirSideBySideTwoCordsResults res = null;

			using (FsReader fsr = new FsReader(br, FieldsStreamVersion, 1))
			{
				if (fsr.Version > 0)
				{
					res = new UnidirSideBySideTwoCordsResults();
					res.wavelength = new Wavelength((int)br.ReadInt16()).Value;
					res.initialPowerReference = br.ReadDouble();
					res.factoryPowerAtDetector = br.ReadDouble();
					res.tc1Length = br.ReadDouble();
					res.tc1LossTc1OnEui = br.ReadDouble();
					res.tc1Tc2ConnectionLossTc1Tc2 = br.ReadDouble();
					res.tc1Tc2Loss = br.ReadDouble();
					res.tc1Tc2Length = br.ReadDouble();
					res.tc1Tc2LengthTc2 = br.ReadDouble();
					res.referencePower = br.ReadDouble();

					// Runs only for a non-null record, after its last field has been read.
					fsr.Align();
				}
			}

			return res;
		}

		#endregion //File format serialization support

		#region ICloneable interface support

		public virtual object Clone()
		{
			// MemberwiseClone already copies every double field, so the clone is independent of
			// the source.
			UnidirSideBySideTwoCordsResults dest = (UnidirSideBySideTwoCordsResults)this.MemberwiseClone();
			dest.CloneReferenceMembers();
			return dest;
		}

		/// <summary>
		/// Does nothing here because the base class has no reference fields. A subclass that adds
		/// one overrides this to copy it after MemberwiseClone.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion //ICloneable interface support

		#region Public properties

		/// <summary>
		/// The attribute marks the value as nanometres.
		/// </summary>
		[UnitAttribute(Unit.nm)]
		public double Wavelength
		{
			get { return this.wavelength; }
			set { this.wavelength = value; }
		}

		public double InitialPowerReference
		{
			get { return this.initialPowerReference; }
			set { this.initialPowerReference = value; }
		}

		public double FactoryPowerAtDetector
		{
			get { return this.factoryPowerAtDetector; }
			set { this.factoryPowerAtDetector = value; }
		}

		public double Tc1Length
		{
			get { return this.tc1Length; }
			set { this.tc1Length = value; }
		}

		public double Tc1LossTc1OnEui
		{
			get { return this.tc1LossTc1OnEui; }
			set { this.tc1LossTc1OnEui = value; }
		}

		public double Tc1Tc2ConnectionLossTc1Tc2
		{
			get { return this.tc1Tc2ConnectionLossTc1Tc2; }
			set { this.tc1Tc2ConnectionLossTc1Tc2 = value; }
		}

		public double Tc1Tc2Loss
		{
			get { return this.tc1Tc2Loss; }
			set { this.tc1Tc2Loss = value; }
		}

		public double Tc1Tc2Length
		{
			get { return this.tc1Tc2Length; }
			set { this.tc1Tc2Length = value; }
		}

		public double Tc1Tc2LengthTc2
		{
			get { return this.tc1Tc2LengthTc2; }
			set { this.tc1Tc2LengthTc2 = value; }
		}

		public double ReferencePower
		{
			get { return this.referencePower; }
			set { this.referencePower = value; }
		}

		#endregion //Public properties

		#region Member fields

		/// <summary>
		/// NaN marks a value that was never set. Clone and name/value serialization carry NaN
		/// through unchanged.
		/// </summary>
		private double wavelength = double.NaN;
		private double initialPowerReference = double.NaN;
		private double factoryPowerAtDetector = double.NaN;
		private double tc1Length = double.NaN;
		private double tc1LossTc1OnEui = double.NaN;
		private double tc1Tc2ConnectionLossTc1Tc2 = double.NaN;
		private double tc1Tc2Loss = double.NaN;
		private double tc1Tc2Length = double.NaN;
		private double tc1Tc2LengthTc2 = double.NaN;
		private double referencePower = double.NaN;

		#endregion //Member fields

	}
	#endregion //UnidirSideBySideTwoCordsResults class
}
