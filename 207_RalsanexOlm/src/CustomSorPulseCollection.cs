using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olm
{
	/// <summary>
	/// CustomSorPulseCollection. It is a strongly typed list of <see cref="CustomSorPulse"/> to Build Custom Sor Test.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "OlmCustomSorPulseCollection")]
	public class CustomSorPulseCollection : Collection<CustomSorPulse>, System.ICloneable, Ralsanex.Kernos.ISerializableInfo, IDeserializationCallback
	{
		#region Fields

		[NonSerialized]
		private CustomSorPulse[] loadedItems;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public CustomSorPulseCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// It initializes the collection with the contents of "list" argument.
		/// </summary>
		/// <param name="list">List of <see cref="CustomSorPulse"/></param>
		public CustomSorPulseCollection(IList<CustomSorPulse> list)
			: base(list)
		{
		}

		#endregion

		/// <summary>
		/// SortByMaxLinkLength
		/// </summary>
		/// <returns>CustomSorPulseCollection</returns>
		public CustomSorPulseCollection SortByMaxLinkLength()
		{
			// Sorts a copy of the items and returns a new collection; this collection keeps its
			// order. List.Sort is not stable, so pulses with equal MaxLength may come back in any
			// order.
			List<CustomSorPulse> list = new List<CustomSorPulse>(this.Items);

			// The list was just constructed, so this check is always true.
			if (list != null)
				list.Sort((x1, x2) => x1.MaxLength.CompareTo(x2.MaxLength));

			CustomSorPulseCollection csp = new CustomSorPulseCollection(list);
			return csp;
		}

		/// <summary>
		/// SortPulseWidth
		/// </summary>
		/// <returns>CustomSorPulseCollection</returns>
		public CustomSorPulseCollection SortPulseWidth()
		{
			// Sorts a copy in ascending pulse order and leaves this collection unchanged. A NaN
			// pulse compares below every number, so it sorts first.
			List<CustomSorPulse> list = new List<CustomSorPulse>(this.Items);

			if (list != null)
				list.Sort((x1, x2) => x1.Pulse.CompareTo(x2.Pulse));

			CustomSorPulseCollection csp = new CustomSorPulseCollection(list);
			return csp;
		}

		/// <summary>
		/// Wavelength list
		/// </summary>
		/// <returns>List<double></returns>
		public List<double> WavelengthList()
		{
			// NaN wavelengths are skipped, so the result can be shorter than the collection.
			// Duplicate wavelengths are kept, one entry per pulse.
			List<double> result = new List<double>();

			foreach (CustomSorPulse item in this)
			{
				if (!Double.IsNaN(item.Wavelength))
					result.Add(item.Wavelength);
			}

			return result;
		}

		/// <summary>
		/// Find the longer pulse.
		/// </summary>
		/// <returns>CustomSorPulse</returns>
		public CustomSorPulse FindLongerPulse()
		{
			// Returns null on an empty collection. The first item is taken as the seed even when
			// its pulse is NaN, and since every comparison with NaN is false, a NaN seed is never
			// replaced.
			if (this.Items.Count == 0)
				return null;

			CustomSorPulse result = this.Items[0];

			for (Int32 i = 1; i < this.Items.Count; i++)
			{
				CustomSorPulse temp = this.Items[i];

				if ((temp.Pulse > result.Pulse) && !(Double.IsNaN(temp.Pulse)))
					result = temp;
			}

			return result;
		}

		/// <summary>
		/// Find the longer pulse.
		/// </summary>
		/// <returns>CustomSorPulse</returns>
		public CustomSorPulse FindLongerPulse(double wavelength, double epsilon)
		{
			// Only pulses whose wavelength lies strictly within epsilon of the given value are
			// counted. For example, with wavelength 1550 and epsilon 1, 1549.5 matches and 1551
			// does not. NaN pulses are skipped, and the result is null if nothing matches.
			CustomSorPulse result = null;

			for (Int32 i = 0; i < this.Items.Count; i++)
			{
				if ((Math.Abs(this.Items[i].Wavelength - wavelength) < epsilon)
					&& !(Double.IsNaN(this.Items[i].Pulse)))
				{
					if (result == null)
					{
						result = this.Items[i];
					}
					else
					{
						// On equal pulses the first match is kept.
						result = this.Items[i].Pulse > result.Pulse ? this.Items[i] : result;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Find the longer pulse not NaN.
		/// </summary>
		/// <returns>CustomSorPulse</returns>
		public CustomSorPulse FindLongerPulseNotNaN()
		{
			if (this.Items.Count == 0)
				return null;

			// Advances J to the first item whose pulse is not NaN; the loop body is empty on
			// purpose.
			Int32 J;
			for (J = 0; J < this.Items.Count && Double.IsNaN(this.Items[J].Pulse); J++) ;

			// Every pulse is NaN, so there is no valid candidate.
			if (J >= this.Items.Count)
				return null;

			CustomSorPulse result = this.Items[J];

			// Scanning again from index 1 is harmless, because any item before J has a NaN pulse
			// and can never win.
			for (Int32 i = 1; i < this.Items.Count; i++)
			{
				CustomSorPulse temp = this.Items[i];

				if ((temp.Pulse > result.Pulse) && !(Double.IsNaN(temp.Pulse)))
					result = temp;
			}

			return result;
		}

		/// <summary>
		/// Find the shorter pulse.
		/// </summary>
		/// <returns>CustomSorPulse</returns>
		public CustomSorPulse FindShorterPulse()
		{
			if (this.Items.Count == 0)
				return null;

			// A NaN seed is never replaced, and a NaN pulse later in the list never wins either.
			CustomSorPulse result = this.Items[0];

			for (Int32 i = 1; i < this.Items.Count; i++)
			{
				CustomSorPulse temp = this.Items[i];

				if (temp.Pulse < result.Pulse)
					result = temp;
			}

			return result;
		}

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// Deep copy: each item is cloned, and null entries stay null at the same position.
			CustomSorPulseCollection clone = new CustomSorPulseCollection();

			foreach (CustomSorPulse loopItem in this.Items)
			{
				if (loopItem != null)
				{
					clone.Add((CustomSorPulse)loopItem.Clone());
				}
				else
				{
					clone.Add(loopItem);
				}
			}

			return clone;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="info"/> is <c>null</c>.</exception>
		[System.CLSCompliant(false)]
		protected CustomSorPulseCollection(Ralsanex.Kernos.ISerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			// Items are held aside here and only added to the collection in OnDeserialized, after
			// the object graph is complete.
			this.loadedItems = (CustomSorPulse[])info.GetValue("items",
				typeof(CustomSorPulse[]));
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
		[System.CLSCompliant(false)]
		public virtual void GetObjectData(Ralsanex.Kernos.ISerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			// Items are written as a plain array under the key "items", which the deserialization
			// constructor reads back.
			CustomSorPulse[] itemsToSerialize = new CustomSorPulse[this.Count];
			this.CopyTo(itemsToSerialize, 0);
			info.AddValue("items", itemsToSerialize);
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
				foreach (CustomSorPulse item in this.loadedItems)
				{
					this.Add(item);
				}

				// Clearing the buffer makes a second callback add nothing, so items are not
				// duplicated when both OnDeserialization and the OnDeserialized hook run.
				this.loadedItems = null;
			}
		}

		#endregion Serialization
	}
}
