/*
 * Turns a DbAuiLanePreEmphasisConfigurationTx into a binary stream and back, and also builds
 * single-value commands that set its fields. The binary form carries no section names, so position
 * alone identifies each part. The base database-object data comes first via
 * DbObjectBinaryFormatter, then the Vod, PreTap0, PreTap1 and PreTap2 valid-lists, each via
 * DbDataValidListBinaryFormatter<uint>. Serialize and Deserialize must keep that exact order. The
 * object ID given at construction is shared by the parent formatter and every command, tying all
 * output to one database object. DbAuiLanePreEmphasisConfigurationTxCtrl uses the command methods
 * and sends their results through a commander.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbAuiLanePreEmphasisConfigurationTxBinaryFormatter :
        IDbObjectBinaryFormatter<DbAuiLanePreEmphasisConfigurationTx>,
        IDbAuiLanePreEmphasisConfigurationTxCommand
    {
        /// <summary>
        /// Command IDs that tell the receiver which field a command carries; each Create*Command
        /// method pairs one of them with the object ID.
        /// </summary>
        private const uint TxVodCommandId = 200;
        private const uint TxPreTap0CommandId = 201;
        private const uint TxPreTap1CommandId = 202;
        private const uint TxPreTap2CommandId = 203;

        /// <summary>
        /// Both arguments are checked with Guard.ThrowIfParamNull before being stored, objectID
        /// first.
        /// </summary>
        public DbAuiLanePreEmphasisConfigurationTxBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLanePreEmphasisConfigurationTx();
        }

        DbAuiLanePreEmphasisConfigurationTx IDbObjectFormatter<DbAuiLanePreEmphasisConfigurationTx>.CreateDbObject()
        {
            return new DbAuiLanePreEmphasisConfigurationTx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// Ignores the reader and returns an empty object for Deserialize to fill.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbAuiLanePreEmphasisConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Make sure obj type DbAuiLanePreEmphasisConfigurationTx
            var dbObj = obj as DbAuiLanePreEmphasisConfigurationTx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbAuiLanePreEmphasisConfigurationTx", obj.GetType())));
            }

            // The parent is read first with no name marker, so it must consume exactly what the
            // parent Serialize wrote before the lists begin.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            //
            // Deserialize parent
            //
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var uint64PrimFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter equalizerFormatter = new DbDataValidListBinaryFormatter<uint>(
                m_primitiveFormatterFactory, uint64PrimFormatter);
            // Reads the four lists in the order Serialize writes them; swapping any two lines here
            // or in Serialize would load one field's data into another.
            equalizerFormatter.Deserialize(dbObj.Vod, reader, serializationConfiguration, polymorphicFormatter);
            equalizerFormatter.Deserialize(dbObj.PreTap0, reader, serializationConfiguration, polymorphicFormatter);
            equalizerFormatter.Deserialize(dbObj.PreTap1, reader, serializationConfiguration, polymorphicFormatter);
            equalizerFormatter.Deserialize(dbObj.PreTap2, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration
            serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Make sure obj type DbAuiLanePreEmphasisConfigurationTx
            var dbObj = obj as DbAuiLanePreEmphasisConfigurationTx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbAuiLanePreEmphasisConfigurationTx", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            //
            // Serialize parent
            //
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Lists follow the parent data in the order Vod, PreTap0, PreTap1, PreTap2, which
            // Deserialize expects.
            var uint64PrimFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter equalizerFormatter = new DbDataValidListBinaryFormatter<uint>(
                m_primitiveFormatterFactory, uint64PrimFormatter);
            equalizerFormatter.Serialize(dbObj.Vod, writer, serializationConfiguration, polymorphicFormatter);
            equalizerFormatter.Serialize(dbObj.PreTap0, writer, serializationConfiguration, polymorphicFormatter);
            equalizerFormatter.Serialize(dbObj.PreTap1, writer, serializationConfiguration, polymorphicFormatter);
            equalizerFormatter.Serialize(dbObj.PreTap2, writer, serializationConfiguration, polymorphicFormatter);            
        }

        #endregion

        #region IDbAuiLanePreEmphasisConfigurationTxCommand Members        

        /// <summary>
        /// Builds a command addressed to this object, holding TxVodCommandId followed by the value;
        /// for example CreateVodCommand(5) yields a command with ID 200 carrying 5. The PreTap
        /// methods follow the same pattern with IDs 201 to 203.
        /// </summary>
        public ISerializedCommand CreateVodCommand(uint vod)
        {
            var cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, TxVodCommandId);
            cmdWriter.Write(vod);
            return cmdWriter.Command;
        }

        public ISerializedCommand CreatePreTap0Command(uint preTap0)
        {
            var cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, TxPreTap0CommandId);
            cmdWriter.Write(preTap0);
            return cmdWriter.Command;
        }

        public ISerializedCommand CreatePreTap1Command(uint preTap1)
        {
            var cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, TxPreTap1CommandId);
            cmdWriter.Write(preTap1);
            return cmdWriter.Command;
        }

        public ISerializedCommand CreatePreTap2Command(uint preTap2)
        {
            var cmdWriter = new DbCommandBinaryWriter(m_dbObjectID, TxPreTap2CommandId);
            cmdWriter.Write(preTap2);
            return cmdWriter.Command;
        }

        #endregion // IDbAuiLanePreEmphasisConfigurationTxCommand Members

        /// <summary>
        /// Object ID shared by the parent binary formatter and all commands built here.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
