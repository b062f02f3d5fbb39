/*
 * Converts a DbDs1FdlStatisticTx object to and from a binary stream. Both directions follow the
 * same fixed order: first the object's identity, through a DbObjectBinaryFormatter built with the
 * injected object ID, then PrmCounter, through a CounterContainer formatter wrapped in a
 * DbDataContainer formatter. Unlike the text formatter, the code writes no names, headers or
 * versions, so reading depends only on position, and Deserialize must consume fields in exactly
 * the order Serialize writes them.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1FdlStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1FdlStatisticTx>
    {
        /// <summary>
        /// Handed to DbObjectBinaryFormatter on every call, where it is used for the identity part
        /// of the stream.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbDs1FdlStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked at construction so that a null one fails here and not
            // midway through reading or writing a stream.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1FdlStatisticTx();
        }

        DbDs1FdlStatisticTx IDbObjectFormatter<DbDs1FdlStatisticTx>.CreateDbObject()
        {
            return new DbDs1FdlStatisticTx();
        }
        #endregion

        #region IDbBinaryFormatter
        /// <summary>
        /// Ignores the reader and returns an empty instance, which Deserialize then fills.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs1FdlStatisticTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1FdlStatisticTx dbDs1FdlStatisticTx = obj as DbDs1FdlStatisticTx;
            if (dbDs1FdlStatisticTx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticTx", obj.GetType())));
            }

            // DbObject (identity)
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The identity is read first because Serialize writes it first; this step must stay
            // ahead of the counter read.
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Counts
            IDbBinaryFormatter counterBinaryFormatter = new CounterContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter counterDbDataFormatter = new DbDataContainerBinaryFormatter<CounterContainer>(m_primitiveFormatterFactory, counterBinaryFormatter);
            // Fills the existing PrmCounter in place instead of assigning a new object, so
            // PrmCounter must already exist on the target.
            counterDbDataFormatter.Deserialize(dbDs1FdlStatisticTx.PrmCounter, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs1FdlStatisticTx dbDs1FdlStatisticTx = obj as DbDs1FdlStatisticTx;
            if (dbDs1FdlStatisticTx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlStatisticTx", obj.GetType())));
            }

            // DbObject (identity)
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Identity is written before the counters, matching the order Deserialize reads them
            // in.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Counts
            IDbBinaryFormatter counterBinaryFormatter = new CounterContainerBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter counterDbDataFormatter = new DbDataContainerBinaryFormatter<CounterContainer>(m_primitiveFormatterFactory, counterBinaryFormatter);
            // The same two-level formatter chain as in Deserialize writes PrmCounter, so the bytes
            // it produces can be read back by that method.
            counterDbDataFormatter.Serialize(dbDs1FdlStatisticTx.PrmCounter, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
