/*
 * Defines MacAddress as a ProtocolAddress that adds no members of its own, together with a binary
 * formatter for it. The formatter checks the object's type and then hands the whole object to
 * ProtocolAddressBinaryFormatter. As a result, the stored data is exactly what the base address
 * formatter reads and writes.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class MacAddress : ProtocolAddress, IMacAddress
    {
        public MacAddress()
        {
        }
    }

    public class MacAddressBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public MacAddressBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The concrete type comes from this formatter rather than from the data, so reading
        /// through it always yields a MacAddress.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new MacAddress();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The type check is the only step specific to MacAddress. Any other object, including
            // a ProtocolAddress that is not a MacAddress, goes to Guard.Throw with an
            // InvalidCastException.
            MacAddress tyMacAddress = obj as MacAddress;
            if (tyMacAddress == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into MacAddress", obj.GetType())));
            }

            IDbBinaryFormatter aiProtocolAddressBinaryFormatter = new ProtocolAddressBinaryFormatter(m_primitiveFormatterFactory);
            aiProtocolAddressBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            MacAddress tyMacAddress = obj as MacAddress;
            if (tyMacAddress == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into MacAddress", obj.GetType())));
            }

            // Any data a MacAddress might add would have to be written after this call, and read
            // after the matching call in Deserialize, in the same order.
            IDbBinaryFormatter aiProtocolAddressBinaryFormatter = new ProtocolAddressBinaryFormatter(m_primitiveFormatterFactory);
            aiProtocolAddressBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
