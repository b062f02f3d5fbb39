/*
 * Converts the same CFP control configuration object to and from a named, sectioned text form.
 * Serialize writes the base object data in a section named "Parent" and then puts each of the six
 * fields in its own header and footer pair, tagging every section with the version of the
 * formatter that wrote it. Deserialize looks each section up by name and fills the matching field,
 * skipping any section that is absent, so a partial document leaves those fields unchanged. The
 * section names in the two methods must match exactly for a value to survive a round trip.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Unlike the binary formatter, it needs no object ID and builds no commands; it only converts
    /// to and from text.
    /// </summary>
    public class DbCfpControlConfigurationTextFormatter : IDbObjectTextFormatter<DbCfpControlConfiguration>
    {
        // FIELDS
        //
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        // CONSTRUCTION
        //
        public DbCfpControlConfigurationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so the serialize methods never meet one.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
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
        /// Neither the reader nor the serializer info is read; the empty instance is filled later
        /// by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbCfpControlConfiguration();
        }

        // METHODS: IDbTextFormatter
        //
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object that is not a DbCfpControlConfiguration ends the call with
            // InvalidCastException before anything is read.
            DbCfpControlConfiguration DbObj = obj as DbCfpControlConfiguration;
            if (DbObj == null)
            { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbCfpControlConfiguration", obj.GetType()))); }

            AttributeReader.SerializerInfo p_SerializerInfo;
            IDbTextFormatter p_TextFormatter;
            p_TextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // If the "Parent" section is missing, the base part is left as it is and the fields
            // are still read.
            if (reader.FindSerializer("Parent", serializerInfo, out p_SerializerInfo))
                { p_TextFormatter.Deserialize(obj, reader, p_SerializerInfo, serializationConfiguration, polymorphicFormatter); }

            IPrimitiveTextFormatter<bool> BooleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // This one boolean data formatter is shared by all five boolean fields.
            IDbTextFormatter BooleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, BooleanFormatter);
            // A field is read only when its named section is found; a misspelled name here makes
            // that field keep its old value without any error.
            if (reader.FindSerializer("TxAndRxIcResetStatus", serializerInfo, out p_SerializerInfo))
                { BooleanDataFormatter.Deserialize((object)DbObj.TxAndRxIcResetStatus, reader, p_SerializerInfo, serializationConfiguration, polymorphicFormatter); }
            IPrimitiveTextFormatter<CfpPowerRatingEnum> EnumCfpPowerRatingEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<CfpPowerRatingEnum>();
            // The power rating pairs the enum text primitive with the valid-list data formatter,
            // as the binary form does with its own enum primitive.
            IDbTextFormatter CfpPowerRatingEnumDataFormatter = new DbDataValidListTextFormatter<CfpPowerRatingEnum>(m_primitiveFormatterFactory, EnumCfpPowerRatingEnumFormatter);
            if (reader.FindSerializer("ConnectorPowerRating", serializerInfo, out p_SerializerInfo))
                { CfpPowerRatingEnumDataFormatter.Deserialize((object)DbObj.ConnectorPowerRating, reader, p_SerializerInfo, serializationConfiguration, polymorphicFormatter); }
            if (reader.FindSerializer("TxDisableStatus", serializerInfo, out p_SerializerInfo))
                { BooleanDataFormatter.Deserialize((object)DbObj.TxDisableStatus, reader, p_SerializerInfo, serializationConfiguration, polymorphicFormatter); }
            if (reader.FindSerializer("ModuleLowPowerModeStatus", serializerInfo, out p_SerializerInfo))
                { BooleanDataFormatter.Deserialize((object)DbObj.ModuleLowPowerModeStatus, reader, p_SerializerInfo, serializationConfiguration, polymorphicFormatter); }
            if (reader.FindSerializer("ModuleResetStatus", serializerInfo, out p_SerializerInfo))
                { BooleanDataFormatter.Deserialize((object)DbObj.ModuleResetStatus, reader, p_SerializerInfo, serializationConfiguration, polymorphicFormatter); }
            if (reader.FindSerializer("CfpPowerShutdownStatus", serializerInfo, out p_SerializerInfo))
                { BooleanDataFormatter.Deserialize((object)DbObj.CfpPowerShutdownStatus, reader, p_SerializerInfo, serializationConfiguration, polymorphicFormatter); }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbCfpControlConfiguration DbObj = obj as DbCfpControlConfiguration;
            if (DbObj == null)
            { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbCfpControlConfiguration", obj.GetType()))); }

            IDbTextFormatter p_TextFormatter;
            p_TextFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Every section opens with a header holding its name and the writing formatter's
            // version and closes with a footer; each header and footer pair must enclose exactly
            // one Serialize call.
            writer.AddSerializerHeader("Parent", p_TextFormatter.Version);
            p_TextFormatter.Serialize((object)DbObj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<bool> BooleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter BooleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, BooleanFormatter);
            // The header names written here are the keys that Deserialize searches for, so
            // renaming one on one side only breaks reading of that field.
            writer.AddSerializerHeader("TxAndRxIcResetStatus", BooleanDataFormatter.Version);
            BooleanDataFormatter.Serialize((object)DbObj.TxAndRxIcResetStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<CfpPowerRatingEnum> EnumCfpPowerRatingEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<CfpPowerRatingEnum>();
            IDbTextFormatter CfpPowerRatingEnumDataFormatter = new DbDataValidListTextFormatter<CfpPowerRatingEnum>(m_primitiveFormatterFactory, EnumCfpPowerRatingEnumFormatter);
            writer.AddSerializerHeader("ConnectorPowerRating", CfpPowerRatingEnumDataFormatter.Version);
            CfpPowerRatingEnumDataFormatter.Serialize((object)DbObj.ConnectorPowerRating, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("TxDisableStatus", BooleanDataFormatter.Version);
            BooleanDataFormatter.Serialize((object)DbObj.TxDisableStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("ModuleLowPowerModeStatus", BooleanDataFormatter.Version);
            BooleanDataFormatter.Serialize((object)DbObj.ModuleLowPowerModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("ModuleResetStatus", BooleanDataFormatter.Version);
            BooleanDataFormatter.Serialize((object)DbObj.ModuleResetStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            // This is the last section; adding a field means giving it a name that Deserialize
            // also looks up.
            writer.AddSerializerHeader("CfpPowerShutdownStatus", BooleanDataFormatter.Version);
            BooleanDataFormatter.Serialize((object)DbObj.CfpPowerShutdownStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        // PROPERTIES: IDbTextFormatter
        //
        public uint Version
        {
            // A caller reads this value when it opens a section for this object, just as this
            // class reads Version from its own sub-formatters for each header.
            get { return 1; }
        }
    }
}
