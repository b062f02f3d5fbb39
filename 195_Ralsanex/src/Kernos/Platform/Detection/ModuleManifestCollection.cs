/*
 * Keeps an ordered, serializable and cloneable list of ModuleManifest items. The standard
 * SerializationInfo members wrap their argument in SerializationInfoWrapper and delegate to the
 * ISerializationInfo members, so both paths read and write the same "items" array. On load, the
 * constructor only stores the array, and IDeserializationCallback.OnDeserialization copies it into
 * the collection once the object graph is complete.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Platform.Detection
{
    [Serializable]
    public class ModuleManifestCollection : Collection<ModuleManifest>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable
    {
        /// <summary>
        /// Holds the deserialized array only between the deserialization constructor and
        /// OnDeserialization, which then sets it back to null.
        /// </summary>
        private ModuleManifest[] loadedItems;

        public ModuleManifestCollection()
        {
        }
        #region Implement ISerializable

        [CLSCompliant(false)]
        protected ModuleManifestCollection(ISerializationInfo info, StreamingContext context)
        {
            // The key "items" must match the one written by GetObjectData, or GetValue cannot find
            // the entry and deserialization fails.
            this.loadedItems = (ModuleManifest[])info.GetValue("items", typeof(ModuleManifest[]));
        }
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // Items are added here rather than in the constructor, so each manifest is inserted
            // after the formatter has finished rebuilding it; nulls or duplicates in the stored
            // array are added as they are.
            foreach (ModuleManifest moduleManifest in this.loadedItems)
                this.Add(moduleManifest);

            this.loadedItems = null;
        }
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Takes a snapshot array in the current order, so a collection of three manifests is
            // written as an array of length three at indexes 0, 1 and 2.
            ModuleManifest[] items = new ModuleManifest[this.Count];
            this.CopyTo(items, 0);

            info.AddValue("items", items);
        }
        #endregion

        #region Implement ICloneable
        public virtual object Clone()
        {
            ModuleManifestCollection clonedCollection = new ModuleManifestCollection();

            // Each item that implements ICloneable is cloned, and any other item is shared by
            // reference with the copy; the order is kept.
            foreach (ModuleManifest module in this.Items)
            {
                ICloneable cloneItem = module as ICloneable;

                if (cloneItem != null)
                    clonedCollection.Add((ModuleManifest)cloneItem.Clone());
                else
                    clonedCollection.Add(module);
            }

            return clonedCollection;
        }
        #endregion

        /// <summary>
        /// Appends through the underlying Items list rather than Add, so InsertItem overrides in
        /// derived classes are not called; null elements in the sequence are appended as they are.
        /// </summary>
        public void AddRange(IEnumerable<ModuleManifest> collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            foreach (ModuleManifest item in collection)
                this.Items.Add(item);
        }

        #region Implement ISerializable

        protected ModuleManifestCollection(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Wraps the standard info so that the ISerializationInfo overload writes the same
            // "items" entry.
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
