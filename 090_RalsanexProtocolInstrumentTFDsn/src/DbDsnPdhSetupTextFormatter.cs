/*
 * Converts a DbDsnPdhSetup to and from the attribute-based text form by handing each part to its
 * own sub-formatter. Serialize writes three named sections, Parent, Mapping and Position, each
 * framed by a header with the sub-formatter's Version and a footer. Deserialize looks each section
 * up by name and reads only those it finds, leaving the other parts untouched. Sub-formatters are
 * built fresh on every call from the one primitive formatter factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDsnPdhSetupTextFormatter : IDbObjectTextFormatter<DbDsnPdhSetup>
    {
        #region Members

        /// <summary>
        /// Shared source of primitive formatters; every sub-formatter built in Serialize and
        /// Deserialize receives this same factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region C'tor

        public DbDsnPdhSetupTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejecting null here lets every later method use the factory without its own check.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDsnPdhSetup();
        }

        DbDsnPdhSetup IDbObjectFormatter<DbDsnPdhSetup>.CreateDbObject()
        {
            return new DbDsnPdhSetup();
        }

        #endregion

        #region IDbTextFormatter

        /// <summary>
        /// Reader and serializerInfo are not consulted: the object is always a new empty
        /// DbDsnPdhSetup, and its contents come only from a later Deserialize call.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDsnPdhSetup();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDsnPdhSetup textObj = obj as DbDsnPdhSetup;
            // The as-cast yields null for any other type, which is turned into an
            // InvalidCastException naming the actual type.
            if (textObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhSetup", obj.GetType())));

            // One out variable serves all three lookups; each successful FindSerializer overwrites
            // it with the info of the section just found.
            AttributeReader.SerializerInfo parentSerializerInfo;

            //Deserialize Parent: DbObject
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The parent section is applied to obj itself, not to a member, because the base
            // DbObject state lives on the same instance.
            if(reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize Mapping: List< One of DsnPdhMapping >
            IPrimitiveTextFormatter<DsnPdhMapping> mappingPdhFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DsnPdhMapping>();

            // Mapping holds DsnPdhMapping enum values written as text by the enum formatter; the
            // data is read into the existing Mapping member rather than replacing it.
            IDbTextFormatter mappingFormatter = new DbDataValidListTextFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, mappingPdhFormatter);
            if(reader.FindSerializer("Mapping", serializerInfo, out parentSerializerInfo))
            {
                mappingFormatter.Deserialize(textObj.Mapping, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize Position: TFDsnPdhPositionContainer
            IDbTextFormatter positionFormatter = new TFDsnPdhPositionContainerTextFormatter(m_primitiveFormatterFactory);

            // Position is read in place through a container formatter that wraps
            // TFDsnPdhPositionContainerTextFormatter.
            IDbTextFormatter containerFormatter = new DbDataContainerTextFormatter<TFDsnPdhPositionContainer>(m_primitiveFormatterFactory, positionFormatter);
            if(reader.FindSerializer("Position", serializerInfo, out parentSerializerInfo))
            {
                containerFormatter.Deserialize(textObj.Position, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDsnPdhSetup textObj = obj as DbDsnPdhSetup;
            if (textObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhSetup", obj.GetType())));

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each header holds the section name and the sub-formatter's Version; the names must
            // match the ones Deserialize looks for.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<DsnPdhMapping> mappingPdhFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DsnPdhMapping>();
            IDbTextFormatter mappingFormatter = new DbDataValidListTextFormatter<DsnPdhMapping>(m_primitiveFormatterFactory, mappingPdhFormatter);
            writer.AddSerializerHeader("Mapping", mappingFormatter.Version);
            mappingFormatter.Serialize(textObj.Mapping, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter positionFormatter = new TFDsnPdhPositionContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter containerFormatter = new DbDataContainerTextFormatter<TFDsnPdhPositionContainer>(m_primitiveFormatterFactory, positionFormatter);
            
            // Sections go out in the order Parent, Mapping, Position, each footer closing its
            // header before the next header is added.
            writer.AddSerializerHeader("Position", containerFormatter.Version);
            containerFormatter.Serialize(textObj.Position, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this formatter's own layout, of the kind an enclosing formatter writes into a
        /// section header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
