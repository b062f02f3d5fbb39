/*
 * Ordered collection of PipelineConfiguration that serializes its items as one array under the key
 * items. Deserialization runs in two steps: the protected constructor only stores the array, and
 * OnDeserialization later adds each element and drops the array. Clone builds a new collection of
 * cloned items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument {
    [Serializable()]
    public class PipelineConfigurationCollection: Collection<PipelineConfiguration>, ICloneable, ISerializableInfo, IDeserializationCallback {
        private PipelineConfiguration[] loadedItems;

        public PipelineConfigurationCollection() { }
        public PipelineConfigurationCollection(IList<PipelineConfiguration> list): base(list) { }

        [CLSCompliant(false)]
        protected PipelineConfigurationCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if(info == null) throw new ArgumentNullException("info");
            // The collection stays empty until OnDeserialization runs, once the deserialized
            // elements are complete.
            this.loadedItems = (PipelineConfiguration[])info.GetValue("items", typeof(PipelineConfiguration[]));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender) {
            if(this.loadedItems != null) {
                foreach(PipelineConfiguration x in this.loadedItems) this.Add(x);
                // Clearing the field makes a second callback add nothing, so items are never
                // duplicated.
                this.loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if(info == null) throw new ArgumentNullException("info");
            PipelineConfiguration[] array = new PipelineConfiguration[this.Count];
            this.CopyTo(array, 0);
            info.AddValue("items", array);
        }

        public virtual object Clone() {
            PipelineConfigurationCollection x = new PipelineConfigurationCollection();
            ICloneable clone;
            foreach(PipelineConfiguration item in this.Items) {
              clone = item as ICloneable;
                // A null item fails the ICloneable test and is added as null to the copy.
                if(clone != null) x.Add((PipelineConfiguration)clone.Clone());
                else x.Add(item);
            }
            return x;
        }
    }
}
