/*
 * Text (attribute) serializer for InternalConfirmationToken. It wraps the generic
 * DbObjectTextFormatter in a section named "Parent". Serialize writes a header that carries the
 * base formatter's version, lets the base formatter write its attributes, and then closes the
 * section with a footer. Deserialize looks for that "Parent" section under the given serializer
 * info and passes it to a new base formatter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class InternalConfirmationTokenTextFormatter : IDbObjectTextFormatter<InternalConfirmationToken>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public InternalConfirmationTokenTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new InternalConfirmationToken();
        }

        /// <summary>
        /// The reader and serializer info are not used here. Deserialize fills the returned empty
        /// token afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new InternalConfirmationToken();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var test = obj as InternalConfirmationToken;
            if (test == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into InternalConfirmationToken", obj.GetType())));
            }

            // A new base formatter is built for each call, so nothing is shared between calls.
            IDbTextFormatter dbfActualTest = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo serializer;
            // If there is no "Parent" section, the token stays as it was created and no error is
            // raised.
            if(reader.FindSerializer("Parent", serializerInfo, out serializer))
            {
                dbfActualTest.Deserialize(obj, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var test = obj as InternalConfirmationToken;
            if (test == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into InternalConfirmationToken", obj.GetType())));
            }

            IDbTextFormatter dbfActualTest = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header and footer must surround the base formatter's output. That pairing is
            // what lets Deserialize find the data under the name "Parent".
            writer.AddSerializerHeader("Parent", dbfActualTest.Version);
            dbfActualTest.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// This is the wrapper's own format version, 1. It is separate from the base formatter's
        /// version, which is written into the "Parent" header.
        /// </summary>
        public uint Version
        {
            get { return c_Version; }
        }

        private const uint c_Version = 1;

        InternalConfirmationToken IDbObjectFormatter<InternalConfirmationToken>.CreateDbObject()
        {
            return new InternalConfirmationToken();
        }
    }
}
