using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn {
    /// <summary>
    /// Binary formatter for class <see cref="DbDs3ConfigurationTx"/>.
    /// </summary>
    public class DbDs3ConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbDs3ConfigurationTx>, IDbDs3ConfigurationTxCommand {
        /// <summary>
        /// Database object identifier.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// Primitive data value factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Creates the formatter.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Primitive data value factory.</param>
        /// <param name="objectID">Database object identifier.</param>
        public DbDs3ConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID) {
            // Both checks run before any assignment, so a failed check never leaves a half-built
            // formatter.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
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

        #region IDbBinaryFormatter Members
        /// <summary>
        /// Creates a database object from its formatter.
        /// </summary>
        /// <param name="reader">Reader.</param>
        /// <returns>Database object.</returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
            // The reader is not consulted: the object is always created empty and filled later by
            // Deserialize.
            return new DbDs3ConfigurationTx();
        }

        /// <summary>
        /// Deserializes the serialized data which has been read from the source.
        /// </summary>
        /// <param name="obj">Database object.</param>
        /// <param name="reader">Reader.</param>
        /// <param name="serializationConfiguration">Database serialization configuration object.</param>
        /// <param name="polymorphicFormatter">Polymorphic formatter to use.</param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbDs3ConfigurationTx dbObject = obj as DbDs3ConfigurationTx;
            if (dbObject == null) {
                // The message names the runtime type of obj, so a null obj fails on GetType before
                // any cast message is built.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationTx", obj.GetType())));
            }
            // The transmit side adds no fields of its own; its whole binary form is that of the
            // coupled configuration, written with the same object identifier.
            IDbBinaryFormatter parentFormatter = new DbDs3ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Read and write both delegate to the same parent formatter, which keeps the byte
            // layout symmetric; any field added here must be read and written in the same order in
            // both methods.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Serializes the database object and writes the serialized data to destination.
        /// </summary>
        /// <param name="obj">Database object.</param>
        /// <param name="writer">Writer.</param>
        /// <param name="serializationConfiguration">Database serialization configuration object.</param>
        /// <param name="polymorphicFormatter">Polymorphic formatter to use.</param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter) {
            DbDs3ConfigurationTx dbObject = obj as DbDs3ConfigurationTx;
            if (dbObject == null) {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs3ConfigurationTx", obj.GetType())));
            }
            IDbBinaryFormatter parentFormatter = new DbDs3ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
