/*
 * Converts a DbBasePathStatisticRx to and from the database binary stream by handing each part of
 * the object to a nested formatter in a fixed sequence. The base statistic fields go first,
 * through DbBaseStatisticBinaryFormatter. Then come the Alarms and Errors dictionaries, the Trace
 * string container, and the TraceFormat, TraceValidityStatus and PathSignalLabel values. Serialize
 * and Deserialize build the same chain of formatters and walk it in the same order, so a stream
 * written by one can be read back by the other. The class keeps only the primitive formatter
 * factory and the object ID; every nested formatter is built anew on each call.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using System;

    // Ralsanex.Protocol.Instrument.Framework
    using Ralsanex.Protocol.Instrument.Framework.Database;

    // Ralsanex.Protocol.Instrument.FrameworkTypes
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

    // Ralsanex.Protocol.Instrument.DatabaseTypes
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    // Ralsanex.Protocol.Instrument.TFSonetSdhTypes
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    // Ralsanex.Kernos.Framework.Core
    using Ralsanex.Kernos.Framework.Core;

    public class DbBasePathStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbBasePathStatisticRx>
    {
        /// <summary>
        /// Only passed on to DbBaseStatisticBinaryFormatter, which handles the base part of the
        /// object in both directions.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// Creates the primitive enum and boolean formatters and is handed to every nested
        /// formatter built here.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbBasePathStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked before either field is set, so a constructed instance
            // always holds non-null references.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;

        }

        /// <summary>
        /// Each of the three creation entry points returns a new empty DbBasePathStatisticRx, which
        /// Deserialize then fills in place.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBasePathStatisticRx();
        }

        DbBasePathStatisticRx IDbObjectFormatter<DbBasePathStatisticRx>.CreateDbObject()
        {
            return new DbBasePathStatisticRx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbBasePathStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(
            object obj,
            IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Whatever object comes in must be a DbBasePathStatisticRx, because every field after
            // the base part is reached through the cast reference.
            var casted = obj as DbBasePathStatisticRx;

            if (casted == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathStatisticRx", obj.GetType())));
            }

            // The base part is read first and from the uncast object, matching the position it has
            // in Serialize.
            IDbBinaryFormatter formatter1 = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatter1.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Alarms are stored as a dictionary whose keys use the factory's UInt32 enum formatter
            // and whose values are AlarmContainer items wrapped in DbData.
            IDbBinaryFormatter subTypeFormatter2 = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter valueFormatter2 = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, subTypeFormatter2);
            IPrimitiveBinaryFormatter<SdhPathAlarmType> enumFormatter2 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhPathAlarmType>();
            IDbBinaryFormatter formatter2 = new DictionaryContainerBinaryFormatter<SdhPathAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, enumFormatter2, valueFormatter2);
            // The existing Alarms dictionary is passed in and filled, so the property itself is
            // never reassigned here.
            formatter2.Deserialize(casted.Alarms, reader, serializationConfiguration, polymorphicFormatter);

            // Errors have the same dictionary shape as Alarms, with SdhPathErrorType keys and
            // DbData-wrapped ErrorContainer values.
            IDbBinaryFormatter subTypeFormatter4 = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter valueFormatter4 = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, subTypeFormatter4);
            IPrimitiveBinaryFormatter<SdhPathErrorType> enumFormatter4 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhPathErrorType>();
            IDbBinaryFormatter formatter4 = new DictionaryContainerBinaryFormatter<SdhPathErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, enumFormatter4, valueFormatter4);
            formatter4.Deserialize(casted.Errors, reader, serializationConfiguration, polymorphicFormatter);

            // Trace is a StringContainerT50 wrapped in a DbData container formatter, like the
            // dictionary values above.
            IDbBinaryFormatter dataFormatter6 = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter formatter6 = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, dataFormatter6);
            formatter6.Deserialize(casted.Trace, reader, serializationConfiguration, polymorphicFormatter);

            // TraceFormat and PathSignalLabel use the byte enum formatter, while the dictionary
            // keys use the UInt32 enum formatter. Changing either width would shift every field
            // read after it.
            IPrimitiveBinaryFormatter<TraceFormat> dataFormatter7 = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            IDbBinaryFormatter formatter7 = new DbDataBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, dataFormatter7);
            formatter7.Deserialize(casted.TraceFormat, reader, serializationConfiguration, polymorphicFormatter);

            // The validity flag sits between the trace format and the signal label, and it must
            // stay there in both methods.
            IPrimitiveBinaryFormatter<bool> dataFormatter8 = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter formatter8 = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, dataFormatter8);
            formatter8.Deserialize(casted.TraceValidityStatus, reader, serializationConfiguration, polymorphicFormatter);

            // PathSignalLabel is the last field. Any field added to the object has to be appended
            // at the same point in Serialize and here.
            IPrimitiveBinaryFormatter<PathSignalLabel> dataFormatter9 = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PathSignalLabel>();
            IDbBinaryFormatter formatter9 = new DbDataBinaryFormatter<PathSignalLabel>(m_primitiveFormatterFactory, dataFormatter9);
            formatter9.Deserialize(casted.PathSignalLabel, reader, serializationConfiguration, polymorphicFormatter);
        }
        
        void IDbBinaryFormatter.Serialize(
            object obj,
            IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // The same cast check as in Deserialize applies before any bytes are written.
            var casted = obj as DbBasePathStatisticRx;

            if (casted == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathStatisticRx", obj.GetType())));
            }

            // The base statistic is written first, so the stream begins with the same layout a
            // plain base statistic would have.
            IDbBinaryFormatter formatter1 = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatter1.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter subTypeFormatter2 = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter valueFormatter2 = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, subTypeFormatter2);
            IPrimitiveBinaryFormatter<SdhPathAlarmType> enumFormatter2 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhPathAlarmType>();
            IDbBinaryFormatter formatter2 = new DictionaryContainerBinaryFormatter<SdhPathAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, enumFormatter2, valueFormatter2);
            // Writes the Alarms dictionary with the same key and value formatters that Deserialize
            // uses to read it.
            formatter2.Serialize(casted.Alarms, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter subTypeFormatter4 = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter valueFormatter4 = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, subTypeFormatter4);
            IPrimitiveBinaryFormatter<SdhPathErrorType> enumFormatter4 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhPathErrorType>();
            IDbBinaryFormatter formatter4 = new DictionaryContainerBinaryFormatter<SdhPathErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, enumFormatter4, valueFormatter4);
            // The Errors dictionary follows Alarms directly. Swapping these two blocks in only one
            // method would make each dictionary be read as the other.
            formatter4.Serialize(casted.Errors, writer, serializationConfiguration, polymorphicFormatter);


            IDbBinaryFormatter dataFormatter6 = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter formatter6 = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, dataFormatter6);
            // Trace follows the two dictionaries, in the same slot Deserialize reads it from.
            formatter6.Serialize(casted.Trace, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<TraceFormat> dataFormatter7 = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
            IDbBinaryFormatter formatter7 = new DbDataBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, dataFormatter7);
            // TraceFormat uses the same byte enum formatter as on the read side. A different enum
            // width here would break every read that follows.
            formatter7.Serialize(casted.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> dataFormatter8 = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter formatter8 = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, dataFormatter8);
            // TraceValidityStatus goes through the factory's boolean formatter, wrapped in DbData
            // as on the read side.
            formatter8.Serialize(casted.TraceValidityStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<PathSignalLabel> dataFormatter9 = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PathSignalLabel>();
            IDbBinaryFormatter formatter9 = new DbDataBinaryFormatter<PathSignalLabel>(m_primitiveFormatterFactory, dataFormatter9);
            // Writing PathSignalLabel ends the object's data. The order of all the calls above
            // must stay identical to the order in Deserialize.
            formatter9.Serialize(casted.PathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
