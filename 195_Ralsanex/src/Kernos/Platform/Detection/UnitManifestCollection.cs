/*
 * A list of unit manifests that serializes its contents as one array under the key items and
 * restores them in two steps: the constructor only stores the array, and OnDeserialization later
 * adds it to the list and clears the stored reference. Clone builds a new collection holding a
 * clone of each item, with null items copied as null.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform.Detection
{
	[Serializable]
	public class UnitManifestCollection : Collection<UnitManifest>, ICloneable, ISerializable, ISerializableInfo, IDeserializationCallback
	{
		private UnitManifest[] loadedItems;

		public UnitManifestCollection()
		{
		}

		[CLSCompliant(false)]
		protected UnitManifestCollection(ISerializationInfo info, StreamingContext context)
		{
			// Items are not added here; adding waits for the deserialization callback, which runs
			// after the formatter has built the whole object graph.
			this.loadedItems = (UnitManifest[])info.GetValue("items", typeof(UnitManifest[]));
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			this.AddRange(this.loadedItems);
			// Cleared so the array is not kept alive alongside the list it was copied into.
			this.loadedItems = null;
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// Copies into an array of exactly Count elements, so an empty collection serializes as
			// an empty array.
			UnitManifest[] items = new UnitManifest[this.Count];
			this.CopyTo(items, 0);

			info.AddValue("items", items);
		}

		public virtual object Clone()
		{
			UnitManifestCollection clone = new UnitManifestCollection();

			foreach(UnitManifest item in this.Items)
			{
				ICloneable cloneItem = item;

				// A null item gives a null cloneItem and is added as null.
				if (cloneItem != null)
				{
					clone.Add((UnitManifest)cloneItem.Clone());
				}
				else
				{
					clone.Add(item);
				}
			}

			return clone;
		}

		public void AddRange(IEnumerable<UnitManifest> collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			foreach(UnitManifest manifest in collection)
			{
				// Adds straight to the inner Items list, so overrides of Collection's InsertItem
				// are not called.
				this.Items.Add(manifest);
			}
		}

		protected UnitManifestCollection(SerializationInfo info, StreamingContext context)
			:
			this(new SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
