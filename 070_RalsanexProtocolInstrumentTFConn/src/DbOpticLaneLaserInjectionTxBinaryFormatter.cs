/*
 * Binary formatting for DbOpticLaneLaserInjectionTx, plus the command that sets its laser status.
 * Serialize writes the base injection part through DbBaseInjectionBinaryFormatter and then
 * LaserStatus through a boolean DbDataBinaryFormatter. Deserialize reads the same two parts in the
 * same order, so the two methods must change together. CreateLaserStatusCommand belongs to the
 * internal IDbOpticLaneLaserInjectionTxCommand interface. It writes one boolean into a command
 * built for the stored object ID, which DbOpticLaneLaserInjectionTxCtrl then sends.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Internal contract for building commands; the controller holds its formatter only through
    /// this interface.
    /// </summary>
    internal interface IDbOpticLaneLaserInjectionTxCommand
    {
        /// <summary>
        /// Returns a serialized command carrying the given value; sending it is left to the caller.
        /// </summary>
        ISerializedCommand CreateLaserStatusCommand(bool laserStatus);
    }

    /// <summary>
    /// Binary formatter and command factory for DbOpticLaneLaserInjectionTx
    /// </summary>
    public class DbOpticLaneLaserInjectionTxBinaryFormatter : IDbObjectBinaryFormatter<DbOpticLaneLaserInjectionTx>, IDbOpticLaneLaserInjectionTxCommand
    {
        /// <summary>
        /// Object ID used both for the base formatter and as the target of created commands.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DbOpticLaneLaserInjectionTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Null checks come before the fields are set, so a constructed formatter always has
            // both dependencies.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbOpticLaneLaserInjectionTx>
        IDbObject
        IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneLaserInjectionTx();
        }

        /// <inheritdoc />
        DbOpticLaneLaserInjectionTx
        IDbObjectFormatter<DbOpticLaneLaserInjectionTx>.CreateDbObject()
        {
            return new DbOpticLaneLaserInjectionTx();
        }
        #endregion

        #region IDbFormatter<DbOpticLaneLaserInjectionTx>
        /// <inheritdoc />
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not used; content is read afterwards by Deserialize.
            return new DbOpticLaneLaserInjectionTx();
        }

        /// <inheritdoc />
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast gives null for any other type, and that case is turned into
            // InvalidCastException naming the actual type.
            DbOpticLaneLaserInjectionTx item = obj as DbOpticLaneLaserInjectionTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserInjectionTx", obj.GetType())));
            }
            // The base injection part is read first because Serialize writes it first; swapping
            // the order would misread the stream.
            IDbBinaryFormatter formatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // A new boolean primitive formatter and its data wrapper are built on each call and
            // are not cached.
            IPrimitiveBinaryFormatter<bool> LaserStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter LaserStatusBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, LaserStatusFormatter);
            // Reads into the object held by item.LaserStatus, right after the base part.
            LaserStatusBinaryFormatter.Deserialize(item.LaserStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <inheritdoc />
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneLaserInjectionTx item = obj as DbOpticLaneLaserInjectionTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneLaserInjectionTx", obj.GetType())));
            }
            IDbBinaryFormatter formatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base part is written before LaserStatus, which is the order Deserialize expects.
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> LaserStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter LaserStatusBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, LaserStatusFormatter);
            // item.LaserStatus is written last, so any new field must be added after it in both
            // methods.
            LaserStatusBinaryFormatter.Serialize(item.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

        #region IDbOpticLaneLaserInjectionTxCommand methods
        /// <summary>
        /// Creates the command that sets the laser status.
        /// </summary>
        public ISerializedCommand CreateLaserStatusCommand(bool laserStatus)
        {
            // The writer targets the stored object ID with the constant 200 as given; every laser
            // status command from this formatter uses the same pair.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
            // The payload is the single boolean and nothing else.
            writer.Write(laserStatus);
            // Only builds the command; nothing is sent here.
            return writer.Command;
        }
        #endregion
    }
}
