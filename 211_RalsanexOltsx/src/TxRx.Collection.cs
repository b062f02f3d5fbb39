/*
 * Holds the TxRx acquisitions of one measurement step and reports whether the step is not done,
 * skipped or done. Items are saved as one array under "items" and added back only when
 * OnDeserialization runs. Clone copies every item deeply and keeps null entries in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Cal;
using Ralsanex.Kernos.Eep;
using Ralsanex.Kernos.Eep.Dfb;
using System.Runtime.Serialization;

namespace Ralsanex.Oltsx {
    [Serializable]
    public class TxRxCollection : Collection<TxRx>, ICloneable, ISerializableInfo, IDeserializationCallback {

        #region Ctor/Dtor

        public TxRxCollection() { }
        public TxRxCollection(IList<TxRx> list) : base(list) { }
        #endregion

        [NonSerialized]
        private TxRx[] loadedItems;

        [CLSCompliant(false)]
        protected TxRxCollection(ISerializationInfo info, 
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // The list stays empty here. OnDeserialization adds these items and then drops the
            // array, so a second call adds nothing.
            loadedItems = (TxRx[]) info.GetValue("items", typeof(TxRx[]));
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender) {
            if (loadedItems != null) {
                foreach (TxRx item in loadedItems) Add(item);
                loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, 
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            TxRx[] items = new TxRx[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        public virtual object Clone() {
            TxRxCollection clone = new TxRxCollection();
            foreach (var item in this.Items) {
                if (item != null)
                    clone.Add((TxRx)item.Clone());
                else
                    clone.Add(item);
            }
            return clone;
        }

        public bool IsSkipped {
            get {
                // The step counts as skipped when it holds exactly one TxRx with no detector,
                // monitor or results, for example a single new TxRx().
                return (this.Count == 1) && this[0].IsEmpty;
            }
        }
        public bool IsEmpty {
            get { return this.Count == 0;        }
        }
        internal string DebugStatus { 
            get { 
                // Checks run in this order: an empty list gives "NotDone", a single empty TxRx
                // gives "Skipped", and anything else, including several empty items, gives "Done".
                if (this.IsEmpty) return "NotDone";
                if (this.IsSkipped) return "Skipped";
                return "Done";
            }
        
        }
    }
}
