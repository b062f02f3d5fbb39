/*
 * Binary and text formatters that store an Ipv4Address purely as its ProtocolAddress data, adding
 * no fields of their own. Each method casts the incoming object, builds a ProtocolAddress
 * formatter of the same kind from the stored primitive formatter factory, and hands the whole
 * object to it. The binary formatter delegates with no framing. The text formatter wraps the
 * delegated output in a section named "Parent" and looks that section up by name when reading.
 * CreateObject supplies the empty instance that Deserialize later fills in place.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class Ipv4AddressBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Kept only to pass on to the ProtocolAddress formatter created in each call; this class
        /// reads and writes no primitives itself.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public Ipv4AddressBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // Rejects a null factory at construction, so the formatters built later from this
            // field never receive null from here.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbBinaryFormatter Members

        /// <summary>
        /// Reads nothing from the reader and returns a blank Ipv4Address; its contents come from
        /// the later Deserialize call.
        /// </summary>
        object
        IDbBinaryFormatter.CreateObject(
            IDbBinaryReader reader)
        {
            return new Ipv4Address();
        }

        void
        IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // A null result of the as-cast means another type was passed; Guard.Throw raises it as
            // InvalidCastException naming the actual type.
            Ipv4Address obj_Ipv4Address = obj as Ipv4Address;
            if (obj_Ipv4Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv4Address", obj.GetType())));
            }


            // A fresh ProtocolAddress formatter is built per call and consumes the bytes in the
            // order the matching Serialize wrote them, because the binary form carries no field
            // names.
            IDbBinaryFormatter protocolAddressFormatter = new ProtocolAddressBinaryFormatter(this.m_primitiveFormatterFactory);
            protocolAddressFormatter.Deserialize(obj_Ipv4Address, reader, serializationConfiguration, polymorphicFormatter);


        }

        void
        IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            Ipv4Address obj_Ipv4Address = obj as Ipv4Address;
            if (obj_Ipv4Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv4Address", obj.GetType())));
            }


            // Nothing is written before or after the ProtocolAddress data, so the binary layout
            // equals that of the base type and Deserialize must stay a pure delegation to match.
            IDbBinaryFormatter protocolAddressFormatter = new ProtocolAddressBinaryFormatter(this.m_primitiveFormatterFactory);
            protocolAddressFormatter.Serialize(obj_Ipv4Address, writer, serializationConfiguration, polymorphicFormatter);

        }

        #endregion
    }

    public class Ipv4AddressTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public Ipv4AddressTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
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
            return new Ipv4Address();
        }

        void
        IDbTextFormatter.Deserialize(
            object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            Ipv4Address obj_Ipv4Address = obj as Ipv4Address;
            if (obj_Ipv4Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv4Address", obj.GetType())));
            }



            IDbTextFormatter protocolAddressFormatter = new ProtocolAddressTextFormatter(this.m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo protocolAddressSerializerInfo;
            // When no "Parent" section exists under serializerInfo, nothing is read and no error
            // is raised, so the object keeps the state CreateObject gave it.
            if (reader.FindSerializer("Parent", serializerInfo, out protocolAddressSerializerInfo))
            {
                protocolAddressFormatter.Deserialize(obj_Ipv4Address, reader, protocolAddressSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void
        IDbTextFormatter.Serialize(
            object obj,
            AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            Ipv4Address obj_Ipv4Address = obj as Ipv4Address;
            if (obj_Ipv4Address == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into Ipv4Address", obj.GetType())));
            }


            IDbTextFormatter protocolAddressFormatter = new ProtocolAddressTextFormatter(this.m_primitiveFormatterFactory);
            // The header records the nested formatter's own Version and the footer closes the
            // section; the two must stay paired around the nested call, and "Parent" must match
            // the name Deserialize searches for.
            writer.AddSerializerHeader("Parent", protocolAddressFormatter.Version);
            protocolAddressFormatter.Serialize(obj_Ipv4Address, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


        }

        /// <summary>
        /// Layout version of this text formatter, fixed at 1, for any formatter that nests this
        /// type to record in its header.
        /// </summary>
        public uint
        Version
        {
            get { return 1; }
        }
        #endregion
    }
}
