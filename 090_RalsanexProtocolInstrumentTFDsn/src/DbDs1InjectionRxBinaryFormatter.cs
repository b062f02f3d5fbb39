/*
 * Reads and writes DbDs1InjectionRx objects in binary form and builds the commands that change one
 * of its settings. Deserialize and Serialize walk the same fixed sequence: the base object fields
 * through DbObjectBinaryFormatter, then the PayloadContent list, then the per-channel dictionary,
 * then the sync flag. The binary stream carries no field names, so the two sequences must stay in
 * the same order or every later field is read from the wrong position. Each command method opens a
 * DbCommandBinaryWriter for the stored object ID with a command number from 200 to 203 and appends
 * its arguments in order.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1InjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1InjectionRx>, IDbDs1InjectionRxCommand
    {
        /// <summary>
        /// Used both by the base object formatter and as the target of every command this class
        /// builds.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbDs1InjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked before anything is stored, so a formatter never exists
            // with a null ID or factory.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter Members

        #region IDbObjectFormatter Members
        /// <summary>
        /// Both CreateDbObject overloads, the non-generic one and the typed one, return a new empty
        /// object.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1InjectionRx();
        }
        DbDs1InjectionRx IDbObjectFormatter<DbDs1InjectionRx>.CreateDbObject()
        {
            return new DbDs1InjectionRx();
        }
        #endregion

        #region IDbBinaryFormatter Members
        /// <summary>
        /// The reader is not consulted; the object starts empty and Deserialize fills it
        /// afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs1InjectionRx();
        }
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // With as, an object of any other type yields null, which Guard.Throw turns into an
            // InvalidCastException naming the actual type.
            DbDs1InjectionRx dbObj = obj as DbDs1InjectionRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs1InjectionRx", obj.GetType())));
            }

            // Base object fields come first in the stream, before any DS1 receive data.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0Content> payloadContentPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Content>();
            // Each Ds0Content value is encoded as a single byte by the enum byte formatter.
            IDbBinaryFormatter payloadContentFormatter = new DbDataValidListBinaryFormatter<Ds0Content>(m_primitiveFormatterFactory, payloadContentPrimitiveFormatter);
            payloadContentFormatter.Deserialize(dbObj.PayloadContent, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0Channel> channelPrimativeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Channel>();
            // The dictionary formatter reuses payloadContentFormatter for its values, so each
            // channel entry is encoded exactly like the top-level PayloadContent list, keyed by a
            // one-byte channel.
            IDbBinaryFormatter channelPayloadContentFormatter = new DictionaryContainerBinaryFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, channelPrimativeFormatter, payloadContentFormatter);
            channelPayloadContentFormatter.Deserialize(dbObj.ChannelPayloadContent, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Boolean> syncRxTxDs0TimeslotPrimativeFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter syncRxTxDs0TimeslotFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, syncRxTxDs0TimeslotPrimativeFormatter);
            // The sync flag is the last field read, so any field added later belongs after it here
            // and in Serialize.
            syncRxTxDs0TimeslotFormatter.Deserialize(dbObj.SyncRxTxDs0Timeslot, reader, serializationConfiguration, polymorphicFormatter);
        }
        /// <summary>
        /// Mirrors Deserialize step for step; adding a field means adding it to both methods at the
        /// same position.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1InjectionRx dbObj = obj as DbDs1InjectionRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs1InjectionRx", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0Content> payloadContentPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Content>();
            IDbBinaryFormatter payloadContentFormatter = new DbDataValidListBinaryFormatter<Ds0Content>(m_primitiveFormatterFactory, payloadContentPrimitiveFormatter);
            payloadContentFormatter.Serialize(dbObj.PayloadContent, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0Channel> channelPrimativeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Channel>();
            IDbBinaryFormatter channelPayloadContentFormatter = new DictionaryContainerBinaryFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, channelPrimativeFormatter, payloadContentFormatter);
            channelPayloadContentFormatter.Serialize(dbObj.ChannelPayloadContent, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Boolean> syncRxTxDs0TimeslotPrimativeFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter syncRxTxDs0TimeslotFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, syncRxTxDs0TimeslotPrimativeFormatter);
            syncRxTxDs0TimeslotFormatter.Serialize(dbObj.SyncRxTxDs0Timeslot, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

        #endregion

        #region IDbDs1InjectionRxCommand Members

        public ISerializedCommand CreatePayloadContentCommand(Ds0Content payloadContent)
        {
            // Command number 200; the cast keeps only the low byte of the enum value, which
            // becomes the whole payload.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 200u);
            commandWriter.Write((byte)payloadContent);
            return commandWriter.Command;
        }
        public ISerializedCommand CreateSyncRxTxDs0TimeslotCommand(bool syncRxTxDs0Timeslot)
        {
            // Command number 201, with the flag written as a Boolean by the command writer.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 201u);
            commandWriter.Write(syncRxTxDs0Timeslot);
            return commandWriter.Command;
        }
        public ISerializedCommand CreateSetAllDs0ChannelPayloadContentCommand()
        {
            // Command number 202 carries no payload; the number alone selects the action.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 202u);
            return commandWriter.Command;
        }
        public ISerializedCommand CreateSetChannelPayloadContentCommand(Ds0Channel channel, Ds0Content content)
        {
            // Command number 203 writes the channel byte before the content byte, so the receiver
            // must read them in that order.
            DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 203u);
            commandWriter.Write((byte)channel);
            commandWriter.Write((byte)content);
            return commandWriter.Command;
        }
        #endregion
    }
}
