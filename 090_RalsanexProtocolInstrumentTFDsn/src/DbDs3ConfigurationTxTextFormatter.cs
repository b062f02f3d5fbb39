using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
    /// <summary>
    /// Text formatter for class <see cref="DbDs3ConfigurationTx"/>.
    /// </summary>
    /// <version>
    /// 1
    /// </version>
    public class DbDs3ConfigurationTxTextFormatter : IDbObjectTextFormatter<DbDs3ConfigurationTx> {
        /// <summary>
        /// Primitive data value factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Creates the formatter.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Primitive data value factory.</param>
        public DbDs3ConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Creates a generic database object from its formatter.
        /// </summary>
        /// <returns>Database object.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbDs3ConfigurationTx();
        }
        #endregion

        #region IDbObjectFormatter<DbDs3ConfigurationTx> Members

        /// <summary>
        /// Creates a database object from its formatter.
        /// </summary>
        /// <returns>Database object.</returns>
        DbDs3ConfigurationTx IDbObjectFormatter<DbDs3ConfigurationTx>.CreateDbObject() {
            return new DbDs3ConfigurationTx();
        }
        #endregion

        #region IDbTextFormatter Members
        /// <summary>
        /// Creates a database object from its formatter.
        /// </summary>
        /// <remarks>
        /// If the serialized data are not provided then it will just
        /// create a valid and empty <see cref="DbDs3ConfigurationTx"/> object.
        /// </remarks>
        /// <param name="reader">Attribute reader.</param>
        /// <param name="serializerInfo">Serializer header information (optional).</param>
        /// <returns>Database object.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) {
            // The reader and header are not consulted: the object is always created empty and
            // filled later by Deserialize.
            return new DbDs3ConfigurationTx();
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
            DbDs3ConfigurationTx dbObject = obj as DbDs3ConfigurationTx;
            if (dbObject == null) {
                // The message names the runtime type of obj, so a null obj fails on GetType before
                // any cast message is built.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationTx", obj.GetType())));
            }
            // The transmit object stores nothing beyond the coupled configuration, so its text
            // form is one "Parent" section holding the coupled formatter's output.
            IDbTextFormatter parentFormatter = new DbDs3ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // If the "Parent" section is absent the object keeps the default framing and FEAC
            // values it was created with.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfo2)) {
                parentFormatter.Deserialize(obj, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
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
            DbDs3ConfigurationTx dbObject = obj as DbDs3ConfigurationTx;
            if (dbObject == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationTx", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbDs3ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // The version written here comes from the coupled formatter, so a reader can tell
            // which coupled layout the nested section uses.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version {
            // Written into the header of any formatter that nests this one; changing this
            // formatter's section layout calls for a new number here.
            get { return 1; }
        }
        #endregion
    }
}
