/*
 * Converts DbLanesErrorAlarmDisplaySelectorSettings to and from a text attribute format made of
 * named sections. Serialize wraps each part in a header and a footer: first a Parent section for
 * the inherited DbObject data, then the BitErrorSelector, Mismatch0Selector and Mismatch1Selector
 * sections, each header carrying a formatter Version. Deserialize looks each section up by name,
 * so a missing section is skipped and that property keeps the value the new instance had. The enum
 * values go through the factory's enum text formatter inside one valid-list formatter shared by
 * all three selectors.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class DbLanesErrorAlarmDisplaySelectorSettingsTextFormatter : IDbObjectTextFormatter<DbLanesErrorAlarmDisplaySelectorSettings>
    {
        /// <summary>
        /// Text primitive factory, required non-null at construction. It builds both the parent
        /// DbObject formatter and the enum formatter.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbLanesErrorAlarmDisplaySelectorSettingsTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLanesErrorAlarmDisplaySelectorSettings();
        }

        DbLanesErrorAlarmDisplaySelectorSettings IDbObjectFormatter<DbLanesErrorAlarmDisplaySelectorSettings>.CreateDbObject()
        {
            return new DbLanesErrorAlarmDisplaySelectorSettings();
        }

        /// <summary>
        /// Returns an empty instance without using the reader or the serializer info; Deserialize
        /// fills it afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbLanesErrorAlarmDisplaySelectorSettings();
        }

        void IDbTextFormatter.Deserialize(
            object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbLanesErrorAlarmDisplaySelectorSettings = obj as DbLanesErrorAlarmDisplaySelectorSettings;
            // Any object other than this settings type is refused with an InvalidCastException
            // given to Guard.Throw.
            if (dbLanesErrorAlarmDisplaySelectorSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLanesErrorAlarmDisplaySelectorSettings", obj.GetType())));
            }

            // Reused for every lookup below; each branch reads it only when FindSerializer
            // returned true.
            AttributeReader.SerializerInfo innerSerializerInfo;

            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section is found by its name under serializerInfo. When Parent is absent, the
            // base DbObject fields stay as constructed.
            if (reader.FindSerializer("Parent", serializerInfo, out innerSerializerInfo))
            {
                dbObjectFormatter.Deserialize(obj, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ErrorAlarmDisplaySelector> errorAlarmSelectorsPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ErrorAlarmDisplaySelector>();

            IDbTextFormatter errorAlarmSelectorsListPrimitiveFormatter = new DbDataValidListTextFormatter<ErrorAlarmDisplaySelector>(m_primitiveFormatterFactory, errorAlarmSelectorsPrimitiveFormatter);
            // Input without a BitErrorSelector section leaves that list untouched rather than
            // failing; the same holds for the two mismatch sections below.
            if (reader.FindSerializer("BitErrorSelector", serializerInfo, out innerSerializerInfo))
            {
                errorAlarmSelectorsListPrimitiveFormatter.Deserialize(dbLanesErrorAlarmDisplaySelectorSettings.BitErrorSelector, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("Mismatch0Selector", serializerInfo, out innerSerializerInfo))
            {
                errorAlarmSelectorsListPrimitiveFormatter.Deserialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch0Selector, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("Mismatch1Selector", serializerInfo, out innerSerializerInfo))
            {
                errorAlarmSelectorsListPrimitiveFormatter.Deserialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch1Selector, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(
            object obj,
            AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbLanesErrorAlarmDisplaySelectorSettings = obj as DbLanesErrorAlarmDisplaySelectorSettings;
            if (dbLanesErrorAlarmDisplaySelectorSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLanesErrorAlarmDisplaySelectorSettings", obj.GetType())));
            }

            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each AddSerializerHeader is paired with an AddSerializerFooter once that part's data
            // is written. The header carries the section name that Deserialize searches for, plus
            // the formatter's Version.
            writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ErrorAlarmDisplaySelector> errorAlarmSelectorsPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ErrorAlarmDisplaySelector>();

            IDbTextFormatter errorAlarmSelectorsListPrimitiveFormatter = new DbDataValidListTextFormatter<ErrorAlarmDisplaySelector>(m_primitiveFormatterFactory, errorAlarmSelectorsPrimitiveFormatter);
            // All three selector sections carry the list formatter's Version. Their names must
            // match the strings passed to FindSerializer in Deserialize; renaming only one side
            // would leave that selector at its default on load, with no error.
            writer.AddSerializerHeader("BitErrorSelector", errorAlarmSelectorsListPrimitiveFormatter.Version);
            errorAlarmSelectorsListPrimitiveFormatter.Serialize(dbLanesErrorAlarmDisplaySelectorSettings.BitErrorSelector, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Mismatch0Selector", errorAlarmSelectorsListPrimitiveFormatter.Version);
            errorAlarmSelectorsListPrimitiveFormatter.Serialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch0Selector, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Mismatch1Selector", errorAlarmSelectorsListPrimitiveFormatter.Version);
            errorAlarmSelectorsListPrimitiveFormatter.Serialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch1Selector, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Reports layout version 1 for this formatter. This is the same kind of value the class
        /// itself writes into the headers of its Parent and selector sections.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
