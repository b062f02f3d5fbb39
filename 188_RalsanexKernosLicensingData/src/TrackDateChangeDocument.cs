using System;
using System.Xml;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Licensing.Data
{

	/// <summary>
	/// Defines a custom Xml document description of time tracking document.
	/// </summary>
	[Serializable]
	public class TrackDateChangeDocument : IXmlSerializable
	{
		#region members

		/// <summary>
		/// Held privately and handed out only as a copy, so callers cannot change the bytes behind
		/// equality and hashing.
		/// </summary>
		private byte [] ephemeralKey;

		#endregion

		/// <summary>
		/// Construct a new track date change document
		/// </summary>
		public TrackDateChangeDocument ()
		{
			this.Identifier = null;
			this.ephemeralKey = null;
		}

		/// <summary>
		/// Construct a new track date change document.
		/// </summary>
		public TrackDateChangeDocument (string identifier, byte [] ephemeralKey, DateTime newDate)
		{
			this.Identifier = identifier;
			this.ephemeralKey = ephemeralKey;
			this.NewDate = newDate;
		}

		/// <summary>
		/// Get or set the application identifier.
		/// </summary>
		public string Identifier { get; set; }

		/// <summary>
		/// Get or set the new date to be recorded in the system.
		/// </summary>
		public DateTime NewDate { get; set; }

		/// <summary>
		/// Returns the ephemeral key used to describe this instance.
		/// </summary>
		public byte[] GetEphemeralKey ()
		{
			// Ensure that this files internal variables remain internal to the file.
			if (ephemeralKey != null)
			{
				// A clone is returned so changes to the result never reach this instance's key.
				return (byte[])ephemeralKey.Clone ();
			}
			return null;
		}

		#region Object

		/// <summary>
		/// Get the hash code value for this object.
		/// </summary>
		public override int GetHashCode ()
		{
			int result = 0;
			if (ephemeralKey != null)
			{
				// XOR folding is order-blind: keys {1,2} and {2,1} give the same hash, which is
				// allowed because Equals still tells them apart.
				result ^= ephemeralKey.Length;
				foreach (byte element in ephemeralKey)
				{
					result ^= element;
				}
			}
			// An empty identifier adds nothing, same as null, but Equals treats null and empty as
			// different; unequal objects may share a hash, so this stays valid.
			if (!string.IsNullOrEmpty (Identifier))
			{
				result ^= Identifier.Length;
				foreach (char element in Identifier)
				{
					result ^= element;
				}
			}
			// NewDate is always mixed in, so a default-constructed instance hashes to
			// DateTime.MinValue's hash.
			result ^= NewDate.GetHashCode ();
			return result;
		}

		/// <summary>
		/// Is this object equal to another of its type?
		/// </summary>
		public override bool Equals (object obj)
		{
			bool result = true;
			// An exact type match is required, so a subclass instance never equals a base
			// instance, even with identical fields.
			if (obj == null || this.GetType () != obj.GetType ())
			{
				result = false;
			}
			else
			{
				TrackDateChangeDocument document = (TrackDateChangeDocument)obj;
				result = result && CompareIdentifier (document.Identifier);
				// Keys are compared byte by byte, not by reference, so two separately read
				// documents with the same key compare equal.
				result = result && CompareKey (this.ephemeralKey, document.ephemeralKey);
				result = result && NewDate.Equals (document.NewDate);
			}
			return result;
		}

		#endregion

		#region IXmlSerializable

		/// <summary>
		/// Writes this instance to a XML writer object.
		/// </summary>
		/// <param name="writer">The writer to serialise to.</param>
		public void WriteXml (XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException ("writer");
			}
			writer.WriteElementString ("Identifier", Identifier);
			// A null key is written as an empty element; ReadXml skips an empty element, so null
			// comes back as null.
			writer.WriteElementString ("EphemeralKey", ephemeralKey == null ? string.Empty : Convert.ToBase64String (ephemeralKey));
			writer.WriteStartElement ("NewDate");
			writer.WriteValue (NewDate);
			writer.WriteEndElement ();
		}

		/// <summary>
		/// Reads a representation of the object from the reader object.
		/// </summary>
		/// <param name="reader">The reader to deserialise from.</param>
		public void ReadXml (XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException ("reader");
			}
			// Steps past the wrapper's start element; the loop then consumes children until the
			// wrapper's end tag.
			reader.Read ();
			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				// An empty Identifier element is skipped and leaves the current value unchanged,
				// so it is never read as an empty string.
				if (reader.IsStartElement ("Identifier") && !reader.IsEmptyElement)
				{
					Identifier = reader.ReadElementContentAsString ();
				}
				else if (reader.IsStartElement ("EphemeralKey"))
				{
					if (!reader.IsEmptyElement)
					{
						string keyString = reader.ReadElementContentAsString ();
						// Throws FormatException when the text is not valid Base64.
						ephemeralKey = Convert.FromBase64String (keyString);
					}
					else
					{
						reader.Skip ();
					}
				}
				else if (reader.IsStartElement ("NewDate") && !reader.IsEmptyElement)
				{
					NewDate = reader.ReadElementContentAsDateTime ();
				}
				else
				{
					reader.Skip ();
				}
			}
			// Consumes the wrapper's end tag so the caller's reader sits on the following node.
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

		#region private methods

		/// <summary>
		/// Compares two byte array's used as keys in this class's scope.
		/// </summary>
		/// <param name="instanceKey">The key belong to this instance.</param>
		/// <param name="externalKey">The key to compare owned by another instance.</param>
		private static bool CompareKey (byte [] instanceKey, byte [] externalKey)
		{
			bool result = true;
			if (instanceKey == null && externalKey != null)
			{
				result = false;
			}
			else if (instanceKey != null && externalKey == null)
			{
				result = false;
			}
			else if (instanceKey != null && externalKey != null)
			{
				if (instanceKey.Length != externalKey.Length)
				{
					result = false;
				}
				else
				{
					// The lengths already match here, so indexing by either array's length stays
					// in range.
					for (int x = 0; x < externalKey.Length; x++)
					{
						if (!instanceKey[x].Equals (externalKey[x]))
						{
							result = false;
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Compares the identifier of this instance with another identifier.
		/// </summary>
		/// <param name="externalIdentifier">The external identifier to compare against this current instance.</param>
		private bool CompareIdentifier (string externalIdentifier)
		{
			bool result = true;
			if (Identifier == null && externalIdentifier != null)
			{
				result = false;
			}
			else if (Identifier != null && externalIdentifier == null)
			{
				result = false;
			}
			else if (Identifier != null && externalIdentifier != null && !string.Equals (this.Identifier, externalIdentifier))
			{
				result = false;
			}
			return result;
		}

		#endregion

	}

}
