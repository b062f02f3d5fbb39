/*
 * Converts a DbBasePathInjection to and from the attribute-based text format by handing each
 * property to a sub-formatter built from the injected primitive formatter factory. Base-class data
 * is delegated to DbBaseInjectionTextFormatter in a "Parent" section, with the whole object passed
 * through. The remaining properties follow: alarm types, error types, trace messages, default
 * trace indicators, trace format and the intrusive-status flag. Serialize writes each as a
 * header/body/footer section tagged with the sub-formatter's Version. Deserialize finds sections
 * by name and fills only those that are present. Sub-formatters are rebuilt on each call, and the
 * factory is the only stored state.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  /// <summary>
  /// Apart from Version, interface members are explicit implementations and can be reached only
  /// through the formatter interfaces.
  /// </summary>
  public class DbBasePathInjectionTextFormatter : IDbObjectTextFormatter<DbBasePathInjection>
  {
    /// <summary>
    /// Rejects a null factory up front, since both Serialize and Deserialize build all their
    /// sub-formatters from it.
    /// </summary>
    public DbBasePathInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter Members

    /// <summary>
    /// Every creation method returns a default-constructed DbBasePathInjection. CreateObject does
    /// not read its arguments, and Deserialize supplies the content afterwards.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbBasePathInjection();
    }

    DbBasePathInjection IDbObjectFormatter<DbBasePathInjection>.CreateDbObject()
    {
      return new DbBasePathInjection();
    }

    #endregion

    #region IDbTextFormatter Members

    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbBasePathInjection();
    }

    /// <summary>
    /// Works on obj in place: each property's existing value is passed to a sub-formatter as its
    /// target. Any section missing from serializerInfo is skipped, leaving that property at the
    /// value the object had on entry.
    /// </summary>
    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathInjection dbObject = obj as DbBasePathInjection;
      if (dbObject == null)
      {
        // Guard receives an InvalidCastException naming the actual runtime type.
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjection", obj.GetType())));
      }

      // The parent step uses DbBaseInjectionTextFormatter and the whole object, so inherited
      // fields come from the nested "Parent" section.
      IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);

      // Overwritten by each FindSerializer call, so every lookup is immediately followed by the
      // Deserialize call that uses its result.
      AttributeReader.SerializerInfo unused;
      // Deserialize Parent
      if (reader.FindSerializer("Parent", serializerInfo, out unused))
      {
        parentFormatter.Deserialize(obj, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      var alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathAlarmType>();
      // One SdhPathAlarmType valid-list formatter handles both AlarmType and AlarmBurstType.
      IDbTextFormatter validAlarmTypeFormatter = new DbDataValidListTextFormatter<SdhPathAlarmType>(m_primitiveFormatterFactory, alarmTypeFormatter);

      // Deserialize AlarmType
      if (reader.FindSerializer("AlarmType", serializerInfo, out unused))
      {
        validAlarmTypeFormatter.Deserialize(dbObject.AlarmType, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // Deserialize AlarmBurstType
      if (reader.FindSerializer("AlarmBurstType", serializerInfo, out unused))
      {
        validAlarmTypeFormatter.Deserialize(dbObject.AlarmBurstType, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      var errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathErrorType>();
      // One SdhPathErrorType valid-list formatter handles ManualErrorType, AutomatedErrorType and
      // ErrorBurstType.
      IDbTextFormatter validErrorTypeFormatter = new DbDataValidListTextFormatter<SdhPathErrorType>(m_primitiveFormatterFactory, errorTypeFormatter);

      // Deserialize ManualErrorType
      if (reader.FindSerializer("ManualErrorType", serializerInfo, out unused))
      {
        validErrorTypeFormatter.Deserialize(dbObject.ManualErrorType, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // Deserialize AutomatedErrorType
      if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out unused))
      {
        validErrorTypeFormatter.Deserialize(dbObject.AutomatedErrorType, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // Deserialize ErrorBurstType
      if (reader.FindSerializer("ErrorBurstType", serializerInfo, out unused))
      {
        validErrorTypeFormatter.Deserialize(dbObject.ErrorBurstType, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      IDbTextFormatter stringFormatter = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);

      IDbTextFormatter stringDbDataFormatter = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringFormatter);

      // Deserialize TraceMessages
      var formatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
      // TraceMessages is a dictionary from TraceFormat to DbData of StringContainerT50, with keys
      // read by the same enum formatter later used for the TraceFormat valid list.
      IDbTextFormatter traceMessagesFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, formatFormatter, stringDbDataFormatter);
      if (reader.FindSerializer("TraceMessages", serializerInfo, out unused))
      {
        traceMessagesFormatter.Deserialize(dbObject.TraceMessages, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      IPrimitiveTextFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      // This bool formatter is shared by the UseDefaultTraceIndicators dictionary values and
      // TraceIntrusiveStatus.
      IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);

      IDbTextFormatter useDefTraceIndicatorsFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, formatFormatter, boolDbDataFormatter);
      if (reader.FindSerializer("UseDefaultTraceIndicators", serializerInfo, out unused))
      {
        useDefTraceIndicatorsFormatter.Deserialize(dbObject.UseDefaultTraceIndicators, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // A valid-list wrapper over the TraceFormat enum formatter, used only for the TraceFormat
      // property.
      IDbTextFormatter validFormatFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, formatFormatter);

      // Deserialize TraceFormat
      if (reader.FindSerializer("TraceFormat", serializerInfo, out unused))
      {
        validFormatFormatter.Deserialize(dbObject.TraceFormat, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // Deserialize TraceIntrusiveStatus
      if (reader.FindSerializer("TraceIntrusiveStatus", serializerInfo, out unused))
      {
        boolDbDataFormatter.Deserialize(dbObject.TraceIntrusiveStatus, reader, unused, serializationConfiguration, polymorphicFormatter);
      }
    }

    /// <summary>
    /// Writes sections in a fixed order: Parent, AlarmType, AlarmBurstType, ManualErrorType,
    /// AutomatedErrorType, ErrorBurstType, TraceMessages, UseDefaultTraceIndicators, TraceFormat,
    /// TraceIntrusiveStatus. Any name changed here must also change in Deserialize, or the section
    /// is skipped when read back.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathInjection dbObject = obj as DbBasePathInjection;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjection", obj.GetType())));
      }

      IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);

      // The Parent section header records DbBaseInjectionTextFormatter's Version, and the footer
      // closes it before the first property section.
      writer.AddSerializerHeader("Parent", parentFormatter.Version);
      parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      var alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathAlarmType>();
      IDbTextFormatter validAlarmTypeFormatter = new DbDataValidListTextFormatter<SdhPathAlarmType>(m_primitiveFormatterFactory, alarmTypeFormatter);
      writer.AddSerializerHeader("AlarmType", validAlarmTypeFormatter.Version);
      validAlarmTypeFormatter.Serialize(dbObject.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      // Reuses the alarm-type formatter built for AlarmType, so both headers record the same
      // version.
      writer.AddSerializerHeader("AlarmBurstType", validAlarmTypeFormatter.Version);
      validAlarmTypeFormatter.Serialize(dbObject.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      var errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhPathErrorType>();
      IDbTextFormatter validErrorTypeFormatter = new DbDataValidListTextFormatter<SdhPathErrorType>(m_primitiveFormatterFactory, errorTypeFormatter);

      // The three error-type sections share one formatter instance and therefore write the same
      // version in their headers.
      writer.AddSerializerHeader("ManualErrorType", validErrorTypeFormatter.Version);
      validErrorTypeFormatter.Serialize(dbObject.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      writer.AddSerializerHeader("AutomatedErrorType", validErrorTypeFormatter.Version);
      validErrorTypeFormatter.Serialize(dbObject.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      writer.AddSerializerHeader("ErrorBurstType", validErrorTypeFormatter.Version);
      validErrorTypeFormatter.Serialize(dbObject.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IDbTextFormatter stringFormatter = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);

      IDbTextFormatter stringDbDataFormatter = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringFormatter);
      
      var formatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
      IDbTextFormatter traceMessagesFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, formatFormatter, stringDbDataFormatter);
      // The header version comes from the dictionary formatter as a whole, not from its key or
      // value formatters.
      writer.AddSerializerHeader("TraceMessages", traceMessagesFormatter.Version);
      traceMessagesFormatter.Serialize(dbObject.TraceMessages, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IPrimitiveTextFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);

      IDbTextFormatter useDefTraceIndicatorsFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, formatFormatter, boolDbDataFormatter);
      writer.AddSerializerHeader("UseDefaultTraceIndicators", useDefTraceIndicatorsFormatter.Version);
      useDefTraceIndicatorsFormatter.Serialize(dbObject.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      // A fresh valid-list formatter over the TraceFormat enum formatter already used for the
      // dictionary keys above.
      IDbTextFormatter validFormatFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, formatFormatter);
      writer.AddSerializerHeader("TraceFormat", validFormatFormatter.Version);
      validFormatFormatter.Serialize(dbObject.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      
      // TraceIntrusiveStatus reuses the bool DbData formatter built for the trace-indicator
      // dictionary values.
      writer.AddSerializerHeader("TraceIntrusiveStatus", boolDbDataFormatter.Version);
      boolDbDataFormatter.Serialize(dbObject.TraceIntrusiveStatus, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Reported to the code that writes a section header for a DbBasePathInjection, for example a
    /// subclass formatter's "Parent" section.
    /// </summary>
    public uint Version
    {
      get { return 1; }
    }

    #endregion

    /// <summary>
    /// Assigned once in the constructor and used to build every primitive and enum formatter on
    /// each call.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
  }
}
