/*
 * Converts a DbRsInjection record to and from its binary database form, and builds commands that
 * change one of its settings. Serialize and Deserialize first pass the object to
 * DbBaseInjectionBinaryFormatter for the base-injection fields. They then handle AlarmType,
 * AlarmBurstType, ManualErrorType, AutomatedErrorType, ErrorBurstType, TraceMessages and
 * TraceFormat in that fixed order, so the two methods must keep the same sequence. Each
 * Create...Command method opens a DbCommandBinaryWriter keyed by the stored object ID and a
 * DbRsInjectionCommandID, writes its payload and returns the writer's command. The constructor
 * sets the object ID and primitive formatter factory, and every member then shares them.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

/// <summary>
/// Serves two roles: an IDbObjectBinaryFormatter for whole records and an IDbRsInjectionCommand
/// factory for single-setting updates.
/// </summary>
public class DbRsInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbRsInjection>, IDbRsInjectionCommand
{
    /// <summary>
    /// Passed to the base-injection formatter during record serialization and stamped on every
    /// command this class builds.
    /// </summary>
    private readonly IDbObjectID m_dbObjectID;
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    public DbRsInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
        // A null argument is rejected here, before either readonly field is assigned.
        Guard.ThrowIfParamNull(objectID, "objectID");
        Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

        m_dbObjectID = objectID;

        m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    /// <summary>
    /// Both CreateDbObject implementations and CreateObject return a new, empty DbRsInjection;
    /// CreateObject never reads from its reader, so Deserialize has to run afterwards to fill the
    /// instance.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
        return new DbRsInjection();
    }

    DbRsInjection IDbObjectFormatter<DbRsInjection>.CreateDbObject()
    {
        return new DbRsInjection();
    }

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
        return new DbRsInjection();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
        var objectOfType = obj as DbRsInjection;
        // Anything that is not a DbRsInjection is rejected with an InvalidCastException that names
        // the actual runtime type.
        if (objectOfType == null)
        {
            Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRsInjection", obj.GetType())));
        }

        // Chain other formatters.
        IDbBinaryFormatter formatterDbBaseInjection = new DbBaseInjectionBinaryFormatter(
            this.m_primitiveFormatterFactory, this.m_dbObjectID);

        // The base-injection fields come first in the stream because Serialize writes them first,
        // and they are read into the same obj.
        formatterDbBaseInjection.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

        // Format AlarmType.
        var SdhRsLayerAlarmType_f = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhRsLayerAlarmType>();
        // One valid-list formatter, built on a byte-sized enum formatter, serves both alarm fields
        // because both hold SdhRsLayerAlarmType.
        IDbBinaryFormatter dbDataFormatter_AlarmType = new DbDataValidListBinaryFormatter<SdhRsLayerAlarmType>(
            m_primitiveFormatterFactory, SdhRsLayerAlarmType_f);
        // Each field's data object already exists on the record, and the formatter fills it in
        // place rather than replacing it.
        dbDataFormatter_AlarmType.Deserialize(objectOfType.AlarmType, reader, serializationConfiguration, polymorphicFormatter);

        // Format AlarmBurstType.
        dbDataFormatter_AlarmType.Deserialize(objectOfType.AlarmBurstType, reader, serializationConfiguration, polymorphicFormatter);

        // Format ManualErrorType.
        var SdhRsLayerErrorType_f = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhRsLayerErrorType>();
        // This formatter is reused for ManualErrorType, AutomatedErrorType and ErrorBurstType,
        // which all hold SdhRsLayerErrorType.
        IDbBinaryFormatter dbDataFormatter_ManualErrorType = new DbDataValidListBinaryFormatter<SdhRsLayerErrorType>(
            m_primitiveFormatterFactory, SdhRsLayerErrorType_f);
        dbDataFormatter_ManualErrorType.Deserialize(
            objectOfType.ManualErrorType,
            reader, serializationConfiguration, polymorphicFormatter);

        // Format AutomatedErrorType.
        dbDataFormatter_ManualErrorType.Deserialize(objectOfType.AutomatedErrorType,
                                                    reader,
                                                    serializationConfiguration, polymorphicFormatter);

        // Format ErrorBurstType.
        dbDataFormatter_ManualErrorType.Deserialize(objectOfType.ErrorBurstType, reader, serializationConfiguration, polymorphicFormatter);

        // Format TraceMessages.
        IDbBinaryFormatter StringContainerT50Formatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
        // TraceMessages maps TraceFormat keys to DbData<StringContainerT50> values. Keys go
        // through the byte enum formatter, and values go through this container formatter, which
        // wraps the string formatter.
        IDbBinaryFormatter StringContainerT50DataFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(
            m_primitiveFormatterFactory, StringContainerT50Formatter);
        // TraceFormat_f serves both the dictionary keys and the standalone TraceFormat field
        // below.
        var TraceFormat_f = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
        IDbBinaryFormatter dictionaryContainerBinaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(
            m_primitiveFormatterFactory, TraceFormat_f, StringContainerT50DataFormatter);
        dictionaryContainerBinaryFormatter.Deserialize(objectOfType.TraceMessages, reader, serializationConfiguration, polymorphicFormatter);

        // Format TraceFormat.
        IDbBinaryFormatter dbDataFormatter_TraceFormat = new DbDataValidListBinaryFormatter<TraceFormat>(
            m_primitiveFormatterFactory, TraceFormat_f);
        // TraceFormat is the last field read. A new field must be added at the same position here
        // and in Serialize, or later fields would be read from the wrong bytes.
        dbDataFormatter_TraceFormat.Deserialize(objectOfType.TraceFormat, reader, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>
    /// Mirrors Deserialize, writing the same fields with the same formatter setup in the same
    /// order, so a written stream reads back field for field.
    /// </summary>
    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
        var objectOfType = obj as DbRsInjection;
        if (objectOfType == null)
        {
            Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRsInjection", obj.GetType())));
        }

        // Chain other formatters.
        IDbBinaryFormatter formatterDbBaseInjection = new DbBaseInjectionBinaryFormatter(
            this.m_primitiveFormatterFactory, this.m_dbObjectID);

        // The base-injection fields are written first, matching the read order in Deserialize.
        formatterDbBaseInjection.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

        // Format AlarmType.
        var SdhRsLayerAlarmType_f = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhRsLayerAlarmType>();
        IDbBinaryFormatter dbDataFormatter_AlarmType = new DbDataValidListBinaryFormatter<SdhRsLayerAlarmType>(
            m_primitiveFormatterFactory, SdhRsLayerAlarmType_f);
        dbDataFormatter_AlarmType.Serialize(objectOfType.AlarmType, writer, serializationConfiguration, polymorphicFormatter);

        // Format AlarmBurstType.
        dbDataFormatter_AlarmType.Serialize(objectOfType.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);

        // Format ManualErrorType.
        var SdhRsLayerErrorType_f = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhRsLayerErrorType>();
        IDbBinaryFormatter dbDataFormatter_ManualErrorType = new DbDataValidListBinaryFormatter<SdhRsLayerErrorType>(
            m_primitiveFormatterFactory, SdhRsLayerErrorType_f);
        dbDataFormatter_ManualErrorType.Serialize(
            objectOfType.ManualErrorType,
            writer, serializationConfiguration, polymorphicFormatter);

        // Format AutomatedErrorType.
        dbDataFormatter_ManualErrorType.Serialize(objectOfType.AutomatedErrorType,
                                                  writer,
                                                  serializationConfiguration, polymorphicFormatter);

        // Format ErrorBurstType.
        dbDataFormatter_ManualErrorType.Serialize(objectOfType.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);

        // Format TraceMessages.
        IDbBinaryFormatter StringContainerT50Formatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
        IDbBinaryFormatter StringContainerT50DataFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(
            m_primitiveFormatterFactory, StringContainerT50Formatter);
        var TraceFormat_f = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
        IDbBinaryFormatter dictionaryContainerBinaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(
            m_primitiveFormatterFactory, TraceFormat_f, StringContainerT50DataFormatter);
        // The dictionary is written after ErrorBurstType and before TraceFormat, the same position
        // Deserialize reads it from.
        dictionaryContainerBinaryFormatter.Serialize(objectOfType.TraceMessages, writer, serializationConfiguration, polymorphicFormatter);

        // Format TraceFormat.
        IDbBinaryFormatter dbDataFormatter_TraceFormat = new DbDataValidListBinaryFormatter<TraceFormat>(
            m_primitiveFormatterFactory, TraceFormat_f);
        dbDataFormatter_TraceFormat.Serialize(objectOfType.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);
    }

    /// <summary>
    /// Builds a command that changes only AlarmType. The writer is keyed by this object's ID and
    /// the AlarmTypeID number, and the payload is the enum value cast to a single byte.
    /// </summary>
    public ISerializedCommand CreateAlarmTypeCommand(SdhRsLayerAlarmType alarmType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint) DbRsInjectionCommandID.AlarmTypeID);

        writer.Write((byte)alarmType);

        return writer.Command;
    }

    /// <summary>
    /// Same layout as CreateAlarmTypeCommand, but it uses the AlarmBurstTypeID number.
    /// </summary>
    public ISerializedCommand CreateAlarmBurstTypeCommand(SdhRsLayerAlarmType alarmBurstType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint) DbRsInjectionCommandID.AlarmBurstTypeID);

        writer.Write((byte)alarmBurstType);

        return writer.Command;
    }

    /// <summary>
    /// One byte of SdhRsLayerErrorType under the ManualErrorTypeID number; the automated and burst
    /// variants below differ only in command number.
    /// </summary>
    public ISerializedCommand CreateManualErrorTypeCommand(SdhRsLayerErrorType manualErrorType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint) DbRsInjectionCommandID.ManualErrorTypeID);

        writer.Write((byte)manualErrorType);

        return writer.Command;
    }

    public ISerializedCommand CreateAutomatedErrorTypeCommand(SdhRsLayerErrorType automatedErrorType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint) DbRsInjectionCommandID.AutomatedErrorTypeID);

        writer.Write((byte)automatedErrorType);

        return writer.Command;
    }

    public ISerializedCommand CreateErrorBurstTypeCommand(SdhRsLayerErrorType errorBurstType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint) DbRsInjectionCommandID.ErrorBurstTypeID);

        writer.Write((byte)errorBurstType);

        return writer.Command;
    }

    /// <summary>
    /// A single TraceFormat byte under the TraceFormatID number.
    /// </summary>
    public ISerializedCommand CreateTraceFormatCommand(TraceFormat traceFormat)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint) DbRsInjectionCommandID.TraceFormatID);

        writer.Write((byte)traceFormat);

        return writer.Command;
    }

    /// <summary>
    /// The payload is the TraceFormat byte followed by the serialized string container.
    /// </summary>
    public ISerializedCommand CreateSetTraceMessageCommand(TraceFormat traceFormat, StringContainerT50 traceMessage)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, (uint) DbRsInjectionCommandID.SetTraceMessageID);

        writer.Write((byte)traceFormat);

        IDbBinaryFormatter formatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
        // Uses DbSerializationConfiguration.WithoutStates and no polymorphic formatter. Record
        // serialization, by contrast, uses the configuration its caller passes in.
        formatter.Serialize(traceMessage, writer, DbSerializationConfiguration.WithoutStates, null);

        return writer.Command;
    }
}

}
