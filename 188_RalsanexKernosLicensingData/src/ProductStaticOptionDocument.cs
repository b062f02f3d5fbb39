/*
 * Stores a product identifier, an ordered OptionConfiguration array and one optional legacy key,
 * and converts them to and from XML through IXmlSerializable. The getters return copies of the
 * arrays. Equals and GetHashCode work on all three parts. WriteXml emits Identifier,
 * OptionConfigurations and LegacyKey elements, and ReadXml walks the same names from the wrapper
 * start tag to its end tag. Null marks a missing part throughout: the options element is omitted
 * for a null array, and a null key is written as an element without text.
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
    public class ProductStaticOptionDocument : IXmlSerializable
    {
        /// <summary>
        /// Ordered option entries. When null, no OptionConfigurations element is written.
        /// </summary>
        private OptionConfiguration[] optionConfigurations;

        /// <summary>
        /// Optional key bytes, held in XML as Base64 text.
        /// </summary>
        private byte[] legacyKey;
        
        /// <summary>
        /// Default constructor of the ProductStaticOptionDocument class.
        /// </summary>
        public ProductStaticOptionDocument()
        {
            // Nulls mark every part absent. ReadXml only sets the parts it finds in the XML, so
            // the rest stay null. XmlSerializer constructs instances through this parameterless
            // form.
            this.Identifier = null;
            this.legacyKey = null;
            this.optionConfigurations = null;
        }

        /// <summary>
        /// Constructor of the ProductStaticOptionDocument class.
        /// </summary>
        public ProductStaticOptionDocument(string identifier, OptionConfiguration[] options, byte[] legacyKey)
        {
            // Keeps the caller's arrays by reference, without copying.
            this.Identifier = identifier;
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
                // Returns a new array holding the same OptionConfiguration objects: reordering it
                // affects only the caller, but editing an entry affects this document.
                return (OptionConfiguration[])this.optionConfigurations.Clone();                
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
                // A full copy of the key bytes.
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
            // XOR of lengths, option hashes, identifier characters and key bytes. For example, a
            // legacy key {1, 2} contributes 2^1^2 = 1, the same as {2, 1}. Collisions are
            // acceptable, and equal documents always produce equal values.
            int hashCode = 0;

            if (this.optionConfigurations != null)
            {
                // Each option hash reads OptionName, so every entry needs a non-null name.
                hashCode = this.optionConfigurations.Length;

                foreach (OptionConfiguration instance in this.optionConfigurations)
                {
                    hashCode ^= instance.GetHashCode();
                }
            }

            // Skips null and empty identifiers alike. Equals still tells them apart, so the hash
            // stays consistent with it.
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
            // Compares the identifier first, then the options in order, then the key, and && stops
            // at the first mismatch. Types must match exactly, so a subclass never equals a base
            // instance.
            bool equals = true;
            
            if (obj == null || this.GetType() != obj.GetType())
            {
                equals = false;
            }
            else
            {
                var externalInstance = (ProductStaticOptionDocument)obj;

                equals = equals && this.CompareIdentifier(externalInstance.Identifier); 
                equals = equals && this.CompareOptions(externalInstance.optionConfigurations);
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

            // Always written. A null or empty Identifier yields an element with no content, which
            // ReadXml passes over.
            writer.WriteElementString("Identifier", this.Identifier);

            // Omitted for null. An empty array is written as a childless element that ReadXml
            // passes over, so it reads back as null, not as a zero-length array.
            if (this.optionConfigurations != null)
            {
                writer.WriteStartElement("OptionConfigurations");

                foreach (var option in this.optionConfigurations)
                {
                    writer.WriteStartElement("OptionConfiguration");
                    writer.WriteElementString("OptionName", option.OptionName);
                    // Culture-invariant "True"/"False" match what bool.Parse reads back.
                    writer.WriteElementString("Activated", option.Activated.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            // Null and zero-length keys give an element without text, which ReadXml skips, leaving
            // the key null on a fresh instance.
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

            // Moves from the wrapper start tag to its first child. Every branch must end just past
            // the element it handles, or the loop would repeat it.
            reader.Read();

            while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
            {
                // Empty Identifier elements fail this test and are skipped by the last branch.
                if (reader.IsStartElement("Identifier") && (reader.IsEmptyElement == false))
                {
                    this.Identifier = reader.ReadElementContentAsString();
                }
                else if (reader.IsStartElement("OptionConfigurations") && (reader.IsEmptyElement == false))
                {
                    // Enters the list. Each non-empty child counts as one option regardless of its
                    // element name, and empty children are skipped.
                    reader.ReadStartElement();
                    var fields = new List<OptionConfiguration>();

                    while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                    {
                        if (reader.IsEmptyElement == false)
                        {
                            // Moves to the option's first child. A missing OptionName or Activated
                            // leaves an empty name or false.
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
                                    // Throws FormatException unless the text is true or false
                                    // (case-insensitive), leaving the instance partly filled.
                                    option.Activated = bool.Parse(value);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            }

                            // Closes the option so the next sibling is examined.
                            reader.ReadEndElement();
                            fields.Add(option);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    }

                    // Overwrites any earlier array, so a second OptionConfigurations element
                    // replaces the first.
                    this.optionConfigurations = fields.ToArray();
                    reader.ReadEndElement();
                }
                else if (reader.IsStartElement("LegacyKey"))
                {
                    if (reader.IsEmptyElement == false)
                    {
                        var value = reader.ReadElementContentAsString();
                        // Text that is not valid Base64 throws FormatException.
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

            // Reads past the wrapper end tag so the reader sits on the node that follows it.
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
        /// Compares keys byte by byte. Two nulls match, a single null does not, and unequal lengths
        /// fail at once.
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
                // Ordinal, case-sensitive comparison.
                if (string.Equals(this.Identifier, externalIdentifier) == false)
                {
                    equals = false;
                }
            }

            return equals;
        }

        /// <summary>
        /// Requires the same length and pairwise OptionConfiguration.Equals in order, so a
        /// reordered set compares unequal.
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
