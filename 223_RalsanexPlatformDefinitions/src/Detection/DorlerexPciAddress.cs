/*
 * Describes a device address made of four integers (card, link, unit, slot), built on top of the
 * string address held by the base Address. The public constructor formats the four numbers into
 * the base Value string and also keeps them as properties that only constructors set.
 * GetObjectData writes the base Value followed by the four integers, and the protected
 * serialization constructor reads them back in that order. Clone goes through the protected copy
 * constructor. Equals is inherited from Address and compares only Value.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Identifies a instrument on the underlying system.
    /// </summary>
    [Serializable]
    public class DorlerexPciAddress : Address, ICloneable, ISerializableInfo
    {
        #region Constants
        const string CardField = "Card";
        const string LinkField = "Link";
        const string UnitField = "Unit";
        const string SlotField = "Slot";

        const int CardIndex = 0;
        const int LinkIndex = 1;
        const int UnitIndex = 2;
        const int SlotIndex = 3;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public DorlerexPciAddress(int card, int link, int unit, int slot)
            : base(String.Format(CultureInfo.InvariantCulture, "rallelix:{0}.{1}.{2}.{3}",
                                 card, link, unit, slot))
        {
            this.Card = card;
            this.Link = link;
            this.Unit = unit;
            this.Slot = slot;
        }


        /// <summary>
        /// The base copy constructor copies Value and the integers are copied here, so the copy
        /// keeps both forms of the address.
        /// </summary>
        protected DorlerexPciAddress(DorlerexPciAddress address)
            : base(address)
        {
            this.Card = address.Card;
            this.Link = address.Link;
            this.Unit = address.Unit;
            this.Slot = address.Slot;
        }

        [CLSCompliant(false)]
        protected DorlerexPciAddress(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Runs after the base constructor has read Value. A SerializationException on any
            // integer is swallowed, which leaves that integer and the ones after it at 0.
            try
            {
                this.Card = info.GetInt32(CardField);
                this.Link = info.GetInt32(LinkField);
                this.Unit = info.GetInt32(UnitField);
                this.Slot = info.GetInt32(SlotField);
            }
            catch (SerializationException)
            {
            }
        }


        /// <summary>
        /// DORLEREX PCI link.
        /// </summary>
        public int Link
        {
            get;
            private set;
        }

        /// <summary>
        /// DORLEREX PCI card.
        /// </summary>
        public int Card
        {
            get;
            private set;
        }

        /// <summary>
        /// DORLEREX PCI slot.
        /// </summary>
        public int Slot
        {
            get;
            private set;
        }

        /// <summary>
        /// DORLEREX PCI unit on the slot.
        /// </summary>
        public int Unit
        {
            get;
            private set;
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Base data is written first, so the stored info holds Value plus the four integers
            // under their own keys.
            base.GetObjectData(info, context);

            info.AddValue(CardField, this.Card);
            info.AddValue(LinkField, this.Link);
            info.AddValue(UnitField, this.Unit);
            info.AddValue(SlotField, this.Slot);
        }

        public override int GetHashCode()
        {
            // XORs the Value hash with the four integers; for 1, 2, 3 and 4 the integers
            // contribute 1 ^ 2 ^ 3 ^ 4 = 4.
            return base.GetHashCode() ^ this.Card ^ this.Link ^ this.Unit ^ this.Slot;
        }

        /// <summary>
        /// Creates a new <see cref="DorlerexPciAddress"/> that is an exact
        /// copy of this one.
        /// </summary>
        /// <returns>
        /// The new <see cref="DorlerexPciAddress"/>.
        /// </returns>
        public override object Clone()
        {
            return new DorlerexPciAddress(this);
        }
    }
}
