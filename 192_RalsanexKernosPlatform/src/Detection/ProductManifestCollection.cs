using System;
using System.Collections.Generic;

#region Serialization using

using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;
using IDeserializationCallback = System.Runtime.Serialization.IDeserializationCallback;

#endregion

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Items are held back in loadedItems during deserialization and added in OnDeserialization,
    /// once every item object is fully built.
    /// </summary>
    [Serializable]
    public class ProductManifestCollection : System.Collections.ObjectModel.Collection<ProductManifest>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        #region Private, Internal, Protected Members

        private ProductManifest[] loadedItems;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductManifestCollection"/> class.
        /// </summary>
		public ProductManifestCollection()
		{
		}

		#endregion

        #region Serialization Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductManifestCollection"/> class.
        /// This serialization constructor is called during the deserialization process to
        /// convert the binary data stream back into an instancination of this class.  It is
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
        protected ProductManifestCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
            // Items are only stored here; adding them now could use manifests that are not yet
            // completely deserialized.
            this.loadedItems = (ProductManifest[])info.GetValue("items", typeof(ProductManifest[]));
		}

        /// <summary>
        /// Handles the deserialization callback.
        /// </summary>
        /// <param name="sender">The sender.</param>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.loadedItems != null)
            {
                // Cleared after use so a second callback does not add the items twice.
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
            ProductManifest[] items = new ProductManifest[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
	    }

	    #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// Creates a deep copy of the product manifest collection.
        /// </summary>
        /// <returns>A copy of the product manifest collection.</returns>
        public virtual object Clone()
        {
            ProductManifestCollection clone = new ProductManifestCollection();
            foreach (ProductManifest item in this.Items)
            {
                // Null items are kept as null in the copy; all others are cloned.
                ICloneable clonableItem = item;
                if (clonableItem != null)
                {
                    clone.Add((ProductManifest)clonableItem.Clone());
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
		/// Adds the range of product manifest.
		/// </summary>
		/// <param name="collection">The collection.</param>
		public void AddRange(IEnumerable<ProductManifest> collection)
		{
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }
            foreach (ProductManifest item in collection)
            {
				// Adds through Items directly, so any InsertItem override is bypassed; duplicates
				// and nulls are accepted.
				this.Items.Add(item);
			}
		}
    }
}
