/*
 * Holds a list of edited unbalanced splitters that can be cloned item by item and saved either
 * through the Kernos binary serialization interface or as a data contract collection. Binary
 * loading happens in two steps. The protected constructor only buffers the saved name and item
 * array. OnDeserialized, called directly or through OnDeserialization, then moves the buffered
 * items into the collection and drops the buffer. GetObjectData writes the same "collectionName"
 * and "items" keys that the constructor reads.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Olm
{
	/// <summary>
	/// To customize unbalanced splitter
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.CollectionDataContractAttribute(Name = "EditedUnbalancedSplitter")]
	public class EditedUnbalancedSplitterCollection : System.Collections.ObjectModel.Collection<EditedUnbalancedSplitter>, ICloneable, Ralsanex.Kernos.ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
	{
		/// <summary>
		/// Items read by the binary constructor, held until OnDeserialized adds them. It is null
		/// once they have been added or when nothing was loaded.
		/// </summary>
		private EditedUnbalancedSplitter[] loadedItems = null;
		[NonSerialized]
		private string collectionName = string.Empty;

		/// <summary>
		/// Constructor
		/// </summary>
		public EditedUnbalancedSplitterCollection()
			: base()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public EditedUnbalancedSplitterCollection(System.Collections.Generic.IList<EditedUnbalancedSplitter> list)
			: base(list)
		{
		}

		/// <summary>
		/// Deserialize in the binary format
		/// </summary>
		[CLSCompliant(false)]
		protected EditedUnbalancedSplitterCollection(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base()
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// If a read throws SerializationException the error is swallowed. A name read before
			// the failure is kept, and loadedItems stays null, so the collection comes up empty.
			try
			{
				this.collectionName = info.GetString("collectionName");

				this.loadedItems = (EditedUnbalancedSplitter[])info.GetValue("items", typeof(EditedUnbalancedSplitter[]));
			}
			catch (System.Runtime.Serialization.SerializationException) { }
		}

		/// <summary>
		/// Populate items, fire only with a deserializer which implement IDeserializationCallback, Binary deserializer don't
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(Object sender)
		{
			// A default StreamingContext is enough because OnDeserialized does not use its
			// context.
			OnDeserialized(new System.Runtime.Serialization.StreamingContext());
		}

		/// <summary>
		/// Populate items
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.Serialization.OnDeserialized]
		internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			if (this.loadedItems != null)
			{
				foreach (EditedUnbalancedSplitter item in this.loadedItems)
					this.Add(item);

				// Clearing the buffer makes any later call a no-op, so the loaded items are never
				// added twice.
				this.loadedItems = null;
			}
		}

		/// <summary>
		/// Serialize for binary format
		/// </summary>
		[CLSCompliant(false)]
		public virtual void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("collectionName", collectionName);

			// Copies the current items into a fresh array, so the stored value is a snapshot of
			// the collection at save time.
			EditedUnbalancedSplitter[] items = new EditedUnbalancedSplitter[this.Count];
			this.CopyTo(items, 0);
			info.AddValue("items", items);
		}

		/// <summary>
		/// Clone this object into an instance to another object
		/// </summary>
		public virtual object Clone()
		{
			EditedUnbalancedSplitterCollection clone = new EditedUnbalancedSplitterCollection();
			clone.CollectionName = this.CollectionName;

			// Each non-null item is replaced by its own Clone, so edits to the copy do not reach
			// this collection's items. Null entries are copied as null so positions still match.
			foreach (EditedUnbalancedSplitter source in this.Items)
			{
				if (source != null)
					clone.Add((EditedUnbalancedSplitter)source.Clone());
				else
					clone.Add(source);
			}

			return clone;
		}

		/// <summary>
		/// Collection Name
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string CollectionName
		{
			get { return this.collectionName; }
			set { this.collectionName = value; }
		}
	}

}
