/*
 * Reads and writes a DbOpticLaneLaserStatisticTx as binary. The base statistic fields are handled
 * first by DbBaseStatisticBinaryFormatter, then the two doubles WaveLength and LaserPower follow.
 * No field names or tags are written, so the order of the calls is the whole format. Deserialize
 * must consume fields in exactly the order Serialize writes them.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using Framework.Database;
    using TFConnectorTypes;
    using DatabaseTypes;
    using Kernos.Framework.Core;

    /// <summary>
    /// Binary serializer
    /// </summary>
    public class DbOpticLaneLaserStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbOpticLaneLaserStatisticTx>
    {
        /// <summary>
        /// Kept only to hand on to the parent formatter and to build the double formatter for each
        /// call.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        /// <summary>
        /// Used here only by the parent formatter; this class never reads it itself.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        public DbOpticLaneLaserStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked at construction, so the serialize paths can use them
            // without checks.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticTx();
        }

        DbOpticLaneLaserStatisticTx IDbObjectFormatter<DbOpticLaneLaserStatisticTx>.CreateDbObject()
        {
            return new DbOpticLaneLaserStatisticTx();
        }

        /// <summary>
        /// The reader is not consulted: the returned instance is empty until Deserialize fills it
        /// in place.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpticLaneLaserStatisticTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A wrong type is rejected through Guard.Throw with an InvalidCastException before any
            // bytes are read.
            DbOpticLaneLaserStatisticTx typed = obj as DbOpticLaneLaserStatisticTx;
            if (typed == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticTx", obj.GetType())));

            // The base statistic fields come first in the stream, so the reader has to be advanced
            // past them before the doubles can be read.
            IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> primitiveDoubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            // The same wrapper is reused for both doubles, because each call gets its target value
            // as an argument.
            IDbBinaryFormatter dbPrimitiveFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, primitiveDoubleFormatter);

            // WaveLength is read before LaserPower to match the write order in Serialize; swapping
            // either pair would silently exchange the two values.
            dbPrimitiveFormatter.Deserialize(typed.WaveLength, reader, serializationConfiguration, polymorphicFormatter);
            dbPrimitiveFormatter.Deserialize(typed.LaserPower, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneLaserStatisticTx typed = obj as DbOpticLaneLaserStatisticTx;
            if (typed == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserStatisticTx", obj.GetType())));

            IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The parent's bytes are written before this type's own fields, which mirrors the read
            // order in Deserialize.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> primitiveDoubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter dbPrimitiveFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, primitiveDoubleFormatter);

            dbPrimitiveFormatter.Serialize(typed.WaveLength, writer, serializationConfiguration, polymorphicFormatter);
            dbPrimitiveFormatter.Serialize(typed.LaserPower, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
