/*
 * Converts a DbOpticLaneLaserStatisticRx to and from a positional binary stream and builds a
 * binary command for its maximum laser power. Serialize and Deserialize both first hand the object
 * to DbBaseStatisticBinaryFormatter for the inherited statistic fields. They then walk the same
 * fixed sequence: the alarm dictionary, five double values, the power status, and the minimum and
 * maximum laser power. No field names are written, so the two methods must keep the same order and
 * the same encodings, or every later value is read from the wrong bytes. The object ID and the
 * primitive formatter factory given at construction are shared by both methods and by the command
 * builder.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;
using AlarmContainerBinaryFormatter = Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainerBinaryFormatter;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// The formatter interfaces are implemented explicitly, so the serialization members are
    /// reachable only through an interface reference; only the constructor and the command builder
    /// are public on the class itself.
    /// </summary>
    public class DbOpticLaneLaserStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbOpticLaneLaserStatisticRx>
    {
        #region Fields

        /// <summary>
        /// Identifies the database object; it is passed to the parent formatter and placed on
        /// commands built by CreateLaserPowerMaxCommand.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of the primitive encoders for doubles and enums that each nested formatter is
        /// built from.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion Fields

        #region Constructor

        public DbOpticLaneLaserStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required, so a null fails construction instead of surfacing later
            // inside Serialize or a command.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion Constructor

        #region IDbObjectBinaryFormatter implementation

        /// <summary>
        /// All three creation members return a fresh, default-built object; CreateObject does not
        /// consult its reader, so values only arrive through Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticRx();
        }

        DbOpticLaneLaserStatisticRx IDbObjectFormatter<DbOpticLaneLaserStatisticRx>.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticRx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpticLaneLaserStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong type yields null from the as-cast and is reported as an InvalidCastException
            // through Guard.Throw, rather than failing later on a member access.
            DbOpticLaneLaserStatisticRx dbObject = obj as DbOpticLaneLaserStatisticRx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticRx", obj.GetType())));
            }

            // The inherited statistic fields come first in the stream, so the parent must read
            // before any of this type's own fields.
            IDbBinaryFormatter parentSerializer = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentSerializer.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // The alarm dictionary is read with keys encoded as 32-bit unsigned enum values, each
            // paired with a DbData wrapper around an AlarmContainer; entries go into the existing
            // Alarms object, not a new one.
            IDbBinaryFormatter alarmDataSerializer = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter alarmValueSerializer = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmDataSerializer);
            IPrimitiveBinaryFormatter<OpticLaneLaserAlarmType> alarmTypeSerializer = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticLaneLaserAlarmType>();
            IDbBinaryFormatter alarmsSerializer = new DictionaryContainerBinaryFormatter<OpticLaneLaserAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeSerializer, alarmValueSerializer);
            alarmsSerializer.Deserialize(dbObject.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // One double formatter is reused for all seven double members, and each call fills the
            // existing DbData wrapper passed to it.
            IPrimitiveBinaryFormatter<double> doubleSerializer = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter doubleValueSerializer = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, doubleSerializer);

            doubleValueSerializer.Deserialize(dbObject.LaserPower, reader, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Deserialize(dbObject.PowerHighAlarmLevel, reader, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Deserialize(dbObject.PowerLowAlarmLevel, reader, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Deserialize(dbObject.PowerHighWarningLevel, reader, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Deserialize(dbObject.PowerLowWarningLevel, reader, serializationConfiguration, polymorphicFormatter);

            // The power status uses a one-byte enum encoding, unlike the four-byte alarm keys;
            // changing either width shifts every value that follows.
            IPrimitiveBinaryFormatter<OpticalPowerStatus> opticalPowerStatusSerializer = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalPowerStatus>();
            IDbBinaryFormatter opticalPowerStatusValueSerializer = new DbDataBinaryFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, opticalPowerStatusSerializer);

            opticalPowerStatusValueSerializer.Deserialize(dbObject.PowerStatus, reader, serializationConfiguration, polymorphicFormatter);

            // Minimum and maximum power come after the power status, not beside the other doubles,
            // and Serialize writes them in that same position.
            doubleValueSerializer.Deserialize(dbObject.LaserPowerMin, reader, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Deserialize(dbObject.LaserPowerMax, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneLaserStatisticRx dbObject = obj as DbOpticLaneLaserStatisticRx;

            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticRx", obj.GetType())));
            }

            // Mirrors Deserialize step for step; any reordering or change of encoding here must be
            // repeated there.
            IDbBinaryFormatter parentSerializer = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmDataSerializer = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter alarmValueSerializer = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmDataSerializer);
            IPrimitiveBinaryFormatter<OpticLaneLaserAlarmType> alarmTypeSerializer = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticLaneLaserAlarmType>();
            IDbBinaryFormatter alarmsSerializer = new DictionaryContainerBinaryFormatter<OpticLaneLaserAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmTypeSerializer, alarmValueSerializer);
            alarmsSerializer.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleSerializer = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter doubleValueSerializer = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, doubleSerializer);

            doubleValueSerializer.Serialize(dbObject.LaserPower, writer, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Serialize(dbObject.PowerHighAlarmLevel, writer, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Serialize(dbObject.PowerLowAlarmLevel, writer, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Serialize(dbObject.PowerHighWarningLevel, writer, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Serialize(dbObject.PowerLowWarningLevel, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<OpticalPowerStatus> opticalPowerStatusSerializer = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalPowerStatus>();
            IDbBinaryFormatter opticalPowerStatusValueSerializer = new DbDataBinaryFormatter<OpticalPowerStatus>(m_primitiveFormatterFactory, opticalPowerStatusSerializer);

            opticalPowerStatusValueSerializer.Serialize(dbObject.PowerStatus, writer, serializationConfiguration, polymorphicFormatter);

            doubleValueSerializer.Serialize(dbObject.LaserPowerMin, writer, serializationConfiguration, polymorphicFormatter);
            doubleValueSerializer.Serialize(dbObject.LaserPowerMax, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion IDbObjectBinaryFormatter implementation

        #region Commands

        /// <summary>
        /// Builds a standalone command bound to this object's ID with the fixed value 200u,
        /// carrying the given double as its only payload, and returns the writer's finished
        /// Command; no DbOpticLaneLaserStatisticRx instance is read or changed.
        /// </summary>
        public ISerializedCommand CreateLaserPowerMaxCommand(double laserPowerMax)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200u);
            writer.Write(laserPowerMax);
            return writer.Command;
        }

        #endregion Commands
    }
}
