/*
 * Text formatter for DbTelecomPassFailVerdictSettings, reporting Version 1. Serialize writes three
 * named sections, each between AddSerializerHeader and AddSerializerFooter and tagged with the
 * nested formatter's version. Parent holds the base database-object fields, followed by
 * BitErrorPassFailVerdict and SdtPassFailVerdict, each list written through a
 * DbDataValidListTextFormatter with an enum element formatter. Deserialize looks up each section
 * by name with FindSerializer and reads only the sections it finds, so a missing section leaves
 * that part of the object as created. The section names are the only link between the two methods.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DbTelecomPassFailVerdictSettingsTextFormatter : IDbObjectTextFormatter<DbTelecomPassFailVerdictSettings>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbTelecomPassFailVerdictSettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter<DbTelecomPassFailVerdictSettings> Members
        /// <summary>
        /// Fixed at 1. This class writes the nested formatters' versions into headers but never
        /// checks a version when reading.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTelecomPassFailVerdictSettings();
        }

        DbTelecomPassFailVerdictSettings IDbObjectFormatter<DbTelecomPassFailVerdictSettings>.CreateDbObject()
        {
            return new DbTelecomPassFailVerdictSettings();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Ignores reader and serializerInfo; content is read only in Deserialize.
            return new DbTelecomPassFailVerdictSettings();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A shared out variable; each successful FindSerializer call overwrites it with the
            // found section's info.
            AttributeReader.SerializerInfo childSerializerInfo;

            DbTelecomPassFailVerdictSettings dbTelecomPassFailVerdictSettings = obj as DbTelecomPassFailVerdictSettings;
            if (dbTelecomPassFailVerdictSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTelecomPassFailVerdictSettings", obj.GetType())));
            }

            IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Sections are found by name under serializerInfo. If Parent is missing, the base
            // fields stay as the new object had them.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                dbObjectTextFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The section names here must match the headers written in Serialize; a renamed header
            // leaves that list silently unread.
            IPrimitiveTextFormatter<BitErrorPassFailVerdict> bitErrorPassFailVerdictTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BitErrorPassFailVerdict>();
            IDbTextFormatter dbDataValidListTextFormatter = new DbDataValidListTextFormatter<BitErrorPassFailVerdict>(m_primitiveFormatterFactory, bitErrorPassFailVerdictTextFormatter);
            if (reader.FindSerializer("BitErrorPassFailVerdict", serializerInfo, out childSerializerInfo))
            {
                // Passes the section's own childSerializerInfo rather than the outer
                // serializerInfo, so the list reader works inside its section.
                dbDataValidListTextFormatter.Deserialize(dbTelecomPassFailVerdictSettings.BitErrorPassFailVerdict, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<SdtPassFailVerdict> sdtPassFailVerdictTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtPassFailVerdict>();
            IDbTextFormatter dbSdtDataValidListTextFormatter = new DbDataValidListTextFormatter<SdtPassFailVerdict>(m_primitiveFormatterFactory, sdtPassFailVerdictTextFormatter);
            if (reader.FindSerializer("SdtPassFailVerdict", serializerInfo, out childSerializerInfo))
            {
                dbSdtDataValidListTextFormatter.Deserialize(dbTelecomPassFailVerdictSettings.SdtPassFailVerdict, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTelecomPassFailVerdictSettings dbTelecomPassFailVerdictSettings = obj as DbTelecomPassFailVerdictSettings;
            if (dbTelecomPassFailVerdictSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTelecomPassFailVerdictSettings", obj.GetType())));
            }

            IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each header records the nested formatter's Version beside the section name.
            writer.AddSerializerHeader("Parent", dbObjectTextFormatter.Version);
            dbObjectTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // The footer closes the Parent section before the next header opens; nested output
            // belongs between the pair.
            writer.AddSerializerFooter();
            
            IPrimitiveTextFormatter<BitErrorPassFailVerdict> bitErrorPassFailVerdictTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<BitErrorPassFailVerdict>();
            IDbTextFormatter dbDataValidListTextFormatter = new DbDataValidListTextFormatter<BitErrorPassFailVerdict>(m_primitiveFormatterFactory, bitErrorPassFailVerdictTextFormatter);
            writer.AddSerializerHeader("BitErrorPassFailVerdict", dbDataValidListTextFormatter.Version);
            // Writes only the list contents, since the surrounding header and footer supply the
            // section name.
            dbDataValidListTextFormatter.Serialize(dbTelecomPassFailVerdictSettings.BitErrorPassFailVerdict, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdtPassFailVerdict> sdtPassFailVerdictTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtPassFailVerdict>();
            IDbTextFormatter dbSdtDataValidListTextFormatter = new DbDataValidListTextFormatter<SdtPassFailVerdict>(m_primitiveFormatterFactory, sdtPassFailVerdictTextFormatter);
            writer.AddSerializerHeader("SdtPassFailVerdict", dbSdtDataValidListTextFormatter.Version);
            dbSdtDataValidListTextFormatter.Serialize(dbTelecomPassFailVerdictSettings.SdtPassFailVerdict, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        #endregion
    }
}
