/*
 * Reads and writes a DbDs1Injection object as binary, and builds serialized commands that each
 * change one of its settings. Deserialize and Serialize both start by handing the object to the
 * base injection formatter, built with the same object ID. They then process the DS1-specific
 * fields in one fixed sequence. Every helper reads from or writes to the same reader or writer in
 * turn, so the two sequences must stay in step field for field, or later fields land at the wrong
 * stream position. Each command builder opens a DbCommandBinaryWriter on the object ID with a code
 * from 200 to 213 and writes zero, one or two values.
 */
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.CapabilitiesManagerTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using SM = Ralsanex.Protocol.Instrument.Framework.Database;
    using BaseInjectionFormatter = Ralsanex.Protocol.Instrument.Framework.Database.DbBaseInjectionBinaryFormatter;

    /// <summary>
    /// Implements two interfaces at once: the binary formatter for DbDs1Injection and the DS1
    /// injection command factory. Its only state is the two constructor arguments, so every helper
    /// formatter and command writer is created fresh on each call.
    /// </summary>
    public class DbDs1InjectionBinaryFormatter : IDbObjectBinaryFormatter<DbDs1Injection>, IDbDs1InjectionCommand
    {
        /// <summary>
        /// Identifies the database object; it is passed to the base injection formatter and stamped
        /// into every command writer below.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of every primitive formatter used to build the per-field formatters in Serialize
        /// and Deserialize.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #region Constructor
        
        public DbDs1InjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked through Guard before either field is assigned, so the
            // rest of the class uses the fields without null checks.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        // ----------------------------------------------------------------------------------
        #region IDbObjectBinaryFormatter Implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1Injection();
        }

        DbDs1Injection IDbObjectFormatter<DbDs1Injection>.CreateDbObject()
        {
            return new DbDs1Injection();
        }

        /// <summary>
        /// Ignores the reader and consumes nothing from it, leaving the whole stream for this
        /// object to Deserialize; the two CreateDbObject variants above likewise hand back a new
        /// default instance.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs1Injection();
        }

        /// <summary>
        /// Fills an existing object rather than creating one: each member such as castObj.AlarmType
        /// is passed as the target, so the helper formatters populate the instances the object
        /// already holds instead of replacing them.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1Injection castObj = obj as DbDs1Injection;
            // Rejects any object that is not a DbDs1Injection before anything is read, with the
            // runtime type named in the exception message.
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs1Injection", obj.GetType())));
            }

            // The common injection part is read first, using the same object ID; this matches the
            // first step of Serialize so both sides agree on where the DS1 fields begin.
            IDbBinaryFormatter baseInjectionBinaryFormatter = new BaseInjectionFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseInjectionBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Alarm type is wrapped in a valid-list formatter whose element formatter comes from
            // CreateEnumByteBinaryFormatter.
            IPrimitiveBinaryFormatter<Ds1AlarmType> alarmTypeDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1AlarmType>();
            IDbBinaryFormatter alarmTypeBinaryFormatter = new DbDataValidListBinaryFormatter<Ds1AlarmType>(m_primitiveFormatterFactory, alarmTypeDataFormatter);
            alarmTypeBinaryFormatter.Deserialize(castObj.AlarmType, reader, serializationConfiguration, polymorphicFormatter);

            // One error formatter reads two fields in a row, manual first and then automated;
            // swapping these two calls here but not in Serialize would exchange the two values.
            IPrimitiveBinaryFormatter<Ds1ErrorType> errorDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1ErrorType>();
            IDbBinaryFormatter errorBinaryFormatter = new DbDataValidListBinaryFormatter<Ds1ErrorType>(m_primitiveFormatterFactory, errorDataFormatter);
            errorBinaryFormatter.Deserialize(castObj.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
            errorBinaryFormatter.Deserialize(castObj.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter loopCodeContainerBinaryFormatter = new LoopCodeContainerBinaryFormatter(m_primitiveFormatterFactory);
            IPrimitiveBinaryFormatter<LoopcodeIdInjection> loopcodeIdDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeIdInjection>();
            IDbBinaryFormatter loopCodeBinaryFormatter = new DictionaryContainerBinaryFormatter<LoopcodeIdInjection, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdDataFormatter, loopCodeContainerBinaryFormatter);
            
            IDbBinaryFormatter containerBinaryFormatter = new DbDataContainerBinaryFormatter<Dictionary<LoopcodeIdInjection, LoopCodeContainer>>(m_primitiveFormatterFactory, loopCodeBinaryFormatter);
            containerBinaryFormatter.Deserialize(castObj.Loopcodes, reader, serializationConfiguration, polymorphicFormatter);

            // Reuses loopcodeIdDataFormatter from the dictionary keys, so IblcLoopbackType is
            // encoded the same way as the loop code keys.
            IDbBinaryFormatter loopcodeBinaryFormatter = new DbDataValidListBinaryFormatter<LoopcodeIdInjection>(m_primitiveFormatterFactory, loopcodeIdDataFormatter);
            loopcodeBinaryFormatter.Deserialize(castObj.IblcLoopbackType, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<IblcLoopbackCode> iblcLoopbackCodeDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<IblcLoopbackCode>();
            IDbBinaryFormatter iblcLoopbackCodeBinaryFormatter = new DbDataValidListBinaryFormatter<IblcLoopbackCode>(m_primitiveFormatterFactory, iblcLoopbackCodeDataFormatter);
            iblcLoopbackCodeBinaryFormatter.Deserialize(castObj.IblcLoopbackCode, reader, serializationConfiguration, polymorphicFormatter);

            // One UInt16 range formatter reads four fields in this order: up code, up code size,
            // down code, down code size. Serialize writes them in the same order.
            IPrimitiveBinaryFormatter<ushort> fcsDataFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            IDbBinaryFormatter fcsBinaryFormatter = new DbDataValidRangeBinaryFormatter<ushort>(m_primitiveFormatterFactory, fcsDataFormatter);
            fcsBinaryFormatter.Deserialize(castObj.IblcLoopbackUpCode, reader, serializationConfiguration, polymorphicFormatter);
            fcsBinaryFormatter.Deserialize(castObj.IblcLoopbackUpCodeSize, reader, serializationConfiguration, polymorphicFormatter);
            fcsBinaryFormatter.Deserialize(castObj.IblcLoopbackDownCode, reader, serializationConfiguration, polymorphicFormatter);
            fcsBinaryFormatter.Deserialize(castObj.IblcLoopbackDownCodeSize, reader, serializationConfiguration, polymorphicFormatter);

            // This formatter is used twice: for the single PayloadContent field here, and below as
            // the value formatter for each channel entry.
            IPrimitiveBinaryFormatter<Ds0Content> ds0ContentDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Content>();
            IDbBinaryFormatter ds0ContentBinaryFormatter = new DbDataValidListBinaryFormatter<Ds0Content>(m_primitiveFormatterFactory, ds0ContentDataFormatter);
            ds0ContentBinaryFormatter.Deserialize(castObj.PayloadContent, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0Channel> ds0ChannelDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Channel>();
            // Channel payloads are a dictionary with Ds0Channel keys read as enum values; each
            // value uses the DbDataValidList<Ds0Content> layout already used for PayloadContent.
            IDbBinaryFormatter ds0ChannelBinaryFormatter = new DictionaryContainerBinaryFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, ds0ChannelDataFormatter, ds0ContentBinaryFormatter);
            ds0ChannelBinaryFormatter.Deserialize(castObj.ChannelPayloadContent, reader, serializationConfiguration, polymorphicFormatter);

            // Idle code is a plain byte inside a valid-range wrapper, unlike the enum fields,
            // which use valid-list wrappers.
            IPrimitiveBinaryFormatter<byte> idleCodeDataFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter idleCodeBinaryFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, idleCodeDataFormatter);
            idleCodeBinaryFormatter.Deserialize(castObj.IdleCode, reader, serializationConfiguration, polymorphicFormatter);

            // Tone frequency follows the same valid-list-of-enum pattern as the alarm and error
            // fields.
            IPrimitiveBinaryFormatter<Ds0ToneFrequency> ds0ToneFrequencyDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0ToneFrequency>();
            IDbBinaryFormatter ds0ToneFrequencyBinaryFormatter = new DbDataValidListBinaryFormatter<Ds0ToneFrequency>(m_primitiveFormatterFactory, ds0ToneFrequencyDataFormatter);
            ds0ToneFrequencyBinaryFormatter.Deserialize(castObj.ToneFrequency, reader, serializationConfiguration, polymorphicFormatter);

            // The last field uses a plain DbDataBinaryFormatter with a Boolean element, with no
            // valid list or range around it, so its layout differs from the other wrapped fields.
            IPrimitiveBinaryFormatter<Boolean> syncRxTxDs0TimeslotDataFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter syncRxTxDs0TimeslotBinaryFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, syncRxTxDs0TimeslotDataFormatter);
            syncRxTxDs0TimeslotBinaryFormatter.Deserialize(castObj.SyncRxTxDs0Timeslot, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirrors Deserialize step for step, building the same helper formatters and writing
        /// fields in the same order; a field added, removed or moved here must be changed
        /// identically there.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The same type check as in Deserialize runs before any bytes are written, so a wrong
            // object leaves the writer untouched by this method.
            DbDs1Injection castObj = obj as DbDs1Injection;
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs1Injection", obj.GetType())));
            }

            // The base injection part goes first, matching the first step of Deserialize.
            IDbBinaryFormatter baseInjectionBinaryFormatter = new BaseInjectionFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseInjectionBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds1AlarmType> alarmTypeDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1AlarmType>();
            IDbBinaryFormatter alarmTypeBinaryFormatter = new DbDataValidListBinaryFormatter<Ds1AlarmType>(m_primitiveFormatterFactory, alarmTypeDataFormatter);
            alarmTypeBinaryFormatter.Serialize(castObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds1ErrorType> errorDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1ErrorType>();
            IDbBinaryFormatter errorBinaryFormatter = new DbDataValidListBinaryFormatter<Ds1ErrorType>(m_primitiveFormatterFactory, errorDataFormatter);
            // Manual error type is written before automated error type, the same order Deserialize
            // reads them in.
            errorBinaryFormatter.Serialize(castObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            errorBinaryFormatter.Serialize(castObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);

            // Same nested construction as in Deserialize: loop code container values, enum keys,
            // dictionary, then the outer data container.
            IDbBinaryFormatter loopCodeContainerBinaryFormatter = new LoopCodeContainerBinaryFormatter(m_primitiveFormatterFactory);
            IPrimitiveBinaryFormatter<LoopcodeIdInjection> loopcodeIdDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeIdInjection>();
            IDbBinaryFormatter loopCodeBinaryFormatter = new DictionaryContainerBinaryFormatter<LoopcodeIdInjection, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdDataFormatter, loopCodeContainerBinaryFormatter);
            IDbBinaryFormatter containerBinaryFormatter = new DbDataContainerBinaryFormatter<Dictionary<LoopcodeIdInjection, LoopCodeContainer>>(m_primitiveFormatterFactory, loopCodeBinaryFormatter);
            containerBinaryFormatter.Serialize(castObj.Loopcodes, writer, serializationConfiguration, polymorphicFormatter);

            // Shares loopcodeIdDataFormatter with the dictionary keys, keeping IblcLoopbackType
            // encoded like those keys.
            IDbBinaryFormatter loopcodeBinaryFormatter = new DbDataValidListBinaryFormatter<LoopcodeIdInjection>(m_primitiveFormatterFactory, loopcodeIdDataFormatter);
            loopcodeBinaryFormatter.Serialize(castObj.IblcLoopbackType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<IblcLoopbackCode> iblcLoopbackCodeDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<IblcLoopbackCode>();
            IDbBinaryFormatter iblcLoopbackCodeBinaryFormatter = new DbDataValidListBinaryFormatter<IblcLoopbackCode>(m_primitiveFormatterFactory, iblcLoopbackCodeDataFormatter);
            iblcLoopbackCodeBinaryFormatter.Serialize(castObj.IblcLoopbackCode, writer, serializationConfiguration, polymorphicFormatter);

            // Four UInt16 fields go through one formatter in the order up code, up size, down
            // code, down size.
            IPrimitiveBinaryFormatter<ushort> fcsDataFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            IDbBinaryFormatter fcsBinaryFormatter = new DbDataValidRangeBinaryFormatter<ushort>(m_primitiveFormatterFactory, fcsDataFormatter);
            fcsBinaryFormatter.Serialize(castObj.IblcLoopbackUpCode, writer, serializationConfiguration, polymorphicFormatter);
            fcsBinaryFormatter.Serialize(castObj.IblcLoopbackUpCodeSize, writer, serializationConfiguration, polymorphicFormatter);
            fcsBinaryFormatter.Serialize(castObj.IblcLoopbackDownCode, writer, serializationConfiguration, polymorphicFormatter);
            fcsBinaryFormatter.Serialize(castObj.IblcLoopbackDownCodeSize, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0Content> ds0ContentDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Content>();
            // Written once for PayloadContent and reused as the per-channel value formatter on the
            // next step.
            IDbBinaryFormatter ds0ContentBinaryFormatter = new DbDataValidListBinaryFormatter<Ds0Content>(m_primitiveFormatterFactory, ds0ContentDataFormatter);
            ds0ContentBinaryFormatter.Serialize(castObj.PayloadContent, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0Channel> ds0ChannelDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0Channel>();
            // Each channel entry is written as an enum key followed by a
            // DbDataValidList<Ds0Content> value, in the same form as PayloadContent.
            IDbBinaryFormatter ds0ChannelBinaryFormatter = new DictionaryContainerBinaryFormatter<Ds0Channel, DbDataValidList<Ds0Content>>(m_primitiveFormatterFactory, ds0ChannelDataFormatter, ds0ContentBinaryFormatter);
            ds0ChannelBinaryFormatter.Serialize(castObj.ChannelPayloadContent, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> idleCodeDataFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter idleCodeBinaryFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, idleCodeDataFormatter);
            // Idle code is written through the byte range wrapper, matching Deserialize.
            idleCodeBinaryFormatter.Serialize(castObj.IdleCode, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds0ToneFrequency> ds0ToneFrequencyDataFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds0ToneFrequency>();
            IDbBinaryFormatter ds0ToneFrequencyBinaryFormatter = new DbDataValidListBinaryFormatter<Ds0ToneFrequency>(m_primitiveFormatterFactory, ds0ToneFrequencyDataFormatter);
            ds0ToneFrequencyBinaryFormatter.Serialize(castObj.ToneFrequency, writer, serializationConfiguration, polymorphicFormatter);

            // Last field, matching the last read in Deserialize.
            IPrimitiveBinaryFormatter<Boolean> syncRxTxDs0TimeslotDataFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter syncRxTxDs0TimeslotBinaryFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, syncRxTxDs0TimeslotDataFormatter);
            syncRxTxDs0TimeslotBinaryFormatter.Serialize(castObj.SyncRxTxDs0Timeslot, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        // ----------------------------------------------------------------------------------
        #region IDbDs1InjectionCommand Implementation
        
        public SM.ISerializedCommand CreateAlarmTypeCommand(Ds1AlarmType alarmType)
        {
            // Command 200 carries the alarm type as one byte, cast from the enum; an alarm type
            // whose underlying value is 3 gives command 200 with the single byte 3.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 200u);
            writer.Write((Byte)alarmType);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateManualErrorTypeCommand(Ds1ErrorType manualErrorType)
        {
            // Command 201; the manual and automated error commands take the same Ds1ErrorType and
            // differ only in their code.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 201u);
            writer.Write((Byte)manualErrorType);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateAutomatedErrorTypeCommand(Ds1ErrorType automatedErrorType)
        {
            // Command 202, one byte cast from the automated error type.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 202u);
            writer.Write((Byte)automatedErrorType);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateIblcLoopbackTypeCommand(LoopcodeIdInjection iblcLoopbackType)
        {
            // Command 203, the loopback type cast to one byte.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 203u);
            writer.Write((Byte)iblcLoopbackType);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateIblcLoopbackCodeCommand(IblcLoopbackCode iblcLoopbackCode)
        {
            // Command 204, the loopback code cast to one byte.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 204u);
            writer.Write((Byte)iblcLoopbackCode);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreatePayloadContentCommand(Ds0Content payloadContent)
        {
            // Command 205 sets the single payload content, as distinct from command 213, which
            // targets one channel.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 205u);
            writer.Write((Byte)payloadContent);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateIdleCodeCommand(Byte idleCode)
        {
            // Command 206; the value is already a Byte, so it is written without a cast.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 206u);
            writer.Write(idleCode);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateToneFrequencyCommand(Ds0ToneFrequency toneFrequency)
        {
            // Command 207, the tone frequency cast to one byte.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 207u);
            writer.Write((Byte)toneFrequency);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateSyncRxTxDs0TimeslotCommand(Boolean syncRxTxDs0Timeslot)
        {
            // Command 208; the Boolean is passed straight to the writer, so its byte form is
            // whatever DbCommandBinaryWriter uses for Boolean.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 208u);
            writer.Write(syncRxTxDs0Timeslot);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateIblcSendCodesCommand()
        {
            // Command 209 has no payload: the command holds only the object ID and the code.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 209u);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateSetIblcLoopbackUpCodeCommand(UInt16 upCode, UInt16 upCodeSize)
        {
            // Command 210 writes two UInt16 values, code then size; upCode 5 with upCodeSize 3
            // writes 5 followed by 3, the same order the up code fields take in the object stream.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 210u);
            writer.Write(upCode);
            writer.Write(upCodeSize);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateSetIblcLoopbackDownCodeCommand(UInt16 downCode, UInt16 downCodeSize)
        {
            // Command 211 uses the same two-value layout as 210, for the down code and its size.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 211u);
            writer.Write(downCode);
            writer.Write(downCodeSize);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateSetAllDs0ChannelPayloadContentCommand()
        {
            // Command 212 carries no payload, like command 209.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 212u);
            return writer.Command;
        }
        
        public SM.ISerializedCommand CreateSetChannelPayloadContentCommand(Ds0Channel channel, Ds0Content content)
        {
            // Command 213 writes the channel byte before the content byte; the receiver reads them
            // in that order, so swapping the two writes would exchange channel and content.
            SM.DbCommandBinaryWriter writer = new SM.DbCommandBinaryWriter(m_dbObjectID, 213u);
            writer.Write((Byte)channel);
            writer.Write((Byte)content);
            return writer.Command;
        }
        
        #endregion
    }
}
