using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx {
	/// <summary>
	/// Optical characteristics at a given wavelength.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes")]
	public class OpticalCharacteristics : ICloneable, ISerializableInfo {
		private const byte FieldsStreamVersion = 1;

		private double wavelength;
		private PhysicalFiberCharacteristics fiberCharacteristics;

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalCharacteristics"/> class.
		/// </summary>
		public OpticalCharacteristics() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalCharacteristics"/> class.
		/// </summary>
		/// <param name="info">The serialization info (implementation of the <see cref="ISerializationInfo"/> interface).</param>
		/// <param name="context">The serialization context.</param>
		[CLSCompliant(false)]
		protected OpticalCharacteristics(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			try {
				// On a SerializationException the remaining fields keep their defaults instead of
				// failing the whole load.
				wavelength = (double)info.GetDouble("wavelength");
				fiberCharacteristics = (PhysicalFiberCharacteristics)info.GetValue("fiberCharacteristics", typeof(PhysicalFiberCharacteristics));
			} catch (SerializationException) {//Just forget data in version > 1.
			}
		}

		/// <summary>
		/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			info.AddValue("wavelength", wavelength);
			info.AddValue("fiberCharacteristics", fiberCharacteristics);
		}


		#region ICloneable Members

		internal static void WriteTo(OpticalCharacteristics oc, BinaryWriter bw) {
			if (oc != null) {
				// A version byte of 0 marks a null object; CreateFrom returns null for it.
				bw.Write(FieldsStreamVersion);
				bw.Write(oc.wavelength);
				PhysicalFiberCharacteristics.WriteTo(oc.fiberCharacteristics, bw);
			} else {
				bw.Write((byte)0);
			}
		}

		internal static OpticalCharacteristics CreateFrom(BinaryReader br) {
			OpticalCharacteristics oc = null;
			using (FsReader cmpReader = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion)) {
				// Version 0 means WriteTo stored a null object, so nothing more is read.
				if (cmpReader.Version > 0) {
					oc = new OpticalCharacteristics();
					oc.wavelength = br.ReadDouble();
					oc.fiberCharacteristics = PhysicalFiberCharacteristics.CreateFrom(br);
					// Skips any trailing data beyond the fields this version reads.
					cmpReader.Align();
				}
			}
			return oc;
		}

		/// <summary>
		/// Clones the object.
		/// </summary>
		/// <returns>A new copy of this object.</returns>
		public virtual object Clone() {
			// MemberwiseClone shares the fiber characteristics object, so it is cloned separately
			// to keep the copy independent.
			OpticalCharacteristics clone = (OpticalCharacteristics)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}
		/// <summary>
		/// Clones the reference members only.
		/// </summary>
		protected virtual void CloneReferenceMembers() {
			if (fiberCharacteristics != null) {
				fiberCharacteristics = (PhysicalFiberCharacteristics)fiberCharacteristics.Clone();
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the wavelength.
		/// </summary>
		[Unit(Unit.m)]
		public double Wavelength {
			get { return wavelength; }
			set { wavelength = value; }
		}

		/// <summary>
		/// Gets or sets the fiber characteristics;
		/// </summary>
		public PhysicalFiberCharacteristics FiberCharacteristics {
			get { return fiberCharacteristics; }
			set { fiberCharacteristics = value; }
		}
		#endregion

	}
}
