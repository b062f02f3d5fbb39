/*
 * Writes and reads a DbUnitSelectionModel in binary form. After the base DbObject data, it handles
 * the current selection as a DbData of OrganizationID. It then handles the info list as a
 * container holding a List of OrganizationID, whose items use the same OrganizationID formatter.
 * Serialize and Deserialize build identical formatter chains on each call, so fields are read back
 * in the order they were written.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.Core 
{
    public class DbUnitSelectionModelBinaryFormatter : IDbObjectBinaryFormatter<DbUnitSelectionModel> 
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbUnitSelectionModelBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory) 
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject() 
        {
            return new DbUnitSelectionModel();
        }

        DbUnitSelectionModel IDbObjectFormatter<DbUnitSelectionModel>.CreateDbObject() 
        {
            return new DbUnitSelectionModel();
        }

        /// <summary>
        /// The reader is not used; an empty model is created and Deserialize fills it.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) 
        {
            return new DbUnitSelectionModel();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) 
        {
            DbUnitSelectionModel cobj = obj as DbUnitSelectionModel;
            if (cobj == null) 
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbUnitSelectionModel", obj.GetType())));
            }

            // The base object part must come first, matching Serialize, because both fields below
            // are read from where it ends.
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
            // One OrganizationID formatter serves both the single selection and every list
            // element, so both share one encoding.
            IPrimitiveBinaryFormatter<OrganizationID> organizationIDBinaryFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataOrganizationIDBinaryFormatter
                = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDBinaryFormatter);
            dbDataOrganizationIDBinaryFormatter.Deserialize(cobj.CurrentSelection, reader, serializationConfiguration, polymorphicFormatter);

            // Formatters are layered: the list formatter reads the elements with the
            // OrganizationID formatter, and the container formatter wraps that list inside the
            // DbData container.
            IDbBinaryFormatter listOrganizationIDBinaryFormatter
                = new ListBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDBinaryFormatter);
            IDbBinaryFormatter dbDataContainerListOrganizationIDBinaryFormatter
                = new DbDataContainerBinaryFormatter<List<OrganizationID>>(m_primitiveFormatterFactory, listOrganizationIDBinaryFormatter);
            // InfoList is read after CurrentSelection; swapping these two calls in only one of the
            // methods would make each read the other's bytes.
            dbDataContainerListOrganizationIDBinaryFormatter.Deserialize(cobj.InfoList, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) 
        {
            DbUnitSelectionModel cobj = obj as DbUnitSelectionModel;
            if (cobj == null) 
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbUnitSelectionModel",
                                                                   obj.GetType())));
            }

            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Same chain as in Deserialize; a change to one must be mirrored in the other.
            IPrimitiveBinaryFormatter<OrganizationID> organizationIDBinaryFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbDataOrganizationIDBinaryFormatter
                = new DbDataBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDBinaryFormatter);
            dbDataOrganizationIDBinaryFormatter.Serialize(cobj.CurrentSelection, writer, serializationConfiguration, polymorphicFormatter);

            // The list is written element by element through the shared formatter and then wrapped
            // by the container formatter, in the same layering Deserialize uses.
            IDbBinaryFormatter listOrganizationIDBinaryFormatter
                = new ListBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, organizationIDBinaryFormatter);
            IDbBinaryFormatter dbDataContainerListOrganizationIDBinaryFormatter
                = new DbDataContainerBinaryFormatter<List<OrganizationID>>(m_primitiveFormatterFactory, listOrganizationIDBinaryFormatter);
            dbDataContainerListOrganizationIDBinaryFormatter.Serialize(cobj.InfoList, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
