/*
 * Reads and writes a DbExpertModeStatistic in the attribute-based text form. Serialize writes
 * three named sections, Parent for the base statistic, GlobalVerdict and BaseCriteriaVerdictMap,
 * each opened by AddSerializerHeader with the nested formatter's Version and closed by
 * AddSerializerFooter. Deserialize looks each section up by the same name with FindSerializer and
 * runs the matching nested formatter only when that section is found, so a section is paired with
 * its field by name.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
		public class DbExpertModeStatisticTextFormatter : IDbObjectTextFormatter<DbExpertModeStatistic>
		{
        	#region Data Members

			/// <summary>
			/// Source of the primitive text formatters used to build the nested formatters on each
			/// call.
			/// </summary>
			private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

			#endregion

			#region Constructors

			public DbExpertModeStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
			{
                Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
                m_primitiveFormatterFactory = primitiveFormatterFactory;
			}

			#endregion

			#region IDbObjectTextFormatter<DbExpertModeStatistic> Members

			IDbObject IDbObjectFormatter.CreateDbObject()
			{
				return new DbExpertModeStatistic();
			}

			DbExpertModeStatistic IDbObjectFormatter<DbExpertModeStatistic>.CreateDbObject()
			{
				return new DbExpertModeStatistic();
			}

			#endregion

			#region IDbTextFormatter Members

			/// <summary>
			/// Ignores the reader and serializer info; returns an empty object that Deserialize
			/// later fills.
			/// </summary>
			object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
			{
				return new DbExpertModeStatistic();
			}

			void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
                var dbExpertModeStatistic = obj as DbExpertModeStatistic;
				if(null == dbExpertModeStatistic)
                {
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExpertModeStatistic", obj.GetType())));
                }

                IDbTextFormatter dbBaseStatisticTextFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
                // Reused for each lookup; FindSerializer sets it to the info of the named section,
                // which is then handed to that section's formatter.
                AttributeReader.SerializerInfo currentTextFormatter;
                // A missing Parent section is skipped, leaving the base statistic fields of the
                // object untouched.
                if (reader.FindSerializer("Parent", serializerInfo, out currentTextFormatter))
                {
                    dbBaseStatisticTextFormatter.Deserialize(obj, reader, currentTextFormatter, serializationConfiguration, polymorphicFormatter);
                }

                IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
                IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
                // These section names must match the header names written by Serialize; a renamed
                // section would be skipped on read rather than failing.
                if (reader.FindSerializer("GlobalVerdict", serializerInfo, out currentTextFormatter))
                {
                    dbDataFormatter.Deserialize(dbExpertModeStatistic.GlobalVerdict, reader, currentTextFormatter, serializationConfiguration, polymorphicFormatter);
                }

                IPrimitiveTextFormatter<Criteria> criteriFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Criteria>();
                // Values reuse the DbData<byte> text formatter, and keys use the factory's enum
                // text formatter for Criteria instead of the UInt32 form used in binary.
                IDbTextFormatter criteriaDbDataFormatter = new DictionaryContainerTextFormatter<Criteria,DbData<byte>>(m_primitiveFormatterFactory, criteriFormatter, dbDataFormatter);
                if (reader.FindSerializer("BaseCriteriaVerdictMap", serializerInfo, out currentTextFormatter))
                {
                    criteriaDbDataFormatter.Deserialize(dbExpertModeStatistic.BaseCriteriaVerdictMap, reader, currentTextFormatter, serializationConfiguration, polymorphicFormatter);
                }
			}

			void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
                var dbExpertModeStatistic = obj as DbExpertModeStatistic;
				if(null == dbExpertModeStatistic)
                {
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExpertModeStatistic", obj.GetType())));
                }
                
                IDbTextFormatter dbBaseStatisticTextFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
                // Each header records the nested formatter's Version next to the section name, and
                // each footer closes that section before the next header starts.
                writer.AddSerializerHeader("Parent", dbBaseStatisticTextFormatter.Version);
                dbBaseStatisticTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
                IDbTextFormatter dbDataFormatter = new DbDataTextFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
                writer.AddSerializerHeader("GlobalVerdict", dbDataFormatter.Version);
                dbDataFormatter.Serialize(dbExpertModeStatistic.GlobalVerdict, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                IPrimitiveTextFormatter<Criteria> criteriFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Criteria>();
                IDbTextFormatter criteriaDbDataFormatter = new DictionaryContainerTextFormatter<Criteria, DbData<byte>>(m_primitiveFormatterFactory, criteriFormatter, dbDataFormatter);
                // The dictionary formatter's own Version goes into this header, not the Version of
                // this class.
                writer.AddSerializerHeader("BaseCriteriaVerdictMap", criteriaDbDataFormatter.Version);
                criteriaDbDataFormatter.Serialize(dbExpertModeStatistic.BaseCriteriaVerdictMap, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
			}

            /// <summary>
            /// Always 1; this is the value read through IDbTextFormatter.Version when this
            /// formatter is nested, as Serialize does with its own nested formatters.
            /// </summary>
            public uint Version
            {
                get { return 1; }
            }

			#endregion
		}
}
