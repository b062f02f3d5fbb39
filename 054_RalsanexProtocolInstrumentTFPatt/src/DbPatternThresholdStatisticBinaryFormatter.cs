/*
 * Reads and writes a DbPatternThresholdStatistic in binary form as two consecutive parts. The
 * inherited threshold-statistic fields come first and are handled by
 * DbBaseThresholdStatisticBinaryFormatter; the Alarms dictionary follows. In that dictionary each
 * PatternThreshold key is a UInt32-width enum and each ThresholdCrossingIndication value is a
 * byte-width enum wrapped in DbData. Deserialize mirrors Serialize step for step, so any change to
 * the order or the widths must be made in both methods. All formatters are rebuilt on every call;
 * the only stored state is the factory and the object ID.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFPattern {
    public class DbPatternThresholdStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbPatternThresholdStatistic> {

        /// <summary>
        /// Only passed on to the base formatter, in both directions; this class writes no ID of its
        /// own.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbPatternThresholdStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,IDbObjectID objectID) {
            // Both arguments are checked up front, so a null factory or ID fails here rather than
            // later in the middle of a stream.
            Guard.ThrowIfParamNull(objectID,"objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory,"primitiveFormatterFactory");
            m_dbObjectID	=	objectID;
            m_primitiveFormatterFactory	=	primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation methods return a new, empty statistic; nothing is read until
        /// Deserialize fills it in.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbPatternThresholdStatistic();
        }
        DbPatternThresholdStatistic IDbObjectFormatter<DbPatternThresholdStatistic>.CreateDbObject() {
            return new DbPatternThresholdStatistic();
        }
        /// <summary>
        /// The reader is ignored: creating the object consumes no bytes, so Deserialize starts at
        /// the object's first field.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
            return new DbPatternThresholdStatistic();
        }
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter polymorphicFormatter) {
            var pattern_threshold_statistic	=	obj as DbPatternThresholdStatistic;
            // Any object of another type is rejected before the reader is touched, so no bytes are
            // consumed on a failed cast.
            if (pattern_threshold_statistic == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdStatistic",obj.GetType())));
            IDbBinaryFormatter base_threshold_statistic_formatter	=	new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseThresholdStatisticBinaryFormatter(m_primitiveFormatterFactory,m_dbObjectID);
            // The base fields must be read first, because the alarms start exactly where the base
            // formatter leaves the reader.
            base_threshold_statistic_formatter.Deserialize(obj,reader,serializationConfiguration,polymorphicFormatter);
            // The byte-width value enum and the UInt32-width key enum must match the choices in
            // Serialize, or the dictionary entries would be read with the wrong sizes.
            var indication_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
            var indication_formatter	=	new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory,indication_enum_formatter);
            var threshold_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternThreshold>();
            IDbBinaryFormatter alarms_formatter	=	new DictionaryContainerBinaryFormatter<PatternThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory,threshold_enum_formatter,indication_formatter);
            // The existing Alarms container is filled in place rather than replaced, so the object
            // keeps its own dictionary instance.
            alarms_formatter.Deserialize(pattern_threshold_statistic.Alarms,reader,serializationConfiguration,polymorphicFormatter);
        }
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter polymorphicFormatter) {
            var pattern_threshold_statistic	=	obj as DbPatternThresholdStatistic;
            if (pattern_threshold_statistic == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdStatistic",obj.GetType())));
            IDbBinaryFormatter base_threshold_statistic_formatter	=	new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseThresholdStatisticBinaryFormatter(m_primitiveFormatterFactory,m_dbObjectID);
            // Same order as Deserialize: base part first, then the alarms.
            base_threshold_statistic_formatter.Serialize(obj,writer,serializationConfiguration,polymorphicFormatter);
            var indication_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
            var indication_formatter	=	new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory,indication_enum_formatter);
            var threshold_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternThreshold>();
            IDbBinaryFormatter alarms_formatter	=	new DictionaryContainerBinaryFormatter<PatternThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory,threshold_enum_formatter,indication_formatter);
            // Writes the dictionary through the same key and value formatters that Deserialize
            // builds, so a round trip restores every entry.
            alarms_formatter.Serialize(pattern_threshold_statistic.Alarms,writer,serializationConfiguration,polymorphicFormatter);
        }
    }

}
