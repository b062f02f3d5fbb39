/*
 * Reads and writes a DS1 coupled configuration object as named, versioned text sections. Serialize
 * writes five sections in a fixed order: Parent, Framing, FractionalStatus, Mode and FdlEnable.
 * Each section opens with AddSerializerHeader, which records the section formatter's Version, and
 * closes with AddSerializerFooter. Deserialize looks up each section by the same name through
 * FindSerializer, so an absent section is skipped and its field keeps the value the object already
 * held. A DbObjectTextFormatter handles the Parent section, and the per-field formatters are
 * created on each call from the single stored primitive factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationCoupledTextFormatter : IDbObjectTextFormatter<TFDsnTypes.DbDs1ConfigurationCoupled>
    {
        /// <summary>
        /// The only state on the instance. Every per-field formatter is derived from it, so nothing
        /// about a particular object is kept between calls.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// A null factory is rejected through Guard.ThrowIfParamNull before it is stored.
        /// </summary>
        public DbDs1ConfigurationCoupledTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Both CreateDbObject implementations return a new, empty DbDs1ConfigurationCoupled.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new TFDsnTypes.DbDs1ConfigurationCoupled();
        }

        TFDsnTypes.DbDs1ConfigurationCoupled IDbObjectFormatter<TFDsnTypes.DbDs1ConfigurationCoupled>.CreateDbObject()
        {
            return new TFDsnTypes.DbDs1ConfigurationCoupled();
        }

        /// <summary>
        /// Ignores the reader and the serializer info; the object is filled in later by
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(
            global::Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeReader reader,
            global::Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeReader.SerializerInfo serializerInfo)
        {
            return new TFDsnTypes.DbDs1ConfigurationCoupled();
        }

        /// <summary>
        /// Fills obj in place. The incoming serializerInfo scopes each lookup, and the info
        /// returned for a found section is passed to that section's formatter.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, global::Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeReader reader, global::Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeReader.SerializerInfo serializerInfo, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            TFDsnTypes.DbDs1ConfigurationCoupled dbDs1ConfigurationCoupled = obj as TFDsnTypes.DbDs1ConfigurationCoupled;
            // A wrong object type raises an InvalidCastException, naming the actual type, through
            // Guard.Throw.
            if (dbDs1ConfigurationCoupled == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDs1ConfigurationCoupled", obj.GetType())));
            }

            IDbTextFormatter parentTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentSerializerInfo;
            // Parent is optional when reading: if the section is missing, the inherited fields are
            // left untouched.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentTextFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<TFDsnTypes.Ds1Framing> framingTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFDsnTypes.Ds1Framing>();
            // Framing uses a valid-list formatter wrapped around an enum text primitive, the same
            // pairing that Serialize writes with.
            IDbTextFormatter framingDataTextFormatter = new DbDataValidListTextFormatter<TFDsnTypes.Ds1Framing>(m_primitiveFormatterFactory, framingTextFormatter);
            AttributeReader.SerializerInfo framingSerializerInfo;
            if (reader.FindSerializer("Framing", serializerInfo, out framingSerializerInfo))
            {
                framingDataTextFormatter.Deserialize(dbDs1ConfigurationCoupled.Framing, reader, framingSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> fractionalStatusTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter fractionalStatusDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, fractionalStatusTextFormatter);
            AttributeReader.SerializerInfo fractionalStatusSerializerInfo;
            if (reader.FindSerializer("FractionalStatus", serializerInfo, out fractionalStatusSerializerInfo))
            {
                fractionalStatusDataTextFormatter.Deserialize(dbDs1ConfigurationCoupled.FractionalStatus, reader, fractionalStatusSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<TFDsnTypes.Ds0Mode> modeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFDsnTypes.Ds0Mode>();
            IDbTextFormatter modeDataTextFormatter = new DbDataValidListTextFormatter<TFDsnTypes.Ds0Mode>(m_primitiveFormatterFactory, modeTextFormatter);
            AttributeReader.SerializerInfo modeSerializerInfo;
            if (reader.FindSerializer("Mode", serializerInfo, out modeSerializerInfo))
            {
                modeDataTextFormatter.Deserialize(dbDs1ConfigurationCoupled.Mode, reader, modeSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // FdlEnable has no formatter of its own and reuses the FractionalStatus bool
            // formatter. This works even when the FractionalStatus section is missing, because
            // that formatter is created before the lookup.
            AttributeReader.SerializerInfo fdlEnableSerializerInfo;
            if (reader.FindSerializer("FdlEnable", serializerInfo, out fdlEnableSerializerInfo))
            {
                fractionalStatusDataTextFormatter.Deserialize(dbDs1ConfigurationCoupled.FdlEnable, reader, fdlEnableSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }
        
        /// <summary>
        /// Unlike Deserialize, this writes every section unconditionally. The names passed to
        /// AddSerializerHeader must match the strings Deserialize searches for. Example: renaming
        /// "Mode" here but not there would leave Mode unread and unchanged on load.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, global::Ralsanex.Protocol.Instrument.DatabaseTypes.AttributeWriter writer, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, global::Ralsanex.Protocol.Instrument.DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            TFDsnTypes.DbDs1ConfigurationCoupled dbDs1ConfigurationCoupled = obj as TFDsnTypes.DbDs1ConfigurationCoupled;
            if (dbDs1ConfigurationCoupled == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDs1ConfigurationCoupled", obj.GetType())));
            }

            IDbTextFormatter parentTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header records the version of the formatter that writes the section, so each
            // section carries its own layout version.
            writer.AddSerializerHeader("Parent", parentTextFormatter.Version);
            parentTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Each header is closed by a footer before the next section opens.
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<TFDsnTypes.Ds1Framing> framingTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFDsnTypes.Ds1Framing>();
            IDbTextFormatter framingDataTextFormatter = new DbDataValidListTextFormatter<TFDsnTypes.Ds1Framing>(m_primitiveFormatterFactory, framingTextFormatter);
            writer.AddSerializerHeader("Framing", framingDataTextFormatter.Version);
            framingDataTextFormatter.Serialize(dbDs1ConfigurationCoupled.Framing, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> fractionalStatusTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter fractionalStatusDataTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, fractionalStatusTextFormatter);
            writer.AddSerializerHeader("FractionalStatus", fractionalStatusDataTextFormatter.Version);
            fractionalStatusDataTextFormatter.Serialize(dbDs1ConfigurationCoupled.FractionalStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<TFDsnTypes.Ds0Mode> modeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TFDsnTypes.Ds0Mode>();
            IDbTextFormatter modeDataTextFormatter = new DbDataValidListTextFormatter<TFDsnTypes.Ds0Mode>(m_primitiveFormatterFactory, modeTextFormatter);
            writer.AddSerializerHeader("Mode", modeDataTextFormatter.Version);
            modeDataTextFormatter.Serialize(dbDs1ConfigurationCoupled.Mode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // FdlEnable reuses the bool formatter, so its header carries that formatter's version.
            writer.AddSerializerHeader("FdlEnable", fractionalStatusDataTextFormatter.Version);
            fractionalStatusDataTextFormatter.Serialize(dbDs1ConfigurationCoupled.FdlEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Reports 1 as the version of this formatter's own layout. This is the value an enclosing
        /// formatter would write into a section header, as this class does for its parent and field
        /// formatters.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
