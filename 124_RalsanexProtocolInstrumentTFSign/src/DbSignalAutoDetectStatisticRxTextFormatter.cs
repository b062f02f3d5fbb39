/*
 * Converts a DbSignalAutoDetectStatisticRx object to and from the attribute-based text form.
 * Serialize writes a "Parent" section for the base object part and a "DetectionState" section for
 * the state. Each section has a header carrying the writing formatter's version and a closing
 * footer. Deserialize looks up each section by name and skips any that is missing, so a text
 * without "DetectionState" gives an object whose state keeps its initial value. The state is
 * handled as a SignalAutoDetectState through the factory's enum text formatter.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect
{
    public class DbSignalAutoDetectStatisticRxTextFormatter : IDbObjectTextFormatter<DbSignalAutoDetectStatisticRx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbSignalAutoDetectStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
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
        /// Returns a blank object without reading; Deserialize applies the section contents.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbSignalAutoDetectStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectStatisticRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectStatisticRx", obj.GetType())));
            }

            IDbTextFormatter dbParentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo subSerializerInfo;
            // The lookup is inside the current section, so base fields are read only if the writer
            // put a "Parent" section here.
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
            {
                dbParentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }


            var detectionStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SignalAutoDetectState>();

            IDbTextFormatter detectionStateFormatter = new DbDataTextFormatter<SignalAutoDetectState>(m_primitiveFormatterFactory, detectionStatePrimitiveFormatter);

            // This name must equal the header written in Serialize; if they differ, the state is
            // skipped on read without an error.
            if (reader.FindSerializer("DetectionState", serializerInfo, out subSerializerInfo))
            {
                detectionStateFormatter.Deserialize(dbObj.DetectionState, reader, subSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectStatisticRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectStatisticRx", obj.GetType())));
            }

            IDbTextFormatter dbParentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Header, content and footer are written together for each section, so that
            // Deserialize can find the section by name.
            writer.AddSerializerHeader("Parent", dbParentFormatter.Version);
            dbParentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var detectionStatePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SignalAutoDetectState>();
            IDbTextFormatter detectionStateFormatter = new DbDataTextFormatter<SignalAutoDetectState>(m_primitiveFormatterFactory, detectionStatePrimitiveFormatter);

            writer.AddSerializerHeader("DetectionState", detectionStateFormatter.Version);
            detectionStateFormatter.Serialize(dbObj.DetectionState, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }

        /// <summary>
        /// Fixed version of this formatter, for callers to use in the header of the section this
        /// formatter writes.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }
    }
}
