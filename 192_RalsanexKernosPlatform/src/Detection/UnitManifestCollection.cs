using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;
using IDeserializationCallback = System.Runtime.Serialization.IDeserializationCallback;

namespace Ralsanex.Kernos.Platform.Detection
{
	/// <summary>
	/// Represents a collection of UnitManifest instances.
	/// </summary>
	[Serializable]
	public class UnitManifestCollection : Collection<UnitManifest>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        #region Private, Internal, Protected Members

        private UnitManifest[] loadedItems;

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitManifestCollection"/> class.
        /// </summary>
        public UnitManifestCollection()
        {
        }
        
        #endregion

        #region Serialization Members

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitManifestCollection"/> class.
        /// This serialization constructor is called during the deserialization process to
        /// convert the binary data stream back into an instanciation of this class.  It is
        /// here we first have an opportunity to use the SerializationInfo class that contains
        /// our data.
        /// </summary>
        /// <param name="info">The serialization info. This class is a collection of serialized
        /// data keyed by a name tag, similar to a HashTable.</param>
        /// <param name="context">The context. This work identify the state of the caller.  For
        /// example, serialization requires one behavior internally to Kernos and another when
        /// called through remoting.  For now we're using XML serialization so remoting is not
        /// player here.</param>
        [CLSCompliant(false)]
        protected UnitManifestCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Items are held back until OnDeserialization, when each unit manifest is fully built.
            this.loadedItems = (UnitManifest[])info.GetValue("items", typeof(UnitManifest[]));
        }

        /// <summary>
        /// Handles the deserialization callback.
        /// </summary>
        /// <param name="sender">The sender.</param>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.loadedItems != null)
            {
                // Cleared after use so the items are added only once.
                this.AddRange(this.loadedItems);
                this.loadedItems = null;
            }
        }

        /// <summary>
        /// We must override this method of the ISerializable interface because it is
        /// the one responsible for filling the SerializationInfo object at serialization time.  It
        /// is called indirectly through the XmlSerializer class when we use it to serialize this
        /// class into an XML stream.  We could elect to override only its behavior for
        /// serialization for through remoting.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Saved as a plain array so the stored format does not depend on the collection type.
            UnitManifest[] items = new UnitManifest[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// Creates a deep copy of the unit manifest collection.
        /// </summary>
        /// <returns>A copy of the unit manifest collection.</returns>
        public virtual object Clone()
        {
            UnitManifestCollection clone = new UnitManifestCollection();
            foreach (UnitManifest item in this.Items)
            {
                // Null items are kept as null in the copy; all others are cloned.
                ICloneable clonableItem = item;
                if (clonableItem != null)
                {
                    clone.Add((UnitManifest)clonableItem.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }

        #endregion
		/// <summary>
		/// Adds the range of unit manifest.
		/// </summary>
		/// <param name="collection">The collection.</param>
		public void AddRange(IEnumerable<UnitManifest> collection)
		{
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }
            foreach (UnitManifest item in collection)
            {
				// Adds through Items directly, so duplicates and nulls are accepted.
				this.Items.Add(item);
			}
		}
    }
}
