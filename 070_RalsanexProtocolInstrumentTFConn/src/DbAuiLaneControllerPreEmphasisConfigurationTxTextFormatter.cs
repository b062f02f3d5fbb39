namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    /// <summary>
    /// The DbAuiLaneControllerPreEmphasisConfigurationTxTextFormatter generated class.
    /// WARNING: DO NOT EDIT THE CONTENT OF THIS FILE. IT WILL BE OVERWRITTEN ON THE
    ///          NEXT DATABASE GENERATION.
    /// </summary>
    public class DbAuiLaneControllerPreEmphasisConfigurationTxTextFormatter : IDbObjectTextFormatter<DbAuiLaneControllerPreEmphasisConfigurationTx>
    {
        /// <summary>
        /// Initializes a new instance of the DbAuiLaneControllerPreEmphasisConfigurationTxTextFormatter class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">
        /// The factory that enables the creation of primitive formatters appropriate for the
        /// data being formatted.
        /// </param>
        public DbAuiLaneControllerPreEmphasisConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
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

        #region IDbTextFormatter implementation

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerPreEmphasisConfigurationTx dbAuiLaneControllerPreEmphasisConfigurationTx = obj as DbAuiLaneControllerPreEmphasisConfigurationTx;

            if (dbAuiLaneControllerPreEmphasisConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationTx", obj.GetType())));
            }

            AttributeReader.SerializerInfo subSerializerInfo = null;
            IDbTextFormatter parentTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
            {
                parentTextFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> tempApplyPreEmphasisToAllStatusTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter applyPreEmphasisToAllStatusTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, tempApplyPreEmphasisToAllStatusTextFormatter);
            if (reader.FindSerializer("ApplyPreEmphasisToAllStatus", serializerInfo, out subSerializerInfo))
            {
                applyPreEmphasisToAllStatusTextFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.ApplyPreEmphasisToAllStatus, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<uint> tempUInt32TextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter uint32TextFormatter = new DbDataValidListTextFormatter<uint>(m_primitiveFormatterFactory, tempUInt32TextFormatter);
            if (reader.FindSerializer("Vod", serializerInfo, out subSerializerInfo))
            {
                uint32TextFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.Vod, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PreTap0", serializerInfo, out subSerializerInfo))
            {
                uint32TextFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap0, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PreTap1", serializerInfo, out subSerializerInfo))
            {
                uint32TextFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap1, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if (reader.FindSerializer("PreTap2", serializerInfo, out subSerializerInfo))
            {
                uint32TextFormatter.Deserialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap2, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerPreEmphasisConfigurationTx dbAuiLaneControllerPreEmphasisConfigurationTx = obj as DbAuiLaneControllerPreEmphasisConfigurationTx;

            if (dbAuiLaneControllerPreEmphasisConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationTx", obj.GetType())));
            }

            IDbTextFormatter parentTextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentTextFormatter.Version);
            parentTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> tempApplyPreEmphasisToAllStatusTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter applyPreEmphasisToAllStatusTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, tempApplyPreEmphasisToAllStatusTextFormatter);
            writer.AddSerializerHeader("ApplyPreEmphasisToAllStatus", applyPreEmphasisToAllStatusTextFormatter.Version);
            applyPreEmphasisToAllStatusTextFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.ApplyPreEmphasisToAllStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> tempUInt32TextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter uint32TextFormatter = new DbDataValidListTextFormatter<uint>(m_primitiveFormatterFactory, tempUInt32TextFormatter);
            writer.AddSerializerHeader("Vod", uint32TextFormatter.Version);
            uint32TextFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.Vod, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreTap0", uint32TextFormatter.Version);
            uint32TextFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap0, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreTap1", uint32TextFormatter.Version);
            uint32TextFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap1, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreTap2", uint32TextFormatter.Version);
            uint32TextFormatter.Serialize(dbAuiLaneControllerPreEmphasisConfigurationTx.PreTap2, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get { return 1; }
        }

        #endregion IDbTextFormatter implementation

        #endregion Implemented interface members

        #region Fields

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion Fields
    }
}
