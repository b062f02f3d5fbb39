/*
 * Converts a DbSignalAutoDetectInjection object to and from the attribute-based text form.
 * Serialize wraps the base object part and each of the three boolean members in its own named
 * section, headed with the version of the formatter that writes it. Deserialize looks up those
 * sections by name, so their order in the text does not matter. A missing section is skipped,
 * which leaves that part of the object as it was created. Only the primitive factory is kept
 * between calls, and helper formatters are made on each call.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect
{
    public class DbSignalAutoDetectInjectionTextFormatter : IDbObjectTextFormatter<DbSignalAutoDetectInjection>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbSignalAutoDetectInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSignalAutoDetectInjection();
        }

        DbSignalAutoDetectInjection IDbObjectFormatter<DbSignalAutoDetectInjection>.CreateDbObject()
        {
            return new DbSignalAutoDetectInjection();
        }

        /// <summary>
        /// Neither the reader nor the section info is used; a blank object is returned for
        /// Deserialize to fill.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbSignalAutoDetectInjection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectInjection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectInjection", obj.GetType())));
            }

            IDbTextFormatter dbParentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo subSerializerInfo;
            // The base part is read only when a "Parent" section exists inside the current
            // section. Otherwise the base fields keep their initial values and no error is raised.
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
            {
                dbParentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            var booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            IDbTextFormatter booleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);

            // Section names here must match the header names written in Serialize exactly, or the
            // member is skipped on read without an error.
            if (reader.FindSerializer("StartDetectionOperation", serializerInfo, out subSerializerInfo))
            {
                booleanFormatter.Deserialize(dbObj.StartDetectionOperation, reader, subSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("AbortDetectionOperation", serializerInfo, out subSerializerInfo))
            {
                booleanFormatter.Deserialize(dbObj.AbortDetectionOperation, reader, subSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("DetectionStatus", serializerInfo, out subSerializerInfo))
            {
                booleanFormatter.Deserialize(dbObj.DetectionStatus, reader, subSerializerInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectInjection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectInjection", obj.GetType())));
            }

            IDbTextFormatter dbParentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each header is closed by the footer written after its content, which keeps the
            // header and footer calls balanced.
            writer.AddSerializerHeader("Parent", dbParentFormatter.Version);
            dbParentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter booleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);

            // One boolean formatter instance serves all three members, and its version goes into
            // each member's header.
            writer.AddSerializerHeader("StartDetectionOperation", booleanFormatter.Version);
            booleanFormatter.Serialize(dbObj.StartDetectionOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("AbortDetectionOperation", booleanFormatter.Version);
            booleanFormatter.Serialize(dbObj.AbortDetectionOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("DetectionStatus", booleanFormatter.Version);
            booleanFormatter.Serialize(dbObj.DetectionStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }

        /// <summary>
        /// Version of this formatter itself, for callers to record in a section header, as this
        /// class does with the versions of its helper formatters.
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
