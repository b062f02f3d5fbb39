/*
 * Converts a DbPatternConfigurationTx to and from the database binary stream. Unlike the
 * receive-side formatter, it adds no fields of its own. Serialize and Deserialize each check the
 * object's type, then pass the whole object, with the same reader or writer, to a new
 * DbPatternConfigurationCoupledBinaryFormatter built from the stored factory and object ID.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbPatternConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbPatternConfigurationTx>, IDbPatternConfigurationTxCommand
    {

        /// <summary>
        /// Kept only so it can be passed to the coupled parent formatter on each call.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Rejects a null objectID or primitiveFormatterFactory before storing either.
        /// </summary>
        public DbPatternConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbPatternConfigurationTx> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return (new DbPatternConfigurationTx() as IDbObject);
        }

        DbPatternConfigurationTx IDbObjectFormatter<DbPatternConfigurationTx>.CreateDbObject()
        {
            return (new DbPatternConfigurationTx() as DbPatternConfigurationTx);
        }

        /// <summary>
        /// Ignores the reader and returns an empty object, which Deserialize fills.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return (new DbPatternConfigurationTx());
        }

        void IDbBinaryFormatter.Deserialize(object obj,
                                            IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            // A null result from the as-cast means obj is not a DbPatternConfigurationTx;
            // Guard.Throw then receives an InvalidCastException naming obj's type.
            DbPatternConfigurationTx item = obj as DbPatternConfigurationTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPatternConfigurationTx", obj.GetType())));
            }

            //Base class
            IDbBinaryFormatter parentFormatter = new DbPatternConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // A new parent formatter is built on every call, so no formatter state carries over
            // between calls, and whatever the parent reads is all this type stores.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj,
                                          IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            DbPatternConfigurationTx item = obj as DbPatternConfigurationTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPatternConfigurationTx", obj.GetType())));
            }

            //Base class
            IDbBinaryFormatter parentFormatter = new DbPatternConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Writes exactly what the parent formatter writes, so the stream for a Tx object
            // matches the coupled layout field for field.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

    }
}
