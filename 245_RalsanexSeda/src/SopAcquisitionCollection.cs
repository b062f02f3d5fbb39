/*
 * Holds the SopAcquisition entries of a measurement and supports Kernos custom serialization and
 * deep cloning. Serialization writes the entries as one array under the key "items".
 * Deserialization reads that array into a holding field in the constructor and adds its entries to
 * the collection only when the deserialization handler runs. Clone builds a new collection of
 * cloned entries and keeps null entries in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Class of SopAcquisitionCollection
    /// </summary>
    [Serializable]
    public class SopAcquisitionCollection : Collection<SopAcquisition>, ICloneable, Kernos.ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Holds the array read by the deserialization constructor until OnDeserialized moves its
        /// entries into the collection. It is null at all other times.
        /// </summary>
        private SopAcquisition[] loadedItems;


        /// <summary>
        /// SopAcquisitionCollection Constructor
        /// </summary>
        public SopAcquisitionCollection() : base() { }

        /// <summary>
        /// SopAcquisitionCollection Constructor
        /// </summary>
        public SopAcquisitionCollection(IList<SopAcquisition> list) : base(list) { }

        /// <summary>
        /// SopAcquisitionCollection deserialization constructor, called when object is deserealized
        /// </summary>
        /// <param name="info">info of the creation</param>
        /// <param name="context">context of the creation</param>
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected SopAcquisitionCollection(Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // The entries are not added here; they wait in loadedItems, and the collection is
            // filled later in OnDeserialized.
            this.loadedItems = (SopAcquisition[])info.GetValue("items", typeof(SopAcquisition[]));
        }

        /// <summary>
        /// OnDeserialization
        /// </summary>
        /// <param name="sender">sender</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Reaches the same handler as the [OnDeserialized] attribute path, so the entries are
            // added whichever way the serializer signals that it is done.
            this.OnDeserialized(new StreamingContext());
        }

        /// <summary>
        /// OnDeserialized
        /// </summary>
        /// <param name="context">context</param>
        [OnDeserialized, EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
        {
            if (this.loadedItems != null)
            {
                foreach (SopAcquisition item in this.loadedItems)
                {
                    this.Add(item);
                }
                // Clearing the holding field makes any later call do nothing, so the entries are
                // not added twice when both the callback and the attribute path run.
                this.loadedItems = null;
            }
        }

        /// <summary>
        /// GetObjectdata
        /// </summary>
        /// <param name="info">info of the process</param>
        /// <param name="context">context of the process</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // The entries are written as a plain array, in the same form and under the same key
            // that the deserialization constructor reads back.
            SopAcquisition[] items = new SopAcquisition[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        #region ICloneable Members
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>returns a clone</returns>
        public virtual object Clone()
        {
            SopAcquisitionCollection clone = new SopAcquisitionCollection();

            foreach (SopAcquisition acq in this.Items)
            {
                if (acq != null)
                {
                    clone.Add((SopAcquisition)acq.Clone());
                }
                else
                {
                    clone.Add(acq);
                }
            }

            return clone;
        }

        #endregion
    }
}
