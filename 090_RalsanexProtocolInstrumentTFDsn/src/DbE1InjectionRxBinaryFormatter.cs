/*
 * Serves DbE1InjectionRx in two ways: as a binary formatter that writes and reads the whole
 * object, and as a command factory that encodes single changes addressed to the stored object ID.
 * Serialize and Deserialize walk the same fields in the same order: the common object part through
 * DbObjectBinaryFormatter, then PayloadContent, then the per-channel ChannelPayloadContent
 * dictionary, then SyncRxTxE0Timeslot. Deserialize fills an object made beforehand by CreateObject
 * or CreateDbObject rather than returning a new one. Each command method opens a
 * DbCommandBinaryWriter on the object ID and a command ID, appends its arguments and returns the
 * writer's Command.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE1InjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbE1InjectionRx>, IDbE1InjectionRxCommand
    {
        /// <summary>
        /// Used both to address commands and to build the DbObjectBinaryFormatter for the common
        /// object fields.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbE1InjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required; a null one is rejected here rather than on first use in
            // Serialize, Deserialize or a command method.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE1InjectionRx();
        }

        DbE1InjectionRx IDbObjectFormatter<DbE1InjectionRx>.CreateDbObject()
        {
            return new DbE1InjectionRx();
        }

        /// <summary>
        /// Ignores the reader and returns an empty DbE1InjectionRx; its contents are filled in by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE1InjectionRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (obj as DbE1InjectionRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1InjectionRx", obj.GetType())));
            }

            // The common object part must come first because the remaining fields are read from
            // the same reader right after it; this order must match Serialize exactly or every
            // later field is misread.
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            objectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var e0ContentFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0Content>();
            // This list formatter is reused below as the value formatter of the dictionary, so
            // PayloadContent and each channel's entry share one encoding.
            IDbBinaryFormatter dataValidFormatter = new DbDataValidListBinaryFormatter<E0Content>(m_primitiveFormatterFactory, e0ContentFormatter);
            dataValidFormatter.Deserialize(((DbE1InjectionRx)obj).PayloadContent, reader, serializationConfiguration, polymorphicFormatter);

            var channelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0Channel>();
            IDbBinaryFormatter dictFormatter = new DictionaryContainerBinaryFormatter<E0Channel, DbDataValidList<E0Content>>(m_primitiveFormatterFactory, channelFormatter, dataValidFormatter);
            dictFormatter.Deserialize(((DbE1InjectionRx)obj).ChannelPayloadContent, reader, serializationConfiguration, polymorphicFormatter);

            var syncFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter syncBinFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, syncFormatter);
            syncBinFormatter.Deserialize(((DbE1InjectionRx)obj).SyncRxTxE0Timeslot, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (obj as DbE1InjectionRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1InjectionRx", obj.GetType())));
            }

            // As in Deserialize, the formatters are rebuilt on every call; only the factory and
            // the object ID persist between calls.
            IDbBinaryFormatter objectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var e0ContentFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0Content>();
            IDbBinaryFormatter dataValidFormatter = new DbDataValidListBinaryFormatter<E0Content>(m_primitiveFormatterFactory, e0ContentFormatter);
            dataValidFormatter.Serialize(((DbE1InjectionRx)obj).PayloadContent, writer, serializationConfiguration, polymorphicFormatter);

            var channelFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E0Channel>();
            IDbBinaryFormatter dictFormatter = new DictionaryContainerBinaryFormatter<E0Channel, DbDataValidList<E0Content>>(m_primitiveFormatterFactory, channelFormatter, dataValidFormatter);
            dictFormatter.Serialize(((DbE1InjectionRx)obj).ChannelPayloadContent, writer, serializationConfiguration, polymorphicFormatter);

            var syncFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter syncBinFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, syncFormatter);
            syncBinFormatter.Serialize(((DbE1InjectionRx)obj).SyncRxTxE0Timeslot, writer, serializationConfiguration, polymorphicFormatter);
        }

        public ISerializedCommand CreatePayloadContentCommand(E0Content payloadContent)
        {
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, ApTfDsnCommIDs.DbE1InjectionRx.PAYLOAD_CONTENT);
            // The enum is cast to byte, so in the default unchecked context only its low eight
            // bits are written; a value of 300 would go out as 44.
            binaryWriter.Write((byte)payloadContent);
            return binaryWriter.Command;
        }

        public ISerializedCommand CreateSyncRxTxE0TimeslotCommand(bool syncRxTxE0Timeslot)
        {
            // The boolean is the only value appended to the writer.
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 201u);
            binaryWriter.Write(syncRxTxE0Timeslot);
            return binaryWriter.Command;
        }

        public ISerializedCommand CreateSetAllE0ChannelPayloadContentCommand()
        {
            // Nothing is written after the writer is created, so the command consists of the
            // object ID and command ID alone.
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 202u);
            return binaryWriter.Command;
        }

        public ISerializedCommand CreateSetChannelPayloadContentCommand(E0Channel channel, E0Content content)
        {
            DbCommandBinaryWriter binaryWriter = new DbCommandBinaryWriter(m_dbObjectID, ApTfDsnCommIDs.DbE1InjectionRx.SET_CHANNEL_PAYLOAD_CONTENT);
            // Channel is written before content, one byte each, and the two must stay in this
            // order; both casts keep only the low eight bits.
            binaryWriter.Write((byte)channel);
            binaryWriter.Write((byte)content);
            return binaryWriter.Command;
        }
    }
}
