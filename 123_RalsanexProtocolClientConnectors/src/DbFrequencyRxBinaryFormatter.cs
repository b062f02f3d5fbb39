/*
 * Reads and writes a DbFrequencyRx as a flat binary sequence: the common DbObject part first, then
 * two double-valued data items, then six FrequencyOffsetContainer data containers. Serialize and
 * Deserialize each build fresh sub-formatters from the one injected primitive formatter factory on
 * every call, so the class keeps no state beyond that factory. The stream carries no field names,
 * so the order of calls in Deserialize must match Serialize exactly. If a read is skipped or two
 * are swapped, the following bytes are assigned to the wrong members.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbFrequencyRxBinaryFormatter : IDbObjectBinaryFormatter<DbFrequencyRx>
    {
        /// <summary>
        /// Source of every primitive formatter and sub-formatter. It is checked for null in the
        /// constructor, so Serialize and Deserialize use it without further checks.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #region Constructor

        public DbFrequencyRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter Implementation

        /// <summary>
        /// The untyped and the typed CreateDbObject both return a new, separate DbFrequencyRx on
        /// each call.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbFrequencyRx();
        }

        DbFrequencyRx IDbObjectFormatter<DbFrequencyRx>.CreateDbObject()
        {
            return new DbFrequencyRx();
        }

        #endregion

        #region IDbBinaryFormatter Implementation

        /// <summary>
        /// The reader is not consulted. This formatter fixes the concrete type, so no type tag is
        /// read before the instance is created.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbFrequencyRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast lets a wrong object type be passed to Guard.Throw as an
            // InvalidCastException that names the actual type, instead of failing with a bare cast
            // error.
            DbFrequencyRx dbFrequencyRx = obj as DbFrequencyRx;
            if (dbFrequencyRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbFrequencyRx", obj.GetType())));
            }


            // The shared DbObject fields come first in the stream. They are read into the same
            // instance as obj before any frequency member.
            IDbBinaryFormatter objectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleBinaryFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();

            // One formatter serves both double items. Each call reads one DbData<double> into the
            // member object that dbFrequencyRx already holds, so FrequencyRx and LiveFrequencyRx
            // must exist before this runs.
            IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, doubleBinaryFormatter);
            dataFormatter.Deserialize(dbFrequencyRx.FrequencyRx, reader, serializationConfiguration, polymorphicFormatter);
            dataFormatter.Deserialize(dbFrequencyRx.LiveFrequencyRx, reader, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter frequencyOffsetContainerBinaryFormatter =
                new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);

            // The container formatter wraps the per-element FrequencyOffsetContainer formatter,
            // and the same instance handles all six containers below.
            IDbBinaryFormatter dataContainerFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(
                m_primitiveFormatterFactory, frequencyOffsetContainerBinaryFormatter);

            // These six reads follow the order of the six writes in Serialize: offset, live
            // offset, negative, positive, above threshold, below threshold.
            dataContainerFormatter.Deserialize(dbFrequencyRx.FrequencyOffsetRx, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(dbFrequencyRx.LiveFrequencyOffsetRx, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(dbFrequencyRx.FrequencyNegativeOffsetRx, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(dbFrequencyRx.FrequencyPositiveOffsetRx, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(dbFrequencyRx.FrequencyOffsetAboveThreshold, reader, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Deserialize(dbFrequencyRx.FrequencyOffsetBelowThreshold, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbFrequencyRx dbFrequencyRx = obj as DbFrequencyRx;
            if (dbFrequencyRx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbFrequencyRx", obj.GetType())));
            }

            // Writing mirrors Deserialize step by step: base fields, then the two doubles, then
            // the six containers. A new member must go in at the same position in both methods.
            IDbBinaryFormatter objectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            objectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleBinaryFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();

            IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, doubleBinaryFormatter);
            dataFormatter.Serialize(dbFrequencyRx.FrequencyRx, writer, serializationConfiguration, polymorphicFormatter);
            dataFormatter.Serialize(dbFrequencyRx.LiveFrequencyRx, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter frequencyOffsetContainerBinaryFormatter =
                new FrequencyOffsetContainerBinaryFormatter(m_primitiveFormatterFactory);

            IDbBinaryFormatter dataContainerFormatter = new DbDataContainerBinaryFormatter<FrequencyOffsetContainer>(
                m_primitiveFormatterFactory, frequencyOffsetContainerBinaryFormatter);

            dataContainerFormatter.Serialize(dbFrequencyRx.FrequencyOffsetRx, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(dbFrequencyRx.LiveFrequencyOffsetRx, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(dbFrequencyRx.FrequencyNegativeOffsetRx, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(dbFrequencyRx.FrequencyPositiveOffsetRx, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(dbFrequencyRx.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
            dataContainerFormatter.Serialize(dbFrequencyRx.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
