/*
 * Converts a DbOpConnInjection to and from a positional binary stream, and also builds serialized
 * commands that change single injection settings. Serialize and Deserialize carry no field names.
 * The base-injection part comes first, then AlarmType, AlarmBurstType, LaserStatus,
 * FrequencyOffset and FrequencyOffsetStatus, so both methods must keep exactly that order or every
 * later field is misread. Each Create...Command method opens a DbCommandBinaryWriter for the
 * stored object ID and an operand, writes the new value as the payload, and returns the finished
 * command. DbOpConnInjectionCtrl calls these methods and sends the result.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// DbOpConnInjection binary formatter. 
    /// </summary>
    public class DbOpConnInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbOpConnInjection>, IDbOpConnInjectionCommand
    {
        /// <summary>
        /// CommandID object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// Reference to primitive serializer factory instance.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>Subject to dependency injection.</remarks>
        /// <param name="objectID">Reference to object id.</param>
        /// <param name="primitiveFormatterFactory">Reference to primitive serializer factory instance.</param>
        public DbOpConnInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are required, and the object ID is checked before the factory.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            // The stored object ID addresses every command built below and is also handed to the
            // base-injection formatter in both Serialize and Deserialize.
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region Implement IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnInjection();
        }

        DbOpConnInjection IDbObjectFormatter<DbOpConnInjection>.CreateDbObject()
        {
            return new DbOpConnInjection();
        }

        #endregion

        #region Implement IDbBinaryFormatter
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Returns an empty DbOpConnInjection, which is the type Deserialize accepts and fills.
            return new DbOpConnInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast the returned obj into the correct type.
            DbOpConnInjection dbObject = obj as DbOpConnInjection;
            // A wrong type makes "as" yield null. Guard.Throw then raises an InvalidCastException
            // naming the actual type, before any bytes are read.
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnInjection", obj.GetType())));
            }

            // Deserialize optional base classes.
            IDbBinaryFormatter baseFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Base fields are read first because Serialize writes them first. In a stream without
            // names, this order is the only thing that ties bytes to fields.
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize "AlarmType" values.
            IPrimitiveBinaryFormatter<OpticalAlarmTypeRx> AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalAlarmTypeRx>();
            // Alarm types travel as one byte each through CreateEnumByteBinaryFormatter, wrapped
            // in a valid-list data formatter. The same formatter then reads AlarmBurstType, which
            // has the same enum type.
            IDbBinaryFormatter AlarmTypeDataFormatter = new DbDataValidListBinaryFormatter<OpticalAlarmTypeRx>(m_primitiveFormatterFactory, AlarmTypeFormatter);
            AlarmTypeDataFormatter.Deserialize(dbObject.AlarmType, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize "AlarmBurstType" values.
            AlarmTypeDataFormatter.Deserialize(dbObject.AlarmBurstType, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize "LaserStatus" value.
            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // The boolean data formatter made for LaserStatus is reused for FrequencyOffsetStatus
            // at the end.
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            booleanDataFormatter.Deserialize(dbObject.LaserStatus, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize "FrequencyOffset" values.
            IDbBinaryFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            // FrequencyOffset is a FrequencyOffsetContainer, so its own binary formatter is nested
            // inside a valid-range container formatter.
            IDbBinaryFormatter frequencyOffsetDataFormatter = new DbDataContainerValidRangeBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            frequencyOffsetDataFormatter.Deserialize(dbObject.FrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize "FrequencyOffsetStatus" value.
            booleanDataFormatter.Deserialize(dbObject.FrequencyOffsetStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast the returned obj into the correct type.
            DbOpConnInjection dbObject = obj as DbOpConnInjection;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnInjection", obj.GetType())));
            }

            // Serialize optional base classes.
            IDbBinaryFormatter baseFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Serialize mirrors Deserialize step for step. Adding, removing or moving a field here
            // needs the same change there, or the data will be read back misaligned.
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Serialize "AlarmType" values.
            IPrimitiveBinaryFormatter<OpticalAlarmTypeRx> AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalAlarmTypeRx>();
            IDbBinaryFormatter AlarmTypeDataFormatter = new DbDataValidListBinaryFormatter<OpticalAlarmTypeRx>(m_primitiveFormatterFactory, AlarmTypeFormatter);
            AlarmTypeDataFormatter.Serialize(dbObject.AlarmType, writer, serializationConfiguration, polymorphicFormatter);

            // Serialize "AlarmBurstType" values.
            AlarmTypeDataFormatter.Serialize(dbObject.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);

            // Serialize "LaserStatus" value.
            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            booleanDataFormatter.Serialize(dbObject.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);

            // Serialize "FrequencyOffset" values.
            IDbBinaryFormatter frequencyOffsetContainerFormatter = new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter frequencyOffsetDataFormatter = new DbDataContainerValidRangeBinaryFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerFormatter);
            frequencyOffsetDataFormatter.Serialize(dbObject.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);

            // Serialize "FrequencyOffsetStatus" value.
            booleanDataFormatter.Serialize(dbObject.FrequencyOffsetStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

        #region Implement IDbOpConnInjectionCommand
        /// <summary>
        /// Tag AlarmType.
        /// </summary>
        /// <param name="alarmType">AlarmType.</param>
        /// <returns>ISerializedCommand object ready to be sent.</returns>
        public ISerializedCommand CreateAlarmTypeCommand(OpticalAlarmTypeRx alarmType)
        {
            // The operand comes from CommandOperand.AlarmType. The payload is the enum value cast
            // to one byte, the same width the enum formatter uses in Serialize.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, (uint)CommandOperand.AlarmType);
            writer.Write((byte)alarmType);

            return writer.Command;
        }

        /// <summary>
        /// Tag AlarmBurstType.
        /// </summary>
        /// <param name="alarmBurstType">AlarmBurstType.</param>
        /// <returns>ISerializedCommand object ready to be sent.</returns>
        public ISerializedCommand CreateAlarmBurstTypeCommand(OpticalAlarmTypeRx alarmBurstType)
        {
            // Same single-byte layout as the AlarmType command; the two commands differ only in
            // their operand.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, (uint)CommandOperand.AlarmBurstType);
            writer.Write((byte)alarmBurstType);

            return writer.Command;
        }

        /// <summary>
        /// Tag LaserStatus.
        /// </summary>
        /// <param name="laserStatus">LaserStatus.</param>
        /// <returns>ISerializedCommand object ready to be sent.</returns>
        public ISerializedCommand CreateLaserStatusCommand(bool laserStatus)
        {
            // Unlike the enum-based operands here, this one is given as the literal 202u rather
            // than a CommandOperand member. The payload is the boolean as
            // DbCommandBinaryWriter.Write writes it.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202u);
            writer.Write(laserStatus);

            return writer.Command;
        }

        /// <summary>
        /// Tag FrequencyOffsetStatus.
        /// </summary>
        /// <param name="frequencyOffsetStatus">Status of the frequency offset (used in Tunable lasers).</param>
        /// <returns>ISerializedCommand object ready to be sent.</returns>
        public ISerializedCommand CreateFrequencyOffsetStatusCommand(bool frequencyOffsetStatus)
        {
            // Uses the literal operand 203u and a single boolean payload, the same shape as the
            // LaserStatus command.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203u);
            writer.Write(frequencyOffsetStatus);

            return writer.Command;
        }

        /// <summary>
        /// Tag SetFrequencyOffset.
        /// </summary>
        /// <param name="unit">Frequency Offset Unit.</param>
        /// <param name="offset">Value of the frequency offset in the specified unit.</param>
        /// <returns>ISerializedCommand object ready to be sent.</returns>
        public ISerializedCommand CreateSetFrequencyOffsetCommand(FrequencyOffsetUnit unit, double offset)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, (uint)CommandOperand.SetFrequencyOffset);
            // The unit is written before the offset, so the payload begins with the one-byte unit
            // and ends with the double.
            writer.Write((byte)unit);
            writer.Write(offset);

            // Each call builds its own local writer, so nothing carries over from one command to
            // the next.
            return writer.Command;
        }
        #endregion
    }
}
