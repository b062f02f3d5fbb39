/*
 * Keeps a list of SimplexLoopbackResults in three forms. The binary form is a version byte, a
 * 16-bit count and one record per item, and a byte-array wrapper sits around it. The
 * ISerializationInfo form stores the items as an array and adds them back in OnDeserialization.
 * Clone deep-copies non-null items, and FindByWavelength returns the first item whose wavelength
 * matches through the Wavelength type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;
using System.ComponentModel;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class SimplexLoopbackResultsCollection : Collection<SimplexLoopbackResults>, ISerializableInfo, ICloneable, IDeserializationCallback
    {
        private const byte FieldsStreamVersion = 1;

        [NonSerialized]
        private SimplexLoopbackResults[] loadedItems;

        /// <summary>
        /// Null maps to null rather than to the single 0 byte WriteTo would emit. An empty
        /// collection gives the three bytes 1, 0, 0: the version and a little-endian short count of
        /// 0.
        /// </summary>
        internal static byte[] ToByteArray(SimplexLoopbackResultsCollection coll)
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
            else
                return null;
        }

        /// <summary>
        /// Reverses ToByteArray: null bytes give null, and the three bytes 1, 0, 0 give an empty
        /// collection, not null.
        /// </summary>
        internal static SimplexLoopbackResultsCollection FromByteArray(byte[] bytes)
        {
            SimplexLoopbackResultsCollection coll = null;
            if (bytes != null)
            {

                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    BinaryReader br = new BinaryReader(ms);
                    ms.Position = 0L;
                    coll = CreateFrom(br);
                }
            }

            return coll;
        }

        internal static void WriteTo(SimplexLoopbackResultsCollection coll, BinaryWriter bw)
        {
            if (coll != null)
            {
                bw.Write(FieldsStreamVersion);
                // The count is cast to short and must stay at or below 32767 for CreateFrom to
                // read it back.
                bw.Write((short)coll.Count);
                foreach (SimplexLoopbackResults item in coll)
                    SimplexLoopbackResults.WriteTo(item, bw);
            }
            else
                bw.Write((byte)0);
        }

        internal static SimplexLoopbackResultsCollection CreateFrom(BinaryReader br)
        {
            SimplexLoopbackResultsCollection resultsCollection = null;
            using (FsReader fsReader = new FsReader(br, 1, FieldsStreamVersion))
            {
                if (fsReader.Version > 0)
                {
                    resultsCollection = new SimplexLoopbackResultsCollection();

                    int count = br.ReadInt16();
                    // Each record is read by SimplexLoopbackResults.CreateFrom, so null items
                    // written as a 0 byte come back as null entries and the count is kept.
                    for (int i = 0; i < count; i++)
                        resultsCollection.Add(SimplexLoopbackResults.CreateFrom(br));

                    fsReader.Align();
                }
            }
            return resultsCollection;
        }

        public SimplexLoopbackResultsCollection()
        {
        }

        public SimplexLoopbackResultsCollection(IList<SimplexLoopbackResults> list)
            : base(list)
        {
        }

        [CLSCompliant(false)]
        protected SimplexLoopbackResultsCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // The array is only held here, and OnDeserialization adds its items to the list.
            loadedItems = (SimplexLoopbackResults[])info.GetValue("items", typeof(SimplexLoopbackResults[]));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            if (loadedItems != null)
            {
                foreach (SimplexLoopbackResults item in loadedItems)
                    Add(item);

                // Clearing the array means a second callback adds nothing.
                loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            SimplexLoopbackResults[] items = new SimplexLoopbackResults[this.Count];
            CopyTo(items, 0);
            info.AddValue("items", items);
        }

        public virtual object Clone()
        {
            // The copy is always a plain SimplexLoopbackResultsCollection, with each non-null item
            // cloned and null entries kept as null.
            SimplexLoopbackResultsCollection coll = new SimplexLoopbackResultsCollection();
            foreach (SimplexLoopbackResults results in Items)
            {
                if (results != null)
                    coll.Add((SimplexLoopbackResults)results.Clone());
                else
                    coll.Add(results);
            }
            return coll;
        }

        public SimplexLoopbackResults FindByWavelength(double wavelength)
        {
            Wavelength value = new Wavelength(wavelength);
            foreach (SimplexLoopbackResults results in this)
            {
                // Null entries are skipped, and the first match by Wavelength equality is
                // returned, or null when none matches.
                if (results != null && value == (Wavelength)results.Wavelength)
                    return results;
            }
            return null;
        }
    }
}
