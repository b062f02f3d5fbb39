/*
 * Converts a DbDs3StatisticRx to and from the attribute-based text form by writing three named
 * sections: Parent, Alarms and Errors. Each section is opened with AddSerializerHeader carrying
 * its formatter's Version and closed with AddSerializerFooter. Parent holds the base statistic
 * fields, while Alarms and Errors hold the two dictionaries keyed by enum text. Deserialize looks
 * up each section by name within the given serializerInfo and skips any section it cannot find,
 * leaving that part of the object as it was. The formatter chains are rebuilt on every call from
 * the single stored factory.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbDs3StatisticRxTextFormatter : IDbObjectTextFormatter<DbDs3StatisticRx>
	{
        /// <summary>
        /// The only state this formatter holds; every nested formatter is built from it per call.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbDs3StatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

		#region IDbObjectFormatter Members

		/// <summary>
		/// Constant 1. It plays the same role as the child Version values that Serialize writes
		/// into each section header.
		/// </summary>
		public uint Version
		{
			get
			{
				return 1;
			}
		}
	
		/// <summary>
		/// Both CreateDbObject implementations and CreateObject return a fresh, unfilled
		/// DbDs3StatisticRx.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs3StatisticRx();
        }

        #endregion

        #region IDbObjectFormatter<DbDs3StatisticRx> Members

        DbDs3StatisticRx IDbObjectFormatter<DbDs3StatisticRx>.CreateDbObject()
        {
            return new DbDs3StatisticRx();
        }
        
        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Neither reader nor serializerInfo is used here; the object is filled later by
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs3StatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong type becomes an InvalidCastException naming the actual type. A null obj
            // fails earlier at obj.GetType() with a NullReferenceException.
            DbDs3StatisticRx newObj = obj as DbDs3StatisticRx;

            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3StatisticRx", obj.GetType())));
            }

            IDbTextFormatter dbBaseStatistic = new Framework.Database.DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);

            // Reused as the out target of all three lookups. Each FindSerializer call overwrites
            // it, so it only ever describes the section just found.
            AttributeReader.SerializerInfo childInfo;

            // Without a Parent section, the base statistic fields keep whatever values the object
            // already has.
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                dbBaseStatistic.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The alarm chain is built even when the Alarms section is absent; only its use
            // depends on the lookup.
            IDbTextFormatter alarmContainerFormatter = new FrameworkTypes.Database.AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbdataAlarmContainer = new DbDataContainerTextFormatter<FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            // Keys are parsed by the enum text formatter here, whereas the binary form stores them
            // as UInt32.
            IPrimitiveTextFormatter<Ds3AlarmType> alarmEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3AlarmType>();
            IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<Ds3AlarmType, DbData<FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmEnumFormatter, dbdataAlarmContainer); 

            if (reader.FindSerializer("Alarms", serializerInfo, out childInfo))
            {
                // Alarms is passed as the target, so the existing dictionary is filled in place
                // rather than replaced.
                alarmsFormatter.Deserialize(newObj.Alarms, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter errorContainerFormatter = new FrameworkTypes.Database.ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbdataErrorContainer = new DbDataContainerTextFormatter<FrameworkTypes.Database.ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveTextFormatter<Ds3ErrorType> errorEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3ErrorType>();
            IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<Ds3ErrorType, DbData<FrameworkTypes.Database.ErrorContainer>>(m_primitiveFormatterFactory, errorEnumFormatter, dbdataErrorContainer); 

            // An absent Errors section leaves the Errors dictionary untouched.
            if (reader.FindSerializer("Errors", serializerInfo, out childInfo))
            {
                errorsFormatter.Deserialize(newObj.Errors, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3StatisticRx newObj = obj as DbDs3StatisticRx;

            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3StatisticRx", obj.GetType())));
            }
            
            // Each name given to AddSerializerHeader must equal the one Deserialize passes to
            // FindSerializer, or that part is skipped on reading.
            IDbTextFormatter dbBaseStatistic = new Framework.Database.DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The header records the base formatter's own Version, not this formatter's constant
            // 1.
            writer.AddSerializerHeader("Parent", dbBaseStatistic.Version);
            dbBaseStatistic.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // The footer closes the Parent section before the Alarms section opens.
            writer.AddSerializerFooter();

            IDbTextFormatter alarmContainerFormatter = new FrameworkTypes.Database.AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbdataAlarmContainer = new DbDataContainerTextFormatter<FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
            IPrimitiveTextFormatter<Ds3AlarmType> alarmEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3AlarmType>();
            IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<Ds3AlarmType, DbData<FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmEnumFormatter, dbdataAlarmContainer); 
            // The Alarms header carries the dictionary formatter's Version, and the footer written
            // after the entries closes that section.
            writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
            alarmsFormatter.Serialize(newObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter errorContainerFormatter = new FrameworkTypes.Database.ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter dbdataErrorContainer = new DbDataContainerTextFormatter<FrameworkTypes.Database.ErrorContainer>(m_primitiveFormatterFactory, errorContainerFormatter);
            IPrimitiveTextFormatter<Ds3ErrorType> errorEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3ErrorType>();
            IDbTextFormatter errorsFormatter = new DictionaryContainerTextFormatter<Ds3ErrorType, DbData<FrameworkTypes.Database.ErrorContainer>>(m_primitiveFormatterFactory, errorEnumFormatter, dbdataErrorContainer); 
            // The Errors section is written last, framed in the same header-and-footer pattern as
            // the two sections before it.
            writer.AddSerializerHeader("Errors", errorsFormatter.Version);
            errorsFormatter.Serialize(newObj.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

    #endregion
    }
}
