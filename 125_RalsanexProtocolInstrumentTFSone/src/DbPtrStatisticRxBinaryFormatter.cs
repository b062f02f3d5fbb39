/*
 * Writes and reads a DbPtrStatisticRx as an unnamed binary sequence: the base-statistic fields,
 * then the Errors dictionary, then PtrValue, then CumulativePtrOffset. Because nothing in the
 * stream names a field, Deserialize must consume the parts in exactly the order Serialize wrote
 * them, and adding or moving a part on only one side misaligns every later read. The object ID
 * given to the constructor is passed only to the base-statistic formatter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// <para> DbPtrStatisticRx binary formatter </para>
    /// </summary>
    public class DbPtrStatisticRxBinaryFormatter :
        IDbObjectBinaryFormatter<DbPtrStatisticRx>
    {
        /// <summary>
        /// objectID is checked before the factory, so if both are null the error names objectID.
        /// </summary>
        public DbPtrStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbPtrStatisticRx> Members

        DbPtrStatisticRx IDbObjectFormatter<DbPtrStatisticRx>.CreateDbObject()
        {
            return new DbPtrStatisticRx();
        } // CreateDbObject()
        #endregion

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPtrStatisticRx();
        } // CreateDbObject()

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted; the object starts empty and is filled by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbPtrStatisticRx();
        } // CreateObject()

        /// <summary>
        /// Reads the parts sequentially from the current reader position into the existing object
        /// and its property instances.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPtrStatisticRx dbPtrStatisticRx = obj as DbPtrStatisticRx;
            // A wrong object type raises an InvalidCastException before anything is read.
            if (dbPtrStatisticRx == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPtrStatisticRx", obj.GetType())));
            }

            // Parent
            {
                // The base formatter receives the whole object and the stored object ID, and it
                // must run first because Serialize writes those fields first.
                IDbBinaryFormatter formatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            }

            // Errors
            {
                IDbBinaryFormatter innerFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
                IDbBinaryFormatter dataFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, innerFormatter);
                IPrimitiveBinaryFormatter<PointerId> primitiveBinaryFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PointerId>();
                IDbBinaryFormatter formatter = new DictionaryContainerBinaryFormatter<PointerId, DbData<ErrorContainer>>(m_primitiveFormatterFactory, primitiveBinaryFormatter, dataFormatter);
                // The entries are read into the dictionary the property already holds.
                formatter.Deserialize(dbPtrStatisticRx.Errors, reader, serializationConfiguration, polymorphicFormatter);
            }

            // ushort
            {
                IPrimitiveBinaryFormatter<ushort> primitiveBinaryFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
                IDbBinaryFormatter formatter = new DbDataBinaryFormatter<ushort>(m_primitiveFormatterFactory, primitiveBinaryFormatter);
                formatter.Deserialize(dbPtrStatisticRx.PtrValue, reader, serializationConfiguration, polymorphicFormatter);
            }

            // int
            {
                IPrimitiveBinaryFormatter<int> primitiveBinaryFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
                IDbBinaryFormatter formatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, primitiveBinaryFormatter);
                // CumulativePtrOffset uses a signed 32-bit formatter, unlike the unsigned 16-bit
                // PtrValue, so negative offsets round-trip.
                formatter.Deserialize(dbPtrStatisticRx.CumulativePtrOffset, reader, serializationConfiguration, polymorphicFormatter);
            }
        } // Deserialize

        /// <summary>
        /// Mirrors Deserialize part for part, so any change to the order or the formatter types
        /// must be made in both methods.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Down cast to needed type.
            DbPtrStatisticRx dbPtrStatisticRx = obj as DbPtrStatisticRx;
            if (dbPtrStatisticRx == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPtrStatisticRx", obj.GetType())));
            }

            // Parent
            {
                IDbBinaryFormatter formatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            }

            // Errors
            {
                IDbBinaryFormatter innerFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
                IDbBinaryFormatter dataFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, innerFormatter);
                IPrimitiveBinaryFormatter<PointerId> primitiveBinaryFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PointerId>();
                IDbBinaryFormatter formatter = new DictionaryContainerBinaryFormatter<PointerId, DbData<ErrorContainer>>(m_primitiveFormatterFactory, primitiveBinaryFormatter, dataFormatter);
                // The key and value formatters must match the ones Deserialize builds, or the
                // dictionary cannot be read back.
                formatter.Serialize(dbPtrStatisticRx.Errors, writer, serializationConfiguration, polymorphicFormatter);
            }

            // ushort
            {
                IPrimitiveBinaryFormatter<ushort> primitiveBinaryFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
                IDbBinaryFormatter formatter = new DbDataBinaryFormatter<ushort>(m_primitiveFormatterFactory, primitiveBinaryFormatter);
                formatter.Serialize(dbPtrStatisticRx.PtrValue, writer, serializationConfiguration, polymorphicFormatter);
            }

            // int
            {
                IPrimitiveBinaryFormatter<int> primitiveBinaryFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
                IDbBinaryFormatter formatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, primitiveBinaryFormatter);
                formatter.Serialize(dbPtrStatisticRx.CumulativePtrOffset, writer, serializationConfiguration, polymorphicFormatter);
            }

        } // Serialize()

        #endregion

        /// <summary>
        /// Kept only to pass to the base-statistic formatter on each call.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
