/*
 * Converts a DbE4ConfigurationCoupled to and from a text attribute form made of two named
 * sections. "Parent" holds the base database-object fields, written by DbObjectTextFormatter, and
 * "Framing" holds the framing value list. Serialize wraps each section in a header carrying the
 * sub-formatter's version and a closing footer. Deserialize looks up each section by name and
 * skips any that is absent, so missing sections leave the object's existing values in place.
 * Sub-formatters are built fresh on every call from the one primitive factory given at
 * construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4ConfigurationCoupledTextFormatter : IDbObjectTextFormatter<DbE4ConfigurationCoupled>
    {
        /// <summary>
        /// Shared with every sub-formatter built in Serialize and Deserialize.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbE4ConfigurationCoupledTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejects a null factory at construction, so later calls can use it without checking.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE4ConfigurationCoupled();
        }

        DbE4ConfigurationCoupled IDbObjectFormatter<DbE4ConfigurationCoupled>.CreateDbObject()
        {
            return new DbE4ConfigurationCoupled();
        }

        /// <summary>
        /// The reader and serializerInfo are not consulted. The object always starts empty, and
        /// Deserialize fills it afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE4ConfigurationCoupled();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childInfo;
            DbE4ConfigurationCoupled configuration = obj as DbE4ConfigurationCoupled;
            // An object of the wrong type is rejected before any section is read.
            if (configuration == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationCoupled", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // If there is no "Parent" section, the base fields keep whatever values the object
            // already had.
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                parentFormatter.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
            // Formats single E4Framing values as enum text. The valid-list formatter below wraps
            // it to handle the whole Framing member.
            IPrimitiveTextFormatter<E4Framing> framingValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4Framing>();
            IDbTextFormatter framingFormatter = new DbDataValidListTextFormatter<E4Framing>(m_primitiveFormatterFactory, framingValueFormatter);
            if (reader.FindSerializer("Framing", serializerInfo, out childInfo))
            {
                // Fills the object returned by configuration.Framing in place rather than
                // assigning a new one to the property.
                framingFormatter.Deserialize(configuration.Framing, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE4ConfigurationCoupled configuration = obj as DbE4ConfigurationCoupled;
            if (configuration == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationCoupled", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each header records the section name and the sub-formatter's Version;
            // AddSerializerFooter closes that section before the next one opens.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<E4Framing> framingValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E4Framing>();
            IDbTextFormatter framingFormatter = new DbDataValidListTextFormatter<E4Framing>(m_primitiveFormatterFactory, framingValueFormatter);
            // The "Framing" name must match the lookup in Deserialize, or the value is silently
            // skipped on read.
            writer.AddSerializerHeader("Framing", framingFormatter.Version);
            framingFormatter.Serialize(configuration.Framing, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1. Formatters that nest this one, such as the Rx and Tx text formatters, write
        /// it into their "Parent" header.
        /// </summary>
        public uint Version
        {
            get { return 1u; }
        }
    }
}
