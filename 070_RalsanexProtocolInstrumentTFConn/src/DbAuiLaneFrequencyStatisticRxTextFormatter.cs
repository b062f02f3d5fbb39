/*
 * Converts a DbAuiLaneFrequencyStatisticRx to and from the attribute-based text form. Each part is
 * written as a named section, bracketed by AddSerializerHeader and AddSerializerFooter and tagged
 * with the version of the formatter that wrote it. Serialize emits the sections Parent, Alarms,
 * Frequency, FrequencyOffset, FrequencyPositiveOffset and FrequencyNegativeOffset. Deserialize
 * looks up each of these by name through the reader and fills only those it finds. Nested
 * formatters are created on each call from the stored primitive text formatter factory, which is
 * the only state the instance holds.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
//auto generated code, do not change
namespace Ralsanex.Protocol.Instrument.TFConnector
{
        /// <summary>
        /// Text formatter for DbAuiLaneFrequencyStatisticRx.
        /// </summary>
        public class DbAuiLaneFrequencyStatisticRxTextFormatter : IDbObjectTextFormatter<DbAuiLaneFrequencyStatisticRx>
        {
            /// <summary>
            /// Supplies the primitive text formatters for doubles and enums, and is passed to every
            /// nested formatter.
            /// </summary>
            readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="primitiveFormatterFactory">Must not be <c>Null</c>.</param>
            public DbAuiLaneFrequencyStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
            {
                // Checked before being stored, so the later members rely on it without testing
                // again.
                Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

                m_primitiveFormatterFactory = primitiveFormatterFactory;
            }

            #region IDbObjectTextFormatter<DbAuiLaneFrequencyStatisticRx> Members

            /// <summary>
            /// All three creators return a new, empty instance. CreateObject ignores the reader and
            /// serializer info, so the content is filled in only by Deserialize.
            /// </summary>
            IDbObject IDbObjectFormatter.CreateDbObject()
            {
                return new DbAuiLaneFrequencyStatisticRx();
            }

            DbAuiLaneFrequencyStatisticRx IDbObjectFormatter<DbAuiLaneFrequencyStatisticRx>.CreateDbObject()
            {
                return new DbAuiLaneFrequencyStatisticRx();
            }

            object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
            {       
                return new DbAuiLaneFrequencyStatisticRx();
            }

            /// <summary>
            /// Sections are found by name rather than by position, so a missing section is skipped
            /// and the matching property keeps the value it had before the call. For example, text
            /// lacking a FrequencyOffset section still fills Frequency and both signed offsets,
            /// while FrequencyOffset stays as created.
            /// </summary>
            void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
            {
                // Reused for every lookup. Each successful FindSerializer call sets it to the
                // section found for the requested name, and only then is it passed on to a nested
                // formatter.
                AttributeReader.SerializerInfo sInfo ;
                DbAuiLaneFrequencyStatisticRx implObj = obj as DbAuiLaneFrequencyStatisticRx;
                // An object of another type leads to an InvalidCastException being handed to
                // Guard.Throw before anything is read.
                if (implObj == null)    
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneFrequencyStatisticRx", obj.GetType())));
                IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
                // The base statistic data lives in its own Parent section and is applied to the
                // whole object rather than to one property.
                if (reader.FindSerializer("Parent", serializerInfo, out sInfo)) 
                    baseFormatter.Deserialize(obj, reader, sInfo, serializationConfiguration, polymorphicFormatter);
            
    
                // Same layered composition as in Serialize: alarm containers wrapped for DbData
                // values, with keys handled by the enum text formatter.
                IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
                IDbTextFormatter alarmContainerDataFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
                IPrimitiveTextFormatter<AuiLaneFrequencyAlarmType>keyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<AuiLaneFrequencyAlarmType>();
                IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<AuiLaneFrequencyAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, keyFormatter, alarmContainerDataFormatter);
                // Fills the dictionary already held by Alarms rather than replacing it.
                if (reader.FindSerializer("Alarms", serializerInfo, out sInfo)) 
                    alarmsFormatter.Deserialize(implObj.Alarms, reader, sInfo, serializationConfiguration,polymorphicFormatter);
                IPrimitiveTextFormatter<double>valueFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
                // One DbData<double> formatter serves all four double properties.
                IDbTextFormatter dataValueFormatter = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, valueFormatter);
                if (reader.FindSerializer("Frequency", serializerInfo, out sInfo)) 
                    dataValueFormatter.Deserialize(implObj.Frequency, reader, sInfo, serializationConfiguration,polymorphicFormatter);
                if (reader.FindSerializer("FrequencyOffset", serializerInfo, out sInfo)) 
                    dataValueFormatter.Deserialize(implObj.FrequencyOffset, reader, sInfo, serializationConfiguration,polymorphicFormatter);
                if (reader.FindSerializer("FrequencyPositiveOffset", serializerInfo, out sInfo)) 
                    dataValueFormatter.Deserialize(implObj.FrequencyPositiveOffset, reader, sInfo, serializationConfiguration,polymorphicFormatter);
                if (reader.FindSerializer("FrequencyNegativeOffset", serializerInfo, out sInfo)) 
                    dataValueFormatter.Deserialize(implObj.FrequencyNegativeOffset, reader, sInfo, serializationConfiguration,polymorphicFormatter);
                
            }

            /// <summary>
            /// Writes every section unconditionally. Each section is opened by a header carrying
            /// its name and the nested formatter's Version, and closed by a footer after the nested
            /// Serialize call. The names written here must match the names Deserialize searches
            /// for, or those values are silently skipped on reading.
            /// </summary>
            void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
            {
                DbAuiLaneFrequencyStatisticRx implObj = obj as DbAuiLaneFrequencyStatisticRx;
                if (implObj == null)    
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneFrequencyStatisticRx", obj.GetType())));
                IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
                // The Parent section holds whatever DbBaseStatisticTextFormatter writes for the
                // whole object, tagged with that formatter's own version.
                writer.AddSerializerHeader("Parent", baseFormatter.Version);
                baseFormatter.Serialize(obj, writer, serializationConfiguration,polymorphicFormatter);
                writer.AddSerializerFooter();
            
    
                IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
                IDbTextFormatter alarmContainerDataFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
                IPrimitiveTextFormatter<AuiLaneFrequencyAlarmType>keyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<AuiLaneFrequencyAlarmType>();
                IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<AuiLaneFrequencyAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, keyFormatter, alarmContainerDataFormatter);
                // The Alarms header records the dictionary formatter's Version, not this
                // formatter's.
                writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
                alarmsFormatter.Serialize(implObj.Alarms, writer, serializationConfiguration,polymorphicFormatter);
                writer.AddSerializerFooter();
                IPrimitiveTextFormatter<double>valueFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
                IDbTextFormatter dataValueFormatter = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, valueFormatter);
                // The four double sections share one formatter, so they all carry the same version
                // in their headers.
                writer.AddSerializerHeader("Frequency", dataValueFormatter.Version);
                dataValueFormatter.Serialize(implObj.Frequency, writer, serializationConfiguration,polymorphicFormatter);
                writer.AddSerializerFooter();
                writer.AddSerializerHeader("FrequencyOffset", dataValueFormatter.Version);
                dataValueFormatter.Serialize(implObj.FrequencyOffset, writer, serializationConfiguration,polymorphicFormatter);
                writer.AddSerializerFooter();
                writer.AddSerializerHeader("FrequencyPositiveOffset", dataValueFormatter.Version);
                dataValueFormatter.Serialize(implObj.FrequencyPositiveOffset, writer, serializationConfiguration,polymorphicFormatter);
                writer.AddSerializerFooter();
                writer.AddSerializerHeader("FrequencyNegativeOffset", dataValueFormatter.Version);
                dataValueFormatter.Serialize(implObj.FrequencyNegativeOffset, writer, serializationConfiguration,polymorphicFormatter);
                writer.AddSerializerFooter();
                
            }

            /// <summary>
            /// Fixed at 1. This is the same kind of value that Serialize writes into the header of
            /// each nested formatter's section.
            /// </summary>
            public uint Version
            {
                get
                {
                    return 1;
                }
            }

            #endregion
    }
}
