/*
 * Writes and reads a DbConnectorInterfaceInterconnect in the database binary format. The plain
 * object part goes through DbObjectBinaryFormatter, then two dictionaries follow: one maps each
 * InterfaceType to a list of ConnectorType values, the other maps each ConnectorType to a list of
 * InterfaceType values. Both directions build the same nested formatters, with enum values handled
 * by the factory's enum-byte formatters and lists and dictionaries by the generic list and
 * dictionary formatters. The stream has no names, so the order parent, interface-keyed map,
 * connector-keyed map must match on both sides.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbConnectorInterfaceInterconnectBinaryFormatter : IDbObjectBinaryFormatter<DbConnectorInterfaceInterconnect>
    {
        /// <summary>
        /// Passed to DbObjectBinaryFormatter only; this class reads nothing from it.
        /// </summary>
        readonly IDbObjectID m_dbObjectID;
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbConnectorInterfaceInterconnectBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbConnectorInterfaceInterconnect();
        }

        #endregion

        #region IDbObjectFormatter<DbConnectorInterfaceInterconnect> Members

        DbConnectorInterfaceInterconnect IDbObjectFormatter<DbConnectorInterfaceInterconnect>.CreateDbObject()
        {
            return new DbConnectorInterfaceInterconnect();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// An empty object is returned without reading; Deserialize fills both dictionaries later.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbConnectorInterfaceInterconnect();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbConnectorInterfaceInterconnect dbObject = obj as DbConnectorInterfaceInterconnect;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbConnectorInterfaceInterconnect", obj.GetType())));
            }


            // The base object part comes first here, as in Serialize, so it is read from the front
            // of this object's bytes.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory,m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // The connector enum formatter does double duty: item formatter for the connector
            // lists here and key formatter for the second map.
            IPrimitiveBinaryFormatter<ConnectorType> connectorEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorType>();
            IDbBinaryFormatter connectorListFormatter = new ListBinaryFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorEnumFormatter);
            IPrimitiveBinaryFormatter<InterfaceType> interfaceEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<InterfaceType>();
            // Keys are InterfaceType and values are List<ConnectorType>; the dictionary formatter
            // pairs the key formatter with the list formatter built just above.
            IDbBinaryFormatter containerConnectorDbBinaryFormatter = new DictionaryContainerBinaryFormatter<InterfaceType, List<ConnectorType>>(m_primitiveFormatterFactory, interfaceEnumFormatter, connectorListFormatter);

            // Fills the existing ConnnectorsForInterface object in place, since Deserialize
            // returns nothing; it has to be read before InterfacesForConnector because Serialize
            // writes it first.
            containerConnectorDbBinaryFormatter.Deserialize(dbObject.ConnnectorsForInterface, reader, serializationConfiguration, polymorphicFormatter);
            
            IDbBinaryFormatter interfaceListFormatter = new ListBinaryFormatter<InterfaceType>(m_primitiveFormatterFactory, interfaceEnumFormatter);
            // Mirror of the first map: ConnectorType keys with List<InterfaceType> values, reusing
            // both enum formatters in swapped roles.
            IDbBinaryFormatter containerInterfaceDbBinaryFormatter = new DictionaryContainerBinaryFormatter<ConnectorType, List<InterfaceType>>(m_primitiveFormatterFactory, connectorEnumFormatter, interfaceListFormatter);
            containerInterfaceDbBinaryFormatter.Deserialize(dbObject.InterfacesForConnector, reader, serializationConfiguration, polymorphicFormatter);
        } 
        /// <summary>
        /// Both maps are written in full as they stand; nothing here checks that the two directions
        /// agree with each other.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbConnectorInterfaceInterconnect dbObject = obj as DbConnectorInterfaceInterconnect;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbConnectorInterfaceInterconnect", obj.GetType())));
            }


            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer,serializationConfiguration, polymorphicFormatter);
            // Formatters are rebuilt on every call the same way as in Deserialize, so both sides
            // encode keys and list items identically.
            IPrimitiveBinaryFormatter<ConnectorType> connectorEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorType>();
            IDbBinaryFormatter connectorListFormatter = new ListBinaryFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorEnumFormatter);
            IPrimitiveBinaryFormatter<InterfaceType> interfaceEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<InterfaceType>();
            IDbBinaryFormatter containerConnectorDbBinaryFormatter = new DictionaryContainerBinaryFormatter<InterfaceType, List<ConnectorType>>(m_primitiveFormatterFactory, interfaceEnumFormatter, connectorListFormatter);

            containerConnectorDbBinaryFormatter.Serialize(dbObject.ConnnectorsForInterface, writer,serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter interfaceListFormatter = new ListBinaryFormatter<InterfaceType>(m_primitiveFormatterFactory, interfaceEnumFormatter);
            IDbBinaryFormatter containerInterfaceDbBinaryFormatter = new DictionaryContainerBinaryFormatter<ConnectorType,  List<InterfaceType>>(m_primitiveFormatterFactory, connectorEnumFormatter, interfaceListFormatter);
            // Written last, matching the last read in Deserialize.
            containerInterfaceDbBinaryFormatter.Serialize(dbObject.InterfacesForConnector, writer,serializationConfiguration, polymorphicFormatter);
 
        }

         

        #endregion
    }
}
