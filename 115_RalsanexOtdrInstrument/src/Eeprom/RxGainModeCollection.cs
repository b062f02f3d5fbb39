/*
 * Keeps the RxGainMode entries of an instrument and writes or loads them through .NET
 * serialization or an EEPROM binary stream. Both load paths first fill loadedItems, an array kept
 * outside the collection, and OnDeserialization then adds those items and clears the array. The
 * binary constructor calls OnDeserialization itself, while the serialization path depends on the
 * formatter's IDeserializationCallback call. FindRxGainMode looks up an entry by its GainMode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    #region Rx gain mode collection

    [Serializable]
    [EepromGuid("{FA09EBD6-174A-4B83-90D5-AB82BD1244CA}")]
    public class RxGainModeCollection : Collection<RxGainMode>, ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable
    {
        /// <summary>
        /// Staging array for loaded items. It is null once OnDeserialization has added them, and it
        /// stays null after a binary load with a count of 0.
        /// </summary>
        private RxGainMode[] loadedItems;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RxGainModeCollection"/> class.
        /// </summary>
        public RxGainModeCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RxGainModeCollection"/> class that wraps the specified list.
        /// </summary>
        /// <param name="list">The list to wrap.</param>
        public RxGainModeCollection(IList<RxGainMode> list)
            : base(list)
        {
        }

        #endregion

        #region Serialization

        [CLSCompliant(false)]
        protected RxGainModeCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // Items are only staged here, not added: during formatter deserialization the
            // RxGainMode objects in the array may not be fully restored yet, so adding them waits
            // for OnDeserialization.
            this.loadedItems = (RxGainMode[])info.GetValue("items", typeof(RxGainMode[]));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // The array is cleared after its items are added, so a second call adds nothing and
            // nothing is duplicated.
            if (this.loadedItems != null)
            {
                foreach (RxGainMode item in this.loadedItems)
                {
                    this.Add(item);
                }

                this.loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // Copying to a plain array stores a snapshot of the current items under "items"; an
            // empty collection stores an empty array.
            RxGainMode[] items = new RxGainMode[this.Count];
            this.CopyTo(items, 0);

            info.AddValue("items", items);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Elements that implement ICloneable are cloned, and any other element is shared with the
        /// copy. The result is always a plain RxGainModeCollection, even when called on a derived
        /// type.
        /// </summary>
        public virtual object Clone()
        {
            RxGainModeCollection c = new RxGainModeCollection();

            foreach (RxGainMode item in this.Items)
            {
                ICloneable cl = item as ICloneable;

                if (cl != null)
                {
                    c.Add((RxGainMode)cl.Clone());
                }
                else
                {
                    c.Add(item);
                }
            }

            return c;
        }

        #endregion

        /// <summary>
        /// Same lookup, but it throws when no entry matches.
        /// </summary>
        public RxGainMode FindRxGainMode(GainMode gainMode)
        {
            return this.FindRxGainMode(gainMode, true);
        }

        /// <summary>
        /// A linear search that returns the first entry with a matching GainMode, so with
        /// duplicates the later ones are never found. When none matches, it throws
        /// ArgumentException for gainMode, or returns null if throwIfNotFound is false.
        /// </summary>
        public RxGainMode FindRxGainMode(GainMode gainMode, bool throwIfNotFound)
        {
            foreach (RxGainMode item in this)
            {
                if (gainMode == item.GainMode)
                {
                    return item;
                }
            }

            if (throwIfNotFound)
            {
                throw new ArgumentException(String.Format(CultureInfo.CurrentCulture,
                    "Unable to find the RX gain mode for {0}.", gainMode), "gainMode");
            }
            else
            {
                return null;
            }
        }

        #region Eeprom binary IO

        internal RxGainModeCollection(EepromBinaryReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The count is a single byte, so it ranges from 0 to 255. When it is 0, nothing is
            // staged and the collection stays empty.
            int count = (int)reader.ReadByte();

            if (count > 0)
            {
                this.loadedItems = new RxGainMode[count];

                for (int index = 0; index < count; index++)
                {
                    this.loadedItems[index] = new RxGainMode(reader);
                }

                // Adds the staged items right away, since no formatter callback follows a binary
                // load.
                this.OnDeserialization(null);
            }
        }

        /// <summary>
        /// Writes the count byte and then each item through IEepromBinarySave, the same order the
        /// reader constructor reads.
        /// </summary>
        void IEepromBinarySave.Write(EepromBinaryWriter writer)
        {
            writer.Write((byte)this.Count);

            foreach (RxGainMode item in this)
            {
                ((IEepromBinarySave)item).Write(writer);
            }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Framework deserialization entry point that wraps info and defers to the
        /// ISerializationInfo constructor.
        /// </summary>
        protected RxGainModeCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this((ISerializationInfo)new Ralsanex.Kernos.SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Forwards to the ISerializationInfo overload so that both paths store the same "items"
        /// entry.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new Ralsanex.Kernos.SerializationInfoWrapper(info), context);
        }

        #endregion
    }

    #endregion
}
