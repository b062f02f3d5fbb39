/*
 * Converts a DbPatternConfigurationRx to and from the database binary stream, and builds a
 * serialized command that carries its receive-live-status flag. Serialize and Deserialize first
 * hand the whole object to a new DbPatternConfigurationCoupledBinaryFormatter for the fields it
 * covers. They then write or read the ReceiveLiveStatus holder through a
 * DbDataBinaryFormatter<bool>. Both directions share the object ID and primitive formatter factory
 * given at construction, and they must keep the same field order or a written stream will not read
 * back.
 */
using System;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbPatternConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<DbPatternConfigurationRx>, IDbPatternConfigurationRxCommand
    {
        /// <summary>
        /// Object ID handed on to the coupled parent formatter, and used as the target of every
        /// command that CreateReceiveLiveStatusCommand builds.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked with Guard.ThrowIfParamNull before either field is set, and
        /// objectID is checked first.
        /// </summary>
        public DbPatternConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbPatternConfigurationRx> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return (new DbPatternConfigurationRx() as IDbObject);
        }

        DbPatternConfigurationRx IDbObjectFormatter<DbPatternConfigurationRx>.CreateDbObject()
        {
            return (new DbPatternConfigurationRx() as DbPatternConfigurationRx);
        }

        /// <summary>
        /// The reader is not consulted here: an empty object is returned, and its contents are
        /// filled in afterwards by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return (new DbPatternConfigurationRx());
        }

        void IDbBinaryFormatter.Deserialize(object obj,
                                            IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            // If obj is not a DbPatternConfigurationRx, the as-cast yields null and Guard.Throw is
            // handed an InvalidCastException naming the runtime type of obj.
            DbPatternConfigurationRx item = obj as DbPatternConfigurationRx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPatternConfigurationRx", obj.GetType())));
            }

            //Base class
            IDbBinaryFormatter parentFormatter = new DbPatternConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The parent part is read first because Serialize writes it first; swapping these
            // steps would make the bool holder read bytes that belong to the parent fields.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            //ReceiveLiveStatus
            IPrimitiveBinaryFormatter<bool> boolValueFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolHolderFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolValueFormatter);
            boolHolderFormatter.Deserialize(item.ReceiveLiveStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj,
                                          IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            DbPatternConfigurationRx item = obj as DbPatternConfigurationRx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbPatternConfigurationRx", obj.GetType())));
            }

            //Base class
            IDbBinaryFormatter parentFormatter = new DbPatternConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            //ReceiveLiveStatus
            IPrimitiveBinaryFormatter<bool> boolValueFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter boolHolderFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolValueFormatter);
            boolHolderFormatter.Serialize(item.ReceiveLiveStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region IDbPatternConfigurationRxCommand Members

        /// <summary>
        /// Creates a DbCommandBinaryWriter for this object's ID with the value 200 and writes only
        /// the given flag, so the command carries one bool and none of the parent fields.
        /// </summary>
        public ISerializedCommand CreateReceiveLiveStatusCommand(bool receiveLiveStatus)
        {
            DbCommandBinaryWriter bWriter = new DbCommandBinaryWriter(m_dbObjectID, 200);
            bWriter.Write(receiveLiveStatus);
            return (bWriter.Command);
        }

        #endregion
    }
}
