/*
 * Converts a DbTestConfig to and from attribute text, where each field lives in its own named
 * section. Serialize writes the sections Parent, ClockMode, Topology, PortSelection and TestMode2,
 * then the four status booleans. It brackets each section with a header carrying the section's
 * name and its formatter's Version, and a footer after it. Deserialize asks FindSerializer for
 * each name and reads only the sections it finds. A missing section leaves that field as it was
 * before the call, such as the state of a config just made by CreateDbObject. The class reports
 * itself as Version 1.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Serves as the text formatter for DbTestConfig. Its section names are the keys used by both
    /// Serialize and Deserialize, so a renamed section would no longer be found on read.
    /// </summary>
    public class DbTestConfigTextFormatter : IDbObjectTextFormatter<DbTestConfig>
    {
        /// <summary>
        /// This factory supplies the parent formatter and every per-field primitive formatter, in
        /// both directions.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Only the factory is required. It is null-checked through Guard before it is stored.
        /// </summary>
        public DbTestConfigTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter<DbTestConfig> Members

        /// <summary>
        /// All three creation entry points return a new, empty DbTestConfig that Deserialize fills
        /// afterwards.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return (new DbTestConfig());
        }

        DbTestConfig IDbObjectFormatter<DbTestConfig>.CreateDbObject()
        {
            return (new DbTestConfig());
        }

        /// <summary>
        /// Neither the reader nor serializerInfo is used, so creating the object reads nothing from
        /// the text.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {

            return (new DbTestConfig());
        }

        /// <summary>
        /// Each field's section is looked up by name within the given serializerInfo, and the field
        /// is deserialized only when FindSerializer reports success. If a section is absent, that
        /// field keeps its current value. Mistyped section names therefore show up as silently
        /// unchanged fields rather than as errors.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestConfig config = obj as DbTestConfig;
            // When obj is not a DbTestConfig, the `as` cast yields null and an
            // InvalidCastException naming the actual type is raised through Guard.
            if (config == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestConfig", obj.GetType())));
            }

            // The out parameter of each FindSerializer call overwrites this one variable, so each
            // Deserialize call below uses the section found just before it.
            AttributeReader.SerializerInfo localSerializerInfo;
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base DbObject part is read only if a Parent section exists, matching the Parent
            // section that Serialize always writes first.
            if (reader.FindSerializer("Parent", serializerInfo, out localSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Here an enum uses a text enum formatter inside a valid-list wrapper, whereas the
            // binary formatter stores the same value as one byte.
            IPrimitiveTextFormatter<TestClockMode> clockModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestClockMode>();
            IDbTextFormatter clockModeDataFormatter = new DbDataValidListTextFormatter<TestClockMode>(m_primitiveFormatterFactory, clockModeFormatter);
            if (reader.FindSerializer("ClockMode", serializerInfo, out localSerializerInfo))
            {
                clockModeDataFormatter.Deserialize(config.ClockMode, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<LegacyTopology> topologyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LegacyTopology>();
            IDbTextFormatter topologyDataFormatter = new DbDataValidListTextFormatter<LegacyTopology>(m_primitiveFormatterFactory, topologyFormatter);
            if (reader.FindSerializer("Topology", serializerInfo, out localSerializerInfo))
            {
                topologyDataFormatter.Deserialize(config.Topology, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<TestPortSelection> portSelectionFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestPortSelection>();
            IDbTextFormatter portSelectionDataFormatter = new DbDataValidListTextFormatter<TestPortSelection>(m_primitiveFormatterFactory, portSelectionFormatter);
            if (reader.FindSerializer("PortSelection", serializerInfo, out localSerializerInfo))
            {
                portSelectionDataFormatter.Deserialize(config.PortSelection, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<LegacyTestMode2> testMode2Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LegacyTestMode2>();
            IDbTextFormatter testMode2DataFormatter = new DbDataValidListTextFormatter<LegacyTestMode2>(m_primitiveFormatterFactory, testMode2Formatter);
            if (reader.FindSerializer("TestMode2", serializerInfo, out localSerializerInfo))
            {
                testMode2DataFormatter.Deserialize(config.TestMode2, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // One boolean data formatter reads all four status sections. Each flag has its own
            // section name and its own FindSerializer check, so any one of them can be missing
            // without affecting the others.
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            if (reader.FindSerializer("CoupledStatus", serializerInfo, out localSerializerInfo))
            {
                booleanDataFormatter.Deserialize(config.CoupledStatus, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("ThroughModeStatus", serializerInfo, out localSerializerInfo))
            {
                booleanDataFormatter.Deserialize(config.ThroughModeStatus, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("IntrusiveThroughModeStatus", serializerInfo, out localSerializerInfo))
            {
                booleanDataFormatter.Deserialize(config.IntrusiveThroughModeStatus, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("OtnIntrusiveThroughModeStatus", serializerInfo, out localSerializerInfo))
            {
                booleanDataFormatter.Deserialize(config.OtnIntrusiveThroughModeStatus, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Each section is written as a header with its name and the section formatter's Version,
        /// then the content, then a footer. Every header must be matched by its footer before the
        /// next header is written.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestConfig config = obj as DbTestConfig;
            if (config == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbTestConfig", obj.GetType())));
            }

            // The Parent section is written first and carries DbObjectTextFormatter's Version in
            // its header, followed by the base object's fields.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Each enum gets a new text formatter wrapped in a valid-list formatter, and the
            // wrapper's Version goes into the section header.
            IPrimitiveTextFormatter<TestClockMode> clockModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestClockMode>();
            IDbTextFormatter clockModeDataFormatter = new DbDataValidListTextFormatter<TestClockMode>(m_primitiveFormatterFactory, clockModeFormatter);
            writer.AddSerializerHeader("ClockMode", clockModeDataFormatter.Version);
            clockModeDataFormatter.Serialize(config.ClockMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<LegacyTopology> topologyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LegacyTopology>();
            IDbTextFormatter topologyDataFormatter = new DbDataValidListTextFormatter<LegacyTopology>(m_primitiveFormatterFactory, topologyFormatter);
            writer.AddSerializerHeader("Topology", topologyDataFormatter.Version);
            topologyDataFormatter.Serialize(config.Topology, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<TestPortSelection> portSelectionFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TestPortSelection>();
            IDbTextFormatter portSelectionDataFormatter = new DbDataValidListTextFormatter<TestPortSelection>(m_primitiveFormatterFactory, portSelectionFormatter);
            writer.AddSerializerHeader("PortSelection", portSelectionDataFormatter.Version);
            portSelectionDataFormatter.Serialize(config.PortSelection, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
            IPrimitiveTextFormatter<LegacyTestMode2> testMode2Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LegacyTestMode2>();
            IDbTextFormatter testMode2DataFormatter = new DbDataValidListTextFormatter<LegacyTestMode2>(m_primitiveFormatterFactory, testMode2Formatter);
            writer.AddSerializerHeader("TestMode2", testMode2DataFormatter.Version);
            testMode2DataFormatter.Serialize(config.TestMode2, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // All four status sections share one formatter instance, so their headers carry the
            // same Version value.
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter booleanDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            writer.AddSerializerHeader("CoupledStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(config.CoupledStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ThroughModeStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(config.ThroughModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("IntrusiveThroughModeStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(config.IntrusiveThroughModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // The last section closes with its own footer. The caller is left with the writer
            // positioned after this object's content.
            writer.AddSerializerHeader("OtnIntrusiveThroughModeStatus", booleanDataFormatter.Version);
            booleanDataFormatter.Serialize(config.OtnIntrusiveThroughModeStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Reports the fixed value 1, which is what a containing formatter would place in a section
        /// header for this object. This class does the same with parentFormatter.Version for its
        /// Parent section.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        #endregion
    }
}
