using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
    /// <summary>
    /// Text formatter for class <see cref="DbDs3ConfigurationCoupled"/>.
    /// </summary>
    /// <version>
    /// 1
    /// </version>
    public class DbDs3ConfigurationCoupledTextFormatter : IDbObjectTextFormatter<DbDs3ConfigurationCoupled> {
        /// <summary>
        /// Primitive data value factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Creates the formatter.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Primitive data value factory.</param>
        public DbDs3ConfigurationCoupledTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
            // Checked here so that every later formatter built from this factory can rely on it
            // being non-null.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Creates a generic database object from its formatter.
        /// </summary>
        /// <returns>Database object.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbDs3ConfigurationCoupled();
        }
        #endregion

        #region IDbObjectFormatter<DbDs3ConfigurationCoupled> Members

        /// <summary>
        /// Creates a database object from its formatter.
        /// </summary>
        /// <returns>Database object.</returns>
        DbDs3ConfigurationCoupled IDbObjectFormatter<DbDs3ConfigurationCoupled>.CreateDbObject() {
            return new DbDs3ConfigurationCoupled();
        }
        #endregion

        #region IDbTextFormatter Members
        /// <summary>
        /// Creates a database object from its formatter.
        /// </summary>
        /// <remarks>
        /// If the serialized data are not provided then it will just
        /// create a valid and empty <see cref="DbDs3ConfigurationCoupled"/> object.
        /// </remarks>
        /// <param name="reader">Attribute reader.</param>
        /// <param name="serializerInfo">Serializer header information (optional).</param>
        /// <returns>Database object.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) {
            return new DbDs3ConfigurationCoupled();
        }

        /// <summary>
        /// Deserializes the serialized data which has been read from the source.
        /// </summary>
        /// <param name="obj">Database object.</param>
        /// <param name="reader">Attribute reader.</param>
        /// <param name="serializerInfo">Serializer header information.</param>
        /// <param name="serializationConfiguration">Database serialization configuration object.</param>
        /// <param name="polymorphicFormatter">Polymorphic text formatter to use.</param>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            AttributeReader.SerializerInfo serializerInfo2;
            DbDs3ConfigurationCoupled dbObject = obj as DbDs3ConfigurationCoupled;
            if (dbObject == null) {
                // The message names the runtime type of obj, so a null obj fails on GetType before
                // any cast message is built.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationCoupled", obj.GetType())));
            }
            // The base part is handled by the generic database object formatter, whose output is
            // nested under its own "Parent" section.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section is optional on read: a missing "Parent", "Framing" or "FeacEnable"
            // section leaves that part of the object as it was created.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfo2)) {
                parentFormatter.Deserialize(obj, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
            }
            // Framing is a valid-list value of the Ds3Framing enum, so its text form goes through
            // an enum formatter wrapped in a valid-list formatter.
            IPrimitiveTextFormatter<Ds3Framing> framingFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3Framing>();
            IDbTextFormatter framingHandler = new DbDataValidListTextFormatter<Ds3Framing>(m_primitiveFormatterFactory, framingFormatter);
            if (reader.FindSerializer("Framing", serializerInfo, out serializerInfo2)) {
                // Deserializes into the existing Framing member rather than replacing it, so the
                // object must already hold that member.
                framingHandler.Deserialize(dbObject.Framing, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
            }
            // FeacEnable is a plain boolean data value, written through a boolean text formatter.
            IPrimitiveTextFormatter<bool> feacEnableFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter feacEnableHandler = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, feacEnableFormatter);
            if (reader.FindSerializer("FeacEnable", serializerInfo, out serializerInfo2)) {
                feacEnableHandler.Deserialize(dbObject.FeacEnable, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Serializes the database object and writes the serialized data to destination.
        /// </summary>
        /// <param name="obj">Database object.</param>
        /// <param name="writer">Attribute writer.</param>
        /// <param name="serializationConfiguration">Database serialization configuration object.</param>
        /// <param name="polymorphicFormatter">Polymorphic text formatter to use.</param>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbDs3ConfigurationCoupled dbObject = obj as DbDs3ConfigurationCoupled;
            if (dbObject == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationCoupled", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Every section is framed by a header carrying the nested formatter's version and a
            // closing footer; a header without its footer would leave the sections after it inside
            // the wrong scope.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The section names written here must match the names looked up in Deserialize, or the
            // value is silently skipped on read.
            IPrimitiveTextFormatter<Ds3Framing> framingFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3Framing>();
            IDbTextFormatter framingHandler = new DbDataValidListTextFormatter<Ds3Framing>(m_primitiveFormatterFactory, framingFormatter);
            writer.AddSerializerHeader("Framing", framingHandler.Version);
            framingHandler.Serialize(dbObject.Framing, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> feacEnableFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter feacEnableHandler = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, feacEnableFormatter);
            writer.AddSerializerHeader("FeacEnable", feacEnableHandler.Version);
            feacEnableHandler.Serialize(dbObject.FeacEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version {
            // Written into the "Parent" header by any formatter that nests this one, so changing
            // the section layout calls for a new number here.
            get { return 1; }
        }
        #endregion
    }
}
