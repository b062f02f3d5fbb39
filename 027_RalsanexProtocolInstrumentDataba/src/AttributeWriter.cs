/*
 * Writes a versioned XML document through one XmlWriter: a root element with attribute v="1", then
 * nested elements that each carry their own v attribute, each closed by a matching footer call.
 * Header and footer calls must stay balanced, because every footer closes whichever element was
 * opened last, and AddFileFooter must close the root. Dispose closes the writer, which also
 * flushes pending output to the stream.
 */
using System;
using System.Xml;
using System.IO;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public class AttributeWriter : IDisposable
    {
        #region Constants
        /// <summary>
        /// An attribute in a section or element (eg <Test v="1">).
        /// </summary>
        private const string VersionTag = "v";
        #endregion

        #region Fields
        private readonly XmlWriter m_writer;
        #endregion
        #region Constructors
        public AttributeWriter(Stream streamDestination)
        {
            XmlWriterSettings settings = new XmlWriterSettings
            {
                ConformanceLevel = ConformanceLevel.Auto,
                Indent = true
            };
            m_writer = XmlWriter.Create(streamDestination, settings);
        }
        #endregion

        public void AddFileHeader()
        {
            // The argument true writes standalone="yes" into the XML declaration.
            m_writer.WriteStartDocument(true);
            m_writer.WriteStartElement("DorlerexTestCaseFile");
            m_writer.WriteAttributeString(VersionTag, "1");
        }

        public void AddFileFooter()
        {
            m_writer.WriteEndElement();
            m_writer.WriteEndDocument();
        }

        public void AddSerializerHeader(string serializerName, uint version)
        {
            // Uses the same substitutions that AttributeReader.FindDbObjectSerializer applies, so
            // names written here match names looked up there.
            serializerName = serializerName.Replace("§", "-G-");
            serializerName = serializerName.Replace("¶", "-P-");
            AddSectionHeader(serializerName, version);
        }

        public void AddSerializerFooter()
        {
            AddSectionFooter();
        }

        public void AddSectionHeader(string sectionHeader, uint version)
        {
            m_writer.WriteStartElement(sectionHeader);
            m_writer.WriteAttributeString(VersionTag, version.ToString());
        }

        public void AddSectionFooter()
        {
            m_writer.WriteEndElement();
        }

        public void WriteLine(string value)
        {
            m_writer.WriteString(value);    
        }

        /// <summary>
        /// Copies a complete XML fragment, such as the bytes from AttributeReader.ReadSection, into
        /// the current position; the bytes must parse as XML.
        /// </summary>
        public void Write(byte[] xmlBytes)
        {
            using(var memStream = new MemoryStream(xmlBytes))
            {
                using (var xmlReader = XmlReader.Create(memStream))
                {
                    m_writer.WriteNode(xmlReader, true);
                }
            }
        }
        public void Dispose()
        {
            m_writer.Close();
        }
    }
}
