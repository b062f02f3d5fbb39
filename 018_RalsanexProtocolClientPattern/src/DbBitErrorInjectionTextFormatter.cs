/*
 * Converts a DbBitErrorInjection to and from the attribute-based text format. The object is
 * written as three named sections: Parent (base object fields, through DbObjectTextFormatter),
 * Mode (an enum valid list) and InjectionStatus (a bool). Serialize opens each section with a
 * header that carries that sub-formatter's Version and closes it with a footer. Deserialize looks
 * each section up by name and skips any that is absent, so that field keeps the value of the
 * freshly created object. Sub-formatters are built anew from the injected factory on every call,
 * and no state is kept between calls.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class DbBitErrorInjectionTextFormatter : IDbObjectTextFormatter<DbBitErrorInjection>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbBitErrorInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is required because every sub-formatter in both directions is built from
            // it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation entry points return a fresh, empty instance; the field values only
        /// arrive later through Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBitErrorInjection();
        }

        DbBitErrorInjection IDbObjectFormatter<DbBitErrorInjection>.CreateDbObject()
        {
            return new DbBitErrorInjection();
        }

        /// <summary>
        /// The reader and serializer info are not consulted here, so the object's content depends
        /// entirely on the Deserialize call that follows.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbBitErrorInjection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbBitErrorInjection;
            // An object of any other type stops deserialization with an InvalidCastException
            // naming its actual type.
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBitErrorInjection", obj.GetType())));
            }

            AttributeReader.SerializerInfo subSerializerInfo;
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The parent formatter receives the same instance, so base fields are filled in place.
            // A stream without a Parent section leaves them at their defaults.
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<GlobalInjectionMode> modeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalInjectionMode>();
            IDbTextFormatter modeFormatter = new DbDataValidListTextFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, modeTextFormatter);
            if (reader.FindSerializer("Mode", serializerInfo, out subSerializerInfo))
            {
                // The Mode member itself is the target object, so the valid-list formatter fills
                // the existing list rather than returning a new one.
                modeFormatter.Deserialize(dbObject.Mode, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter injectionStatusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            if (reader.FindSerializer("InjectionStatus", serializerInfo, out subSerializerInfo))
            {
                // If the InjectionStatus section is missing, the status keeps the default it had
                // when the object was created.
                injectionStatusFormatter.Deserialize(dbObject.InjectionStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbBitErrorInjection;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBitErrorInjection", obj.GetType())));
            }

            // Sections are written in a fixed order: Parent, Mode, InjectionStatus. Each
            // AddSerializerHeader must be paired with AddSerializerFooter so that the reader can
            // delimit the section.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<GlobalInjectionMode> modeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<GlobalInjectionMode>();
            IDbTextFormatter modeFormatter = new DbDataValidListTextFormatter<GlobalInjectionMode>(m_primitiveFormatterFactory, modeTextFormatter);
            writer.AddSerializerHeader("Mode", modeFormatter.Version);
            modeFormatter.Serialize(dbObject.Mode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter injectionStatusFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            writer.AddSerializerHeader("InjectionStatus", injectionStatusFormatter.Version);
            injectionStatusFormatter.Serialize(dbObject.InjectionStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// This is the version of this formatter's own layout. It is recorded in the same way this
        /// class records its sub-formatters' versions in each section header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
