/*
 * Converts a DbDs3SignalAutoDetectStatisticRx to and from the binary form. The generic signal
 * auto-detect statistic fields come first, followed by AutoDetectedFraming as a Ds3Framing value.
 * The binary form has no named sections, so the parts are positional, and Deserialize must read
 * them in exactly the order Serialize writes them. The object ID and primitive factory given at
 * construction are passed to the nested base formatter on every call. The framing value is encoded
 * with the factory's enum-byte formatter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs3SignalAutoDetectStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs3SignalAutoDetectStatisticRx>
    {
        /// <summary>
        /// Used only to construct the nested base-statistic formatter, which takes the same object
        /// ID.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbDs3SignalAutoDetectStatisticRxBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
            IDbObjectID objectID)
        {
            // Both dependencies are checked here, so later calls can pass them on without testing
            // them again.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbDs3SignalAutoDetectStatisticRx> Members

        /// <summary>
        /// Each CreateDbObject overload returns a new, empty statistic for the caller to fill.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs3SignalAutoDetectStatisticRx();
        }

        DbDs3SignalAutoDetectStatisticRx IDbObjectFormatter<DbDs3SignalAutoDetectStatisticRx>.CreateDbObject()
        {
            return new DbDs3SignalAutoDetectStatisticRx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted. The object's contents come only from a later Deserialize
        /// call.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs3SignalAutoDetectStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3SignalAutoDetectStatisticRx dsAutoDetectStatisticRx = obj as DbDs3SignalAutoDetectStatisticRx;
            // Any object that is not a DbDs3SignalAutoDetectStatisticRx is rejected with
            // InvalidCastException before anything is read from the stream.
            if (null == dsAutoDetectStatisticRx)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs3SignalAutoDetectStatisticRx", obj.GetType())));
            }

            //Deserialize signalAutoDetect
            IDbBinaryFormatter dbSignalAutoDetectFormatter = new DbSignalAutoDetectStatisticRxBinaryFormatter(
                m_primitiveFormatterFactory, m_dbObjectID);
            // The base formatter consumes its fields from the stream first and writes them into
            // the same object. The framing is read only after that, from where the base formatter
            // stops.
            dbSignalAutoDetectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3Framing> ds3FramingFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3Framing>();
            // Wraps the enum-byte formatter so the AutoDetectedFraming data object can be read and
            // written through the IDbBinaryFormatter interface.
            IDbBinaryFormatter ds3FramingListFormatter = new DbDataBinaryFormatter<Ds3Framing>(
                m_primitiveFormatterFactory, ds3FramingFormatter);
            // The framing object the statistic already holds is filled in place rather than
            // replaced.
            ds3FramingListFormatter.Deserialize(dsAutoDetectStatisticRx.AutoDetectedFraming, reader,
                serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3SignalAutoDetectStatisticRx dsAutoDetectStatisticRx = obj as DbDs3SignalAutoDetectStatisticRx;
            if (null == dsAutoDetectStatisticRx)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs3SignalAutoDetectStatisticRx", obj.GetType())));
            }

            //Serialize signalAutoDetect
            IDbBinaryFormatter dbSignalAutoDetectFormatter = new DbSignalAutoDetectStatisticRxBinaryFormatter(
                m_primitiveFormatterFactory, m_dbObjectID);
            // The base part is written first, matching the order Deserialize reads, so changing
            // the order here breaks reading of existing data.
            dbSignalAutoDetectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<Ds3Framing> ds3FramingFormatter =
                m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3Framing>();
            IDbBinaryFormatter ds3FramingListFormatter = new DbDataBinaryFormatter<Ds3Framing>(
                m_primitiveFormatterFactory, ds3FramingFormatter);
            // The framing is written last and with the same enum-byte encoding Deserialize
            // expects.
            ds3FramingListFormatter.Serialize(dsAutoDetectStatisticRx.AutoDetectedFraming, writer,
                serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
