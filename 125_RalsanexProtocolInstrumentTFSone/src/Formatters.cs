/*
 * Reads and writes a DbRsInjectionRx object in a binary form and in a named-section text form, and
 * turns control calls on that object into serialized commands. The binary formatter handles the
 * base object fields first, then four members in a fixed order: ExpectedTraceMessages,
 * ExpectedTraceFormat, EnableTim and CopyTraceFromReceivedOperation. The text formatter writes the
 * same parts, each wrapped in a named header and footer, and reads back only the sections it finds
 * by name. The binary formatter also builds commands 200 to 203 for the object's ID. The
 * controller sends one of those commands through its commander for each property set or method
 * call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using ActivatableCtrlBase = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ActivatableCtrlBase;
using DbCommandBinaryWriter_ = Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter;
using IDbCommander_ = Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander;
using ISerializedCommand_ = Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand;
using OperationStateBinaryFormatter = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationStateBinaryFormatter;
using OperationStateTextFormatter = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationStateTextFormatter;
using StringContainerT50 = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50;
using StringContainerT50BinaryFormatter = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50BinaryFormatter;
using StringContainerT50TextFormatter = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50TextFormatter;
using OperationState = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    #region Formatters

    #region DbRsInjectionRxBinaryFormatter
    /// <summary>
    /// Serves both as the binary object formatter and as the command factory that the controller
    /// uses. Both roles share the same object ID.
    /// </summary>
    public class DbRsInjectionRxBinaryFormatter : IDbRsInjectionRxCommand, IDbObjectBinaryFormatter<DbRsInjectionRx>
    {
    #region Construction
        /// <summary>
        /// Given to DbObjectBinaryFormatter for the base fields and to every DbCommandBinaryWriter,
        /// so each command built here is addressed to this object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked with Guard before being stored, objectID first, so neither
        /// field can be null after construction.
        /// </summary>
        public DbRsInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
    #endregion

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbRsInjectionRx();
        }

        DbRsInjectionRx IDbObjectFormatter<DbRsInjectionRx>.CreateDbObject()
        {
            return new DbRsInjectionRx();
        }

        /// <summary>
        /// Like both CreateDbObject variants, returns an empty instance and ignores the reader. All
        /// content is filled in afterwards by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbRsInjectionRx();
        }

        /// <summary>
        /// The binary stream carries no field names, so this read order must match Serialize step
        /// for step. Reordering, adding or removing a member in one method without the other shifts
        /// every later field.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of the wrong type is reported through Guard.Throw with an
            // InvalidCastException naming the actual type.
            DbRsInjectionRx objCasted = obj as DbRsInjectionRx;
            if (objCasted == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsInjectionRx", obj.GetType())));

            // The base object fields come first and are read into obj itself, before any
            // DbRsInjectionRx member.
            IDbBinaryFormatter dbObject = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObject.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Builds the value formatter for the dictionary: a StringContainerT50 wrapped in a
            // DbData container.
            IDbBinaryFormatter expectedTraceMessage = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter expectedTraceMessage_ = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, expectedTraceMessage);
            // TraceFormat keys are encoded as a single byte. This same formatter is reused below
            // for the valid list, so both use one encoding.
            IPrimitiveBinaryFormatter<TraceFormat> traceFormat0 = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            IDbBinaryFormatter expectedTraceMessages = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, traceFormat0, expectedTraceMessage_);
            // The target is the object the property already holds. The property is not reassigned
            // here, so the formatter fills in the existing dictionary.
            expectedTraceMessages.Deserialize(objCasted.ExpectedTraceMessages, reader, serializationConfiguration, polymorphicFormatter);

            // Reuses the one-byte TraceFormat formatter, so the valid-list entries are encoded
            // exactly like the dictionary keys.
            IDbBinaryFormatter expectedTraceFormat = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormat0);
            expectedTraceFormat.Deserialize(objCasted.ExpectedTraceFormat, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // EnableTim is stored as a DbData wrapper around a bool, not as a bare bool.
            IDbBinaryFormatter enableTim = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolBinaryFormatter);
            enableTim.Deserialize(objCasted.EnableTim, reader, serializationConfiguration, polymorphicFormatter);

            // The OperationState formatter is wrapped in a DbData container, in the same way as
            // the trace message values.
            IDbBinaryFormatter copyTraceFromReceivedOperation0 = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter copyTraceFromReceivedOperation = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, copyTraceFromReceivedOperation0);
            copyTraceFromReceivedOperation.Deserialize(objCasted.CopyTraceFromReceivedOperation, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes in exactly the order that Deserialize reads: base fields, dictionary, valid list,
        /// bool, then operation state.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbRsInjectionRx objCasted = obj as DbRsInjectionRx;
            if (objCasted == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsInjectionRx", obj.GetType())));

            IDbBinaryFormatter dbObject = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObject.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter expectedTraceMessage = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter expectedTraceMessage_ = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, expectedTraceMessage);
            IPrimitiveBinaryFormatter<TraceFormat> traceFormat0 = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            IDbBinaryFormatter expectedTraceMessages = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, traceFormat0, expectedTraceMessage_);
            expectedTraceMessages.Serialize(objCasted.ExpectedTraceMessages, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter expectedTraceFormat = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormat0);
            expectedTraceFormat.Serialize(objCasted.ExpectedTraceFormat, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter enableTim = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolBinaryFormatter);
            enableTim.Serialize(objCasted.EnableTim, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter copyTraceFromReceivedOperation0 = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter copyTraceFromReceivedOperation = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, copyTraceFromReceivedOperation0);
            copyTraceFromReceivedOperation.Serialize(objCasted.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
        }

        #region CommandFactory
        /// <summary>
        /// Command 200 carries the format cast to one byte, matching the one-byte enum encoding
        /// used in the object stream. For example, a member with underlying value 2 becomes the
        /// single payload byte 2.
        /// </summary>
        public ISerializedCommand_ CreateExpectedTraceFormatCommand(TraceFormat expectedTraceFormat)
        {
            DbCommandBinaryWriter_ writer = new DbCommandBinaryWriter_(m_dbObjectID, 200u);
            writer.Write((byte)expectedTraceFormat);
            return writer.Command;
        }

        /// <summary>
        /// Command 201's payload is just the bool, written by the command writer.
        /// </summary>
        public ISerializedCommand_ CreateEnableTimCommand(bool enableTim)
        {
            DbCommandBinaryWriter_ writer = new DbCommandBinaryWriter_(m_dbObjectID, 201u);
            writer.Write(enableTim);
            return writer.Command;
        }

        /// <summary>
        /// Command 202's payload is the format byte followed by the serialized string container, in
        /// that order.
        /// </summary>
        public ISerializedCommand_ CreateSetExpectedTraceMessageCommand(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage)
        {
            DbCommandBinaryWriter_ writer = new DbCommandBinaryWriter_(m_dbObjectID, 202u);
            writer.Write((byte)traceFormat);
            IDbBinaryFormatter expectedTraceMessage0 = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            // The command uses the WithoutStates configuration and no polymorphic formatter,
            // unlike object serialization, which passes the caller's configuration through.
            expectedTraceMessage0.Serialize(expectedTraceMessage, writer, DbSerializationConfiguration.WithoutStates, null);
            return writer.Command;
        }

        /// <summary>
        /// Command 203 has no payload; the command code together with the object ID is the whole
        /// request.
        /// </summary>
        public ISerializedCommand_ CreateCopyTraceFromReceivedCommand()
        {
            DbCommandBinaryWriter_ writer = new DbCommandBinaryWriter_(m_dbObjectID, 203u);
            return writer.Command;
        }
        #endregion

    }
    #endregion

    #region DbRsInjectionRxTextFormatter
    /// <summary>
    /// The text form of the object, reported as version 1. Each part is stored under a named
    /// section rather than by position.
    /// </summary>
    public class DbRsInjectionRxTextFormatter : IDbObjectTextFormatter<DbRsInjectionRx>
    {
    #region Construction
        /// <summary>
        /// The same factory builds every primitive and container text formatter used in both
        /// directions.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbRsInjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
    #endregion

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbRsInjectionRx();
        }

        DbRsInjectionRx IDbObjectFormatter<DbRsInjectionRx>.CreateDbObject()
        {
            return new DbRsInjectionRx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbRsInjectionRx();
        }

        /// <summary>
        /// Each part is located by name, so sections may appear in any order. A missing section is
        /// skipped and leaves that part as the object already held it.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbRsInjectionRx objCasted = obj as DbRsInjectionRx;
            if (objCasted == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsInjectionRx", obj.GetType())));

            AttributeReader.SerializerInfo subSerializerInfo;
            IDbTextFormatter dbObject = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base fields live under "Parent". If that section is absent, the base fields keep
            // the values from object creation.
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
                dbObject.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            IDbTextFormatter expectedTraceMessage = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter expectedTraceMessage_ = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, expectedTraceMessage);
            // A single enum text formatter is shared by the dictionary keys and the valid list
            // below.
            IPrimitiveTextFormatter<TraceFormat> traceFormat0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
            IDbTextFormatter expectedTraceMessages = new DictionaryContainerTextFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, traceFormat0, expectedTraceMessage_);
            // The section names searched for here must match the headers written by Serialize, or
            // that part is silently not read.
            if (reader.FindSerializer("ExpectedTraceMessages", serializerInfo, out subSerializerInfo))
                expectedTraceMessages.Deserialize(objCasted.ExpectedTraceMessages, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            IDbTextFormatter expectedTraceFormat = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormat0);
            if (reader.FindSerializer("ExpectedTraceFormat", serializerInfo, out subSerializerInfo))
                expectedTraceFormat.Deserialize(objCasted.ExpectedTraceFormat, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            // Mirrors the binary side: the bool is wrapped in a DbData text formatter.
            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter enableTim = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            if (reader.FindSerializer("EnableTim", serializerInfo, out subSerializerInfo))
                enableTim.Deserialize(objCasted.EnableTim, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

            IDbTextFormatter copyTraceFromReceivedOperation0 = new OperationStateTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter copyTraceFromReceivedOperation = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, copyTraceFromReceivedOperation0);
            // The operation state is read last only by convention, since lookup is by name rather
            // than position.
            if (reader.FindSerializer("CopyTraceFromReceivedOperation", serializerInfo, out subSerializerInfo))
                copyTraceFromReceivedOperation.Deserialize(objCasted.CopyTraceFromReceivedOperation, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Every part is written between a header carrying its name and its formatter's Version and
        /// a matching footer. A header without its footer would leave the following sections nested
        /// inside it.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbRsInjectionRx objCasted = obj as DbRsInjectionRx;
            if (objCasted == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbRsInjectionRx", obj.GetType())));

            IDbTextFormatter dbObject = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base formatter's own Version is recorded in the "Parent" header, separately from
            // this formatter's Version.
            writer.AddSerializerHeader("Parent", dbObject.Version);
            dbObject.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter expectedTraceMessage = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter expectedTraceMessage_ = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, expectedTraceMessage);
            IPrimitiveTextFormatter<TraceFormat> traceFormat0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
            IDbTextFormatter expectedTraceMessages = new DictionaryContainerTextFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, traceFormat0, expectedTraceMessage_);
            // Headers take the Version of the container formatter that writes the section, not the
            // version of the inner element formatter.
            writer.AddSerializerHeader("ExpectedTraceMessages", expectedTraceMessages.Version);
            expectedTraceMessages.Serialize(objCasted.ExpectedTraceMessages, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter expectedTraceFormat = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormat0);
            writer.AddSerializerHeader("ExpectedTraceFormat", expectedTraceFormat.Version);
            expectedTraceFormat.Serialize(objCasted.ExpectedTraceFormat, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> boolTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter enableTim = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolTextFormatter);
            writer.AddSerializerHeader("EnableTim", enableTim.Version);
            enableTim.Serialize(objCasted.EnableTim, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter copyTraceFromReceivedOperation0 = new OperationStateTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter copyTraceFromReceivedOperation = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, copyTraceFromReceivedOperation0);
            writer.AddSerializerHeader("CopyTraceFromReceivedOperation", copyTraceFromReceivedOperation.Version);
            copyTraceFromReceivedOperation.Serialize(objCasted.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The version number for this text layout, read by whatever writes this formatter's
        /// header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
    #endregion

    #region DbRsInjectionRxCtrl
    /// <summary>
    /// Turns each interface call into one command and sends it at once. It keeps no copy of the
    /// values it sends.
    /// </summary>
    public class DbRsInjectionRxCtrl : ActivatableCtrlBase, IDbRsInjectionRxCtrl, IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Receives every command this controller builds. It is protected, so subclasses can send
        /// through it too.
        /// </summary>
        protected readonly IDbCommander_ m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbRsInjectionRxCommand m_commandFactory;

        /// <summary>
        /// Neither argument is checked here. A null dbObjectID is still rejected, by the Guard
        /// check in the binary formatter's constructor, while dbCommander is stored as given.
        /// </summary>
        public DbRsInjectionRxCtrl(IDbCommander_ dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // Only the command-factory side of the formatter is used here. Its serialization
            // members are not reached through this field.
            m_commandFactory = new DbRsInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// Set-only, because the value is sent as command 200 rather than stored. Each assignment
        /// sends one command, even when the value repeats.
        /// </summary>
        TraceFormat IDbRsInjectionRxCtrl.ExpectedTraceFormat
        {
            set
            {
                ISerializedCommand_ command = m_commandFactory.CreateExpectedTraceFormatCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Each assignment sends command 201 with the bool as its only payload.
        /// </summary>
        bool IDbRsInjectionRxCtrl.EnableTim
        {
            set
            {
                ISerializedCommand_ command = m_commandFactory.CreateEnableTimCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Sends command 202, which replaces the expected message for one trace format only.
        /// </summary>
        void IDbRsInjectionRxCtrl.SetExpectedTraceMessage(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage)
        {
            ISerializedCommand_ command = m_commandFactory.CreateSetExpectedTraceMessageCommand(traceFormat, expectedTraceMessage);
            m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// Sends command 203, which has no payload. What is copied is decided by whatever receives
        /// the command.
        /// </summary>
        void IDbRsInjectionRxCtrl.CopyTraceFromReceived()
        {
            ISerializedCommand_ command = m_commandFactory.CreateCopyTraceFromReceivedCommand();
            m_dbCommander.SendCommand(command);
        }
    }
    #endregion

    #endregion
}
