/*
 * Converts a DbOpticLaneControllerLaserInjectionTx to and from a binary stream, and builds
 * serialized commands that change its two boolean settings. Serialize and Deserialize first hand
 * the object to a DbBaseInjectionBinaryFormatter for the inherited fields. They then handle
 * ApplyLaserStatusToAllStatus and LaserStatus, in that order, through one
 * DbDataBinaryFormatter<bool>. The two command methods stamp a bare bool with the constructor's
 * object ID and a fixed code, 200 or 201. The object ID and primitive formatter factory are set
 * once in the constructor and shared by every call.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbOpticLaneControllerLaserInjectionTxBinaryFormatter : IDbObjectBinaryFormatter<DbOpticLaneControllerLaserInjectionTx>, IDbOpticLaneControllerLaserInjectionTxCommand
    {
        /// <summary>
        /// Identifies the database object that the commands target; it is also passed on to the
        /// parent formatter on every serialize call.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are required; Guard rejects a null one before any field is assigned.
        /// </summary>
        public DbOpticLaneControllerLaserInjectionTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation methods return a fresh empty object and never consult a reader, so an
        /// object's contents come only from a later Deserialize call.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserInjectionTx();
        }

        DbOpticLaneControllerLaserInjectionTx IDbObjectFormatter<DbOpticLaneControllerLaserInjectionTx>.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserInjectionTx();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpticLaneControllerLaserInjectionTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneControllerLaserInjectionTx dbObject = obj as DbOpticLaneControllerLaserInjectionTx;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpticLaneControllerLaserInjectionTx", obj.GetType())));
            }
            // The base injection fields come first in the stream, so they must be read before the
            // two booleans here; this order must mirror Serialize.
            IDbBinaryFormatter parentFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> booleanFormatter;
	        booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
	        // Wraps the plain bool formatter so each value is read as a DbData<bool> rather than a
	        // bare bool; one instance serves both fields.
	        IDbBinaryFormatter booleanDataStatusFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
	        // Fills the object's existing members in place; swapping these two lines without
	        // swapping them in Serialize would load each flag into the other field.
	        booleanDataStatusFormatter.Deserialize(dbObject.ApplyLaserStatusToAllStatus, reader, serializationConfiguration, polymorphicFormatter);
	        booleanDataStatusFormatter.Deserialize(dbObject.LaserStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneControllerLaserInjectionTx dbObject = obj as DbOpticLaneControllerLaserInjectionTx;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpticLaneControllerLaserInjectionTx", obj.GetType())));
            }
            // Writes the parent's fields first, matching the read order in Deserialize.
            IDbBinaryFormatter parentFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> booleanFormatter;
            booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // The same DbData<bool> wrapping as in Deserialize, so that the written bytes can be
            // read back by it.
            IDbBinaryFormatter booleanDataStatusFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            booleanDataStatusFormatter.Serialize(dbObject.ApplyLaserStatusToAllStatus, writer, serializationConfiguration, polymorphicFormatter);
            booleanDataStatusFormatter.Serialize(dbObject.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        public ISerializedCommand CreateApplyLaserStatusToAllStatusCommand(bool applyLaserStatusToAllStatus)
        {
            // Code 200 selects the ApplyLaserStatusToAllStatus command; the value is then written
            // directly with writer.Write rather than through the DbData formatter used in
            // Serialize.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
            writer.Write(applyLaserStatusToAllStatus);
            return writer.Command;
        }

        public ISerializedCommand CreateLaserStatusCommand(bool laserStatus)
        {
            // Same layout as the command above, but with code 201, for LaserStatus.
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
            writer.Write(laserStatus);
            return writer.Command;
        }
    }
}
