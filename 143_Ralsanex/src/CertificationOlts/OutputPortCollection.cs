/*
 * Keeps an ordered list of OutputPort items, which serializes as a single array and clones item by
 * item. Deserialization takes two steps. First, the constructor only stores the array in a
 * non-serialized field. Then OnDeserialization adds the stored items to the collection and drops
 * the array. Clone builds a new collection and adds a clone of each item in the same order.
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
	/// Holds a collection of OutputPort objects.
	/// </summary>
	/// <remark>
	/// This class is compatible with the System.Xml serializer.
	/// </remark>
    [Serializable]
    public class OutputPortCollection : Collection<OutputPort>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable
    {
        #region members

        /// <summary>
        /// Holds the deserialized array between the constructor and OnDeserialization; it is null
        /// at all other times.
        /// </summary>
        [NonSerialized]
        private OutputPort[] loadedItems;

        #endregion

        #region construction

        public OutputPortCollection()
            : base()
        { }
        #endregion
        #region constructors

        public OutputPortCollection(IList<OutputPort> list)
            : base(list)
        { }
        #endregion
        #region serialization

        protected OutputPortCollection(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Unlike the item classes, this constructor does not catch a failed read, so the exception
        /// reaches the caller.
        /// </summary>
        [CLSCompliant(false)]
        protected OutputPortCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            this.loadedItems = (OutputPort[])info.GetValue("items", typeof(OutputPort[]));
        }

        /// <summary>
        /// Adding the items waits for this callback, which the formatter runs after the whole
        /// object graph is rebuilt. Clearing the field afterwards means a second call adds nothing.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender)
        {
            if (this.loadedItems != null)
            {
                foreach (OutputPort item in this.loadedItems)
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

            // Copies the items into a new array of exactly Count elements, so an empty collection
            // writes an empty array.
            OutputPort[] data = new OutputPort[this.Count];
            this.CopyTo(data, 0);
            info.AddValue("items", data);
        }
        #endregion
        #region clone

        /// <summary>
        /// Null items fail the ICloneable check and are added as they are, so they stay null in the
        /// copy. The result is always a plain OutputPortCollection.
        /// </summary>
        public virtual object Clone()
        {
            OutputPortCollection clone = new OutputPortCollection();

            foreach (OutputPort item in this.Items)
            {
                ICloneable cloneable = item;

                if (cloneable != null)
                    clone.Add((OutputPort)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }
        #endregion
    }
}
