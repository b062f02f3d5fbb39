/*
 * Reads and writes a DbBasePathStatisticRx as named attribute sections for text serialization.
 * Serialize emits a Parent section produced by DbBaseStatisticTextFormatter, then one section for
 * each of Alarms, Errors, Trace, TraceFormat, TraceValidityStatus and PathSignalLabel. Each
 * section opens with a header carrying its name and its formatter's version and closes with a
 * footer. Deserialize looks up the same names and fills only the sections it finds, so the names
 * in the two methods must match exactly. Each call builds its own chain of nested formatters from
 * the stored primitive factory, and the class holds no other state.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.Database;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;


namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbBasePathStatisticRxTextFormatter : IDbObjectTextFormatter<DbBasePathStatisticRx>
    {
        /// <summary>
        /// Source of every primitive formatter, and also passed to each nested container formatter
        /// so they build their primitives the same way.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbBasePathStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBasePathStatisticRx();
        }

        DbBasePathStatisticRx IDbObjectFormatter<DbBasePathStatisticRx>.CreateDbObject()
        {
            return new DbBasePathStatisticRx();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Ignores the reader and the serializer info; the empty object returned here is populated
        /// by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbBasePathStatisticRx();
        }

        [SuppressMessage("Microsoft.Design", 
            "CA1031:Do_not_catch_general_exception_types",
            Justification = "OK:if serializer couldn't find attributes set to default.")]
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbBasePathStatisticRx type = obj as DbBasePathStatisticRx;
            if (type == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathStatisticRx", obj.GetType())));
            }

            // Base-class fields are restored first through the parent formatter, using the Parent
            // section's serializer info rather than this object's own.
            IDbTextFormatter bse = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentReaderInfo;
            // A missing section is skipped with no error, leaving those fields as the object
            // already holds them. The same out variable is reused for every later lookup and
            // overwritten each time.
            if (reader.FindSerializer("Parent", serializerInfo, out parentReaderInfo))
            {
                bse.Deserialize(obj, reader, parentReaderInfo, serializationConfiguration, polymorphicFormatter);
            }


            // Alarms is a dictionary keyed by SdhPathAlarmType. The enum formatter handles the
            // keys, and the AlarmContainer formatter wrapped in a DbData container formatter
            // handles each value; the dictionary formatter combines the two.
            IDbTextFormatter f3b = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter f23b = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, f3b);
            IPrimitiveTextFormatter<SdhPathAlarmType > f19b = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathAlarmType >();
            IDbTextFormatter f17b = new DictionaryContainerTextFormatter<SdhPathAlarmType , DbData<AlarmContainer>>(m_primitiveFormatterFactory, f19b, f23b);
            if (reader.FindSerializer("Alarms", serializerInfo, out parentReaderInfo))
            {
                // Deserialize returns nothing, so it fills the existing Alarms instance in place
                // rather than replacing it.
                f17b.Deserialize(type.Alarms, reader, parentReaderInfo, serializationConfiguration, polymorphicFormatter);
            }


            // Built the same way as Alarms, but with SdhPathErrorType keys and ErrorContainer
            // values.
            IDbTextFormatter f4b = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter f25b = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, f4b);
            IPrimitiveTextFormatter<SdhPathErrorType > f20b = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathErrorType >();
            IDbTextFormatter f18b = new DictionaryContainerTextFormatter<SdhPathErrorType , DbData<ErrorContainer>>(m_primitiveFormatterFactory, f20b, f25b);
            if (reader.FindSerializer("Errors", serializerInfo, out parentReaderInfo))
            {
                f18b.Deserialize(type.Errors, reader, parentReaderInfo, serializationConfiguration, polymorphicFormatter);
            }


            // Trace is a single StringContainerT50 wrapped in DbData, so no key formatter is
            // needed.
            IDbTextFormatter f5b = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter f6b = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, f5b);
            if (reader.FindSerializer("Trace", serializerInfo, out parentReaderInfo))
            {
                f6b.Deserialize(type.Trace, reader, parentReaderInfo, serializationConfiguration, polymorphicFormatter);
            }


            // Enum and boolean fields use DbDataTextFormatter around a primitive formatter instead
            // of a container formatter.
            IPrimitiveTextFormatter<TraceFormat> f13b = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
            IDbTextFormatter f14b = new DbDataTextFormatter<TraceFormat>(m_primitiveFormatterFactory, f13b);
            if (reader.FindSerializer("TraceFormat", serializerInfo, out parentReaderInfo))
            {
                f14b.Deserialize(type.TraceFormat, reader, parentReaderInfo, serializationConfiguration, polymorphicFormatter);
            }


            IPrimitiveTextFormatter<bool> f11b = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter f12b = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, f11b);
            if (reader.FindSerializer("TraceValidityStatus", serializerInfo, out parentReaderInfo))
            {
                f12b.Deserialize(type.TraceValidityStatus, reader, parentReaderInfo, serializationConfiguration, polymorphicFormatter);
            }


            // The last section; like the others, it is read only when a PathSignalLabel section
            // exists.
            IPrimitiveTextFormatter<PathSignalLabel> f17b1 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PathSignalLabel>();
            IDbTextFormatter f18b1 = new DbDataTextFormatter<PathSignalLabel>(m_primitiveFormatterFactory, f17b1);
            if (reader.FindSerializer("PathSignalLabel", serializerInfo, out parentReaderInfo))
            {
                f18b1.Deserialize(type.PathSignalLabel, reader, parentReaderInfo, serializationConfiguration, polymorphicFormatter);
            }

        }

        /// <summary>
        /// Writes every section with no conditions, so output from this method always contains all
        /// seven sections that Deserialize looks for.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
        DbBasePathStatisticRx type = obj as DbBasePathStatisticRx;
            if (type == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathStatisticRx", obj.GetType())));
            }

            IDbTextFormatter bse = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each section sits between a header and a footer, and the header records the nested
            // formatter's Version. The footer must come after the nested Serialize so the
            // section's content stays inside its frame.
            writer.AddSerializerHeader("Parent", bse.Version);
            bse.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IDbTextFormatter f3b = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter f23b = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, f3b);
            IPrimitiveTextFormatter<SdhPathAlarmType > f19b = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathAlarmType >();
            IDbTextFormatter f17b = new DictionaryContainerTextFormatter<SdhPathAlarmType , DbData<AlarmContainer>>(m_primitiveFormatterFactory, f19b, f23b);
            // The version recorded here is the dictionary formatter's, not that of the enum or
            // container formatters nested inside it.
            writer.AddSerializerHeader("Alarms", f17b.Version);
            f17b.Serialize(type.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IDbTextFormatter f4b = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter f25b = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, f4b);
            IPrimitiveTextFormatter<SdhPathErrorType > f20b = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathErrorType >();
            IDbTextFormatter f18b = new DictionaryContainerTextFormatter<SdhPathErrorType , DbData<ErrorContainer>>(m_primitiveFormatterFactory, f20b, f25b);
            writer.AddSerializerHeader("Errors", f18b.Version);
            f18b.Serialize(type.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IDbTextFormatter f5b = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter f6b = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, f5b);
            // The header takes the DbData wrapper's version, matching the formatter that actually
            // writes the section.
            writer.AddSerializerHeader("Trace", f6b.Version);
            f6b.Serialize(type.Trace, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<TraceFormat> f13b = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
            IDbTextFormatter f14b = new DbDataTextFormatter<TraceFormat>(m_primitiveFormatterFactory, f13b);
            writer.AddSerializerHeader("TraceFormat", f14b.Version);
            f14b.Serialize(type.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<bool> f11b = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter f12b = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, f11b);
            writer.AddSerializerHeader("TraceValidityStatus", f12b.Version);
            f12b.Serialize(type.TraceValidityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<PathSignalLabel> f17b1 = m_primitiveFormatterFactory.CreateEnumTextFormatter<PathSignalLabel>();
            IDbTextFormatter f18b1 = new DbDataTextFormatter<PathSignalLabel>(m_primitiveFormatterFactory, f17b1);
            writer.AddSerializerHeader("PathSignalLabel", f18b1.Version);
            f18b1.Serialize(type.PathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }

        /// <summary>
        /// Layout version of this formatter, fixed at 1. An enclosing formatter would record it in
        /// a section header, the same way this class records its nested formatters' versions.
        /// </summary>
        public uint Version
        {
            get { return 1;	}
        }
        #endregion
    }


}
