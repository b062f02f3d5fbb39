/*
 * Converts DbMsOhInjection database objects to and from a binary stream, and builds small
 * serialized commands that target the same database object. Deserialize and Serialize mirror each
 * other field for field: first the base object fields through DbObjectBinaryFormatter, then three
 * dictionaries keyed by MsOverheadByteId, then a single bool flag, then a run of enum fields, and
 * finally S1Bits. Both methods build their formatters afresh from the factory on every call. The
 * only state kept is the factory and the object ID given to the constructor. Each command method
 * writes a distinct constant and then its arguments, casting enum arguments to byte.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    //*************************************
    // DbMsOhInjection Command Serializer
    //*************************************

    public class DbMsOhInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbMsOhInjection>,IDbMsOhInjectionCommand
    {
        /// <summary>
        /// Used twice: by the base-object formatter during Serialize and Deserialize, and by every
        /// command writer, so stored data and commands refer to the same object.
        /// </summary>
        private readonly IDbObjectID                 m_dbObjectID;
        /// <summary>
        /// Source of every primitive formatter (byte, bool, enum-as-byte) and passed into each
        /// composite formatter, so all nested formatters share one factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory  m_primitiveFormatterFactory;

        /// <summary>
        /// Both dependencies are required; later methods read the fields without null checks
        /// because this constructor guarantees them.
        /// </summary>
        public DbMsOhInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,IDbObjectID objectID)
        {
            // Guard runs before any assignment, so a null argument leaves no half-built instance
            // behind.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The non-generic factory method returns the same concrete type as the generic overload
        /// below, so callers get an equal blank object through either interface.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMsOhInjection();
        }

        /// <summary>
        /// Returns an empty instance whose fields are later filled by Deserialize.
        /// </summary>
        DbMsOhInjection IDbObjectFormatter<DbMsOhInjection>.CreateDbObject()
        {
            return new DbMsOhInjection();
        }

        /// <summary>
        /// The reader is not consulted; the object is created blank, and Deserialize then fills its
        /// existing members in place.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {	        
		    return new DbMsOhInjection();
        }

        /// <summary>
        /// Reads fields in a fixed order that must match Serialize exactly, because the stream
        /// carries no field tags here; a field added or moved in one method must be added or moved
        /// at the same position in the other, or every later field is read from the wrong bytes.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter  polymorphicFormatter)
        {		
            DbMsOhInjection dbObject = obj as DbMsOhInjection;
            // The "as" cast yields null for any other type, and that case is turned into an
            // InvalidCastException that names the actual type.
            if(dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbMsOhInjection", obj.GetType())));
            }
            // Base object fields come first in the stream, before any injection-specific data.
            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);		
            formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // This byte formatter is shared by the valid-range wrapper and by the plain
            // default-value dictionary below.
            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // Wraps the byte formatter for DbDataValidRange<byte> values; the same instance is
            // reused at the end for S1Bits.
            IDbBinaryFormatter ohByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory,byteFormatter);
            // Key formatter for all three overhead-byte dictionaries, so every dictionary key uses
            // the factory's enum-byte encoding.
            IPrimitiveBinaryFormatter<MsOverheadByteId> enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MsOverheadByteId>();
            // Container dictionary whose values are range-wrapped bytes, unlike the plain byte
            // dictionary read next.
            IDbBinaryFormatter dictionaryOhByteFormatter = new DictionaryContainerBinaryFormatter<MsOverheadByteId,DbDataValidRange<byte>>(m_primitiveFormatterFactory,enumFormatter,ohByteFormatter);
            // The existing OverheadByteValues instance is passed as the target, so entries are
            // read into it instead of replacing the property.
            dictionaryOhByteFormatter.Deserialize(dbObject.OverheadByteValues, reader, serializationConfiguration, polymorphicFormatter);
            // Default values are raw bytes with no range wrapper, so this uses
            // DictionaryBinaryFormatter rather than the container variant.
            IDbBinaryFormatter byteDictionaryOhByteFormatter = new DictionaryBinaryFormatter<MsOverheadByteId,byte>(m_primitiveFormatterFactory,enumFormatter,byteFormatter);
            byteDictionaryOhByteFormatter.Deserialize(dbObject.OverheadByteDefaultValues, reader, serializationConfiguration, polymorphicFormatter);
            // The bool formatter feeds both the per-byte status dictionary and the single
            // all-default flag.
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolOhByteFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory,boolFormatter);
            // Values here are DbData<bool>, the plain data wrapper without range or list metadata.
            IDbBinaryFormatter dictionaryBoolOhByteFormatter = new DictionaryContainerBinaryFormatter<MsOverheadByteId,DbData<bool>>(m_primitiveFormatterFactory,enumFormatter,boolOhByteFormatter);
            dictionaryBoolOhByteFormatter.Deserialize(dbObject.OverheadByteIntrusiveStatuses, reader, serializationConfiguration, polymorphicFormatter);
            // The DbData<bool> formatter built for dictionary values is reused directly for this
            // one flag, which sits between the dictionaries and the enum fields.
            boolOhByteFormatter.Deserialize(dbObject.AllOverheadBytesAtTheirDefaultValue, reader, serializationConfiguration, polymorphicFormatter);
            // From here each enum field follows one pattern: an enum-byte primitive formatter
            // wrapped in DbDataValidListBinaryFormatter, then applied to that property.
            IPrimitiveBinaryFormatter<SyncStatusMessage> syncStatusMessageEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SyncStatusMessage>();
            IDbBinaryFormatter syncStatusMessageFormatter = new DbDataValidListBinaryFormatter<SyncStatusMessage>(m_primitiveFormatterFactory,syncStatusMessageEnumFormatter);
            syncStatusMessageFormatter.Deserialize(dbObject.SyncStatusMessage, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<SsBits> ssBitsEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SsBits>();
            IDbBinaryFormatter ssBitsFormatter = new DbDataValidListBinaryFormatter<SsBits>(m_primitiveFormatterFactory,ssBitsEnumFormatter);
            ssBitsFormatter.Deserialize(dbObject.SsBits, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsSwitchingMode> apsSwitchingModeEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsSwitchingMode>();
            IDbBinaryFormatter apsSwitchingModeFormatter = new DbDataValidListBinaryFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory,apsSwitchingModeEnumFormatter);
            apsSwitchingModeFormatter.Deserialize(dbObject.ApsSwitchingMode, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearRequest> apsLinearRequestEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearRequest>();
            IDbBinaryFormatter apsLinearRequestFormatter = new DbDataValidListBinaryFormatter<ApsLinearRequest>(m_primitiveFormatterFactory,apsLinearRequestEnumFormatter);
            apsLinearRequestFormatter.Deserialize(dbObject.ApsLinearRequest, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingRequest> apsRingRequestEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingRequest>();
            IDbBinaryFormatter apsRingRequestFormatter = new DbDataValidListBinaryFormatter<ApsRingRequest>(m_primitiveFormatterFactory,apsRingRequestEnumFormatter);
            apsRingRequestFormatter.Deserialize(dbObject.ApsRingRequest, reader, serializationConfiguration, polymorphicFormatter);
            // The stream order of the APS fields is switching mode, linear request, ring request,
            // linear channel, protected channel, ring source, ring destination, linear
            // architecture, ring bridge request, linear mode, ring mode.
            IPrimitiveBinaryFormatter<ApsLinearChannelId> apsLinearChannelIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearChannelId>();
            IDbBinaryFormatter apsLinearChannelIdFormatter = new DbDataValidListBinaryFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory,apsLinearChannelIdEnumFormatter);
            apsLinearChannelIdFormatter.Deserialize(dbObject.ApsLinearChannelId, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearProtectedChannelId> apsLinearProtectedChannelIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearProtectedChannelId>();
            IDbBinaryFormatter apsLinearProtectedChannelIdFormatter = new DbDataValidListBinaryFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory,apsLinearProtectedChannelIdEnumFormatter);
            apsLinearProtectedChannelIdFormatter.Deserialize(dbObject.ApsLinearProtectedChannelId, reader, serializationConfiguration, polymorphicFormatter);
            // Source node is read before destination node here, while CreateSetRingApsCommand
            // writes destination before source; the two layouts are independent.
            IPrimitiveBinaryFormatter<ApsRingSourceNodeId> apsRingSourceNodeIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingSourceNodeId>();
            IDbBinaryFormatter apsRingSourceNodeIdFormatter = new DbDataValidListBinaryFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory,apsRingSourceNodeIdEnumFormatter);
            apsRingSourceNodeIdFormatter.Deserialize(dbObject.ApsRingSourceNodeId, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingDestinationNodeId> apsRingDestinationNodeIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingDestinationNodeId>();
            IDbBinaryFormatter apsRingDestinationNodeIdFormatter = new DbDataValidListBinaryFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory,apsRingDestinationNodeIdEnumFormatter);
            apsRingDestinationNodeIdFormatter.Deserialize(dbObject.ApsRingDestinationNodeId, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearArchitecture> apsLinearArchitectureEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearArchitecture>();
            IDbBinaryFormatter apsLinearArchitectureFormatter = new DbDataValidListBinaryFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory,apsLinearArchitectureEnumFormatter);
            apsLinearArchitectureFormatter.Deserialize(dbObject.ApsLinearArchitecture, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingBridgeRequest> apsRingBridgeRequestEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingBridgeRequest>();
            IDbBinaryFormatter apsRingBridgeRequestFormatter = new DbDataValidListBinaryFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory,apsRingBridgeRequestEnumFormatter);
            apsRingBridgeRequestFormatter.Deserialize(dbObject.ApsRingBridgeRequest, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearOperationMode> apsLinearOperationModeEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearOperationMode>();
            IDbBinaryFormatter apsLinearOperationModeFormatter = new DbDataValidListBinaryFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory,apsLinearOperationModeEnumFormatter);
            apsLinearOperationModeFormatter.Deserialize(dbObject.ApsLinearOperationMode, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingOperationMode> apsRingOperationModeEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingOperationMode>();
            IDbBinaryFormatter apsRingOperationModeFormatter = new DbDataValidListBinaryFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory,apsRingOperationModeEnumFormatter);
            apsRingOperationModeFormatter.Deserialize(dbObject.ApsRingOperationMode, reader, serializationConfiguration, polymorphicFormatter);
            // S1Bits is read last and reuses the range-wrapped byte formatter from the start, so
            // it has the same layout as one OverheadByteValues entry value.
            ohByteFormatter.Deserialize(dbObject.S1Bits, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes in exactly the order Deserialize reads; see that method for the field sequence.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter  polymorphicFormatter)
        {
            // A null or wrongly typed object is turned into an InvalidCastException that names the
            // actual type.
            DbMsOhInjection dbObject = obj as DbMsOhInjection;
            if(dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbMsOhInjection", obj.GetType())));
            }
            // The base object fields are written first, so a reader using Deserialize finds them
            // at the start of the stream.
            IDbBinaryFormatter formatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);		
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // Kept in a local because S1Bits at the end reuses it.
            IDbBinaryFormatter ohByteFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory,byteFormatter);
            IPrimitiveBinaryFormatter<MsOverheadByteId> enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MsOverheadByteId>();
            IDbBinaryFormatter dictionaryOhByteFormatter = new DictionaryContainerBinaryFormatter<MsOverheadByteId,DbDataValidRange<byte>>(m_primitiveFormatterFactory,enumFormatter,ohByteFormatter);
            // The first injection-specific block: OverheadByteValues, each key written with the
            // enum-byte formatter and each value as a range-wrapped byte.
            dictionaryOhByteFormatter.Serialize(dbObject.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter byteDictionaryOhByteFormatter = new DictionaryBinaryFormatter<MsOverheadByteId,byte>(m_primitiveFormatterFactory,enumFormatter,byteFormatter);
            // Raw default bytes, one per key, with no range wrapper.
            byteDictionaryOhByteFormatter.Serialize(dbObject.OverheadByteDefaultValues, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolOhByteFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory,boolFormatter);
            IDbBinaryFormatter dictionaryBoolOhByteFormatter = new DictionaryContainerBinaryFormatter<MsOverheadByteId,DbData<bool>>(m_primitiveFormatterFactory,enumFormatter,boolOhByteFormatter);
            // Intrusive statuses are written as DbData<bool> values keyed like the other two
            // dictionaries.
            dictionaryBoolOhByteFormatter.Serialize(dbObject.OverheadByteIntrusiveStatuses, writer, serializationConfiguration, polymorphicFormatter);
            // A single DbData<bool> written with the same formatter used for dictionary values
            // above.
            boolOhByteFormatter.Serialize(dbObject.AllOverheadBytesAtTheirDefaultValue, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<SyncStatusMessage> syncStatusMessageEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SyncStatusMessage>();
            IDbBinaryFormatter syncStatusMessageFormatter = new DbDataValidListBinaryFormatter<SyncStatusMessage>(m_primitiveFormatterFactory,syncStatusMessageEnumFormatter);
            syncStatusMessageFormatter.Serialize(dbObject.SyncStatusMessage, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<SsBits> ssBitsEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SsBits>();
            IDbBinaryFormatter ssBitsFormatter = new DbDataValidListBinaryFormatter<SsBits>(m_primitiveFormatterFactory,ssBitsEnumFormatter);
            ssBitsFormatter.Serialize(dbObject.SsBits, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsSwitchingMode> apsSwitchingModeEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsSwitchingMode>();
            IDbBinaryFormatter apsSwitchingModeFormatter = new DbDataValidListBinaryFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory,apsSwitchingModeEnumFormatter);
            apsSwitchingModeFormatter.Serialize(dbObject.ApsSwitchingMode, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearRequest> apsLinearRequestEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearRequest>();
            IDbBinaryFormatter apsLinearRequestFormatter = new DbDataValidListBinaryFormatter<ApsLinearRequest>(m_primitiveFormatterFactory,apsLinearRequestEnumFormatter);
            apsLinearRequestFormatter.Serialize(dbObject.ApsLinearRequest, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingRequest> apsRingRequestEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingRequest>();
            IDbBinaryFormatter apsRingRequestFormatter = new DbDataValidListBinaryFormatter<ApsRingRequest>(m_primitiveFormatterFactory,apsRingRequestEnumFormatter);
            apsRingRequestFormatter.Serialize(dbObject.ApsRingRequest, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearChannelId> apsLinearChannelIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearChannelId>();
            IDbBinaryFormatter apsLinearChannelIdFormatter = new DbDataValidListBinaryFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory,apsLinearChannelIdEnumFormatter);
            apsLinearChannelIdFormatter.Serialize(dbObject.ApsLinearChannelId, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearProtectedChannelId> apsLinearProtectedChannelIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearProtectedChannelId>();
            IDbBinaryFormatter apsLinearProtectedChannelIdFormatter = new DbDataValidListBinaryFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory,apsLinearProtectedChannelIdEnumFormatter);
            apsLinearProtectedChannelIdFormatter.Serialize(dbObject.ApsLinearProtectedChannelId, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingSourceNodeId> apsRingSourceNodeIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingSourceNodeId>();
            IDbBinaryFormatter apsRingSourceNodeIdFormatter = new DbDataValidListBinaryFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory,apsRingSourceNodeIdEnumFormatter);
            // Ring source precedes ring destination, matching Deserialize.
            apsRingSourceNodeIdFormatter.Serialize(dbObject.ApsRingSourceNodeId, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingDestinationNodeId> apsRingDestinationNodeIdEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingDestinationNodeId>();
            IDbBinaryFormatter apsRingDestinationNodeIdFormatter = new DbDataValidListBinaryFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory,apsRingDestinationNodeIdEnumFormatter);
            apsRingDestinationNodeIdFormatter.Serialize(dbObject.ApsRingDestinationNodeId, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearArchitecture> apsLinearArchitectureEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearArchitecture>();
            IDbBinaryFormatter apsLinearArchitectureFormatter = new DbDataValidListBinaryFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory,apsLinearArchitectureEnumFormatter);
            apsLinearArchitectureFormatter.Serialize(dbObject.ApsLinearArchitecture, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingBridgeRequest> apsRingBridgeRequestEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingBridgeRequest>();
            IDbBinaryFormatter apsRingBridgeRequestFormatter = new DbDataValidListBinaryFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory,apsRingBridgeRequestEnumFormatter);
            apsRingBridgeRequestFormatter.Serialize(dbObject.ApsRingBridgeRequest, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsLinearOperationMode> apsLinearOperationModeEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsLinearOperationMode>();
            IDbBinaryFormatter apsLinearOperationModeFormatter = new DbDataValidListBinaryFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory,apsLinearOperationModeEnumFormatter);
            apsLinearOperationModeFormatter.Serialize(dbObject.ApsLinearOperationMode, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ApsRingOperationMode> apsRingOperationModeEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ApsRingOperationMode>();
            IDbBinaryFormatter apsRingOperationModeFormatter = new DbDataValidListBinaryFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory,apsRingOperationModeEnumFormatter);
            apsRingOperationModeFormatter.Serialize(dbObject.ApsRingOperationMode, writer, serializationConfiguration, polymorphicFormatter);
            // S1Bits closes the stream; anything appended after it must also be read after S1Bits
            // in Deserialize.
            ohByteFormatter.Serialize(dbObject.S1Bits, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Command writers are separate from Serialize: each starts a DbCommandBinaryWriter for
        /// this object ID with a constant not shared with the other command methods, writes a short
        /// payload and returns the resulting command.
        /// </summary>
        public ISerializedCommand CreateSyncStatusMessageCommand(SyncStatusMessage syncStatusMessage)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
            // The enum is narrowed to one byte; under C#'s default unchecked conversion, only the
            // low 8 bits of a wider value would be kept.
            writer.Write((byte)syncStatusMessage);
            return writer.Command;
        }
        /// <summary>
        /// Payload is one byte holding the SsBits value.
        /// </summary>
        public ISerializedCommand CreateSsBitsCommand(SsBits ssBits)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
            writer.Write((byte)ssBits);
            return writer.Command;
        }
        /// <summary>
        /// The S1 value is already a byte and is written as is, with no range data, unlike the
        /// stored S1Bits field.
        /// </summary>
        public ISerializedCommand CreateS1BitsCommand(byte s1Bits)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
            writer.Write(s1Bits);
            return writer.Command;
        }
        /// <summary>
        /// Payload order is key then value: the overhead byte id as one byte, followed by the new
        /// byte value.
        /// </summary>
        public ISerializedCommand CreateSetOverheadByteValueCommand(MsOverheadByteId byteId, byte byteValue)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203);
            writer.Write((byte)byteId);
            writer.Write(byteValue);
            return writer.Command;
        }
        /// <summary>
        /// Same key-first layout as the set-value command, but the value goes through the writer's
        /// bool overload.
        /// </summary>
        public ISerializedCommand CreateSetOverheadByteIntrusiveStatusCommand(MsOverheadByteId byteId, bool byteValue)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 204);
            writer.Write((byte)byteId);
            writer.Write(byteValue);
            return writer.Command;
        }
        /// <summary>
        /// The five arguments are written in parameter order, one byte each, so reordering
        /// parameters or writes changes the command layout.
        /// </summary>
        public ISerializedCommand CreateSetLinearApsCommand(ApsLinearRequest apsRequest, ApsLinearChannelId apsChannel, ApsLinearProtectedChannelId apsProtectedChannel, ApsLinearArchitecture apsArchitecture, ApsLinearOperationMode apsOperationMode)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 205);
            writer.Write((byte)apsRequest);
            writer.Write((byte)apsChannel);
            writer.Write((byte)apsProtectedChannel);
            writer.Write((byte)apsArchitecture);
            writer.Write((byte)apsOperationMode);
            return writer.Command;
        }
        /// <summary>
        /// Writes destination before source, following parameter order; this differs from the
        /// source-then-destination order of the stored object fields.
        /// </summary>
        public ISerializedCommand CreateSetRingApsCommand(ApsRingRequest apsRequest, ApsRingDestinationNodeId apsDestinationNodeId, ApsRingSourceNodeId apsSourceNodeId, ApsRingBridgeRequest apsBridgeRequest, ApsRingOperationMode apsOperationMode)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 206);
            writer.Write((byte)apsRequest);
            writer.Write((byte)apsDestinationNodeId);
            writer.Write((byte)apsSourceNodeId);
            writer.Write((byte)apsBridgeRequest);
            writer.Write((byte)apsOperationMode);
            return writer.Command;
        }
        /// <summary>
        /// Payload is only the overhead byte id as one byte; no value is sent.
        /// </summary>
        public ISerializedCommand CreateRestoreOhByteDefaultValueCommand(MsOverheadByteId byteId)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 207);
            writer.Write((byte)byteId);
            return writer.Command;
        }
    }
}
