/*
 * Text formatter for DbE4ConfigurationTx. It writes a single "Parent" section containing the
 * coupled configuration's text, produced by DbE4ConfigurationCoupledTextFormatter and headed with
 * that formatter's version. Reading finds the section by name and delegates to the coupled
 * formatter, leaving the object as it was if the section is missing. Creation methods return a new
 * default instance without consulting any input.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4ConfigurationTxTextFormatter : IDbObjectTextFormatter<DbE4ConfigurationTx>
    {
        /// <summary>
        /// Forwarded to the coupled text formatter on every call.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbE4ConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE4ConfigurationTx();
        }

        DbE4ConfigurationTx IDbObjectFormatter<DbE4ConfigurationTx>.CreateDbObject()
        {
            return new DbE4ConfigurationTx();
        }

        /// <summary>
        /// Neither argument is used. Deserialize populates the instance afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE4ConfigurationTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childInfo;
            DbE4ConfigurationTx configuration = obj as DbE4ConfigurationTx;
            if (configuration == null)
            {
                // Wrong-typed objects are rejected before any lookup.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationTx", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbE4ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // If "Parent" is not found, the Tx object keeps its existing values.
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                parentFormatter.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE4ConfigurationTx configuration = obj as DbE4ConfigurationTx;
            if (configuration == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationTx", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbE4ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // The header records the coupled formatter's version, currently 1, and the footer
            // below closes the section.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Reported to any formatter that nests this one. Nothing shown reads it back.
        /// </summary>
        public uint Version
        {
            get { return 1u; }
        }
    }
}
