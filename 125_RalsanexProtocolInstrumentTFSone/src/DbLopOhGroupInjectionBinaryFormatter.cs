/*
 * Handles binary serialization of DbLopOhGroupInjection objects and also builds its database
 * commands. Binary data has no section names, so Serialize and Deserialize rely purely on order.
 * The base object data comes first through DbObjectBinaryFormatter, then the
 * AreAllOverheadBytesAtTheirDefaultValue boolean. Any change to one method's order must be
 * mirrored in the other. The stored object ID feeds both the base formatter and the command
 * writer.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbLopOhGroupInjectionBinaryFormatter :
        IDbObjectBinaryFormatter<DbLopOhGroupInjection>
        , IDbLopOhGroupInjectionCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbLopOhGroupInjectionBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
            IDbObjectID objectID)
        {
            // Both dependencies are checked here, so the later methods can use the fields without
            // null checks.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLopOhGroupInjection();
        }

        DbLopOhGroupInjection IDbObjectFormatter<DbLopOhGroupInjection>.CreateDbObject()
        {
            return new DbLopOhGroupInjection();
        }

        /// <summary>
        /// A new empty object is returned without reading anything, and Deserialize fills it
        /// afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbLopOhGroupInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj,
                                            IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            // A non-matching object raises InvalidCastException naming its runtime type. The local
            // is named for hop objects but holds the lop type.
            DbLopOhGroupInjection dbHopInjection = obj as DbLopOhGroupInjection;
            if (dbHopInjection == null)
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbLopOhGroupInjection", obj.GetType())));

            // The base formatter is built per call with this instance's object ID. It must consume
            // its bytes before the boolean is read, or the stream falls out of step.
            IDbBinaryFormatter dbObjectDataFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            dbObjectDataFormatter.Deserialize(obj, reader,
                                              serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanProperiesFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter dbDataBooleanXFormatter =
                new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanProperiesFormatter);

            // The boolean is read into the existing property object rather than assigned, so that
            // object must already exist.
            dbDataBooleanXFormatter.Deserialize(
                dbHopInjection.AreAllOverheadBytesAtTheirDefaultValue,
                reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            DbLopOhGroupInjection dbHopInjection = obj as DbLopOhGroupInjection;
            if (dbHopInjection == null)
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbLopOhGroupInjection", obj.GetType())));

            IDbBinaryFormatter dbObjectDataFormatter =
                new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            // This mirrors Deserialize: the base data is written first, then the single boolean
            // property.
            dbObjectDataFormatter.Serialize(obj, writer,
                                            serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanProperiesFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter dbDataBooleanXFormatter =
                new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanProperiesFormatter);

            dbDataBooleanXFormatter.Serialize(
                dbHopInjection.AreAllOverheadBytesAtTheirDefaultValue,
                writer, serializationConfiguration, polymorphicFormatter);

        }

        public ISerializedCommand CreateResetAllOhByteValuesToDefaultCommand()
        {
            // The writer takes the target object ID and the fixed value 200. No further data is
            // written, so the command is exactly what the writer produces from these two inputs.
            DbCommandBinaryWriter command = new DbCommandBinaryWriter(m_dbObjectID, 200);
            return command.Command;
        }
    }
}
