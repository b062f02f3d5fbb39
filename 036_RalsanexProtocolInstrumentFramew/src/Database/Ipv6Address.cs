/*
 * Defines Ipv6Address, which adds no members to ProtocolAddress and only marks the type as
 * implementing IIpv6Address, together with its binary and text formatters. Both formatters store
 * an Ipv6Address purely as its ProtocolAddress data: they cast the object, create a matching
 * ProtocolAddress formatter from the stored primitive formatter factory, and delegate to it. The
 * binary form adds no framing, while the text form nests the base data in a "Parent" section that
 * reading looks up by name. CreateObject supplies the empty instance that Deserialize then fills
 * in place.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Serializable with no fields of its own, so everything an instance carries comes from
    /// ProtocolAddress.
    /// </summary>
    [Serializable]
    public class Ipv6Address : ProtocolAddress, IIpv6Address
    {
        /// <summary>
        /// This parameterless constructor is the one both CreateObject methods call.
        /// </summary>
        public Ipv6Address()
        {

        }

    }

    public class Ipv6AddressBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Held only to build the ProtocolAddress binary formatter inside each call.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public Ipv6AddressBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // Null is rejected here, so the nested formatter constructions never get a null
            // factory from this class.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbBinaryFormatter Members

        /// <summary>
        /// Reads nothing from the stream; it returns an empty instance for Deserialize to populate.
        /// </summary>
        object
        IDbBinaryFormatter.CreateObject(
            IDbBinaryReader reader)
        {
            return new Ipv6Address();
        }

        void
        IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // A null result of the as-cast means the caller passed some other type; that is raised
            // as InvalidCastException through Guard.Throw, with the actual type in the message.
            Ipv6Address obj_Ipv6Address = obj as Ipv6Address;
            if (obj_Ipv6Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv6Address", obj.GetType())));
            }


            // Delegation is the whole body, so the bytes read must be exactly what the
            // ProtocolAddress formatter wrote in Serialize.
            IDbBinaryFormatter protocolAddressFormatter = new ProtocolAddressBinaryFormatter(this.m_primitiveFormatterFactory);
            protocolAddressFormatter.Deserialize(obj_Ipv6Address, reader, serializationConfiguration, polymorphicFormatter);


        }

        void
        IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            Ipv6Address obj_Ipv6Address = obj as Ipv6Address;
            if (obj_Ipv6Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv6Address", obj.GetType())));
            }


            // This method writes no type marker or length of its own; the bytes are only the
            // ProtocolAddress formatter's output.
            IDbBinaryFormatter protocolAddressFormatter = new ProtocolAddressBinaryFormatter(this.m_primitiveFormatterFactory);
            protocolAddressFormatter.Serialize(obj_Ipv6Address, writer, serializationConfiguration, polymorphicFormatter);

        }

        #endregion
    }

    public class Ipv6AddressTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public Ipv6AddressTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbTextFormatter Members

        object
        IDbTextFormatter.CreateObject(
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo)
        {
            return new Ipv6Address();
        }

        void
        IDbTextFormatter.Deserialize(
            object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            Ipv6Address obj_Ipv6Address = obj as Ipv6Address;
            if (obj_Ipv6Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv6Address", obj.GetType())));
            }



            IDbTextFormatter protocolAddressFormatter = new ProtocolAddressTextFormatter(this.m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo protocolAddressSerializerInfo;
            // When no "Parent" section exists under serializerInfo, nothing is read and the object
            // keeps its constructed defaults without any error.
            if (reader.FindSerializer("Parent", serializerInfo, out protocolAddressSerializerInfo))
            {
                protocolAddressFormatter.Deserialize(obj_Ipv6Address, reader, protocolAddressSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void
        IDbTextFormatter.Serialize(
            object obj,
            AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            Ipv6Address obj_Ipv6Address = obj as Ipv6Address;
            if (obj_Ipv6Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv6Address", obj.GetType())));
            }


            IDbTextFormatter protocolAddressFormatter = new ProtocolAddressTextFormatter(this.m_primitiveFormatterFactory);
            // The name "Parent" must match the one Deserialize searches for; if one side is
            // renamed, stored text loads silently as defaults.
            writer.AddSerializerHeader("Parent", protocolAddressFormatter.Version);
            protocolAddressFormatter.Serialize(obj_Ipv6Address, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


        }

        /// <summary>
        /// Layout version of this formatter, reported as 1 for nesting formatters to record in
        /// their headers.
        /// </summary>
        public uint
        Version
        {
            get { return 1; }
        }
        #endregion
    }

}
