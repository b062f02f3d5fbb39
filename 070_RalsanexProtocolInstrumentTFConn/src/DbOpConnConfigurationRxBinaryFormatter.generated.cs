/*
 * Converts a receiver configuration to and from the binary database stream and also serves as its
 * command factory. It adds no fields of its own. Serialize and Deserialize both create a coupler
 * binary formatter with the same primitive factory and object ID and hand the whole object to it,
 * so the binary layout is exactly the coupler's. The object ID is held only to pass on to that
 * nested formatter.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// This class implements the serializer for the configuration parameters
	/// of the DUT receiver.
	/// </summary>
    public class DbOpConnConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx>, IDbOpConnConfigurationRxCommand
    {
        /// <summary>
        /// Identifies the database object; it is passed unchanged to each nested coupler formatter.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbOpConnConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked for null before any field is set.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(objectID, "objectID");
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx();
        }

        Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx>.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx();
        }

        /// <summary>
        /// The binary reader is not consulted; the object is returned empty and filled by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader)
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A non-receiver object fails the cast here and raises InvalidCastException with its
            // runtime type.
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationRx", obj.GetType())));
            }


            // Binary data has no named section or header, unlike the text formatter. The parent
            // data is read directly from the current stream position, so this step must mirror
            // Serialize exactly.
            IDbBinaryFormatter parentFormatter = new DbOpConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationRx", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbOpConnConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The nested formatter writes straight into the same writer with no framing, so
            // nothing marks where the receiver data starts.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
    }}
