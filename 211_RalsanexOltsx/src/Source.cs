/*
 * Holds a source's wavelength, type, exact wavelength, reflectance values and a modulation
 * collection, with SourceCollection keeping a list of them. Both types offer keyed serialization
 * plus a versioned binary form. Source.WriteTo and CreateFrom handle one item with a positional
 * layout, and SourceCollection.ToByteArray and FromByteArray wrap the items in a byte array with a
 * version byte and a 16-bit count. Cloning copies the modulations and each collection item deeply.
 */
#pragma warning disable 1591

namespace Ralsanex.Oltsx {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.Serialization;
	using Ralsanex.Kernos;

	[Serializable]
	public class Source : ICloneable, ISerializableInfo {
		private const byte FieldsStreamVersion = 1;
		private double wavelength;
		private SourceModulationCollection modulations;
		private SourceType type;
		private double exactWavelength;
		/// <summary>
		/// Reflectances start as NaN while the correction factor starts at 1.0. These defaults also
		/// remain when keyed loading stops at a missing key.
		/// </summary>
		private double internalReflectance = double.NaN;
		private double externalReflectance = double.NaN;
		private double reflectanceCorrectionFactor = 1.0;

		public Source() {
		}

		[CLSCompliant(false)]
		protected Source(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			// A missing key stops the block, and the remaining fields keep their defaults. If
			// modulations is among them, it stays null until the Modulations getter creates an
			// empty one.
			try {
				wavelength = info.GetDouble("wavelength");
				modulations = (SourceModulationCollection)info.GetValue("modulations", typeof(SourceModulationCollection));
				type = (SourceType)info.GetInt32("type");
				exactWavelength = info.GetDouble("exactWavelength");
				internalReflectance = info.GetDouble("internalReflectance");
				externalReflectance = info.GetDouble("externalReflectance");
				reflectanceCorrectionFactor = info.GetDouble("reflectanceCorrectionFactor");
			} catch (SerializationException) {
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("wavelength", wavelength);
			info.AddValue("modulations", modulations);
			// Type is stored as an int here but as a single byte in the binary stream.
			info.AddValue("type", (int)type);
			info.AddValue("exactWavelength", exactWavelength);
			info.AddValue("internalReflectance", internalReflectance);
			info.AddValue("externalReflectance", externalReflectance);
			info.AddValue("reflectanceCorrectionFactor", reflectanceCorrectionFactor);
		}

		/// <summary>
		/// The field order here defines the binary layout that CreateFrom reads back. Modulations
		/// come last through their own WriteTo, which is handed the field even when it is null.
		/// </summary>
		internal static void WriteTo(Source src, BinaryWriter bw) {
			if (src != null) {
				bw.Write(FieldsStreamVersion);
				bw.Write(src.wavelength);
				bw.Write((byte)src.type);
				bw.Write(src.exactWavelength);
				bw.Write(src.internalReflectance);
				bw.Write(src.externalReflectance);
				bw.Write(src.reflectanceCorrectionFactor);
				SourceModulationCollection.WriteTo(src.modulations, bw);
			} else
				bw.Write((byte)0);
		}

		/// <summary>
		/// Returns null for a version byte of 0. Otherwise the fields are read in WriteTo's order,
		/// with type taken from one byte.
		/// </summary>
		internal static Source CreateFrom(BinaryReader br) {
			Source src = null;
			using (var fr = new FsReader(br, 1, FieldsStreamVersion)) {
				if (fr.Version > 0) {
					src = new Source();
					src.wavelength = br.ReadDouble();
					src.type = (SourceType)br.ReadByte();
					src.exactWavelength = br.ReadDouble();
					src.internalReflectance = br.ReadDouble();
					src.externalReflectance = br.ReadDouble();
					src.reflectanceCorrectionFactor = br.ReadDouble();
					src.modulations = SourceModulationCollection.CreateFrom(br);

					fr.Align();
				}
			}
			return src;
		}

		public virtual object Clone() {
			var ret = (Source)MemberwiseClone();
			ret.CloneReferenceMembers();
			return ret;
		}

		/// <summary>
		/// Only modulations is a reference member; the doubles and the enum are already copied by
		/// MemberwiseClone.
		/// </summary>
		protected virtual void CloneReferenceMembers() {
			if (modulations != null)
				modulations = (SourceModulationCollection)modulations.Clone();
		}

		[Unit(Unit.um)]
		public double Wavelength {
			get { return wavelength; }
			set { wavelength = value; }
		}

		/// <summary>
		/// Never returns null: an empty collection is created and kept on first read.
		/// </summary>
		public SourceModulationCollection Modulations {
			get {
				if (modulations == null)
					modulations = new SourceModulationCollection();

				return modulations;
			}
			set { modulations = value; }
		}

		public SourceType Type {
			get { return type; }
			set { type = value; }
		}
		[Unit(Unit.um)]
		public double ExactWavelength {
			get { return exactWavelength; }
			set { exactWavelength = value; }
		}

		public double InternalReflectance {
			get { return internalReflectance; }
			set { internalReflectance = value; }
		}

		public double ExternalReflectance {
			get { return externalReflectance; }
			set { externalReflectance = value; }
		}

		public double ReflectanceCorrectionFactor {
			get { return reflectanceCorrectionFactor; }
			set { reflectanceCorrectionFactor = value; }
		}
	} // class Source

	[Serializable]
	public class SourceCollection : Collection<Source>, ICloneable, ISerializableInfo, IDeserializationCallback {
		private const byte FieldsStreamVersion = 1;
		[NonSerialized]
		private Source[] loadedItems;

		public SourceCollection() {
		}

		public SourceCollection(IList<Source> list)
			: base(list) {
		}

		[CLSCompliant(false)]
		protected SourceCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			loadedItems = (Source[])info.GetValue("items", typeof(Source[]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			if (loadedItems != null) {
				foreach (var item in loadedItems)
					Add(item);
				loadedItems = null;
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			var items = new Source[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}

		/// <summary>
		/// Returns null for a null collection instead of a 0 version byte, and FromByteArray maps
		/// null back to null. A null item inside is written as a single 0 byte.
		/// </summary>
		internal static byte[] ToByteArray(SourceCollection coll) {
			if (coll != null) {
				using (var ms = new MemoryStream()) {
					using (var bw = new BinaryWriter(ms)) {
						bw.Write(FieldsStreamVersion);
						bw.Write((short)coll.Count);
						foreach (var item in coll)
							Source.WriteTo(item, bw);
						return ms.ToArray();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the version from the array itself; a version of 0 or a null array gives null. Each
		/// item is read with Source.CreateFrom, so an item whose version byte is 0 becomes a null
		/// entry.
		/// </summary>
		internal static SourceCollection FromByteArray(byte[] bytes) {
			SourceCollection coll = null;
			if (bytes != null) {
				using (var fr = new FsReader(bytes, 1, FieldsStreamVersion)) {
					if (fr.Version > 0) {
						var br = fr.BinaryReader;
						coll = new SourceCollection();
						int count = br.ReadInt16();
						for (int i = 0; i < count; ++i)
							coll.Add(Source.CreateFrom(br));
						fr.Align();
					}
				}
			}
			return coll;
		}

		/// <summary>
		/// Deep copy: non-null items are cloned, and null entries are kept.
		/// </summary>
		public virtual object Clone() {
			var coll = new SourceCollection();
			foreach (Source item in Items) {
				if (item != null)
					coll.Add((Source)item.Clone());
				else
					coll.Add(item);
			}

			return coll;
		}

		/// <summary>
		/// Returns the first item whose wavelength equals the argument once both go through
		/// Wavelength, or null when none match.
		/// </summary>
		public Source FindByWavelength([Unit(Unit.um)] double wavelength) {
			Wavelength wl = new Wavelength(wavelength);
			foreach (var item in Items) {
				if (wl == (Wavelength)item.Wavelength)
					return item;
			}
			return null;
		}
	}
} // namespace Ralsanex.Oltsx
