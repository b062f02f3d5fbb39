/*
 * Stores fiber characteristics for each wavelength and fiber code, together with the collection
 * that holds them for a link definition. The collection works as a find-or-create store.
 * GetPhysicalFiberCharacteristicsByWavelength returns the entry that matches both wavelength and
 * fiber code, and adds a new one built from the fiber code when none matches. Both types save and
 * load through ISerializableInfo keys; the collection buffers its loaded array until
 * OnDeserialization adds the items. ApplyHelixFactorToAllWavelengths writes one helix factor into
 * every entry.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    using Ralsanex.Kernos;
    using Ralsanex.Otdr;
    using Kernos.Optical;

    [Serializable]
    public class PhysicalFiberCharacteristicsByWavelength : ISerializableInfo, ICloneable
    {
        public PhysicalFiberCharacteristicsByWavelength(double wavelength, PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            Wavelength = wavelength;
            PhysicalFiberCharacteristics = physicalFiberCharacteristics;
        }

        /// <summary>
        /// Builds new characteristics from the wavelength and fiber code;
        /// GetPhysicalFiberCharacteristicsByWavelength uses this constructor for the entries it
        /// creates.
        /// </summary>
        public PhysicalFiberCharacteristicsByWavelength(double wavelength, FiberCode fiberCode)
        {
            Wavelength = wavelength;
            PhysicalFiberCharacteristics = new PhysicalFiberCharacteristics(wavelength, fiberCode);
        }

        [CLSCompliant(false)]
        protected PhysicalFiberCharacteristicsByWavelength(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // A failed read here falls back to defaults. If the characteristics were not read, new
            // ones are built for the wavelength read so far with FiberCode.Unknown; if even the
            // wavelength read failed, that wavelength is 0.
            try
            {
                Wavelength = info.GetDouble("wavelength");
                PhysicalFiberCharacteristics = (PhysicalFiberCharacteristics)info.GetValue("physicalFiberCharacteristics", typeof(PhysicalFiberCharacteristics));
            }
            catch (System.Runtime.Serialization.SerializationException) 
            { 
                InitializeDefaultValues();
            }
        }

        public double Wavelength
        { get; set; }

        public PhysicalFiberCharacteristics PhysicalFiberCharacteristics
        { get; set; }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("wavelength", Wavelength);
            info.AddValue("physicalFiberCharacteristics", PhysicalFiberCharacteristics);
        }
        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public object Clone()
        {
            PhysicalFiberCharacteristicsByWavelength clone = (PhysicalFiberCharacteristicsByWavelength)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        /// <summary>Clones all reference members of this object when the MemberwiseClone method is invoked to construct a clone of the object.</summary>
        protected virtual void CloneReferenceMembers()
        {
            ICloneable reference = PhysicalFiberCharacteristics;
            if (reference != null)
            {
                PhysicalFiberCharacteristics = (PhysicalFiberCharacteristics)reference.Clone();
            }
        }

        /// <summary>
        /// Runs only on the failed-read path; characteristics that were already read are left
        /// untouched.
        /// </summary>
        private void InitializeDefaultValues()
        {
            if (PhysicalFiberCharacteristics == null)
                PhysicalFiberCharacteristics = new PhysicalFiberCharacteristics(Wavelength, FiberCode.Unknown);
        }
    }

    [Serializable]
    public class PhysicalFiberCharacteristicsByWavelengthCollection : System.Collections.ObjectModel.Collection<PhysicalFiberCharacteristicsByWavelength>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// Holds the array read by the loading constructor until OnDeserialization adds its items;
        /// the buffer itself is not serialized.
        /// </summary>
        [NonSerialized]
        private PhysicalFiberCharacteristicsByWavelength[] loadedItems = new PhysicalFiberCharacteristicsByWavelength[0];

        public PhysicalFiberCharacteristicsByWavelengthCollection()
        { } 

        public PhysicalFiberCharacteristicsByWavelengthCollection(System.Collections.Generic.IList<PhysicalFiberCharacteristicsByWavelength> list) 
            : base(list) { }

        [CLSCompliant(false)]
        protected PhysicalFiberCharacteristicsByWavelengthCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                loadedItems = (PhysicalFiberCharacteristicsByWavelength[])info.GetValue("items", typeof(PhysicalFiberCharacteristicsByWavelength[]));
            }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            PhysicalFiberCharacteristicsByWavelength[] items = new PhysicalFiberCharacteristicsByWavelength[Count];
            CopyTo(items, 0);
            info.AddValue("items", items);
        }
        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public object Clone()
        {
            // Each entry is cloned, and each entry's Clone clones its characteristics as well; a
            // null entry is added as null.
            PhysicalFiberCharacteristicsByWavelengthCollection clone = new PhysicalFiberCharacteristicsByWavelengthCollection();

            foreach (PhysicalFiberCharacteristicsByWavelength item in Items)
            {
                ICloneable cloneable = item as ICloneable;
                if (cloneable != null)
                    clone.Add((PhysicalFiberCharacteristicsByWavelength)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }

        public void OnDeserialization(object sender)
        {
            if ((loadedItems != null) && (loadedItems.Length != 0))
            {
                foreach (PhysicalFiberCharacteristicsByWavelength item in loadedItems)
                    Add(item);

                // Emptying the buffer keeps a repeated OnDeserialization call from adding the
                // items twice.
                loadedItems = new PhysicalFiberCharacteristicsByWavelength[0];
            }
        }

        public PhysicalFiberCharacteristicsByWavelength GetPhysicalFiberCharacteristicsByWavelength(double wavelength, FiberCode fiberCode)
        {
            PhysicalFiberCharacteristicsByWavelength item = null;

            // A linear search returns the first entry whose wavelength matches by
            // Mathematics.DoubleCompare and whose fiber code is equal. Each entry's
            // PhysicalFiberCharacteristics must be non-null here, or reading FiberCode throws.
            foreach (PhysicalFiberCharacteristicsByWavelength bufferItem in Items)
            {
                if (Mathematics.DoubleCompare(wavelength, bufferItem.Wavelength) && (bufferItem.PhysicalFiberCharacteristics.FiberCode == fiberCode))
                {
                    item = bufferItem;
                    break;
                }
            }

            // On a miss, a new entry is appended to the inner Items list, so later calls with the
            // same pair find it. For example, asking for 1310 with one fiber code and then 1310
            // with another gives two separate entries.
            if (item == null)
            {
                item = new PhysicalFiberCharacteristicsByWavelength(wavelength, fiberCode);
                Items.Add(item);
            }

            return item;
        }

        public void ApplyHelixFactorToAllWavelengths(double helixFactor)
        {
            // Every entry gets the same factor whatever its wavelength or fiber code; an empty
            // collection changes nothing.
            foreach (PhysicalFiberCharacteristicsByWavelength item in Items)
                item.PhysicalFiberCharacteristics.HelixFactor = helixFactor;
        }
    }
}
