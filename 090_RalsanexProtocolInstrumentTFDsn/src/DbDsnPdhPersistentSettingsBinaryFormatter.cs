/*
 * Converts DsnPdhPersistentSettings objects to and from a binary stream, and builds the serialized
 * commands that change those settings on the database object. The object is written in three
 * parts: the base database-object fields through the generic formatter, then the background
 * traffic list, then the loopcode dictionary. Each part's formatter chain is rebuilt from the
 * shared primitive factory on every call. Deserialize must read the same three parts in the same
 * order Serialize writes them. The object ID given at construction is used both by the base
 * formatter and as the target of every command this class builds.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Holds only the two readonly fields below, so one instance can handle repeated Serialize,
    /// Deserialize and command calls without carrying anything between them.
    /// </summary>
    public class DbDsnPdhPersistentSettingsBinaryFormatter :
        IDbObjectBinaryFormatter<DbDsnPdhPersistentSettings>,
        IDbDsnPdhPersistentSettingsCommand
    {
        /// <summary>
        /// Passed to the base DbObjectBinaryFormatter and to every DbCommandBinaryWriter, so the
        /// serialized data and the commands refer to the same object.
        /// </summary>
        readonly IDbObjectID m_dbObjectID;
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are checked for null at construction, so a missing dependency fails here
        /// rather than on the first serialize or command call.
        /// </summary>
        public DbDsnPdhPersistentSettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter methods

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDsnPdhPersistentSettings();
        }

        DbDsnPdhPersistentSettings IDbObjectFormatter<DbDsnPdhPersistentSettings>.CreateDbObject()
        {
            return new DbDsnPdhPersistentSettings();
        }

        /// <summary>
        /// The reader is not consulted; an empty settings object is returned, and its contents are
        /// filled only by a later Deserialize call.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbDsnPdhPersistentSettings();
        }

        /// <summary>
        /// Fills the given object in place: the base fields are read into obj itself, and the
        /// existing DsnPdhBackgroundTraffic and Loopcodes members are passed as targets rather than
        /// replaced.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbDsnPdhPersistentSettings;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhPersistentSettings", obj.GetType())));
            }
            
            // Base object fields come first in the stream, matching the first step of Serialize.
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
            // Background traffic values are read through the byte enum formatter inside the
            // valid-list formatter; Serialize builds the identical pair, and using a different
            // enum formatter on one side would misread the list and every part after it.
            IPrimitiveBinaryFormatter<DsnPdhBackgroundTraffic> dsnPdhBackgroundTrafficFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DsnPdhBackgroundTraffic>();
            IDbBinaryFormatter dsnPdhBackgroundTrafficListFormatter = new DbDataValidListBinaryFormatter<DsnPdhBackgroundTraffic>(m_primitiveFormatterFactory, dsnPdhBackgroundTrafficFormatter);
            dsnPdhBackgroundTrafficListFormatter.Deserialize(dbObj.DsnPdhBackgroundTraffic, reader, serializationConfiguration, polymorphicFormatter);
            
            // The loopcode chain is built inside out: the container formatter and the byte enum
            // key formatter feed the dictionary formatter, which the data container formatter then
            // wraps; Serialize builds the same chain.
            IDbBinaryFormatter loopcodeContainerFormatter = new LoopCodeContainerBinaryFormatter(m_primitiveFormatterFactory);
            IPrimitiveBinaryFormatter<LoopcodeIdPersistent> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeIdPersistent>();
            IDbBinaryFormatter loopcodeDictionaryFormatter = new DictionaryContainerBinaryFormatter<LoopcodeIdPersistent, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdFormatter, loopcodeContainerFormatter);
            IDbBinaryFormatter loopcodeFormatter = new DbDataContainerBinaryFormatter<Dictionary<LoopcodeIdPersistent, LoopCodeContainer>>(m_primitiveFormatterFactory, loopcodeDictionaryFormatter);
            loopcodeFormatter.Deserialize(dbObj.Loopcodes, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base fields, then the background traffic list, then the loopcode dictionary,
        /// without the named section headers the text formatter adds, so the layout depends only on
        /// this order.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbDsnPdhPersistentSettings;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDsnPdhPersistentSettings", obj.GetType())));
            }
            
            IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<DsnPdhBackgroundTraffic> dsnPdhBackgroundTrafficFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<DsnPdhBackgroundTraffic>();
            IDbBinaryFormatter dsnPdhBackgroundTrafficListFormatter = new DbDataValidListBinaryFormatter<DsnPdhBackgroundTraffic>(m_primitiveFormatterFactory, dsnPdhBackgroundTrafficFormatter);
            dsnPdhBackgroundTrafficListFormatter.Serialize(dbObj.DsnPdhBackgroundTraffic, writer, serializationConfiguration, polymorphicFormatter);
            
            IDbBinaryFormatter loopcodeContainerFormatter = new LoopCodeContainerBinaryFormatter(m_primitiveFormatterFactory);
            IPrimitiveBinaryFormatter<LoopcodeIdPersistent> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoopcodeIdPersistent>();
            IDbBinaryFormatter loopcodeDictionaryFormatter = new DictionaryContainerBinaryFormatter<LoopcodeIdPersistent, LoopCodeContainer>(m_primitiveFormatterFactory, loopcodeIdFormatter, loopcodeContainerFormatter);
            IDbBinaryFormatter loopcodeFormatter = new DbDataContainerBinaryFormatter<Dictionary<LoopcodeIdPersistent, LoopCodeContainer>>(m_primitiveFormatterFactory, loopcodeDictionaryFormatter);
            loopcodeFormatter.Serialize(dbObj.Loopcodes, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
        
        #region IDbDsnPdhPersistentSettingsCommand methods

        /// <summary>
        /// Builds a command that carries the new background traffic value as one byte, the same
        /// width the byte enum formatter uses when the whole object is serialized.
        /// </summary>
        public ISerializedCommand CreateDsnPdhBackgroundTrafficCommand(Ralsanex.Protocol.Instrument.TFDsnTypes.DsnPdhBackgroundTraffic dsnPdhBackgroundTraffic)
        {
            // Each command method gives the writer this object's ID and its own constant: 100
            // here, 101 in CreateSetUserLoopcodeCommand.
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 100);
            writer.Write((byte)dsnPdhBackgroundTraffic);
            return writer.Command;
        }

        /// <summary>
        /// The payload order is fixed: the loopcode ID as one byte, the name through the factory's
        /// string formatter, then the four ushorts as up, up size, down and down size. Swapping any
        /// two writes changes the command even though the method signature stays the same.
        /// </summary>
        public ISerializedCommand CreateSetUserLoopcodeCommand(Ralsanex.Protocol.Instrument.TFDsnTypes.LoopcodeIdPersistent loopcodeId, string loopcodeName, ushort loopcodeUp, ushort loopcodeUpSize, ushort loopcodeDown, ushort loopcodeDownSize)
        {
            var writer = new DbCommandBinaryWriter(m_dbObjectID, 101);
            writer.Write((byte)loopcodeId);
            // The name goes through the factory's string formatter rather than straight to the
            // writer, so its encoding is whatever that formatter defines.
            var loopcodeNameFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            loopcodeNameFormatter.Write(loopcodeName, writer);
            writer.Write(loopcodeUp);
            writer.Write(loopcodeUpSize);
            writer.Write(loopcodeDown);
            writer.Write(loopcodeDownSize);
            return writer.Command;
        }

        #endregion
    }
}
