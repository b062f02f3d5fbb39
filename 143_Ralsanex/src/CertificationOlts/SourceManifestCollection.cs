/*
 * Keeps an ordered list of SourceManifest items that serializes as a single array, clones item by
 * item and can sort itself in place. The deserialization constructor only stores the array in a
 * non-serialized field. OnDeserialization then moves those items into the collection and clears
 * the field. Sort orders a copy of the items and writes them back into the underlying list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// Holds a collection of SourceManifest objects.
	/// </summary>
	/// <remark>
	/// This class is compatible with the System.Xml serializer.
	/// </remark>
    [Serializable]
    public class SourceManifestCollection : Collection<SourceManifest>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable
    {
        #region members

        /// <summary>
        /// Holds the deserialized array between the constructor and OnDeserialization; it is null
        /// at all other times.
        /// </summary>
        [NonSerialized]
        private SourceManifest[] loadedItems;

        #endregion


        #region construction

        public SourceManifestCollection()
            : base()
        { }
        #endregion
        #region constructors
        public SourceManifestCollection(IList<SourceManifest> list)
            : base(list)
        { }
        #endregion

        #region serialization

        protected SourceManifestCollection(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [CLSCompliant(false)]
        protected SourceManifestCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // There is no catch here, so a missing or wrongly typed "items" entry throws out of
            // the constructor.
            this.loadedItems = (SourceManifest[])info.GetValue("items", typeof(SourceManifest[]));
        }

        /// <summary>
        /// Items are added only here, after the formatter has rebuilt the graph. Setting the field
        /// to null makes a repeated call do nothing.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender)
        {
            if (this.loadedItems != null)
            {
                foreach (SourceManifest item in this.loadedItems)
                {
                    this.Add(item);
                }

                this.loadedItems = null;
            }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Copies the items into a new array of exactly Count elements; an empty collection
            // writes an empty array.
            SourceManifest[] data = new SourceManifest[this.Count];
            this.CopyTo(data, 0);
            info.AddValue("items", data);
        }
        #endregion
        #region clone

        /// <summary>
        /// Null items fail the ICloneable check and are added as they are. The result is always a
        /// plain SourceManifestCollection.
        /// </summary>
        public virtual object Clone()
        {
            SourceManifestCollection clone = new SourceManifestCollection();

            foreach (SourceManifest item in this.Items)
            {
                ICloneable cloneable = item;

                if (cloneable != null)
                    clone.Add((SourceManifest)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }
        #endregion
        #region public methods

        /// <summary>
        /// Sorts a copy with List.Sort using the default comparer for SourceManifest, which throws
        /// InvalidOperationException when the items cannot be compared. It then refills Items in
        /// the new order. Items is cleared and refilled directly, so the collection's ClearItems
        /// and InsertItems overrides are not called.
        /// </summary>
        public void Sort()
        {
            List<SourceManifest> sorted = new List<SourceManifest>(this.Items);
            sorted.Sort();

            this.Items.Clear();
            foreach (SourceManifest item in sorted)
            {
                this.Items.Add(item);
            }
        }

        #endregion
    }
}
