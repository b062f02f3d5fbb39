/*
 * Converts DbHopOhGroupInjection objects to and from named attribute sections. Serialize writes
 * three sections in order, each opened by a header carrying the inner formatter's version and
 * closed by a footer. The sections are "Parent" for the base object data, then the two boolean
 * data properties. Deserialize looks each section up by name and skips any that are missing, so an
 * absent section leaves that part of the object as the constructor made it. The section names in
 * both methods must stay identical for a round trip to work.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbHopOhGroupInjectionTextFormatter :
        IDbObjectTextFormatter<DbHopOhGroupInjection>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbHopOhGroupInjectionTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation hooks return a new, empty object. CreateObject ignores the reader and
        /// serializer info, so the section contents are only applied later, by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbHopOhGroupInjection();
        }

        DbHopOhGroupInjection IDbObjectFormatter<DbHopOhGroupInjection>.CreateDbObject()
        {
            return new DbHopOhGroupInjection();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbHopOhGroupInjection();
        }

        void IDbTextFormatter.Deserialize(object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo, 
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of any other type raises InvalidCastException, and the message names the
            // actual runtime type.
            DbHopOhGroupInjection dbHopInjection = obj as DbHopOhGroupInjection;
            if (dbHopInjection == null)
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbHopOhGroupInjection", obj.GetType())));

            AttributeReader.SerializerInfo dataPropertiesSerializerInfo;

            // The base-object fields are delegated to the generic object formatter, so this class
            // only handles the properties it adds.
            IDbTextFormatter dbObjectDataFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // FindSerializer reuses one out variable for every section. Each lookup overwrites it
            // before use, so an earlier section's info never leaks into a later one.
            if (reader.FindSerializer("Parent", serializerInfo, 
                out dataPropertiesSerializerInfo))
            {
                dbObjectDataFormatter.Deserialize(obj, reader, dataPropertiesSerializerInfo, 
                    serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> booleanProperiesFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            // One boolean data formatter serves both properties, since they share a type.
            IDbTextFormatter dbDataBooleanXFormatter =
                new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanProperiesFormatter);

            if (reader.FindSerializer("GlobalHopOhIntrusiveStatus", serializerInfo, out dataPropertiesSerializerInfo))
            {
                // The property object is passed in and filled in place rather than replaced, so it
                // must already exist on the freshly created object.
                dbDataBooleanXFormatter.Deserialize(
                    dbHopInjection.GlobalHopOhIntrusiveStatus,
                    reader, dataPropertiesSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if(reader.FindSerializer("AreAllOverheadBytesAtTheirDefaultValue", serializerInfo, 
                out dataPropertiesSerializerInfo))
            {
                dbDataBooleanXFormatter.Deserialize(
                    dbHopInjection.AreAllOverheadBytesAtTheirDefaultValue,
                    reader, dataPropertiesSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }
 
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbHopOhGroupInjection dbHopInjection = obj as DbHopOhGroupInjection;
            if (dbHopInjection == null)
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbHopOhGroupInjection", obj.GetType())));

            IDbTextFormatter dbObjectDataFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // The header records the parent formatter's Version next to the "Parent" name that
            // Deserialize searches for. The footer must follow before the next header opens.
            writer.AddSerializerHeader("Parent", dbObjectDataFormatter.Version);
            dbObjectDataFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> booleanProperiesFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbDataBooleanXFormatter =
                new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanProperiesFormatter);

            // The order of the sections here fixes the order in the output. Reading is by name, so
            // Deserialize does not depend on this order.
            writer.AddSerializerHeader("GlobalHopOhIntrusiveStatus", dbDataBooleanXFormatter.Version);
            dbDataBooleanXFormatter.Serialize(
                dbHopInjection.GlobalHopOhIntrusiveStatus,
                writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("AreAllOverheadBytesAtTheirDefaultValue", dbDataBooleanXFormatter.Version);
            dbDataBooleanXFormatter.Serialize(
                dbHopInjection.AreAllOverheadBytesAtTheirDefaultValue,
                writer, serializationConfiguration, polymorphicFormatter); 
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The fixed version 1 is reported for this formatter's text layout.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

    }
}
