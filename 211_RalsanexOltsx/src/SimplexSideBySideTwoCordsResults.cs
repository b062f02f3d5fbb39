/*
 * Stores the power, loss and length values for one wavelength as plain doubles; all start as NaN
 * except wavelength, which starts at 0. Values move in two ways: as keyed entries through the
 * serialization constructor and GetObjectData, and as a compact versioned binary stream through
 * WriteTo and CreateFrom, which the results collection calls once per item. The binary layout is
 * positional, so writer and reader must keep the same field order. Version 2 appends
 * loopbackTc2ReferencePower at the end. Cloning is a memberwise copy, since every field is a
 * value.
 */
#pragma warning disable 1591

namespace Ralsanex.Oltsx {
	using System;
	using System.IO;
	using System.Runtime.Serialization;
	using Ralsanex.Kernos;

	[Serializable]
	public class SimplexSideBySideTwoCordsResults : ICloneable, ISerializableInfo {
		/// <summary>
		/// Highest binary layout version. CreateFrom also accepts version 1, which lacks the final
		/// loopbackTc2ReferencePower value.
		/// </summary>
		private const byte FieldsStreamVersion = 2;
		private double wavelength;
		private double initialPowerReference = double.NaN;
		private double factoryPowerAtDetector = double.NaN;
		private double loopbackTc1Length = double.NaN;
		private double loopbackTc1LossTc1OnEui = double.NaN;
		private double loopbackTc1Tc2ConnectionLossTc1Tc2 = double.NaN;
		private double loopbackTc1Tc2Loss = double.NaN;
		private double loopbackTc1Tc2Length = double.NaN;
		private double loopbackTc1Tc2LengthTc2 = double.NaN;
		private double loopbackTc2LossTc2OnEui = double.NaN;
		private double loopbackTc2ReferencePower = double.NaN;
		private double referenceGlobalLossAB = double.NaN;
		private double referenceGlobalLossBA = double.NaN;
		private double referencePowerAB = double.NaN;
		private double referencePowerBA = double.NaN;

		public SimplexSideBySideTwoCordsResults() {
		}

		[CLSCompliant(false)]
		protected SimplexSideBySideTwoCordsResults(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			// Keys are read one by one, and a missing key ends the block with the remaining fields
			// at their defaults. loopbackTc2ReferencePower is read last, so data without it still
			// loads every other value and leaves that one NaN.
			try {
				wavelength = info.GetDouble("wavelength");
				initialPowerReference = info.GetDouble("initialPowerReference");
				factoryPowerAtDetector = info.GetDouble("factoryPowerAtDetector");
				loopbackTc1Length = info.GetDouble("loopbackTc1Length");
				loopbackTc1LossTc1OnEui = info.GetDouble("loopbackTc1LossTc1OnEui");
				loopbackTc1Tc2ConnectionLossTc1Tc2 = info.GetDouble("loopbackTc1Tc2ConnectionLossTc1Tc2");
				loopbackTc1Tc2Loss = info.GetDouble("loopbackTc1Tc2Loss");
				loopbackTc1Tc2Length = info.GetDouble("loopbackTc1Tc2Length");
				loopbackTc1Tc2LengthTc2 = info.GetDouble("loopbackTc1Tc2LengthTc2");
				loopbackTc2LossTc2OnEui = info.GetDouble("loopbackTc2LossTc2OnEui");
				referenceGlobalLossAB = info.GetDouble("referenceGlobalLossAB");
				referenceGlobalLossBA = info.GetDouble("referenceGlobalLossBA");
				referencePowerAB = info.GetDouble("referencePowerAB");
				referencePowerBA = info.GetDouble("referencePowerBA");
				loopbackTc2ReferencePower = info.GetDouble("loopbackTc2ReferencePower");
			} catch (SerializationException) {
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("wavelength", wavelength);
			info.AddValue("initialPowerReference", initialPowerReference);
			info.AddValue("factoryPowerAtDetector", factoryPowerAtDetector);
			info.AddValue("loopbackTc1Length", loopbackTc1Length);
			info.AddValue("loopbackTc1LossTc1OnEui", loopbackTc1LossTc1OnEui);
			info.AddValue("loopbackTc1Tc2ConnectionLossTc1Tc2", loopbackTc1Tc2ConnectionLossTc1Tc2);
			info.AddValue("loopbackTc1Tc2Loss", loopbackTc1Tc2Loss);
			info.AddValue("loopbackTc1Tc2Length", loopbackTc1Tc2Length);
			info.AddValue("loopbackTc1Tc2LengthTc2", loopbackTc1Tc2LengthTc2);
			info.AddValue("loopbackTc2LossTc2OnEui", loopbackTc2LossTc2OnEui);
			info.AddValue("referenceGlobalLossAB", referenceGlobalLossAB);
			info.AddValue("referenceGlobalLossBA", referenceGlobalLossBA);
			info.AddValue("referencePowerAB", referencePowerAB);
			info.AddValue("referencePowerBA", referencePowerBA);
			info.AddValue("loopbackTc2ReferencePower", loopbackTc2ReferencePower);
		}

		/// <summary>
		/// A null item is written as a single 0 byte, which CreateFrom reads back as null, so null
		/// entries survive a round trip. Otherwise the version byte is followed by the wavelength
		/// as a 16-bit value and then fourteen doubles in fixed order.
		/// </summary>
		internal static void WriteTo(SimplexSideBySideTwoCordsResults results, BinaryWriter bw) {
			if (results != null) {
				using (var fw = new FsWriter(bw)) {
					bw.Write(FieldsStreamVersion);
					fw.AddVersion(new TypeCode[] { TypeCode.Double });
					// Only the nominal value is stored, as a short, so on reading the wavelength
					// becomes new Wavelength(nominal).Value rather than the exact double that was
					// set.
					bw.Write((short)new Wavelength(results.wavelength).NominalValue);
					bw.Write(results.initialPowerReference);
					bw.Write(results.factoryPowerAtDetector);
					bw.Write(results.loopbackTc1Length);
					bw.Write(results.loopbackTc1LossTc1OnEui);
					bw.Write(results.loopbackTc1Tc2ConnectionLossTc1Tc2);
					bw.Write(results.loopbackTc1Tc2Loss);
					bw.Write(results.loopbackTc1Tc2Length);
					bw.Write(results.loopbackTc1Tc2LengthTc2);
					bw.Write(results.loopbackTc2LossTc2OnEui);
					bw.Write(results.referenceGlobalLossAB);
					bw.Write(results.referenceGlobalLossBA);
					bw.Write(results.referencePowerAB);
					bw.Write(results.referencePowerBA);
					// Appended after the version 1 fields; CreateFrom reads it only when the
					// version is above 1.
					bw.Write(results.loopbackTc2ReferencePower);
				}
			} else
				bw.Write((byte)0);
		}

		/// <summary>
		/// Returns null when the stream's version byte is 0. Reads must follow WriteTo's order
		/// exactly, because the stream carries no field names.
		/// </summary>
		internal static SimplexSideBySideTwoCordsResults CreateFrom(BinaryReader br) {
			SimplexSideBySideTwoCordsResults results = null;
			using (var fr = new FsReader(br, 1, FieldsStreamVersion)) {
				if (fr.Version > 0) {
					results = new SimplexSideBySideTwoCordsResults();
					results.wavelength = new Wavelength((int)br.ReadInt16()).Value;
					results.initialPowerReference = br.ReadDouble();
					results.factoryPowerAtDetector = br.ReadDouble();
					results.loopbackTc1Length = br.ReadDouble();
					results.loopbackTc1LossTc1OnEui = br.ReadDouble();
					results.loopbackTc1Tc2ConnectionLossTc1Tc2 = br.ReadDouble();
					results.loopbackTc1Tc2Loss = br.ReadDouble();
					results.loopbackTc1Tc2Length = br.ReadDouble();
					results.loopbackTc1Tc2LengthTc2 = br.ReadDouble();
					results.loopbackTc2LossTc2OnEui = br.ReadDouble();
					results.referenceGlobalLossAB = br.ReadDouble();
					results.referenceGlobalLossBA = br.ReadDouble();
					results.referencePowerAB = br.ReadDouble();
					results.referencePowerBA = br.ReadDouble();
					// Version 1 data has no loopbackTc2ReferencePower, so it falls back to
					// initialPowerReference. For example, a version 1 item with
					// initialPowerReference -3.2 reports -3.2 for both.
					if (fr.Version > 1)
						results.loopbackTc2ReferencePower = br.ReadDouble();
					else
						results.loopbackTc2ReferencePower = results.initialPowerReference;

					fr.Align();
				}
			}
			return results;
		}

		/// <summary>
		/// MemberwiseClone copies every double, so the clone is independent. CloneReferenceMembers
		/// is an empty hook that a subclass can override to copy reference-type fields.
		/// </summary>
		public virtual object Clone() {
			var ret = (SimplexSideBySideTwoCordsResults)MemberwiseClone();
			ret.CloneReferenceMembers();
			return ret;
		}

		protected virtual void CloneReferenceMembers() {
		}

		/// <summary>
		/// Tagged Unit.um; only its nominal value survives the binary stream, while keyed
		/// serialization keeps the full double.
		/// </summary>
		[Unit(Unit.um)]
		public double Wavelength {
			get { return wavelength; }
			set { wavelength = value; }
		}
		public double InitialPowerReference {
			get { return initialPowerReference; }
			set { initialPowerReference = value; }
		}
		public double FactoryPowerAtDetector {
			get { return factoryPowerAtDetector; }
			set { factoryPowerAtDetector = value; }
		}
		public double LoopbackTc1Length {
			get { return loopbackTc1Length; }
			set { loopbackTc1Length = value; }
		}
		public double LoopbackTc1LossTc1OnEui {
			get { return loopbackTc1LossTc1OnEui; }
			set { loopbackTc1LossTc1OnEui = value; }
		}
		public double LoopbackTc1Tc2ConnectionLossTc1Tc2 {
			get { return loopbackTc1Tc2ConnectionLossTc1Tc2; }
			set { loopbackTc1Tc2ConnectionLossTc1Tc2 = value; }
		}
		public double LoopbackTc1Tc2Loss {
			get { return loopbackTc1Tc2Loss; }
			set { loopbackTc1Tc2Loss = value; }
		}
		public double LoopbackTc1Tc2Length {
			get { return loopbackTc1Tc2Length; }
			set { loopbackTc1Tc2Length = value; }
		}
		public double LoopbackTc1Tc2LengthTc2 {
			get { return loopbackTc1Tc2LengthTc2; }
			set { loopbackTc1Tc2LengthTc2 = value; }
		}
		public double LoopbackTc2LossTc2OnEui {
			get { return loopbackTc2LossTc2OnEui; }
			set { loopbackTc2LossTc2OnEui = value; }
		}
		public double LoopbackTc2ReferencePower {
			get { return loopbackTc2ReferencePower; }
			set { loopbackTc2ReferencePower = value; }
		}
		public double ReferenceGlobalLossAB {
			get { return referenceGlobalLossAB; }
			set { referenceGlobalLossAB = value; }
		}
		public double ReferenceGlobalLossBA {
			get { return referenceGlobalLossBA; }
			set { referenceGlobalLossBA = value; }
		}
		public double ReferencePowerAB {
			get { return referencePowerAB; }
			set { referencePowerAB = value; }
		}
		public double ReferencePowerBA {
			get { return referencePowerBA; }
			set { referencePowerBA = value; }
		}
	} // class SimplexSideBySideTwoCordsResults
} // namespace Ralsanex.Oltsx
