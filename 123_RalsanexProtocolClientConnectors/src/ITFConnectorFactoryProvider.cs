/*
 * Defines a serializable database object that carries one double-valued valid range for an
 * increment/decrement size, together with its binary formatter. The formatter starts from an empty
 * object. It then reads or writes the inherited DbObject fields first and the range second, and
 * Serialize and Deserialize must keep that same order for a stream to round-trip.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    [Serializable]
    public class DbIncdecSizeObject : DbObject, IDbIncdecSizeObject
    {
        /// <summary>
        /// Assigned only in the constructor, so both IncDecSize properties return this same
        /// instance and callers change the range in place rather than replacing it.
        /// </summary>
        private DbDataValidRange<double> m_incDecSize;

        public DbIncdecSizeObject()
        {
            m_incDecSize = new DbDataValidRange<double>();
        }

        public DbDataValidRange<double> IncDecSize
        {
            get { return m_incDecSize; }
        }

        IDbDataValidRange<double> IDbIncdecSizeObject.IncDecSize
        {
            get { return m_incDecSize; }
        }
    }

    public class DbIncdecSizeObjectBinaryFormatter : IDbObjectBinaryFormatter<DbIncdecSizeObject>
    {
        /// <summary>
        /// Kept for the formatter's lifetime; each Serialize or Deserialize call builds fresh base
        /// and range formatters from it, so no formatter state carries over between calls.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbIncdecSizeObjectBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbIncdecSizeObject();
        }

        DbIncdecSizeObject IDbObjectFormatter<DbIncdecSizeObject>.CreateDbObject()
        {
            return new DbIncdecSizeObject();
        }

        /// <summary>
        /// The reader is not consulted here; the object starts empty and all of its content is
        /// filled in later by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbIncdecSizeObject();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // When obj is not a DbIncdecSizeObject, an InvalidCastException naming its runtime
            // type is raised before anything is read from the stream.
            DbIncdecSizeObject dbObj = obj as DbIncdecSizeObject;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbIncdecSizeObject", obj.GetType())));
            }

            // Deserialize the base class
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // double DbDataValidRange
            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            // The range goes through the generic range formatter with a double element formatter,
            // matching the element type that Serialize writes.
            IDbBinaryFormatter dbDataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            dbDataValidRangeFormatter.Deserialize(dbObj.IncDecSize, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbIncdecSizeObject dbObj = obj as DbIncdecSizeObject;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbIncdecSizeObject", obj.GetType())));
            }

            // Serialize the base class
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Writing the base fields before the range mirrors Deserialize; swapping these two
            // steps would break reading of streams written in the current order.
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // double DbDataValidRange
            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter dbDataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            dbDataValidRangeFormatter.Serialize(dbObj.IncDecSize, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
