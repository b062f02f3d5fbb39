/*
 * Converts DbLanesErrorAlarmDisplaySelectorSettings to and from a binary stream. After the
 * inherited DbObject fields, it encodes three selector lists: BitErrorSelector, Mismatch0Selector
 * and Mismatch1Selector. Each is a valid list of ErrorAlarmDisplaySelector values in enum byte
 * encoding. One list formatter serves all three because they share element type and encoding. The
 * stream is positional, so Serialize and Deserialize must handle the selectors in the same order.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class DbLanesErrorAlarmDisplaySelectorSettingsBinaryFormatter : IDbObjectBinaryFormatter<DbLanesErrorAlarmDisplaySelectorSettings>
    {
        /// <summary>
        /// Source of the enum byte encoder. It is checked for null at construction because both
        /// directions depend on it.
        /// </summary>
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbLanesErrorAlarmDisplaySelectorSettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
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
        /// Ignores the reader and returns a blank instance for Deserialize to populate.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbLanesErrorAlarmDisplaySelectorSettings();
        }

        void IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbLanesErrorAlarmDisplaySelectorSettings = obj as DbLanesErrorAlarmDisplaySelectorSettings;
            // An object of the wrong type is refused with an InvalidCastException through
            // Guard.Throw, so no selector list is touched.
            if (dbLanesErrorAlarmDisplaySelectorSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLanesErrorAlarmDisplaySelectorSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Base DbObject data leads the stream and must be read first, so that the reader is
            // then positioned at BitErrorSelector.
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ErrorAlarmDisplaySelector> errorAlarmSelectorsPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ErrorAlarmDisplaySelector>();

            // The one formatter is applied three times, each time to a different target list, all
            // from the same reader.
            IDbBinaryFormatter errorAlarmSelectorDataFormatter = new DbDataValidListBinaryFormatter<ErrorAlarmDisplaySelector>(m_primitiveFormatterFactory, errorAlarmSelectorsPrimitiveFormatter);
            // The order is BitErrorSelector, Mismatch0Selector, Mismatch1Selector. Swapping the
            // two mismatch lines would load each mismatch list's bytes into the other, because
            // nothing in the stream names the lists.
            errorAlarmSelectorDataFormatter.Deserialize(dbLanesErrorAlarmDisplaySelectorSettings.BitErrorSelector, reader, serializationConfiguration, polymorphicFormatter);
            errorAlarmSelectorDataFormatter.Deserialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch0Selector, reader, serializationConfiguration, polymorphicFormatter);
            errorAlarmSelectorDataFormatter.Deserialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch1Selector, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbLanesErrorAlarmDisplaySelectorSettings = obj as DbLanesErrorAlarmDisplaySelectorSettings;
            if (dbLanesErrorAlarmDisplaySelectorSettings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLanesErrorAlarmDisplaySelectorSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Base fields are written first, mirroring the read path.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ErrorAlarmDisplaySelector> errorAlarmSelectorsPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ErrorAlarmDisplaySelector>();

            IDbBinaryFormatter errorAlarmSelectorDataFormatter = new DbDataValidListBinaryFormatter<ErrorAlarmDisplaySelector>(m_primitiveFormatterFactory, errorAlarmSelectorsPrimitiveFormatter);
            // Selectors are written in the fixed order Deserialize expects. A new selector must be
            // added at the same position in both methods.
            errorAlarmSelectorDataFormatter.Serialize(dbLanesErrorAlarmDisplaySelectorSettings.BitErrorSelector, writer, serializationConfiguration, polymorphicFormatter);
            errorAlarmSelectorDataFormatter.Serialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch0Selector, writer, serializationConfiguration, polymorphicFormatter);
            errorAlarmSelectorDataFormatter.Serialize(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch1Selector, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
