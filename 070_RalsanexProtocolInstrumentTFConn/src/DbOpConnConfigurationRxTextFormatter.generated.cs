/*
 * Converts a receiver configuration to and from the attribute-based text format. It has no
 * receiver-specific fields. Serialize writes a single "Parent" section holding the coupler
 * configuration through DbOpConnConfigurationCoupledTextFormatter, and Deserialize reads that
 * section back if it is present. The coupler formatter itself nests a base-object section and a
 * framing-type section inside it, so the output holds two levels of nested sections.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// This class implements the serialization of the receiver configuration.
    /// </summary>
    public class DbOpConnConfigurationRxTextFormatter : IDbObjectTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx>
    {
        /// <summary>
        /// Passed to the coupler text formatter on every call; it is set once and is never null
        /// after construction.
        /// </summary>
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbOpConnConfigurationRxTextFormatter(Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Version 1 of the receiver text layout; whoever nests this formatter can record it in the
        /// section header.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx();
        }

        Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx>.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx();
        }

        /// <summary>
        /// The reader and section info are unused; a fresh receiver configuration is returned for
        /// Deserialize to fill.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeReader.SerializerInfo subElementInfo;

            // Any other type makes the cast yield null, and the guard then raises
            // InvalidCastException naming that type.
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationRx", obj.GetType())));
            }

            // The receiver object itself is passed on, so the coupler formatter's cast to
            // DbOpConnConfigurationCoupled has to succeed for it or that formatter throws.
            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbTextFormatter parentFormatter = new DbOpConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // When no "Parent" section is found, nothing is read and the object keeps its
            // constructed state.
            if (reader.FindSerializer("Parent", serializerInfo, out subElementInfo))
            {
                parentFormatter.Deserialize(obj, reader, subElementInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationRx;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationRx", obj.GetType())));
            }

            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbTextFormatter parentFormatter = new DbOpConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // The header is tagged with the coupler formatter's Version, which is 1, rather than
            // this class's own Version.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }
    }}
