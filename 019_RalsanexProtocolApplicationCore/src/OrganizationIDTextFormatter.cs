/*
 * Reads and writes an OrganizationID as a dotted path string inside a ContextualID serializer
 * section. The text itself is handled by a string formatter that the injected factory supplies.
 */
#region

using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public class OrganizationIDTextFormatter : IPrimitiveTextFormatter<OrganizationID>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public OrganizationIDTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        public OrganizationID Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            AttributeReader.SerializerInfo serial;
            if (reader.FindSerializer("ContextualID", serializerInfo, out serial))
            {
                IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
                string orgPath = formatter.Read(reader, serial);
                // The first segment becomes the root, and each later one becomes a child of the ID
                // built so far. Example: A.B.C gives C, whose parent is B, whose parent is A.
                var split = orgPath.Split('.');

                var temp = new OrganizationID(null, split[0]);
                for (int i = 1; i < split.Length; i++)
                {
                    temp = new OrganizationID(temp, split[i]);
                }

                return temp;
            }

            // A missing ContextualID section reads as null, matching Write, which writes nothing
            // for a null value.
            return null;
        }

        public void Write(OrganizationID value, AttributeWriter writer)
        {
            IPrimitiveTextFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringTextFormatter();

            if (value != null)
            {
                writer.AddSerializerHeader("ContextualID", formatter.Version);
                formatter.Write(value.ToString(), writer);
                writer.AddSerializerFooter();
            }
        }

        /// <summary>
        /// Version of this formatter; the nested string formatter's own version is what goes into
        /// the section header.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
