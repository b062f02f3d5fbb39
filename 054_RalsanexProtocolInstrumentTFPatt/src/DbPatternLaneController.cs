/*
 * Encodes the lane controller configuration object in binary form and builds the command for its
 * one extra field, ApplyToAllStatus. Both binary paths first pass the inherited coupled pattern
 * configuration data to DbPatternConfigurationCoupledBinaryFormatter, then read or write the
 * boolean, so the base part always comes first in the stream.
 * DbPatternLaneControllerConfigurationCtrl keeps no field values: setting ApplyToAllStatus builds
 * one command through the formatter and sends it at once.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;


namespace Ralsanex.Protocol.Instrument.TFPattern
{
  #region DbPatternLaneControllerConfigurationBinaryFormattercs

  /// <summary>
  /// Binary formatter for DbPatternLaneControllerConfiguration that also builds its commands. Every
  /// command carries the object ID given to the constructor.
  /// </summary>
  public class DbPatternLaneControllerConfigurationBinaryFormatter :
    IDbPatternLaneControllerConfigurationCommand,
    IDbObjectBinaryFormatter<DbPatternLaneControllerConfiguration>
  {
    #region Member Fields

    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    #endregion // Member Fields

    #region Construction

    /// <summary>
    /// A null object ID or null factory is passed to the Guard checks before anything is stored.
    /// </summary>
    public DbPatternLaneControllerConfigurationBinaryFormatter(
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

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbPatternLaneControllerConfiguration();
    }

    DbPatternLaneControllerConfiguration IDbObjectFormatter<DbPatternLaneControllerConfiguration>.CreateDbObject()
    {
      return new DbPatternLaneControllerConfiguration();
    }

    /// <summary>
    /// The reader is ignored, because only one concrete type is produced.
    /// </summary>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      return new DbPatternLaneControllerConfiguration();
    }

    /// <summary>
    /// Layout: base coupled configuration data first, then ApplyToAllStatus as a boolean. It must
    /// stay in step with Serialize, since the stream holds no field names.
    /// </summary>
    void IDbBinaryFormatter.Deserialize(
      object obj,
      IDbBinaryReader reader,
      IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      // Any other object type is reported through Guard.Throw with an InvalidCastException naming
      // its runtime type.
      DbPatternLaneControllerConfiguration sensor = obj as DbPatternLaneControllerConfiguration;
      if (null == sensor)
        Kernos.Framework.Core.Guard.Throw(
          new System.InvalidCastException(
            String.Format("Could not cast {0} into DbPatternLaneControllerConfiguration", obj.GetType())));

      IDbBinaryFormatter parentFormatter
        = new DbPatternConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<bool> boolFormatter =
        m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

      // DbDataBinaryFormatter wraps the primitive boolean formatter and fills the existing
      // ApplyToAllStatus object in place.
      IDbBinaryFormatter applyToAllStatusFormatter =
        new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
      applyToAllStatusFormatter.Deserialize(
        sensor.ApplyToAllStatus, reader, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>
    /// Writes the same two parts in the same order that Deserialize reads them.
    /// </summary>
    void IDbBinaryFormatter.Serialize(
      object obj,
      IDbBinaryWriter writer,
      IDbSerializationConfiguration serializationConfiguration,
      IPolymorphicFormatter polymorphicFormatter)
    {
      DbPatternLaneControllerConfiguration sensor = obj as DbPatternLaneControllerConfiguration;
      if (null == sensor)
        Kernos.Framework.Core.Guard.Throw(
          new System.InvalidCastException(
            String.Format("Could not cast {0} into DbPatternLaneControllerConfiguration", obj.GetType())));

      IDbBinaryFormatter parentFormatter
        = new DbPatternConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
      parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      IPrimitiveBinaryFormatter<bool> boolFormatter =
        m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

      IDbBinaryFormatter applyToAllStatusFormatter =
        new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
      applyToAllStatusFormatter.Serialize(
        sensor.ApplyToAllStatus, writer, serializationConfiguration, polymorphicFormatter);
    }

    #region IDbPatternLaneControllerConfigurationCommand Implementation

    /// <summary>
    /// Field number 200 identifies ApplyToAllStatus in the command. The value is passed to the
    /// writer as a bool; it is not cast to a byte like the injection enums.
    /// </summary>
    public ISerializedCommand CreateApplyToAllStatusCommand(bool applyToAllStatus)
    {
      DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
      writer.Write(applyToAllStatus);
      return writer.Command;
    }

    #endregion // IDbPatternLaneControllerConfigurationCommand Implementation

    #endregion // Operations
  }

  #endregion // DbPatternLaneControllerConfigurationBinaryFormattercs

  #region DbPatternLaneControllerConfigurationCtrl

  /// <summary>
  /// Write-only controller. Each assignment to ApplyToAllStatus sends one command through the
  /// inherited commander.
  /// </summary>
  public class DbPatternLaneControllerConfigurationCtrl :
    DbPatternConfigurationCoupledCtrl,
    TFPatternTypes.IDbPatternLaneControllerConfigurationCtrl
  {
    #region Member Fields

    private readonly IDbPatternLaneControllerConfigurationCommand m_commandFactory;

    #endregion // Member Fields

    #region Construction

    public DbPatternLaneControllerConfigurationCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
      : base(dbCommander, dbObjectID)
    {
      // Builds its own primitive factory. The object ID matches the one passed to the base
      // constructor, so commands target the same object.
      m_commandFactory =
        new DbPatternLaneControllerConfigurationBinaryFormatter(
          new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }

    #endregion // Construction

    #region Operations

    #region IDbPatternLaneControllerConfigurationCtrl Impelementation

    bool TFPatternTypes.IDbPatternLaneControllerConfigurationCtrl.ApplyToAllStatus
    {
      set
      {
        ISerializedCommand cmd = m_commandFactory.CreateApplyToAllStatusCommand(value);
        m_dbCommander.SendCommand(cmd);
      }
    }

    #endregion // IDbPatternLaneControllerConfigurationCtrl Impelementation

    #endregion // Operations
  }

  #endregion // DbPatternLaneControllerConfigurationCtrl
}
