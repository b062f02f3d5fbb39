/*
 * Converts a DbE2Injection to and from its binary database form, and builds write commands that
 * each target a single field of it. Serialize and Deserialize first hand the inherited injection
 * fields to DbBaseInjectionBinaryFormatter. They then process AlarmType, ManualErrorType,
 * AutomatedErrorType, SpareBitG742 and SpareBitG742Mask in that fixed order, so both methods must
 * keep the same order for a written stream to read back. Each Create...Command method addresses
 * one field by m_dbObjectID plus a numeric index and carries one byte.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE2InjectionBinaryFormatter : IDbObjectBinaryFormatter<DbE2Injection>, IDbE2InjectionCommand
    {
        /// <summary>
        /// Identifies the target database object; it is passed to the base-injection formatter and
        /// stamped into every command built here.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of the byte and enum-byte primitives that the nested valid-list and valid-range
        /// formatters wrap.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments go through Guard.ThrowIfParamNull before being stored.
        /// </summary>
        public DbE2InjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE2Injection();
        }

        DbE2Injection IDbObjectFormatter<DbE2Injection>.CreateDbObject()
        {
            return new DbE2Injection();
        }

        /// <summary>
        /// The reader is not consulted; a blank DbE2Injection is returned and its contents are left
        /// for Deserialize to fill.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE2Injection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A failed cast is reported through Guard.Throw, with the runtime type of obj in the
            // message.
            var o = obj as DbE2Injection;
            if (o == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE2Injection", obj.GetType())));
            }

            // The inherited base-injection fields come first in the stream, so they must be read
            // before any E2-specific field.
            IDbBinaryFormatter injectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            injectionFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // AlarmType is a valid-list field whose values are encoded through the one-byte enum
            // primitive.
            var encodingPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E2AlarmType>();
            IDbBinaryFormatter validEncodingFormatter = new DbDataValidListBinaryFormatter<E2AlarmType>(m_primitiveFormatterFactory, encodingPrimitive);
            validEncodingFormatter.Deserialize(o.AlarmType, reader, serializationConfiguration, polymorphicFormatter);

            var operatingEnvironment = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E2ErrorType>();
            // One formatter instance serves both error-type fields; ManualErrorType is read before
            // AutomatedErrorType, the same order Serialize writes them.
            IDbBinaryFormatter validEncodingFormatter2 = new DbDataValidListBinaryFormatter<E2ErrorType>(m_primitiveFormatterFactory, operatingEnvironment);
            validEncodingFormatter2.Deserialize(o.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
            validEncodingFormatter2.Deserialize(o.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);

            var primitive = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // A valid-range formatter over plain bytes reads the spare bit value and then its
            // mask.
            IDbBinaryFormatter operatingEnvironmentFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, primitive);
            operatingEnvironmentFormatter.Deserialize(o.SpareBitG742, reader, serializationConfiguration, polymorphicFormatter);
            operatingEnvironmentFormatter.Deserialize(o.SpareBitG742Mask, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var o = obj as DbE2Injection;
            if (o == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE2Injection", obj.GetType())));
            }

            // Mirrors Deserialize step for step, so changing the order or adding a field here
            // needs the same change there.
            IDbBinaryFormatter injectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            injectionFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var encodingPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E2AlarmType>();
            IDbBinaryFormatter validEncodingFormatter = new DbDataValidListBinaryFormatter<E2AlarmType>(m_primitiveFormatterFactory, encodingPrimitive);
            validEncodingFormatter.Serialize(o.AlarmType, writer, serializationConfiguration, polymorphicFormatter);

            var operatingEnvironment = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E2ErrorType>();
            IDbBinaryFormatter validEncodingFormatter2 = new DbDataValidListBinaryFormatter<E2ErrorType>(m_primitiveFormatterFactory, operatingEnvironment);
            validEncodingFormatter2.Serialize(o.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            validEncodingFormatter2.Serialize(o.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);

            var primitive = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter operatingEnvironmentFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, primitive);
            operatingEnvironmentFormatter.Serialize(o.SpareBitG742, writer, serializationConfiguration, polymorphicFormatter);
            operatingEnvironmentFormatter.Serialize(o.SpareBitG742Mask, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Builds a command that targets field index 0 of this object and carries the alarm type as
        /// a single byte.
        /// </summary>
        public ISerializedCommand CreateAlarmTypeCommand(E2AlarmType alarmType)
        {
            // Indices 0 to 3 follow the field order used in Serialize: alarm type, manual error,
            // automated error, spare bit.
            const uint index = 0;
            var writer = new DbCommandBinaryWriter(m_dbObjectID, index);
            writer.Write((byte)alarmType);

            return writer.Command;
        }

        public ISerializedCommand CreateManualErrorTypeCommand(E2ErrorType manualErrorType)
        {
            const uint index = 1;
            var writer = new DbCommandBinaryWriter(m_dbObjectID, index);
            writer.Write((byte)manualErrorType);

            return writer.Command;
        }

        public ISerializedCommand CreateAutomatedErrorTypeCommand(E2ErrorType automatedErrorType)
        {
            const uint index = 2;
            var writer = new DbCommandBinaryWriter(m_dbObjectID, index);
            writer.Write((byte)automatedErrorType);

            return writer.Command;
        }

        /// <summary>
        /// Uses index 3, and the byte is written as given, without the enum-to-byte cast the other
        /// three commands apply.
        /// </summary>
        public ISerializedCommand CreateSpareBitG742Command(byte spareBitG742)
        {
            const uint index = 3;
            var writer = new DbCommandBinaryWriter(m_dbObjectID, index);
            writer.Write(spareBitG742);

            return writer.Command;
        }
        
    }
}
