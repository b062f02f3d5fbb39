using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Contains a list of <see cref="UnidirSideBySideOneCordResults"/> objects.
	/// </summary>
    [Serializable()]
    public class UnidirSideBySideOneCordResultsCollection : Collection<UnidirSideBySideOneCordResults>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Holds the items read by the deserialization constructor until OnDeserialization runs,
        /// because the items may not be fully deserialized when the constructor executes.
        /// </summary>
        [NonSerialized]
        private UnidirSideBySideOneCordResults[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnidirSideBySideOneCordResultsCollection"/> class.
		/// </summary>
        public UnidirSideBySideOneCordResultsCollection() : base() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="UnidirSideBySideOneCordResultsCollection"/> class as a wrapper for the 
		/// specified list.
		/// </summary>
		/// <param name="list"></param>
        public UnidirSideBySideOneCordResultsCollection(IList<UnidirSideBySideOneCordResults> list) : base(list) { }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected UnidirSideBySideOneCordResultsCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            // Items are only staged here; adding them now could expose objects whose own
            // deserialization has not finished yet.
            loadedItems = (UnidirSideBySideOneCordResults[])info.GetValue("items", typeof(UnidirSideBySideOneCordResults[]));
        }

		/// <summary>
		/// Method implementing <see cref="IDeserializationCallback"/>.
		/// </summary>
		/// <param name="sender"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            if (loadedItems != null)
            {
                foreach (UnidirSideBySideOneCordResults result in loadedItems)
                {
                    this.Add(result);
                }
                // Releasing the staged array keeps a second callback from adding the same items
                // twice.
                loadedItems = null;
            }
        }

		/// <summary>
		/// Method for <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            // The list is copied into an array so the formatter stores one plain array under the
            // "items" key, which the deserialization constructor reads back by that name.
            UnidirSideBySideOneCordResults[] buffer = new UnidirSideBySideOneCordResults[Count];
            CopyTo(buffer, 0);
            info.AddValue("items", buffer);
        }

        #region Fields Serialization

		private const byte FieldsStreamVersion = 1;

        internal static void WriteTo(UnidirSideBySideOneCordResultsCollection coll, BinaryWriter bw)
        {
            if (coll != null)
            {
                // A nonzero version byte marks a present collection; a null collection writes a
                // single zero byte instead, so CreateFrom can return null.
                bw.Write(FieldsStreamVersion);

                // The count is written as Int16, so a collection with more than 32767 items would
                // not round-trip correctly.
                bw.Write((Int16)coll.Count);
                foreach (UnidirSideBySideOneCordResults item in coll)
                {
                    UnidirSideBySideOneCordResults.WriteTo(item, bw);
                }
            }
            else
            {
                bw.Write((byte)0);
            }
        }

        internal static UnidirSideBySideOneCordResultsCollection CreateFrom(BinaryReader br)
        {
            UnidirSideBySideOneCordResultsCollection coll = null;

            // The reader accepts stream versions from 1 up to FieldsStreamVersion; a version of 0
            // means a null collection was written.
            using (FsReader br1 = new FsReader(br, 1, FieldsStreamVersion))
            {
                if (br1.Version > 0)
                {
                    coll = new UnidirSideBySideOneCordResultsCollection();
                    // The element count is read from the stream directly, after the version byte
                    // that FsReader consumed.
                    Int16 nbElm = br.ReadInt16();
                    for (int i = 0; i < nbElm; i++)
                    {
                        coll.Add(UnidirSideBySideOneCordResults.CreateFrom(br));
                    }

                    // Align leaves the stream positioned at the end of this block even when a
                    // newer writer appended fields that this version does not read.
                    br1.Align();
                }
            }

            return coll;
        }

        #endregion Serialization

        #region ICloneable Members

        /// <summary>
        /// Creates a new instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of the current object.</returns>
        public virtual object Clone()
        {
            UnidirSideBySideOneCordResultsCollection clone = new UnidirSideBySideOneCordResultsCollection();
            foreach (UnidirSideBySideOneCordResults item in this.Items)
            {
                // Null entries are kept in place so the clone has the same count and order as the
                // source.
                if (item != null)
                    clone.Add((UnidirSideBySideOneCordResults)item.Clone());
                else
                    clone.Add(item);
            }
            return clone;
        }

        #endregion ICloneable Members

        /// <summary>
        /// Finds an object of this <see cref="UnidirSideBySideOneCordResultsCollection"/> that 
        /// matches the specified wavelength.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public UnidirSideBySideOneCordResults FindByWavelength(double wavelength)
        {
            // Both sides are compared as Wavelength values rather than raw doubles, so the match
            // follows Wavelength equality and not exact floating-point equality.
            Wavelength w = new Wavelength(wavelength);
            foreach (UnidirSideBySideOneCordResults fr in this)
            {
                if (fr != null && w == (Wavelength)fr.Wavelength)
                    return fr;
            }
            // Returns null when no entry matches; when several match, the first one in list order
            // is returned.
            return null;
        }
	}
}
