using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerValue
{
    /// <summary>
    /// Represents a collection of <see cref="OpmResult"/>.
    /// </summary>
    [CollectionDataContract(Name = "OtdrOpmResultCollection")]
    [Serializable]
    public class OpmResultCollection : Collection<OpmResult>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpmResultCollection"/> class.
        /// </summary>
        public OpmResultCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpmResultCollection"/> class.
        /// </summary>
        /// <param name="list">List of results that will be added to this collection.</param>
        public OpmResultCollection(IList<OpmResult> list)
            : base(list)
        {
        }

        /// <summary>
        /// Items read by the serialization constructor wait here until OnDeserialized adds them;
        /// they cannot be added earlier because the collection is not ready inside that
        /// constructor.
        /// </summary>
        [NonSerialized]
        private OpmResult[]
            loadedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpmResultCollection"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        protected OpmResultCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Only stores the array; the items become visible after the deserialization callback
            // runs.
            this.loadedItems = (OpmResult[])info.GetValue("items", typeof(OpmResult[]));
        }

        /// <summary>
        /// Indicate that the collection has been deserialized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Same step as the [OnDeserialized] callback; loadedItems is cleared after the first
            // run, so calling both adds the items only once.
            this.OnDeserialized(new StreamingContext());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // Null when the instance was not built by the serialization constructor or was already
            // filled.
            if (this.loadedItems != null)
            {
                foreach (OpmResult encoding in this.loadedItems)
                {
                    this.Add(encoding);
                }

                // Cleared so a second callback does not add the items again.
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

            // Items are written as one array under the key "items", the same key the serialization
            // constructor reads.
            OpmResult[] arrayOfItems = new OpmResult[this.Count];
            this.CopyTo(arrayOfItems, 0);
            info.AddValue("items", arrayOfItems);
        }

        /// <summary>
        /// Creates a deep copy of the collection.
        /// </summary>
        /// <returns>A deep copy of the collection.</returns>
        public virtual object Clone()
        {
            OpmResultCollection list = new OpmResultCollection();

            // Null entries are kept in place so the copy has the same count and order.
            foreach (OpmResult item in this.Items)
            {
                if (item != null)
                {
                    list.Add((OpmResult)item.Clone());
                }
                else
                {
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// Find the result with the specified wavelength. If not found, return null.
        /// </summary>
        /// <param name="wavelength">Wavelength (in meter) to find.</param>
        /// <returns>The element that has the specified wavelength; null ouptherwise.</returns>
        public OpmResult FindByWavelength([Unit(Unit.m)] double wavelength)
        {
            return this.FindByWavelength(wavelength, false);
        }

        /// <summary>
        /// Find the wavelength result with the specified wavelength. If not found, return null.
        /// </summary>
        /// <param name="wavelength">Wavelength (in meter) to find.</param>
        /// <param name="createIfNotFound">True to create a new wavelength result if the specified wavelength doesn't exist; false otherwise.</param>
        /// <returns>The element that has the specified wavelength; null ouptherwise.</returns>
        public OpmResult FindByWavelength([Unit(Unit.m)] double wavelength, bool createIfNotFound)
        {
            foreach (OpmResult item in this.Items)
            {
                // Wavelengths are in meters, so 1e-13 m (0.0001 nm) is the match tolerance; for
                // example 1550E-9 and 1550.00005E-9 match. The first match wins; null items are
                // skipped.
                if ((item != null) && (Math.Abs(item.Wavelength - wavelength) < 1e-13))
                {
                    return item;
                }
            }

            // The created result has only its wavelength set and is added to this collection
            // before it is returned.
            if (createIfNotFound)
            {
                OpmResult item = new OpmResult();
                item.Wavelength = wavelength;
                this.Add(item);
                return item;
            }

            return null;
        }
    }
}
