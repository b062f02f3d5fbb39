/*
 * Converts DbOpticLaneControllerLaserStatisticTx objects to and from the binary database format.
 * Serialize and Deserialize first check the object's type. They then pass the whole object to a
 * new DbBaseStatisticBinaryFormatter built from the stored factory and object ID, so nothing
 * beyond the base statistic layout is written or read here. The factory and ID are set once in the
 * constructor and only read afterwards. Every Create method returns a new, empty instance.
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
    /// Binary formatter for DbOpticLaneControllerLaserStatisticTx
    /// </summary>
    public class DbOpticLaneControllerLaserStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbOpticLaneControllerLaserStatisticTx>
    {
        /// <summary>
        /// Object ID given to the constructor and passed unchanged to each base formatter this
        /// class builds.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DbOpticLaneControllerLaserStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked before any field is set, so a constructed formatter
            // always holds a factory and an ID.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbOpticLaneControllerLaserStatisticTx>
        /// <summary>
        /// The non-generic overload returns the same kind of fresh instance as the typed one below,
        /// whichever interface the caller holds.
        /// </summary>
        IDbObject
        IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserStatisticTx();
        }

        /// <inheritdoc />
        DbOpticLaneControllerLaserStatisticTx
        IDbObjectFormatter<DbOpticLaneControllerLaserStatisticTx>.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserStatisticTx();
        }
        #endregion

        #region IDbFormatter<DbOpticLaneControllerLaserStatisticTx>
        /// <inheritdoc />
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not consulted; the object starts empty, and its content is read by
            // Deserialize.
            return new DbOpticLaneControllerLaserStatisticTx();
        }

        /// <inheritdoc />
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as-cast yields null for any other type, and that case is reported as
            // InvalidCastException naming the actual type.
            DbOpticLaneControllerLaserStatisticTx item = obj as DbOpticLaneControllerLaserStatisticTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticTx", obj.GetType())));
            }
            // The base formatter is created on each call from the stored factory and ID and is
            // given the whole object, so the base statistic part is all that is read.
            IDbBinaryFormatter formatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <inheritdoc />
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneControllerLaserStatisticTx item = obj as DbOpticLaneControllerLaserStatisticTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserStatisticTx", obj.GetType())));
            }
            // Serialize mirrors Deserialize, so a field added to one must be added to the other at
            // the same position.
            IDbBinaryFormatter formatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }
}
