/*
 * Reads and writes a DbGlobalInjection as binary data. Each call first lets
 * DbObjectBinaryFormatter handle the base object fields, then handles the injection's own fields
 * in turn with wrappers built from the primitive formatter factory: the layer id, the per-layer
 * translated strings, the mode, the type, the injection status and the defect summary. Deserialize
 * reads these fields in exactly the order that Serialize writes them, so any change to that
 * sequence in one method must be made in the other. The three creation methods return a new
 * default object for the reader to fill.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbGlobalInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbGlobalInjection>
    {
        /// <summary>
        /// Factory for the primitive formatters (UTF-8 string, enum, boolean) that each field
        /// wrapper below is built on.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbGlobalInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Each of the three explicit interface creation methods returns a new default
        /// DbGlobalInjection, and CreateObject reads nothing from the reader.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbGlobalInjection();
        }

        DbGlobalInjection IDbObjectFormatter<DbGlobalInjection>.CreateDbObject()
        {
            return new DbGlobalInjection();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbGlobalInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbGlobalInjection = obj as DbGlobalInjection;
            // The type check comes before the first read, so the reader has not advanced when a
            // wrong object type is reported.
            if (dbGlobalInjection == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbGlobalInjection",
                    obj.GetType())));
            }

            // Use binary formatter behavior of base
            var baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base object fields come first in the stream, ahead of every field specific to
            // DbGlobalInjection.
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var layerFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            // Layer goes through a valid-list wrapper, while InjectionStatus and DefectSummary use
            // the plain DbData wrapper; each field's wrapper type must be the same in both
            // methods.
            IDbBinaryFormatter dbLayerFormatter = new DbDataValidListBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, layerFormatter);
            dbLayerFormatter.Deserialize(dbGlobalInjection.Layer, reader, serializationConfiguration, polymorphicFormatter);

            var layerStringFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter dbLayerStringFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, layerStringFormatter);
            // The dictionary wrapper reuses the organization id formatter for its keys and the
            // UTF-8 DbData string wrapper for its values.
            IDbBinaryFormatter layerTranslatedStringDictionaryFormatter = new DictionaryContainerBinaryFormatter<OrganizationID, DbData<string>>(m_primitiveFormatterFactory, layerFormatter, dbLayerStringFormatter);
            layerTranslatedStringDictionaryFormatter.Deserialize(dbGlobalInjection.LayerTranslatedStrings, reader, serializationConfiguration, polymorphicFormatter);

            // Mode and Type use the same wrapper shape, an enum formatter from the factory inside
            // a valid-list wrapper, each with its own enum type.
            var modeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalInjectionMode>();
            IDbBinaryFormatter dbModeFormatter = new DbDataValidListBinaryFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, modeFormatter);
            dbModeFormatter.Deserialize(dbGlobalInjection.Mode, reader, serializationConfiguration, polymorphicFormatter);

            var typeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalInjectionType>();
            IDbBinaryFormatter dbTypeFormatter = new DbDataValidListBinaryFormatter<GlobalInjectionType>(m_primitiveFormatterFactory, typeFormatter);
            dbTypeFormatter.Deserialize(dbGlobalInjection.Type, reader, serializationConfiguration, polymorphicFormatter);

            var injectionStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbInjectionStatusFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, injectionStatusFormatter);
            dbInjectionStatusFormatter.Deserialize(dbGlobalInjection.InjectionStatus, reader, serializationConfiguration, polymorphicFormatter);
            // DefectSummary reuses the string wrapper created for the translated strings, so it
            // gets the same UTF-8 DbData encoding; it is the last field read.
            dbLayerStringFormatter.Deserialize(dbGlobalInjection.DefectSummary, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbGlobalInjection = obj as DbGlobalInjection;
            if (dbGlobalInjection == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbGlobalInjection",
                    obj.GetType())));
            }

            // Use binary formatter behavior of base
            var baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base fields are written first, matching the first read in Deserialize.
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // New formatters are built on every call, and nothing is kept between calls apart from
            // the factory.
            var layerFormatter = new OrganizationIDBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter dbLayerFormatter = new DbDataValidListBinaryFormatter<OrganizationID>(m_primitiveFormatterFactory, layerFormatter);
            dbLayerFormatter.Serialize(dbGlobalInjection.Layer, writer, serializationConfiguration, polymorphicFormatter);

            var layerStringFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
            IDbBinaryFormatter dbLayerStringFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, layerStringFormatter);
            IDbBinaryFormatter layerTranslatedStringDictionaryFormatter = new DictionaryContainerBinaryFormatter<OrganizationID, DbData<string>>(m_primitiveFormatterFactory, layerFormatter, dbLayerStringFormatter);
            layerTranslatedStringDictionaryFormatter.Serialize(dbGlobalInjection.LayerTranslatedStrings, writer, serializationConfiguration, polymorphicFormatter);

            var modeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalInjectionMode>();
            IDbBinaryFormatter dbModeFormatter = new DbDataValidListBinaryFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, modeFormatter);
            dbModeFormatter.Serialize(dbGlobalInjection.Mode, writer, serializationConfiguration, polymorphicFormatter);

            var typeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalInjectionType>();
            IDbBinaryFormatter dbTypeFormatter = new DbDataValidListBinaryFormatter<GlobalInjectionType>(m_primitiveFormatterFactory, typeFormatter);
            dbTypeFormatter.Serialize(dbGlobalInjection.Type, writer, serializationConfiguration, polymorphicFormatter);

            var injectionStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbInjectionStatusFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, injectionStatusFormatter);
            dbInjectionStatusFormatter.Serialize(dbGlobalInjection.InjectionStatus, writer, serializationConfiguration, polymorphicFormatter);
            // DefectSummary is written last, matching its place as the final read in Deserialize.
            dbLayerStringFormatter.Serialize(dbGlobalInjection.DefectSummary, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
