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
    public class StaticOptionConfigurationDocument : IXmlSerializable
    {
        /// <summary>
        /// Parallel arrays: entry i of serialNumbers, legacyKeys and optionConfiguration describe
        /// the same device.
        /// </summary>
        private OptionConfiguration[][] optionConfiguration;

        private byte[][] legacyKeys;

        private string[] serialNumbers;

        /// <summary>
        /// Default constructor of the StaticOptionConfigurationDocument class.
        /// </summary>
        public StaticOptionConfigurationDocument()
        {

        }

        /// <summary>
        /// Constructor of the StaticOptionConfigurationDocument class.
        /// </summary>
        public StaticOptionConfigurationDocument(string[] serialNumbers, OptionConfiguration[][] options, byte[][] legacyKeys)
        {
            // The three arrays are stored by reference; WriteXml indexes them in step, so they
            // must have at least as many entries as serialNumbers.
            this.serialNumbers = serialNumbers;
            this.optionConfiguration = options;
            this.legacyKeys = legacyKeys;
        }

        /// <summary>
        /// Gets the current serial numbers.
        /// </summary>
        public string[] GetSerialNumbers()
        {
            if (this.serialNumbers != null)
            {
                return (string[])this.serialNumbers.Clone();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the option configuration referenced by the document.
        /// </summary>
        /// <returns>Option configuration.</returns>
        public OptionConfiguration[][] GetOptionConfigurations()
        {
            OptionConfiguration[][] instances = null;

            if (this.optionConfiguration != null)
            {
                // Copies the outer array; the loop below gives each entry a new inner array of clones.
                instances = (OptionConfiguration[][])this.optionConfiguration.Clone();
                
                for (var i = 0; i < instances.Length; i++)
                {
                    instances[i] = new OptionConfiguration[this.optionConfiguration[i].Length];

                    for (var j = 0; j < instances[i].Length; j++)
                    {
                        // Stores a clone of each element in the separate inner array.
                        instances[i][j] = (OptionConfiguration)this.optionConfiguration[i][j].Clone();
                    }
                }
                
            }

            return instances;
        }

        /// <summary>
        /// Gets the current legacy key.
        /// </summary>
        public byte[][] GetLegacyKeys()
        {
            if (this.legacyKeys != null)
            {
                // Shallow copy: the inner byte arrays are the same instances as those held by this
                // document.
                return (byte[][])this.legacyKeys.Clone();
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
            int hashCode = 0;

            if (this.optionConfiguration != null)
            {
                // XOR makes the result independent of which device a value belongs to, so
                // exchanging two devices' options gives the same code.
                hashCode = this.optionConfiguration.Length;

                foreach (OptionConfiguration[] instances in this.optionConfiguration)
                {
                    foreach (OptionConfiguration instance in instances)
                    {
                        hashCode ^= instance.GetHashCode();
                    }
                }
            }

            if (this.serialNumbers != null)
            {
                hashCode ^= this.serialNumbers.Length;

                foreach (var identifier in this.serialNumbers)
                {
                    // A null serial number throws here.
                    foreach (var character in identifier)
                    {
                        hashCode ^= character;
                    }
                }
            }

            if (this.legacyKeys != null)
            {
                hashCode ^= this.legacyKeys.Length;

                foreach (byte[] keys in this.legacyKeys)
                {
                    foreach (byte byteValue in keys)
                    {
                        hashCode ^= byteValue;
                    }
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
            bool equals = true;

            if (obj == null || this.GetType() != obj.GetType())
            {
                equals = false;
            }
            else
            {
                var externalInstance = (StaticOptionConfigurationDocument)obj;

                equals = equals && this.CompareSerialNumbers(externalInstance.serialNumbers);
                equals = equals && this.CompareOptions(externalInstance.optionConfiguration);
                // A difference in the serial numbers, options or keys for any device makes the
                // documents unequal.
                equals = equals && CompareKey(this.legacyKeys, externalInstance.legacyKeys);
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

            // Throws NullReferenceException on a default-constructed document because
            // serialNumbers is null.
            for (var index = 0; index < this.serialNumbers.Length; index++)
            {
                writer.WriteElementString("SerialNumber", this.serialNumbers[index]);
                // A null key in this position throws ArgumentNullException from
                // Convert.ToBase64String.
                writer.WriteElementString("LegacyKey", Convert.ToBase64String(this.legacyKeys[index]));

                // Each device writes a SerialNumber, LegacyKey and OptionConfigurations triple in
                // that order; ReadXml pairs them only by counting.
                writer.WriteStartElement("OptionConfigurations");

                foreach (var option in this.optionConfiguration[index])
                {
                    writer.WriteStartElement("OptionConfiguration");
                    writer.WriteElementString("OptionName", option.OptionName);
                    writer.WriteElementString("Activated", option.Activated.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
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

            var isEmptyWrapper = reader.IsEmptyElement;

            // Steps past the wrapper start element so the loop begins on the first child.
            reader.Read();

            // Three separate buffers filled in document order; a missing element, or an empty
            // SerialNumber, in one triple shifts every later device out of step with its key or
            // options.
            var identfierBuffer = new List<string>();
            var instancesBuffer = new List<OptionConfiguration[]>();
            var keyBuffer = new List<byte[]>();

            while (!isEmptyWrapper && (reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
            {
                if (reader.IsStartElement("SerialNumber") && (reader.IsEmptyElement == false))
                {
                    // Empty SerialNumber elements are skipped and not counted.
                    identfierBuffer.Add(reader.ReadElementContentAsString());
                }
                else if (reader.IsStartElement("LegacyKey"))
                {
                    var value = reader.ReadElementContentAsString();
                    // Throws FormatException when the text is not valid Base64.
                    keyBuffer.Add(Convert.FromBase64String(value));
                }
                else if (reader.IsStartElement("OptionConfigurations") && (reader.IsEmptyElement == false))
                {
                    reader.ReadStartElement();
                    var fields = new List<OptionConfiguration>();

                    while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                    {
                        if (reader.IsEmptyElement == false)
                        {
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
                                    // Throws FormatException for any text other than true or false
                                    // in some letter case.
                                    option.Activated = bool.Parse(value);
                                }
                                else
                                {
                                    reader.Skip();
                                }
                            }

                            reader.ReadEndElement();
                            fields.Add(option);
                        }
                        else
                        {
                            reader.Skip();
                        }
                    }

                    // An OptionConfigurations element with no readable options still adds an empty
                    // array, keeping this device's position.
                    instancesBuffer.Add(fields.ToArray());
                    reader.ReadEndElement();
                }
                else if (reader.IsStartElement("OptionConfigurations"))
                {
                    instancesBuffer.Add(new OptionConfiguration[0]);
                    reader.Read();
                }
                else
                {
                    reader.Skip();
                }
            }

            // Consumes the wrapper end tag, if any, before the fields are replaced.
            if (!isEmptyWrapper)
            {
                reader.ReadEndElement();
            }

            // The fields are assigned only after the whole element is read, so an exception above
            // leaves the previous contents unchanged.
            this.serialNumbers = identfierBuffer.ToArray();
            this.legacyKeys = keyBuffer.ToArray();
            this.optionConfiguration = instancesBuffer.ToArray();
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
        /// Compares two legacy keys sets.
        /// </summary>
        /// <param name="instanceKey">Instance legacy keys.</param>
        /// <param name="externalKey">External legacy keys.</param>
        /// <returns>Comparison result.</returns>
        private static bool CompareKey(byte[][] instanceKey, byte[][] externalKey)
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
                        // Unequal inner lengths break out of the loop right away.
                        if (instanceKey[index].Length != externalKey[index].Length)
                        {
                            equals = false;
                            break;
                        }

                        // This break leaves only the inner loop; the outer loop continues, but
                        // equals stays false.
                        for (var indey = 0; indey < externalKey[index].Length; indey++)
                        {
                            if (instanceKey[index][indey].Equals(externalKey[index][indey]) == false)
                            {
                                equals = false;
                                break;
                            }
                        }
                    }
                }
            }

            return equals;
        }

        /// <summary>
        /// Compares a product serial numbers.
        /// </summary>
        /// <param name="externalIdentifier">External product identifier.</param>
        /// <returns>Comparison result.</returns>
        private bool CompareSerialNumbers(string[] externalIdentifier)
        {
            var equals = true;

            if ((this.serialNumbers == null) && (externalIdentifier != null))
            {
                equals = false;
            }
            else if ((this.serialNumbers != null) && (externalIdentifier == null))
            {
                equals = false;
            }
            else if ((this.serialNumbers != null) && (externalIdentifier != null))
            {
                if (this.serialNumbers.Length != externalIdentifier.Length)
                {
                    equals = false;
                }
                else
                {
                    for (var index = 0; index < this.serialNumbers.Length; index++)
                    {
                        // Ordinal, case-sensitive comparison; the loop keeps going after a
                        // mismatch without changing the result.
                        if (string.Equals(this.serialNumbers[index], externalIdentifier[index]) == false)
                        {
                            equals = false;
                        }
                    }
                }
            }

            return equals;
        }

        /// <summary>
        /// Comparses two option sets.
        /// </summary>
        /// <param name="externalOptions">External option set.</param>
        /// <returns>Comparison result.</returns>
        private bool CompareOptions(OptionConfiguration[][] externalOptions)
        {
            var equals = true;

            if ((this.optionConfiguration == null) && (externalOptions != null))
            {
                equals = false;
            }
            else if ((this.optionConfiguration != null) && (externalOptions == null))
            {
                equals = false;
            }
            else if ((this.optionConfiguration != null) && (externalOptions != null))
            {
                if (this.optionConfiguration.Length != externalOptions.Length)
                {
                    equals = false;
                }
                else
                {
                    for (var index = 0; index < this.optionConfiguration.Length; index++)
                    {
                        if (this.optionConfiguration[index].Length != externalOptions[index].Length)
                        {
                            equals = false;
                            break;
                        }

                        // This break leaves only the inner loop; equals stays false for the rest
                        // of the outer loop.
                        for (var indey = 0; indey < externalOptions[index].Length; indey++)
                        {
                            if (this.optionConfiguration[index][indey].Equals(externalOptions[index][indey]) == false)
                            {
                                equals = false;
                                break;
                            }
                        }
                    }
                }
            }

            return equals;
        }
    }
}
