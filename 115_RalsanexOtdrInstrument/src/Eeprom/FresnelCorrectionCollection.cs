/*
 * Holds the Fresnel correction entries of the EEPROM calibration in order and finds one by its
 * tzCode/vampCode pair. Items restored from keyed serialization or from the binary EEPROM are
 * first held in loadedItems. They are added to the collection only when OnDeserialization runs:
 * the binary constructor calls it itself, while the .NET path relies on the deserialization
 * callback. The keyed form stores all items as one array under "items". The binary form is a
 * one-byte count followed by each item's own record.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    [Serializable()]
    [EepromGuid("{F2EA52F0-2637-4759-9C8E-7BFB3E99F3A3}")]
    public class FresnelCorrectionCollection : Collection<FresnelCorrection>,
        ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable {
        /// <summary>
        /// Non-null only between a deserializing constructor and OnDeserialization.
        /// </summary>
        private FresnelCorrection[] loadedItems;

        public FresnelCorrectionCollection() {
        }

        public FresnelCorrectionCollection(IList<FresnelCorrection> list)
            : base(list)
        {
        }

        [CLSCompliant(false)]
        protected FresnelCorrectionCollection(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (info == null) {
                throw new System.ArgumentNullException("info");
            }

            // The items are buffered rather than added here, because .NET runs
            // IDeserializationCallback only after the whole object graph has been filled in.
            this.loadedItems = (FresnelCorrection[])info.GetValue("items", typeof(FresnelCorrection[]));
        }

        // the object has been Deserialized
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender) {
            // The buffer is cleared after use, so a second call adds nothing twice.
            if (this.loadedItems != null) {
                foreach (FresnelCorrection item in this.loadedItems) {
                    Add(item);
                }
                this.loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            // The items are copied into a plain array, the same type the keyed constructor asks
            // for under "items".
            FresnelCorrection[] list = new FresnelCorrection[this.Count];
            CopyTo(list, 0);
            info.AddValue("items", list);
        }

        #region ICloneable Members

        /// <summary>
        /// Items that implement ICloneable are cloned; any other item is shared by reference with
        /// the clone.
        /// </summary>
        public virtual object Clone() {
            FresnelCorrectionCollection clone = new FresnelCorrectionCollection();

            foreach (FresnelCorrection item in this.Items) {
                ICloneable cloneable = item as ICloneable;
                if (cloneable != null) {
                    clone.Add((FresnelCorrection)cloneable.Clone());
                }
                else {
                    clone.Add(item);
                }
            }
            return clone;
        }

        #endregion

        public FresnelCorrection FindFresnelCorrection(byte tzCode, byte vampCode) {
            // A miss throws ArgumentException.
            return this.FindFresnelCorrection(tzCode, vampCode, true);
        }

        /// <summary>
        /// This is a linear search, so if the same pair appears twice, the first in collection
        /// order wins. With throwIfNotFound false, a miss returns null.
        /// </summary>
        public FresnelCorrection FindFresnelCorrection(byte tzCode, byte vampCode, bool throwIfNotFound) {
            foreach (FresnelCorrection fresnelCorrection in this) {
                if (tzCode == fresnelCorrection.TzCode && vampCode == fresnelCorrection.VampCode) {
                    return fresnelCorrection;
                }
            }
            if (throwIfNotFound) {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unable to find the fresnel correction for tzCode:{0}, vampCode:{1}.", tzCode, vampCode));
            }

            return null;
        }

        internal FresnelCorrectionCollection(EepromBinaryReader reader) {
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }

            // The count is a single byte, so from 0 to 255 entries are read. A count of zero
            // leaves the collection empty and loadedItems null.
            int count = (int)reader.ReadByte();
            if (count > 0) {
                this.loadedItems = new FresnelCorrection[count];
                for (int i = 0; i < count; i++) {
                    this.loadedItems[i] = new FresnelCorrection(reader);
                }
                // No deserialization callback runs on the binary path, so the buffered items are
                // moved in directly here.
                this.OnDeserialization(null);
            }
        }

        void IEepromBinarySave.Write(EepromBinaryWriter writer) {
            // The count byte is written first, then each item's record in collection order, which
            // is the layout the binary constructor reads back.
            writer.Write((byte)this.Count);
            foreach (IEepromBinarySave item in this) {
                item.Write(writer);
            }
        }


        #region .Net Serialization

        /// <summary>
        /// Wraps the .NET info so it shares the keyed constructor, including its buffering of
        /// items.
        /// </summary>
        protected FresnelCorrectionCollection(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context) {
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Forwards to the keyed overload, so both paths store the same "items" array.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
