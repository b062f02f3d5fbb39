/*
 * Reads and writes a DbElecConnSignalAutoDetectStatisticRx as named text sections through
 * AttributeReader and AttributeWriter. The base-class fields go to a
 * DbSignalAutoDetectStatisticRxTextFormatter under a "Parent" section. AutoDetectedLineCoding then
 * goes to a DbDataTextFormatter built around an enum primitive formatter for ElectricalLineCoding.
 * Serialize and Deserialize must use the same section names and matching child formatters, or the
 * fields written will not be found again on read.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using System;

    public class DbElecConnSignalAutoDetectStatisticRxTextFormatter : IDbObjectTextFormatter<DbElecConnSignalAutoDetectStatisticRx>
    {
        /// <summary>
        /// Factory shared by every call; each Serialize or Deserialize builds its child formatters
        /// from it anew instead of keeping them in fields.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbElecConnSignalAutoDetectStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbElecConnSignalAutoDetectStatisticRx();
        }
        DbElecConnSignalAutoDetectStatisticRx IDbObjectFormatter<DbElecConnSignalAutoDetectStatisticRx>.CreateDbObject()
        {
            return new DbElecConnSignalAutoDetectStatisticRx();
        }
        /// <summary>
        /// A containing serializer records a formatter's Version in the section header, as this
        /// class does for its own children; this format reports 1.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        /// <summary>
        /// The reader and section info are ignored: the object always starts empty and is filled
        /// only by a later Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbElecConnSignalAutoDetectStatisticRx();
        }

        /// <summary>
        /// The parent formatter receives the same obj, so base fields land on this instance. A
        /// section that FindSerializer does not find is skipped, and that part keeps what the
        /// freshly created object held.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbElecConnSignalAutoDetectStatisticRx;
            if (dbObject == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnSignalAutoDetectStatisticRx", obj.GetType())));

            AttributeReader.SerializerInfo childSerializerInfo;

            IDbTextFormatter parentSerializer = new DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
                parentSerializer.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

            var lineCodingPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalLineCoding>();
            IDbTextFormatter lineCodingSerializer = new DbDataTextFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, lineCodingPrimitiveFormatter);
            // Deserialize returns nothing and gets the AutoDetectedLineCoding instance the object
            // already holds, so the value read goes into that instance rather than replacing the
            // property.
            if (reader.FindSerializer("AutoDetectedLineCoding", serializerInfo, out childSerializerInfo))
                lineCodingSerializer.Deserialize(dbObject.AutoDetectedLineCoding, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Every section is written unconditionally, with the parent first. Each is bracketed by
        /// AddSerializerHeader, which carries the child's Version, and AddSerializerFooter, and its
        /// name must match the one Deserialize searches for.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbElecConnSignalAutoDetectStatisticRx;
            if (dbObject == null)
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnSignalAutoDetectStatisticRx", obj.GetType())));

            IDbTextFormatter parentSerializer = new DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentSerializer.Version);
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var lineCodingPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalLineCoding>();
            IDbTextFormatter lineCodingSerializer = new DbDataTextFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, lineCodingPrimitiveFormatter);
            writer.AddSerializerHeader("AutoDetectedLineCoding", lineCodingSerializer.Version);
            lineCodingSerializer.Serialize(dbObject.AutoDetectedLineCoding, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
}
