/*
 * Converts a DbTestInject to and from an attribute-based text form in which each part is a named
 * section tagged with its formatter's version. Serialize writes the base DbObject part under
 * "Parent", then each operation state, the running flag and the tool selection under their own
 * names. Each section sits between AddSerializerHeader and AddSerializerFooter. Deserialize looks
 * up each section by the same name with FindSerializer and reads only those it finds, so the name
 * strings in the two methods must match exactly.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestInjectTextFormatter : IDbObjectTextFormatter<DbTestInject>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbTestInjectTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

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
        /// The constant 1 is this formatter's format version, just as each sub-formatter's Version
        /// is recorded in its section header below.
        /// </summary>
        public uint Version
        {
            get { return 1u; }
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializer info are ignored; Deserialize fills the new instance
            // afterwards.
            return new DbTestInject();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // This variable receives the section for each field in turn and is overwritten by
            // every FindSerializer call.
            AttributeReader.SerializerInfo serializer;
            var db = obj as DbTestInject;
            // Any object that is not a DbTestInject is rejected with InvalidCastException before
            // any section is read.
            if (db == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestInject", obj.GetType())));

            // DbObject
            IDbTextFormatter dbObj = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // A section that is not found is skipped, leaving that part as DbTestInject's
            // constructor set it. As a result, text missing some field still loads the others.
            if (reader.FindSerializer("Parent", serializerInfo, out serializer))
                dbObj.Deserialize(obj, reader, serializer, serializationConfiguration, polymorphicFormatter);
            // ResetHistoryOperation
            IDbTextFormatter opStateF = new OperationStateTextFormatter(m_primitiveFormatterFactory);
            // One container formatter serves all four OperationState sections, and each is read
            // into the object's existing container.
            IDbTextFormatter opStateC = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, opStateF);
            if (reader.FindSerializer("ResetHistoryOperation", serializerInfo, out serializer))
                opStateC.Deserialize(db.ResetHistoryOperation, reader, serializer, serializationConfiguration, polymorphicFormatter);
            // ResetStatisticsOperation
            if (reader.FindSerializer("ResetStatisticsOperation", serializerInfo, out serializer))
                opStateC.Deserialize(db.ResetStatisticsOperation, reader, serializer, serializationConfiguration, polymorphicFormatter);
            // StartTestOperation
            if (reader.FindSerializer("StartTestOperation", serializerInfo, out serializer))
                opStateC.Deserialize(db.StartTestOperation, reader, serializer, serializationConfiguration, polymorphicFormatter);
            // StopTestOperation
            if (reader.FindSerializer("StopTestOperation", serializerInfo, out serializer))
                opStateC.Deserialize(db.StopTestOperation, reader, serializer, serializationConfiguration, polymorphicFormatter);
            // RunningStatus
            IPrimitiveTextFormatter<bool> bolF = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter bolC = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, bolF);
            if (reader.FindSerializer("RunningStatus", serializerInfo, out serializer))
                bolC.Deserialize(db.RunningStatus, reader, serializer, serializationConfiguration, polymorphicFormatter);
            // ToolSelection
            IPrimitiveTextFormatter<DatacomTestToolSelection> enmF = m_primitiveFormatterFactory.CreateEnumTextFormatter<DatacomTestToolSelection>();
            IDbTextFormatter enmC = new DbDataTextFormatter<DatacomTestToolSelection>(m_primitiveFormatterFactory, enmF);
            if (reader.FindSerializer("ToolSelection", serializerInfo, out serializer))
                enmC.Deserialize(db.ToolSelection, reader, serializer, serializationConfiguration, polymorphicFormatter);
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var db = obj as DbTestInject;
            if (db == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestInject", obj.GetType())));

            // DbObject
            IDbTextFormatter dbObj = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // A header and footer bracket each part so the reader can find it by name. The name
            // passed here must be the one Deserialize searches for; for example, "Parent" is used
            // for the base DbObject part.
            writer.AddSerializerHeader("Parent", dbObj.Version);
            dbObj.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ResetHistoryOperation
            IDbTextFormatter opStateF = new OperationStateTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter opStateC = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, opStateF);

            // Each header records the version of the formatter that writes the section, which here
            // is the shared container formatter's version.
            writer.AddSerializerHeader("ResetHistoryOperation", opStateC.Version);
            opStateC.Serialize(db.ResetHistoryOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ResetStatisticsOperation
            writer.AddSerializerHeader("ResetStatisticsOperation", opStateC.Version);
            opStateC.Serialize(db.ResetStatisticsOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // StartTestOperation
            writer.AddSerializerHeader("StartTestOperation", opStateC.Version);
            opStateC.Serialize(db.StartTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // StopTestOperation
            writer.AddSerializerHeader("StopTestOperation", opStateC.Version);
            opStateC.Serialize(db.StopTestOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // RunningStatus
            IPrimitiveTextFormatter<bool> bolF = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter bolC = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, bolF);
            // The running flag's header records the boolean data formatter's version, not this
            // class's Version.
            writer.AddSerializerHeader("RunningStatus", bolC.Version);
            bolC.Serialize(db.RunningStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // ToolSelection
            IPrimitiveTextFormatter<DatacomTestToolSelection> enmF = m_primitiveFormatterFactory.CreateEnumTextFormatter<DatacomTestToolSelection>();
            IDbTextFormatter enmC = new DbDataTextFormatter<DatacomTestToolSelection>(m_primitiveFormatterFactory, enmF);
            // This is the last section, and its header and footer must stay paired like the others
            // so the writer's section nesting ends balanced.
            writer.AddSerializerHeader("ToolSelection", enmC.Version);
            enmC.Serialize(db.ToolSelection, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
}
