using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Threshold;

/// <summary>
/// Represents a serializable collection of <see cref="SplitterThreshold"/> objects.
/// </summary>
[Serializable]
[CollectionDataContract(Name = "OtdrSplitterThresholdCollection")]
public class SplitterThresholdCollection : Collection<SplitterThreshold>,
	ICloneable, ISerializableInfo, IDeserializationCallback
{
	[NonSerialized]
	SplitterThreshold[] loadedItems;

	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	public SplitterThresholdCollection() {
	}
	/// <summary>
	/// Initializes a new instance of the class wrapping the specified list.
	/// </summary>
	/// <param name="list">
	/// The list that is wrapped by the new collection.
	/// </param>
	public SplitterThresholdCollection(IList<SplitterThreshold> list)
		: base(list) {
	}

	[CLSCompliant(false)]
	protected SplitterThresholdCollection(ISerializationInfo info, StreamingContext context) {
		if (info == null) {
			throw new ArgumentNullException("info");
		}
		// Items are only held here and are added to the collection once deserialization completes.
		this.loadedItems = (SplitterThreshold[])info.GetValue("items", typeof(SplitterThreshold[]));
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void OnDeserialization(object sender) {
		this.OnDeserialized(new StreamingContext());
	}
	[OnDeserialized]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal void OnDeserialized(StreamingContext context) {
		// The buffer is cleared after the replay, so a second callback adds nothing.
		if (this.loadedItems != null) {
			foreach (SplitterThreshold item in this.loadedItems) {
				this.Add(item);
			}
			this.loadedItems = null;
		}
	}

	#region ISerializableInfo Members
	[CLSCompliant(false)]
	public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
		if (info == null) {
			throw new ArgumentNullException("info");
		}
		SplitterThreshold[] items = new SplitterThreshold[this.Count];
		this.CopyTo(items, 0);
		info.AddValue("items", items);
	}
	#endregion

	#region ICloneable Members
	public virtual object Clone() {
		SplitterThresholdCollection coll = new SplitterThresholdCollection();
		foreach (SplitterThreshold item in this) {
			// Null entries are copied as null to keep the count and order.
			if (item != null) {
				coll.Add((SplitterThreshold)item.Clone());
			} else {
				coll.Add(item);
			}
		}
		return coll;
	}
	#endregion

	/// <summary>
	/// Retrieves the splitter threshold associated with the specified ratio.
	/// </summary>
	/// <param name="ratio">
	/// An integer value specifying the splitting ratio to search for.
	/// </param>
	/// <returns>
	/// A <see cref="SplitterThreshold"/> object if the threshold exists; otherwise, null.
	/// </returns>
	public SplitterThreshold FindByRatio(int ratio) {
		foreach (SplitterThreshold item in this) {
			// Returns the first match; a null entry throws here.
			if (item.Ratio == ratio) {
				return item;
			}
		}
		return null;
	}

}
