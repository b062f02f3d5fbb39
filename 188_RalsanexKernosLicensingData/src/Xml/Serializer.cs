/*
 * Converts objects to and from XML text or files through XmlSerializer. Writers use fixed settings
 * (indented, UTF-16, newlines left untouched), and readers drop whitespace. The internal list
 * helpers write and read a sequence of child elements inside an element the caller has already
 * opened. Strings become elements named after the type, classes go through their own
 * IXmlSerializable methods, and a null sequence becomes an xsi:nil attribute. SerializeArray and
 * DeserializeArray only convert between arrays and those list helpers, adding the nil check on
 * read.
 */
namespace Ralsanex.Kernos.Licensing.Data.Xml
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Class containing all standard XML serialization and deserialization methods.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Serializes a type instance.
        /// </summary>
        /// <param name="type">Type of the instance to be serialized.</param>
        /// <param name="instance">Instance to be serialized.</param>
        /// <returns>String representation of the serialized data.</returns>
        public static string SerializeToString(Type type, object instance)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            var data = string.Empty;

            var settings = new XmlWriterSettings();
            // The type given here decides the root element and the members XmlSerializer writes
            // for the instance.
            var xmlSerializer = new XmlSerializer(type);

            // Indented UTF-16 output, with newlines inside values written as they are rather than
            // replaced.
            settings.Indent = true;
            settings.Encoding = Encoding.Unicode;
            settings.NewLineHandling = NewLineHandling.None;

            using (var output = new StringWriter())
            {
                using (var writer = XmlWriter.Create(output, settings))
                {
                    xmlSerializer.Serialize(writer, instance);
                    data = output.ToString();
                }
            }

            return data;
        }

        /// <summary>
        /// Deserializes a type instance.
        /// </summary>
        /// <param name="type">Type of the instance to be deserialized.</param>
        /// <param name="data">The string representation of the data that is serialized.</param>
        /// <returns>Deserialized instance.</returns>
        public static object DeserializeFromString(Type type, string data)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            var settings = new XmlReaderSettings();
            var xmlSerializer = new XmlSerializer(type);

            // Whitespace nodes are dropped. The ReadXml loops of the option documents test
            // IsEmptyElement on whatever node comes next, and a whitespace node there would be
            // taken for an option element.
            settings.IgnoreWhitespace = true;

            using (var input = new StringReader(data))
            {
                using (var reader = XmlReader.Create(input, settings))
                {
                    // Returns object, which the caller casts to the requested type. Malformed XML
                    // surfaces as an InvalidOperationException from XmlSerializer.
                    return xmlSerializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Serializes a type instance writing it to a file.
        /// </summary>
        /// <param name="path">The path of the file to write to.</param>
        /// <param name="type">Type of the instance to be serialized.</param>
        /// <param name="instance">Instance to be serialized.</param>
        public static void SerializeToFile(string path, Type type, object instance)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            var settings = new XmlWriterSettings();
            var xmlSerializer = new XmlSerializer(type);

            settings.Indent = true;
            settings.Encoding = Encoding.Unicode;
            settings.NewLineHandling = NewLineHandling.None;
            // For example, "data/out.xml" gives "data", which is created along with any missing
            // parents. A bare "out.xml" gives an empty name, and nothing is created.
            var directory = Path.GetDirectoryName(path);

            if (string.IsNullOrEmpty(directory) == false)
            {
                Directory.CreateDirectory(directory);
            }

            // FileMode.Create replaces any existing file, truncating it first.
            using (Stream output = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                using (var writer = XmlWriter.Create(output, settings))
                {
                    xmlSerializer.Serialize(writer, instance);
                }
            }
        }

        /// <summary>
        /// Deserializes a type instance from a file.
        /// </summary>
        /// <param name="path">The path of the file to read from.</param>
        /// <param name="type">Type of the instance to be deserialized.</param>
        /// <returns>Deserialized instance.</returns>
        public static object DeserializeFromFile(string path, Type type)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var settings = new XmlReaderSettings();
            var xmlSerializer = new XmlSerializer(type);

            // Same whitespace rule as DeserializeFromString, for the same ReadXml loops.
            settings.IgnoreWhitespace = true;

            // FileMode.Open throws FileNotFoundException when the file is missing.
            using (Stream input = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (var reader = XmlReader.Create(input, settings))
                {
                    return xmlSerializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Serializes an array using XmlSerializer.
        /// </summary>
        /// <typeparam name="T">Type of the serialized array.</typeparam>
        /// <param name="writer">XmlWriter steam used to write the data.</param>
        /// <param name="instances">Array to serialize.</param>
        internal static void SerializeArray<T>(XmlWriter writer, T[] instances)
        {
            // Converts the array to a list, keeping null as null so SerializeList writes the nil
            // marker rather than an empty sequence.
            List<T> buffer = null;

            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (instances == null)
            {
                buffer = null;
            }
            else
            {
                buffer = new List<T>(instances);
            }

            Serializer.SerializeList<T>(writer, buffer);
        }

        /// <summary>
        /// Deserializes an array using XmlSerializer.
        /// </summary>
        /// <typeparam name="T">Type of the serialized array.</typeparam>
        /// <param name="reader">XmlReader stream used to read the data.</param>
        /// <param name="type">Type of the instance to be deserialized.</param>
        /// <returns>Deserialized array.</returns>
        internal static T[] DeserializeArray<T>(XmlReader reader, Type type)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var output = new List<T>();
            // The nil attribute must be read now, while the reader is still on the wrapper
            // element, because DeserializeList moves past it.
            var isNil = reader.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true";
            
            // A nil wrapper written by SerializeList has no children, so this yields an empty
            // list, and the check below turns it into null.
            output = Serializer.DeserializeList<T>(reader, type);

            // Null comes back only for nil. An ordinary empty wrapper gives a zero-length array.
            if (output == null || isNil)
            {
                return null;
            }
            else
            {
                return output.ToArray();
            }
        }

        /// <summary>
        /// Serializes a list using XmlSerializer.
        /// </summary>
        /// <typeparam name="T">Type of the serialized array.</typeparam>
        /// <param name="writer">XmlWriter steam used to write the data.</param>
        /// <param name="instances">List to serialize.</param>
        internal static void SerializeList<T>(XmlWriter writer, List<T> instances)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (instances == null)
            {
                // An attribute can only be written while the wrapper's start tag is still open, so
                // this must be the first output after the caller's WriteStartElement.
                writer.WriteAttributeString("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance", "true");
                return;
            }

            var type = typeof(T);

            // Strings are written as one element named String per entry; for example, ["a", "b"]
            // becomes two String elements.
            if (type == typeof(string))
            {
                for (var index = 0; index < instances.Count; index++)
                {
                    if (instances[index] == null)
                    {
                        // A null entry cannot be written as a String element; the exception
                        // message carries the failing index.
                        throw new ArgumentException("element " + index);
                    }

                    writer.WriteElementString(type.Name, instances[index].ToString());
                }
            }
            else if (type.IsClass == true)
            {
                for (var index = 0; index < instances.Count; index++)
                {
                    var instance = instances[index] as IXmlSerializable;

                    if (instance != null)
                    {
                        // The element is named after T, not after the entry's runtime type, so
                        // DeserializeList must be given a type that can read every entry.
                        writer.WriteStartElement(type.Name);
                        instance.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                    else
                    {
                        throw new System.ArgumentException("IXmlSerializable interface expected.");
                    }
                }
            }
            else
            {
                // Types that are neither string nor a class, such as int, are rejected.
                throw new System.NotImplementedException(type.Name);
            }
        }

        /// <summary>
        /// Deserializes a list using XmlSerializer.
        /// </summary>
        /// <typeparam name="T">Type of the serialized array.</typeparam>
        /// <param name="reader">XmlReader stream used to read the data.</param>
        /// <param name="type">Type of the instance to be deserialized.</param>
        /// <returns>Deserialized list.</returns>
        internal static List<T> DeserializeList<T>(XmlReader reader, Type type)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var output = new List<T>();

            if (type == typeof(string))
            {
                // An empty wrapper gives an empty list without moving the reader.
                if (reader.IsEmptyElement == false)
                {
                    reader.Read();

                    // Loops to the first end tag, which is the wrapper's because each String child
                    // is consumed whole. The reader is left on that end tag.
                    while (reader.NodeType != XmlNodeType.EndElement)
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (reader.IsEmptyElement == false)
                                {
                                    if (reader.Name == typeof(string).Name)
                                    {
                                        // The double cast turns the string into T, which in this
                                        // branch is string.
                                        output.Add((T)(object)reader.ReadElementContentAsString());
                                    }
                                    else
                                    {
                                        throw new XmlException("Read type : " + reader.Name + " while type " + typeof(string).Name + " was expected.");
                                    }
                                }
                                else
                                {
                                    throw new XmlException("Empty element found.");
                                }

                                break;
                            // None means the input ended before the wrapper closed.
                            case XmlNodeType.None:
                                throw new XmlException("XML data too short.");
                            default:
                                // Comments, text and other non-element nodes are skipped.
                                reader.Skip();
                                break;
                        }
                    }
                }
            }
            else if (type.IsClass == true)
            {
                // A childless wrapper, including one marked nil, is consumed and yields an empty
                // list.
                if (reader.IsEmptyElement == true)
                {
                    reader.Read();
                    return output;
                }

                reader.ReadStartElement();

                // Reaching the end of input right after the start tag gives an empty list.
                if (reader.NodeType == XmlNodeType.None)
                {
                    return new List<T>();
                }

                while ((reader.NodeType != XmlNodeType.EndElement) && (reader.NodeType != XmlNodeType.None))
                {
                    if (reader.IsEmptyElement == false)
                    {
                        object instance;
                        IXmlSerializable serializable;

                        // Activator needs a public parameterless constructor, which both option
                        // documents have. The instance is built from type, and the cast to T below
                        // throws InvalidCastException if type is not a T.
                        instance = Activator.CreateInstance(type);
                        serializable = instance as IXmlSerializable;

                        if (serializable != null)
                        {
                            // ReadXml starts on the child's start tag and, in the option
                            // documents, consumes through its end tag, so the loop lands on the
                            // next child.
                            serializable.ReadXml(reader);
                        }
                        else
                        {
                            throw new ArgumentException("IXmlSerializable interface expected.");
                        }

                        output.Add((T)instance);
                    }
                    else
                    {
                        // Empty child elements are skipped and add no entry.
                        reader.Skip();
                    }
                }

                // Consumes the wrapper end tag; the string branch instead stops on it.
                reader.ReadEndElement();
            }
            else
            {
                throw new NotImplementedException(type.Name);
            }

            return output;
        }
    }
}
