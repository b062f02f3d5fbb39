/*
 * A list of per-wavelength results that can be rebuilt from keyed serialization or from the binary
 * fields stream written by WriteTo. Keyed loading buffers the items in loadedItems and adds them
 * only in OnDeserialization. Binary loading reads a version byte, a 16-bit count and that many
 * items. FindByWavelength returns the first entry whose wavelength matches.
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
	public class SimplexSideBySideTwoCordsResultsCollection : Collection<SimplexSideBySideTwoCordsResults>, ICloneable, ISerializableInfo, IDeserializationCallback {
		private const byte FieldsStreamVersion = 1;
		[NonSerialized]
		private SimplexSideBySideTwoCordsResults[] loadedItems;

		public SimplexSideBySideTwoCordsResultsCollection() {
		}

		public SimplexSideBySideTwoCordsResultsCollection(IList<SimplexSideBySideTwoCordsResults> list)
			: base(list) {
		}

		[CLSCompliant(false)]
		protected SimplexSideBySideTwoCordsResultsCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			// Items are held aside here and added in OnDeserialization, which runs after the
			// object graph has been deserialized.
			loadedItems = (SimplexSideBySideTwoCordsResults[])info.GetValue("items", typeof(SimplexSideBySideTwoCordsResults[]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// Clearing loadedItems afterwards means a repeated callback adds nothing.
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

			var items = new SimplexSideBySideTwoCordsResults[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}

		/// <summary>
		/// A null collection is a single 0 byte. Otherwise come the version, the count as a short
		/// and then each item, with null items written as their own 0 byte.
		/// </summary>
		internal static void WriteTo(SimplexSideBySideTwoCordsResultsCollection coll, BinaryWriter bw) {
			if (coll != null) {
				bw.Write(FieldsStreamVersion);
				bw.Write((short)coll.Count);
				foreach (var item in coll)
					SimplexSideBySideTwoCordsResults.WriteTo(item, bw);
			} else
				bw.Write((byte)0);
		}

		internal static SimplexSideBySideTwoCordsResultsCollection CreateFrom(BinaryReader br) {
			SimplexSideBySideTwoCordsResultsCollection coll = null;
			using (var fr = new FsReader(br, 1, FieldsStreamVersion)) {
				if (fr.Version > 0) {
					coll = new SimplexSideBySideTwoCordsResultsCollection();
					// The count is a signed 16-bit value; each item read may be null when its
					// version byte was 0.
					int count = br.ReadInt16();
					for (int i = 0; i < count; ++i)
						coll.Add(SimplexSideBySideTwoCordsResults.CreateFrom(br));
					fr.Align();
				}
			}
			return coll;
		}

		/// <summary>
		/// Deep copy: each non-null item is cloned, and null entries are kept in place.
		/// </summary>
		public virtual object Clone() {
			var coll = new SimplexSideBySideTwoCordsResultsCollection();
			foreach (SimplexSideBySideTwoCordsResults item in Items) {
				if (item != null)
					coll.Add((SimplexSideBySideTwoCordsResults)item.Clone());
				else
					coll.Add(item);
			}

			return coll;
		}

		/// <summary>
		/// Compares through Wavelength rather than raw doubles, skips null items and returns the
		/// first match, or null.
		/// </summary>
		public SimplexSideBySideTwoCordsResults FindByWavelength(double wavelength) {
			var wl = new Wavelength(wavelength);
			foreach (var item in this) {
				if (item != null && wl == (Wavelength)item.Wavelength)
					return item;
			}
			return null;
		}
	} // class SimplexSideBySideTwoCordsResultsCollection
} // namespace Ralsanex.Oltsx
