using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Implementation of the IDbTextFormatter interface that allows for
    /// saving and loading of a ProtocolAddress object from a
    /// text database.
    /// </summary>
    /// <see cref="ProtocolAddress"/>
    public class ProtocolAddressTextFormatter : IDbTextFormatter
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes the IPrimitiveTextFormatterFactory
        /// </summary>
        /// <param name="primitiveFormatterFactory">The IPrimitiveTextFormatterFactory implementation that
        /// this instance will use when performing IO operations</param>
        /// <remarks>Required to load the "firmware" ProtocolAddress type</remarks>
        public ProtocolAddressTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here at construction rather than later during IO.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }  

        #endregion

        #region IDbTextFormatter implementation

        /// <see cref="IDbTextFormatter.Version"/>
        public uint Version
        {
            get
            {
                // Written in the serializer header by the parent formatter; change it only with a
                // way to read data saved under the old value.
                return ms_CurrentVersion;
            }
        }

        /// <see cref="IDbTextFormatter.CreateObject"/>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new ProtocolAddress();
        }

        /// <see cref="IDbTextFormatter.Deserialize"/>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            ProtocolAddress protocolAddress = obj as ProtocolAddress;
            if (null == protocolAddress)
            {
                // The cast uses "as", so a wrong type arrives here as null and is turned into an
                // InvalidCastException naming the actual type.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into ProtocolAddress", obj.GetType())));
            }

            // read and set the AddressString attribute
            IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            AttributeReader.SerializerInfo addressStringInfo;
            // A missing "AddressString" section is tolerated and leaves AddressString as the newly
            // created object has it.
            if (reader.FindSerializer("AddressString", serializerInfo, out addressStringInfo))
            {
                protocolAddress.AddressString = stringFormatter.Read(reader, addressStringInfo);
            }
        }

        /// <see cref="IDbTextFormatter.Serialize"/>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            ProtocolAddress protocolAddress = obj as ProtocolAddress;
            if (null == protocolAddress)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into ProtocolAddress", obj.GetType())));
            }

            //get the AddressString formatter and write it out
            IPrimitiveTextFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();            
            // The section name must match the one Deserialize looks up, and the header records the
            // string formatter's own version rather than this class's.
            writer.AddSerializerHeader("AddressString", stringFormatter.Version);            
            stringFormatter.Write(protocolAddress.AddressString, writer);
            // Each header needs a matching footer or the nested sections in the text database
            // would be unbalanced.
            writer.AddSerializerFooter();
        }

        #endregion


        #region Private members

        /// <summary>
        /// Factory object to that provides instances of the text formatter for the primitive types
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constant for the current version of this serializer
        /// </summary>
        private const uint ms_CurrentVersion = 1;

        #endregion
    }
}
