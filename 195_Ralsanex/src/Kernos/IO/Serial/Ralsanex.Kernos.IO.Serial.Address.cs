namespace Ralsanex.Kernos.IO.Serial
{
	using System;
	using System.Runtime.Serialization;
	using System.Globalization;

	/// <summary>
	/// Address class that contains the address of an available serial port.
	/// </summary>
	/// <remarks>
	/// <para>The address object is designed as a replacement for using a string
	/// as an address for serial ports. Although the address can be converted to
	/// a string using the ToString() method, this class demonstrates a number that
	/// are built into the design normally found in implementing a class used to
	/// access serial ports.</para>
	/// <para>1. The ToString() method and the static Parse() method.</para>
	/// <para>2. An overridden Equality operator and a static Equals procedure that
	/// can be used to compare instances of an address.</para>
	/// <para>3. The Clone method independent of the fact that the object is serializable.</para>
	/// </remarks>
	[Serializable()]
	public sealed class Address : System.ICloneable, ISerializableInfo, ISerializable
	{
		// The "comPort" prefix is the standard prefix that windows assigns to the port and
		// will be a part of every address.
		private const string prefixComPort = "COM";

		// The comPort number is a number that appears after the prefix.
		private readonly string comPortPrefix;
		private readonly int comPortNumber;



		#region Constructor(s)
		/// <summary>
		/// Constructs the Address object from the port number associated with the address.
		/// </summary>
		/// <param name="comPortNumber">The COM port number for this address.</param>
		public Address(int comPortNumber)
		{
			// Addresses built from a number alone always get the standard "COM" prefix.
			comPortPrefix = prefixComPort;
			this.comPortNumber = comPortNumber;
		}

		/// <summary>
		/// Constructs the Address object from the port number associated with the address.
		/// </summary>
		/// <param name="portPrefix">The prefix of the port name.</param>
		/// <param name="portNumber">The port number for the address</param>
		public Address(string portPrefix, int portNumber)
		{
			// The prefix is stored as given without the letter check that Parse applies.
			comPortPrefix = portPrefix;
			comPortNumber = portNumber;
		}
		#endregion


		#region Properties
		/// <summary>
		/// Method returns the port number prefix as a string
		/// </summary>
		public string ComPortPrefix
		{
			get {return comPortPrefix;}
		}


		/// <summary>
		/// Method returns the port number (without COM such as needed by the .NET
		/// framework to open a port).
		/// </summary>
		public int ComPortNumber
		{
			get { return comPortNumber;}
		}
		#endregion


		#region Shared Methods
		/// <summary>
		/// Shared method determines whether or not two address object are
		/// equal to one another.
		/// </summary>
		/// <param name="obj1">The first address to be tested.</param>
		/// <param name="obj2">The second address to be tested.</param>
		/// <returns>True is returned if both are the same address.</returns>
		public static bool Equals(Address obj1, Address obj2)
		{
			// This also covers both arguments being null, which counts as equal. That case
			// therefore never reaches the instance Equals call below.
			if (object.ReferenceEquals (obj1, obj2))
				return true;
			else if (object.ReferenceEquals (obj1, null))
				return false;
			else
				return obj1.Equals(obj2);
		}

		/// <summary>
		/// Parses a string to return an Address object. If the object
		/// returned is null then the string was not in a format that
		/// could be deciphered.
		/// </summary>
		/// <param name="value">The string to be parsed.</param>
		/// <returns>The address object if the parse was successful.</returns>
		public static Address Parse(string value)
		{
			Address parsedObject;

			// It should be noted that this method only parses this specialized string
			// for use with this particular class.

			// In this method we will attempt to parse the value into the
			// COMx format. The prefix is taken from the first letters of the
			// value; if any of them is not a letter no address is returned. If
			// the part of the string after the prefix is not also a number we
			// assume the value was part of some other address format.
			if ((value != null) && (value.Length > prefixComPort.Length))
			{
				try
				{
					// Peel off the prefix.
					String thisPrefix = value.Substring(0, prefixComPort.Length);
					// Only letters are checked, not the text "COM", so any three-letter prefix is
					// accepted: "LPT1" gives prefix "LPT" and number 1, and "com3" keeps its
					// lower-case prefix.
					for (int i = 0; i < thisPrefix.Length; i++)
					{
						if (Char.IsLetter(thisPrefix[i]) == false)
							return null;
					}

					// The length check above guarantees at least one character remains here, so
					// "COM" on its own never reaches this point.
					String thisComPortString = value.Substring(prefixComPort.Length);
					// The number is parsed with the invariant culture so the result does not
					// depend on the machine's regional settings: "COM12" gives the text "12" and
					// the number 12.
					int comPortNumber = int.Parse (thisComPortString, CultureInfo.InvariantCulture);

					// Create the address.
					parsedObject = new Address(thisPrefix, comPortNumber);
				}
				catch (System.FormatException)
				{
					// Null is the failure result for text whose number part is not numeric.
					parsedObject = null;
				}
			}
			else
				return null;

			// Return the parsed object as an output.
			return (parsedObject);
		}
		#endregion


		#region Operator Overloads and Standard Object Method Overrides
		/// <summary>
		/// Returns this instance, since all of the fields are read-only.
		/// This method is included in any class that implements the
		/// ICloneable interface.
		/// </summary>
		/// <returns>The cloned instance of the object.</returns>
		public object Clone()
		{
			// Both fields are read-only, so sharing the same instance is indistinguishable from a
			// copy.
			return (this);
		}

		/// <summary>
		/// Determines whether or not a particular object is equal to this one.
		/// </summary>
		/// <param name="obj">The object to compare to for equality.</param>
		/// <returns>True is returned if the objects are equal.</returns>
		public override bool Equals(object obj)
		{
			// Any argument that is not an Address becomes null here and so compares unequal.
			Address addressObj = obj as Address;

			// Start by testing for null.
			if (object.ReferenceEquals (addressObj, null))
				return (false);

			// Test the remaining possibilities.
			if (addressObj.comPortNumber != comPortNumber)
				return (false);

			// This comparison is ordinal and case-sensitive, so "com3" and "COM3" are different
			// addresses even though both parse.
			if (string.CompareOrdinal (addressObj.comPortPrefix, comPortPrefix) != 0)
				return (false);

			// Otherwise return true.
			return (true);
		}



		/// <summary>
		/// Overrides the == operator to perform a test of equality between
		/// two elements.
		/// </summary>
		public static bool operator == (Address obj1, Address obj2)
		{
			// Routing through the static Equals lets a null on either side be compared without
			// dereferencing it.
			return (Address.Equals(obj1, obj2));
		}

		/// <summary>
		/// Overrides the != operator to perform a test of equality between
		/// two elements.
		/// </summary>
		public static bool operator != (Address obj1, Address obj2)
		{
			return !(Address.Equals(obj1, obj2));
		}

		/// <summary>
		/// Method gets the HashCode of an address object.
		/// </summary>
		/// <returns>The hash code as an int.</returns>
		public override int GetHashCode()
		{
			// Only the number feeds the hash. This still agrees with Equals, because equal
			// addresses always share a number. "COM3" and "LPT3" collide but stay unequal.
			return comPortNumber;
		}

		/// <summary>
		/// Converts an address to a string.
		/// </summary>
		/// <returns>The converted address as a string.</returns>
		public override string ToString()
		{
			// The result is the prefix followed directly by the number, e.g. "COM3". Parse reads
			// it back when the prefix is three letters.
			return (string.Format (CultureInfo.InvariantCulture, "{0}{1}", comPortPrefix, comPortNumber));
		}
		#endregion


		#region Serializable Members

		#region Standard Constructor (Required for ISerializable)
		/// <summary>
		/// The body of the constructor is designed to satisfy the
		/// interface for a serialized object that uses a SerializationInfo
		/// object.
		/// </summary>
		/// <param name="info">
		/// The serialization info can be used to restore object fields in this method.
		/// </param>
		/// <param name="context">
		/// The streaming context can be used to direct the flow of object deserialization
		/// from a stream to which it was previously serialized.
		/// </param>
		private Address (SerializationInfo info, StreamingContext context) : this (new SerializationInfoWrapper (info), context)
		{
		}
		#endregion


		#region Standard GetObjectData (Required for ISerializable)
		/// <summary>
		/// This function is part of the ISerializable interface and is designed to store
		/// object data prior to serialization by the serialization formatter.
		/// </summary>
		/// <param name="info">
		/// The SerializationInfo can be used to add individual fields that are
		/// to be serialized.
		/// </param>
		/// <param name="context">
		/// The streaming context can be used to determine the destination of the
		/// data being serialized (for instance, local or remote).
		/// </param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			// Wrapping the platform info lets both serialization paths share one implementation.
			GetObjectData (new SerializationInfoWrapper (info), context);
		}
		#endregion


		#region Low Level GetObjectData
		/// <summary>
		/// This function is part of the ISerializableInfo interface and is designed to store
		/// object data prior to serialization.
		/// </summary>
		/// <param name="info">
		/// The serialization info can be used to add individual fields that are
		/// to be serialized.
		/// </param>
		/// <param name="context">
		/// The streaming context can be used to determine the destination of the
		/// data being serialized (for instance, local or remote).
		/// </param>
		[CLSCompliant(false)]
		public void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			// Verify that the info input is defined.
			if (info == null)
				throw new ArgumentNullException("info");

			// Store the object contents.
			info.AddValue ("comPortPrefix", comPortPrefix);
			// The keys written here are the ones the low-level constructor reads back, so renaming
			// either side breaks previously stored data.
			info.AddValue ("comPortNumber", comPortNumber);
		}
		#endregion


		#region Low Level Constructor
		/// <summary>
		/// The body of the constructor is designed to satisfy the
		/// interface for a serialized object.
		/// </summary>
		/// <param name="info">
		/// The serialization info can be used to restore object fields in this method.
		/// </param>
		/// <param name="context">
		/// The streaming context can be used to direct the flow of object deserialization
		/// from a stream to which it was previously serialized.
		/// </param>
		private Address (ISerializationInfo info, StreamingContext context)
		{
			// These key names must match those written in GetObjectData, or restoring a stored
			// address fails.
			comPortPrefix = info.GetString("comPortPrefix");
			comPortNumber = info.GetInt32("comPortNumber");
		}
		#endregion

		#endregion
	}
}
