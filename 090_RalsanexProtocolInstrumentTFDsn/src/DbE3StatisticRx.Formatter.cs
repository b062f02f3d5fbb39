/*
 * Converts a DbE3StatisticRx to and from the binary database stream. The base statistic part goes
 * first, then the object's own four fields. Serialize and Deserialize build the same chain of
 * formatters from the primitive factory on every call and visit the parts in the same order:
 * parent, Alarms, Errors, SpareBitG751, then SpareBitG751Mask. The binary stream carries no field
 * names, so this shared order is the only thing that lets a written record be read back. Changing
 * the order in one method but not the other shifts every later field. The factory and the object
 * ID are the only state, and both are fixed at construction.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Every interface member is implemented explicitly, so it can be reached only through an
    /// interface reference. Each creation member returns a new, empty DbE3StatisticRx.
    /// </summary>
    public class DbE3StatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbE3StatisticRx>, IDbObjectBinaryFormatter, IDbBinaryFormatter, IDbObjectFormatter, IDbObjectFormatter<DbE3StatisticRx>
    {
        /// <summary>
        /// Only handed on to the base statistic formatter, in both directions. This class never
        /// reads it itself.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked for null before either is stored, so a constructed formatter
        /// holds both.
        /// </summary>
        public DbE3StatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
    
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE3StatisticRx();
        }
    
        DbE3StatisticRx IDbObjectFormatter<DbE3StatisticRx>.CreateDbObject()
        {
            return new DbE3StatisticRx();
        }
    
        /// <summary>
        /// The reader is not consulted. The object type is fixed here, and Deserialize fills in the
        /// content afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE3StatisticRx();
        }
    
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of any other type is rejected through Guard.Throw with an
            // InvalidCastException that names its actual type.
            var dbObject = obj as DbE3StatisticRx;
            if (dbObject == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE3StatisticRx", obj.GetType())));
        
            // The base statistic part is read first because Serialize writes it before the derived
            // fields.
            IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter Alarms_alarmContainerFormatter = new AlarmContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            // Each Alarms value is a DbData<AlarmContainer>, coded by the container formatter that
            // wraps the alarm formatter.
            IDbBinaryFormatter Alarms_alarmContainerDbDataFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, Alarms_alarmContainerFormatter);
            IPrimitiveBinaryFormatter<E3AlarmType> Alarms_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E3AlarmType>();
            // Keys are E3AlarmType values, coded by the factory's UInt32 enum formatter. Each key
            // is paired with the DbData value formatter built just above.
            IDbBinaryFormatter Alarms_dictionaryFormatter = new DictionaryContainerBinaryFormatter<E3AlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, Alarms_enumFormatter, Alarms_alarmContainerDbDataFormatter);
            // Reads into the object's existing Alarms dictionary. The property itself is never
            // assigned.
            Alarms_dictionaryFormatter.Deserialize(dbObject.Alarms, reader, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter Errors_errorContainerFormatter = new ErrorContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            IDbBinaryFormatter Errors_errorContainerDbDataFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(this.m_primitiveFormatterFactory, Errors_errorContainerFormatter);
            IPrimitiveBinaryFormatter<E3ErrorType> Errors_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E3ErrorType>();
            // Errors uses the same structure as Alarms: E3ErrorType keys through the UInt32 enum
            // formatter and DbData<ErrorContainer> values. It is read only after Alarms.
            IDbBinaryFormatter Errors_dictionaryFormatter = new DictionaryContainerBinaryFormatter<E3ErrorType, DbData<ErrorContainer>>(this.m_primitiveFormatterFactory, Errors_enumFormatter, Errors_errorContainerDbDataFormatter);
            Errors_dictionaryFormatter.Deserialize(dbObject.Errors, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<byte> SpareBitG751_primitiveFormatter = this.m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            // One range formatter over a byte primitive serves both SpareBitG751 and its mask.
            IDbBinaryFormatter SpareBitG751_formatter = new DbDataValidRangeBinaryFormatter<byte>(this.m_primitiveFormatterFactory, SpareBitG751_primitiveFormatter);
            SpareBitG751_formatter.Deserialize(dbObject.SpareBitG751, reader, serializationConfiguration, polymorphicFormatter);
            // The mask is read after the value. Swapping these two lines here or in Serialize
            // would exchange the two fields on load.
            SpareBitG751_formatter.Deserialize(dbObject.SpareBitG751Mask, reader, serializationConfiguration, polymorphicFormatter);
        }
    
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbE3StatisticRx;
            if (dbObject == null)
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE3StatisticRx", obj.GetType())));
        
            // The parent part is written first so that Deserialize, which reads it first, finds it
            // at the start of the record.
            IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter Alarms_alarmContainerFormatter = new AlarmContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            IDbBinaryFormatter Alarms_alarmContainerDbDataFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(this.m_primitiveFormatterFactory, Alarms_alarmContainerFormatter);
            IPrimitiveBinaryFormatter<E3AlarmType> Alarms_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E3AlarmType>();
            IDbBinaryFormatter Alarms_dictionaryFormatter = new DictionaryContainerBinaryFormatter<E3AlarmType, DbData<AlarmContainer>>(this.m_primitiveFormatterFactory, Alarms_enumFormatter, Alarms_alarmContainerDbDataFormatter);
            // Writes the existing Alarms dictionary through the same formatter chain that
            // Deserialize rebuilds for reading.
            Alarms_dictionaryFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter Errors_errorContainerFormatter = new ErrorContainerBinaryFormatter(this.m_primitiveFormatterFactory);
            IDbBinaryFormatter Errors_errorContainerDbDataFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(this.m_primitiveFormatterFactory, Errors_errorContainerFormatter);
            IPrimitiveBinaryFormatter<E3ErrorType> Errors_enumFormatter = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E3ErrorType>();
            IDbBinaryFormatter Errors_dictionaryFormatter = new DictionaryContainerBinaryFormatter<E3ErrorType, DbData<ErrorContainer>>(this.m_primitiveFormatterFactory, Errors_enumFormatter, Errors_errorContainerDbDataFormatter);
            Errors_dictionaryFormatter.Serialize(dbObject.Errors, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<byte> SpareBitG751_primitiveFormatter = this.m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            IDbBinaryFormatter SpareBitG751_formatter = new DbDataValidRangeBinaryFormatter<byte>(this.m_primitiveFormatterFactory, SpareBitG751_primitiveFormatter);
            SpareBitG751_formatter.Serialize(dbObject.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
            // The mask is written last, after SpareBitG751, matching the read order.
            SpareBitG751_formatter.Serialize(dbObject.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
