/*
 * Converts a DbMsOhInjectionRx object to and from a text attribute format made of named sections.
 * Serialize writes a "Parent" section with the generic database-object fields and an
 * "ApsSwitchingMode" section holding a valid-list of enum values. Each section is wrapped in a
 * header carrying its formatter version and in a footer. Deserialize looks each section up by name
 * under the given serializer info. A section that is not found is skipped, leaving that part of
 * the object as it was created. The Version property reports this formatter's own layout version.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    public class DbMsOhInjectionRxTextFormatter : IDbObjectTextFormatter<DbMsOhInjectionRx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbMsOhInjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMsOhInjectionRx();
        }

        DbMsOhInjectionRx IDbObjectFormatter<DbMsOhInjectionRx>.CreateDbObject()
        {
            return new DbMsOhInjectionRx();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Neither the reader nor serializerInfo is used; the result is always a fresh empty
            // object.
            return new DbMsOhInjectionRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var target = obj as DbMsOhInjectionRx;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhInjectionRx", obj.GetType())));
            }

            // Reused by both lookups; each FindSerializer call overwrites it before the matching
            // Deserialize reads it.
            AttributeReader.SerializerInfo serializerInfoChild;

            {
                IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
                // The base formatter reads from the child info found under "Parent", not from the
                // outer serializerInfo.
                if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoChild))
                {
                    formatter.Deserialize(obj, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
                }
            }
            {
                var listItemFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsSwitchingMode>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory, listItemFormatter);
                if (reader.FindSerializer("ApsSwitchingMode", serializerInfo, out serializerInfoChild))
                {
                    // The list is filled in place; nothing is assigned back to the property.
                    formatter.Deserialize(target.ApsSwitchingMode, reader, serializerInfoChild, serializationConfiguration, polymorphicFormatter);
                }
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var target = obj as DbMsOhInjectionRx;
            if (target == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhInjectionRx", obj.GetType())));
            }

            {
                IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
                // A header and footer are paired around each nested Serialize. The names written
                // here must match the ones Deserialize searches for.
                writer.AddSerializerHeader("Parent", formatter.Version);
                formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
            {
                var listItemFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsSwitchingMode>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory, listItemFormatter);
                writer.AddSerializerHeader("ApsSwitchingMode", formatter.Version);
                formatter.Serialize(target.ApsSwitchingMode, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
        }

        public uint Version
        {
            get
            {
                // Fixed at 1. A caller wrapping this formatter records it in the section header,
                // as this class does for its own nested formatters.
                return 1;
            }
        }
    }
}
