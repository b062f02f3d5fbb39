/*
 * Reads and writes a ConfirmationToken in the attribute-based text form. Serialize writes two
 * named sections: Parent, holding the base DbObjectTextFormatter output, and TokenID, holding the
 * 32-bit unsigned value. Each section is framed by a header that carries the inner formatter's
 * version and closes with a footer. Deserialize searches for each section by name and fills only
 * the parts it finds, leaving any missing part untouched. Version reports this formatter's own
 * layout as 1.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class ConfirmationTokenTextFormatter : IDbObjectTextFormatter<ConfirmationToken>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public ConfirmationTokenTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new ConfirmationToken();
        }

        ConfirmationToken IDbObjectFormatter<ConfirmationToken>.CreateDbObject()
        {
            return new ConfirmationToken();
        }

        /// <summary>
        /// The reader and serializer info are ignored; Deserialize fills the new token afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new ConfirmationToken();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused for both lookups; each FindSerializer call overwrites it with the info for
            // the section it located.
            AttributeReader.SerializerInfo serInfo;

            var token = obj as ConfirmationToken;
            if (token == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ConfirmationToken", obj.GetType())));
            }

            IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // If no Parent section is found, the base object data is skipped rather than treated
            // as an error.
            if (reader.FindSerializer("Parent", serializerInfo, out serInfo))
            {
                formatter.Deserialize(obj, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<uint> uint32Format = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter uInt32Formatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32Format);
            // In the same way, text without a TokenID section leaves the token's TokenID as it
            // was.
            if (reader.FindSerializer("TokenID", serializerInfo, out serInfo))
            {
                uInt32Formatter.Deserialize(token.TokenID, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var token = obj as ConfirmationToken;
            if (token == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into ConfirmationToken", obj.GetType())));
            }

            IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section is written as header, body, then footer. The header records the inner
            // formatter's version under the name that Deserialize searches for.
            writer.AddSerializerHeader("Parent", formatter.Version);
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> uint32Item = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter UInt32Formatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32Item);
            // This section name must match the name looked up in Deserialize, or the value will be
            // silently skipped on reading.
            writer.AddSerializerHeader("TokenID", UInt32Formatter.Version);
            UInt32Formatter.Serialize(token.TokenID, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1; this is the value an enclosing writer records in its section header for this
        /// formatter, as done above for the inner formatters.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
