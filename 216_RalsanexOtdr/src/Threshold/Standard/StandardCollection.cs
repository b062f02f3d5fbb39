/*
 * Holds standards, with lookups by key and by name, deep cloning and deserialization in two steps.
 * The serialization constructor only stores the saved array. OnDeserialized, which the
 * OnDeserialization callback also reaches, later adds those items to the collection.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Threshold.Standard
{
    /// <summary>
    /// Represents a collection of stadards.
    /// </summary>
    [global::System.Serializable]
    public class StandardCollection : Collection<Standard>, IDeserializationCallback, ICloneable, ISerializableInfo
    {
        // Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardCollection"/> class.
        /// </summary>
        public StandardCollection()
            : base()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardCollection"/> class.
        /// </summary>
        /// <param name="list">
        /// List of items you would like to initialize this collection with.
        /// </param>
        public StandardCollection(IList<Standard> list)
            : base(list)
        { }

        [global::System.CLSCompliant(false)]
        protected StandardCollection(ISerializationInfo info, StreamingContext context)
            : base()
        {
            this.loadedItems = (Standard[])info.GetValue("items", typeof(Standard[]));
        }

        [NonSerialized]
        private Standard[] loadedItems;

        #region IDeserializationCallback Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            this.OnDeserialized(new StreamingContext());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // Clearing loadedItems after the copy makes any second call, such as from both the
            // attribute and the callback interface, add nothing.
            if (this.loadedItems != null)
            {
                foreach (Standard item in this.loadedItems)
                {
                    // Items are appended in the order they had in the saved array.
                    base.Add(item);
                }

                this.loadedItems = null;
            }
        }

        #endregion

        #region ISerializable Members

        [global::System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The items are written as one array under "items", the same key the serialization
            // constructor reads.
            Standard[] standards = new Standard[Count];
            this.CopyTo(standards, 0);
            info.AddValue("items", standards);
        }
        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            StandardCollection standards =
                new StandardCollection();
            foreach (Standard standard in this.Items)
            {
                // Each non-null standard is cloned through Standard.Clone, so its values are
                // deep-copied. Null entries stay null at the same positions.
                if (standard != null)
                { standards.Add((Standard)standard.Clone()); }
                else
                { standards.Add(standard); }
            }
            return standards;
        }

        #endregion

        public Standard this[string key]
        {
            get
            {
                // Returns the first standard whose Key equals key by ordinal comparison, or null
                // when none matches or the collection is empty.
                return this.Items.FirstOrDefault(i => i.Key == key);
            }
        }

        public bool KeyExists(string key)
        {
            return this.Items.Any(i => i.Key == key);
        }

        public Standard FindByName(string name)
        {
            // The name match ignores case using ordinal rules, so "abc" finds a standard named
            // "ABC"; the first match wins.
            return this.Items.FirstOrDefault(i => String.Compare(i.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void Sort()
        {
            List<Standard> list = new List<Standard>(this.Items);
            // Sorts with the default comparer for Standard. Items is then cleared and refilled,
            // bypassing the Collection<T> hooks.
            list.Sort();
            this.Items.Clear();
            foreach (Standard e in list)
            {
                this.Items.Add(e);
            }
        }
    }
}
