/*
 * Reads and writes a DbOpticLaneControllerLaserStatisticRx as named text sections. There is
 * "Parent" for the base statistic part, then "Alarms", "LowestLaserPower", "PowerStatus" and
 * "HighestLaserPower". Serialize writes each section, in that order, as a header with the inner
 * formatter's version, the inner output and a footer. Deserialize finds each section by name under
 * the given serializer info, so a section missing from the input is skipped and its field keeps
 * its prior value. It covers the same fields as the binary formatter for this type, but both enums
 * go through the factory's text enum formatter instead of fixed-width integer encodings.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    /// <summary>
    /// Text formatter for the optic lane controller laser statistic at receiver ports.
    /// </summary>
    public class DbOpticLaneControllerLaserStatisticRxTextFormatter : IDbObjectTextFormatter<DbOpticLaneControllerLaserStatisticRx>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DbOpticLaneControllerLaserStatisticRxTextFormatter class.
        /// </summary>
        /// <param name="primitiveFormatterFactory"> Injected factory with which to construct data formatters. </param>
        public DbOpticLaneControllerLaserStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected at once, because every serialize and deserialize call
            // builds its sub-formatters from it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// A constant 1 for this text layout, exposed the same way this class reads its
        /// sub-formatters' versions for their section headers.
        /// </summary>
        public uint Version
        {
            get { return 1u; }
        }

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

        /// <summary>
        /// The reader and section info are ignored; the object starts empty and Deserialize fills
        /// it.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbOpticLaneControllerLaserStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Only a DbOpticLaneControllerLaserStatisticRx is accepted; any other type ends in an
            // InvalidCastException that names the actual type.
            DbOpticLaneControllerLaserStatisticRx typedObject = obj as DbOpticLaneControllerLaserStatisticRx;
            if (typedObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticRx", obj.GetType())));
            }

            // This one variable receives the located section for each field in turn, and every
            // FindSerializer call below overwrites it.
            AttributeReader.SerializerInfo parentSerializerInfo;
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(this.m_primitiveFormatterFactory);
            // The whole object goes to the base statistic formatter, which fills the members it
            // handles from the "Parent" section.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter alarmFormatter = new AlarmContainerTextFormatter(this.m_primitiveFormatterFactory);
            // Each alarm value is an AlarmContainer wrapped in DbData; the wrapper formatter
            // passes the container itself on to alarmFormatter.
            IDbTextFormatter dbAlarmFormatter = new DbDataContainerTextFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, alarmFormatter);
            IPrimitiveTextFormatter<OpticLaneControllerLaserAlarmType> typedEnumFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticLaneControllerLaserAlarmType>();
            // The dictionary keys are OpticLaneControllerLaserAlarmType values, read through the
            // text enum formatter.
            IDbTextFormatter dictionaryAlarmFormatter = new DictionaryContainerTextFormatter<OpticLaneControllerLaserAlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, typedEnumFormatter, dbAlarmFormatter);
            // When there is no "Alarms" section, the existing dictionary is left untouched, not
            // cleared.
            if (reader.FindSerializer("Alarms", serializerInfo, out parentSerializerInfo))
            {
                dictionaryAlarmFormatter.Deserialize(typedObject.Alarms, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<double> formatterDouble = this.m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            // This formatter is shared by LowestLaserPower and HighestLaserPower.
            IDbTextFormatter formatter = new DbDataTextFormatter<double>(this.m_primitiveFormatterFactory, formatterDouble);
            if (reader.FindSerializer("LowestLaserPower", serializerInfo, out parentSerializerInfo))
            {
                formatter.Deserialize(typedObject.LowestLaserPower, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<OpticalPowerStatus> typedEnumFormatter2 = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalPowerStatus>();
            IDbTextFormatter formatter2 = new DbDataTextFormatter<OpticalPowerStatus>(this.m_primitiveFormatterFactory, typedEnumFormatter2);
            if (reader.FindSerializer("PowerStatus", serializerInfo, out parentSerializerInfo))
            {
                formatter2.Deserialize(typedObject.PowerStatus, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The section is looked up by name, so its place after PowerStatus in the text does
            // not matter when reading.
            if (reader.FindSerializer("HighestLaserPower", serializerInfo, out parentSerializerInfo))
            {
                formatter.Deserialize(typedObject.HighestLaserPower, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneControllerLaserStatisticRx typedObject = obj as DbOpticLaneControllerLaserStatisticRx;
            if (typedObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticRx", obj.GetType())));
            }

            // "Parent" is written first. Reading does not depend on that position, because
            // sections are found by name.
            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(this.m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter alarmFormatter = new AlarmContainerTextFormatter(this.m_primitiveFormatterFactory);
            IDbTextFormatter dbAlarmFormatter = new DbDataContainerTextFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, alarmFormatter);
            IPrimitiveTextFormatter<OpticLaneControllerLaserAlarmType> typedEnumFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticLaneControllerLaserAlarmType>();
            IDbTextFormatter dictionaryAlarmFormatter = new DictionaryContainerTextFormatter<OpticLaneControllerLaserAlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, typedEnumFormatter, dbAlarmFormatter);
            // The header version comes from the dictionary formatter itself, not from the alarm
            // container formatter inside it.
            writer.AddSerializerHeader("Alarms", dictionaryAlarmFormatter.Version);
            dictionaryAlarmFormatter.Serialize(typedObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<double> formatterDouble = this.m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter formatter = new DbDataTextFormatter<double>(this.m_primitiveFormatterFactory, formatterDouble);
            writer.AddSerializerHeader("LowestLaserPower", formatter.Version);
            formatter.Serialize(typedObject.LowestLaserPower, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<OpticalPowerStatus> typedEnumFormatter2 = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalPowerStatus>();
            IDbTextFormatter formatter2 = new DbDataTextFormatter<OpticalPowerStatus>(this.m_primitiveFormatterFactory, typedEnumFormatter2);
            writer.AddSerializerHeader("PowerStatus", formatter2.Version);
            formatter2.Serialize(typedObject.PowerStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // HighestLaserPower reuses the double formatter, so its header version matches the
            // LowestLaserPower section.
            writer.AddSerializerHeader("HighestLaserPower", formatter.Version);
            formatter.Serialize(typedObject.HighestLaserPower, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// This field is the only state. Every sub-formatter is created from it per call, so an
        /// instance keeps nothing between calls.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
