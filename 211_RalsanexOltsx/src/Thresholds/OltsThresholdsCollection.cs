/*
 * Holds an ordered list of OltsThresholds with key lookup, item-by-item cloning and custom
 * serialization. GetObjectData writes all items as one array under "items". Reading parks that
 * array in loadedItems until OnDeserialization adds the items, so the serialization constructor
 * and the callback must both run before the items appear.
 */
namespace Ralsanex.Oltsx.Thresholds {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsanex.Kernos;
    
    [Serializable()]
    public class OltsThresholdsCollection : Collection<OltsThresholds>, ICloneable, ISerializableInfo, IDeserializationCallback {
        // this is the array used to temporarily store the deserialized items
        [NonSerialized()]
        private OltsThresholds[] loadedItems;
        
        public OltsThresholdsCollection() : 
                base() {
        }
        
        public OltsThresholdsCollection(IList<OltsThresholds> list) : 
                base(list) {
        }
        
        [CLSCompliant(false)]
        protected OltsThresholdsCollection(ISerializationInfo info, StreamingContext context) {
            // The items are only parked here, not added, because objects in the graph may not be
            // complete yet when this constructor runs. A null array leaves the collection empty.
            loadedItems = ((OltsThresholds[])(info.GetValue("items", typeof(OltsThresholds[]))));
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender) {
            // populate the stored items
            if ((loadedItems != null)) {
                OltsThresholds[] storedItems = loadedItems;
                for (int index = 0; (index < storedItems.Length); index = (index + 1)) {
                    OltsThresholds curItem = storedItems[index];
                    Add(curItem);
                }
                // Clearing the field makes a second callback do nothing instead of adding the
                // items twice.
                loadedItems = null;
            }
        }
        
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
            OltsThresholds[] arr = new OltsThresholds[Count];
            CopyTo(arr, 0);
            info.AddValue("items", arr);
        }
        
        public virtual object Clone() {
            OltsThresholdsCollection ret = new OltsThresholdsCollection();
            foreach (OltsThresholds curItem in Items) {
                if ((curItem != null)) {
                    // Null entries are carried over as nulls. Every other item is copied through
                    // its own Clone, so the new collection has its own list.
                    ret.Add(((OltsThresholds)(curItem.Clone())));
                }
                else {
                    ret.Add(curItem);
                }
            }
            return ret;
        }
        
        public OltsThresholds this[string key] {
            get {
                // Returns the first item whose Key equals key, or null when none matches.
                return Items.FirstOrDefault(i => i.Key == key);
            }
        }
    }
}
