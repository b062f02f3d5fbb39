/*
 * Converts a DbSdtConfigurationRx to and from a named-section text form built on AttributeWriter
 * and AttributeReader. Serialize puts the base object part and each of the six fields in its own
 * section. Each section opens with a header carrying its name and the nested formatter's Version,
 * and closes with a footer. Deserialize looks up each section by the same name under the caller's
 * serializerInfo and skips any it cannot find, so a missing section leaves that field as
 * CreateObject made it. The section names are the contract between the two methods: renaming one
 * on only one side means that field is never read back.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbSdtConfigurationRxTextFormatter :
        IDbObjectTextFormatter<DbSdtConfigurationRx>
    {
        /// <summary>
        /// Shared by the parent formatter and every field wrapper, so all nested parts format
        /// primitives through one factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        public DbSdtConfigurationRxTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here rather than inside the first Serialize or Deserialize.
            Guard.ThrowIfParamNull(primitiveFormatterFactory,
                                   "primitiveFormatterFactory");
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Every creation path in this class returns a new, empty DbSdtConfigurationRx; field
        /// values only come from Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSdtConfigurationRx();
        }

        DbSdtConfigurationRx IDbObjectFormatter<DbSdtConfigurationRx>.CreateDbObject()
        {
            return new DbSdtConfigurationRx();
        }

        /// <summary>
        /// The reader and serializer info are ignored here, so no section is consumed while
        /// creating the object.
        /// </summary>
        object IDbTextFormatter.CreateObject(
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbSdtConfigurationRx();
        }

        void IDbTextFormatter.Deserialize(object obj,
                                          AttributeReader reader,
                                          AttributeReader.SerializerInfo serializerInfo,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of the wrong type is reported as an InvalidCastException naming its actual
            // type, before any section is looked up.
            var iobj = obj as DbSdtConfigurationRx;
            if (iobj == null)
            {
                Guard.Throw(new InvalidCastException(
                                String.Format("Could not cast {0} into DbSdtConfigurationRx",
                                              obj.GetType())));
            }
            // The base part lives in a section named Parent. If that section is absent, the base
            // fields keep their initial values and no error is raised.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Reused as the out target for every lookup. It is only read inside a branch where
            // FindSerializer succeeded, so a previous section's info is never passed to the wrong
            // field.
            AttributeReader.SerializerInfo childInfo;
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                parentFormatter.Deserialize(obj, reader, childInfo,
                                            serializationConfiguration,
                                            polymorphicFormatter);
            }
            // Each field gets a fresh element formatter and wrapper even when the type repeats,
            // whereas the binary formatter shares one UInt32 wrapper.
            IPrimitiveTextFormatter<UInt32> formatterUInt32TestPeriod = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dbformatterUInt32TestPeriod = new DbDataValidRangeTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32TestPeriod);
            if (reader.FindSerializer("TestPeriod", serializerInfo, out childInfo))
            {
                // Deserialize returns nothing, so the existing TestPeriod object is filled in
                // place from its own section.
                dbformatterUInt32TestPeriod.Deserialize(iobj.TestPeriod, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<UInt32> formatterUInt32NoDefectTime = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dbformatterUInt32NoDefectTime = new DbDataValidRangeTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32NoDefectTime);
            // Looked up by name, independently of TestPeriod; if one is missing, the other is
            // still read.
            if (reader.FindSerializer("NoDefectTime", serializerInfo, out childInfo))
            {
                dbformatterUInt32NoDefectTime.Deserialize(iobj.NoDefectTime, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<UInt32> formatterUInt32NoTrafficTime = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dbformatterUInt32NoTrafficTime = new DbDataValidRangeTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32NoTrafficTime);
            // The section name searched here must match the one Serialize writes for this field.
            if (reader.FindSerializer("NoTrafficTime", serializerInfo, out childInfo))
            {
                dbformatterUInt32NoTrafficTime.Deserialize(iobj.NoTrafficTime, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            // All three enum fields use the same enum text formatter. The byte versus UInt32 split
            // of the binary form plays no part in the text form.
            IPrimitiveTextFormatter<SdtMeasurementMode> formatterSdtMeasurementMode = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtMeasurementMode>();
            IDbTextFormatter dbFormatterSdtMeasurementMode = new DbDataValidListTextFormatter<SdtMeasurementMode>(this.m_primitiveFormatterFactory, formatterSdtMeasurementMode);
            if (reader.FindSerializer("MeasurementMode", serializerInfo, out childInfo))
            {
                dbFormatterSdtMeasurementMode.Deserialize(iobj.MeasurementMode, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<SdtLayerType> formatterSdtLayerType = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtLayerType>();
            IDbTextFormatter dbFormatterSdtLayerType = new DbDataValidListTextFormatter<SdtLayerType>(this.m_primitiveFormatterFactory, formatterSdtLayerType);
            // Layer is filled in place only when its section exists; otherwise it keeps its
            // initial value.
            if (reader.FindSerializer("Layer", serializerInfo, out childInfo))
            {
                dbFormatterSdtLayerType.Deserialize(iobj.Layer, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<SdtTriggerType> formatterSdtTriggerType = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtTriggerType>();
            IDbTextFormatter dbFormatterSdtTriggerType = new DbDataValidListTextFormatter<SdtTriggerType>(this.m_primitiveFormatterFactory, formatterSdtTriggerType);
            // Trigger is the last lookup; a section under serializerInfo whose name matches none
            // of these lookups is not read here.
            if (reader.FindSerializer("Trigger", serializerInfo, out childInfo))
            {
                dbFormatterSdtTriggerType.Deserialize(iobj.Trigger, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj,
                                        AttributeWriter writer,
                                        IDbSerializationConfiguration serializationConfiguration,
                                        IPolymorphicFormatter polymorphicFormatter)
        {
            // Same type check as Deserialize, done before any header is written, so a wrong object
            // leaves no partial section behind.
            var iobj = obj as DbSdtConfigurationRx;
            if (iobj == null)
            {
                Guard.Throw(new InvalidCastException(
                                String.Format("Could not cast {0} into DbSdtConfigurationRx",
                                              obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Every header is followed by its footer before the next header. This keeps the parent
            // part and each field in its own section, which Deserialize then finds by name.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration,
                                      polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt32> formatterUInt32TestPeriod = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dbformatterUInt32TestPeriod = new DbDataValidRangeTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32TestPeriod);
            // The header records the wrapper's Version, not this class's Version.
            writer.AddSerializerHeader("TestPeriod", dbformatterUInt32TestPeriod.Version);
            dbformatterUInt32TestPeriod.Serialize(iobj.TestPeriod, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt32> formatterUInt32NoDefectTime = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dbformatterUInt32NoDefectTime = new DbDataValidRangeTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32NoDefectTime);
            writer.AddSerializerHeader("NoDefectTime", dbformatterUInt32NoDefectTime.Version);
            dbformatterUInt32NoDefectTime.Serialize(iobj.NoDefectTime, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<UInt32> formatterUInt32NotTrafficTime = this.m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dbformatterUInt32NoTrafficTime = new DbDataValidRangeTextFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32NotTrafficTime);
            // The section is written under the name NoTrafficTime, which is the name Deserialize
            // searches for; local variable names play no part in the output.
            writer.AddSerializerHeader("NoTrafficTime", dbformatterUInt32NoTrafficTime.Version);
            dbformatterUInt32NoTrafficTime.Serialize(iobj.NoTrafficTime, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdtMeasurementMode> formatterSdtMeasurementMode = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtMeasurementMode>();
            IDbTextFormatter dbFormatterSdtMeasurementMode = new DbDataValidListTextFormatter<SdtMeasurementMode>(this.m_primitiveFormatterFactory, formatterSdtMeasurementMode);
            // Enum fields are written through the list wrapper, the same kind Deserialize uses for
            // them.
            writer.AddSerializerHeader("MeasurementMode", dbFormatterSdtMeasurementMode.Version);
            dbFormatterSdtMeasurementMode.Serialize(iobj.MeasurementMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdtLayerType> formatterSdtLayerType = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtLayerType>();
            IDbTextFormatter dbFormatterSdtLayerType = new DbDataValidListTextFormatter<SdtLayerType>(this.m_primitiveFormatterFactory, formatterSdtLayerType);
            writer.AddSerializerHeader("Layer", dbFormatterSdtLayerType.Version);
            dbFormatterSdtLayerType.Serialize(iobj.Layer, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SdtTriggerType> formatterSdtTriggerType = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtTriggerType>();
            IDbTextFormatter dbFormatterSdtTriggerType = new DbDataValidListTextFormatter<SdtTriggerType>(this.m_primitiveFormatterFactory, formatterSdtTriggerType);
            // Trigger is the last section written; Deserialize finds it by name, not by position.
            writer.AddSerializerHeader("Trigger", dbFormatterSdtTriggerType.Version);
            dbFormatterSdtTriggerType.Serialize(iobj.Trigger, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// A constant 1 for this text layout. The headers above record the Version of the parent
        /// and field formatters in the same way.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
