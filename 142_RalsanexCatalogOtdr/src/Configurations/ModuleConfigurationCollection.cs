/*
 * Keeps the list of per-module configurations and saves it as a single array under the key items.
 * Loading is split in two steps. The constructor only keeps the stored array in loadedItems, and
 * OnDeserialization later adds those items to the collection and empties the buffer. Clone builds
 * a new collection holding a clone of each entry.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    using Ralsanex.Kernos;

    [Serializable]
    public class ModuleConfigurationCollection : Collection<ModuleConfiguration>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        #region Private Fields
        /// <summary>
        /// Not serialized; it holds loaded items only between the constructor and OnDeserialization
        /// and is empty at all other times.
        /// </summary>
        [NonSerialized]
        private ModuleConfiguration[] loadedItems = new ModuleConfiguration[0];
        #endregion

        #region Constructors
        public ModuleConfigurationCollection()
        { } 

        public ModuleConfigurationCollection(IList<ModuleConfiguration> list) : base(list) 
        { }

        [CLSCompliant(false)]
        protected ModuleConfigurationCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                loadedItems = (ModuleConfiguration[])info.GetValue("items", typeof(ModuleConfiguration[]));
            }
            catch (System.Runtime.Serialization.SerializationException) { }
        }
        #endregion

        #region Public Methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            if ((loadedItems != null) && (loadedItems.Length != 0))
            {
                foreach (ModuleConfiguration item in loadedItems)
                    Add(item);

                // Resetting the buffer means a second OnDeserialization call adds nothing, so
                // entries are not duplicated.
                loadedItems = new ModuleConfiguration[0];
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The array has exactly Count slots, so CopyTo fills it completely; an empty
            // collection writes an empty array.
            ModuleConfiguration[] items = new ModuleConfiguration[Count];
            CopyTo(items, 0);
            info.AddValue("items", items);
        }
        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public virtual object Clone()
        {
            ModuleConfigurationCollection clone = new ModuleConfigurationCollection();

            foreach (ModuleConfiguration item in Items)
            {
                // A null entry fails the ICloneable test and is added to the clone as null.
                ICloneable cloneable = item as ICloneable;
                if (cloneable != null)
                    clone.Add((ModuleConfiguration)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }

        /// <summary>
        /// Get the configuration data related to a module
        /// </summary>
        /// <param name="serialNumber">The module serial number</param>
        /// <returns>The module configuration data</returns>
        public ModuleConfiguration FindBySerialNumber(string serialNumber)
        {
            foreach (ModuleConfiguration options in this.Items)
            {
                // String.Compare with two strings is case-sensitive and culture-aware, and two
                // nulls compare equal; the first match wins.
                if (String.Compare(options.SerialNumber, serialNumber) == 0)
                    return options;
            }

            return null;
        }
        #endregion
    }
}
