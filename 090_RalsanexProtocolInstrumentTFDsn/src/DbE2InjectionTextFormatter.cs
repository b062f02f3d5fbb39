/*
 * Converts a DbE2Injection to and from an attribute-based text form made of named, versioned
 * sections. Serialize writes a header, the value and a footer, first for the "Parent" section that
 * holds the inherited base-injection fields, then for AlarmType, ManualErrorType,
 * AutomatedErrorType, SpareBitG742 and SpareBitG742Mask. Deserialize looks each section up by the
 * same name and fills a field only when its section is found. The section names in the two methods
 * must therefore match exactly.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE2InjectionTextFormatter : IDbObjectTextFormatter<DbE2Injection>
    {
        /// <summary>
        /// Supplies the enum and byte text primitives that the list and range formatters wrap.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbE2InjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Null is refused through Guard.ThrowIfParamNull before the factory is stored.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE2Injection();
        }

        DbE2Injection IDbObjectFormatter<DbE2Injection>.CreateDbObject()
        {
            return new DbE2Injection();
        }

        /// <summary>
        /// The reader and serializer info are ignored; an empty object is returned for Deserialize
        /// to fill.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE2Injection();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused for every lookup; each successful FindSerializer overwrites it with the info
            // of the section just found.
            AttributeReader.SerializerInfo serializer;
            var o = obj as DbE2Injection;
            if (o == null)
            {
                // Reports the mismatch with the runtime type of obj.
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE2Injection", obj.GetType())));
            }

            IDbTextFormatter valueFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // The inherited fields live in a nested "Parent" section; if that section is absent,
            // they keep the values the object already has.
            if (reader.FindSerializer("Parent", serializerInfo, out serializer))
            {
                valueFormatter.Deserialize(obj, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }

            var encodingPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2AlarmType>();
            IDbTextFormatter validEncodingFormatter = new DbDataValidListTextFormatter<E2AlarmType>(m_primitiveFormatterFactory, encodingPrimitive);
            // Lookup is by name within serializerInfo, so a missing section is skipped rather than
            // failing. For example, text holding only ManualErrorType updates that field and
            // leaves the other four untouched.
            if (reader.FindSerializer("AlarmType", serializerInfo, out serializer))
            {
                validEncodingFormatter.Deserialize(o.AlarmType, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }

            var operatingEnvironment = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2ErrorType>();
            // Shared by both error-type sections, which differ only in name.
            IDbTextFormatter validEncodingFormatter2 = new DbDataValidListTextFormatter<E2ErrorType>(m_primitiveFormatterFactory, operatingEnvironment);
            if (reader.FindSerializer("ManualErrorType", serializerInfo, out serializer))
            {
                validEncodingFormatter2.Deserialize(o.ManualErrorType, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out serializer))
            {
                validEncodingFormatter2.Deserialize(o.AutomatedErrorType, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }

            var primitive = m_primitiveFormatterFactory.CreateByteTextFormatter();
            // One byte range formatter is reused for the spare bit and for its mask.
            IDbTextFormatter operatingEnvironmentFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, primitive);
            if (reader.FindSerializer("SpareBitG742", serializerInfo, out serializer))
            {
                operatingEnvironmentFormatter.Deserialize(o.SpareBitG742, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("SpareBitG742Mask", serializerInfo, out serializer))
            {
                operatingEnvironmentFormatter.Deserialize(o.SpareBitG742Mask, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Each section here is opened by AddSerializerHeader, which records the section name and
        /// the formatter's Version, and is closed by AddSerializerFooter before the next one opens.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var o = obj as DbE2Injection;
            if (o == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbE2Injection", obj.GetType())));
            }

            IDbTextFormatter valueFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // The parent section is written first and holds the base-injection fields through
            // DbBaseInjectionTextFormatter.
            writer.AddSerializerHeader("Parent", valueFormatter.Version);
            valueFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var encodingPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2AlarmType>();
            IDbTextFormatter validEncodingFormatter = new DbDataValidListTextFormatter<E2AlarmType>(m_primitiveFormatterFactory, encodingPrimitive);
            writer.AddSerializerHeader("AlarmType", validEncodingFormatter.Version);
            validEncodingFormatter.Serialize(o.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var operatingEnvironment = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2ErrorType>();
            IDbTextFormatter validEncodingFormatter2 = new DbDataValidListTextFormatter<E2ErrorType>(m_primitiveFormatterFactory, operatingEnvironment);
            writer.AddSerializerHeader("ManualErrorType", validEncodingFormatter2.Version);
            validEncodingFormatter2.Serialize(o.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // Both error-type sections record the same version, because one formatter writes them
            // both.
            writer.AddSerializerHeader("AutomatedErrorType", validEncodingFormatter2.Version);
            validEncodingFormatter2.Serialize(o.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var primitive = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter operatingEnvironmentFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, primitive);
            writer.AddSerializerHeader("SpareBitG742", operatingEnvironmentFormatter.Version);
            operatingEnvironmentFormatter.Serialize(o.SpareBitG742, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SpareBitG742Mask", operatingEnvironmentFormatter.Version);
            operatingEnvironmentFormatter.Serialize(o.SpareBitG742Mask, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1. This class writes each nested formatter's Version into its section header,
        /// so this value is what such a header would carry for this layout.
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
