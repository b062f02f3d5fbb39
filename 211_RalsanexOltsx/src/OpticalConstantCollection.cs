namespace Ralsanex.Oltsx
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using Ralsanex.Kernos;

    /// <summary>
    /// Defines a collection of optical constants.
    /// </summary>
    /// \nosubgrouping
    [ Serializable ]
    public class OpticalConstantCollection : Collection<OpticalConstant>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// Shared by ToByteArray and FromByteArray; a reader accepts only this version.
        /// </summary>
        private const byte FieldsStreamVersion = 1;

        [NonSerialized]
        private OpticalConstant[] loadedItems;
        
        //-///////////////////////////////////////////////////////////////////////////////////
        /// \name Constructors and destuctors
        ///@{
        //-///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Default constructor
        /// </summary>
        public OpticalConstantCollection()
        {
        }

        /// <summary>
        /// List based constructor
        /// </summary>
        /// <param name="list">The inital list.</param>
        public OpticalConstantCollection(IList<OpticalConstant> list)
            : base(list)
        {
        }

        /// <summary>
        /// Items are held until OnDeserialization so that they are added only after the graph is
        /// complete.
        /// </summary>
        [CLSCompliant(false)]
        protected OpticalConstantCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Reset the property value using the GetValue method.
            if (info == null)
            {
                throw new ArgumentNullException( "info" );
            }
            this.loadedItems = (OpticalConstant[])info.GetValue("items", typeof(OpticalConstant[]));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Runs once: the stash is cleared after copying, so a repeated callback adds nothing.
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
            
            // Written under "items" as an array, which is what the serialization constructor
            // expects.
            OpticalConstant[] arrayCot = new OpticalConstant[Count];
            CopyTo( arrayCot, 0 );
            info.AddValue("items",arrayCot);
        }
        //@}

        #region Byte array and stream management methods

        internal static byte[] ToByteArray(OpticalConstantCollection coll)
        {
            // Unlike the characteristics collection, a null collection gives null here with no
            // marker byte.
            byte[] array = null;
            if (coll != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        // This writes the same header as a WriteTo method would: version byte,
                        // then an Int16 count. More than 32767 items would overflow the count.
                        bw.Write(FieldsStreamVersion);
                        bw.Write((short)coll.Count);
                        foreach (var oc in coll)
                        {
                            OpticalConstant.WriteTo(oc, bw);
                        }
                        // Taken before the writer is disposed.
                        array = ms.ToArray();
                    }
                }
            }
            return array;
        }

        internal static OpticalConstantCollection FromByteArray(byte[] bytes)
        {
            OpticalConstantCollection retval = null;

            if (bytes != null)
            {
                // FsReader works on the byte array itself and supplies the BinaryReader; version
                // zero or a null array yields null.
                using (FsReader fsReader = new FsReader(bytes, FieldsStreamVersion, FieldsStreamVersion))
                {
                    if (fsReader.Version > 0)
                    {
                        BinaryReader br = fsReader.BinaryReader;
                        retval = new OpticalConstantCollection();
                        int count = br.ReadInt16();
                        for (int i = 0; i < count; i++)
                        {
                            retval.Add(OpticalConstant.CreateFrom(br));
                        }
                        // Align the stream
                        fsReader.Align();
                    }
                }
            }
            return retval;
        }


        #endregion Byte array and stream management methods

        #region ICloneable members

        public virtual object Clone()
        {
            OpticalConstantCollection Retval = new OpticalConstantCollection();

            // Null entries are kept as null at their positions.
            foreach (OpticalConstant oc in Items)
            {
                if (oc != null)
                {
                    Retval.Add((OpticalConstant)(oc).Clone());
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
        /// Find the optical constant for the given wavelength.
        /// </summary>
        /// <param name="wavelength">The wavelength for which to look for.</param>
        /// <returns>The optical constant for the given wavelength.</returns>
        public OpticalConstant FindOpticalConstant([Unit(Unit.nm)] double wavelength)
        {
            // This overload throws KeyNotFoundException when no constant matches.
            return this.FindOpticalConstant(wavelength, true);
        }

        /// <summary>
        /// Find the optical constant for the given wavelength.
        /// </summary>
        /// <param name="wavelength">The wavelength for which to look for.</param>
        /// <param name="throwIfNotFound">Set to true to cause to method to throw an exception of type 'System.Collections.Generic.KeyNotFoundException' if the optical constant cannot be found for the given wavelength.</param>
        /// <returns>The optical constant for the given wavelength or null if none is defined and throwIfNotFound is false.</returns>
        public OpticalConstant FindOpticalConstant([Unit(Unit.nm)] double wavelength, bool throwIfNotFound)
        {
            // Uses Wavelength equality, the same rule as FindByWavelength, and returns the first
            // match.
            Wavelength w = new Wavelength(wavelength);
            foreach (OpticalConstant oc in this)
            {
                // A null entry in the collection throws here.
                if (w == oc.Wavelength)
                {
                    return oc;
                }
            }

            if (throwIfNotFound)
            {
                throw new System.Collections.Generic.KeyNotFoundException(string.Format("Unable to find the optical constant for wavelength {0}.", w));
            }

            return null;
        }
    }
}
