/*
 * Converts a DbBasePathInjectionRx to and from the attribute-based text format by handing each
 * property to a sub-formatter built from the injected primitive formatter factory. Serialize first
 * writes a "Parent" section through DbObjectTextFormatter, passing the whole object, and then
 * writes one framed section per property. Each header carries the property name and that
 * sub-formatter's Version. Deserialize mirrors this by looking up each named section with
 * FindSerializer and running the matching sub-formatter only when the section is found. The
 * factory is the only stored state, and sub-formatters are rebuilt on every call.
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
  /// All interface members except Version are implemented explicitly, so callers reach them only
  /// through IDbObjectFormatter, IDbTextFormatter or their generic forms.
  /// </summary>
  public class DbBasePathInjectionRxTextFormatter : IDbObjectTextFormatter<DbBasePathInjectionRx>
  {
    /// <summary>
    /// The null check runs at construction because every Serialize and Deserialize call builds its
    /// sub-formatters from this factory.
    /// </summary>
    public DbBasePathInjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter Members

    /// <summary>
    /// Both CreateDbObject forms and CreateObject return a fresh default instance. CreateObject
    /// ignores its reader and serializer info, so stored content only arrives later through
    /// Deserialize.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbBasePathInjectionRx();
    }

    DbBasePathInjectionRx IDbObjectFormatter<DbBasePathInjectionRx>.CreateDbObject()
    {
      return new DbBasePathInjectionRx();
    }

    #endregion

    #region IDbTextFormatter Members

    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbBasePathInjectionRx();
    }

    /// <summary>
    /// Fills obj in place. The method returns void, so each property's current value is handed to
    /// its sub-formatter as the target instead of being replaced. A section that FindSerializer
    /// does not find is skipped without error, and that property keeps the value the object already
    /// held.
    /// </summary>
    void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathInjectionRx dbObject = obj as DbBasePathInjectionRx;
      // A non-matching type is reported through Guard with the runtime type name in the message.
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjectionRx", obj.GetType())));
      }

      // The parent formatter gets the whole object rather than a property, so base-class fields
      // are read from their own "Parent" section.
      IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

      // One out variable serves every lookup. After a hit it holds the found section, so each
      // FindSerializer call must come directly before the Deserialize call that consumes it.
      AttributeReader.SerializerInfo unused;
      // Deserialize Parent
      if (reader.FindSerializer("Parent", serializerInfo, out unused))
      {
        parentFormatter.Deserialize(obj, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      IDbTextFormatter stringFormatter = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);

      // Wraps the StringContainerT50 formatter so that each dictionary value is read as a DbData
      // of StringContainerT50.
      IDbTextFormatter stringDbDataFormatter = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringFormatter);

      // Deserialize ExpectedTraceMessages
      var formatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
      // A dictionary keyed by TraceFormat. The same enum formatter instance is reused below for
      // UseDefaultTraceIndicators keys and the ExpectedTraceFormat valid list.
      IDbTextFormatter expectedTraceMessagesFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, formatFormatter, stringDbDataFormatter);
      if (reader.FindSerializer("ExpectedTraceMessages", serializerInfo, out unused))
      {
        expectedTraceMessagesFormatter.Deserialize(dbObject.ExpectedTraceMessages, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      IPrimitiveTextFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      // One DbData<bool> formatter serves the UseDefaultTraceIndicators values,
      // TimMonitoringStatus and PlmMonitoringStatus.
      IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);

      IDbTextFormatter useDefTraceIndicatorsFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, formatFormatter, boolDbDataFormatter);
      if (reader.FindSerializer("UseDefaultTraceIndicators", serializerInfo, out unused))
      {
        useDefTraceIndicatorsFormatter.Deserialize(dbObject.UseDefaultTraceIndicators, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // A valid-list formatter over TraceFormat, used for the single ExpectedTraceFormat property.
      IDbTextFormatter validFormatFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, formatFormatter);
      // Deserialize ExpectedTraceFormat
      if (reader.FindSerializer("ExpectedTraceFormat", serializerInfo, out unused))
      {
        validFormatFormatter.Deserialize(dbObject.ExpectedTraceFormat, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // Deserialize TimMonitoringStatus
      if (reader.FindSerializer("TimMonitoringStatus", serializerInfo, out unused))
      {
        boolDbDataFormatter.Deserialize(dbObject.TimMonitoringStatus, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      var signalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PathSignalLabel>();
      // The PathSignalLabel enum formatter is wrapped the same way as TraceFormat to read
      // ExpectedPathSignalLabel as a valid list.
      IDbTextFormatter validSignalLabelFormatter = new DbDataValidListTextFormatter<PathSignalLabel>(m_primitiveFormatterFactory, signalLabelFormatter);
      // Deserialize ExpectedPathSignalLabel
      if (reader.FindSerializer("ExpectedPathSignalLabel", serializerInfo, out unused))
      {
        validSignalLabelFormatter.Deserialize(dbObject.ExpectedPathSignalLabel, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      // Deserialize PlmMonitoringStatus
      if (reader.FindSerializer("PlmMonitoringStatus", serializerInfo, out unused))
      {
        boolDbDataFormatter.Deserialize(dbObject.PlmMonitoringStatus, reader, unused, serializationConfiguration, polymorphicFormatter);
      }

      IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
      // OperationState is read through its own OperationStateTextFormatter inside a DbData
      // container wrapper, not through a primitive formatter from the factory.
      IDbTextFormatter operationStateFormatterDbContainerFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);

      // Deserialize CopyTraceFromReceivedOperation
      if (reader.FindSerializer("CopyTraceFromReceivedOperation", serializerInfo, out unused))
      {
        operationStateFormatterDbContainerFormatter.Deserialize(dbObject.CopyTraceFromReceivedOperation, reader, unused, serializationConfiguration, polymorphicFormatter);
      }
    }

    /// <summary>
    /// Writes sections in a fixed order: Parent, ExpectedTraceMessages, UseDefaultTraceIndicators,
    /// ExpectedTraceFormat, TimMonitoringStatus, ExpectedPathSignalLabel, PlmMonitoringStatus, then
    /// CopyTraceFromReceivedOperation. Each section name here must match the string Deserialize
    /// searches for, or that value is silently skipped on load.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbBasePathInjectionRx dbObject = obj as DbBasePathInjectionRx;
      if (dbObject == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjectionRx", obj.GetType())));
      }

      IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

      // Every section is bracketed by a header, which names it and records the sub-formatter's
      // Version, and a closing footer. The same framing is repeated for each property below.
      writer.AddSerializerHeader("Parent", parentFormatter.Version);
      parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IDbTextFormatter stringFormatter = new StringContainerT50TextFormatter(m_primitiveFormatterFactory);

      IDbTextFormatter stringDbDataFormatter = new DbDataContainerTextFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringFormatter);
      
      var formatFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>();
      IDbTextFormatter expectedTraceMessagesFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, formatFormatter, stringDbDataFormatter);
      writer.AddSerializerHeader("ExpectedTraceMessages", expectedTraceMessagesFormatter.Version);
      expectedTraceMessagesFormatter.Serialize(dbObject.ExpectedTraceMessages, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IPrimitiveTextFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
      IDbTextFormatter boolDbDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);

      IDbTextFormatter useDefTraceIndicatorsFormatter = new DictionaryContainerTextFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory, formatFormatter, boolDbDataFormatter);
      writer.AddSerializerHeader("UseDefaultTraceIndicators", useDefTraceIndicatorsFormatter.Version);
      useDefTraceIndicatorsFormatter.Serialize(dbObject.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      
      IDbTextFormatter validFormatFormatter = new DbDataValidListTextFormatter<TraceFormat>(m_primitiveFormatterFactory, formatFormatter);
      writer.AddSerializerHeader("ExpectedTraceFormat", validFormatFormatter.Version);
      validFormatFormatter.Serialize(dbObject.ExpectedTraceFormat, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      // TimMonitoringStatus and PlmMonitoringStatus share one formatter, so both headers record
      // the same version.
      writer.AddSerializerHeader("TimMonitoringStatus", boolDbDataFormatter.Version);
      boolDbDataFormatter.Serialize(dbObject.TimMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      var signalLabelFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PathSignalLabel>();
      IDbTextFormatter validSignalLabelFormatter = new DbDataValidListTextFormatter<PathSignalLabel>(m_primitiveFormatterFactory, signalLabelFormatter);
      writer.AddSerializerHeader("ExpectedPathSignalLabel", validSignalLabelFormatter.Version);
      validSignalLabelFormatter.Serialize(dbObject.ExpectedPathSignalLabel, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      
      writer.AddSerializerHeader("PlmMonitoringStatus", boolDbDataFormatter.Version);
      boolDbDataFormatter.Serialize(dbObject.PlmMonitoringStatus, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
      IDbTextFormatter operationStateFormatterDbContainerFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
      
      writer.AddSerializerHeader("CopyTraceFromReceivedOperation", operationStateFormatterDbContainerFormatter.Version);
      operationStateFormatterDbContainerFormatter.Serialize(dbObject.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Reported to whatever writes a section header for a DbBasePathInjectionRx, so changing it
    /// changes the version stored in that header.
    /// </summary>
    public uint Version
    {
      get { return 1; }
    }

    #endregion

    /// <summary>
    /// Set once in the constructor and never null afterwards. It is the source of every primitive
    /// and enum formatter built per call.
    /// </summary>
    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
  }
}
