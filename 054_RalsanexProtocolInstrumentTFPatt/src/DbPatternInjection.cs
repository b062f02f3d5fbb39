/*
 * Encodes a pattern-injection database object, with its two alarm-type fields and three error-type
 * fields, in binary and attribute-text form, and turns single-field changes into serialized
 * commands. Both binary paths first hand the base injection part to
 * DbBaseInjectionBinaryFormatter. They then handle the five fields in one fixed order, which keeps
 * reading and writing aligned. The text formatter wraps each part in a named section, so when
 * reading it can find parts by name and skip any that are absent. DbPatternInjectionCtrl holds no
 * field values: the binary formatter turns each property set into one command, which is sent at
 * once.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
  #region DbPatternInjectionBinaryFormatter

  /// <summary>
  /// Binary formatter for DbPatternInjection that also acts as its command factory. Both roles
  /// share the object ID given to the constructor, and that ID is stamped on every command built
  /// here.
  /// </summary>
  public class DbPatternInjectionBinaryFormatter :
    IDbPatternInjectionCommand,
    IDbObjectBinaryFormatter<DbPatternInjection>
  {
    #region Member Fields

    /// <summary>
    /// Object ID passed to the parent formatter and to each DbCommandBinaryWriter. The constructor
    /// requires it to be non-null.
    /// </summary>
    private readonly IDbObjectID m_dbObjectID;
    /// <summary>
    /// Source of the per-field primitive formatters. A new enum formatter is requested on every
    /// Serialize or Deserialize call; none is cached.
    /// </summary>
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    #endregion // Member Fields

    #region Construction

    /// <summary>
    /// Both arguments are checked for null before either is stored, so both fields are set on every
    /// constructed instance.
    /// </summary>
    public DbPatternInjectionBinaryFormatter(
      IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
      IDbObjectID objectID)
    {
      Kernos.Framework.Core.Guard.ThrowIfParamNull(objectID, "objectID");
      Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_dbObjectID = objectID;
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion // Construction

    #region Operations

    /// <summary>
    /// The three creation members each return a fresh, default DbPatternInjection, which
    /// Deserialize then fills in.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbPatternInjection();
    }

    DbPatternInjection IDbObjectFormatter<DbPatternInjection>.CreateDbObject()
    {
      return new DbPatternInjection();
    }

    /// <summary>
    /// The reader is not used: the concrete type is fixed, so nothing has to be read to choose it.
    /// </summary>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbPatternInjection();
    }

    /// <summary>
    /// Reads in the same order Serialize writes: base injection data, then AlarmType,
    /// AlarmBurstType, ManualErrorType, AutomatedErrorType and ErrorBurstType. The binary stream
    /// carries no field names. If one call here is reordered without the matching change in
    /// Serialize, every later field is read from the wrong position.
    /// </summary>
    void IDbBinaryFormatter.Deserialize(
      object obj,
      IDbBinaryReader reader,
      IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      // An object of any other type is reported through Guard.Throw with an InvalidCastException
      // that names its runtime type.
      DbPatternInjection sensor = obj as DbPatternInjection;
      if (null == sensor)
        Kernos.Framework.Core.Guard.Throw(
          new System.InvalidCastException(
            String.Format("Could not cast {0} into DbPatternInjection", obj.GetType())));

      // The base injection data comes first in the stream. This formatter is built with the same
      // factory and ID, so it uses the same primitive encodings.
      IDbBinaryFormatter parentFormatter
        = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      // Each alarm value uses the factory's byte-based enum formatter inside a data-valid list
      // formatter. One instance serves both alarm fields because they share a type.
      IPrimitiveBinaryFormatter<PatternAlarmType> alarmTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternAlarmType>();
      IDbBinaryFormatter alarmTypeFormatter =
        new DbDataValidListBinaryFormatter<PatternAlarmType> (
          m_primitiveFormatterFactory, alarmTypeEnumFormatter);
      // The existing property objects on the sensor are filled in place; no new ones are assigned.
      alarmTypeFormatter.Deserialize(sensor.AlarmType, reader, serializationConfiguration, polymorphicFormatter);
      alarmTypeFormatter.Deserialize(sensor.AlarmBurstType, reader, serializationConfiguration, polymorphicFormatter);

      // The three PatternErrorType fields follow the two alarm fields and use the same byte-based
      // enum pattern.
      IPrimitiveBinaryFormatter<PatternErrorType> errorTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternErrorType>();
      IDbBinaryFormatter errorTypeFormatter =
        new DbDataValidListBinaryFormatter<PatternErrorType> (
          m_primitiveFormatterFactory, errorTypeEnumFormatter);
      errorTypeFormatter.Deserialize(sensor.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
      errorTypeFormatter.Deserialize(sensor.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);
      errorTypeFormatter.Deserialize(sensor.ErrorBurstType, reader, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>
    /// Mirror of Deserialize: the write order here defines the binary layout that Deserialize
    /// expects.
    /// </summary>
    void IDbBinaryFormatter.Serialize(
      object obj,
      IDbBinaryWriter writer,
      IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      DbPatternInjection sensor = obj as DbPatternInjection;
      if (null == sensor)
        Kernos.Framework.Core.Guard.Throw(
          new System.InvalidCastException(
            String.Format("Could not cast {0} into DbPatternInjection", obj.GetType())));

      IDbBinaryFormatter parentFormatter
        = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      // The base part is written before the derived fields so that the reader meets it first.
      parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<PatternAlarmType> alarmTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternAlarmType>();
      IDbBinaryFormatter alarmTypeFormatter =
        new DbDataValidListBinaryFormatter<PatternAlarmType>(
          m_primitiveFormatterFactory, alarmTypeEnumFormatter);
      alarmTypeFormatter.Serialize(sensor.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
      alarmTypeFormatter.Serialize(sensor.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<PatternErrorType> errorTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternErrorType>();
      IDbBinaryFormatter errorTypeFormatter =
        new DbDataValidListBinaryFormatter<PatternErrorType> (
          m_primitiveFormatterFactory, errorTypeEnumFormatter);
      errorTypeFormatter.Serialize(sensor.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
      errorTypeFormatter.Serialize(sensor.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
      errorTypeFormatter.Serialize(sensor.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
    }

    #region IDbPatternInjectionCommand Implementation

    /// <summary>
    /// Each command carries the object ID, a field number and the new value as one byte. Numbers 0
    /// to 4 follow the serialized field order: AlarmType 0, AlarmBurstType 1, ManualErrorType 2,
    /// AutomatedErrorType 3, ErrorBurstType 4.
    /// </summary>
    public ISerializedCommand CreateAlarmTypeCommand(PatternAlarmType alarmType)
    {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 0);
      // Only one byte of the enum's numeric value is written, so the value must lie in 0 to 255 to
      // be carried intact.
      writer.Write((byte)alarmType);
      return writer.Command;
    }

    /// <summary>
    /// Field number 1, with the same one-byte encoding as CreateAlarmTypeCommand.
    /// </summary>
    public ISerializedCommand CreateAlarmBurstTypeCommand(PatternAlarmType alarmBurstType)
    {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 1);
      writer.Write((byte)alarmBurstType);
      return writer.Command;
    }

    /// <summary>
    /// Field numbers 2, 3 and 4 cover the error-type fields in their serialized order.
    /// </summary>
    public ISerializedCommand CreateManualErrorTypeCommand(PatternErrorType manualErrorType)
    {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 2);
      writer.Write((byte)manualErrorType);
      return writer.Command;
    }

    public ISerializedCommand CreateAutomatedErrorTypeCommand(PatternErrorType automatedErrorType)
    {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 3);
      writer.Write((byte)automatedErrorType);
      return writer.Command;
    }

    public ISerializedCommand CreateErrorBurstTypeCommand(PatternErrorType errorBurstType)
    {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 4);
      writer.Write((byte)errorBurstType);
      return writer.Command;
    }

    #endregion // IDbPatternInjectionCommand Implementation

    #endregion // Operations
  }

  #endregion // DbPatternInjectionBinaryFormatter

  #region DbPatternInjectionCtrl

  /// <summary>
  /// Write-only controller. Each property setter turns the value into a command through the binary
  /// formatter and sends it at once through the inherited commander, keeping no local copy.
  /// </summary>
  public class DbPatternInjectionCtrl :
    DbBaseInjectionCtrl,
    TFPatternTypes.IDbPatternInjectionCtrl
  {
    #region Member Fields

    /// <summary>
    /// Typed as the command interface, so this class reaches only the command-building members of
    /// the formatter.
    /// </summary>
    private readonly IDbPatternInjectionCommand m_commandFactory;

    #endregion // Member Fields

    #region Construction

    public DbPatternInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
      : base(dbCommander, dbObjectID)
    {
      // A fresh PrimitiveBinaryFormatterFactory is created for each control. The object ID is the
      // same one passed to the base constructor.
      m_commandFactory =
        new DbPatternInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }

    #endregion // Construction

    #region Operations

    #region IDbPatternInjectionCtrl Impelementation

    /// <summary>
    /// Each assignment sends one command, so assigning the same value twice sends two commands.
    /// </summary>
    PatternAlarmType TFPatternTypes.IDbPatternInjectionCtrl.AlarmType
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateAlarmTypeCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }

    PatternAlarmType TFPatternTypes.IDbPatternInjectionCtrl.AlarmBurstType
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateAlarmBurstTypeCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }

    PatternErrorType TFPatternTypes.IDbPatternInjectionCtrl.ManualErrorType
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateManualErrorTypeCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }

    PatternErrorType TFPatternTypes.IDbPatternInjectionCtrl.AutomatedErrorType
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }

    PatternErrorType TFPatternTypes.IDbPatternInjectionCtrl.ErrorBurstType
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateErrorBurstTypeCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }

    #endregion // IDbPatternInjectionCtrl Impelementation

    #endregion // Operations
  }

  #endregion // DbPatternInjectionCtrl

  #region DbPatternInjectionTextFormatter

  /// <summary>
  /// Attribute-text formatter for DbPatternInjection. Unlike the binary formatter, it needs no
  /// object ID, only the primitive text formatter factory.
  /// </summary>
  public class DbPatternInjectionTextFormatter :
    IDbObjectTextFormatter<DbPatternInjection>
  {
    #region Member Fields

    private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

    #endregion // Member Fields

    #region Construction

    public DbPatternInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
    {
      Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #endregion // Construction

    #region Operations

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbPatternInjection();
    }

    DbPatternInjection IDbObjectFormatter<DbPatternInjection>.CreateDbObject()
    {
      return new DbPatternInjection();
    }

    /// <summary>
    /// As in the binary formatter, the reader is not consulted to choose the type.
    /// </summary>
    object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
    {
      return new DbPatternInjection();
    }

    /// <summary>
    /// Each part is looked up by section name under serializerInfo. A missing section leaves that
    /// field as it was on the created object. The names searched here must match the headers that
    /// Serialize writes.
    /// </summary>
    void IDbTextFormatter.Deserialize(
      object obj,
      AttributeReader reader,
      AttributeReader.SerializerInfo serializerInfo,
      IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      DbPatternInjection sensor = obj as DbPatternInjection;
      if (null == sensor)
        Kernos.Framework.Core.Guard.Throw(
          new System.InvalidCastException(
            String.Format("Could not cast {0} into DbPatternInjection", obj.GetType())));

      // The base injection part is kept in a section named "Parent". subSerializerInfo is reused
      // as the out target for every later lookup.
      IDbTextFormatter parentFormatter
        = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
      AttributeReader.SerializerInfo subSerializerInfo;
      if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo))
        parentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

      // Here enum values come from the factory's text enum formatter instead of the byte formatter
      // used in the binary path.
      IPrimitiveTextFormatter<PatternAlarmType> alarmTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternAlarmType>();
      IDbTextFormatter alarmTypeFormatter =
        new DbDataValidListTextFormatter<PatternAlarmType>(
          m_primitiveFormatterFactory, alarmTypeEnumFormatter);

      
      if (reader.FindSerializer("AlarmType", serializerInfo, out subSerializerInfo))
        alarmTypeFormatter.Deserialize(sensor.AlarmType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
      if (reader.FindSerializer("AlarmBurstType", serializerInfo, out subSerializerInfo))
        alarmTypeFormatter.Deserialize(sensor.AlarmBurstType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);

      IPrimitiveTextFormatter<PatternErrorType> errorTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternErrorType>();
      IDbTextFormatter errorTypeFormatter =
        new DbDataValidListTextFormatter<PatternErrorType> (
          m_primitiveFormatterFactory, errorTypeEnumFormatter);
      
      if (reader.FindSerializer("ManualErrorType", serializerInfo, out subSerializerInfo))
        errorTypeFormatter.Deserialize(sensor.ManualErrorType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
      if (reader.FindSerializer("AutomatedErrorType", serializerInfo, out subSerializerInfo))
        errorTypeFormatter.Deserialize(sensor.AutomatedErrorType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
      if (reader.FindSerializer("ErrorBurstType", serializerInfo, out subSerializerInfo))
        errorTypeFormatter.Deserialize(sensor.ErrorBurstType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>
    /// Writes each part between a header and a footer. The header carries the section name and the
    /// part formatter's Version. These names are the ones Deserialize searches for.
    /// </summary>
    void IDbTextFormatter.Serialize(
      object obj,
      AttributeWriter writer,
      IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      DbPatternInjection sensor = obj as DbPatternInjection;
      if (null == sensor)
        Kernos.Framework.Core.Guard.Throw(
          new System.InvalidCastException(
            String.Format("Could not cast {0} into DbPatternInjection", obj.GetType())));

      IDbTextFormatter parentFormatter
        = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
      // The header records the parent formatter's own version alongside the section name.
      writer.AddSerializerHeader("Parent", parentFormatter.Version);
      parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IPrimitiveTextFormatter<PatternAlarmType> alarmTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternAlarmType>();
      IDbTextFormatter alarmTypeFormatter =
        new DbDataValidListTextFormatter<PatternAlarmType>(
          m_primitiveFormatterFactory, alarmTypeEnumFormatter);
      // One formatter instance, and therefore one version number, is used for both alarm sections.
      writer.AddSerializerHeader("AlarmType", alarmTypeFormatter.Version);
      alarmTypeFormatter.Serialize(sensor.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      writer.AddSerializerHeader("AlarmBurstType", alarmTypeFormatter.Version);
      alarmTypeFormatter.Serialize(sensor.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();

      IPrimitiveTextFormatter<PatternErrorType> errorTypeEnumFormatter =
        m_primitiveFormatterFactory.CreateEnumTextFormatter<PatternErrorType>();
      IDbTextFormatter errorTypeFormatter =
        new DbDataValidListTextFormatter<PatternErrorType> (
          m_primitiveFormatterFactory, errorTypeEnumFormatter);
      // The three error sections share one formatter and version in the same way.
      writer.AddSerializerHeader("ManualErrorType", errorTypeFormatter.Version);
      errorTypeFormatter.Serialize(sensor.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      writer.AddSerializerHeader("AutomatedErrorType", errorTypeFormatter.Version);
      errorTypeFormatter.Serialize(sensor.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
      writer.AddSerializerHeader("ErrorBurstType", errorTypeFormatter.Version);
      errorTypeFormatter.Serialize(sensor.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
      writer.AddSerializerFooter();
    }

    /// <summary>
    /// Fixed at 1. It is exposed the same way this class reads Version from the part formatters it
    /// writes.
    /// </summary>
    public uint Version { get { return 1; } }

    #endregion // Operations
  }

  #endregion // DbPatternInjectionTextFormatter
}
