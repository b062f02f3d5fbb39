/*
 * Converts a DbConnectorSetup to and from the binary database format as one run of fields. No
 * names or headers are written between fields, so Deserialize must read in exactly the order
 * Serialize writes: base object data, ConnectorSelection, LaneConfiguration, the
 * connector-to-lane-configuration map, the lane-configuration-to-connector map, and
 * RemoteConnectorSelection. Both methods rebuild the same formatters from the injected factory,
 * and the two enum formatters are reused as list elements and as dictionary keys. The stored
 * object ID is passed only to the base object formatter.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;


    public class DbConnectorSetupBinaryFormatter : IDbObjectBinaryFormatter<DbConnectorSetup>
    {
        #region Private members
        /// <summary>
        /// Handed to DbObjectBinaryFormatter for the base fields and not used anywhere else in this
        /// class.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        #endregion


        #region Public member functions
        /// <summary>
        /// Both arguments are checked for null before either is stored, so a failed check leaves
        /// nothing half-initialised.
        /// </summary>
        public DbConnectorSetupBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbConnectorSetup();
        }

        DbConnectorSetup IDbObjectFormatter<DbConnectorSetup>.CreateDbObject()
        {
            return new DbConnectorSetup();
        }

        /// <summary>
        /// Ignores the reader. The instance starts empty and is filled only by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbConnectorSetup();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The object comes through the non-generic interface as object, so a wrong type is
            // rejected with InvalidCastException before anything is read from the stream.
            var dbObj = obj as DbConnectorSetup;
            if (dbObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbConnectorSetup", obj.GetType())));
                 
            // Base DbObject fields come first in the stream. Reading them before the derived
            // fields puts the reader where Serialize left the writer after its parent call.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var connectorTypeEnumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorType>();

            // ConnectorSelection and RemoteConnectorSelection both use this valid-list formatter,
            // so the two fields share one encoding.
            IDbBinaryFormatter connectorTypeVectorFormatter = new DbDataValidListBinaryFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorTypeEnumBinaryFormatter);

            // Each Deserialize call fills the existing collection property in place and moves the
            // reader past that field's data, ready for the next field.
            connectorTypeVectorFormatter.Deserialize(dbObj.ConnectorSelection, reader, serializationConfiguration, polymorphicFormatter);

            // This enum formatter serves the valid list here, the plain list values of the first
            // map, and the keys of the reverse map.
            var connectorLaneConfigurationEnum = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorLaneConfiguration>();
            IDbBinaryFormatter connectorLaneConfigurationValidVectorFormatter = new DbDataValidListBinaryFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, connectorLaneConfigurationEnum);

            connectorLaneConfigurationValidVectorFormatter.Deserialize(dbObj.LaneConfiguration, reader, serializationConfiguration, polymorphicFormatter);


            // Dictionary values use the plain ListBinaryFormatter rather than the valid-list one.
            // Serialize pairs them the same way, and swapping either side would misread the
            // stream.
            IDbBinaryFormatter laneConfigurationVectorFormatter = new ListBinaryFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, connectorLaneConfigurationEnum);

            IDbBinaryFormatter connectorToLaneConfigurationMapFormatter = new DictionaryContainerBinaryFormatter<ConnectorType, List<ConnectorLaneConfiguration>>(m_primitiveFormatterFactory, connectorTypeEnumBinaryFormatter, laneConfigurationVectorFormatter);
            connectorToLaneConfigurationMapFormatter.Deserialize(dbObj.LaneConfigsForConnector, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter connectorTypeVectorArrayFormatter = new ListBinaryFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorTypeEnumBinaryFormatter);

            // Reverse map from ConnectorLaneConfiguration to a list of ConnectorType. It is read
            // after the forward map, matching the write order.
            IDbBinaryFormatter laneConfigurationToConnectorVectorMapFormatter = new DictionaryContainerBinaryFormatter<ConnectorLaneConfiguration, List<ConnectorType>>(m_primitiveFormatterFactory, connectorLaneConfigurationEnum, connectorTypeVectorArrayFormatter);
            laneConfigurationToConnectorVectorMapFormatter.Deserialize(dbObj.ConnectorForLaneConfigs, reader, serializationConfiguration, polymorphicFormatter);

            // Last field in the stream. It reuses the ConnectorType valid-list formatter built
            // earlier, matching the final write in Serialize.
            connectorTypeVectorFormatter.Deserialize(dbObj.RemoteConnectorSelection, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbConnectorSetup;
            if (dbObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbConnectorSetup", obj.GetType())));

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The write order below is the read order in Deserialize. Inserting, removing or
            // reordering a field changes the layout, and data written before the change would no
            // longer read back correctly.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var connectorTypeEnumBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorType>();

            IDbBinaryFormatter connectorTypeVectorFormatter = new DbDataValidListBinaryFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorTypeEnumBinaryFormatter);

            connectorTypeVectorFormatter.Serialize(dbObj.ConnectorSelection, writer, serializationConfiguration, polymorphicFormatter);

            var connectorLaneConfigurationEnum = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ConnectorLaneConfiguration>();
            IDbBinaryFormatter connectorLaneConfigurationValidVectorFormatter = new DbDataValidListBinaryFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, connectorLaneConfigurationEnum);

            connectorLaneConfigurationValidVectorFormatter.Serialize(dbObj.LaneConfiguration, writer, serializationConfiguration, polymorphicFormatter);


            IDbBinaryFormatter laneConfigurationVectorFormatter = new ListBinaryFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, connectorLaneConfigurationEnum);

            IDbBinaryFormatter connectorToLaneConfigurationMapFormatter = new DictionaryContainerBinaryFormatter<ConnectorType, List<ConnectorLaneConfiguration>>(m_primitiveFormatterFactory, connectorTypeEnumBinaryFormatter, laneConfigurationVectorFormatter);
            // Keys are written with the ConnectorType enum formatter and values with the plain
            // lane-configuration list formatter, mirroring Deserialize.
            connectorToLaneConfigurationMapFormatter.Serialize(dbObj.LaneConfigsForConnector, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter connectorTypeVectorArrayFormatter = new ListBinaryFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorTypeEnumBinaryFormatter);

            IDbBinaryFormatter laneConfigurationToConnectorVectorMapFormatter = new DictionaryContainerBinaryFormatter<ConnectorLaneConfiguration, List<ConnectorType>>(m_primitiveFormatterFactory, connectorLaneConfigurationEnum, connectorTypeVectorArrayFormatter);
            laneConfigurationToConnectorVectorMapFormatter.Serialize(dbObj.ConnectorForLaneConfigs, writer, serializationConfiguration, polymorphicFormatter);

            // Written last with the same formatter as ConnectorSelection, so Deserialize reads
            // both with one instance.
            connectorTypeVectorFormatter.Serialize(dbObj.RemoteConnectorSelection, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
