/*
 * Converts a DbPowerUpAndRestoreStatisticsCpp to and from the attribute text format. Serialize
 * writes a "Parent" section from DbObjectTextFormatter and a "PowerRecoveryCount" section holding
 * a UInt32. Each section is opened by a header with the nested formatter's version and closed by a
 * footer. Deserialize finds those sections by name under the given serializerInfo and skips any
 * that are absent, leaving that part unchanged. Unlike the binary counterpart, the text formatters
 * here take no object ID.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class DbPowerUpAndRestoreStatisticsCppTextFormatter : IDbObjectTextFormatter<DbPowerUpAndRestoreStatisticsCpp>
    {
        /// <summary>
        /// Name shared by Serialize and Deserialize for the base object section.
        /// </summary>
        private const string ParentSerializerName = "Parent";

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbPowerUpAndRestoreStatisticsCppTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbPowerUpAndRestoreStatisticsCpp> implementation

        /// <summary>
        /// Both forms return a fresh empty object; as explicit interface members they are reachable
        /// only through the interface types.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPowerUpAndRestoreStatisticsCpp();
        }

        DbPowerUpAndRestoreStatisticsCpp IDbObjectFormatter<DbPowerUpAndRestoreStatisticsCpp>.CreateDbObject()
        {
            return new DbPowerUpAndRestoreStatisticsCpp();
        }

        #endregion

        #region IDbTextFormatter implementation

        /// <summary>
        /// The reader and serializerInfo are ignored; Deserialize fills the object afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbPowerUpAndRestoreStatisticsCpp();
        }

        /// <summary>
        /// Fails with InvalidCastException through Guard when obj is not the expected type.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPowerUpAndRestoreStatisticsCpp realObj = obj as DbPowerUpAndRestoreStatisticsCpp;
            if (realObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPowerUpAndRestoreStatisticsCpp", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(this.m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo nextSerializerInfo;

            // A missing Parent section is skipped rather than treated as an error, so the base
            // data keeps its current values.
            if (reader.FindSerializer(ParentSerializerName, serializerInfo, out nextSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<UInt32> formatter0_0 = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter formatter0          = new DbDataTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatter0_0);

            if (reader.FindSerializer("PowerRecoveryCount", serializerInfo, out nextSerializerInfo))
            {
                // The field's data holder is passed in and filled in place; the result is not
                // assigned back.
                formatter0.Deserialize(realObj.PowerRecoveryCount, reader, nextSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPowerUpAndRestoreStatisticsCpp realObj = obj as DbPowerUpAndRestoreStatisticsCpp;
            if (realObj == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPowerUpAndRestoreStatisticsCpp", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(this.m_primitiveFormatterFactory);
            // The header and footer bracket the parent output, so its attributes stay inside the
            // Parent section that Deserialize looks up.
            writer.AddSerializerHeader(ParentSerializerName, parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt32> formatter0_0 = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter formatter0          = new DbDataTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatter0_0);
            // This section name must match the one searched for in Deserialize, or the value is
            // silently skipped on load.
            writer.AddSerializerHeader("PowerRecoveryCount", formatter0.Version);
            formatter0.Serialize(realObj.PowerRecoveryCount, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
