/*
 * Converts DbE3Injection objects to and from an attribute format made of named sections. Serialize
 * writes each section between AddSerializerHeader, which takes the section name and the
 * sub-formatter's Version, and AddSerializerFooter. It writes Parent first, for the inherited
 * injection fields via DbBaseInjectionTextFormatter, then AlarmType, ManualErrorType,
 * AutomatedErrorType, SpareBitG751 and SpareBitG751Mask. Deserialize looks up each section by the
 * same name with FindSerializer and fills the matching field only when the section is found.
 * Primitive formatters come from the factory given to the constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE3InjectionTextFormatter : IDbObjectTextFormatter<DbE3Injection>
    {
        /// <summary>
        /// Supplies the enum and byte text formatters, and is passed on to the base and wrapper
        /// formatters.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbE3InjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation methods return a new DbE3Injection with default contents; in text
        /// form, any section missing from the input leaves its field as created here.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE3Injection();
        }

        DbE3Injection IDbObjectFormatter<DbE3Injection>.CreateDbObject()
        {
            return new DbE3Injection();
        }

        #region IDbTextFormatter Members

        /// <summary>
        /// Neither the reader nor serializerInfo is read; the object is filled in only later by
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE3Injection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Input of the wrong type is reported through Guard.Throw as an InvalidCastException
            // naming its runtime type.
            DbE3Injection dbParam = obj as DbE3Injection;
            if (dbParam == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE3Injection", obj.GetType())));
            }

            // This out variable is shared and overwritten by each FindSerializer call; the brace
            // blocks below only scope the formatter locals, so names such as
            // DataValidListFormatter can be reused.
            AttributeReader.SerializerInfo attributeInfo;
            {
                IDbTextFormatter dbBaseInjectionFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
                // The section names searched for must match the ones Serialize writes exactly; a
                // section under any other name is skipped on read without raising an error.
                if (reader.FindSerializer("Parent", serializerInfo, out attributeInfo))
                {
                    dbBaseInjectionFormatter.Deserialize(obj, reader, attributeInfo, serializationConfiguration, polymorphicFormatter);
                }
            }
            {
                IPrimitiveTextFormatter<E3AlarmType> E3AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E3AlarmType>();

                IDbTextFormatter DataValidListFormatter = new DbDataValidListTextFormatter<E3AlarmType>(m_primitiveFormatterFactory, E3AlarmTypeFormatter);
                if (reader.FindSerializer("AlarmType", serializerInfo, out attributeInfo))
                {
                    DataValidListFormatter.Deserialize(dbParam.AlarmType, reader, attributeInfo, serializationConfiguration, polymorphicFormatter);
                }
            }
            {
                IPrimitiveTextFormatter<E3ErrorType> E3ErrorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E3ErrorType>();

                // One E3ErrorType wrapper serves both error-type sections; each is looked up
                // separately, so either can be absent without affecting the other.
                IDbTextFormatter DataValidListFormatter = new DbDataValidListTextFormatter<E3ErrorType>(m_primitiveFormatterFactory, E3ErrorTypeFormatter);
                if (reader.FindSerializer("ManualErrorType", serializerInfo, out attributeInfo))
                {
                    DataValidListFormatter.Deserialize(dbParam.ManualErrorType, reader, attributeInfo, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out attributeInfo))
                {
                    DataValidListFormatter.Deserialize(dbParam.AutomatedErrorType, reader, attributeInfo, serializationConfiguration, polymorphicFormatter);
                }
            }
            {
                IPrimitiveTextFormatter<byte> ByteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();

                // One byte range wrapper serves both spare-bit sections; if SpareBitG751 is found
                // but SpareBitG751Mask is not, only the first field changes.
                IDbTextFormatter DataValidRangeFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, ByteFormatter);
                if (reader.FindSerializer("SpareBitG751", serializerInfo, out attributeInfo))
                {
                    DataValidRangeFormatter.Deserialize(dbParam.SpareBitG751, reader, attributeInfo, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("SpareBitG751Mask", serializerInfo, out attributeInfo))
                {
                    DataValidRangeFormatter.Deserialize(dbParam.SpareBitG751Mask, reader, attributeInfo, serializationConfiguration, polymorphicFormatter);
                }
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE3Injection dbParam = obj as DbE3Injection;
            if (dbParam == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE3Injection", obj.GetType())));
            }

            {
                IDbTextFormatter dbBaseInjectionFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
                // The header records the base formatter's Version next to the section name; this
                // class's Deserialize does not check it and only passes the found section on.
                writer.AddSerializerHeader("Parent", dbBaseInjectionFormatter.Version);
                dbBaseInjectionFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<E3AlarmType> E3AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E3AlarmType>();

                IDbTextFormatter DataValidListFormatter = new DbDataValidListTextFormatter<E3AlarmType>(m_primitiveFormatterFactory, E3AlarmTypeFormatter);
                // Each header is paired with AddSerializerFooter before the next section starts;
                // sections are written in a fixed order, while Deserialize finds them by name.
                writer.AddSerializerHeader("AlarmType", DataValidListFormatter.Version);
                DataValidListFormatter.Serialize(dbParam.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<E3ErrorType> E3ErrorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E3ErrorType>();

                IDbTextFormatter DataValidListFormatter = new DbDataValidListTextFormatter<E3ErrorType>(m_primitiveFormatterFactory, E3ErrorTypeFormatter);
                writer.AddSerializerHeader("ManualErrorType", DataValidListFormatter.Version);
                DataValidListFormatter.Serialize(dbParam.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                // The same wrapper instance, and therefore the same Version, is used for both
                // error-type sections.
                writer.AddSerializerHeader("AutomatedErrorType", DataValidListFormatter.Version);
                DataValidListFormatter.Serialize(dbParam.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
            {
                IPrimitiveTextFormatter<byte> ByteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();

                IDbTextFormatter DataValidRangeFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, ByteFormatter);
                writer.AddSerializerHeader("SpareBitG751", DataValidRangeFormatter.Version);
                DataValidRangeFormatter.Serialize(dbParam.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                // This is the last section written; adding a field means adding both a section
                // here and a matching FindSerializer lookup in Deserialize.
                writer.AddSerializerHeader("SpareBitG751Mask", DataValidRangeFormatter.Version);
                DataValidRangeFormatter.Serialize(dbParam.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
        }

        #endregion

        /// <summary>
        /// Fixed at 1; this is the value a containing formatter can put in its own section header,
        /// the same way the sub-formatters' Version is written here.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
