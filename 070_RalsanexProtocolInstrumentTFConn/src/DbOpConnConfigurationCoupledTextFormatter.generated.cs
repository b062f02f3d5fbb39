/*
 * Converts a coupler configuration object to and from the attribute-based text format. Serialize
 * writes two named sections in a fixed order. The first is "Parent", the base object state,
 * written through DbObjectTextFormatter. The second is "FramingType", the optical framing value,
 * written through a valid-list formatter over an enum text formatter. Each section is framed by a
 * header carrying the nested formatter's version and a footer. Deserialize looks each section up
 * by name and fills the given object in place, skipping any section the reader does not find. The
 * only state kept is the primitive formatter factory, from which nested formatters are built
 * afresh on each call.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// This class implements the serialization of the coupler configuration.
    /// </summary>
    public class DbOpConnConfigurationCoupledTextFormatter : IDbObjectTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled>
    {
        /// <summary>
        /// Shared by every nested formatter built in Serialize and Deserialize; it is set once in
        /// the constructor and is never null after it.
        /// </summary>
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbOpConnConfigurationCoupledTextFormatter(Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so later calls never reach it.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Format version of this formatter; the receiver text formatter writes this value as the
        /// version in the header of its "Parent" section.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Both CreateDbObject implementations return a new, default-constructed coupler
        /// configuration; this non-generic one serves callers that only hold an IDbObjectFormatter.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled();
        }

        Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled>.CreateDbObject()
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled();
        }

        /// <summary>
        /// The reader and section info are ignored: the object is always created empty and filled
        /// afterwards by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeReader.SerializerInfo subElementInfo;

            // The 'as' cast yields null for any other type, which the guard turns into an
            // InvalidCastException naming the actual runtime type.
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationCoupled", obj.GetType())));
            }

            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbTextFormatter parentFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectTextFormatter(m_primitiveFormatterFactory);
            // If no "Parent" section is found, the base object state keeps whatever the object
            // already holds.
            if (reader.FindSerializer("Parent", serializerInfo, out subElementInfo))
            {
                parentFormatter.Deserialize(obj, reader, subElementInfo, serializationConfiguration, polymorphicFormatter);
            }

            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalFramingType> framingTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalFramingType>();
            // The enum text formatter is wrapped by DbDataValidListTextFormatter, which is then
            // handed the FramingType member rather than a bare enum value.
            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbTextFormatter framingTypeFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalFramingType>(m_primitiveFormatterFactory, framingTypeValueFormatter);
            if (reader.FindSerializer("FramingType", serializerInfo, out subElementInfo))
            {
                // config.FramingType is an existing member object that the nested formatter fills
                // in place, since Deserialize returns nothing.
                framingTypeFormatter.Deserialize(config.FramingType, reader, subElementInfo, serializationConfiguration, polymorphicFormatter);
            }

        }

        void IDbTextFormatter.Serialize(object obj, Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled config = obj as Ralsanex.Protocol.Instrument.TFConnectorTypes.DbOpConnConfigurationCoupled;

            if (config == null)
            {
                Ralsanex.Kernos.Framework.Core.Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpConnConfigurationCoupled", obj.GetType())));
            }

            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbTextFormatter parentFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Header, nested Serialize and footer must stay paired in this order so the section
            // boundaries match what Deserialize looks up; the header records the version of
            // DbObjectTextFormatter, not this class's.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalFramingType> framingTypeValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalFramingType>();
            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbTextFormatter framingTypeFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbDataValidListTextFormatter<Ralsanex.Protocol.Instrument.TFConnectorTypes.OpticalFramingType>(m_primitiveFormatterFactory, framingTypeValueFormatter);
            // This section name must match the name searched for in Deserialize, otherwise a
            // written framing type would be skipped without error on reading.
            writer.AddSerializerHeader("FramingType", framingTypeFormatter.Version);
            framingTypeFormatter.Serialize(config.FramingType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

    }}
