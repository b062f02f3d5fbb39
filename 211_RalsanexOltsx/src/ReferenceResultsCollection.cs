/*
 * Ordered list of per-wavelength results, serialized either as an "items" array through
 * ISerializableInfo or as a versioned record in a shared binary stream. The record holds a version
 * byte, a 16-bit count and one ReferenceResults record per item. CreateFrom reads it back from the
 * same reader that Reference uses for its surrounding fields. ToByteArray and FromByteArray wrap
 * the same record format in a standalone byte array.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class ReferenceResultsCollection : Collection<ReferenceResults>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        #region Fields
        private const byte FieldsStreamVersion = 1;
        /// <summary>
        /// Holds the deserialized array until OnDeserialization runs.
        /// </summary>
        [NonSerialized]
        private ReferenceResults[] loadedItems;
        #endregion

        public ReferenceResultsCollection()
        {
        }

        public ReferenceResultsCollection(IList<ReferenceResults> list) : base(list)
        {
        }

        #region ISerializableInfo methods

        [CLSCompliant(false)]
        protected ReferenceResultsCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Items are only stashed here. Adding them now could add objects the formatter has not
            // yet finished filling in.
            loadedItems = (ReferenceResults[])info.GetValue("items", typeof(ReferenceResults[]));
        }

        /// <summary>
        /// Runs after the whole object graph is deserialized. It appends the stashed items in order
        /// and drops the array, so a second call adds nothing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            if (loadedItems != null)
            {
                foreach (ReferenceResults ri in this.loadedItems)
                    this.Add(ri);
                loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Copied to an array so the formatter stores a plain array instead of the collection's
            // internal list.
            ReferenceResults[] temp = new ReferenceResults[this.Count];
            this.CopyTo(temp, 0);

            info.AddValue("items", temp);
        }

        internal static byte[] ToByteArray(ReferenceResultsCollection coll)
        {
            if (coll != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        WriteTo(coll, bw);
                        return ms.ToArray();
                    }
                }
            }
            return null;
        }

        internal static ReferenceResultsCollection FromByteArray(byte[] bytes)
        {
            ReferenceResultsCollection coll = null;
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
        /// The count is narrowed to short, so it must stay at most 32767. Null items are written as
        /// 0 bytes and come back as null entries. A null collection is a single 0 byte, which
        /// CreateFrom returns as null.
        /// </summary>
        internal static void WriteTo(ReferenceResultsCollection coll, BinaryWriter bw)
        {
            if (coll != null)
            {
                bw.Write(FieldsStreamVersion);
                bw.Write((short)coll.Count);
                foreach (ReferenceResults results in coll)
                    ReferenceResults.WriteTo(results, bw);
            }
            else
                bw.Write((byte)0);
        }

        /// <summary>
        /// Each item's CreateFrom builds its own FsReader over the same reader, and Align
        /// afterwards skips collection-level fields added by newer versions. Example: version 1
        /// with a count of 2 reads two item records and returns a two-item collection.
        /// </summary>
        internal static ReferenceResultsCollection CreateFrom(BinaryReader br)
        {
            ReferenceResultsCollection coll = null;
            using (FsReader fsReader = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion))
            {
                if (fsReader.Version > 0)
                {
                    coll = new ReferenceResultsCollection();
                    int count = br.ReadInt16();
                    for (int i = 0; i < count; i++)
                        coll.Add(ReferenceResults.CreateFrom(br));
                    fsReader.Align();
                }
            }
            return coll;
        }
        #endregion

        #region Cloning

        /// <summary>
        /// Deep copy: each non-null item is cloned and null entries stay null.
        /// </summary>
        public virtual object Clone()
        {
            ReferenceResultsCollection clone = new ReferenceResultsCollection();
            foreach (ReferenceResults results in this.Items)
            {
                if (results != null)
                    clone.Add((ReferenceResults)results.Clone());
                else
                    clone.Add(results);
            }
            return clone;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Compares through Wavelength, so the match follows that type's equality, not exact double
        /// equality. Returns the first matching non-null item, or null if none matches.
        /// </summary>
        public ReferenceResults FindByWavelength(double wavelength)
        {
            Wavelength wl = new Wavelength(wavelength);
            foreach (ReferenceResults resulst in this)
            {
                if (resulst != null && wl == (Wavelength)resulst.Wavelength)
                    return resulst;
            }
            return null;
        }
        #endregion
    }
}
