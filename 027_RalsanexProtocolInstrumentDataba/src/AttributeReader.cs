using Ralsanex.Kernos.Framework.Core;

using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Loads the whole file into memory once and answers lookups against the root element; each
    /// lookup returns a SerializerInfo holding the element found and its parsed "v" version.
    /// </summary>
    public class AttributeReader
    {
        #region SerializerInfo Nested Type

        /// <summary>
        /// This Nested class is used to allow readers to recognise the version of
        /// this section of the file, and to know the offset of the start of the section
        /// (which is where the reader is initialized)
        /// </summary>
        public class SerializerInfo
        {
            public SerializerInfo()
            {
                Position = null;
                Version  = 0;
            }

            public XElement Position
            {
                get;
                set;
            }

            public uint Version
            {
                get;
                set;
            }
        }

        #endregion

        #region Constants

        ///<summary>
        ///Lists a type of tag for this reader. Sections are identified by a 
        ///start tag, followed by either an end tag or a sub-set of tags, 
        ///followed by an end tag. If this section contains at least one tag,
        ///the section is identified as an element.
        /// 
        /// Hence, we have sections and elements dilineated in square brackets.
        /// Section and elements might nest, for example:
        /// 
        ///[<Test></Test>].[<TestName></TestName>] (not nested)
        ///<Test>
        ///   [<Data>192.1</Data>]
        ///   [<Units>m</Units>]
        /// </Test> (Data, Units and Test are nested elements).
        /// 
        ///</summary>
        public const string InstrumentSection = "Instrument";

        public const string ClientSection     = "Client";

        /// <summary>
        /// An attribute in a section or element (eg <Test v="1">).
        /// Typically this is written as v="version number").
        /// </summary>
        private const string SerializerVersionTag = "v";

        #endregion

        #region Fields
        private XDocument m_xDocument;

        private SerializerInfo m_fileInfo;
        #endregion

        #region Constructors
        public AttributeReader(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings
                                             {
                                                 ConformanceLevel = ConformanceLevel.Auto,
                                                 IgnoreComments = true
                                             };

            XmlReader xmlReader = XmlReader.Create(stream, settings);
            m_xDocument = XDocument.Load(xmlReader);
            // The root must carry a "v" attribute holding an unsigned integer, or construction
            // throws.
            m_fileInfo = CreateSerializerInfo(m_xDocument.Root);
        }

        /// <summary>
        /// Loads an XElement into a SerializerInfo for storage.
        /// </summary>
        /// <param name="xmlElement">XElement of the serializer in a file.</param>
        /// <returns>Info about the serializer.</returns>
        private SerializerInfo CreateSerializerInfo(XElement xmlElement)
        {
            SerializerInfo info = new SerializerInfo();
            info.Position = xmlElement;
            // Throws if the element has no "v" attribute, and uint.Parse throws on text that is
            // not a non-negative integer. Every element reached through FindElement must therefore
            // carry a version.
            info.Version = uint.Parse(xmlElement.Attribute(SerializerVersionTag).Value);
            return info;
        }
        #endregion

        public string ReadValue(SerializerInfo serializerInfo)
        {
            // Returns the concatenated text of the element and all its descendants, so it is only
            // meaningful for leaf elements.
            return serializerInfo.Position.Value;        
        }

        /// <summary>
        /// Returns the named child of the root as standalone XML bytes, or the root itself when its
        /// name matches. Only direct children are searched, not deeper descendants.
        /// </summary>
        public byte[] ReadSection(string sectionName)
        {
            //== find the section and write into a buffer.
            XElement element = m_fileInfo.Position.Element(sectionName);

            //== check whether the section is at the root.
            if (element == null)
            {
                // XName compares here with an implicit string conversion, so a name in a namespace
                // will not match a plain section name.
                if(m_fileInfo.Position.Name == sectionName)
                {
                    element = m_fileInfo.Position;
                }
                else
                {
                    Guard.Throw(new ArgumentException("This section: " + sectionName + " was not found in the stream."));
                }
            }

            //== write element to stream.
            using(var memStream = new MemoryStream())
            {
                // The writer must be disposed before ToArray, otherwise buffered output has not
                // reached the memory stream and the bytes are cut short.
                using (var writer = XmlWriter.Create(memStream, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    element.WriteTo(writer);
                }
                return memStream.ToArray();
            }
        }

        public bool FindElement(string elementName, out SerializerInfo elementInfo)
        {
            return FindElement(elementName, m_fileInfo, out elementInfo);
        }

        public bool FindDbObjectSerializer(IDbObjectID dbObjectID, out SerializerInfo returnedSerializerInfo)
        {
            // These replacements must mirror AttributeWriter.AddSerializerHeader, since the
            // pilcrow and section sign are swapped for "-P-" and "-G-" before they become element
            // names on write.
            string safeName = dbObjectID.TestRelativeName.Replace("¶", "-P-");
            safeName = safeName.Replace("§", "-G-");

            return FindElement(safeName, m_fileInfo, out returnedSerializerInfo);
        }

        public bool FindSerializer(string serializerName, SerializerInfo parentSerializerInfo, out SerializerInfo returnedSerializerInfo)
        {
            return FindElement(serializerName, parentSerializerInfo, out returnedSerializerInfo); 
        }

        private bool FindElement(string serializerName, SerializerInfo parentSerializerInfo,
            out SerializerInfo returnedSerializerInfo)
        {
            // Only direct children of the parent are searched; the first match wins when names
            // repeat.
            XElement xElement = parentSerializerInfo.Position.Element(serializerName);
            if (xElement != null)
            {
                returnedSerializerInfo = CreateSerializerInfo(xElement);
                return true;
            }

            returnedSerializerInfo = null;
            return false;
        }
    }
}
