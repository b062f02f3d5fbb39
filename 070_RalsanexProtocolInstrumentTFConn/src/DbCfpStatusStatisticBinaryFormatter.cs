/*
 * Writes and reads a DbCfpStatusStatistic in the database binary format. The inherited statistic
 * fields go through a DbBaseStatisticBinaryFormatter first, then six boolean status members follow
 * one after another. The create methods only build an empty instance, and Deserialize then fills
 * it from the reader. The stream carries no field names, so Serialize and Deserialize must keep
 * the same member order, or every value after the first mismatch lands in the wrong member.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbCfpStatusStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbCfpStatusStatistic>
    {
        /// <summary>
        /// Object ID handed on unchanged to the base statistic formatter in both directions; this
        /// class reads nothing from it itself.
        /// </summary>
        readonly IDbObjectID m_dbObjectID;
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked for null up front, so the serialize paths can use the fields
        /// without further checks.
        /// </summary>
        public DbCfpStatusStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;

        }
        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbCfpStatusStatistic();
        }

        #endregion

        #region IDbObjectFormatter<DbCfpStatusStatistic> Members

        DbCfpStatusStatistic IDbObjectFormatter<DbCfpStatusStatistic>.CreateDbObject()
        {
            return new DbCfpStatusStatistic();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not touched here; an empty object is returned and all bytes are consumed
        /// later by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbCfpStatusStatistic();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of another type gives null from the as-cast and is reported through
            // Guard.Throw with its runtime type in the message.
            DbCfpStatusStatistic dbObject = obj as DbCfpStatusStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbCfpStatusStatistic", obj.GetType())));
            }
            // The base statistic part is read first because Serialize writes it first; a new
            // parent formatter is built on each call, sharing this instance's factory and object
            // ID.
            IDbBinaryFormatter parentFormatter = new Framework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory,m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // One bool formatter serves all six members; each call gets the member object itself,
            // and since Deserialize returns nothing, the value read has to land in that object.
            IDbBinaryFormatter boolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);
                                         
            // Read order HiPowerOn, ModuleReady, ModuleFault, ModuleAbsent, RxLossOfSignal,
            // GlobalAlarm mirrors Serialize exactly; adding or moving a member needs the same
            // change on both sides.
            boolFormatter.Deserialize(dbObject.HiPowerOnStatus, reader, serializationConfiguration, polymorphicFormatter);
            boolFormatter.Deserialize(dbObject.ModuleReadyStatus, reader, serializationConfiguration, polymorphicFormatter);
            boolFormatter.Deserialize(dbObject.ModuleFaultStatus, reader, serializationConfiguration, polymorphicFormatter);
            boolFormatter.Deserialize(dbObject.ModuleAbsentStatus, reader, serializationConfiguration, polymorphicFormatter);
            boolFormatter.Deserialize(dbObject.RxLossOfSignalStatus, reader, serializationConfiguration, polymorphicFormatter);
            boolFormatter.Deserialize(dbObject.GlobalAlarmStatus, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbCfpStatusStatistic dbObject = obj as DbCfpStatusStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbCfpStatusStatistic", obj.GetType())));
            }
            IDbBinaryFormatter parentFormatter = new Framework.Database.DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Writes the base statistic fields before any status flag, the position Deserialize
            // expects them in.
            parentFormatter.Serialize(obj, writer,serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanBinaryFormatter);

            // Six flags are written back to back after the base fields, in the same order
            // Deserialize reads them.
            boolFormatter.Serialize(dbObject.HiPowerOnStatus, writer,serializationConfiguration, polymorphicFormatter);
            boolFormatter.Serialize(dbObject.ModuleReadyStatus, writer,serializationConfiguration, polymorphicFormatter);
            boolFormatter.Serialize(dbObject.ModuleFaultStatus, writer,serializationConfiguration, polymorphicFormatter);
            boolFormatter.Serialize(dbObject.ModuleAbsentStatus, writer,serializationConfiguration, polymorphicFormatter);
            boolFormatter.Serialize(dbObject.RxLossOfSignalStatus, writer,serializationConfiguration, polymorphicFormatter);
            boolFormatter.Serialize(dbObject.GlobalAlarmStatus, writer,serializationConfiguration, polymorphicFormatter);

        }

        #endregion
    }
}
