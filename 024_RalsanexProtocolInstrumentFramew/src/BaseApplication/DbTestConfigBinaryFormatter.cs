/*
 * Converts a DbTestConfig to and from a binary stream, and builds two one-byte commands addressed
 * to the same object ID. Serialize and Deserialize mirror each other. Each first handles the base
 * DbObject part through DbObjectBinaryFormatter, then four enum values, each wrapped in a
 * valid-list formatter over a byte-sized enum formatter, and then four booleans through one shared
 * data formatter. The stream carries no field names, so the read order must match the write order
 * exactly. Adding, removing or reordering a field in one method without doing the same in the
 * other shifts every later read.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Serves as the binary formatter for DbTestConfig and, through IDbTestConfigCommand, as the
    /// factory for the commands that change its clock mode and port selection.
    /// </summary>
    public class DbTestConfigBinaryFormatter : IDbObjectBinaryFormatter<DbTestConfig>, IDbTestConfigCommand
    {
        /// <summary>
        /// The object ID is passed to the parent DbObjectBinaryFormatter on every serialize and
        /// deserialize call, and to every command writer, so all output refers to this one object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are null-checked through Guard before either field is set. objectID is
        /// checked first, so it is the one reported when both are null.
        /// </summary>
        public DbTestConfigBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbTestConfig> Members

        /// <summary>
        /// All three creation entry points return a new, empty DbTestConfig. The fields are filled
        /// in only by a later Deserialize call.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return (new DbTestConfig());
        }

        DbTestConfig IDbObjectFormatter<DbTestConfig>.CreateDbObject()
        {
            return (new DbTestConfig());
        }

        /// <summary>
        /// The reader is not touched here, so creating the object consumes no bytes, and
        /// Deserialize starts reading at the same position.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return (new DbTestConfig());
        }

        /// <summary>
        /// Reads the base object part first, then ClockMode, Topology, PortSelection and TestMode2,
        /// then CoupledStatus, ThroughModeStatus, IntrusiveThroughModeStatus and
        /// OtnIntrusiveThroughModeStatus. This is exactly the order in which Serialize writes them.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, 	IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestConfig config = obj as DbTestConfig;
            // When obj is not a DbTestConfig, the `as` cast yields null and an
            // InvalidCastException naming the actual type is raised through Guard.
            if (config == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestConfig", obj.GetType())));
            }

            // A new parent formatter is built on each call. It must run before the test-config
            // fields because the base object data comes first in the stream.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Each enum uses a byte-sized enum formatter, so each enum value takes its primitive
            // encoding as a single byte inside the valid-list wrapper. The target passed in is the
            // object that config.ClockMode holds, because Deserialize returns nothing.
            IPrimitiveBinaryFormatter<TestClockMode> clockModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestClockMode>();
            IDbBinaryFormatter clockModeDataFormatter = new DbDataValidListBinaryFormatter<TestClockMode>(m_primitiveFormatterFactory, clockModeFormatter);
            clockModeDataFormatter.Deserialize(config.ClockMode, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<LegacyTopology> topologyFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LegacyTopology>();
            IDbBinaryFormatter topologyDataFormatter = new DbDataValidListBinaryFormatter<LegacyTopology>(m_primitiveFormatterFactory, topologyFormatter);
            topologyDataFormatter.Deserialize(config.Topology, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TestPortSelection> portSelectionFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestPortSelection>();
            IDbBinaryFormatter portSelectionDataFormatter = new DbDataValidListBinaryFormatter<TestPortSelection>(m_primitiveFormatterFactory, portSelectionFormatter);
            portSelectionDataFormatter.Deserialize(config.PortSelection, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<LegacyTestMode2> testMode2Formatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LegacyTestMode2>();
            IDbBinaryFormatter testMode2DataFormatter = new DbDataValidListBinaryFormatter<LegacyTestMode2>(m_primitiveFormatterFactory, testMode2Formatter);
            testMode2DataFormatter.Deserialize(config.TestMode2, reader, serializationConfiguration, polymorphicFormatter);

            // One boolean data formatter serves all four flags. The four calls below must keep the
            // same order as the matching calls in Serialize.
            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            booleanDataFormatter.Deserialize(config.CoupledStatus, reader, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Deserialize(config.ThroughModeStatus, reader, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Deserialize(config.IntrusiveThroughModeStatus, reader, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Deserialize(config.OtnIntrusiveThroughModeStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the fields in the same fixed order that Deserialize reads them, and raises the
        /// same cast exception when obj is not a DbTestConfig.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestConfig config = obj as DbTestConfig;
            if (config == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestConfig", obj.GetType())));
            }

            // The base DbObject part is written before any DbTestConfig field, matching the
            // parent-first read in Deserialize.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TestClockMode> clockModeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestClockMode>();
            IDbBinaryFormatter clockModeDataFormatter = new DbDataValidListBinaryFormatter<TestClockMode>(m_primitiveFormatterFactory, clockModeFormatter);
            clockModeDataFormatter.Serialize(config.ClockMode, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<LegacyTopology> topologyFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LegacyTopology>();
            IDbBinaryFormatter topologyDataFormatter = new DbDataValidListBinaryFormatter<LegacyTopology>(m_primitiveFormatterFactory, topologyFormatter);
            topologyDataFormatter.Serialize(config.Topology, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TestPortSelection> portSelectionFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TestPortSelection>();
            IDbBinaryFormatter portSelectionDataFormatter = new DbDataValidListBinaryFormatter<TestPortSelection>(m_primitiveFormatterFactory, portSelectionFormatter);
            portSelectionDataFormatter.Serialize(config.PortSelection, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<LegacyTestMode2> testMode2Formatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LegacyTestMode2>();
            IDbBinaryFormatter testMode2DataFormatter = new DbDataValidListBinaryFormatter<LegacyTestMode2>(m_primitiveFormatterFactory, testMode2Formatter);
            testMode2DataFormatter.Serialize(config.TestMode2, writer, serializationConfiguration, polymorphicFormatter);

            // The four boolean flags follow the enums in this fixed order. Inserting a new field
            // between them changes where every later value lands in the stream.
            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            booleanDataFormatter.Serialize(config.CoupledStatus, writer, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Serialize(config.ThroughModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Serialize(config.IntrusiveThroughModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            booleanDataFormatter.Serialize(config.OtnIntrusiveThroughModeStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

        #region IDbTestConfigCommand Members

        /// <summary>
        /// Builds a fresh command for this object with 0 as the writer's second argument, followed
        /// by the clock mode cast to one byte. For example, a clock mode whose underlying value is
        /// 2 produces the single payload byte 2.
        /// </summary>
        public ISerializedCommand CreateClockModeCommand(TestClockMode clockMode)
        {
            DbCommandBinaryWriter command = new DbCommandBinaryWriter(m_dbObjectID, 0);
            command.Write((byte)clockMode);
            return command.Command;
        }

        /// <summary>
        /// Same pattern as the clock mode command, but with 1 as the writer's second argument and
        /// the port selection as the payload byte. The two commands differ only in that argument
        /// and their value.
        /// </summary>
        public ISerializedCommand CreatePortSelectionCommand(TestPortSelection portSelection)
        {
            DbCommandBinaryWriter command = new DbCommandBinaryWriter(m_dbObjectID, 1);
            command.Write((byte)portSelection);
            return command.Command;
        }
       
        #endregion
    }
}
