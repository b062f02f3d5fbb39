/*
 * Converts a DbTestInject to and from the binary database stream, and builds the serialized
 * commands that act on that object. Serialize and Deserialize walk the same fixed sequence: the
 * base DbObject part, four OperationState containers, the running flag, and the tool selection
 * written as a byte. Because of that, the two methods must stay in step. Each command method
 * starts a DbCommandBinaryWriter for the stored object id with its own numeric code, adds a
 * payload only for tool selection, and returns the writer's command. DbTestInjectCtrl reaches
 * these methods through IDbTestInjectCommand.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;


namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestInjectBinaryFormatter : IDbObjectBinaryFormatter<DbTestInject>, IDbTestInjectCommand
    {
        /// <summary>
        /// The parent DbObject formatter and every command writer use this same id, so serialized
        /// data and commands name the same database object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbTestInjectBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked before anything is stored, so a null id or a null factory
            // fails here rather than on the first serialize or command call.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTestInject();
        }

        DbTestInject IDbObjectFormatter<DbTestInject>.CreateDbObject()
        {
            return new DbTestInject();
        }

        /// <summary>
        /// The reader is ignored: the instance starts empty, and Deserialize then fills it from the
        /// stream.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTestInject();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object that is not a DbTestInject is rejected with InvalidCastException before
            // any bytes are consumed.
            var db = obj as DbTestInject;
            if (db == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestInject", obj.GetType())));

            // Parent
            IDbBinaryFormatter dbObj = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The parent part is read first because Serialize writes it first. The binary stream
            // carries no field names, so the read order must match the write order exactly or
            // every later field is read from the wrong bytes.
            dbObj.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // ResetHistoryOperation
            IDbBinaryFormatter opStateF = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            // One container formatter is reused for all four OperationState fields, and each is
            // read in place into the object's existing container.
            IDbBinaryFormatter opStateC = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, opStateF);
            opStateC.Deserialize(db.ResetHistoryOperation, reader, serializationConfiguration, polymorphicFormatter);
            // ResetStatisticsOperation
            opStateC.Deserialize(db.ResetStatisticsOperation, reader, serializationConfiguration, polymorphicFormatter);
            // StartTestOperation
            opStateC.Deserialize(db.StartTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            // StopTestOperation
            opStateC.Deserialize(db.StopTestOperation, reader, serializationConfiguration, polymorphicFormatter);
            // RunningStatus
            IPrimitiveBinaryFormatter<bool> bolF = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter bolC = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, bolF);
            bolC.Deserialize(db.RunningStatus, reader, serializationConfiguration, polymorphicFormatter);
            // ToolSelection
            IPrimitiveBinaryFormatter<DatacomTestToolSelection> enmF = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DatacomTestToolSelection>();
            // ToolSelection is read as a single byte through CreateEnumByteBinaryFormatter, the
            // same width the tool-selection command payload uses.
            IDbBinaryFormatter enmC = new DbDataBinaryFormatter<DatacomTestToolSelection>(m_primitiveFormatterFactory, enmF);
            enmC.Deserialize(db.ToolSelection, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var db = obj as DbTestInject;
            if (db == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestInject", obj.GetType())));

            // Parent
            IDbBinaryFormatter dbObj = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The write order here defines the layout Deserialize expects: parent, ResetHistory,
            // ResetStatistics, StartTest, StopTest, RunningStatus, ToolSelection. Adding or moving
            // a field means changing both methods together.
            dbObj.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // ResetHistoryOperation
            IDbBinaryFormatter opStateF = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter opStateC = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, opStateF);
            opStateC.Serialize(db.ResetHistoryOperation, writer, serializationConfiguration, polymorphicFormatter);
            // ResetStatisticsOperation
            opStateC.Serialize(db.ResetStatisticsOperation, writer, serializationConfiguration, polymorphicFormatter);
            // StartTestOperation
            opStateC.Serialize(db.StartTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            // StopTestOperation
            opStateC.Serialize(db.StopTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            // RunningStatus
            IPrimitiveBinaryFormatter<bool> bolF = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter bolC = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, bolF);
            bolC.Serialize(db.RunningStatus, writer, serializationConfiguration, polymorphicFormatter);
            // ToolSelection
            IPrimitiveBinaryFormatter<DatacomTestToolSelection> enmF = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DatacomTestToolSelection>();
            // This is the last field written, so any new field appended after it must also be read
            // after ToolSelection in Deserialize.
            IDbBinaryFormatter enmC = new DbDataBinaryFormatter<DatacomTestToolSelection>(m_primitiveFormatterFactory, enmF);
            enmC.Serialize(db.ToolSelection, writer, serializationConfiguration, polymorphicFormatter);
        }
        public ISerializedCommand CreateToolSelectionCommand(DatacomTestToolSelection toolSelection)
        {
            // The writer is keyed by the object id and the constant 100. The enum is cast to byte,
            // so the payload is one byte; for example, an enum value of 3 is sent as 0x03.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 100u);
            writer.Write((byte)toolSelection);

            return writer.Command;
        }

        public ISerializedCommand CreateResetHistoryCommand()
        {
            // No payload is written, so the command carries only the object id and code 101. The
            // other parameterless commands below differ only in their codes, 102 to 104.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 101u);

            return writer.Command;
        }

        public ISerializedCommand CreateResetStatisticsCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 102u);

            return writer.Command;
        }

        public ISerializedCommand CreateStartTestCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 103u);

            return writer.Command;
        }

        public ISerializedCommand CreateStopTestCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 104u);

            return writer.Command;
        }
    }
}
