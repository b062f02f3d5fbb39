using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.PowerValue
{
    /// <summary>
    /// Represents a collection of <see cref="OpmThreshold"/>.
    /// </summary>
    [CollectionDataContract(Name = "OtdrOpmThresholdCollection")]
    [Serializable]
    public class OpmThresholdCollection : Collection<OpmThreshold>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpmThresholdCollection"/> class.
        /// </summary>
        public OpmThresholdCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpmThresholdCollection"/> class.
        /// </summary>
        /// <param name="list">List of thresholds that will be added to this collection.</param>
        public OpmThresholdCollection(IList<OpmThreshold> list)
            : base(list)
        {
        }

        /// <summary>
        /// Holds the deserialized items until OnDeserialized adds them to the collection.
        /// </summary>
        [NonSerialized]
        private OpmThreshold[] loadedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpmThresholdCollection"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        protected OpmThresholdCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The array is added to the collection later, in OnDeserialized.
            this.loadedItems = (OpmThreshold[])info.GetValue("items", typeof(OpmThreshold[]));
        }

        /// <summary>
        /// Indicate that the collection has been deserialized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Runs the same step as the [OnDeserialized] callback; the loadedItems guard keeps the
            // items from being added twice.
            this.OnDeserialized(new StreamingContext());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (this.loadedItems != null)
            {
                foreach (OpmThreshold encoding in this.loadedItems)
                {
                    this.Add(encoding);
                }

                // Cleared so the items are added only once.
                this.loadedItems = null;
            }
        }

        /// <summary>
        /// Gets serializable information about this collection.
        /// </summary>
        /// <param name="info">The informations.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The array is stored under the key "items", which the serialization constructor reads
            // back.
            OpmThreshold[] arrayOfItems = new OpmThreshold[this.Count];
            this.CopyTo(arrayOfItems, 0);
            info.AddValue("items", arrayOfItems);
        }

        /// <summary>
        /// Creates a deep copy of the collection.
        /// </summary>
        /// <returns>A deep copy of the collection.</returns>
        public virtual object Clone()
        {
            OpmThresholdCollection list = new OpmThresholdCollection();

            // Null entries are copied as null so the count and order stay the same.
            foreach (OpmThreshold item in this.Items)
            {
                if (item != null)
                {
                    list.Add((OpmThreshold)item.Clone());
                }
                else
                {
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// Find the power with the specified wavelength, or null if not found.
        /// </summary>
        /// <param name="wavelength">Wavelength (in meter) to find.</param>
        /// <returns>The element that has the specified wavelength; null ouptherwise.</returns>
        public OpmThreshold FindByWavelength(double wavelength)
        {
            return this.FindByWavelength(wavelength, false);
        }

        /// <summary>
        /// Find the wavelength wavelength with the specified wavelength. If not found, return null.
        /// </summary>
        /// <param name="wavelength">Wavelength (in meter) to find.</param>
        /// <param name="createIfNotFound">True to create a new wavelength wavelength if the specified wavelength doesn't exist; false otherwise.</param>
        /// <returns>The element that has the specified wavelength; null ouptherwise.</returns>
        public OpmThreshold FindByWavelength(double wavelength, bool createIfNotFound)
        {
            OpmThreshold found = null;

            // Matching uses the equality of Value.Wavelength rather than a raw double comparison,
            // unlike OpmResultCollection.
            Value.Wavelength value = new Value.Wavelength(wavelength);
            foreach (OpmThreshold item in this.Items)
            {
                // No break: when several items match, the last match is returned.
                if ((item != null) && (value == item.Wavelength))
                {
                    found = item;
                }
            }

            // A new threshold is created only when nothing matched, and it is added to this
            // collection.
            if ((found == null) && createIfNotFound)
            {
                found = new OpmThreshold();
                found.Wavelength = wavelength;
                this.Add(found);
            }

            return found;
        }
    }
}
