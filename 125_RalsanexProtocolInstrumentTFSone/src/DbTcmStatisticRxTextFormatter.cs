/*
 * Reads and writes a DbTcmStatisticRx as text, split into four named sections: Parent for the base
 * statistic fields, then Alarms, Errors and ReceivedApid. Serialize wraps each part in a header
 * carrying the section name and the nested formatter's Version, and closes it with a footer.
 * Deserialize looks each section up by name under the serializer info it is given and passes the
 * found info to the nested formatter. Because lookup is by name, a section that is not found is
 * skipped and that part stays as CreateObject produced it. The nested formatter trees are rebuilt
 * on every call from the shared text formatter factory.
 */
using System;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// @ingroup TFSonetSdh
    public class DbTcmStatisticRxTextFormatter : IDbObjectTextFormatter<DbTcmStatisticRx>
    {
        /// <summary>
        /// Passed to every nested formatter built in Serialize and Deserialize; it also supplies
        /// the enum key formatters.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbTcmStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Unlike the binary formatter, no object ID is taken or needed here.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter<DbTcmStatisticRx> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTcmStatisticRx();
        }

        DbTcmStatisticRx IDbObjectFormatter<DbTcmStatisticRx>.CreateDbObject()
        {
            return new DbTcmStatisticRx();
        }

        #endregion

        #region IDbTextFormatter Members

	    /// <summary>
	    /// Neither reader nor serializerInfo is used; Deserialize fills the new instance
	    /// afterwards.
	    /// </summary>
	    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbTcmStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmStatisticRx dbTcmStat = obj as DbTcmStatisticRx;
            if (dbTcmStat == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmStatisticRx", obj.GetType())));
            }
            
            // nextInfo is reused for all four lookups; each FindSerializer call sets it before its
            // branch uses it.
            IDbTextFormatter dbBaseStatisticFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
	        AttributeReader.SerializerInfo nextInfo;
	        // The names looked up must match the header names Serialize writes; renaming a section
	        // in one method but not the other would make Deserialize skip that section without
	        // error.
	        if (reader.FindSerializer("Parent", serializerInfo, out nextInfo))
	        {
	            dbBaseStatisticFormatter.Deserialize(obj, reader, nextInfo, serializationConfiguration, polymorphicFormatter);
	        }

            IDbTextFormatter alarmFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbAlarmContainerFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);
            // Keys are TcmAlarmType values written through the factory's enum text formatter,
            // where the binary formatter uses a UInt32 encoding.
            IPrimitiveTextFormatter<TcmAlarmType> tcmAlarmFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TcmAlarmType>();
            // The alarm formatter chain is built even when no Alarms section is found.
            IDbTextFormatter dbTcmAlarmsFormatter = new DictionaryContainerTextFormatter<TcmAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, tcmAlarmFormatter, dbAlarmContainerFormatter);
	        if (reader.FindSerializer("Alarms", serializerInfo, out nextInfo))
	        {
		        // Fills the existing Alarms object in place rather than assigning a new one.
		        dbTcmAlarmsFormatter.Deserialize(dbTcmStat.Alarms, reader, nextInfo, serializationConfiguration, polymorphicFormatter); 
	        }

            IDbTextFormatter errorFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbErrorContainerFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            IPrimitiveTextFormatter<TcmErrorType> tcmErrorFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TcmErrorType>();
            IDbTextFormatter dbTcmErrorsFormatter = new DictionaryContainerTextFormatter<TcmErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, tcmErrorFormatter, dbErrorContainerFormatter);
	        // Same pattern as Alarms: the Errors dictionary is filled only if an Errors section is
	        // present.
	        if (reader.FindSerializer("Errors", serializerInfo, out nextInfo))
	        {
		        dbTcmErrorsFormatter.Deserialize(dbTcmStat.Errors, reader, nextInfo, serializationConfiguration, polymorphicFormatter);
	        }

            IDbTextFormatter apidContainerFormatter = new ApidContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbApidContainerFormatter = new DbDataContainerTextFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
	        // ReceivedApid is a single DbData<ApidContainer> rather than a dictionary, so no key
	        // formatter is built for it.
	        if (reader.FindSerializer("ReceivedApid", serializerInfo, out nextInfo))
	        {
	            dbApidContainerFormatter.Deserialize(dbTcmStat.ReceivedApid, reader, nextInfo, serializationConfiguration, polymorphicFormatter);
            }

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTcmStatisticRx dbTcmStat = obj as DbTcmStatisticRx;
            if (dbTcmStat == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbTcmStatisticRx", obj.GetType())));
            }

            IDbTextFormatter dbBaseStatisticFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each header is closed by AddSerializerFooter after the nested Serialize call; the
            // header records the nested formatter's Version, not this class's.
            writer.AddSerializerHeader("Parent", dbBaseStatisticFormatter.Version);
            dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter alarmFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbAlarmContainerFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmFormatter);
            IPrimitiveTextFormatter<TcmAlarmType> tcmAlarmFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TcmAlarmType>();
            IDbTextFormatter dbTcmAlarmsFormatter = new DictionaryContainerTextFormatter<TcmAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, tcmAlarmFormatter, dbAlarmContainerFormatter);
            // Sections are written in a fixed order, but Deserialize finds them by name rather
            // than by position.
            writer.AddSerializerHeader("Alarms", dbTcmAlarmsFormatter.Version);
            dbTcmAlarmsFormatter.Serialize(dbTcmStat.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter errorFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbErrorContainerFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            IPrimitiveTextFormatter<TcmErrorType> tcmErrorFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TcmErrorType>();
            IDbTextFormatter dbTcmErrorsFormatter = new DictionaryContainerTextFormatter<TcmErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, tcmErrorFormatter, dbErrorContainerFormatter);
            writer.AddSerializerHeader("Errors", dbTcmErrorsFormatter.Version);
            dbTcmErrorsFormatter.Serialize(dbTcmStat.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter apidContainerFormatter = new ApidContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbApidContainerFormatter = new DbDataContainerTextFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
            writer.AddSerializerHeader("ReceivedApid", dbApidContainerFormatter.Version);
            dbApidContainerFormatter.Serialize(dbTcmStat.ReceivedApid, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        /// <summary>
        /// Version of this formatter's own layout, available to a parent that writes it into a
        /// header as this class does for its nested formatters; it is 1 here and Deserialize does
        /// not check it.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        #endregion
    }
}
