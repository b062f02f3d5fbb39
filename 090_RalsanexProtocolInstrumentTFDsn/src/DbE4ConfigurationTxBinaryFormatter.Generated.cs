/*
 * Binary formatter for DbE4ConfigurationTx with no fields of its own. After checking the type, it
 * delegates both directions to a DbE4ConfigurationCoupledBinaryFormatter created per call from the
 * stored primitive factory and object ID. A Tx configuration's bytes therefore match the coupled
 * configuration's layout exactly. It also implements the Tx command interface, which
 * DbE4ConfigurationTxCtrl uses as its command factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4ConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbE4ConfigurationTx>, Ralsanex.Protocol.Instrument.TFDsn.IDbE4ConfigurationTxCommand
    {
        /// <summary>
        /// Stored only so each call can build the coupled formatter for the same object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbE4ConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // The object ID is checked first, so when both arguments are null the error names
            // objectID.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE4ConfigurationTx();
        }

        DbE4ConfigurationTx IDbObjectFormatter<DbE4ConfigurationTx>.CreateDbObject()
        {
            return new DbE4ConfigurationTx();
        }

        /// <summary>
        /// Consumes no bytes from the reader and returns an empty instance for Deserialize to
        /// populate.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE4ConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE4ConfigurationTx configuration = obj as DbE4ConfigurationTx;
            if (configuration == null)
            {
                // A wrong type fails here, before any reading starts.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationTx", obj.GetType())));
            }
            // No "Parent" header or version is read in binary. The coupled formatter reads the
            // stream directly.
            IDbBinaryFormatter parentFormatter = new DbE4ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE4ConfigurationTx configuration = obj as DbE4ConfigurationTx;
            if (configuration == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE4ConfigurationTx", obj.GetType())));
            }
            // Writes nothing before delegating, so the output layout is exactly the coupled
            // formatter's.
            IDbBinaryFormatter parentFormatter = new DbE4ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
