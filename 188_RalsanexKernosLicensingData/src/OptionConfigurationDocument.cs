/*
 * Holds one product's identifier, an ordered array of OptionConfiguration entries and two optional
 * byte keys, and converts them to and from XML through IXmlSerializable. The getters hand out
 * copies of the arrays. Equals and GetHashCode cover all four parts. WriteXml and ReadXml share
 * the element names Identifier, OptionConfigurations (with OptionConfiguration children),
 * EphemeralKey and LegacyKey, so written content reads back into the same fields. A null field
 * means absent: the options element is omitted for a null array, and a null key is written without
 * text. ReadXml expects the reader on the wrapper start element, where XmlSerializer places it.
 */
namespace Ralsanex.Kernos.Licensing.Data
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Data structure containing all option configuration for a given product.
    /// </summary>
    [Serializable]
    public class OptionConfigurationDocument : IXmlSerializable
    {
        /// <summary>
        /// Ordered option entries. Null means no options element is written, and Equals treats null
        /// as different from a zero-length array.
        /// </summary>
        private OptionConfiguration[] optionConfigurations;

        /// <summary>
        /// Raw key bytes, stored in XML as Base64 text. Null is kept distinct from an empty array
        /// when comparing.
        /// </summary>
        private byte[] ephemeralKey;

        /// <summary>
        /// Second optional key, with the same null and Base64 handling as ephemeralKey.
        /// </summary>
        private byte[] legacyKey;
        
        /// <summary>
        /// Default constructor of the OptionConfigurationDocument class.
        /// </summary>
        public OptionConfigurationDocument()
        {
            // All fields start null, and ReadXml only assigns the elements it finds, so anything
            // absent from the XML stays null. XmlSerializer also needs this parameterless
            // constructor.
            this.Identifier = null;
            this.ephemeralKey = null;
            this.legacyKey = null;
            this.optionConfigurations = null;
        }

        /// <summary>
        /// Constructor of the OptionConfigurationDocument class.
        /// </summary>
        public OptionConfigurationDocument(string identifier, OptionConfiguration[] options, byte[] ephemeralKey, byte[] legacyKey)
        {
            // The arrays are stored as passed, not copied, so later changes the caller makes to
            // them show through this document.
            this.Identifier = identifier;
            this.ephemeralKey = ephemeralKey;
            this.legacyKey = legacyKey;
            this.optionConfigurations = options;
        }

        /// <summary>
        /// Gets or sets the identifier of the product.
        /// </summary>
        public string Identifier
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the option configuration referenced by the document.
        /// </summary>
        /// <returns>Option configuration.</returns>
        public OptionConfiguration[] GetOptionConfiguration()
        {
            if (this.optionConfigurations != null)
            {
                // Array.Clone copies only the array. The caller can reorder or replace entries
                // without touching this document, but the OptionConfiguration objects are shared,
                // so setting Activated on one changes the stored option.
                return (OptionConfiguration[])this.optionConfigurations.Clone();                
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the ephemeral key of the document.
        /// </summary>
        /// <returns>Ephemeral key of the document.</returns>
        public byte[] GetEphemeralKey()
        {
            if (this.ephemeralKey != null)
            {
                // Byte arrays copy completely, so the stored key cannot be altered through the
                // returned array.
                return (byte[])this.ephemeralKey.Clone();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the legacy key of the document.
        /// </summary>
        /// <returns>Legacy key of the document.</returns>
        public byte[] GetLegacyKey()
        {
            if (this.legacyKey != null)
            {
                return (byte[])this.legacyKey.Clone();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Serves as a hash function for the instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>Hash code for the instance.</returns>
        public override int GetHashCode()
        {
            // Combines every part by XOR, so equal documents always hash equal. Because XOR
            // ignores order, permutations collide: Identifier "AB" gives 2^65^66 = 1, and "BA"
            // gives the same.
            int hashCode = 0;

            if (this.optionConfigurations != null)
            {
                // Starting from the length means two copies of the same option cancel out: [a, a]
                // hashes to 2. Each element's hash reads its OptionName, so entries need a
                // non-null name here.
                hashCode = this.optionConfigurations.Length;

                foreach (OptionConfiguration instance in this.optionConfigurations)
                {
                    hashCode ^= instance.GetHashCode();
                }
            }

            if (this.ephemeralKey != null)
            {
                hashCode ^= this.ephemeralKey.Length;

                foreach (byte byteValue in this.ephemeralKey)
                {
                    hashCode ^= byteValue;
                }
            }

            // Null and empty identifiers both add nothing. Equals still separates them, which is
            // allowed because only equal objects must share a hash.
            if (string.IsNullOrEmpty(this.Identifier) == false)
            {
                hashCode ^= this.Identifier.Length;

                foreach (var character in this.Identifier)
                {
                    hashCode ^= character;
                }
            }

            if (this.legacyKey != null)
            {
                hashCode ^= this.legacyKey.Length;

                foreach (byte byteValue in this.legacyKey)
                {
                    hashCode ^= byteValue;
                }
            }

            return hashCode;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare to the current instance.</param>
        /// <returns>True if obj is equal to the current instance.</returns>
        public override bool Equals(object obj)
        {
            // The checks run in a fixed order, and && stops at the first mismatch. Comparing
            // GetType makes a subclass instance unequal to a base instance.
            bool equals = true;
            
            if (obj == null || this.GetType() != obj.GetType())
            {
                equals = false;
            }
            else
            {
                var externalInstance = (OptionConfigurationDocument)obj;

                equals = equals && this.CompareIdentifier(externalInstance.Identifier); 
                // Option order matters: the same options in another order compare unequal.
                equals = equals && this.CompareOptions(externalInstance.optionConfigurations);
                // A null key equals only a null key; a zero-length array does not match null.
                equals = equals && CompareKey(this.ephemeralKey, externalInstance.ephemeralKey);
                equals = equals && CompareKey(this.legacyKey, externalInstance.legacyKey);
            }
            
            return equals;
        }

        /// <summary>
        /// Converts the instance into its XML representation.
        /// </summary>
        /// <param name="writer">The XmlWriter stream to which the instance is serialized.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="writer"/> is <see langword="null"/></exception>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Written even when null. A null or empty Identifier becomes an element with no
            // content, which ReadXml skips, so a new instance reads it back as null.
            writer.WriteElementString("Identifier", this.Identifier);

            // A null array writes nothing here. An empty array writes an element with no children,
            // which ReadXml skips, so it reads back as null rather than as a zero-length array.
            if (this.optionConfigurations != null)
            {
                writer.WriteStartElement("OptionConfigurations");

                foreach (var option in this.optionConfigurations)
                {
                    writer.WriteStartElement("OptionConfiguration");
                    writer.WriteElementString("OptionName", option.OptionName);
                    // Invariant formatting writes "True" or "False", the forms bool.Parse in
                    // ReadXml accepts.
                    writer.WriteElementString("Activated", option.Activated.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            // A null key and a zero-length key both produce an element without text. ReadXml skips
            // such an element, so both read back as the existing value (null on a new instance).
            writer.WriteElementString("EphemeralKey", this.ephemeralKey != null ? Convert.ToBase64String(this.ephemeralKey) : string.Empty);
            writer.WriteElementString("LegacyKey", this.legacyKey != null ? Convert.ToBase64String(this.legacyKey) : string.Empty);
        }

        /// <summary>
        /// Generates the instance from its XML representation.
        /// </summary>
        /// <param name="reader">The XmlReader stream from which the instance is deserialized.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="reader"/> is <see langword="null"/></exception>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Steps from the wrapper start tag to its first child. Each branch below must leave
            // the reader just past the element it handled, or the loop would not progress.
            reader.Read();

            // Runs until the wrapper end tag or the end of input. Fields whose elements are absent
            // are never reset.
            while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
            {
                // Only non-empty elements are read here, and ReadElementContentAsString also
                // consumes the end tag. An empty Identifier element falls through to the final
                // Skip.
                if (reader.IsStartElement("Identifier") && (reader.IsEmptyElement == false))
                {
                    this.Identifier = reader.ReadElementContentAsString();
                }
                else if (reader.IsStartElement("OptionConfigurations") && (reader.IsEmptyElement == false))
                {
                    // Moves inside the list. Every non-empty child is taken as an option, whatever
                    // its name.
                    reader.ReadStartElement();
                    var fields = new List<OptionConfiguration>();

                    while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                    {
                        if (reader.IsEmptyElement == false)
                        {
                            // Steps into the option's children. An option lacking OptionName or
                            // Activated keeps the default empty name or false.
                            reader.Read();

                            var option = new OptionConfiguration();

                            while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                            {
                                if (reader.IsStartElement("OptionName") && (reader.IsEmptyElement == false))
                                {
                                    option.OptionName = reader.ReadElementContentAsString();
                                }
                                else if (reader.IsStartElement("Activated") && (reader.IsEmptyElement == false))
                                {
                                    var value = reader.ReadElementContentAsString();
                                    // bool.Parse throws FormatException for any text other than
                                    // true or false (case-insensitive), which aborts the read with
                                    // fields partly assigned.
                                    option.Activated = bool.Parse(value);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            }

                            // Consumes the option's end tag so the outer loop moves on to the next
                            // sibling.
                            reader.ReadEndElement();
                            fields.Add(option);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    }

                    // Replaces any previous array. Children that were empty elements were skipped
                    // and add no entry.
                    this.optionConfigurations = fields.ToArray();
                    reader.ReadEndElement();
                }
                else if (reader.IsStartElement("EphemeralKey"))
                {
                    if (reader.IsEmptyElement == false)
                    {
                        var value = reader.ReadElementContentAsString();
                        // Convert.FromBase64String throws FormatException on text that is not
                        // valid Base64.
                        this.ephemeralKey = Convert.FromBase64String(value);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                else if (reader.IsStartElement("LegacyKey"))
                {
                    if (reader.IsEmptyElement == false)
                    {
                        var value = reader.ReadElementContentAsString();
                        this.legacyKey = Convert.FromBase64String(value);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Skip();
                }
            }

            // Consumes the wrapper end tag, leaving the reader on the wrapper's next sibling.
            reader.ReadEndElement();
        }
        
        /// <summary>
        /// Returns the XmlSchema for the instance. As per MSDN, this method is reserved and should return null.
        /// </summary>
        /// <returns>Null XmlSchema</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Compares two keys byte by byte. Two nulls count as equal, a single null does not, and
        /// differing lengths fail before any byte is compared.
        /// </summary>
        private static bool CompareKey(byte[] instanceKey, byte[] externalKey)
        {
            bool equals = true;

            if ((instanceKey == null) && (externalKey != null))
            {
                equals = false;
            }
            else if ((instanceKey != null) && (externalKey == null))
            {
                equals = false;
            }
            else if ((instanceKey != null) && (externalKey != null))
            {
                if (instanceKey.Length != externalKey.Length)
                {
                    equals = false;
                }
                else
                {
                    for (var index = 0; index < externalKey.Length; index++)
                    {
                        if (instanceKey[index].Equals(externalKey[index]) == false)
                        {
                            equals = false;
                            break;
                        }
                    }
                }
            }

            return equals;
        }

        private bool CompareIdentifier(string externalIdentifier)
        {
            var equals = true;

            if ((this.Identifier == null) && (externalIdentifier != null))
            {
                equals = false;
            }
            else if ((this.Identifier != null) && (externalIdentifier == null))
            {
                equals = false;
            }
            else if ((this.Identifier != null) && (externalIdentifier != null))
            {
                // The static string.Equals compares ordinally, so "Product" and "product" differ.
                if (string.Equals(this.Identifier, externalIdentifier) == false)
                {
                    equals = false;
                }
            }

            return equals;
        }

        /// <summary>
        /// Compares the arrays element by element in order, calling OptionConfiguration.Equals,
        /// which matches on both OptionName and Activated. Entries of this document's array must be
        /// non-null.
        /// </summary>
        private bool CompareOptions(OptionConfiguration[] externalOptions)
        {
            var equals = true;

            if ((this.optionConfigurations == null) && (externalOptions != null))
            {
                equals = false;
            }
            else if ((this.optionConfigurations != null) && (externalOptions == null))
            {
                equals = false;
            }
            else if((this.optionConfigurations != null) && (externalOptions != null))
            {
                if (this.optionConfigurations.Length != externalOptions.Length)
                {
                    equals = false;
                }
                else
                {
                    for (var index = 0; index < this.optionConfigurations.Length; index++)
                    {
                        if (this.optionConfigurations[index].Equals(externalOptions[index]) == false)
                        {
                            equals = false;
                            break;
                        }
                    }
                }
            }

            return equals;
        }
    }
}
