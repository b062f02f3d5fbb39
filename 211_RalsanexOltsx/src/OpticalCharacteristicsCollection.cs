/*
 * Keeps a list of OpticalCharacteristics entries that are looked up by wavelength, and persists
 * the list in two ways. For ISerializableInfo serialization, GetObjectData writes all items as one
 * array under "items". The protected constructor only parks that array, and OnDeserialization adds
 * the entries once the object graph is complete. For compact binary storage, ToByteArray and
 * FromByteArray wrap WriteTo and CreateFrom. These frame the items with a version byte and a
 * 16-bit count and hand each entry to OpticalCharacteristics. Clone makes deep copies of the
 * entries, and FindByWavelength drives the PhysicalFiberCharacteristics lookup with its
 * InvariantFiber fallback.
 */
namespace Ralsanex.Oltsx
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using Ralsanex.Kernos;

    /// <summary>
    /// Define the optical characteristics as function of the wavelength.
    /// </summary>
    /// \nosubgrouping
    [ Serializable ]
    public class OpticalCharacteristicsCollection : Collection<OpticalCharacteristics>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// WriteTo writes this version byte ahead of each non-null collection, and CreateFrom
        /// passes it as both version arguments to FsReader.
        /// </summary>
        private const byte FieldsStreamVersion = 1;

        /// <summary>
        /// Holds the items read by the deserialization constructor until OnDeserialization adds
        /// them. It is null at all other times and is left out of the serialized form.
        /// </summary>
        [NonSerialized]
        private OpticalCharacteristics[] loadedItems;
        
        //-///////////////////////////////////////////////////////////////////////////////////
        /// \name Constructors and destuctors
        ///@{
        //-///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Default constructor
        /// </summary>
        public OpticalCharacteristicsCollection()
        {
        }

        /// <summary>
        /// List based constructor
        /// </summary>
        /// <param name="list">The inital list.</param>
        public OpticalCharacteristicsCollection(IList<OpticalCharacteristics> list)
            : base(list)
        {
        }

        [CLSCompliant(false)]
        protected OpticalCharacteristicsCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Reset the property value using the GetValue method.
            if (info == null)
            {
                throw new ArgumentNullException( "info" );
            }
            // This only parks the array, so the collection stays empty until OnDeserialization
            // runs.
            this.loadedItems = (OpticalCharacteristics[])info.GetValue("items", typeof(OpticalCharacteristics[]));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // This is null when the instance did not come from the deserialization constructor or
            // the items were already added, so a second call adds nothing.
            if (this.loadedItems != null)
            {
                // Add the items to the collection here, after the graph has been deserialized.
                foreach (var item in this.loadedItems)
                {
                    this.Add(item);
                }

                this.loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException( "info" ); 
            }
            
            // Items are flattened into one array under "items", the same key the deserialization
            // constructor reads back, and null entries keep their positions.
            OpticalCharacteristics[] arrayCot = new OpticalCharacteristics[Count];
            CopyTo( arrayCot, 0 );
            info.AddValue("items",arrayCot);
        }
        //@}

        #region Byte array and stream management methods

        internal static byte[] ToByteArray(OpticalCharacteristicsCollection coll)
        {
            byte[] array = null;
            // A null collection gives a null array here, not the single zero byte that WriteTo
            // would emit for it.
            if (coll != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        WriteTo(coll, bw);
                        array = ms.ToArray();
                    }
                }
            }
            return array;
        }

        internal static OpticalCharacteristicsCollection FromByteArray(byte[] bytes)
        {
            OpticalCharacteristicsCollection coll = null;

            if (bytes != null)
            {
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    BinaryReader br = new BinaryReader(ms);
                    ms.Position = 0;
                    coll = CreateFrom(br);
                }
            }

            return coll;
        }

        /// <summary>
        /// The layout is a version byte, a 16-bit item count, then each item in collection order as
        /// OpticalCharacteristics.WriteTo writes it. A null collection is a single zero byte.
        /// Because the count is stored as a short, the layout holds at most 32767 items.
        /// </summary>
        internal static void WriteTo(OpticalCharacteristicsCollection coll, BinaryWriter bw)
        {
            if (coll != null)
            {
                // Write the stream version.
                bw.Write(FieldsStreamVersion);
                bw.Write( (short)coll.Count );
                foreach (var oc in coll)
                {
                    OpticalCharacteristics.WriteTo(oc, bw);
                }
            }
            else
            {
                bw.Write((byte)0);
            }
        }

        internal static OpticalCharacteristicsCollection CreateFrom(BinaryReader br)
        {
            OpticalCharacteristicsCollection coll = null;

            using (FsReader fsReader = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion))
            {
                // A version of zero, which WriteTo writes for a null collection, gives null rather
                // than an empty collection.
                if (fsReader.Version > 0)
                {
                    coll = new OpticalCharacteristicsCollection();
                    int count = br.ReadInt16();
                    for (int i = 0; i < count; i++)
                    {
                        // Items are read back in the order WriteTo wrote them, so the per-item
                        // format of OpticalCharacteristics must match on both sides.
                        coll.Add(OpticalCharacteristics.CreateFrom(br));
                    }
                    // Align the stream
                    fsReader.Align();
                }
            }
            return coll;
        }


        #endregion Byte array and stream management methods

        #region ICloneable members

        /// <summary>
        /// Makes a deep copy that keeps the order. Each non-null entry is replaced by its own Clone
        /// and null entries stay null, so edits to the copy's entries leave this collection
        /// unchanged.
        /// </summary>
        public virtual object Clone()
        {
            OpticalCharacteristicsCollection Retval = new OpticalCharacteristicsCollection();

            foreach (OpticalCharacteristics oc in Items)
            {
                if (oc != null)
                {
                    Retval.Add((OpticalCharacteristics)(oc).Clone());
                }
                else
                {
                    Retval.Add(oc);
                }
            }
            return Retval;
        }

        #endregion ICloneable members

        /// <summary>
        /// Returns the first entry whose Wavelength equals a Wavelength built from the given
        /// nanometre value, compared with that type's == operator, or null if no entry matches.
        /// </summary>
        public OpticalCharacteristics FindByWavelength(
            [Unit(Unit.nm)] double wavelength)
        {
            Wavelength w = new Wavelength(wavelength);
            foreach (var oc in Items)
            {
                if (w == oc.Wavelength)
                {
                    return oc;
                }
            }

            return null;
        }

        public PhysicalFiberCharacteristics PhysicalFiberCharacteristics(double wavelength)
        {
            // Starting from InvariantFiber means a wavelength with no entry, such as 1550 in a
            // collection that holds only 1310, gives the invariant characteristics instead of
            // null.
            PhysicalFiberCharacteristics pfc = Oltsx.PhysicalFiberCharacteristics.InvariantFiber;
            var oc = this.FindByWavelength(wavelength);
            if (oc != null)
            {
                pfc = oc.FiberCharacteristics;
            }
            return pfc;
        }
    }

}
