/*
 * Converts a CFP control configuration database object to and from a compact binary stream, and
 * builds single-field change commands for it. Serialize and Deserialize first hand the object to
 * the generic base object formatter, then process six fields in a fixed order: the reset status,
 * the power rating and then four more booleans. The stream carries no field names, so both methods
 * must keep exactly the same order. The Create...Command methods use the object identifier given
 * at construction, and the controller calls them to send one field at a time.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Implements both the formatter and the command factory interfaces, so one instance handles
    /// stream conversion and command building with the same object ID.
    /// </summary>
    public class DbCfpControlConfigurationBinaryFormatter : IDbObjectBinaryFormatter<DbCfpControlConfiguration>, IDbCfpControlConfigurationCommand
    {
        // FIELDS
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of the boolean and enum primitive formatters, which each Serialize or Deserialize
        /// call requests anew.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;


        // CONSTRUCTION
        //
        public DbCfpControlConfigurationBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required; a null fails here rather than at the first serialize or
            // command call.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbCfpControlConfiguration();
        }
        DbCfpControlConfiguration IDbObjectFormatter<DbCfpControlConfiguration>.CreateDbObject()
        {
            return new DbCfpControlConfiguration();
        }
        /// <summary>
        /// The reader is not consulted; an empty instance is returned, and a later Deserialize call
        /// fills it.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbCfpControlConfiguration();
        }

        // METHODS: IDbBinaryFormatter
        //
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Deserialize returns nothing, so results go into the instance passed in; an object of
            // any other type is rejected with InvalidCastException.
            DbCfpControlConfiguration dbObj = obj as DbCfpControlConfiguration;
            if (dbObj == null)
                { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbCfpControlConfiguration", obj.GetType()))); }

            IDbBinaryFormatter p_BinaryFormatter;
            p_BinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base part is read first because Serialize writes it first; reading any field
            // before it would misalign every value after it.
            p_BinaryFormatter.Deserialize((object)dbObj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> BooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This one boolean data formatter is reused for all five boolean fields.
            IDbBinaryFormatter BooleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, BooleanFormatter);
            BooleanDataFormatter.Deserialize((object)dbObj.TxAndRxIcResetStatus, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<CfpPowerRatingEnum> EnumByteCfpPowerRatingEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<CfpPowerRatingEnum>();
            // The power rating goes through the valid-list data formatter with an enum primitive,
            // unlike the plain data formatter used for the booleans.
            IDbBinaryFormatter CfpPowerRatingEnumDataFormatter = new DbDataValidListBinaryFormatter<CfpPowerRatingEnum>(m_primitiveFormatterFactory, EnumByteCfpPowerRatingEnumFormatter);
            CfpPowerRatingEnumDataFormatter.Deserialize((object)dbObj.ConnectorPowerRating, reader, serializationConfiguration, polymorphicFormatter);
            // These reads must follow the same order as the writes in Serialize; swapping two
            // lines would silently exchange the two values.
            BooleanDataFormatter.Deserialize((object)dbObj.TxDisableStatus, reader, serializationConfiguration, polymorphicFormatter);
            BooleanDataFormatter.Deserialize((object)dbObj.ModuleLowPowerModeStatus, reader, serializationConfiguration, polymorphicFormatter);
            BooleanDataFormatter.Deserialize((object)dbObj.ModuleResetStatus, reader, serializationConfiguration, polymorphicFormatter);
            BooleanDataFormatter.Deserialize((object)dbObj.CfpPowerShutdownStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbCfpControlConfiguration dbObj = obj as DbCfpControlConfiguration;
            if (dbObj == null)
                { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbCfpControlConfiguration", obj.GetType()))); }

            IDbBinaryFormatter p_BinaryFormatter;
            p_BinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Writes the base object data ahead of the fields, mirroring the read order in
            // Deserialize.
            p_BinaryFormatter.Serialize((object)dbObj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<bool> BooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter BooleanDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, BooleanFormatter);
            BooleanDataFormatter.Serialize((object)dbObj.TxAndRxIcResetStatus, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<CfpPowerRatingEnum> EnumByteCfpPowerRatingEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<CfpPowerRatingEnum>();
            IDbBinaryFormatter CfpPowerRatingEnumDataFormatter = new DbDataValidListBinaryFormatter<CfpPowerRatingEnum>(m_primitiveFormatterFactory, EnumByteCfpPowerRatingEnumFormatter);
            CfpPowerRatingEnumDataFormatter.Serialize((object)dbObj.ConnectorPowerRating, writer, serializationConfiguration, polymorphicFormatter);
            BooleanDataFormatter.Serialize((object)dbObj.TxDisableStatus, writer, serializationConfiguration, polymorphicFormatter);
            BooleanDataFormatter.Serialize((object)dbObj.ModuleLowPowerModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            BooleanDataFormatter.Serialize((object)dbObj.ModuleResetStatus, writer, serializationConfiguration, polymorphicFormatter);
            BooleanDataFormatter.Serialize((object)dbObj.CfpPowerShutdownStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
        /// <summary>
        /// Builds a command carrying only this field's new value. The number given to the command
        /// writer is 0 here and rises by one in each method up to 5, in the same field order as
        /// Serialize.
        /// </summary>
        public ISerializedCommand CreateTxAndRxIcResetStatusCommand(bool txAndRxIcResetStatus)
        {
            DbCommandBinaryWriter BinaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 0);
            BinaryWriter.Write(txAndRxIcResetStatus);
            // Only the command is built and returned; sending it is left to the caller.
            return BinaryWriter.Command;
        }

        public ISerializedCommand CreateConnectorPowerRatingCommand(CfpPowerRatingEnum connectorPowerRating)
        {
            DbCommandBinaryWriter BinaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 1);
            // The enum is narrowed to a byte before writing, so a value outside 0 to 255 would
            // keep only its low eight bits.
            BinaryWriter.Write((byte)connectorPowerRating);
            return BinaryWriter.Command;
        }

        public ISerializedCommand CreateTxDisableStatusCommand(bool txDisableStatus)
        {
            DbCommandBinaryWriter BinaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 2);
            BinaryWriter.Write(txDisableStatus);
            return BinaryWriter.Command;
        }

        public ISerializedCommand CreateModuleLowPowerModeStatusCommand(bool moduleLowPowerModeStatus)
        {
            DbCommandBinaryWriter BinaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 3);
            BinaryWriter.Write(moduleLowPowerModeStatus);
            return BinaryWriter.Command;
        }

        public ISerializedCommand CreateModuleResetStatusCommand(bool moduleResetStatus)
        {
            DbCommandBinaryWriter BinaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 4);
            BinaryWriter.Write(moduleResetStatus);
            return BinaryWriter.Command;
        }
        public ISerializedCommand CreateCfpPowerShutdownStatusCommand(bool cfpPowerShutdownStatus)
        {
            DbCommandBinaryWriter BinaryWriter = new DbCommandBinaryWriter(m_dbObjectID, 5);
            BinaryWriter.Write(cfpPowerShutdownStatus);
            return BinaryWriter.Command;
        }
    }
}
