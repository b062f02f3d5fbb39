using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Implementation of the IDbBinaryFormatter interface that allows
    /// for saving and loading of a ProtocolAddress object from a
    /// binary database.
    /// </summary>
    /// <see cref="ProtocolAddress"/>
    public class ProtocolAddressBinaryFormatter : IDbBinaryFormatter
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes the IPrimitiveBinaryFormatterFactory
        /// </summary>
        /// <param name="primitiveFormatterFactory">The IPrimitiveBinaryFormatterFactory implementation that
        /// this instance will use when performing IO operations</param>
        /// <remarks>Required to load the "firmware" ProtocolAddress type</remarks>
        public ProtocolAddressBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here at construction rather than later during IO.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }  

        #endregion 

        #region IDbBinaryFormatter implementation
        
        /// <see cref="IDbBinaryFormatter.CreateObject"/>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new ProtocolAddress();
        }

        /// <see cref="IDbBinaryFormatter.Deserialize"/>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            ProtocolAddress protocolAddress = obj as ProtocolAddress;
            if (null == protocolAddress)
            {
                // The cast uses "as", so a wrong type arrives here as null and is turned into an
                // InvalidCastException; a null obj would instead fail on GetType.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into ProtocolAddress", obj.GetType())));
            }
            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            // The binary form is the single address string with no header, so it must match
            // Serialize exactly: one string write, one string read.
            protocolAddress.AddressString = stringFormatter.Read(reader);
        }

        /// <see cref="IDbBinaryFormatter.Serialize"/>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            ProtocolAddress protocolAddress = obj as ProtocolAddress;
            if (null == protocolAddress)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into ProtocolAddress", obj.GetType())));
            }

            // Writes exactly one string; adding a field here without the same read in Deserialize
            // would misalign every value that follows in the stream.
            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            stringFormatter.Write(protocolAddress.AddressString, writer);
        }

        #endregion

        #region Private members

        /// <summary>
        /// Factory object to that provides instances of the binary formatter for the primitive types
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
