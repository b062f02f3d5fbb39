/*
 * Reads and writes a DbPatternThresholdStatistic as text, split into two named sections, "Parent"
 * for the inherited threshold-statistic fields and "Alarms" for the dictionary. On writing, each
 * section is enclosed by a serializer header, which records the Version of the nested formatter,
 * and a matching footer. On reading, each section is looked up by name through FindSerializer and
 * simply skipped when it is absent, which leaves that part as CreateObject made it. Enums are
 * written as text here rather than with the fixed byte and UInt32 widths of the binary form.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFPattern {
    public class DbPatternThresholdStatisticTextFormatter : IDbObjectTextFormatter<DbPatternThresholdStatistic> {

        /// <summary>
        /// The only state kept; unlike the binary formatter, no object ID is needed.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbPatternThresholdStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
            Guard.ThrowIfParamNull(primitiveFormatterFactory,"primitiveFormatterFactory");
            m_primitiveFormatterFactory	=	primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbPatternThresholdStatistic();
        }
        DbPatternThresholdStatistic IDbObjectFormatter<DbPatternThresholdStatistic>.CreateDbObject() {
            return new DbPatternThresholdStatistic();
        }
        /// <summary>
        /// Reads no attributes; the fields are filled in later by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) {
            return new DbPatternThresholdStatistic();
        }
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter polymorphicFormatter) {
            var pattern_threshold_statistic	=	obj as DbPatternThresholdStatistic;
            // An object of any other type is rejected before any section is looked up.
            if (pattern_threshold_statistic == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdStatistic",obj.GetType())));
            IDbTextFormatter base_threshold_statistic_formatter	=	new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseThresholdStatisticTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parent_serializer_info;
            // The base part is read only when a "Parent" section is found under this object's
            // serializer info; otherwise its fields keep their constructed values.
            if (reader.FindSerializer("Parent",serializerInfo,out parent_serializer_info)) {
                base_threshold_statistic_formatter.Deserialize(obj,reader,parent_serializer_info,serializationConfiguration,polymorphicFormatter);
            }
            // Both the key and the value enums use the same text enum formatter, unlike the binary
            // form, which uses different widths for key and value.
            var indication_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
            var indication_formatter	=	new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory,indication_enum_formatter);
            var threshold_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternThreshold>();
            IDbTextFormatter alarms_formatter	=	new DictionaryContainerTextFormatter<PatternThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory,threshold_enum_formatter,indication_formatter);
            AttributeReader.SerializerInfo alarms_serializer_info;
            // A missing "Alarms" section leaves the dictionary as it was created, with no error.
            if (reader.FindSerializer("Alarms",serializerInfo,out alarms_serializer_info)) {
                // The dictionary is filled in place, reading from the section's own serializer
                // info rather than from the outer one.
                alarms_formatter.Deserialize(pattern_threshold_statistic.Alarms,reader,alarms_serializer_info,serializationConfiguration,polymorphicFormatter);
            }
        }
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter polymorphicFormatter) {
            var pattern_threshold_statistic	=	obj as DbPatternThresholdStatistic;
            if (pattern_threshold_statistic == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdStatistic",obj.GetType())));
            IDbTextFormatter base_threshold_statistic_formatter	=	new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseThresholdStatisticTextFormatter(m_primitiveFormatterFactory);
            // The header names the section "Parent" and records the base formatter's Version;
            // Deserialize looks the section up by this exact name.
            writer.AddSerializerHeader("Parent",base_threshold_statistic_formatter.Version);
            base_threshold_statistic_formatter.Serialize(obj,writer,serializationConfiguration,polymorphicFormatter);
            // Closes the "Parent" section; it must come before the "Alarms" header, so that the
            // two sections stay separate.
            writer.AddSerializerFooter();
            var indication_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
            var indication_formatter	=	new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory,indication_enum_formatter);
            var threshold_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternThreshold>();
            IDbTextFormatter alarms_formatter	=	new DictionaryContainerTextFormatter<PatternThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory,threshold_enum_formatter,indication_formatter);
            // The section name "Alarms" must match the name Deserialize searches for, or the
            // alarms would be silently skipped on reading.
            writer.AddSerializerHeader("Alarms",alarms_formatter.Version);
            alarms_formatter.Serialize(pattern_threshold_statistic.Alarms,writer,serializationConfiguration,polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        /// <summary>
        /// Fixed at 1 for every instance; Serialize writes the Version of each nested formatter
        /// into that section's header in the same way.
        /// </summary>
        public uint Version {
            get {
                return 1U;
            }
        }
    }

}
