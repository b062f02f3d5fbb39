/*
 * Converts logger settings to and from the named-section text format, and creates empty instances
 * of it. Serialize writes three sections in this order: Parent for the base object fields, then
 * TimeMode, then SortingMode. Each section is wrapped in a header, which records the nested
 * formatter's Version, and a closing footer. Deserialize looks each section up by name under the
 * given serializerInfo and reads it into the settings object's existing lists. Sections it cannot
 * find are skipped, so those fields keep their constructor state. All nested formatters are
 * rebuilt from the stored primitive factory on every call.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class DbLoggerSettingsTextFormatter : IDbObjectTextFormatter<DbLoggerSettings>
    {
        /// <summary>
        /// Every enum and primitive text formatter built for the two settings lists comes from this
        /// factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbLoggerSettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected once here rather than on every serialize or deserialize
            // call.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Each creation path returns a new DbLoggerSettings with both lists already constructed.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLoggerSettings();
        }

        #endregion

        #region IDbObjectFormatter<DbLoggerSettings> Members

        DbLoggerSettings IDbObjectFormatter<DbLoggerSettings>.CreateDbObject()
        {
            return new DbLoggerSettings();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Ignores the reader and serializerInfo: creation never reads any text.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbLoggerSettings();
        }

        /// <summary>
        /// Lookup is by name, so the order of sections in the text does not matter here. A missing
        /// section simply leaves that part of the object untouched, and no error is raised.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerSettings settings = obj as DbLoggerSettings;
            // Any other object type is reported through Guard.Throw as an InvalidCastException
            // that includes the actual type name.
            if (settings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerSettings", obj.GetType())));
            }

            // This out variable is shared by the three lookups; after each successful
            // FindSerializer it points at the section just found.
            AttributeReader.SerializerInfo childSerializerInfo;

            //DbObject
            IDbTextFormatter dbObjectBFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base fields live in their own Parent section and are read into the same object.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                dbObjectBFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //TimeMode
            IPrimitiveTextFormatter<TimeMode> timeModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TimeMode>();

            IDbTextFormatter timeModeDataFormatter =
                new DbDataValidListTextFormatter<TimeMode>(
                    m_primitiveFormatterFactory,
                    timeModeFormatter);

            // The TimeMode section is passed its own child section info, which keeps the
            // valid-list formatter from reading the sibling sections.
            if (reader.FindSerializer("TimeMode", serializerInfo, out childSerializerInfo))
            {
                timeModeDataFormatter.Deserialize((object)settings.TimeMode, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //SortingMode
            IPrimitiveTextFormatter<SortingMode> sortingModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SortingMode>();

            IDbTextFormatter sortingModeDataFormatter =
                new DbDataValidListTextFormatter<SortingMode>(
                    m_primitiveFormatterFactory,
                    sortingModeFormatter);

            // If this lookup fails, the SortingMode list stays exactly as the constructor, or an
            // earlier step, left it.
            if (reader.FindSerializer("SortingMode", serializerInfo, out childSerializerInfo))
            {
                sortingModeDataFormatter.Deserialize((object)settings.SortingMode, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// The section names and the formatter construction must match Deserialize exactly. A name
        /// mismatch would not fail; the reader would just skip that section.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerSettings settings = obj as DbLoggerSettings;
            if (settings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerSettings", obj.GetType())));
            }

            IDbTextFormatter dbObjectBFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header records the base formatter's own Version, so the Parent section carries
            // the base formatter's version, not this class's.
            writer.AddSerializerHeader("Parent", dbObjectBFormatter.Version);
            dbObjectBFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the Parent section before TimeMode opens, so the sections are written one
            // after another rather than nested.
            writer.AddSerializerFooter();

            //TimeMode
            IPrimitiveTextFormatter<TimeMode> timeModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TimeMode>();

            IDbTextFormatter timeModeDataFormatter =
                new DbDataValidListTextFormatter<TimeMode>(
                    m_primitiveFormatterFactory,
                    timeModeFormatter);

            // TimeMode is written as a valid list whose single value goes through the enum text
            // formatter.
            writer.AddSerializerHeader("TimeMode", timeModeDataFormatter.Version);
            timeModeDataFormatter.Serialize(settings.TimeMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //SortingMode
            IPrimitiveTextFormatter<SortingMode> sortingModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SortingMode>();

            IDbTextFormatter sortingModeDataFormatter =
                new DbDataValidListTextFormatter<SortingMode>(
                    m_primitiveFormatterFactory,
                    sortingModeFormatter);

            writer.AddSerializerHeader("SortingMode", sortingModeDataFormatter.Version);
            sortingModeDataFormatter.Serialize(settings.SortingMode, writer, serializationConfiguration, polymorphicFormatter);
            // Closes the last section; every AddSerializerHeader in this method has exactly one
            // matching footer.
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1; whoever embeds this object writes this value into the header of its section.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
