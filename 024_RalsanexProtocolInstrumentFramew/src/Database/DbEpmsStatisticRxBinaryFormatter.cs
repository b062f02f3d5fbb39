/*
 * Converts a DbEpmsStatisticRx to and from a binary stream. The base database-object part goes
 * first, through a DbObjectBinaryFormatter built from the stored factory and object id. Thirteen
 * statistic members follow, each through a valid-range formatter wrapped around a UInt64, UInt32
 * or Double primitive formatter. The stream is read in the same sequence it was written. Serialize
 * and Deserialize must therefore visit the same members in the same order with the same element
 * type, or every later member would be read from the wrong bytes.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Holds only the factory and the object id; every formatter it uses is built anew inside each
    /// Serialize or Deserialize call.
    /// </summary>
    public class DbEpmsStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbEpmsStatisticRx>
    {
        /// <summary>
        /// Handed to the base-object formatter on every call, so it determines how the leading base
        /// part of the record is written and read.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are required; a null one makes Guard throw before any field is set.
        /// </summary>
        public DbEpmsStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation entry points return a fresh, unfilled instance; the statistic values
        /// are only set by a later Deserialize on that object.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbEpmsStatisticRx();
        }

        DbEpmsStatisticRx IDbObjectFormatter<DbEpmsStatisticRx>.CreateDbObject()
        {
            return new DbEpmsStatisticRx();
        }

        /// <summary>
        /// The reader is not consulted, so nothing is consumed from the stream here.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbEpmsStatisticRx();
        }

        /// <summary>
        /// Fills the given object in place and returns nothing. The record is read in this order:
        /// base part, then Ec, then Es, Ses, Efs, As and Uas as UInt32, then Esr and Sesr as
        /// Double, Bbe as UInt64, Bber as Double, Sep as UInt32, Sepi as Double, and Dm as UInt32.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbobj = obj as DbEpmsStatisticRx;

            // An object of any other type is rejected with an InvalidCastException, raised through
            // Guard.Throw.
            if (dbobj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbEpmsStatisticRx", obj.GetType())));
            }

            // The base part comes first in the stream, so it must be read before any statistic
            // member.
            IDbBinaryFormatter recvSelectionBinaryFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            recvSelectionBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var uint64Formatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            IDbBinaryFormatter dVrUint64Formatter = new DbDataValidRangeBinaryFormatter<ulong>(m_primitiveFormatterFactory, uint64Formatter);
            // The member objects are passed to the formatter, which fills each existing one rather
            // than producing a new value.
            dVrUint64Formatter.Deserialize(dbobj.Ec, reader, serializationConfiguration, polymorphicFormatter);

            var uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter dVrUint32Formatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Formatter);
            dVrUint32Formatter.Deserialize(dbobj.Es, reader, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Deserialize(dbobj.Ses, reader, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Deserialize(dbobj.Efs, reader, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Deserialize(dbobj.As, reader, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Deserialize(dbobj.Uas, reader, serializationConfiguration, polymorphicFormatter);

            // From here on, Double, UInt64 and UInt32 members alternate, so each call must use the
            // formatter whose type matches the one Serialize uses at the same position.
            IDbBinaryFormatter dVrDoubleFormatter = new DbDataValidRangeBinaryFormatter<Double>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateDoubleBinaryFormatter());
            dVrDoubleFormatter.Deserialize(dbobj.Esr, reader, serializationConfiguration, polymorphicFormatter);
            dVrDoubleFormatter.Deserialize(dbobj.Sesr, reader, serializationConfiguration, polymorphicFormatter);
            dVrUint64Formatter.Deserialize(dbobj.Bbe, reader, serializationConfiguration, polymorphicFormatter);
            dVrDoubleFormatter.Deserialize(dbobj.Bber, reader, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Deserialize(dbobj.Sep, reader, serializationConfiguration, polymorphicFormatter);
            dVrDoubleFormatter.Deserialize(dbobj.Sepi, reader, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Deserialize(dbobj.Dm, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirrors Deserialize step for step. Any member added, removed or reordered here needs the
        /// same change there.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbobj = obj as DbEpmsStatisticRx;

            if (dbobj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbEpmsStatisticRx", obj.GetType())));
            }

            // The base part is written first so that Deserialize finds it at the start of the
            // record.
            IDbBinaryFormatter recvSelectionBinaryFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            recvSelectionBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var uint64Formatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            IDbBinaryFormatter dVrUint64Formatter = new DbDataValidRangeBinaryFormatter<ulong>(m_primitiveFormatterFactory, uint64Formatter);
            dVrUint64Formatter.Serialize(dbobj.Ec, writer, serializationConfiguration, polymorphicFormatter);

            var uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter dVrUint32Formatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32Formatter);
            dVrUint32Formatter.Serialize(dbobj.Es, writer, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Serialize(dbobj.Ses, writer, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Serialize(dbobj.Efs, writer, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Serialize(dbobj.As, writer, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Serialize(dbobj.Uas, writer, serializationConfiguration, polymorphicFormatter);

            IDbBinaryFormatter dVrDoubleFormatter = new DbDataValidRangeBinaryFormatter<Double>(m_primitiveFormatterFactory, m_primitiveFormatterFactory.CreateDoubleBinaryFormatter());
            dVrDoubleFormatter.Serialize(dbobj.Esr, writer, serializationConfiguration, polymorphicFormatter);
            dVrDoubleFormatter.Serialize(dbobj.Sesr, writer, serializationConfiguration, polymorphicFormatter);
            // Bbe reuses the UInt64 formatter created for Ec, between the Double members Sesr and
            // Bber.
            dVrUint64Formatter.Serialize(dbobj.Bbe, writer, serializationConfiguration, polymorphicFormatter);
            dVrDoubleFormatter.Serialize(dbobj.Bber, writer, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Serialize(dbobj.Sep, writer, serializationConfiguration, polymorphicFormatter);
            dVrDoubleFormatter.Serialize(dbobj.Sepi, writer, serializationConfiguration, polymorphicFormatter);
            dVrUint32Formatter.Serialize(dbobj.Dm, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
