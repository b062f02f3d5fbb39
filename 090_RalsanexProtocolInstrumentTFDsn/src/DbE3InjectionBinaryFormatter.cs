/*
 * Converts DbE3Injection objects to and from a binary stream, and builds commands that change one
 * field at a time. Serialize and Deserialize first pass the whole object to
 * DbBaseInjectionBinaryFormatter for the inherited injection fields. They then handle AlarmType,
 * ManualErrorType, AutomatedErrorType, SpareBitG751 and SpareBitG751Mask in that fixed order, each
 * through a wrapper formatter built over a primitive formatter. The Create...Command methods write
 * the object ID, a field index and one byte value, and DbE3InjectionCtrl uses them to send single
 * settings.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE3InjectionBinaryFormatter : IDbObjectBinaryFormatter<DbE3Injection>, IDbE3InjectionCommand
    {
        /// <summary>
        /// Identifies the target object; it is passed to the base injection formatter and written
        /// into every command built below.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Takes the factory that supplies every primitive formatter used below, and the ID that
        /// tags both the base injection data and each command.
        /// </summary>
        public DbE3InjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Both CreateDbObject overloads and CreateObject return a new, empty DbE3Injection; its
        /// fields are filled only afterwards by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE3Injection();
        }

        DbE3Injection IDbObjectFormatter<DbE3Injection>.CreateDbObject()
        {
            return new DbE3Injection();
        }

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is never consulted, so nothing is consumed from the stream here and its
        /// position is left for Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE3Injection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An argument that is not a DbE3Injection is reported as an InvalidCastException
            // through Guard.Throw, naming its runtime type.
            DbE3Injection dbParam = obj as DbE3Injection;
            if (dbParam == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE3Injection", obj.GetType())));
            }

            // The inherited injection fields come first in the stream; the base formatter is given
            // this same object and reads them into it before any E3-specific field.
            IDbBinaryFormatter dbBaseInjectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseInjectionFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<E3AlarmType> E3AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E3AlarmType>();

            IDbBinaryFormatter AlarmTypeDataValidListFormatter = new DbDataValidListBinaryFormatter<E3AlarmType>(m_primitiveFormatterFactory, E3AlarmTypeFormatter);
            AlarmTypeDataValidListFormatter.Deserialize(dbParam.AlarmType, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<E3ErrorType> E3ErrorTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E3ErrorType>();

            // The read order here must mirror Serialize exactly: this method reads no field names,
            // so swapping the two calls below would load each error type into the other field.
            IDbBinaryFormatter ErrorTypeDataValidListFormatter = new DbDataValidListBinaryFormatter<E3ErrorType>(m_primitiveFormatterFactory, E3ErrorTypeFormatter);
            ErrorTypeDataValidListFormatter.Deserialize(dbParam.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
            ErrorTypeDataValidListFormatter.Deserialize(dbParam.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> ByteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // One byte range formatter reads both SpareBitG751 and SpareBitG751Mask, the last two
            // entries this class reads.
            IDbBinaryFormatter ByteDataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, ByteFormatter);
            ByteDataValidRangeFormatter.Deserialize(dbParam.SpareBitG751, reader, serializationConfiguration, polymorphicFormatter);
            ByteDataValidRangeFormatter.Deserialize(dbParam.SpareBitG751Mask, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE3Injection dbParam = obj as DbE3Injection;
            if (dbParam == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE3Injection", obj.GetType())));
            }

            // Writes the base injection fields first, matching the read order in Deserialize; the
            // sequence of calls in this method defines the binary layout.
            IDbBinaryFormatter dbBaseInjectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseInjectionFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<E3AlarmType> E3AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E3AlarmType>();

            IDbBinaryFormatter AlarmTypeDataValidListFormatter = new DbDataValidListBinaryFormatter<E3AlarmType>(m_primitiveFormatterFactory, E3AlarmTypeFormatter);
            AlarmTypeDataValidListFormatter.Serialize(dbParam.AlarmType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<E3ErrorType> E3ErrorTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E3ErrorType>();

            IDbBinaryFormatter ErrorTypeDataValidListFormatter = new DbDataValidListBinaryFormatter<E3ErrorType>(m_primitiveFormatterFactory, E3ErrorTypeFormatter);
            ErrorTypeDataValidListFormatter.Serialize(dbParam.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            ErrorTypeDataValidListFormatter.Serialize(dbParam.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<byte> ByteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter ByteDataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, ByteFormatter);
            ByteDataValidRangeFormatter.Serialize(dbParam.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
            ByteDataValidRangeFormatter.Serialize(dbParam.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbE3InjectionCommand Members

        /// <summary>
        /// Command index 0 selects AlarmType, and the enum is sent as a single byte. Example: an
        /// alarm type whose numeric value is 2 yields a command for m_dbObjectID with index 0 and
        /// payload byte 2.
        /// </summary>
        public ISerializedCommand CreateAlarmTypeCommand(E3AlarmType alarmType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 0);
            writer.Write((byte)alarmType);
            return writer.Command;
        }

        /// <summary>
        /// Index 1 is ManualErrorType; the value is narrowed to one byte, exactly as in
        /// CreateAlarmTypeCommand.
        /// </summary>
        public ISerializedCommand CreateManualErrorTypeCommand(E3ErrorType manualErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 1);
            writer.Write((byte)manualErrorType);
            return writer.Command;
        }

        /// <summary>
        /// Index 2 is AutomatedErrorType, using the same one-byte E3ErrorType encoding as index 1.
        /// </summary>
        public ISerializedCommand CreateAutomatedErrorTypeCommand(E3ErrorType automatedErrorType)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 2);
            writer.Write((byte)automatedErrorType);
            return writer.Command;
        }

        /// <summary>
        /// Index 3 is SpareBitG751; the byte is written as given.
        /// </summary>
        public ISerializedCommand CreateSpareBitG751Command(byte spareBitG751)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 3);
            writer.Write(spareBitG751);
            return writer.Command;
        }

        #endregion
    }
}
