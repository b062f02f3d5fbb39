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
	/// Contains a list of <see cref="UnidirSideBySideThreeCordsResults"/> objects.
	/// </summary>
    [Serializable()]
    public class UnidirSideBySideThreeCordsResultsCollection : Collection<UnidirSideBySideThreeCordsResults>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Holds the deserialized items until OnDeserialization, because the items may not be fully
        /// deserialized when the constructor executes.
        /// </summary>
        [NonSerialized]
        private UnidirSideBySideThreeCordsResults[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnidirSideBySideThreeCordsResultsCollection"/> class.
		/// </summary>
        public UnidirSideBySideThreeCordsResultsCollection() : base() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="UnidirSideBySideThreeCordsResultsCollection"/> class as a wrapper for the 
		/// specified list.
		/// </summary>
		/// <param name="list"></param>
        public UnidirSideBySideThreeCordsResultsCollection(IList<UnidirSideBySideThreeCordsResults> list) : base(list) { }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected UnidirSideBySideThreeCordsResultsCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            // Items are only staged here; they are added to the list once the whole object graph
            // has been deserialized.
            loadedItems = (UnidirSideBySideThreeCordsResults[])info.GetValue("items", typeof(UnidirSideBySideThreeCordsResults[]));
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
                foreach (UnidirSideBySideThreeCordsResults result in loadedItems)
                {
                    this.Add(result);
                }
                // Clearing the staged array keeps a repeated callback from adding the items a
                // second time.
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
            // The formatter stores a plain array under "items", which matches the name read back
            // by the deserialization constructor.
            UnidirSideBySideThreeCordsResults[] buffer = new UnidirSideBySideThreeCordsResults[Count];
            CopyTo(buffer, 0);
            info.AddValue("items", buffer);
        }

        #region Fields Serialization

		private const byte FieldsStreamVersion = 1;

        internal static void WriteTo(UnidirSideBySideThreeCordsResultsCollection coll, BinaryWriter bw)
        {
            if (coll != null)
            {
                // A nonzero version byte marks a present collection; a null collection writes a
                // single zero byte.
                bw.Write(FieldsStreamVersion);

                // The count is stored as Int16, so more than 32767 items would not round-trip.
                bw.Write((Int16)coll.Count);
                foreach (UnidirSideBySideThreeCordsResults item in coll)
                {
                    // Each item writes its own version byte, so null items round-trip as null
                    // entries.
                    UnidirSideBySideThreeCordsResults.WriteTo(item, bw);
                }
            }
            else
            {
                bw.Write((byte)0);
            }
        }

        internal static UnidirSideBySideThreeCordsResultsCollection CreateFrom(BinaryReader br)
        {
            UnidirSideBySideThreeCordsResultsCollection coll = null;

            // A version of 0 means a null collection was written, and CreateFrom then returns
            // null.
            using (FsReader br1 = new FsReader(br, 1, FieldsStreamVersion))
            {
                if (br1.Version > 0)
                {
                    coll = new UnidirSideBySideThreeCordsResultsCollection();
                    Int16 nbElm = br.ReadInt16();
                    for (int i = 0; i < nbElm; i++)
                    {
                        coll.Add(UnidirSideBySideThreeCordsResults.CreateFrom(br));
                    }

                    // Align moves the stream past any trailing fields added by a newer stream
                    // version.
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
            UnidirSideBySideThreeCordsResultsCollection clone = new UnidirSideBySideThreeCordsResultsCollection();
            foreach (UnidirSideBySideThreeCordsResults item in this.Items)
            {
                // Null entries are copied as null so the count and the positions are kept.
                if (item != null)
                    clone.Add((UnidirSideBySideThreeCordsResults)item.Clone());
                else
                    clone.Add(item);
            }
            return clone;
        }

        #endregion ICloneable Members

        /// <summary>
        /// Finds an object of this <see cref="UnidirSideBySideThreeCordsResultsCollection"/> that 
        /// matches the specified wavelength.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public UnidirSideBySideThreeCordsResults FindByWavelength(double wavelength)
        {
            // The comparison goes through Wavelength equality, so the match does not depend on
            // exact double equality.
            Wavelength w = new Wavelength(wavelength);
            foreach (UnidirSideBySideThreeCordsResults fr in this)
            {
                if (fr != null && w == (Wavelength)fr.Wavelength)
                    return fr;
            }
            // Returns null when nothing matches; otherwise the first match in list order is
            // returned.
            return null;
        }
	}
}
