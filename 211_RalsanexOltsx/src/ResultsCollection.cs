/*
 * Keeps a list of Results with the same two persistence paths. In the binary form, a version byte
 * and a 16-bit count come before one Results record per item. The ISerializationInfo form stores
 * the items as an array and adds them back only in OnDeserialization. Clone makes a deep copy, and
 * FindByWavelength does a linear search.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class ResultsCollection : Collection<Results>, ISerializableInfo, ICloneable, IDeserializationCallback
    {
        private const byte FieldsStreamVersion = 1;

        /// <summary>
        /// Holds the array read by the serialization constructor until OnDeserialization adds it to
        /// the list.
        /// </summary>
        [NonSerialized]
        private Results[] loadedItems;

        internal static void WriteTo(ResultsCollection coll, BinaryWriter bw)
        {
            if (coll != null)
            {
                bw.Write(FieldsStreamVersion);
                // The count is cast to short, so it must not exceed 32767. Two items are written
                // as byte 1, short 2, then two Results records, and a null item among them becomes
                // its own 0 byte.
                bw.Write((short)coll.Count);
                foreach (Results item in coll)
                    Results.WriteTo(item, bw);
            }
            else
                bw.Write((byte)0);
        }

        internal static ResultsCollection CreateFrom(BinaryReader br)
        {
            ResultsCollection resultsCollection = null;
            using (FsReader fsReader = new FsReader(br, 1, FieldsStreamVersion))
            {
                if (fsReader.Version > 0)
                {
                    resultsCollection = new ResultsCollection();

                    // Null items come back as null entries, since Results.CreateFrom returns null
                    // for them, so the count is kept.
                    int count = br.ReadInt16();
                    for (int i = 0; i < count; i++)
                        resultsCollection.Add(Results.CreateFrom(br));

                    fsReader.Align();
                }
            }
            return resultsCollection;
        }

        public ResultsCollection()
        {
        }

        public ResultsCollection(IList<Results> list)
            : base(list)
        {
        }

        [CLSCompliant(false)]
        protected ResultsCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            loadedItems = (Results[])info.GetValue("items", typeof(Results[]));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            if (loadedItems != null)
            {
                foreach (Results results in loadedItems)
                    Add(results);
                // Clearing the array means a repeated callback adds nothing a second time.
                loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            Results[] items = new Results[Count];
            CopyTo(items, 0);
            info.AddValue("items", items);
        }

        public virtual object Clone()
        {
            // The copy is always a plain ResultsCollection. Each non-null item is cloned, and null
            // entries stay null.
            ResultsCollection coll = new ResultsCollection();
            foreach (Results results in Items)
            {
                if (results != null)
                    coll.Add((Results)results.Clone());
                else
                    coll.Add(results);
            }
            return coll;
        }

        public Results FindByWavelength(double wavelength)
        {
            Wavelength value = new Wavelength(wavelength);
            foreach (Results results in this)
            {
                // Both sides go through Wavelength, so matching follows its == operator. The first
                // match wins, and null entries are skipped.
                if (results != null && value == (Wavelength)results.Wavelength)
                    return results;
            }
            return null;
        }
    }
}
