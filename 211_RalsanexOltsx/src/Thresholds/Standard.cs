/*
 * Defines Standard, a threshold set that also carries a category, a committee key and a hidden
 * flag. It also defines StandardCollection, a serializable list of standards with lookup by key
 * and by name and an in-place sort. Standard adds three entries to its base's serialized data. The
 * collection stores its items as one array and adds them back only in OnDeserialization. The three
 * extra fields of a standard are read-only and are set once, by a constructor or during
 * deserialization.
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
    public class Standard : OltsThresholds {
        
        // Members
        private readonly StandardCategory category;
        
        private readonly string committeeKey;
        
        private readonly bool hidden;
        
        /// <summary>
        /// This overload and the next pass hidden as false, and this one also passes a null name.
        /// </summary>
        public Standard(string key, StandardCategory category, string committeeKey) : 
                this(key, null, category, committeeKey, false) {
        }
        
        public Standard(string key, string name, StandardCategory category, string committeeKey) : 
                this(key, name, category, committeeKey, false) {
        }
        
        public Standard(string key, string name, StandardCategory category, string committeeKey, bool hidden) : 
                base(key, name) {
            this.category = category;
            this.committeeKey = committeeKey;
            this.hidden = hidden;
        }
        
        [CLSCompliant(false)]
        protected Standard(ISerializationInfo info, StreamingContext context) : 
                base(info, context) {
            // The entries are read in order. If a read throws SerializationException, the
            // exception is swallowed, and that field and those after it keep their defaults: zero
            // category, null key and false.
            try {
                category = ((StandardCategory)(info.GetInt32("sc")));
                committeeKey = info.GetString("ck");
                hidden = info.GetBoolean("hid");
            }
            catch (SerializationException) {
            }
        }
        
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context) {
            // Base entries are written first. The keys sc, ck and hid must match the ones read by
            // the serialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("sc", category);
            info.AddValue("ck", committeeKey);
            info.AddValue("hid", hidden);
        }
        
        public StandardCategory Category {
            get {
                return category;
            }
        }
        
        public string CommitteeKey {
            get {
                return committeeKey;
            }
        }
        
        public bool Hidden {
            get {
                return hidden;
            }
        }
    }
    
    [Serializable()]
    public class StandardCollection : Collection<Standard>, ICloneable, ISerializableInfo, IDeserializationCallback {
        
        // this is the array used to temporarily store the deserialized items
        [NonSerialized()]
        private Standard[] loadedItems;
        
        public StandardCollection() : 
                base() {
        }
        
        public StandardCollection(IList<Standard> list) : 
                base(list) {
        }
        
        [CLSCompliant(false)]
        protected StandardCollection(ISerializationInfo info, StreamingContext context) {
            // Items are only parked here, and OnDeserialization adds them once the object graph is
            // complete.
            loadedItems = ((Standard[])(info.GetValue("items", typeof(Standard[]))));
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender) {
            // populate the stored items
            if ((loadedItems != null)) {
                foreach (Standard curItem in loadedItems) {
                    Add(curItem);
                }
                // Clearing the field keeps a repeated callback from adding the items again.
                loadedItems = null;
            }
        }
        
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
            Standard[] arr = new Standard[Count];
            CopyTo(arr, 0);
            info.AddValue("items", arr);
        }
        
        public virtual object Clone() {
            StandardCollection ret = new StandardCollection();
            foreach (Standard curItem in Items) {
                if ((curItem != null)) {
                    // Null entries stay null, and each other standard is copied through its own
                    // Clone.
                    ret.Add(((Standard)(curItem.Clone())));
                }
                else {
                    ret.Add(curItem);
                }
            }
            return ret;
        }
        
        public Standard this[string key] {
            get {
                return Items.FirstOrDefault(i => i.Key == key);
            }
        }
        
        public bool KeyExists(string key) {
            // Uses the same key test as the indexer, so it is true exactly when the indexer
            // returns a standard.
            return Items.Any(i => i.Key == key);
        }
        
        public Standard FindByName(string name) {
            // Compares names case-insensitively using current-culture rules, and returns the first
            // match or null.
            return Items.FirstOrDefault(i => string.Compare(i.Name, name, true) == 0);
        }
        
        public void Sort() {
            // Items are copied out, sorted with Standard's default comparer, and written back
            // through Items. Items is the underlying list, so InsertItem and ClearItems are never
            // called.
            List<Standard> list = new List<Standard>(Items);
            list.Sort();
            Items.Clear();
            foreach (Standard curItem in list) {
                Items.Add(curItem);
            }
        }
    }
}
