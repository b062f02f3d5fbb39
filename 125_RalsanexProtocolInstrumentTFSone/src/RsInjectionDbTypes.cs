/*
 * Converts RS injection database objects to and from a named-section text format and an unnamed,
 * fixed-order binary format, and sends RS overhead-byte commands. The text formatter writes the
 * base-injection part as a "Parent" section, then one section per field, each wrapped in a header
 * carrying the section name and the sub-formatter's version. It reads each section back by looking
 * up its name. The binary formatter writes the base object and then its fields in a fixed sequence
 * with no names, so reading must follow exactly the same order. The binary formatter also builds
 * overhead-byte commands, and the controller creates one and sends every command it builds through
 * its commander.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
    // --------------------------
    // DB-TYPE IMPLEMENTATIONS
    // --------------------------
    public class DbRsInjectionTextFormatter : IDbObjectTextFormatter<DbRsInjection> {
        /// <summary>
        /// Source of the enum and primitive formatters that every nested composite formatter in
        /// this class is built from.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbRsInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
            // A null factory is rejected here, so the methods below can use it without checking.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation entry points return a new, empty DbRsInjection; the fields are filled
        /// only later by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbRsInjection();
        }

        DbRsInjection IDbObjectFormatter<DbRsInjection>.CreateDbObject() {
            return new DbRsInjection();
        }

        /// <summary>
        /// The reader and serializerInfo arguments are ignored here, so creating the object
        /// consumes nothing from the input.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) {
            return new DbRsInjection();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Guard parameters already.")]
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            // An object that is not a DbRsInjection ends in an InvalidCastException rather than a
            // partly filled object.
            var rsInjection = obj as DbRsInjection;
            if (rsInjection == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsInjection", obj.GetType())));
            }

            AttributeReader.SerializerInfo subSerializerInfo;
            // The parent formatter deserializes into the same obj, which fills the base-injection
            // part before the RS-specific fields.
            IDbTextFormatter parentTextFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // If the named section is not found, the matching field is not touched; this holds for
            // every lookup below.
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
                parentTextFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            IPrimitiveTextFormatter<SdhRsLayerAlarmType> sdhRsLayerAlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerAlarmType>();
            // One valid-list formatter serves both alarm fields, because they share the
            // SdhRsLayerAlarmType element type.
            IDbTextFormatter alarmTypeFormatter = new DbDataValidListTextFormatter<SdhRsLayerAlarmType>(m_primitiveFormatterFactory, sdhRsLayerAlarmTypeFormatter);

            if (reader.FindSerializer("AlarmType", serializerInfo, out subSerializerInfo))
                alarmTypeFormatter.Deserialize(rsInjection.AlarmType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("AlarmBurstType", serializerInfo, out subSerializerInfo))
                alarmTypeFormatter.Deserialize(rsInjection.AlarmBurstType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            IPrimitiveTextFormatter<SdhRsLayerErrorType> sdhRsLayerErrorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerErrorType>();
            // This formatter is shared by the three error-type fields, which all use
            // SdhRsLayerErrorType.
            IDbTextFormatter errorTypeFormatter = new DbDataValidListTextFormatter<SdhRsLayerErrorType>(m_primitiveFormatterFactory, sdhRsLayerErrorTypeFormatter);

            if (reader.FindSerializer("ManualErrorType", serializerInfo, out subSerializerInfo))
                errorTypeFormatter.Deserialize(rsInjection.ManualErrorType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out subSerializerInfo))
                errorTypeFormatter.Deserialize(rsInjection.AutomatedErrorType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            if (reader.FindSerializer("ErrorBurstType", serializerInfo, out subSerializerInfo))
                errorTypeFormatter.Deserialize(rsInjection.ErrorBurstType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // Builds the TraceMessages formatter in layers: StringContainerT50 text is wrapped as
            // DbData values, and those values are keyed by TraceFormat through the enum formatter.
            IDbTextFormatter stringContainerFormatter = new FrameworkTypes.Database.StringContainerT50TextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter stringDbDataContainerFormatter = new DbDataContainerTextFormatter<FrameworkTypes.Database.StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);
            IPrimitiveTextFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
            IDbTextFormatter dbTraceMessagesFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<FrameworkTypes.Database.StringContainerT50>>(m_primitiveFormatterFactory, traceFormatFormatter, stringDbDataContainerFormatter);

            if (reader.FindSerializer("TraceMessages", serializerInfo, out subSerializerInfo))
                dbTraceMessagesFormatter.Deserialize(rsInjection.TraceMessages, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // Reuses the TraceFormat enum formatter from the dictionary keys for the separate
            // TraceFormat valid-list field.
            IDbTextFormatter dbTraceFormatFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);

            if (reader.FindSerializer("TraceFormat", serializerInfo, out subSerializerInfo))
                dbTraceFormatFormatter.Deserialize(rsInjection.TraceFormat, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirrors Deserialize. Each section is written as a header, then the body, then a footer.
        /// The section names written here are the ones Deserialize searches for, so renaming one
        /// side alone leaves that field unread.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Guard parameters already.")]
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            var rsInjection = obj as DbRsInjection;
            if (rsInjection == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsInjection", obj.GetType())));
            }
            IDbTextFormatter parentTextFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // The parent section is written first, and the version in its header comes from the
            // base formatter, not from this class.
            writer.AddSerializerHeader("Parent", parentTextFormatter.Version);
            parentTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Every header needs a matching footer to close the section before the next one
            // starts.
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdhRsLayerAlarmType> sdhRsLayerAlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerAlarmType>();
            IDbTextFormatter alarmTypeFormatter = new DbDataValidListTextFormatter<SdhRsLayerAlarmType>(m_primitiveFormatterFactory, sdhRsLayerAlarmTypeFormatter);
            // Both alarm sections use the version of the same shared formatter, consistent with
            // Deserialize reading both with one formatter.
            writer.AddSerializerHeader("AlarmType", alarmTypeFormatter.Version);
            alarmTypeFormatter.Serialize(rsInjection.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("AlarmBurstType", alarmTypeFormatter.Version);
            alarmTypeFormatter.Serialize(rsInjection.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdhRsLayerErrorType> sdhRsLayerErrorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerErrorType>();
            IDbTextFormatter errorTypeFormatter = new DbDataValidListTextFormatter<SdhRsLayerErrorType>(m_primitiveFormatterFactory, sdhRsLayerErrorTypeFormatter);
            // Three error sections follow in the order ManualErrorType, AutomatedErrorType,
            // ErrorBurstType, each closed before the next opens.
            writer.AddSerializerHeader("ManualErrorType", errorTypeFormatter.Version);
            errorTypeFormatter.Serialize(rsInjection.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("AutomatedErrorType", errorTypeFormatter.Version);
            errorTypeFormatter.Serialize(rsInjection.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("ErrorBurstType", errorTypeFormatter.Version);
            errorTypeFormatter.Serialize(rsInjection.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter stringContainerFormatter = new FrameworkTypes.Database.StringContainerT50TextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter stringDbDataContainerFormatter = new DbDataContainerTextFormatter<FrameworkTypes.Database.StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);
            IPrimitiveTextFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
            IDbTextFormatter dbTraceMessagesFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<FrameworkTypes.Database.StringContainerT50>>(m_primitiveFormatterFactory, traceFormatFormatter, stringDbDataContainerFormatter);
            // The dictionary formatter's Version goes into the header, so the version of the
            // dictionary wrapper is recorded, not that of its key or value formatters.
            writer.AddSerializerHeader("TraceMessages", dbTraceMessagesFormatter.Version);
            dbTraceMessagesFormatter.Serialize(rsInjection.TraceMessages, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // TraceFormat is the last section written.
            IDbTextFormatter dbTraceFormatFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);
            writer.AddSerializerHeader("TraceFormat", dbTraceFormatFormatter.Version);
            dbTraceFormatFormatter.Serialize(rsInjection.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this formatter's own layout; a caller writing a header for this formatter
        /// would use it, as this class does for its sub-formatters.
        /// </summary>
        public uint Version {
            get { return 1; }
        }
    }

    /// <summary>
    /// Binary formatter for DbRsOhInjection that also acts as the command factory for it. The
    /// object ID it holds is used both for the base object data and for every command it builds.
    /// </summary>
    public class DbRsOhInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbRsOhInjection>, IDbRsOhInjectionCommand {
        /// <summary>
        /// Passed to the base DbObjectBinaryFormatter and written into each command, so it must be
        /// the ID of the target object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbRsOhInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID) {
            // Both arguments are checked for null, which also makes the controller constructor
            // fail on a null object ID.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbRsOhInjection();
        }

        DbRsOhInjection IDbObjectFormatter<DbRsOhInjection>.CreateDbObject() {
            return new DbRsOhInjection();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
            return new DbRsOhInjection();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Guard parameters already.")]
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            // Reads, in this order: the base object, OverheadByteValues,
            // OverheadByteDefaultValues, OverheadByteIntrusiveStatuses, then
            // AllOverheadBytesAtTheirDefaultValue. The stream has no field names, so this order
            // must match Serialize exactly.
            var rsOhInjection = obj as DbRsOhInjection;
            if (rsOhInjection == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsOhInjection", obj.GetType())));
            }
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Byte IDs are encoded through an enum-as-byte formatter, and current values are
            // wrapped in valid-range data.
            IPrimitiveBinaryFormatter<byte> byteValueFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter validRangeByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteValueFormatter);
            IPrimitiveBinaryFormatter<RsOverheadByteId> byteIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RsOverheadByteId>();
            IDbBinaryFormatter dictionaryFormatter = new DictionaryContainerBinaryFormatter<RsOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, byteIdFormatter, validRangeByteFormatter);

            // Fills the existing OverheadByteValues dictionary in place.
            dictionaryFormatter.Deserialize(rsOhInjection.OverheadByteValues, reader, serializationConfiguration, polymorphicFormatter);

            // Default values are plain bytes keyed by the same byte ID formatter, with no
            // valid-range wrapper.
            IDbBinaryFormatter byteDictionaryFormatter = new DictionaryBinaryFormatter<RsOverheadByteId, byte>(m_primitiveFormatterFactory, byteIdFormatter, byteValueFormatter);
            byteDictionaryFormatter.Deserialize(rsOhInjection.OverheadByteDefaultValues, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This DbData<bool> formatter serves twice: as the value formatter in the
            // intrusive-status dictionary, and directly for the single all-defaults flag read
            // last.
            IDbBinaryFormatter dbDataDictionaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            IDbBinaryFormatter dbDataDictionaryFormatter2 = new DictionaryContainerBinaryFormatter<RsOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, byteIdFormatter, dbDataDictionaryFormatter);
            dbDataDictionaryFormatter2.Deserialize(rsOhInjection.OverheadByteIntrusiveStatuses, reader, serializationConfiguration, polymorphicFormatter);

            // Read after the dictionary, because Serialize writes it last.
            dbDataDictionaryFormatter.Deserialize(rsOhInjection.AllOverheadBytesAtTheirDefaultValue, reader, serializationConfiguration, polymorphicFormatter);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Guard parameters already.")]
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            // Writes the same fields in the same order that Deserialize reads them; any field
            // added here must be added at the same position there.
            var rsInjection = obj as DbRsOhInjection;
            if (rsInjection == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsOhInjection", obj.GetType())));
            }
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base object data always comes first in the stream.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> byteValueFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter validRangeByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteValueFormatter);
            IPrimitiveBinaryFormatter<RsOverheadByteId> byteIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RsOverheadByteId>();
            IDbBinaryFormatter dictionaryFormatter = new DictionaryContainerBinaryFormatter<RsOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, byteIdFormatter, validRangeByteFormatter);

            // The nested formatters here are built exactly as in Deserialize, so that both sides
            // agree on how each key and value is encoded.
            dictionaryFormatter.Serialize(rsInjection.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter byteDictionaryFormatter = new DictionaryBinaryFormatter<RsOverheadByteId, byte>(m_primitiveFormatterFactory, byteIdFormatter, byteValueFormatter);
            byteDictionaryFormatter.Serialize(rsInjection.OverheadByteDefaultValues, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbDataDictionaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            IDbBinaryFormatter dbDataDictionaryFormatter2 = new DictionaryContainerBinaryFormatter<RsOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, byteIdFormatter, dbDataDictionaryFormatter);
            dbDataDictionaryFormatter2.Serialize(rsInjection.OverheadByteIntrusiveStatuses, writer, serializationConfiguration, polymorphicFormatter);

            // The single DbData<bool> flag is written after the intrusive-status dictionary.
            dbDataDictionaryFormatter.Serialize(rsInjection.AllOverheadBytesAtTheirDefaultValue, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbRsOhInjectionCommand Members
        /// <summary>
        /// Builds a command addressed to this object ID, with the SetOverheadByteValue code as its
        /// command number. The byte ID is written as its byte value, followed by the new byte
        /// value.
        /// </summary>
        public ISerializedCommand CreateSetOverheadByteValueCommand(RsOverheadByteId byteId, byte byteValue) {
            var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)RsOhInjectionCommand.SetOverheadByteValue);
            commandWriter.Write((byte)byteId);
            commandWriter.Write(byteValue);
            return commandWriter.Command;
        }

        /// <summary>
        /// The bool argument named byteValue carries the intrusive status; it is written after the
        /// byte ID.
        /// </summary>
        public ISerializedCommand CreateSetOverheadByteIntrusiveStatusCommand(RsOverheadByteId byteId, bool byteValue) {
            var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)RsOhInjectionCommand.SetOverheadByteIntrusiveStatus);
            commandWriter.Write((byte)byteId);
            commandWriter.Write(byteValue);
            return commandWriter.Command;
        }

        /// <summary>
        /// The payload carries only the byte ID and no value.
        /// </summary>
        public ISerializedCommand CreateRestoreOhByteDefaultValueCommand(RsOverheadByteId byteId) {
            var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, (uint)RsOhInjectionCommand.RestoreOhByteDefaultValue);
            commandWriter.Write((byte)byteId);
            return commandWriter.Command;
        }
        #endregion
    }

    /// <summary>
    /// Controller that turns each overhead-byte request into a serialized command and sends it
    /// straight away; it keeps no copy of the values it sets.
    /// </summary>
    public class DbRsOhInjectionCtrl : ActivatableCtrlBase, IDbRsOhInjectionCtrl {
        /// <summary>
        /// Protected, so derived controllers can send commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbRsOhInjectionCommand m_commandFactory;

        public DbRsOhInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // Builds its own command factory with a new PrimitiveBinaryFormatterFactory, bound to
            // the same object ID this controller reports.
            m_commandFactory = new DbRsOhInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbObjectController Members

        /// <summary>
        /// The same ID is placed in every command sent by this controller.
        /// </summary>
        public IDbObjectID ObjectID {
            get { return m_dbObjectID; }
        }
        #endregion

        #region IDbRsOhInjectionCtrl Members
        /// <summary>
        /// Explicit interface implementations, so these methods can be called only through an
        /// IDbRsOhInjectionCtrl reference.
        /// </summary>
        void IDbRsOhInjectionCtrl.SetOverheadByteValue(RsOverheadByteId byteId, byte byteValue) {
            ISerializedCommand command = m_commandFactory.CreateSetOverheadByteValueCommand(byteId, byteValue);
            // Each call sends exactly one command, and nothing is batched.
            m_dbCommander.SendCommand(command);
        }

        void IDbRsOhInjectionCtrl.SetOverheadByteIntrusiveStatus(RsOverheadByteId byteId, bool byteValue) {
            ISerializedCommand command = m_commandFactory.CreateSetOverheadByteIntrusiveStatusCommand(byteId, byteValue);
            m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// Sends only the byte ID; the command carries no default value for the receiver to use.
        /// </summary>
        void IDbRsOhInjectionCtrl.RestoreOhByteDefaultValue(RsOverheadByteId byteId) {
            ISerializedCommand command = m_commandFactory.CreateRestoreOhByteDefaultValueCommand(byteId);
            m_dbCommander.SendCommand(command);
        }
        #endregion
    }
}
