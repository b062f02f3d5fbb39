/*
 * Writes a DbTestChronometer to a binary stream and reads it back, and hands out fresh, empty
 * instances for the reader to fill. Serialize and Deserialize each first delegate the inherited
 * object data to a DbObjectBinaryFormatter built from the stored factory and object ID. They then
 * handle StartTime and RunningTimer with one Int64 data formatter. The two methods must process
 * the same items in the same order, because this code writes no names or markers that would let
 * the reader find a field out of sequence.
 */
using Ralsanex.Kernos.Framework.Core;
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestChronometerBinaryFormatter : IDbObjectBinaryFormatter<DbTestChronometer>
    {
        /// <summary>
        /// Object ID passed to the parent DbObjectBinaryFormatter on every call. Both constructor
        /// arguments are checked for null, so later calls can use them without checks.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbTestChronometerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTestChronometer();
        }

        DbTestChronometer IDbObjectFormatter<DbTestChronometer>.CreateDbObject()
        {
            return new DbTestChronometer();
        }

        /// <summary>
        /// Ignores the reader: the instance comes back empty and gets its content only when
        /// Deserialize is called on it.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTestChronometer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestChronometer theObject = obj as DbTestChronometer;
            if(theObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestChronometer", obj.GetType())));
            }

            // Parent data come first in the stream, matching the first step of Serialize.
            IDbBinaryFormatter parentObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<long> int64Formatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter int64Serializer = new DbDataBinaryFormatter<Int64>(m_primitiveFormatterFactory, int64Formatter);
            // The existing StartTime and RunningTimer members are handed to the formatter, which
            // fills them in place; nothing is assigned back. StartTime must be read before
            // RunningTimer, mirroring the write order below.
            int64Serializer.Deserialize(theObject.StartTime, reader, serializationConfiguration, polymorphicFormatter);
            int64Serializer.Deserialize(theObject.RunningTimer, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestChronometer theObject = obj as DbTestChronometer;
            if(theObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestChronometer", obj.GetType())));
            }

            // Writing the parent part first keeps the layout that Deserialize expects.
            IDbBinaryFormatter parentObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<long> int64Formatter = m_primitiveFormatterFactory.CreateInt64BinaryFormatter();
            IDbBinaryFormatter int64Serializer = new DbDataBinaryFormatter<Int64>(m_primitiveFormatterFactory, int64Formatter);
            int64Serializer.Serialize(theObject.StartTime, writer, serializationConfiguration, polymorphicFormatter);
            int64Serializer.Serialize(theObject.RunningTimer, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
