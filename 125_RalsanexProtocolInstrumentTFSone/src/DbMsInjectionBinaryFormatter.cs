/*
 * Converts a DbMsInjection to and from a positional binary stream and builds single-field update
 * commands for the same object. Serialize and Deserialize first run DbBaseInjectionBinaryFormatter
 * over the inherited fields. They then handle five enum fields, AlarmType, AlarmBurstType,
 * ManualErrorType, AutomatedErrorType and ErrorBurstType, each inside a valid-list DbData. Nothing
 * in the stream names the fields, so both methods must keep exactly the same order. The command
 * methods address the same five fields by indices 0 to 4 against the object ID given to the
 * constructor, writing the new value as a byte.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Implements both the binary formatter and the command factory, which is how DbMsInjectionCtrl
    /// uses it to produce commands for one object.
    /// </summary>
    public class DbMsInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbMsInjection>, IDbMsInjectionCommand {
        /// <summary>
        /// Identifies the target object; it is forwarded to the base injection formatter and
        /// stamped on every command this class creates.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbMsInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID) {
            // A null argument is rejected at construction rather than at the first serialization
            // or command.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// All three creation paths return a new DbMsInjection with default contents and never
        /// consult the reader; Deserialize fills the object afterwards.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbMsInjection();
        }

        DbMsInjection IDbObjectFormatter<DbMsInjection>.CreateDbObject() {
            return new DbMsInjection();
        }

        #endregion

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
            return new DbMsInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbMsInjection instance = obj as DbMsInjection;
            if (instance == null) {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbMsInjection", obj.GetType())));
            }

            // The base injection fields come first in the stream, so they must be consumed before
            // any field of this type is read.
            IDbBinaryFormatter parentFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<SdhMsLayerAlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhMsLayerAlarmType>();
            // One formatter serves both alarm fields because they share an enum type; each call
            // consumes the next value from the reader.
            IDbBinaryFormatter alarmTypeDataFormatter = new DbDataValidListBinaryFormatter<SdhMsLayerAlarmType>(m_primitiveFormatterFactory, alarmTypeFormatter);

            alarmTypeDataFormatter.Deserialize(instance.AlarmType, reader, serializationConfiguration, polymorphicFormatter);
            alarmTypeDataFormatter.Deserialize(instance.AlarmBurstType, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<SdhMsLayerErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhMsLayerErrorType>();
            IDbBinaryFormatter errorTypeDataFormatter = new DbDataValidListBinaryFormatter<SdhMsLayerErrorType>(m_primitiveFormatterFactory, errorTypeFormatter);

            // The three error fields follow the alarm fields in this order. Changing the order
            // here or in Serialize breaks reading data written by the other.
            errorTypeDataFormatter.Deserialize(instance.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
            errorTypeDataFormatter.Deserialize(instance.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);
            errorTypeDataFormatter.Deserialize(instance.ErrorBurstType, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbMsInjection instance = obj as DbMsInjection;
            if (instance == null) {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbMsInjection", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Writes the base fields first, mirroring Deserialize, so the byte offsets of the five
            // fields below line up on both sides.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<SdhMsLayerAlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhMsLayerAlarmType>();
            IDbBinaryFormatter alarmTypeDataFormatter = new DbDataValidListBinaryFormatter<SdhMsLayerAlarmType>(m_primitiveFormatterFactory, alarmTypeFormatter);

            // Writes in exactly the order Deserialize reads: AlarmType, AlarmBurstType, then the
            // three error fields.
            alarmTypeDataFormatter.Serialize(instance.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            alarmTypeDataFormatter.Serialize(instance.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<SdhMsLayerErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhMsLayerErrorType>();
            IDbBinaryFormatter errorTypeDataFormatter = new DbDataValidListBinaryFormatter<SdhMsLayerErrorType>(m_primitiveFormatterFactory, errorTypeFormatter);

            errorTypeDataFormatter.Serialize(instance.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            errorTypeDataFormatter.Serialize(instance.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            errorTypeDataFormatter.Serialize(instance.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbMsInjectionCommand Members

        public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateAlarmTypeCommand(SdhMsLayerAlarmType alarmType) {
            // Index 0 selects AlarmType. Indices 0 to 4 follow the order in which the five fields
            // are serialized after the base fields.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 0);
            // The explicit cast keeps only the low 8 bits of the enum value, so only values from 0
            // to 255 arrive unchanged.
            writer.Write((byte)alarmType);

            // The command is returned unsent; sending it is left to the caller, as
            // DbMsInjectionCtrl shows.
            return writer.Command;
        }

        public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateAlarmBurstTypeCommand(SdhMsLayerAlarmType alarmBurstType) {
            // Index 1 addresses AlarmBurstType, which uses the same alarm enum as index 0.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 1);
            writer.Write((byte)alarmBurstType);

            return writer.Command;
        }

        public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateManualErrorTypeCommand(SdhMsLayerErrorType manualErrorType) {
            // Index 2 addresses ManualErrorType, the first of the three error fields.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 2);
            writer.Write((byte)manualErrorType);

            return writer.Command;
        }

        public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateAutomatedErrorTypeCommand(SdhMsLayerErrorType automatedErrorType) {
            // Index 3 addresses AutomatedErrorType.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 3);
            writer.Write((byte)automatedErrorType);

            return writer.Command;
        }

        public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateErrorBurstTypeCommand(SdhMsLayerErrorType errorBurstType) {
            // Index 4 addresses ErrorBurstType, the last field in the serialized order.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 4);
            writer.Write((byte)errorBurstType);
            return writer.Command;
        }
        #endregion
    }
}
