/*
 * Converts a DbMdioControlConfiguration to and from the text attribute format. Serialize writes
 * one section for the base object data under the key "Parent" and then one section each for
 * StartOfFrameCode, PortAddress, MdioDeviceType, MdioAddress and MdioData. Each section is a
 * header carrying the nested formatter's Version, then the nested formatter's output, then a
 * footer. Deserialize looks up each section by the same key and fills the matching member in
 * place. A section that is not found is skipped, so that member keeps the value it had when the
 * object was created. Each call builds its nested formatters from the injected primitive factory,
 * which is the only state the class holds.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// DbObjectTextFormatter that writes/reads to/from a file the represents the state of a 
    /// DbMdioControlConfiguration object.
    /// </summary>
    public class DbMdioControlConfigurationTextFormatter : IDbObjectTextFormatter<DbMdioControlConfiguration>
    {
        /// <summary>
        /// The primitive formatter factory.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor
        /// </summary>
        public DbMdioControlConfigurationTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Every serialize and deserialize path builds its nested formatters from this factory,
            // so a null factory is rejected here rather than failing partway through writing or
            // reading.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            // Only the factory is kept; the nested formatters are rebuilt on each call, so one
            // instance carries no per-object state between calls.
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Factory for creating a dbObject.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns a blank instance whose members are filled later by Deserialize.
            return new DbMdioControlConfiguration();
        }

        /// <summary>
        /// Explicit generic interface member; it builds the same type as the non-generic
        /// CreateDbObject, so callers get identical objects through either interface.
        /// </summary>
        DbMdioControlConfiguration IDbObjectFormatter<DbMdioControlConfiguration>.CreateDbObject()
        {
            return new DbMdioControlConfiguration();
        }

        /// <summary>
        /// Factory for creating a new object, prior to a call to Deserialize. No version passed 
        /// in, because such factories are typically written to produce the expected latest 
        /// implementation of the object.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializerInfo are ignored, so the created object is the same
            // whatever version the input records.
            return new DbMdioControlConfiguration();
        }

        /// <summary>
        /// Deserializes an object identified by the key in the serializerInfo, from a 
        /// AttributeReader. Specific versions of the object are created and deserialized 
        /// given the version information in the version attribute of the specified
        /// serializerInfo.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Despite its name, this out variable is reused for every section lookup below, not
            // only the parent's.
            AttributeReader.SerializerInfo serializerInfoOfParent;
            // A cast failure is reported as InvalidCastException naming the actual runtime type.
            var dbMdioControlConfiguration = obj as DbMdioControlConfiguration;
            if (dbMdioControlConfiguration == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlConfiguration", obj.GetType())));
            }

            // Deserialize the Parent data object

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // The parent section is optional; when it is absent the base data on the object is
            // left as created.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoOfParent))
            {
                // The base formatter reads into the same obj rather than into a child object,
                // because the base fields live on this instance.
                parentFormatter.Deserialize(obj, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }

            // Deserialize the StartOfFrameCode attribute

            var startOfFrameCodeEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MdioStartOfFrameCodeEnum>();

            // StartOfFrameCode and MdioDeviceType both use a valid-list wrapper around an enum
            // formatter; Serialize must use the same wrapper so the section layout matches on
            // read.
            IDbTextFormatter startOfFrameCodeFormatter = new DbDataValidListTextFormatter<MdioStartOfFrameCodeEnum>(m_primitiveFormatterFactory, startOfFrameCodeEnumFormatter);

            if (reader.FindSerializer("StartOfFrameCode", serializerInfo, out serializerInfoOfParent))
            {
                // The existing StartOfFrameCode member is passed in and filled, so the member
                // object itself is not replaced.
                startOfFrameCodeFormatter.Deserialize(dbMdioControlConfiguration.StartOfFrameCode, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }

            // Deserialize the PortAddress data attribute

            var uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            // PortAddress uses a valid-range wrapper, while MdioAddress and MdioData use the plain
            // data wrapper; each key must use the same formatter kind here and in Serialize.
            IDbTextFormatter uint32DataValidRangeFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            if (reader.FindSerializer("PortAddress", serializerInfo, out serializerInfoOfParent))
            {
                uint32DataValidRangeFormatter.Deserialize(dbMdioControlConfiguration.PortAddress, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }

            // Deserialize the MdioDeviceType attribute

            var mdioDeviceTypeEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MdioDeviceTypeEnum>();

            IDbTextFormatter mdioDeviceTypeFormatter = new DbDataValidListTextFormatter<MdioDeviceTypeEnum>(m_primitiveFormatterFactory, mdioDeviceTypeEnumFormatter);

            if (reader.FindSerializer("MdioDeviceType", serializerInfo, out serializerInfoOfParent))
            {
                mdioDeviceTypeFormatter.Deserialize(dbMdioControlConfiguration.MdioDeviceType, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }

            // Deserialize the MdioAddress attribute

            IDbTextFormatter uint32DbDataFormatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            if (reader.FindSerializer("MdioAddress", serializerInfo, out serializerInfoOfParent))
            {
                // The one plain uint formatter is shared by MdioAddress and MdioData, since both
                // members take the same formatter kind.
                uint32DbDataFormatter.Deserialize(dbMdioControlConfiguration.MdioAddress, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }

            // Deserialize the MdioData attribute

            if (reader.FindSerializer("MdioData", serializerInfo, out serializerInfoOfParent))
            {
                uint32DbDataFormatter.Deserialize(dbMdioControlConfiguration.MdioData, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Serializes a object identified by the key, into a AttributeWriter.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The same type check as in Deserialize guards the writer before any section is
            // emitted.
            var dbMdioControlConfiguration = obj as DbMdioControlConfiguration;
            if (dbMdioControlConfiguration == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlConfiguration", obj.GetType())));
            }

            // Now serialize the Parent data object

            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // The header stores the parent formatter's Version, which is how the reader's
            // serializerInfo knows which layout follows.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);

            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Each header is closed by its footer before the next header starts, so every section
            // is a self-contained block that FindSerializer can locate by key.
            writer.AddSerializerFooter();

            // Serialize the StartOfFrameCode attribute

            var startOfFrameCodeEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MdioStartOfFrameCodeEnum>();

            IDbTextFormatter startOfFrameCodeFormatter = new DbDataValidListTextFormatter<MdioStartOfFrameCodeEnum>(m_primitiveFormatterFactory, startOfFrameCodeEnumFormatter);

            // These key strings must match the ones Deserialize searches for exactly, or that
            // member is silently skipped on read.
            writer.AddSerializerHeader("StartOfFrameCode", startOfFrameCodeFormatter.Version);

            startOfFrameCodeFormatter.Serialize(dbMdioControlConfiguration.StartOfFrameCode, writer, serializationConfiguration, polymorphicFormatter);

            writer.AddSerializerFooter();

            // Serialize the PortAddress data attribute

            var uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            // The uint primitive formatter created just above is shared by this range wrapper and
            // by the plain wrapper for MdioAddress and MdioData.
            IDbTextFormatter uint32DataValidRangeFormatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            writer.AddSerializerHeader("PortAddress", uint32DataValidRangeFormatter.Version);

            uint32DataValidRangeFormatter.Serialize(dbMdioControlConfiguration.PortAddress, writer, serializationConfiguration, polymorphicFormatter);

            writer.AddSerializerFooter();

            // Serialize the MdioDeviceType attribute

            var mdioDeviceTypeEnumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MdioDeviceTypeEnum>();

            IDbTextFormatter mdioDeviceTypeFormatter = new DbDataValidListTextFormatter<MdioDeviceTypeEnum>(m_primitiveFormatterFactory, mdioDeviceTypeEnumFormatter);

            writer.AddSerializerHeader("MdioDeviceType", mdioDeviceTypeFormatter.Version);

            mdioDeviceTypeFormatter.Serialize(dbMdioControlConfiguration.MdioDeviceType, writer, serializationConfiguration, polymorphicFormatter);

            writer.AddSerializerFooter();

            // Serialize the MdioAddress attribute

            IDbTextFormatter uint32DbDataFormatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            writer.AddSerializerHeader("MdioAddress", uint32DbDataFormatter.Version);

            uint32DbDataFormatter.Serialize(dbMdioControlConfiguration.MdioAddress, writer, serializationConfiguration, polymorphicFormatter);

            writer.AddSerializerFooter();

            // Serialize the MdioData attribute

            writer.AddSerializerHeader("MdioData", uint32DbDataFormatter.Version);

            // MdioData reuses the MdioAddress formatter, so both sections carry the same Version
            // in their headers.
            uint32DbDataFormatter.Serialize(dbMdioControlConfiguration.MdioData, writer, serializationConfiguration, polymorphicFormatter);

            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The version of the formatter.
        /// </summary>
        public uint Version
        {
            // An enclosing formatter can write this value into this object's section header, as
            // this class does with its nested formatters' Version values.
            get { return 1; }
        }
    }
}
