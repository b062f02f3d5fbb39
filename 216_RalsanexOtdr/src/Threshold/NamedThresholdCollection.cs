using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Otdr.Threshold;

/// <summary>
/// Represents a serializable collection of <see cref="NamedThreshold"/> objects.
/// </summary>
[Serializable]
[CollectionDataContract(Name = "OtdrNamedThresholdCollection")]
public class NamedThresholdCollection : Collection<NamedThreshold>, ICloneable, ISerializableInfo, IDeserializationCallback
{
	[NonSerialized]
	NamedThreshold[] loadedItems;

	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	public NamedThresholdCollection() {
	}
	/// <summary>
	/// Initializes a new instance of the class wrapping the specified list.
	/// </summary>
	/// <param name="list">
	/// The list that is wrapped by the new collection.
	/// </param>
	public NamedThresholdCollection(IList<NamedThreshold> list)
		: base(list) {
	}

	[CLSCompliant(false)]
	protected NamedThresholdCollection(ISerializationInfo info, StreamingContext context) {
		if (info == null) {
			throw new ArgumentNullException("info");
		}
		// Items are only held here; they are added to the collection once deserialization
		// completes, in OnDeserialized.
		this.loadedItems = (NamedThreshold[])info.GetValue("items", typeof(NamedThreshold[]));
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void OnDeserialization(object sender) {
		// Reached through IDeserializationCallback; shares the same replay logic as the
		// [OnDeserialized] path, and the null check there makes a second call do nothing.
		this.OnDeserialized(new StreamingContext());
	}
	[OnDeserialized]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal void OnDeserialized(StreamingContext context) {
		if (this.loadedItems != null) {
			foreach (NamedThreshold item in this.loadedItems) {
				this.Add(item);
			}
			// Clearing the buffer keeps a later callback from adding the same items twice.
			this.loadedItems = null;
		}
	}

	#region ISerializableInfo Members
	[CLSCompliant(false)]
	public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
		if (info == null) {
			throw new ArgumentNullException("info");
		}
		// Stored as a plain array under "items", the key the deserializing constructor reads back.
		NamedThreshold[] items = new NamedThreshold[this.Count];
		this.CopyTo(items, 0);
		info.AddValue("items", items);
	}
	#endregion

	#region ICloneable Members
	public virtual object Clone() {
		NamedThresholdCollection coll = new NamedThresholdCollection();
		foreach (NamedThreshold item in this) {
			// Null entries are kept in place, so the clone has the same count and order as the
			// source.
			if (item != null) {
				coll.Add((NamedThreshold)item.Clone());
			} else {
				coll.Add(item);
			}
		}
		return coll;
	}
	#endregion

	/// <summary>
	/// Retrieves the threshold value associated with the specified threshold name.
	/// </summary>
	/// <param name="name">
	/// The name of the threshold to search for.
	/// </param>
	/// <returns>
	/// A <see cref="ThresholdValue"/> object if the threshold exists; otherwise, null.
	/// </returns>
	public ThresholdValue FindThreshold(string name) {
		foreach (NamedThreshold item in this.Items) {
			// Names match without regard to case, and the first match wins when names repeat. An
			// item with a null Name throws here.
			if (item.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) {
				return item.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Retains only the thresholds in the collection whose names are specified in
	/// the names array. If a name is missing a new item will be created. This
	/// renders the collection sorted as specified in the names array.
	/// </summary>
	/// <param name="names">
	/// An array with intended threshold names.
	/// </param>
	/// <param name="defaultValue">
	/// The default Threshold used to fill missing Threshold values.
	/// </param>
	public void CleanCollection(IEnumerable<string> names, ThresholdValue defaultValue) {
		NamedThresholdCollection coll = new NamedThresholdCollection();
		// The result follows the order of names; a duplicate name adds the same item again, and
		// items whose names are not listed are dropped.
		foreach (string name in names) {
			bool found = false;
			foreach (NamedThreshold item in this) {
				if (item.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) {
					coll.Add(item);
					found = true;
					break;
				}
			}
			if (!found) {
				NamedThreshold threshold = new NamedThreshold {Name = name};
				if (defaultValue != null) {
					// Each new item gets its own copy of the default, so editing one does not
					// change the others. With a null default, Value stays unset.
					threshold.Value = (ThresholdValue)defaultValue.Clone();
				}
				coll.Add(threshold);
			}
		}
		// The list is rebuilt in place so references to this collection stay valid.
		this.Clear();
		foreach (NamedThreshold item in coll) {
			this.Add(item);
		}
	}

	/// <summary>
	/// Rename an item in the collection.
	/// </summary>
	/// <param name="currentName">The current name.</param>
	/// <param name="newName">The new name.</param>
	public void RenameItem(string currentName, string newName) {
		// Every item with a matching name is renamed, not only the first.
		foreach (NamedThreshold item in this) {
			if (item.Name.Equals(currentName, StringComparison.OrdinalIgnoreCase)) {
				item.Name = newName;
			}
		}
	}

	/// <summary>Set if threshold values are applicables</summary>
	public void ApplyAll(bool applicable) {
		foreach (NamedThreshold threshold in this.Items) {
			if (threshold.Value != null) {
				threshold.Value.Applicable = applicable;
			}
		}
	}
}
