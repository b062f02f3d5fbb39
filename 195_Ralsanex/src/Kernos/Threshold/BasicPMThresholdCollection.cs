/*
 * A list of BasicPMThreshold entries that can be cloned, serialized as one array, searched by
 * wavelength and sorted by wavelength. Deserialization keeps the array aside and adds the items
 * only in the deserialization callback.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Threshold {
	[Serializable]
	public class BasicPMThresholdCollection : Collection<BasicPMThreshold>, ICloneable, ISerializableInfo, IDeserializationCallback {
		
		private BasicPMThreshold[] loadedItems;

		public BasicPMThresholdCollection() {
		}

		public BasicPMThresholdCollection(IList<BasicPMThreshold> list)
			: base(list) {
		}

		[CLSCompliant(false)]
		protected BasicPMThresholdCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			this.loadedItems = (BasicPMThreshold[])info.GetValue("items", typeof(BasicPMThreshold[]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			if (loadedItems != null) {
				foreach (BasicPMThreshold thershold in loadedItems) {
					this.Add(thershold);
				}
				// Clearing the array keeps a second callback from adding the items again.
				loadedItems = null;
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			BasicPMThreshold[] items = new BasicPMThreshold[this.Count];
			this.CopyTo(items, 0);
			info.AddValue("items", items);
		}

		public virtual Object Clone() {
			var copiedCollection = new BasicPMThresholdCollection();
			// Each non-null entry is deep-copied through its own Clone; a null entry is added as
			// null.
			foreach (BasicPMThreshold original in this) {
				ICloneable toClone = original;
				if (toClone != null) {
					copiedCollection.Add((BasicPMThreshold)toClone.Clone());
				}
				else {
					copiedCollection.Add(original);
				}
			}
			return copiedCollection;
		}

		public BasicPMThreshold FindByWavelength(Int32 nominalWavelength) {
			// The value is taken as nanometres and converted to metres before the search, so 1550
			// looks for about 1.55e-6.
			return FindByWavelength(Convert.ToUnit(nominalWavelength, Unit.nm, Unit.m));
		}

		public BasicPMThreshold FindByWavelength(double wavelength) {
			foreach (BasicPMThreshold psThreshold in this) {
				// Returns the first entry within 1e-13 m. Stored wavelengths are rounded to nine
				// decimals in metres, and the tolerance only absorbs floating-point noise.
				if (Math.Abs(psThreshold.Wavelength - wavelength) < 1e-13)
					return psThreshold;
			}
			return null;
		}

    public void Sort() {
      // List.Sort uses PMThreshold's IComparable, giving ascending wavelength; the sort is
      // unstable, so entries with equal wavelengths may swap. The collection is then refilled
      // through Clear and Add.
      var l = new List<BasicPMThreshold>(this);
      l.Sort();
      Clear();
      foreach(var bpt in l) {
        Add(bpt);
      }
    }

		#region Absents
#pragma warning disable 612,618
		protected BasicPMThresholdCollection(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}
#pragma warning restore 612,618 
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
