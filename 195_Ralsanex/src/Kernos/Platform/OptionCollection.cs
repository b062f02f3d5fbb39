/*
 * Keeps an ordered, serializable and cloneable list of Option items. Items are stored under the
 * key "options". The deserialization constructor only saves the array, and OnDeserialization adds
 * its items once the graph is complete. The standard SerializationInfo members wrap their argument
 * and pass it to the ISerializationInfo overloads, so both paths share one format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform
{
    [Serializable]
    public class OptionCollection : Collection<Option>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable
    {
        /// <summary>
        /// Non-null only between the deserialization constructor and OnDeserialization.
        /// </summary>
        private Option[] loadedItems;

        public OptionCollection()
        {
        }

        #region Implement ISerializable

        [CLSCompliant(false)]
        protected OptionCollection(ISerializationInfo info, StreamingContext context)
        {
            // Must use the same "options" key that GetObjectData writes.
            this.loadedItems = (Option[])info.GetValue("options", typeof(Option[]));
        }

        /// <summary>
        /// Adding here, after the formatter has finished, means each Option is complete when it is
        /// inserted; duplicates and nulls in the array are kept.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            foreach (Option moduleManifest in this.loadedItems)
                this.Add(moduleManifest);

            // Clearing the array drops the reference once its items are in the collection.
            this.loadedItems = null;
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            Option[] items = new Option[this.Count];
            this.CopyTo(items, 0);

            info.AddValue("options", items);
        }
        #endregion

        #region Implement ICloneable
        /// <summary>
        /// Options implementing ICloneable are cloned, others are shared by reference; since Option
        /// implements ICloneable, every non-null item is cloned through its own Clone.
        /// </summary>
        public virtual object Clone()
        {
            OptionCollection clonedCollection = new OptionCollection();

            foreach (Option option in this.Items)
            {
                ICloneable cloneItem = option as ICloneable;

                if (cloneItem != null)
                    clonedCollection.Add((Option)cloneItem.Clone());
                else
                    clonedCollection.Add(option);
            }

            return clonedCollection;
        }
        #endregion

        #region Implement ISerializable

        protected OptionCollection(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Wraps the standard info so that the ISerializationInfo overload writes the same
        /// "options" array.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
