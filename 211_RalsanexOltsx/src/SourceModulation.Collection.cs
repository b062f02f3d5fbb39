/*
 * Holds an ordered list of SourceModulation items and stores it in two ways. The formatter path
 * saves all items as one array under "items" and refills the list only when OnDeserialization
 * runs. The binary path (ToByteArray/WriteTo and FromByteArray/CreateFrom) writes a version byte,
 * a 16-bit count and then each item through SourceModulation.WriteTo. A null collection is written
 * as a single zero byte and read back as null. Clone gives a deep copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using System.IO;
using Ralsanex.Kernos.Cal;
using Ralsanex.Kernos.Eep;
using Ralsanex.Kernos.Eep.Dfb;
using System.Runtime.Serialization;

namespace Ralsanex.Oltsx {
    [Serializable]
    public class SourceModulationCollection : Collection<SourceModulation>, ICloneable, ISerializableInfo, IDeserializationCallback {
        const byte FieldsStreamVersion = 1;

        public SourceModulationCollection() { }
        public SourceModulationCollection(IList<SourceModulation> list) : base(list) { }

        [NonSerialized]
        private SourceModulation[] loadedItems;

        [CLSCompliant(false)]
        protected SourceModulationCollection(ISerializationInfo info, 
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // The items are only held here, not added, so the list stays empty until
            // OnDeserialization copies them in.
            loadedItems = (SourceModulation[]) info.GetValue("items", typeof(SourceModulation[]));
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender) {
            if (loadedItems != null) {
                foreach (SourceModulation item in loadedItems) Add(item);
                // Clearing the array means a repeated callback adds nothing, so items are never
                // appended twice.
                loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, 
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // Copying to a plain array gives one value under the same "items" key that the
            // constructor reads back.
            SourceModulation[] items = new SourceModulation[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        internal static byte[] ToByteArray(SourceModulationCollection coll) {
            if (coll != null) { 
                using (MemoryStream ms = new MemoryStream()) {
                    using (BinaryWriter bw = new BinaryWriter(ms)) {
                        WriteTo(coll, bw);
                        return ms.ToArray();
                    }
                }
            }
            // A null collection gives null rather than an empty array, and FromByteArray turns
            // null back into null.
            return null;
        }
        internal static SourceModulationCollection FromByteArray(byte[] bytes) {
            SourceModulationCollection c = null;
            if (bytes != null) { 
                using (MemoryStream ms = new MemoryStream(bytes)) { 
                    BinaryReader br = new BinaryReader(ms);
                    ms.Position = 0x00;
                    c = CreateFrom(br);
                }
            }
            return c;
        }
        internal static void WriteTo(SourceModulationCollection coll, BinaryWriter bw) {
            if (coll != null) { 
                bw.Write(FieldsStreamVersion);
                // The count is stored as a 16-bit value to match ReadInt16 in CreateFrom, so the
                // format holds at most 32767 items.
                bw.Write((short) coll.Count);
                foreach (SourceModulation sm in coll) 
                    SourceModulation.WriteTo(sm, bw);
            }
            else { 
                // A lone zero version byte stands for a null collection: CreateFrom sees version
                // zero and returns null without reading a count.
                bw.Write((byte) 0x00);
            }
        }
        internal static SourceModulationCollection CreateFrom(BinaryReader br) {
            SourceModulationCollection coll = null;
            using (FsReader fs = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion)) { 
                if (fs.Version > 0x00) { 
                    coll = new SourceModulationCollection();
                    short count = br.ReadInt16();
                    for (int i = 0; i < count; i++) {
                        coll.Add(SourceModulation.CreateFrom(br));
                    }
                    fs.Align();
                }
            }
            return coll;
        }

        public virtual object Clone() {
            SourceModulationCollection clone = new SourceModulationCollection();
            // Each non-null item is cloned and null entries are kept in place, so the copy has the
            // same count and order and shares no item with the original.
            foreach (SourceModulation sm in this.Items) {
                if (sm != null)
                    clone.Add((SourceModulation)sm.Clone());
                else
                    clone.Add(sm);
            }
            return clone;
        }
  
    }
}
