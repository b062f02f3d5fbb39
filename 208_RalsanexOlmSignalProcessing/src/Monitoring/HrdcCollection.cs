/*
 * Keeps an ordered list of Hrdc items that can be serialized and cloned. Serialization writes the
 * items as an array. Loading stores that array first and fills the list only in the
 * deserialization callback. Clone copies each item, and IndexOfCopy locates an item by its ID and
 * position.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing.Monitoring {
	[Serializable]
	public class HrdcCollection : Collection<Hrdc>, ICloneable, ISerializableInfo, IDeserializationCallback {

		/// <summary>
		/// Holds the deserialized array until the callback adds it to the list.
		/// </summary>
		private Hrdc[] loadedItems;

		public HrdcCollection() : base() {
		}

		public HrdcCollection(IList<Hrdc> list) : base(list) {
		}

		[CLSCompliant(false)]
		protected HrdcCollection(ISerializationInfo info, StreamingContext context) {
			if( info == null ) throw new ArgumentNullException("info");
			// Items are not added here because the objects in the graph may not be fully restored
			// until deserialization completes.
			loadedItems = (Hrdc[]) info.GetValue("items", typeof(Hrdc[]));
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if( info == null ) throw new ArgumentNullException("info");
			Hrdc[] items = new Hrdc[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(Object sender) {
			// Both callback routes can fire. Clearing loadedItems after the first run means the
			// second one adds nothing, so no item is duplicated.
			OnDeserialized(new StreamingContext());
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[OnDeserialized]
		internal void OnDeserialized(StreamingContext context) {
			if( loadedItems != null ) {
				foreach( Hrdc hrdc in loadedItems ) base.Add(hrdc);
				loadedItems = null;
			}
		}

		public virtual object Clone() {
			HrdcCollection clone = new HrdcCollection();
			// Hrdc implements ICloneable, so each non-null item is cloned. A null item leaves
			// cloneable null and is added as null.
			foreach( Hrdc hrdc in Items ) {
				ICloneable cloneable = hrdc;
				if( cloneable != null )
					clone.Add((Hrdc) cloneable.Clone());
				else
					clone.Add(hrdc);
			}
			return clone;
		}

		public int IndexOfCopy(Hrdc hrdc) {
			for( int i = 0; i < Count; i++ ) {
				// Items match on ID and position alone. For example, an item with ID "A" at 120.5
				// m matches a copy with a different CurrentDelta.
				if( ( Items[i].ID == hrdc.ID ) && ( Items[i].RelativeToReferencePosition.Equals(hrdc.RelativeToReferencePosition) ) ) return i;
			}
			// Callers get an exception rather than -1 when no item matches.
			throw new Exception("HrdcCollectoin:IndexOfCopy: Unable to find corresponding HRD in the list");
		}
	}
}
