using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx.Thresholds;

namespace Ralsanex.Oltsx {
	/// <summary>
	/// Collection of test configurations of the Olts-xx instrument.
	/// </summary>
	[Serializable]
	public class OltsTestConfigurationCollection : Collection<OltsTestConfiguration>, ICloneable, ISerializableInfo, IDeserializationCallback {
		/// <summary>
		/// Holds the items read by the serialization constructor until OnDeserialization adds them,
		/// because the items themselves may not be fully deserialized when the constructor runs.
		/// </summary>
		[NonSerialized]
		private OltsTestConfiguration[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="OltsTestConfigurationCollection"/> class.
		/// </summary>
		public OltsTestConfigurationCollection() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OltsTestConfigurationCollection"/> class.
		/// </summary>
		/// <param name="list">The items.</param>
		public OltsTestConfigurationCollection(IList<OltsTestConfiguration> list) : base(list) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OltsTestConfigurationCollection"/> class.
		/// </summary>
		/// <param name="info">The serialization info (implementation of the <see cref="ISerializationInfo"/> interface).</param>
		/// <param name="context">The serialization context.</param>
		[CLSCompliant(false)]
		protected OltsTestConfigurationCollection(ISerializationInfo info, StreamingContext context) {
			// Only stores the array here; adding the items is deferred to OnDeserialization.
			loadedItems = (OltsTestConfiguration[])info.GetValue("items", typeof(OltsTestConfiguration[]));
		}

		/// <summary>
		/// Should not be used (implementation of the <see cref="IDeserializationCallback"/> interface).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// Null when the collection was not built by deserialization, or after the items were
			// already added once, so a second callback adds nothing.
			if (loadedItems != null) {
				foreach (OltsTestConfiguration item in loadedItems) {
					Add(item);
				}

				// Cleared so the staged array is not kept alive and a repeated callback does not
				// duplicate the items.
				loadedItems = null;
			}
		}

		/// <summary>
		/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			// Items are written as a plain array under "items", the same name and type the
			// serialization constructor reads back.
			OltsTestConfiguration[] array = new OltsTestConfiguration[Count];
			CopyTo(array, 0);
			info.AddValue("items", array);
		}


		/// <summary>
		/// Gets or sets the <see cref="OltsTestConfiguration"/> associated to the given key.
		/// </summary>
		public OltsTestConfiguration this[string key] {
			// Returns the first match, or null when no item has the key; duplicate keys are not
			// prevented, so later duplicates are unreachable here.
			get { return Items.FirstOrDefault((i) => i.Key == key); }
			set {
				// Setting an unknown key appends the value; setting a known one replaces the first
				// item with that key in place, keeping its position.
				OltsTestConfiguration old = this[key];
				if (old != null) {
					int index = Items.IndexOf(old);
					Items[index] = value;
				} else {
					Items.Add(value);
				}
			}
		}

		/// <summary>
		/// Replaces the <see cref="OltsTestConfiguration"/> identified by the given key (if any) by the given value.
		/// </summary>
		/// <returns>Returns <c>false</c> if the key was not found.</returns>
		/// <param name="key">The configuration key.</param>
		/// <param name="config">The <see cref="OltsTestConfiguration"/> to replace the current one, if any.</param>
		public bool Replace(string key, OltsTestConfiguration config) {
			// Unlike the indexer setter, an unknown key leaves the collection unchanged and
			// returns false.
			OltsTestConfiguration old = this[key];
			if (old != null) {
				int index = Items.IndexOf(old);
				Items[index] = config;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns <c>true</c> if the collection contains an element with the specified key.
		/// </summary>
		/// <param name="key">The key of the element.</param>
		public bool ContainsKey(string key) {
			return Items.Any((i) => i.Key == key);
		}

		/// <summary>
		/// Compares names with the default string equality, so the match is ordinal and
		/// case-sensitive.
		/// </summary>
		public bool ContainsName(string name) {
			return Items.Any((i) => i.Name == name);
		}

		/// <summary>
		/// Returns the first item with the name, or null when none matches.
		/// </summary>
		public OltsTestConfiguration FindByName(string name) {
			return Items.FirstOrDefault((i) => i.Name == name);
		}


		#region ICloneable Members

		/// <summary>
		/// Clones the collection objectively.
		/// </summary>
		/// <returns>
		/// A new a copy of this collection.
		/// </returns>
		public virtual object Clone() {
			OltsTestConfigurationCollection other = new OltsTestConfigurationCollection();
			foreach (OltsTestConfiguration item in Items) {
				// Null entries are kept as null so the clone has the same count and order as the
				// source.
				if (item != null) {
					other.Add((OltsTestConfiguration)item.Clone());
				} else {
					other.Add(item);
				}
			}
			return other;
		}

		#endregion

		#region Sorting

		/// <summary>
		/// Sorts a copy and refills Items, so the order follows OltsTestConfiguration's own
		/// comparison; it throws if that type does not provide one.
		/// </summary>
		public void Sort() {
			List<OltsTestConfiguration> list = new List<OltsTestConfiguration>(Items);
			list.Sort();
			Items.Clear();
			foreach (OltsTestConfiguration item in list) {
				Items.Add(item);
			}
		}

		/// <summary>
		/// Same refill approach as Sort, using the name comparer instead of the default order.
		/// </summary>
		public void SortByName() {
			List<OltsTestConfiguration> list = new List<OltsTestConfiguration>(Items);
			list.Sort(new OltsTestConfiguration.NameComparer());
			Items.Clear();
			foreach (OltsTestConfiguration item in list) {
				Items.Add(item);
			}
		}
		#endregion
	}
}
