/*
 * Reads and writes a DbIncdecSizeObject in a text attribute format as two named sections:
 * "Parent", handled by the generic DbObjectTextFormatter, and "IncDecSize", handled by a
 * valid-range formatter built on the factory's double formatter. Serialize writes each section
 * between a header carrying that section formatter's version and a footer, Parent first.
 * Deserialize looks each section up by name under the given serializer info and skips any section
 * it cannot find. Both directions build fresh nested formatters on every call from the one stored
 * factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Provides formatter for <see cref="DbIncdecSizeObject"/>.
    /// </summary>
    /// <seealso cref="IDbObjectProcessor.Version"/>
    public class DbIncdecSizeObjectTextFormatter : IDbObjectTextFormatter<DbIncdecSizeObject>
    {
        /// <summary>
        /// Factory shared by the nested Parent and IncDecSize formatters; the constructor rejects
        /// null, so it is always set.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Creates an instance of DbIncdecSizeObjectTextFormatter.
        /// </summary>
        /// <param name="primitiveFormatterFactory">A valid instance of <see cref="IPrimitiveTextFormatterFactory"/>.</param>
        public DbIncdecSizeObjectTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// The non-generic and generic CreateDbObject both return a new, unfilled object of the
        /// same type.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbIncdecSizeObject();
        }

        DbIncdecSizeObject IDbObjectFormatter<DbIncdecSizeObject>.CreateDbObject()
        {
            return new DbIncdecSizeObject();
        }

        public uint Version
        {
            get { return 1; }
        }

        /// <summary>
        /// Ignores the reader and serializer info; the fields are filled afterwards by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbIncdecSizeObject();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbIncdecSizeObject incDecSizeObject = obj as DbIncdecSizeObject;
            // Any object of another type is refused with an InvalidCastException naming the actual
            // type.
            if (incDecSizeObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbIncdecSizeObject", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo serializerInfoBase;

            // A missing Parent section leaves the base fields as they were rather than failing.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoBase))
            {
                baseFormatter.Deserialize(obj, reader, serializerInfoBase, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter incDecSizeFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            AttributeReader.SerializerInfo compoSerializerInfo;

            // The existing IncDecSize member is passed as the target, so it is read in place and
            // never replaced.
            if (reader.FindSerializer("IncDecSize", serializerInfo, out compoSerializerInfo))
            {
                incDecSizeFormatter.Deserialize(incDecSizeObject.IncDecSize, reader, compoSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbIncdecSizeObject incDecSizeObject = obj as DbIncdecSizeObject;
            if (incDecSizeObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbIncdecSizeObject", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // Header, body and footer must come in this order for each section, and the section
            // names must match those Deserialize searches for.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter incDecSizeFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);

            // The header records the range formatter's version, not this class's own Version of 1.
            writer.AddSerializerHeader("IncDecSize", incDecSizeFormatter.Version);
            incDecSizeFormatter.Serialize(incDecSizeObject.IncDecSize, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
}
