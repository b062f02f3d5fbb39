/*
 * Reads and writes a DbOpticLaneControllerLaserStatisticRx as one unlabelled binary stream.
 * Serialize and Deserialize step through the same fixed sequence: the base statistic part, the
 * alarm dictionary, LowestLaserPower, PowerStatus and HighestLaserPower. Nothing in the stream
 * names or delimits the fields. The two methods must therefore keep the same order and the same
 * element encodings, or every field after the first mismatch is read from the wrong bytes. The
 * object identifier given at construction goes only to the base statistic formatter, and all
 * sub-formatters are rebuilt from the factory on each call.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    /// <summary>
    /// Binary formatter for the optic lane controller laser statistic at receiver ports.
    /// </summary>
    public class DbOpticLaneControllerLaserStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbOpticLaneControllerLaserStatisticRx>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DbOpticLaneControllerLaserStatisticRxBinaryFormatter class.
        /// </summary>
        /// <param name="primitiveFormatterFactory"> Injected factory with which to construct data formatters. </param>
        /// <param name="objectID"> Unique object identifier. </param>
        public DbOpticLaneControllerLaserStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are required; objectID is checked first, so when both are null the
            // error names objectID.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter Members

        /// <summary>
        /// Each of the two CreateDbObject implementations serves one interface, and each returns a
        /// new empty instance.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserStatisticRx();
        }

        DbOpticLaneControllerLaserStatisticRx IDbObjectFormatter<DbOpticLaneControllerLaserStatisticRx>.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserStatisticRx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// Nothing is read from the stream here; the empty object returned is filled later by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpticLaneControllerLaserStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Only a DbOpticLaneControllerLaserStatisticRx is accepted; any other type ends in an
            // InvalidCastException that names the actual type.
            DbOpticLaneControllerLaserStatisticRx typedObject = obj as DbOpticLaneControllerLaserStatisticRx;
            if (typedObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticRx", obj.GetType())));
            }

            // The base statistic fields come first in the stream, so they must be read before any
            // field of this class.
            IDbBinaryFormatter dbDoppelFormatter = new DbBaseStatisticBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            dbDoppelFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmFormatter = new AlarmContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            IDbBinaryFormatter dbAlarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, alarmFormatter);
            // Alarm keys are read as 32-bit unsigned enum values. Each value is an AlarmContainer
            // wrapped in DbData and read through dbAlarmFormatter.
            IPrimitiveBinaryFormatter<OpticLaneControllerLaserAlarmType> typedEnumFormatter = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticLaneControllerLaserAlarmType>();
            // The dictionary formatter pairs the key formatter with the wrapped alarm formatter
            // and fills the existing typedObject.Alarms.
            IDbBinaryFormatter dictionaryAlarmFormatter = new DictionaryContainerBinaryFormatter<OpticLaneControllerLaserAlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, typedEnumFormatter, dbAlarmFormatter);
            dictionaryAlarmFormatter.Deserialize(typedObject.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> formatterDouble = this.m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            // This double formatter is kept and used again for HighestLaserPower after PowerStatus
            // has been read.
            IDbBinaryFormatter formatter = new DbDataBinaryFormatter<double>(this.m_primitiveFormatterFactory, formatterDouble);
            formatter.Deserialize(typedObject.LowestLaserPower, reader, serializationConfiguration, polymorphicFormatter);

            // PowerStatus is a single-byte enum, unlike the 32-bit alarm keys; changing either
            // encoding changes the stream layout for everything that follows.
            IPrimitiveBinaryFormatter<OpticalPowerStatus> typedEnumFormatter2 = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalPowerStatus>();
            IDbBinaryFormatter formatter2 = new DbDataBinaryFormatter<OpticalPowerStatus>(this.m_primitiveFormatterFactory, typedEnumFormatter2);
            formatter2.Deserialize(typedObject.PowerStatus, reader, serializationConfiguration, polymorphicFormatter);

            // HighestLaserPower is read last, after PowerStatus, even though it shares its
            // formatter with LowestLaserPower.
            formatter.Deserialize(typedObject.HighestLaserPower, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneControllerLaserStatisticRx typedObject = obj as DbOpticLaneControllerLaserStatisticRx;
            if (typedObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticRx", obj.GetType())));
            }

            // Writing mirrors Deserialize step for step, so a field added or moved here must be
            // added or moved to the same place there.
            IDbBinaryFormatter dbDoppelFormatter = new DbBaseStatisticBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            dbDoppelFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter alarmFormatter = new AlarmContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            IDbBinaryFormatter dbAlarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, alarmFormatter);
            // The key width must stay at 32 bits to match the key formatter used when reading.
            IPrimitiveBinaryFormatter<OpticLaneControllerLaserAlarmType> typedEnumFormatter = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticLaneControllerLaserAlarmType>();
            IDbBinaryFormatter dictionaryAlarmFormatter = new DictionaryContainerBinaryFormatter<OpticLaneControllerLaserAlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, typedEnumFormatter, dbAlarmFormatter);
            dictionaryAlarmFormatter.Serialize(typedObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> formatterDouble = this.m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter formatter = new DbDataBinaryFormatter<double>(this.m_primitiveFormatterFactory, formatterDouble);
            formatter.Serialize(typedObject.LowestLaserPower, writer, serializationConfiguration, polymorphicFormatter);

            // This byte-sized enum encoding matches formatter2 in Deserialize.
            IPrimitiveBinaryFormatter<OpticalPowerStatus> typedEnumFormatter2 = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<OpticalPowerStatus>();
            IDbBinaryFormatter formatter2 = new DbDataBinaryFormatter<OpticalPowerStatus>(this.m_primitiveFormatterFactory, typedEnumFormatter2);
            formatter2.Serialize(typedObject.PowerStatus, writer, serializationConfiguration, polymorphicFormatter);

            formatter.Serialize(typedObject.HighestLaserPower, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// This identifier is handed to DbBaseStatisticBinaryFormatter on every call; this class
        /// does not use it anywhere else.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
