/*
 * Converts a DbFrequencyTx to and from binary in a fixed order: base DbObject fields, the
 * FrequencyTx double, the FrequencyOffsetTx valid-range double, then the FrequencyOffsetStatus
 * boolean. Each Serialize or Deserialize call builds its own sub-formatters from the injected
 * primitive factory, which is the only state the class keeps. The stream carries no field names,
 * so both methods must list the members in the same order, or a written stream reads back into the
 * wrong members.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Kernos.Framework.Core;

    public class DbFrequencyTxBinaryFormatter : IDbObjectBinaryFormatter<DbFrequencyTx>
    {
        /// <summary>
        /// Null is rejected in the constructor, so the serialization methods use the factory
        /// without further checks.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #region Constructor

        public DbFrequencyTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter Implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbFrequencyTx();
        }

        DbFrequencyTx IDbObjectFormatter<DbFrequencyTx>.CreateDbObject()
        {
            return new DbFrequencyTx();
        }

        #endregion

        #region IDbBinaryFormatter Implementation

        /// <summary>
        /// The DbFrequencyTx constructor already creates all three members, so the empty instance
        /// returned here is ready for Deserialize to fill in place. The reader is not used.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbFrequencyTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A mismatched object type is passed to Guard.Throw as an InvalidCastException that
            // names the actual type.
            DbFrequencyTx dbFrequencyTx = obj as DbFrequencyTx;
            if (dbFrequencyTx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbFrequencyTx", obj.GetType())));
            }


            // Base DbObject data is read first, into the same instance, before any frequency
            // member.
            IDbBinaryFormatter objectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleBinaryFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();

            IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, doubleBinaryFormatter);
            dataFormatter.Deserialize(dbFrequencyTx.FrequencyTx, reader, serializationConfiguration, polymorphicFormatter);
           
            // The valid-range formatter reuses the double primitive formatter made for
            // FrequencyTx. It reads into the existing FrequencyOffsetTx instance rather than
            // creating a new one.
            IDbBinaryFormatter dataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory,
                doubleBinaryFormatter);

            dataValidRangeFormatter.Deserialize(dbFrequencyTx.FrequencyOffsetTx, reader, serializationConfiguration, polymorphicFormatter);


            // The boolean status comes last in the stream and needs its own primitive formatter
            // inside a DbData<bool> wrapper.
            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter dataFormatterBool = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            dataFormatterBool.Deserialize(dbFrequencyTx.FrequencyOffsetStatus, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbFrequencyTx dbFrequencyTx = obj as DbFrequencyTx;
            if (dbFrequencyTx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbFrequencyTx", obj.GetType())));
            }


            // Writing follows the same four steps as Deserialize. If the order changes in only one
            // of the two methods, a stream written by one can no longer be read by the other.
            IDbBinaryFormatter objectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleBinaryFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();

            IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, doubleBinaryFormatter);
            dataFormatter.Serialize(dbFrequencyTx.FrequencyTx, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter dataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory,
                doubleBinaryFormatter);

            dataValidRangeFormatter.Serialize(dbFrequencyTx.FrequencyOffsetTx, writer, serializationConfiguration, polymorphicFormatter);


            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter dataFormatterBool = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
            dataFormatterBool.Serialize(dbFrequencyTx.FrequencyOffsetStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
