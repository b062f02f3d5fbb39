/*
 * Stores the per-wavelength results of a three-cord reference as an ordered collection, with the
 * same two persistence paths as its items. Named serialization stores the items as one array.
 * Because that array's elements may not be fully restored when the constructor runs, they are held
 * in loadedItems and only added in OnDeserialization. The binary path writes a version byte, a
 * 16-bit count and then each item's own record, and CreateFrom reads them back in that order.
 * Clone copies each item rather than sharing it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using Ralsanex.Instruments;
using Ralsanex.Kernos;
using Ralsanex.Platform.Definitions;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class SimplexSideBySideThreeCordsResultsCollection : Collection<SimplexSideBySideThreeCordsResults>,
                                                                ICloneable, ISerializableInfo, IDeserializationCallback
    {
        #region Data

        const byte FieldsStreamVersion = 0x01;

        /// <summary>
        /// Not serialized. It holds the array only between the deserialization constructor and
        /// OnDeserialization, then it is cleared.
        /// </summary>
        [NonSerialized]
        SimplexSideBySideThreeCordsResults[] loadedItems;

        #endregion Data

        #region Life Cycle

        public SimplexSideBySideThreeCordsResultsCollection()
        {
        }
        /// <summary>
        /// The base Collection wraps the given list instead of copying it, so later changes to
        /// either are visible through both.
        /// </summary>
        public SimplexSideBySideThreeCordsResultsCollection(IList<SimplexSideBySideThreeCordsResults> list)
            : base(list)
        {
        }

        [CLSCompliant(false)]
        protected SimplexSideBySideThreeCordsResultsCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            this.loadedItems = (SimplexSideBySideThreeCordsResults[])info.GetValue("items", typeof(SimplexSideBySideThreeCordsResults[]));
        }

        #endregion Life Cycle

        #region IDeserialization Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Because loadedItems is cleared after the first callback, a second call finds null
            // and adds nothing.
            if (this.loadedItems != null)
            {
                foreach (SimplexSideBySideThreeCordsResults res in this.loadedItems) { this.Add(res); }
                this.loadedItems = null;
            }
        }
        #endregion IDeserialization Members

        #region ISerializable Members

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            // Copies the items into a plain array stored under "items". An empty collection yields
            // an empty array, not null.
            SimplexSideBySideThreeCordsResults[] items = new SimplexSideBySideThreeCordsResults[this.Count];
            this.CopyTo(items, 0);

            info.AddValue("items", items);
        }

        #endregion ISerializable Members

        #region Custom Serialization

        /// <summary>
        /// Count is written as a short and read back with ReadInt16. Each item then writes its own
        /// record; a null item becomes a single 0 byte, which the item's CreateFrom turns back into
        /// a null entry.
        /// </summary>
        internal static void WriteTo(SimplexSideBySideThreeCordsResultsCollection coll, System.IO.BinaryWriter bw)
        {
            if (coll != null)
            {
                bw.Write(FieldsStreamVersion);
                bw.Write((short)coll.Count);
                foreach (SimplexSideBySideThreeCordsResults item in coll)
                {
                    SimplexSideBySideThreeCordsResults.WriteTo(item, bw);
                }
            }
            else
            {
                bw.Write((byte)0); // version 0 indicates a null object
            }
        }

        internal static SimplexSideBySideThreeCordsResultsCollection CreateFrom(System.IO.BinaryReader br)
        {
            SimplexSideBySideThreeCordsResultsCollection result = null;

            using (FsReader stream = new FsReader(br, FieldsStreamVersion, 1))
            {
                if (stream.Version > 0)
                {
                    result = new SimplexSideBySideThreeCordsResultsCollection();
                    int count = (int)br.ReadInt16();
                    for (int i = 0; i < count; ++i)
                    {
                        // Each call consumes exactly one item record, so items are rebuilt in the
                        // order they were written.
                        result.Add(SimplexSideBySideThreeCordsResults.CreateFrom(br));
                    }

                    stream.Align();
                }
            }

            return result;
        }

        #endregion Custom Serialization

        #region ICloneable Members

        /// <summary>
        /// Builds a new collection and clones each item, keeping null entries as null, so edits to
        /// the copy's items do not reach the original.
        /// </summary>
        public virtual object Clone()
        {
            var clone = new SimplexSideBySideThreeCordsResultsCollection();
            foreach (SimplexSideBySideThreeCordsResults item in this.Items)
            {
                clone.Add(item == null ? null : (SimplexSideBySideThreeCordsResults)item.Clone());
            }

            return clone;
        }

        #endregion ICloneable Members

        #region Methods

        /// <summary>
        /// The comparison goes through Wavelength, so values that map to the same Wavelength count
        /// as a match. Null entries in the collection are skipped. The method returns null when
        /// nothing matches.
        /// </summary>
        public SimplexSideBySideThreeCordsResults FindByWavelength(double wavelength)
        {
            Wavelength wl = new Wavelength(wavelength);
            // Scans in collection order, so when two items share a Wavelength, the first one is
            // returned.
            foreach (SimplexSideBySideThreeCordsResults result in this)
            {
                if (result != null && wl == (Wavelength)result.Wavelength)
                {
                    return result;
                }
            }

            return null;
        }

        #endregion Methods
    }
}
