/*
 * Converts DbLopOhGroupInjection objects to and from named attribute sections. Serialize writes a
 * "Parent" section with the base object data, then an AreAllOverheadBytesAtTheirDefaultValue
 * section. Each section is wrapped in a header holding the inner formatter's version and a closing
 * footer. Deserialize finds each section by name and silently skips missing ones, leaving the
 * freshly created object's values in place. Section names must match between the two methods.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbLopOhGroupInjectionTextFormatter :
        IDbObjectTextFormatter<DbLopOhGroupInjection>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbLopOhGroupInjectionTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Every creation path returns a new, empty object. The reader passed to CreateObject is
        /// not consulted.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLopOhGroupInjection();
        }

        DbLopOhGroupInjection IDbObjectFormatter<DbLopOhGroupInjection>.CreateDbObject()
        {
            return new DbLopOhGroupInjection();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbLopOhGroupInjection();
        }

        void IDbTextFormatter.Deserialize(object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Objects of other types raise InvalidCastException with their runtime type in the
            // message.
            DbLopOhGroupInjection dbHopInjection = obj as DbLopOhGroupInjection;
            if (dbHopInjection == null)
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbLopOhGroupInjection", obj.GetType())));

            AttributeReader.SerializerInfo dataPropertiesSerializerInfo;

            IDbTextFormatter dbObjectDataFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // If the "Parent" section is absent, the base fields keep their constructor values and
            // no error is raised.
            if (reader.FindSerializer("Parent", serializerInfo,
                out dataPropertiesSerializerInfo))
            {
                dbObjectDataFormatter.Deserialize(obj, reader, dataPropertiesSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> booleanProperiesFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            // The data formatter wraps the primitive boolean formatter so the property's value is
            // read through the data-object layer.
            IDbTextFormatter dbDataBooleanXFormatter =
                new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanProperiesFormatter);

            if (reader.FindSerializer("AreAllOverheadBytesAtTheirDefaultValue", serializerInfo,
                out dataPropertiesSerializerInfo))
            {
                // The existing property object is filled in place, so it must be non-null after
                // construction.
                dbDataBooleanXFormatter.Deserialize(
                    dbHopInjection.AreAllOverheadBytesAtTheirDefaultValue,
                    reader, dataPropertiesSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLopOhGroupInjection dbHopInjection = obj as DbLopOhGroupInjection;
            if (dbHopInjection == null)
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbLopOhGroupInjection", obj.GetType())));

            IDbTextFormatter dbObjectDataFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // The section name written here is the key Deserialize uses in FindSerializer. The
            // footer closes the section before the next header starts.
            writer.AddSerializerHeader("Parent", dbObjectDataFormatter.Version);
            dbObjectDataFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> booleanProperiesFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter dbDataBooleanXFormatter =
                new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanProperiesFormatter);

            // The header carries the boolean data formatter's own version, not this class's
            // Version.
            writer.AddSerializerHeader("AreAllOverheadBytesAtTheirDefaultValue", dbDataBooleanXFormatter.Version);
            dbDataBooleanXFormatter.Serialize(
                dbHopInjection.AreAllOverheadBytesAtTheirDefaultValue,
                writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The fixed version 1 is reported for this text layout.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

    }
}
