/*
 * Reads and writes a DbExpertModeStatistic as binary by chaining smaller formatters. The base
 * statistic part goes first through DbBaseStatisticBinaryFormatter, then the GlobalVerdict byte
 * value, then BaseCriteriaVerdictMap as a dictionary from Criteria to byte values. Serialize and
 * Deserialize build the same chain of formatters and walk the fields in the same order, so the
 * reader consumes exactly what the writer produced. The stored factory and object ID are used only
 * to build those nested formatters on each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{

		public class DbExpertModeStatisticBinaryFormatter: IDbObjectBinaryFormatter<DbExpertModeStatistic>
		{
            /// <summary>
            /// Handed on to the base statistic formatter on each call; this class does not use it
            /// otherwise.
            /// </summary>
            private readonly IDbObjectID m_dbObjectID;
            private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
            
            /// <summary>
            /// Both dependencies are checked with Guard.ThrowIfParamNull before they are stored.
            /// </summary>
            public DbExpertModeStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
            {
                Guard.ThrowIfParamNull(objectID, "objectID");
                Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
                m_dbObjectID = objectID;
                m_primitiveFormatterFactory = primitiveFormatterFactory;
            }

			#region IDbObjectBinaryFormatter<DbExpertModeStatistic> Members

			IDbObject IDbObjectFormatter.CreateDbObject()
			{
				return new DbExpertModeStatistic();
			}

			DbExpertModeStatistic IDbObjectFormatter<DbExpertModeStatistic>.CreateDbObject()
			{
				return new DbExpertModeStatistic();
			}

			#endregion

			#region IDbBinaryFormatter Members

			/// <summary>
			/// The reader is not consulted: a fresh, empty DbExpertModeStatistic is returned, and
			/// Deserialize fills it afterwards.
			/// </summary>
			object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
			{
				return new DbExpertModeStatistic();
			}

			void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
				// An object of another type is reported through Guard.Throw with an
				// InvalidCastException naming the actual type.
				var dbExpertModeStatistic = obj as DbExpertModeStatistic;
				if(null == dbExpertModeStatistic)
                {
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExpertModeStatistic", obj.GetType())));
                }

                // The base statistic part comes first in the stream and must be read before the
                // verdict fields, matching the order in Serialize.
                IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                dbBaseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

                IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
                IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
                // GlobalVerdict is filled in place: the existing object is handed to the formatter
                // and the property itself is not reassigned.
                dbDataFormatter.Deserialize(dbExpertModeStatistic.GlobalVerdict, reader, serializationConfiguration, polymorphicFormatter);

                IPrimitiveBinaryFormatter<Criteria> criteriFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Criteria>();
                // The map reuses the DbData<byte> formatter for its values, while keys go through
                // the factory's UInt32 enum formatter for Criteria.
                IDbBinaryFormatter criteriaDbDataFormatter = new DictionaryContainerBinaryFormatter<Criteria, DbData<byte>>(m_primitiveFormatterFactory, criteriFormatter, dbDataFormatter);
                criteriaDbDataFormatter.Deserialize(dbExpertModeStatistic.BaseCriteriaVerdictMap, reader, serializationConfiguration, polymorphicFormatter);
			}

			void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
				var dbExpertModeStatistic = obj as DbExpertModeStatistic;
				if(null == dbExpertModeStatistic)
                {
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExpertModeStatistic", obj.GetType())));
                }

                IDbBinaryFormatter dbBaseStatisticFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                // Writes in the same three steps as Deserialize reads them; reordering either
                // method alone would make the reader consume the wrong fields.
                dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                
                IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
                IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
                dbDataFormatter.Serialize(dbExpertModeStatistic.GlobalVerdict, writer, serializationConfiguration, polymorphicFormatter);

                IPrimitiveBinaryFormatter<Criteria> criteriFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Criteria>();
                IDbBinaryFormatter criteriaDbDataFormatter = new DictionaryContainerBinaryFormatter<Criteria, DbData<byte>>(m_primitiveFormatterFactory, criteriFormatter, dbDataFormatter);
                criteriaDbDataFormatter.Serialize(dbExpertModeStatistic.BaseCriteriaVerdictMap, writer, serializationConfiguration, polymorphicFormatter);

			}

			#endregion
		}
}
