using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	#region UnidirSideBySideTwoCordsResultsCollection

	[Serializable]
	public class UnidirSideBySideTwoCordsResultsCollection : Collection<UnidirSideBySideTwoCordsResults>, ICloneable, ISerializableInfo, IDeserializationCallback
	{

		#region Public constructors

		/// <summary>
		/// loadedItems is only used during deserialization and stays null otherwise.
		/// </summary>
		public UnidirSideBySideTwoCordsResultsCollection()
		{
			this.loadedItems = null;
		}

		public UnidirSideBySideTwoCordsResultsCollection(IList<UnidirSideBySideTwoCordsResults> list)
			: base(list)
		{
			this.loadedItems = null;
		}

		#endregion //Public constructors

		#region Serialization support

		/// <summary>
		/// The stored array is only kept here. Its elements are added to the collection later, in
		/// OnDeserialization.
		/// </summary>
		[CLSCompliant(false)]
		protected UnidirSideBySideTwoCordsResultsCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			this.loadedItems = (UnidirSideBySideTwoCordsResults[])info.GetValue("items", typeof(UnidirSideBySideTwoCordsResults[]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// Clearing loadedItems afterwards means a repeated call adds nothing, so items are
			// never added twice.
			if (this.loadedItems != null)
			{
				foreach (UnidirSideBySideTwoCordsResults row in loadedItems)
				{
					this.Add(row);
				}

				this.loadedItems = null;
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Items are stored as one array under the key items, which the protected constructor
			// reads back.
			UnidirSideBySideTwoCordsResults[] items = new UnidirSideBySideTwoCordsResults[this.Count];
			this.CopyTo(items, 0);
			info.AddValue("items", items);
		}

		#endregion //Serialization support

		#region File format serialization support

		private const byte FieldsStreamVersion = 1;

		/// <summary>
		/// Layout: version byte, item count as Int16, then each item's own record. The count must
		/// fit in Int16 for CreateFrom to read all items back. A null collection writes a single
		/// zero byte.
		/// </summary>
		internal static void WriteTo(UnidirSideBySideTwoCordsResultsCollection coll, BinaryWriter bw)
		{
			if (coll != null)
			{
				bw.Write(FieldsStreamVersion);
				bw.Write((short)coll.Count);
				foreach (UnidirSideBySideTwoCordsResults item in coll)
				{
					// A null element writes its own zero byte, so CreateFrom puts null back in the
					// same position.
					UnidirSideBySideTwoCordsResults.WriteTo(item, bw);
				}
			}
			else
			{
				bw.Write((byte)0);
			}
		}

		internal static UnidirSideBySideTwoCordsResultsCollection CreateFrom(BinaryReader br)
		{
			UnidirSideBySideTwoCordsResultsCollection coll = null;

			// Returns null for version 0. Otherwise it reads the Int16 count, then that many item
			// records.
			using (FsReader fsr = new FsReader(br, FieldsStreamVersion, 1))
			{
				if (fsr.Version > 0)
				{
					coll = new UnidirSideBySideTwoCordsResultsCollection();
					// i holds the count read from the stream, and j counts the items read so far.
					for (short i = br.ReadInt16(), j = 0; j < i; j++)
					{
						coll.Add(UnidirSideBySideTwoCordsResults.CreateFrom(br));
					}

					fsr.Align();
				}
			}

			return coll;
		}

		#endregion //File format serialization support

		#region ICloneable interface support

		public virtual object Clone()
		{
			// Deep copy: each element is cloned. Null elements stay null in the same position, so
			// positions line up with the source.
			UnidirSideBySideTwoCordsResultsCollection coll = new UnidirSideBySideTwoCordsResultsCollection();
			foreach (UnidirSideBySideTwoCordsResults item in this.Items)
			{
				if (item != null)
					coll.Add((UnidirSideBySideTwoCordsResults)item.Clone());
				else
					coll.Add(item);
			}
			return coll;
		}
		#endregion

		#region Other members

		public UnidirSideBySideTwoCordsResults FindByWavelength(double wavelength)
		{
			// The argument and each stored Wavelength are converted to Wavelength and compared
			// with its == operator. Null elements are skipped, the first match is returned, and
			// the result is null if nothing matches.
			Wavelength wavelengthNominal = new Wavelength(wavelength);

			foreach (UnidirSideBySideTwoCordsResults item in this)
			{
				if (item != null && wavelengthNominal == (Wavelength)item.Wavelength)
					return item;
			}
			return null;
		}

		#endregion

		#region Member fields

		/// <summary>
		/// Holds the deserialized array only between the protected constructor and
		/// OnDeserialization.
		/// </summary>
		[NonSerialized]
		private UnidirSideBySideTwoCordsResults[] loadedItems;

		#endregion //Member fields

	}
	#endregion
}
