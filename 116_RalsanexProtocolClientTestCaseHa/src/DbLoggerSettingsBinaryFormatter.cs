/*
 * Converts logger settings to and from the binary format, and creates empty instances of it. The
 * binary stream has no section names, so Serialize and Deserialize must handle the same parts in
 * the same order: the base object fields first, then TimeMode, then SortingMode. Each list value
 * goes through a valid-list binary formatter, which wraps an enum binary formatter taken from the
 * factory passed to the constructor. All nested formatters are rebuilt on every call.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class DbLoggerSettingsBinaryFormatter : IDbObjectBinaryFormatter<DbLoggerSettings>
    {
        /// <summary>
        /// The single source of the enum and primitive binary formatters used for both settings
        /// lists.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbLoggerSettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected at construction, so the serialize and deserialize paths
            // do not need their own check.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Each creation path returns a fresh DbLoggerSettings whose two lists already exist, ready
        /// for Deserialize to fill.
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

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted; creating the object consumes nothing from the stream.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbLoggerSettings();
        }

        /// <summary>
        /// Unlike the text formatter, nothing here can be skipped: every part is read in sequence,
        /// and a stream written in a different order or by a different layout would be read into
        /// the wrong fields.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerSettings settings = obj as DbLoggerSettings;
            // A wrong object type is passed to Guard.Throw as an InvalidCastException that names
            // the actual type.
            if (settings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectBFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base fields come first in the stream, so they must be read before either list.
            dbObjectBFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            //TimeMode
            IPrimitiveBinaryFormatter<TimeMode> timeModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TimeMode>();

            IDbBinaryFormatter timeModeDataFormatter =
                new DbDataValidListBinaryFormatter<TimeMode>(
                    m_primitiveFormatterFactory,
                    timeModeFormatter);

            // Reads into the TimeMode list the settings object already holds, so the list itself
            // is never replaced.
            timeModeDataFormatter.Deserialize((object)settings.TimeMode, reader, serializationConfiguration, polymorphicFormatter);

            //SortingMode
            IPrimitiveBinaryFormatter<SortingMode> sortingModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SortingMode>();

            IDbBinaryFormatter sortingModeDataFormatter =
                new DbDataValidListBinaryFormatter<SortingMode>(
                    m_primitiveFormatterFactory,
                    sortingModeFormatter);

            // SortingMode must be read last because Serialize writes it last.
            sortingModeDataFormatter.Deserialize((object)settings.SortingMode, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the parts in exactly the order Deserialize reads them back: base fields,
        /// TimeMode, SortingMode.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerSettings settings = obj as DbLoggerSettings;
            if (settings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectBFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base part is written first with the same DbObjectBinaryFormatter that
            // Deserialize uses, so the two stay in step.
            dbObjectBFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            //TimeMode
            IPrimitiveBinaryFormatter<TimeMode> timeModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TimeMode>();

            IDbBinaryFormatter timeModeDataFormatter =
                new DbDataValidListBinaryFormatter<TimeMode>(
                    m_primitiveFormatterFactory,
                    timeModeFormatter);

            // The TimeMode formatter must be built the same way as on the read side, otherwise the
            // bytes would not decode.
            timeModeDataFormatter.Serialize(settings.TimeMode, writer, serializationConfiguration, polymorphicFormatter);

            //SortingMode
            IPrimitiveBinaryFormatter<SortingMode> sortingModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SortingMode>();

            IDbBinaryFormatter sortingModeDataFormatter =
                new DbDataValidListBinaryFormatter<SortingMode>(
                    m_primitiveFormatterFactory,
                    sortingModeFormatter);

            // SortingMode is the final part of this object's data in the stream.
            sortingModeDataFormatter.Serialize(settings.SortingMode, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
