/*
 * Converts a MacAddress to and from the attribute text form by nesting the output of
 * ProtocolAddressTextFormatter in a section named "Parent". Serialize writes that section's header
 * with the inner formatter's version, lets the inner formatter write the same object, then closes
 * the section with a footer. Deserialize looks the section up and hands it to a new
 * ProtocolAddressTextFormatter.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class MacAddressTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Kept only to construct the ProtocolAddressTextFormatter that each call needs.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public MacAddressTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new MacAddress();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            MacAddress macAddress = obj as MacAddress;
            if (macAddress == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into MacAddress", obj.GetType())));
            }

            IDbTextFormatter databaseFormatter = new ProtocolAddressTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo protocolAddressSerializerInfo;
            // When no "Parent" section is found, nothing is read, so the object keeps the state
            // CreateObject gave it and no error is raised.
            if (reader.FindSerializer("Parent", serializerInfo, out protocolAddressSerializerInfo))
            {
                databaseFormatter.Deserialize(obj, reader, protocolAddressSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            MacAddress macAddress = obj as MacAddress;
            if (macAddress == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into MacAddress", obj.GetType())));
            }

            IDbTextFormatter databaseFormatter = new ProtocolAddressTextFormatter(m_primitiveFormatterFactory);

            // The header name must match the "Parent" key that Deserialize searches for, or the
            // written data will not be read back.
            writer.AddSerializerHeader("Parent", databaseFormatter.Version);
            databaseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The version of this MacAddress format itself, separate from the version that the nested
        /// parent section records.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
