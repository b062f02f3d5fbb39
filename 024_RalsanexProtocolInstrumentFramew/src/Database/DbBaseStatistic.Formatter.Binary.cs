/*
 * Reads and writes a DbBaseStatistic as a positional binary stream with no names or section
 * markers. The base-object data comes first through DbObjectBinaryFormatter, which needs the
 * object ID given at construction. The three bool members follow in a fixed order. Because nothing
 * identifies the fields, Serialize and Deserialize must keep exactly the same sequence.
 */
using System;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using DatabaseTypes;
    using FrameworkTypes.Database;

    public class DbBaseStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbBaseStatistic>
    {
        /// <summary>
        /// This value is passed only to the base formatter for the parent part of the object. This
        /// class does not read it itself.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are null-checked before they are stored, so the fields are always set
        /// once construction succeeds.
        /// </summary>
        public DbBaseStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull(objectID, "objectID");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbBaseStatistic();
        }

        #endregion

        #region IDbObjectFormatter<DbBaseStatistic> Members

        DbBaseStatistic IDbObjectFormatter<DbBaseStatistic>.CreateDbObject()
        {
            return new DbBaseStatistic();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted, because the concrete type is always DbBaseStatistic.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbBaseStatistic();
        }

        /// <summary>
        /// The reader is consumed strictly in order. The base data must be read first, because
        /// Serialize writes it first and nothing in the stream marks where it ends.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbBaseStatistic dbObj = obj as DbBaseStatistic;
            if (dbObj == null)
            {
                // For an obj of another type, an InvalidCastException is passed to Guard.Throw
                // before any bytes are read.
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBaseStatistic", obj.GetType())));
            }

            // A new base formatter is built on every call, using the same factory and object ID as
            // this instance.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, this.m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            // A single bool wrapper handles all three members; each call advances the reader past
            // one value.
            IDbBinaryFormatter dbDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolBinaryFormatter);
            // The order here is SummaryAlarmPresent, SummaryAlarmHistory, Valid. Swapping two
            // lines here or in Serialize would put each stored value into the other member.
            dbDataBinaryFormatter.Deserialize(dbObj.SummaryAlarmPresent, reader, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Deserialize(dbObj.SummaryAlarmHistory, reader, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Deserialize(dbObj.Valid, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// This is the mirror of Deserialize: base data first, then the three bools in the same
        /// order.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbBaseStatistic dbObj = obj as DbBaseStatistic;
            if (dbObj == null)
            {
                Kernos.Framework.Core.Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBaseStatistic", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, this.m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter dbDataBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolBinaryFormatter);
            // The write order must match the read order in Deserialize one for one.
            dbDataBinaryFormatter.Serialize(dbObj.SummaryAlarmPresent, writer, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Serialize(dbObj.SummaryAlarmHistory, writer, serializationConfiguration, polymorphicFormatter);
            dbDataBinaryFormatter.Serialize(dbObj.Valid, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
