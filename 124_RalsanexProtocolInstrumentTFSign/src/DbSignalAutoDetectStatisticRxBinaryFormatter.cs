/*
 * Converts a DbSignalAutoDetectStatisticRx object to and from the binary database stream. Both
 * directions first pass the object to a DbObjectBinaryFormatter for the base part. They then
 * handle the single DetectionState member, a SignalAutoDetectState value, through a formatter
 * built on the factory's enum byte formatter. The binary form has no field names, so the base part
 * and the state must be read in the order they were written. Unlike the injection formatter, this
 * class builds no commands, and the object ID is used only for the base part.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect
{
    public class DbSignalAutoDetectStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbSignalAutoDetectStatisticRx>
    {
        /// <summary>
        /// Passed on to the base-part formatter on every call; this class does not write it itself.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbSignalAutoDetectStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSignalAutoDetectStatisticRx();
        }

        DbSignalAutoDetectStatisticRx IDbObjectFormatter<DbSignalAutoDetectStatisticRx>.CreateDbObject()
        {
            return new DbSignalAutoDetectStatisticRx();
        }

        /// <summary>
        /// A blank object is returned without reading anything, and Deserialize fills it
        /// afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbSignalAutoDetectStatisticRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectStatisticRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectStatisticRx", obj.GetType())));
            }

            // The base part is read first, matching Serialize, so the stream is positioned at the
            // state that follows.
            IDbBinaryFormatter dbParentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbParentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);


            // The binary side uses the enum byte formatter, while the text formatter uses the enum
            // text formatter, so the two forms encode the same state differently.
            var detectionStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SignalAutoDetectState>();

            IDbBinaryFormatter detectionStateFormatter = new DbDataBinaryFormatter<SignalAutoDetectState>(m_primitiveFormatterFactory, detectionStatePrimitiveFormatter);
            detectionStateFormatter.Deserialize(dbObj.DetectionState, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectStatisticRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectStatisticRx", obj.GetType())));
            }

            IDbBinaryFormatter dbParentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbParentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var detectionStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SignalAutoDetectState>();

            IDbBinaryFormatter detectionStateFormatter = new DbDataBinaryFormatter<SignalAutoDetectState>(m_primitiveFormatterFactory, detectionStatePrimitiveFormatter);
            // The state is written after the base part, and Deserialize relies on this order.
            detectionStateFormatter.Serialize(dbObj.DetectionState, writer, serializationConfiguration, polymorphicFormatter);

        }

    }

}
