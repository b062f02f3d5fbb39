/*
 * Converts a DbDs3FeacStatisticRx to and from the database binary format as a sequence of values
 * with no labels. Both methods first pass the whole object to a DbObjectBinaryFormatter built with
 * the injected object ID. They then process ten members in the same order: Alarm and
 * PreviousAlarm, the current and previous control loopback commands, the current and previous
 * channel loopback commands, and four activity flags. The stream has no names or section headers,
 * so position alone tells the fields apart. Any change to a field's order or formatter therefore
 * has to be made identically in both methods.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Holds only the two constructor arguments as state; member formatters are rebuilt on every
    /// call.
    /// </summary>
    public class DbDs3FeacStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs3FeacStatisticRx>
    {
        /// <summary>
        /// Handed to DbObjectBinaryFormatter for the base part on both read and write.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbDs3FeacStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
                                                   IDbObjectID objectID)
        {
            // Both dependencies are required; a null one is rejected before any field is set.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory"); 
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// CreateDbObject and CreateObject return an empty instance without reading anything, and
        /// the reader argument of CreateObject is unused.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() { return new DbDs3FeacStatisticRx(); }
        DbDs3FeacStatisticRx IDbObjectFormatter<DbDs3FeacStatisticRx>.CreateDbObject() { return new DbDs3FeacStatisticRx(); }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs3FeacStatisticRx();
        }

        /// <summary>
        /// Performs eleven reads in the same order as the eleven writes in Serialize: the base
        /// part, then ten members.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as DbDs3FeacStatisticRx;
            if (dbData == null)
            {
                // Rejects any obj that is not a DbDs3FeacStatisticRx, reporting its runtime type.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3FeacStatisticRx", obj.GetType())));
            }

            // DbObject
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base DbObject part comes first in the stream, ahead of every member.
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Alarms
            IPrimitiveBinaryFormatter<Ds3FeacAlarmType> enumAlarmTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacAlarmType>();
            IDbBinaryFormatter dataAlarmType = new DbDataBinaryFormatter<Ds3FeacAlarmType>(m_primitiveFormatterFactory, enumAlarmTypeFormatter);
            // The current value is read before the previous one; swapping these two lines would
            // exchange Alarm and PreviousAlarm on load without any error.
            dataAlarmType.Deserialize(dbData.Alarm, reader, serializationConfiguration, polymorphicFormatter);
            dataAlarmType.Deserialize(dbData.PreviousAlarm, reader, serializationConfiguration, polymorphicFormatter);

            // LoopbackCtrl
            IPrimitiveBinaryFormatter<Ds3FeacControlLoopbackCmd> enumControlLoopbackCmdFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacControlLoopbackCmd>();
            IDbBinaryFormatter dataControlLoopbackCmdType = new DbDataBinaryFormatter<Ds3FeacControlLoopbackCmd>(m_primitiveFormatterFactory, enumControlLoopbackCmdFormatter);
            // Control loopback commands follow the same current-then-previous order.
            dataControlLoopbackCmdType.Deserialize(dbData.CurrentControlLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);
            dataControlLoopbackCmdType.Deserialize(dbData.PreviousControlLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);

            // LoopbackChannel
            IPrimitiveBinaryFormatter<Ds3FeacChannelLoopbackCmd> enumChannelLoopbackCmdFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacChannelLoopbackCmd>();
            IDbBinaryFormatter dataChannelLoopbackCmdType = new DbDataBinaryFormatter<Ds3FeacChannelLoopbackCmd>(m_primitiveFormatterFactory, enumChannelLoopbackCmdFormatter);
            // Channel loopback commands also follow current-then-previous order.
            dataChannelLoopbackCmdType.Deserialize(dbData.CurrentChannelLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);
            dataChannelLoopbackCmdType.Deserialize(dbData.PreviousChannelLoopbackCmd, reader, serializationConfiguration, polymorphicFormatter);

            // Other
            IPrimitiveBinaryFormatter<bool> boolFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dataBool = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // All four flags are read with one formatter, so their order here (No, Alarm,
            // Unassigned, Control) is the only thing tying each stored value to its member.
            dataBool.Deserialize(dbData.NoActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
            dataBool.Deserialize(dbData.AlarmActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
            dataBool.Deserialize(dbData.UnassignedActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
            dataBool.Deserialize(dbData.ControlActivityStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base part and then the ten members in the order Deserialize reads them.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, 
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as DbDs3FeacStatisticRx;
            if (dbData == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3FeacStatisticRx", obj.GetType())));
            }

            // DbObject
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Written first because Deserialize reads the base part first.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Alarms
            IPrimitiveBinaryFormatter<Ds3FeacAlarmType> enumAlarmTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacAlarmType>();
            IDbBinaryFormatter dataAlarmType = new DbDataBinaryFormatter<Ds3FeacAlarmType>(m_primitiveFormatterFactory, enumAlarmTypeFormatter);
            // Enum members use CreateEnumByteBinaryFormatter wrapped in DbDataBinaryFormatter, the
            // same pairing used when reading.
            dataAlarmType.Serialize(dbData.Alarm, writer, serializationConfiguration, polymorphicFormatter);
            dataAlarmType.Serialize(dbData.PreviousAlarm, writer, serializationConfiguration, polymorphicFormatter);

            // LoopbackCtrl
            IPrimitiveBinaryFormatter<Ds3FeacControlLoopbackCmd> enumControlLoopbackCmdFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacControlLoopbackCmd>();
            IDbBinaryFormatter dataControlLoopbackCmdType = new DbDataBinaryFormatter<Ds3FeacControlLoopbackCmd>(m_primitiveFormatterFactory, enumControlLoopbackCmdFormatter);
            dataControlLoopbackCmdType.Serialize(dbData.CurrentControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);
            dataControlLoopbackCmdType.Serialize(dbData.PreviousControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);

            // LoopbackChannel
            IPrimitiveBinaryFormatter<Ds3FeacChannelLoopbackCmd> enumChannelLoopbackCmdFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3FeacChannelLoopbackCmd>();
            IDbBinaryFormatter dataChannelLoopbackCmdType = new DbDataBinaryFormatter<Ds3FeacChannelLoopbackCmd>(m_primitiveFormatterFactory, enumChannelLoopbackCmdFormatter);
            dataChannelLoopbackCmdType.Serialize(dbData.CurrentChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);
            dataChannelLoopbackCmdType.Serialize(dbData.PreviousChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter);

            // Other
            IPrimitiveBinaryFormatter<bool> boolFormatter =
                m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dataBool = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // Flag order must stay No, Alarm, Unassigned, Control to match the reads.
            dataBool.Serialize(dbData.NoActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            dataBool.Serialize(dbData.AlarmActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            dataBool.Serialize(dbData.UnassignedActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
            dataBool.Serialize(dbData.ControlActivityStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
} 
