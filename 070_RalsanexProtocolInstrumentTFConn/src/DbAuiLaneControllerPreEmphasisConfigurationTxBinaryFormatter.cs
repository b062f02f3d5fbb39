namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    /// <summary>
    /// The DbAuiLaneControllerPreEmphasisConfigurationTxBinaryFormatter generated class.
    /// WARNING: DO NOT EDIT THE CONTENT OF THIS FILE. IT WILL BE OVERWRITTEN ON THE
    ///          NEXT DATABASE GENERATION.
    /// </summary>
    public class DbAuiLaneControllerPreEmphasisConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLaneControllerPreEmphasisConfigurationTx>, IDbAuiLaneControllerPreEmphasisConfigurationTxCommand
    {
        /// <summary>
        /// Initializes a new instance of the DbAuiLaneControllerPreEmphasisConfigurationTxBinaryFormatter class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        /// The factory that enables the creation of primitive formatters appropriate for the
        /// data being formatted.
        /// </param>
        public DbAuiLaneControllerPreEmphasisConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region Implemented interface members

        #region IDbObjectFormatter implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationTx();
        }

        DbAuiLaneControllerPreEmphasisConfigurationTx IDbObjectFormatter<DbAuiLaneControllerPreEmphasisConfigurationTx>.CreateDbObject()
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationTx();
        }

        #endregion IDbObjectFormatter implementation

        #region IDbBinaryFormatter implementation

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerPreEmphasisConfigurationTx dbAuiLaneControllerPreEmphasisConfigurationTx = obj as DbAuiLaneControllerPreEmphasisConfigurationTx;

            if (dbAuiLaneControllerPreEmphasisConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationTx", obj.GetType())));
            }

            IDbBinaryFormatter parentBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> tempApplyPreEmphasisToAllStatusBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter applyPreEmphasisToAllStatusBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, tempApplyPreEmphasisToAllStatusBinaryFormatter);
            applyPreEmphasisToAllStatusBinaryFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.ApplyPreEmphasisToAllStatus, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> tempUInt32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter uint32BinaryFormatter = new DbDataValidListBinaryFormatter<uint>(m_primitiveFormatterFactory, tempUInt32BinaryFormatter);
            uint32BinaryFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.Vod, reader, serializationConfiguration, polymorphicFormatter);
            uint32BinaryFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap0, reader, serializationConfiguration, polymorphicFormatter);
            uint32BinaryFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap1, reader, serializationConfiguration, polymorphicFormatter);
            uint32BinaryFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap2, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerPreEmphasisConfigurationTx dbAuiLaneControllerPreEmphasisConfigurationTx = obj as DbAuiLaneControllerPreEmphasisConfigurationTx;

            if (dbAuiLaneControllerPreEmphasisConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationTx", obj.GetType())));
            }

            IDbBinaryFormatter parentBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> tempApplyPreEmphasisToAllStatusBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter applyPreEmphasisToAllStatusBinaryFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, tempApplyPreEmphasisToAllStatusBinaryFormatter);
            applyPreEmphasisToAllStatusBinaryFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.ApplyPreEmphasisToAllStatus, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<uint> tempUInt32BinaryFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter uint32BinaryFormatter = new DbDataValidListBinaryFormatter<uint>(m_primitiveFormatterFactory, tempUInt32BinaryFormatter);
            uint32BinaryFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.Vod, writer, serializationConfiguration, polymorphicFormatter);
            uint32BinaryFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap0, writer, serializationConfiguration, polymorphicFormatter);
            uint32BinaryFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap1, writer, serializationConfiguration, polymorphicFormatter);
            uint32BinaryFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap2, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion IDbBinaryFormatter implementation

        #region IDbAuiLaneControllerPreEmphasisConfigurationTxCommand

        public ISerializedCommand CreateApplyPreEmphasisToAllStatusCommand(bool applyPreEmphasisToAllStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200u);

            writer.Write(applyPreEmphasisToAllStatus);

            return writer.Command;
        }

        public ISerializedCommand CreateVodCommand(uint vod)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201u);

            writer.Write(vod);

            return writer.Command;
        }

        public ISerializedCommand CreatePreTap0Command(uint preTap0)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202u);

            writer.Write(preTap0);

            return writer.Command;
        }

        public ISerializedCommand CreatePreTap1Command(uint preTap1)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203u);

            writer.Write(preTap1);

            return writer.Command;
        }

        public ISerializedCommand CreatePreTap2Command(uint preTap2)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 204u);

            writer.Write(preTap2);

            return writer.Command;
        }

        #endregion IDbAuiLaneControllerPreEmphasisConfigurationTxCommand

        #endregion Implemented interface members

        #region Fields

        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion Fields
    }
}
