/*
 * Holds eight double measurement values, each NaN until set, and carries them through named-value
 * serialization, a versioned binary stream and cloning. Both serialization paths list the fields
 * in the same fixed order. The binary form is a version byte followed by eight 8-byte doubles, 65
 * bytes in all, or a single 0 byte for null. CreateFrom returns null when FsReader reports version
 * 0; otherwise it returns a new instance filled in that order.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	[Serializable]
	public class LoopbackResults : ICloneable, ISerializableInfo
	{
		private const byte FieldsStreamVersion = 1;
		/// <summary>
		/// NaN marks a value not yet measured, so a fresh instance reports NaN from every property.
		/// </summary>
		private double initialPowerReference = double.NaN;
		private double factoryPowerAtDetector = Double.NaN;
		private double loopbackTc1Length = Double.NaN;
		private double loopbackTc1LossTc1OnEui = Double.NaN;
		private double loopbackTc1Tc2ConnectionLossTc1Tc2 = Double.NaN;
		private double loopbackTc1Tc2Loss = Double.NaN;
		private double loopbackTc1Tc2Length = Double.NaN;
		private double loopbackTc1Tc2LengthTc2 = Double.NaN;

		public LoopbackResults()
		{
		}

		[CLSCompliant(false)]
		protected LoopbackResults(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// If a read throws SerializationException, the fields read before it keep their loaded
			// values and the rest stay NaN.
			try
			{
				initialPowerReference = info.GetDouble("initialPowerReference");
				factoryPowerAtDetector = info.GetDouble("factoryPowerAtDetector");
				loopbackTc1Length = info.GetDouble("loopbackTc1Length");
				loopbackTc1LossTc1OnEui = info.GetDouble("loopbackTc1LossTc1OnEui");
				loopbackTc1Tc2ConnectionLossTc1Tc2 = info.GetDouble("loopbackTc1Tc2ConnectionLossTc1Tc2");
				loopbackTc1Tc2Loss = info.GetDouble("loopbackTc1Tc2Loss");
				loopbackTc1Tc2Length = info.GetDouble("loopbackTc1Tc2Length");
				loopbackTc1Tc2LengthTc2 = info.GetDouble("loopbackTc1Tc2LengthTc2");
			}
			catch (SerializationException) { }
		}

		/// <summary>
		/// The names written here are the ones the protected constructor reads; renaming one here
		/// alone makes the matching read there fail.
		/// </summary>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("initialPowerReference", this.initialPowerReference);
			info.AddValue("factoryPowerAtDetector", this.factoryPowerAtDetector);
			info.AddValue("loopbackTc1Length", this.loopbackTc1Length);
			info.AddValue("loopbackTc1LossTc1OnEui", this.loopbackTc1LossTc1OnEui);
			info.AddValue("loopbackTc1Tc2ConnectionLossTc1Tc2", this.loopbackTc1Tc2ConnectionLossTc1Tc2);
			info.AddValue("loopbackTc1Tc2Loss", this.loopbackTc1Tc2Loss);
			info.AddValue("loopbackTc1Tc2Length", this.loopbackTc1Tc2Length);
			info.AddValue("loopbackTc1Tc2LengthTc2", this.loopbackTc1Tc2LengthTc2);
		}

		internal static void WriteTo(LoopbackResults results, System.IO.BinaryWriter bw)
		{
			if (results != null)
			{
				// The write order must match the read order in CreateFrom; swapping two writes
				// would load each value into the other's field.
				bw.Write(FieldsStreamVersion);
				bw.Write(results.initialPowerReference);
				bw.Write(results.factoryPowerAtDetector);
				bw.Write(results.loopbackTc1Length);
				bw.Write(results.loopbackTc1LossTc1OnEui);
				bw.Write(results.loopbackTc1Tc2ConnectionLossTc1Tc2);
				bw.Write(results.loopbackTc1Tc2Loss);
				bw.Write(results.loopbackTc1Tc2Length);
				bw.Write(results.loopbackTc1Tc2LengthTc2);
			}
			else
				bw.Write((byte)0);
		}

		internal static LoopbackResults CreateFrom(System.IO.BinaryReader br)
		{
			LoopbackResults results = null;

			using (FsReader fr = new FsReader(br, FieldsStreamVersion, 1))
			{
				if (fr.Version > 0)
				{
					results = new LoopbackResults();
					// Reads follow the exact order WriteTo writes, since the binary stream has no
					// names to match on.
					results.initialPowerReference = br.ReadDouble();
					results.factoryPowerAtDetector = br.ReadDouble();
					results.loopbackTc1Length = br.ReadDouble();
					results.loopbackTc1LossTc1OnEui = br.ReadDouble();
					results.loopbackTc1Tc2ConnectionLossTc1Tc2 = br.ReadDouble();
					results.loopbackTc1Tc2Loss = br.ReadDouble();
					results.loopbackTc1Tc2Length = br.ReadDouble();
					results.loopbackTc1Tc2LengthTc2 = br.ReadDouble();
					fr.Align();
				}
			}

			return results;
		}

		public virtual object Clone()
		{
			// MemberwiseClone already copies every double, so the copy shares nothing with the
			// original.
			LoopbackResults clone = (LoopbackResults)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Override point for subclasses that add reference fields.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		// Properties

		public double InitialPowerReference
		{
			// Setters accept any double, NaN included, without checks.
			get { return this.initialPowerReference; }
			set { this.initialPowerReference = value; }
		}
		public double FactoryPowerAtDetector
		{
			get { return this.factoryPowerAtDetector; }
			set { this.factoryPowerAtDetector = value; }
		}
		public double LoopbackTc1Length
		{
			get { return this.loopbackTc1Length; }
			set { this.loopbackTc1Length = value; }
		}
		public double LoopbackTc1LossTc1OnEui
		{
			get { return this.loopbackTc1LossTc1OnEui; }
			set { this.loopbackTc1LossTc1OnEui = value; }
		}
		public double LoopbackTc1Tc2ConnectionLossTc1Tc2
		{
			get { return this.loopbackTc1Tc2ConnectionLossTc1Tc2; }
			set { this.loopbackTc1Tc2ConnectionLossTc1Tc2 = value; }
		}
		public double LoopbackTc1Tc2Loss
		{
			get { return this.loopbackTc1Tc2Loss; }
			set { this.loopbackTc1Tc2Loss = value; }
		}
		public double LoopbackTc1Tc2Length
		{
			get { return this.loopbackTc1Tc2Length; }
			set { this.loopbackTc1Tc2Length = value; }
		}
		public double LoopbackTc1Tc2LengthTc2
		{
			get { return this.loopbackTc1Tc2LengthTc2; }
			set { this.loopbackTc1Tc2LengthTc2 = value; }
		}
	}
}
