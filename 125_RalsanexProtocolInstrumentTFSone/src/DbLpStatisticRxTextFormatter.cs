/*
 * Reads and writes a DbLpStatisticRx in the attribute text format, with one named section per
 * field. Serialize first writes a "Parent" section through DbBaseStatisticTextFormatter. It then
 * writes sections for Alarms, Errors, TraceMessage, TraceFormat, TraceValidityStatus and
 * PathSignalLabel, each wrapped in a header that carries the nested formatter's Version and a
 * closing footer. Deserialize looks up the same section names and fills the matching member of the
 * existing object for each section it finds, so a section missing from the input leaves that
 * member as the new object had it. Both methods rebuild the same chain of nested formatters from
 * the shared primitive formatter factory on every call.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Holds no per-object state beyond the factory, so one instance can format any number of
    /// objects; every nested formatter is created inside each call.
    /// </summary>
    public class DbLpStatisticRxTextFormatter : IDbObjectTextFormatter<DbLpStatisticRx> {
        /// <summary>
        /// Supplies the enum and boolean primitive formatters and is handed to every nested
        /// container formatter; it is set once in the constructor and is never null.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbLpStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
            // A null factory is rejected here, because every later Serialize or Deserialize call
            // builds its nested formatters from it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Both CreateDbObject overloads and CreateObject return a fresh, empty DbLpStatisticRx,
        /// which Deserialize then fills in place.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbLpStatisticRx();
        }

        DbLpStatisticRx IDbObjectFormatter<DbLpStatisticRx>.CreateDbObject() {
            return new DbLpStatisticRx();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializerInfo are ignored; the object is built empty and only populated
        /// by a later Deserialize call.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) {
            return new DbLpStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            // Only a DbLpStatisticRx is accepted; any other type ends in an InvalidCastException
            // raised through Guard.Throw.
            DbLpStatisticRx instance = obj as DbLpStatisticRx;
            if (instance == null) {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbLpStatisticRx", obj.GetType())));
            }

            // Reused for every lookup below; FindSerializer sets it to the nested section's info
            // when the named section exists under serializerInfo.
            AttributeReader.SerializerInfo serInfo;

            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The base statistic formatter receives the whole object rather than a member, so the
            // inherited statistic fields are read into this same instance.
            if (reader.FindSerializer("Parent", serializerInfo, out serInfo)) {
                parentFormatter.Deserialize(obj, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);

            // Builds the value formatter for each dictionary entry: a DbData wrapper whose
            // contents are formatted as an AlarmContainer.
            IDbTextFormatter alarmDataContainerFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);

            IPrimitiveTextFormatter<SdhLowPathAlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathAlarmType>();

            // Keys are SdhLowPathAlarmType values written as enum text, and each key is paired
            // with the DbData<AlarmContainer> value formatter built above.
            IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<SdhLowPathAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeFormatter, alarmDataContainerFormatter);


            if (reader.FindSerializer("Alarms", serializerInfo, out serInfo)) {
                // The instance's existing Alarms container is passed in to be filled; nothing is
                // assigned back to the property.
                alarmsFormatter.Deserialize(instance.Alarms, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter errorsContainerFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);

            IDbTextFormatter errorDataContainerFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorsContainerFormatter);

            IPrimitiveTextFormatter<SdhLowPathErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathErrorType>();

            // Has the same shape as the alarms dictionary, but is keyed by SdhLowPathErrorType and
            // holds ErrorContainer values.
            IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<SdhLowPathErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeFormatter, errorDataContainerFormatter);

            if (reader.FindSerializer("Errors", serializerInfo, out serInfo)) {
                errorsFormatter.Deserialize(instance.Errors, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }


            IDbTextFormatter stringContainerFormatter = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);

            // TraceMessage is a DbData container around a StringContainerT50, so the text goes
            // through StringContainerT50TextFormatter inside the DbData wrapper.
            IDbTextFormatter stringDataContainerFormatter = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);
            if (reader.FindSerializer("TraceMessage", serializerInfo, out serInfo)) {
                stringDataContainerFormatter.Deserialize(instance.TraceMessage, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }


            IPrimitiveTextFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();

            // Scalar fields use DbDataTextFormatter with a primitive formatter, unlike the
            // container fields above, which need a container formatter.
            IDbTextFormatter traceFormatDataFormatter = new DbDataTextFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);
            if (reader.FindSerializer("TraceFormat", serializerInfo, out serInfo)) {
                traceFormatDataFormatter.Deserialize(instance.TraceFormat, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }


            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            // TraceValidityStatus is a DbData<bool> and is read with the factory's boolean text
            // formatter.
            IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            if (reader.FindSerializer("TraceValidityStatus", serializerInfo, out serInfo)) {
                booleanDataFormatter.Deserialize(instance.TraceValidityStatus, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }


            IPrimitiveTextFormatter<VtSignalLabel> signalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<VtSignalLabel>();

            // PathSignalLabel holds a VtSignalLabel enum inside DbData and is parsed as enum text.
            IDbTextFormatter signalLabelDataFormatter = new DbDataTextFormatter<VtSignalLabel>(m_primitiveFormatterFactory, signalLabelFormatter);
            if (reader.FindSerializer("PathSignalLabel", serializerInfo, out serInfo)) {
                signalLabelDataFormatter.Deserialize(instance.PathSignalLabel, reader, serInfo, serializationConfiguration, polymorphicFormatter);
            }


        }

        /// <summary>
        /// Writes seven sections in a fixed order. Each section name here must equal the one
        /// Deserialize looks for, or that field is skipped when the text is read back.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbLpStatisticRx instance = obj as DbLpStatisticRx;
            if (instance == null) {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbLpStatisticRx", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);

            // The header records the nested formatter's own Version, not this formatter's, so each
            // section carries the version of the formatter that wrote it.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            // Passing obj itself lets the base formatter write the inherited statistic fields from
            // this same instance.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Every AddSerializerHeader is matched by a footer before the next section begins.
            writer.AddSerializerFooter();


            IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);

            IDbTextFormatter alarmDataContainerFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);

            IPrimitiveTextFormatter<SdhLowPathAlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathAlarmType>();

            IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<SdhLowPathAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeFormatter, alarmDataContainerFormatter);


            // Writes the Alarms dictionary with the same key and value formatter chain that
            // Deserialize builds, so both sides agree on the entry layout.
            writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
            alarmsFormatter.Serialize(instance.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IDbTextFormatter errorsContainerFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);

            IDbTextFormatter errorDataContainerFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorsContainerFormatter);

            IPrimitiveTextFormatter<SdhLowPathErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhLowPathErrorType>();

            IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<SdhLowPathErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorTypeFormatter, errorDataContainerFormatter);

            writer.AddSerializerHeader("Errors", errorsFormatter.Version);
            errorsFormatter.Serialize(instance.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IDbTextFormatter stringContainerFormatter = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);

            IDbTextFormatter stringDataContainerFormatter = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);

            // Uses the DbData wrapper's Version in the header, matching the formatter Deserialize
            // uses for this section.
            writer.AddSerializerHeader("TraceMessage", stringDataContainerFormatter.Version);
            stringDataContainerFormatter.Serialize(instance.TraceMessage, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();

            IDbTextFormatter traceFormatDataFormatter = new DbDataTextFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);

            writer.AddSerializerHeader("TraceFormat", traceFormatDataFormatter.Version);
            traceFormatDataFormatter.Serialize(instance.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);

            writer.AddSerializerHeader("TraceValidityStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(instance.TraceValidityStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<VtSignalLabel> signalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<VtSignalLabel>();

            IDbTextFormatter signalLabelDataFormatter = new DbDataTextFormatter<VtSignalLabel>(m_primitiveFormatterFactory, signalLabelFormatter);

            writer.AddSerializerHeader("PathSignalLabel", signalLabelDataFormatter.Version);
            signalLabelDataFormatter.Serialize(instance.PathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();


        }

        /// <summary>
        /// Always returns 1. Serialize shows how a nested formatter's Version is used: it is
        /// written into that formatter's section header.
        /// </summary>
        public uint Version {
            get {
                return 1u;
            }
        }
        #endregion

    }
}
