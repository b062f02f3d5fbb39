/*
 * Converts a DbSignalAutoDetectInjection object to and from the binary database stream, and also
 * builds its start and abort commands. Serialize and Deserialize each pass the object to a
 * DbObjectBinaryFormatter for the base part first. They then handle the three boolean members in a
 * fixed order, so both directions must keep that order in step. The only state kept between calls
 * is the object ID and primitive factory given to the constructor, and helper formatters are made
 * anew on each call. The two command methods give the same object ID different command codes.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetect
{
    public class DbSignalAutoDetectInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbSignalAutoDetectInjection>,
                                                              IDbSignalAutoDetectInjectionCommand
    {
        /// <summary>
        /// Object ID used by the base-part formatter and as the target of the commands built below.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbSignalAutoDetectInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are checked before they are stored, so the fields are set only from
            // non-null values.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSignalAutoDetectInjection();
        }

        DbSignalAutoDetectInjection IDbObjectFormatter<DbSignalAutoDetectInjection>.CreateDbObject()
        {
            return new DbSignalAutoDetectInjection();
        }

        /// <summary>
        /// The reader is not consulted here; a blank object is returned, and Deserialize fills it
        /// afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbSignalAutoDetectInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectInjection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectInjection", obj.GetType())));
            }

            // The base part is read before the members because Serialize writes it first. The
            // binary stream carries no names, so position alone decides which bytes belong to
            // which member.
            IDbBinaryFormatter dbParentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbParentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter booleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            // Each member object is filled in place, in the order Serialize writes them: start,
            // abort, status. Reordering, adding or removing a member on only one side shifts every
            // later read.
            booleanFormatter.Deserialize(dbObj.StartDetectionOperation, reader, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Deserialize(dbObj.AbortDetectionOperation, reader, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Deserialize(dbObj.DetectionStatus, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbSignalAutoDetectInjection;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbSignalAutoDetectInjection", obj.GetType())));
            }

            IDbBinaryFormatter dbParentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbParentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter booleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            booleanFormatter.Serialize(dbObj.StartDetectionOperation, writer, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Serialize(dbObj.AbortDetectionOperation, writer, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Serialize(dbObj.DetectionStatus, writer, serializationConfiguration, polymorphicFormatter);

        }


        public ISerializedCommand CreateStartDetectionCommand()
        {
            // Code 200 marks the start request and 201 the abort request for this object ID. The
            // command is taken from the writer without writing any further payload.
            var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 200u);
            return commandWriter.Command;
        }

        public ISerializedCommand CreateAbortDetectionCommand()
        {
            var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 201u);
            return commandWriter.Command;
        }
    }

}
