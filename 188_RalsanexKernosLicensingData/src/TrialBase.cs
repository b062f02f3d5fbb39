using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Licensing.Data
{

	/// <summary>
	/// Common base class used for trial rule implementations.
	/// </summary>
	[Serializable]
	public abstract class TrialBase : IXmlSerializable
	{

		/// <summary>
		/// int.MinValue marks a trial identifier that was never set, so it can be told apart from a
		/// real zero.
		/// </summary>
		protected TrialBase ()
		{
			this.serialNumber = string.Empty;
			this.identifier = string.Empty;
			this.trialIdentifier = int.MinValue;
		}

		protected TrialBase (string serialNumber, string identifier, int trialIdentifier)
		{
			this.serialNumber = serialNumber;
			this.identifier = identifier;
			this.trialIdentifier = trialIdentifier;
		}

		#region  properties

		/// <summary>
		/// Get or set the Identifier.
		/// </summary>
		/// <value>A <see cref="string"/>.</value>
		public string Identifier
		{
			get
			{
				return identifier;
			}
			set
			{
				identifier = value;
			}
		}

		/// <summary>
		/// Get or set the SerialNumber.
		/// </summary>
		/// <value>A <see cref="string"/>.</value>
		public string SerialNumber
		{
			get
			{
				return serialNumber;
			}
			set
			{
				serialNumber = value;
			}
		}

		/// <summary>
		/// Get or set the TrialIdentifier.
		/// </summary>
		/// <value>A <see cref="int"/>.</value>
		public int TrialIdentifier
		{
			get
			{
				return trialIdentifier;
			}
			set
			{
				trialIdentifier = value;
			}
		}

		#endregion

		#region Object

		/// <summary>
		/// Checks for object equality.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>True if equivelent.</returns>
		public override bool Equals (object obj)
		{
			if (obj == null || this.GetType () != obj.GetType ())
			{
				return false;
			}
			TrialBase target = (TrialBase)obj;
			// Uses string ==, which compares by value and accepts null on either side.
			return this.SerialNumber == target.SerialNumber && this.Identifier == target.Identifier && this.TrialIdentifier == target.TrialIdentifier;
		}

		/// <summary>
		/// Call this method to obtain an object hashcode.
		/// </summary>
		/// <returns> The hashcode. </returns>
		public override int GetHashCode ()
		{
			int code = 0;
			// Throws NullReferenceException when SerialNumber or Identifier has been set to null,
			// although Equals accepts null.
			code ^= this.serialNumber.GetHashCode ();
			code ^= this.identifier.GetHashCode ();
			code ^= this.trialIdentifier.GetHashCode ();
			return code;
		}

		#endregion
		#region IXmlSerializable members

		/// <summary>
		/// Writes this instance to a XML writer object.
		/// </summary>
		/// <param name="writer">The writer to serialise to.</param>
		public virtual void WriteXml (XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException ("writer");
			}

			// Elements are written in this order; ReadXml matches them by name, so the order is
			// not required for reading.
			writer.WriteElementString (XmlTagSerialNumber, serialNumber);
			writer.WriteElementString (XmlTagIdentifier, identifier);
			// Written with the invariant culture so ReadElementContentAsInt reads it back the same
			// under any locale.
			writer.WriteElementString (XmlTagTrialIdentifier, trialIdentifier.ToString (CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Reads a representation of the object from the reader object.
		/// </summary>
		/// <param name="reader">The reader to deserialise from.</param>
		public virtual void ReadXml (XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException ("reader");
			}

			// Moves past the caller's wrapper start element before reading the child elements.
			reader.Read ();
			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				// Empty elements are skipped, so the constructor defaults remain: empty strings
				// and int.MinValue.
				if (reader.IsStartElement (XmlTagSerialNumber) && !reader.IsEmptyElement)
				{
					this.serialNumber = reader.ReadElementContentAsString ();
				}
				else if (reader.IsStartElement (XmlTagIdentifier) && !reader.IsEmptyElement)
				{
					this.identifier = reader.ReadElementContentAsString ();
				}
				else if (reader.IsStartElement (XmlTagTrialIdentifier) && !reader.IsEmptyElement)
				{
					this.trialIdentifier = reader.ReadElementContentAsInt ();
				}
				else
				{
					// Unknown elements are skipped, so documents with extra tags can still be
					// read.
					reader.Skip ();
				}
			}
			// Consumes the wrapper end tag; if the loop stopped at None because input ran out,
			// this throws.
			reader.ReadEndElement ();
		}

		/// <summary>
		/// Gets the specific implementation this method is not used.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema ()
		{
			return null;
		}

		#endregion

		#region internal fields
		/// <summary>
		/// Tag for the serial number.
		/// </summary>
		internal const string XmlTagSerialNumber = "SerialNumber";
		/// <summary>
		/// Tag for the identifier.
		/// </summary>
		internal const string XmlTagIdentifier = "Identifier";
		/// <summary>
		/// Tag for the trial identifier.
		/// </summary>
		internal const string XmlTagTrialIdentifier = "TrialIdentifier";
		#endregion

		#region private fields
		private string serialNumber;
		private string identifier;
		private int trialIdentifier;
		#endregion

	}
}
