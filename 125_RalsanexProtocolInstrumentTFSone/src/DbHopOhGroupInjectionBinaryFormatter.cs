/*
 * Converts DbHopOhGroupInjection objects to and from the database binary stream, and builds two
 * commands addressed to the object's ID. Serialize and Deserialize both start with
 * DbObjectBinaryFormatter for the base-object part. They then handle two boolean fields with one
 * shared boolean formatter, so the field sequence in the two methods must stay identical. The
 * object ID and the primitive factory given to the constructor are the only state, and each
 * serialization and command call reads them.
 */
using System;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbHopOhGroupInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbHopOhGroupInjection>
        , IDbHopOhGroupInjectionCommand
    {
        /// <summary>
        /// Identifies the database object. It is passed both to the parent formatter and to each
        /// command writer, so the commands built here target this object.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbHopOhGroupInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory
            , IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbHopOhGroupInjection();
        }

        DbHopOhGroupInjection IDbObjectFormatter<DbHopOhGroupInjection>.CreateDbObject()
        {
            return new DbHopOhGroupInjection();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted; the new instance stays empty until Deserialize fills it
        /// from the same stream.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbHopOhGroupInjection();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            DbHopOhGroupInjection objType = obj as DbHopOhGroupInjection;
            if (objType == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbHopOhGroupInjection", obj.GetType())));
            }

            // The base-object part is read before the derived fields because the stream holds the
            // parent data first. A new parent formatter is built on each call from the stored
            // factory and ID.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> f1bf0 = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter f1bf1 = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, f1bf0);
            

            // Reads the two booleans in the same order Serialize writes them; swapping these two
            // lines would give each flag the other's stored value.
            f1bf1.Deserialize(objType.GlobalHopOhIntrusiveStatus, reader, serializationConfiguration, polymorphicFormatter);
            f1bf1.Deserialize(objType.AreAllOverheadBytesAtTheirDefaultValue, reader, serializationConfiguration, polymorphicFormatter);
        }
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            DbHopOhGroupInjection objType = obj as DbHopOhGroupInjection;
            if (objType == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbHopOhGroupInjection", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> f1bf0 = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter f1bf1 = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, f1bf0);
            
            // Written after the base part, in the order Deserialize expects.
            f1bf1.Serialize(objType.GlobalHopOhIntrusiveStatus, writer, serializationConfiguration, polymorphicFormatter);
            f1bf1.Serialize(objType.AreAllOverheadBytesAtTheirDefaultValue, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbHopOhGroupInjectionCommand Members

        /// <summary>
        /// Builds a command from only the object ID and the value 200, with nothing more written
        /// into it. The returned Command is whatever the writer holds right after construction.
        /// </summary>
        public ISerializedCommand CreateResetAllByteIntrusiveStatusCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID,
                200u);
            
            return writer.Command;
        }

        /// <summary>
        /// Same shape as the command above; the only difference is the value 201 given to the
        /// writer.
        /// </summary>
        public ISerializedCommand CreateResetAllOhByteValuesToDefaultCommand()
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID,
                201u);
            
            return writer.Command;
        }

        #endregion
    }
}
