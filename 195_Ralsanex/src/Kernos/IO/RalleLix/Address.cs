/*
 * Identifies a bus position by four integers (card, link, unit, slot), compares by value, and
 * writes itself as "rallelix:card.link.unit.slot", which Parse reads back. The four parts are
 * fixed at construction. Only the optional unit logical index can be set later, and only once.
 * Both serialization paths go through the ISerializationInfo overloads, so they store the same
 * five named values. Reserve hands the address to AddressReservation, which holds it until the
 * returned object is disposed.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.IO.RalleLix
{
	[Serializable]
	[ComVisible(true)]
	public sealed class Address : System.ICloneable, ISerializableInfo, ISerializable
	{
		/// <summary>
		/// Stores the four parts as given, with no range check; the other public constructors both
		/// funnel here.
		/// </summary>
		public Address(int card, int link, int unit, int slot)
		{
			this.card = card;
			this.link = link;
			this.unit = unit;
			this.slot = slot;
		}


		/// <summary>
		/// An address of card 0 on the bus the type names: "rallelix:link.unit.slot".
		/// </summary>
		public Address(AddressType type, int link, int unit, int slot) : this(0, link, unit, slot)
		{
		}

		/// <summary>
		/// The same address from byte parts (the shell's backplane address).
		/// </summary>
		public Address(byte card, byte link, byte unit, byte slot) : this((int)card, link, unit, slot)
		{
		}

		private Address(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Reads the four parts, then the unit logical index. When reading the index throws
		/// SerializationException, the field keeps -1 and the index counts as unset.
		/// </summary>
		private Address(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			card = info.GetInt32("card");
			link = info.GetInt32("link");
			unit = info.GetInt32("unit");
			slot = info.GetInt32("slot");
			try
			{
				unitLogicalIndex = info.GetInt32("unitLogicalIndex");
			}
			catch (SerializationException)
			{
			}
		}

		[SecurityPermission (SecurityAction.Demand, SerializationFormatter=true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>
		/// Writes the index even when it is unset (-1), so a round trip keeps it unset.
		/// </summary>
		[CLSCompliant(false)]
		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.AddValue("card", card);
			info.AddValue("link", link);
			info.AddValue("unit", unit);
			info.AddValue("slot", slot);
			info.AddValue("unitLogicalIndex", unitLogicalIndex);
		}

		/// <summary>
		/// A shallow copy is enough because every field is an int; the copy also keeps the logical
		/// index.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		public int Card
		{
			get
			{
				return card;
			}
		}

		public int Link
		{
			get
			{
				return link;
			}
		}

		public int Unit
		{
			get
			{
				return unit;
			}
		}

		public int Slot
		{
			get
			{
				return slot;
			}
		}

		/// <summary>
		/// The getter falls back to Unit while no index is set, e.g. unit 3 reads as 3 until an
		/// index is assigned. The setter rejects negatives and stores only the first value; later
		/// sets are ignored without error.
		/// </summary>
		public int UnitLogicalIndex
		{
			get
			{
				if (unitLogicalIndex >= 0)
				{
					return unitLogicalIndex;
				}
				return unit;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (unitLogicalIndex < 0)
				{
					unitLogicalIndex = value;
				}
			}
		}

		public bool IsUnitLogicalIndexApplicable
		{
			get
			{
				return unitLogicalIndex >= 0;
			}
		}

		/// <summary>
		/// Compares only the four parts, so addresses that differ only in logical index are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			Address address = obj as Address;
			return !object.ReferenceEquals(address, null) && address.Card == card && address.Link == link && address.Unit == unit && address.Slot == slot;
		}

		/// <summary>
		/// Returns true for two nulls and false for a null first argument, before calling the
		/// instance Equals.
		/// </summary>
		public static bool Equals(Address obj1, Address obj2)
		{
			return object.ReferenceEquals(obj1, obj2) || (!object.ReferenceEquals(obj1, null) && obj1.Equals(obj2));
		}

		public static bool operator ==(Address obj1, Address obj2)
		{
			return Address.Equals(obj1, obj2);
		}

		public static bool operator !=(Address obj1, Address obj2)
		{
			return !Address.Equals(obj1, obj2);
		}

		/// <summary>
		/// Mixes only unit and slot, e.g. unit 2, slot 5 gives (2 &lt;&lt; 16) | 5 = 131077. Card
		/// and link are left out, so equal addresses still hash alike, but addresses that differ
		/// only there share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			int unitValue = unit;
			int shiftedUnit = unitValue << 16;
			return shiftedUnit | slot;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2}.{3}.{4}", new object[]
			{
				prefix,
				card,
				link,
				unit,
				slot
			});
		}

		public string ToString(bool prefix)
		{
			if (prefix)
			{
				return this.ToString();
			}
			return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", new object[]
			{
				card,
				link,
				unit,
				slot
			});
		}

		/// <summary>
		/// Slot 7 on unit 0 is excluded here and is one of the two slots IsCard accepts.
		/// </summary>
		public bool IsModule
		{
			get
			{
				return (unit != 0 || slot != 7) && slot <= 13;
			}
		}

		public bool IsUnit
		{
			get
			{
				return unit > 0 && (slot == 254 || slot == 15);
			}
		}

		public bool IsCard
		{
			get
			{
				return unit == 0 && (slot == 15 || slot == 7);
			}
		}

		/// <summary>
		/// Returns null rather than throwing for null, a missing prefix or a non-numeric part. For
		/// example, "rallelix:" alone splits to one empty part, and int.Parse fails on it.
		/// </summary>
		public static Address Parse(string value)
		{
			Address result;
			if (value != null && value.StartsWith(prefix))
			{
				try
				{
					// Cuts after the first ':' (the prefix's last character), which ends the
					// prefix because the value starts with it.
					string addressText = value.Substring(value.IndexOf(prefix[prefix.Length - 1]) + 1);
					string[] parts = addressText.Split(new char[]
					{
						'.'
					});
					int[] values = new int[4];
					int offset;
					if (parts.Length <= 4)
					{
						// Fewer than four parts fill from the right, so "rallelix:2.5" gives card
						// 0, link 0, unit 2, slot 5.
						offset = 4 - parts.Length;
					}
					else
					{
						// With more than four parts, only the first four are read and the rest are
						// ignored.
						offset = 0;
					}
					int i = 0;
					int startIndex = offset;
					while (startIndex < 4)
					{
						values[startIndex] = int.Parse(parts[i], CultureInfo.InvariantCulture);
						startIndex++;
						i++;
					}
					Address address = new Address(values[0], values[1], values[2], values[3]);
					result = address;
				}
				catch (FormatException)
				{
					result = null;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// The reservation holds until the returned object is disposed or finalized.
		/// </summary>
		public IDisposable Reserve()
		{
			return new AddressReservation(this);
		}

		private readonly int card;

		private readonly int link;

		private readonly int unit;

		private readonly int slot;

		/// <summary>
		/// -1 marks the index as unset.
		/// </summary>
		private int unitLogicalIndex = -1;

		private const string prefix = "rallelix:";
	}
}
