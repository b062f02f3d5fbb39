/*
 * Converts a DbElecConnStatisticTx to and from a binary stream with the same structure as its
 * receive-side counterpart, but with far fewer fields. After the base statistic part, both
 * directions handle OutputStatus, then Frequency and NominalFrequency. All three use the plain
 * DbData wrapper, including the ulong fields that the Rx formatter encodes with a valid-range
 * wrapper, so Tx and Rx records are not interchangeable. Nested formatters are rebuilt on each
 * call from the stored factory.
 */
using System;
using CommonFramework = Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbElecConnStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbElecConnStatisticTx>
    {
        #region Member Variables

        /// <summary>
        /// Used only by the base statistic formatter built inside Serialize and Deserialize.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Rejects a null factory or object ID up front, so later calls can use both fields without
        /// checking.
        /// </summary>
        public DbElecConnStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull(objectID, "objectID");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion


        #region IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnStatisticTx();
        }

        DbElecConnStatisticTx IDbObjectFormatter<DbElecConnStatisticTx>.CreateDbObject()
        {
            return new DbElecConnStatisticTx();
        }

        #endregion

        #region IDbBinaryFormatter

        /// <summary>
        /// Returns a new, empty statistic without reading from the stream, leaving every byte for
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbElecConnStatisticTx();
        }

        /// <summary>
        /// Reads into an existing instance; the order of the base part, then status, then the two
        /// frequencies must match Serialize.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var statistic = obj as DbElecConnStatisticTx;
            if (statistic == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnStatisticTx", obj.GetType())));

            // Deserialize all DbObject parent of this object
            IDbBinaryFormatter dbBaseStatisticFormatter = new CommonFramework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // OutputStatus is the first Tx-specific field, read right after the base statistic
            // data.
            boolDataFormatter.Deserialize(statistic.OutputStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ulong> ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            // One formatter reads both ulong fields in turn, first Frequency and then
            // NominalFrequency.
            IDbBinaryFormatter ulongDataFormatter = new DbDataBinaryFormatter<ulong>(m_primitiveFormatterFactory, ulongFormatter);
            ulongDataFormatter.Deserialize(statistic.Frequency, reader, serializationConfiguration, polymorphicFormatter);
            ulongDataFormatter.Deserialize(statistic.NominalFrequency, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirrors Deserialize: if a field is added here, the matching read must be added there at
        /// the same position.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var statistic = obj as DbElecConnStatisticTx;
            if (statistic == null)
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnStatisticTx", obj.GetType())));

            // Serialize the DbBaseStatistic information
            IDbBinaryFormatter dbBaseStatisticFormatter = new CommonFramework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbBaseStatisticFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // Written before the frequencies, matching where Deserialize expects the status value.
            boolDataFormatter.Serialize(statistic.OutputStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ulong> ulongFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            // Plain DbData wrapper, not the valid-range variant, matching the Tx read side rather
            // than the Rx layout.
            IDbBinaryFormatter ulongDataFormatter = new DbDataBinaryFormatter<ulong>(m_primitiveFormatterFactory, ulongFormatter);
            ulongDataFormatter.Serialize(statistic.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            ulongDataFormatter.Serialize(statistic.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
