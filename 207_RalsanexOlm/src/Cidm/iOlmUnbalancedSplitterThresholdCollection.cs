/*
 * Ordered list of unbalanced-splitter thresholds, serialized as a collection contract, whose Clone
 * returns a new list of cloned entries.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [Serializable]
    [CollectionDataContract(Name = "CidmiOlmUnbalancedSplitterThresholdCollection")]
    public class iOlmUnbalancedSplitterThresholdCollection : System.Collections.ObjectModel.Collection<iOlmUnbalancedSplitterThreshold>, ICloneable {
        public iOlmUnbalancedSplitterThresholdCollection() {

        }
        /// <summary>
        /// Wraps the given list without copying it.
        /// </summary>
        public iOlmUnbalancedSplitterThresholdCollection(IList<iOlmUnbalancedSplitterThreshold> list)
            : base(list) {

        }
        /// <summary>
        /// The result is always backed by a fresh list, even when this collection wraps an external
        /// one. Null entries are carried over as null.
        /// </summary>
        public virtual object Clone() {
            iOlmUnbalancedSplitterThresholdCollection collection = new iOlmUnbalancedSplitterThresholdCollection();
            foreach (iOlmUnbalancedSplitterThreshold item in this.Items) {
                if (item != null)
                    collection.Add((iOlmUnbalancedSplitterThreshold)item.Clone());
                else
                    collection.Add(item);
            }
            return collection;
        }

    }
}
