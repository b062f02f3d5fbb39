using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Olm
{
	/// <summary>
	/// HrdCollection. It is a strongly typed list of <see cref="Hrd"/> to manage parameters of
	/// hardware configuration.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "OlmHrdCollection")]
	public class HrdCollection : Collection<Hrd>, ICloneable, Kernos.ISerializableInfo,
		IDeserializationCallback
	{
		#region Fields

		[NonSerialized]
		private Hrd[] loadedItems;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public HrdCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// It initializes the collection with the contents of "list" argument.
		/// </summary>
		/// <param name="list">List of <see cref="Hrd"/></param>
		public HrdCollection(IList<Hrd> list)
			: base(list)
		{
		}

		#endregion Constructors

		#region Serialization

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="info"/> is <c>null</c>.</exception>
		[CLSCompliant(false)]
		protected HrdCollection(Kernos.ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			// Buffered here and added to the collection in OnDeserialized.
			this.loadedItems = (Hrd[])info.GetValue("items",
				typeof(Hrd[]));
		}

		/// <summary>
		/// Implements <see cref="System.Runtime.Serialization.IDeserializationCallback"/>
		/// and is called when deserialization is complete.
		/// </summary>
		/// <param name="sender">unused.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			this.OnDeserialized(new StreamingContext());
		}

		/// <summary>
		/// Automatically called when deserialization is complete to add
		/// the deserialized items to the collection.
		/// </summary>
		/// <param name="context">unused.</param>
		[OnDeserialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OnDeserialized(StreamingContext context)
		{
			if (this.loadedItems != null)
			{
				foreach (Hrd item in this.loadedItems)
				{
					this.Add(item);
				}

				// Cleared so that repeated callbacks do not add the items twice.
				this.loadedItems = null;
			}
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data
		/// needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/>
		/// to populate with data.</param>
		/// <param name="context">The destination (see
		/// <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this
		/// serialization.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="info"/> is <c>null</c>.</exception>
		/// <exception cref="T:System.Security.SecurityException">
		/// The caller does not have the required permission.
		/// </exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(Kernos.ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			// Stored under the key "items", which must match the deserialization constructor.
			Hrd[] itemsToSerialize = new Hrd[this.Count];
			this.CopyTo(itemsToSerialize, 0);
			info.AddValue("items", itemsToSerialize);
		}

		#endregion Serialization

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			HrdCollection clone = new HrdCollection();

			foreach (Hrd loopItem in this.Items)
			{
				if (loopItem != null)
				{
					clone.Add((Hrd)loopItem.Clone());
				}
				else
				{
					clone.Add(loopItem);
				}
			}

			return clone;
		}

		#endregion

		#region Funcs & Procs

		/// <summary>
		/// Add a range of Hrd
		/// </summary>
		/// <param name="items">Hrd's list</param>
		public void AddRange(IEnumerable<Hrd> items)
		{
			if (items != null)
				foreach (Hrd hrd in items)
				{
					this.Add(hrd);
				}
		}

		/// <summary>
		/// Sort this collection by the position attribute.
		/// </summary>
		public void SortByPosition()
		{
			// Pairs each position with its original index so the Hrd objects can be reordered
			// after sorting by key.
			List<KeyValuePair<double, int>> pairList = new List<KeyValuePair<double, int>>(this.Count);

			for (int i = 0; i < this.Count; i++)
			{
				pairList.Add(new KeyValuePair<double, int>(this[i].Position, i));
			}

			// The sort is not stable, so entries with equal positions may change relative order. A
			// NaN position sorts first.
			pairList.Sort(SortKeyValues);

			HrdCollection sortedHrdCollection = new HrdCollection();

			for (int i = 0; i < this.Count; i++)
			{
				sortedHrdCollection.Add(this[pairList[i].Value]);
			}

			// The collection is rebuilt in place, so existing references to this instance see the
			// new order.
			this.Clear();

			for (int i = 0; i < sortedHrdCollection.Count; i++)
			{
				this.Add(sortedHrdCollection[i]);
			}
		}

		/// <summary>
		/// A sorting method ordering by key.
		/// </summary>
		/// <param name="obj1">
		/// The first KeyValuePair to compare.
		/// </param>
		/// <param name="obj2">
		/// The second KeyValuePair to compare.
		/// </param>
		/// <returns>
		/// -1 if key in first object is lesser, 0 if key are equals, 1 if key is greater.
		/// </returns>
		internal static int SortKeyValues(KeyValuePair<double, int> obj1, KeyValuePair<double, int> obj2)
		{
			return obj1.Key.CompareTo(obj2.Key);
		}

		/// <summary>
		/// Return Hrd Type Variety
		/// </summary>
		/// <param name="installedOnly">True = return installed HRD; False = return also indetified HRD</param>
		/// <returns>A HrdCollection</returns>
		/// <summary>
		/// Return the Hrd type variety of the collection, identified HRD included (as GetHrdTypeVariety(false)).
		/// </summary>
		public HrdCollection GetInstalledHrdTypeVariety()
		{
			return this.GetHrdTypeVariety(false);
		}

		public HrdCollection GetHrdTypeVariety(bool installedOnly)
		{
			HrdCollection result = new HrdCollection();

			foreach (Hrd hrd in this)
			{
				// Reads as: skip an entry only when installedOnly is set and the Hrd is not
				// present on line.
				if (!(!hrd.IsPresentOnLine && installedOnly))
				{
					bool yet = true;

					// Keeps only the first Hrd of each type, so the scan grows quadratically with
					// the number of distinct types.
					foreach (Hrd item in result)
						if (hrd.IsSameType(item))
						{
							yet = false;
							break;
						}
					if (yet)
						result.Add((Hrd)hrd.Clone());
				}
			}

			return result;
		}

		#endregion
	}
}
