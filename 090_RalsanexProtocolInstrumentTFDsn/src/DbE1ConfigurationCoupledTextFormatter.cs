/*
 * Converts a DbE1ConfigurationCoupled to and from the attribute-based text form, as the text
 * counterpart of the binary formatter. Serialize writes four named sections, Parent, Framing,
 * FractionalStatus and Mode, each framed by a header holding the sub-formatter's Version and
 * closed by a footer. Deserialize looks each section up by name and reads only those it finds, so
 * a missing section leaves that member untouched. The two enum fields use enum text formatters
 * inside valid-list wrappers, while the boolean uses a boolean text formatter inside a plain data
 * wrapper.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE1ConfigurationCoupledTextFormatter : IDbObjectTextFormatter<DbE1ConfigurationCoupled>
    {
        #region Members

        /// <summary>
        /// Every sub-formatter built in Serialize and Deserialize takes its primitive formatters
        /// from this one factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region C'tor

        public DbE1ConfigurationCoupledTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Null is rejected here so later methods can use the factory without checking.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE1ConfigurationCoupled();
        }

        DbE1ConfigurationCoupled IDbObjectFormatter<DbE1ConfigurationCoupled>.CreateDbObject()
        {
            return new DbE1ConfigurationCoupled();
        }

        #endregion

        #region IDbTextFormatter

        /// <summary>
        /// The reader input is not used; a new empty object is returned and filled by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE1ConfigurationCoupled();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1ConfigurationCoupled textObj = obj as DbE1ConfigurationCoupled;
            // A non-matching object becomes an InvalidCastException that names the actual runtime
            // type.
            if (textObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationCoupled", obj.GetType())));

            // Reused for each section lookup; a successful FindSerializer overwrites it with that
            // section's info.
            AttributeReader.SerializerInfo parentSerializerInfo;

            //Deserialize Parent: DbObject
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The parent section is applied to obj itself, because the base DbObject state sits on
            // the same instance.
            if(reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize Framing: ListIPrimitiveTextFormatter<E1Framing>
            IPrimitiveTextFormatter<E1Framing> framingPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E1Framing>();

            // Framing is read into the existing member rather than replacing it, so the object
            // must come from CreateObject or CreateDbObject.
            IDbTextFormatter framingFormatter = new DbDataValidListTextFormatter<E1Framing>(m_primitiveFormatterFactory, framingPrimitiveFormatter);
            if(reader.FindSerializer("Framing", serializerInfo, out parentSerializerInfo))
            {
                framingFormatter.Deserialize(textObj.Framing, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize FractionalStatus: BitIPrimitiveTextFormatter<bool>
            IPrimitiveTextFormatter<bool> bitPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            // The boolean takes a plain data wrapper instead of the valid-list wrapper used for
            // the enum fields.
            IDbTextFormatter bitFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, bitPrimitiveFormatter);
            if(reader.FindSerializer("FractionalStatus", serializerInfo, out parentSerializerInfo))
            {
                // A missing FractionalStatus section leaves the member as it was.
                bitFormatter.Deserialize(textObj.FractionalStatus, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize Mode: ListIPrimitiveTextFormatter<E0Mode>
            IPrimitiveTextFormatter<E0Mode> modePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Mode>();

            // Mode is handled like Framing: enum text formatter inside a valid-list wrapper.
            IDbTextFormatter modeFormatter = new DbDataValidListTextFormatter<E0Mode>(m_primitiveFormatterFactory, modePrimitiveFormatter);
            if(reader.FindSerializer("Mode", serializerInfo, out parentSerializerInfo))
            {
                modeFormatter.Deserialize(textObj.Mode, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE1ConfigurationCoupled textObj = obj as DbE1ConfigurationCoupled;
            if (textObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE1ConfigurationCoupled", obj.GetType())));

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The section name written here must match the name Deserialize passes to
            // FindSerializer, or the section is skipped on reading.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Each footer closes the section opened by the preceding header before the next header
            // is added.
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<E1Framing> framingPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E1Framing>();
            IDbTextFormatter framingFormatter = new DbDataValidListTextFormatter<E1Framing>(m_primitiveFormatterFactory, framingPrimitiveFormatter);
            // The header records the Version of the formatter that writes the section.
            writer.AddSerializerHeader("Framing", framingFormatter.Version);
            framingFormatter.Serialize(textObj.Framing, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> bitPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter bitFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, bitPrimitiveFormatter);
            // Section names are spelled the same way in Serialize and Deserialize; renaming one
            // side breaks round trips.
            writer.AddSerializerHeader("FractionalStatus", bitFormatter.Version);
            bitFormatter.Serialize(textObj.FractionalStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<E0Mode> modePrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<E0Mode>();
            IDbTextFormatter modeFormatter = new DbDataValidListTextFormatter<E0Mode>(m_primitiveFormatterFactory, modePrimitiveFormatter);
            // Mode is written last, after Parent, Framing and FractionalStatus.
            writer.AddSerializerHeader("Mode", modeFormatter.Version);
            modeFormatter.Serialize(textObj.Mode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of this formatter's own layout, the kind of value an enclosing formatter writes
        /// into a section header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
