/*
 * Binary formatter for DbDs1ConfigurationRx objects that also serves as the Rx command factory. It
 * adds no fields of its own. Each Serialize and Deserialize call checks the object's type, then
 * hands the whole object to a new DbDs1ConfigurationCoupledBinaryFormatter built from the same
 * primitive factory and object ID, so the Rx binary layout is exactly the coupled layout. The
 * three creation methods each return a new, empty DbDs1ConfigurationRx for the reader or caller to
 * fill.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationRxBinaryFormatter
        : IDbObjectBinaryFormatter<DbDs1ConfigurationRx>, IDbDs1ConfigurationRxCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbDs1ConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
                                                   IDbObjectID objectID)
        {
            // Both dependencies are checked once here because every Serialize and Deserialize call
            // builds a coupled formatter from them.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1ConfigurationRx();
        }

        DbDs1ConfigurationRx IDbObjectFormatter<DbDs1ConfigurationRx>.CreateDbObject()
        {
            return new DbDs1ConfigurationRx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        #region Deserialize Functions

        /// <summary>
        /// The reader is not consulted; the object is created empty and is filled afterwards by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDs1ConfigurationRx();
        }

        void IDbBinaryFormatter.Deserialize(Object obj, IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbDs1ConfigurationRx = obj as DbDs1ConfigurationRx;
            // A null or wrong-typed object is rejected here, by raising InvalidCastException
            // through Guard, before anything is delegated.
            if (dbDs1ConfigurationRx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationRx", obj.GetType())));
            }

            // A new coupled formatter is built on every call rather than cached, so nothing
            // carries over from one call to the next.
            IDbBinaryFormatter iDbBinaryFormatter = new DbDs1ConfigurationCoupledBinaryFormatter(
                m_primitiveFormatterFactory, m_dbObjectID);
            iDbBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        void IDbBinaryFormatter.Serialize(Object obj, IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            var dbDs1ConfigurationRx = obj as DbDs1ConfigurationRx;
            if (dbDs1ConfigurationRx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationRx", obj.GetType())));
            }

            // Serialize mirrors Deserialize, so any field added to one must be added to the other
            // in the same position.
            IDbBinaryFormatter iDbBinaryFormatter = new DbDs1ConfigurationCoupledBinaryFormatter(
                m_primitiveFormatterFactory, m_dbObjectID);
            iDbBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
