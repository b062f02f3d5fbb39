/*
 * Holds unbalanced splitter thresholds and finds one by ratio, splitter ratio and optional tag.
 * Deserialization runs in two steps. The constructor stores the saved array. OnDeserialized, also
 * reached through the OnDeserialization callback, then appends those items and drops the array.
 * Clone deep-copies each threshold and keeps null entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ComponentModel;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// Collection of UnbalancedSplitterThreshold's
    /// </summary>
    [global::System.Serializable]
    [CollectionDataContract(Name="OtdrUnbalancedSplitterThresholdCollection")]
    public class UnbalancedSplitterThresholdCollection : Collection<UnbalancedSplitterThreshold>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="UnbalancedSplitterThresholdCollection"/> class.
        /// </summary>
        public UnbalancedSplitterThresholdCollection()
        { }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="UnbalancedSplitterThresholdCollection"/> class.
        /// </summary>
        /// <param name="list">
        /// List of items you would like to initialize this collection with.
        /// </param>
        public UnbalancedSplitterThresholdCollection(IList<UnbalancedSplitterThreshold> list)
            : base(list)
        { }

        [global::System.CLSCompliant(false)]
        protected UnbalancedSplitterThresholdCollection(ISerializationInfo info, StreamingContext context)
        {
            // Both this constructor and GetObjectData reject a null info with
            // ArgumentNullException.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.loadedItems = (UnbalancedSplitterThreshold[])info.GetValue(
                     "items", typeof(UnbalancedSplitterThreshold[]));
        }

        [NonSerialized]
        private UnbalancedSplitterThreshold[] loadedItems;

        // Methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            this.OnDeserialized(new StreamingContext());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // Clearing loadedItems after the copy makes any later call add nothing, so items are
            // not added twice when both hooks fire.
            if (this.loadedItems != null)
            {
                foreach (UnbalancedSplitterThreshold item in this.loadedItems)
                {
                    base.Add(item);
                }

                this.loadedItems = null;
            }
        }

        [global::System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Items go out as one array under "items", the key the constructor reads back.
            UnbalancedSplitterThreshold[] thresholds = new UnbalancedSplitterThreshold[this.Count];
            this.CopyTo(thresholds, 0);
            info.AddValue("items", thresholds);
        }

        /// <summary>
        /// Gets the threshold by ratio.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <param name="splitterRatio">Splitter ratio.</param>
        /// <returns></returns>
        public UnbalancedSplitterThreshold FindByRatio(float ratio, int splitterRatio)
        {
            // Passing an empty tag makes the search ignore tags.
            return FindByRatio(ratio, splitterRatio, String.Empty);
        }

        public UnbalancedSplitterThreshold FindByRatio(float ratio, int splitterRatio,
            string splitterTag)
        {
            foreach (UnbalancedSplitterThreshold threshold in this)
            {
                // Ratios count as equal when they differ by less than 0.0001, so a stored 0.29995
                // matches 0.3. The splitter ratio must be exactly equal.
                if (Math.Abs(threshold.Ratio - ratio) < 0.0001 &&
                    threshold.SplitterRatio ==  splitterRatio)
                {
                    // An empty or null tag accepts the first ratio match whatever its tag. A
                    // non-empty tag must equal the stored tag exactly, so untagged entries never
                    // match a tagged search.
                    if (String.IsNullOrEmpty(splitterTag))
                        return threshold;
                    else if (threshold.Tag == splitterTag)
                        return threshold;
                }
            }
            // Returns null when no entry matches, including for an empty collection.
            return null;
        }

        public virtual object Clone()
        {
            UnbalancedSplitterThresholdCollection thresholds = new UnbalancedSplitterThresholdCollection();
            foreach (UnbalancedSplitterThreshold threshold in 
                this)
            {
                // Non-null thresholds are copied with their own tap and through values; null
                // entries stay null.
                if (threshold != null)
                { thresholds.Add((UnbalancedSplitterThreshold)threshold.Clone()); }
                else
                { thresholds.Add(threshold); }
            }
            return thresholds;
        }
    }
}
