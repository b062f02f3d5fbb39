/*
 * Converts a DbConnectorInterfaceInterconnect to and from the attribute text format, storing the
 * base object data and two lookup tables as named sections. Serialize writes each section between
 * a header carrying its name and its formatter's version, and a footer. Deserialize looks each
 * section up by the same name and skips any that is absent, which leaves that part of the object
 * as it was. Both methods build the same chain of formatters from the injected primitive factory:
 * an enum formatter feeds a list formatter, and that list formatter supplies the values of a
 * dictionary formatter keyed by the other enum.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;


    public class DbConnectorInterfaceInterconnectTextFormatter : IDbObjectTextFormatter<DbConnectorInterfaceInterconnect>
    {
        #region Private members
        /// <summary>
        /// Used by every nested formatter built in Serialize and Deserialize. It is set once in the
        /// constructor and is never null after that.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        #endregion


        #region public member properties
        /// <summary>
        /// Fixed at 1, whatever the data. Serialize records the same property of each child
        /// formatter in that child's section header.
        /// </summary>
        public uint Version { get { return 1; } }
        #endregion


        #region Public member functions

        public DbConnectorInterfaceInterconnectTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejecting null here lets the formatter methods use the factory without further
            // checks.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbConnectorInterfaceInterconnect();
        }

        DbConnectorInterfaceInterconnect IDbObjectFormatter<DbConnectorInterfaceInterconnect>.CreateDbObject()
        {
            return new DbConnectorInterfaceInterconnect();
        }

        /// <summary>
        /// Ignores the reader and serializer info. Like both CreateDbObject variants, it returns a
        /// fresh empty object whose content comes only from Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbConnectorInterfaceInterconnect();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The object arrives typed as object through the non-generic interface, so a wrong
            // type is rejected with InvalidCastException before any field is read.
            var dbObj = obj as DbConnectorInterfaceInterconnect;
            if (dbObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbConnectorInterfaceInterconnect", obj.GetType())));

            // Base DbObject fields are read by the parent formatter into the same instance. If the
            // Parent section is missing, those fields are left untouched.
            IDbTextFormatter parentTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo serializerInfo0;
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfo0))
                parentTextFormatter.Deserialize(obj, reader, serializerInfo0, serializationConfiguration, polymorphicFormatter);

            // Built once and reused: first as the element formatter of a list, then as the key
            // formatter of the reverse map.
            var connectorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorType>();

            IDbTextFormatter connectorTypeListFormatter = new ListTextFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorTypeFormatter);

            var interfaceTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<InterfaceType>();

            // Maps each InterfaceType to a list of ConnectorType. The property value is passed as
            // an object and filled in place, so Deserialize relies on the property already holding
            // a dictionary instance.
            IDbTextFormatter interfaceToConnectorMapFormatter = new DictionaryContainerTextFormatter<InterfaceType, List<ConnectorType>>(m_primitiveFormatterFactory, interfaceTypeFormatter, connectorTypeListFormatter);

            AttributeReader.SerializerInfo serializerInfo1;
            // The section name must match the one Serialize writes, character for character
            // including its spelling. Otherwise this table is silently skipped on read.
            if (reader.FindSerializer("ConnnectorsForInterface", serializerInfo, out serializerInfo1))
                interfaceToConnectorMapFormatter.Deserialize(dbObj.ConnnectorsForInterface, reader, serializerInfo1, serializationConfiguration, polymorphicFormatter);

            IDbTextFormatter interfaceTypeListFormatter = new ListTextFormatter<InterfaceType>(m_primitiveFormatterFactory, interfaceTypeFormatter);

            // Reverse table from ConnectorType to a list of InterfaceType, with both enum
            // formatters reused in swapped roles.
            IDbTextFormatter connectorToInterfaceMapFormatter = new DictionaryContainerTextFormatter<ConnectorType, List<InterfaceType>>(m_primitiveFormatterFactory, connectorTypeFormatter, interfaceTypeListFormatter);

            AttributeReader.SerializerInfo serializerInfo2;
            if (reader.FindSerializer("InterfacesForConnector", serializerInfo, out serializerInfo2))
                connectorToInterfaceMapFormatter.Deserialize(dbObj.InterfacesForConnector, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbConnectorInterfaceInterconnect;
            if (dbObj == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbConnectorInterfaceInterconnect", obj.GetType())));

            IDbTextFormatter parentTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header pairs the name that Deserialize searches for with the child formatter's
            // version, and the footer closes the section.
            writer.AddSerializerHeader("Parent", parentTextFormatter.Version);
            parentTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var connectorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorType>();

            IDbTextFormatter connectorTypeListFormatter = new ListTextFormatter<ConnectorType>(m_primitiveFormatterFactory, connectorTypeFormatter);
            var interfaceTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<InterfaceType>();

            IDbTextFormatter interfaceToConnectorMapFormatter = new DictionaryContainerTextFormatter<InterfaceType, List<ConnectorType>>(m_primitiveFormatterFactory, interfaceTypeFormatter, connectorTypeListFormatter);

            // Written whether or not the dictionary has entries, so a reader finds the section in
            // both cases.
            writer.AddSerializerHeader("ConnnectorsForInterface", interfaceToConnectorMapFormatter.Version);
            interfaceToConnectorMapFormatter.Serialize(dbObj.ConnnectorsForInterface, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter interfaceTypeListFormatter = new ListTextFormatter<InterfaceType>(m_primitiveFormatterFactory, interfaceTypeFormatter);

            IDbTextFormatter connectorToInterfaceMapFormatter = new DictionaryContainerTextFormatter<ConnectorType, List<InterfaceType>>(m_primitiveFormatterFactory, connectorTypeFormatter, interfaceTypeListFormatter);

            // The name must stay identical to the one Deserialize looks up, or the reverse table
            // is lost on the next read.
            writer.AddSerializerHeader("InterfacesForConnector", connectorToInterfaceMapFormatter.Version);
            connectorToInterfaceMapFormatter.Serialize(dbObj.InterfacesForConnector, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        #endregion
    }
}
