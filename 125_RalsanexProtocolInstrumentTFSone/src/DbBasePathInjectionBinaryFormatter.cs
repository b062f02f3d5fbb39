/*
 * Converts a path-injection database object to and from a binary stream, and builds one-field
 * commands that address that object. Deserialize and Serialize first hand the whole object to the
 * base injection formatter. They then walk the same nine fields in the same fixed order, so any
 * field added, removed or moved in one method must be changed identically in the other, or the
 * read and written layouts stop matching. For each field a small formatter chain is built from the
 * shared primitive factory, with enums handled by a byte formatter and optionally wrapped by a
 * DbData or dictionary formatter. The command methods each start a DbCommandBinaryWriter with the
 * stored object ID and their own constant, append the value, and return the finished command.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.CapabilitiesManagerTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TestSetup.Interop.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
/// <summary>
/// Acts as both the stream formatter for DbBasePathInjection and the command factory for its
/// settable fields, sharing one object ID and primitive factory between both roles.
/// </summary>
public class DbBasePathInjectionBinaryFormatter : IDbObjectBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection>
, IDbBasePathInjectionCommand
{
    /// <summary>
    /// Object ID passed to the base injection formatter and to every command writer, so serialized
    /// data and commands refer to the same object.
    /// </summary>
    private readonly IDbObjectID m_dbObjectID;
    /// <summary>
    /// Source of every primitive formatter; a fresh formatter chain is built from it on each call
    /// rather than cached.
    /// </summary>
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    /// <summary>
    /// Both arguments are checked with Guard before being stored, so a null object ID or factory
    /// fails here instead of inside a later Serialize or command call.
    /// </summary>
    public DbBasePathInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
    {
        Guard.ThrowIfParamNull(objectID, "objectID");
        Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
        m_dbObjectID = objectID;
        m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    #region IDbObjectFormatter Methods

    /// <summary>
    /// Non-generic factory entry point; returns a new, empty object with no data read into it.
    /// </summary>
    IDbObject IDbObjectFormatter.CreateDbObject()
    {
        return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection();
    }

    /// <summary>
    /// Typed counterpart of the non-generic CreateDbObject; also returns a new empty object.
    /// </summary>
    Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection>.CreateDbObject()
    {
        return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection();
    }

    #endregion

    #region IDbObjectBinaryFormatter Methods

    /// <summary>
    /// The reader is not consulted; the empty object returned here is filled afterwards by
    /// Deserialize.
    /// </summary>
    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
        return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection();
    }

    /// <summary>
    /// Reads fields into an existing object in the same order Serialize writes them; each field
    /// call fills the holder already stored on the object rather than assigning a new one.
    /// </summary>
    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection dbobj = obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection;
        // Any object that is not a DbBasePathInjection is rejected with an InvalidCastException
        // naming its runtime type.
        if (dbobj == null) {Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjection", obj.GetType())));}
        // The base injection part is read first and into the same object, so its bytes come before
        // this type's fields in the stream.
        IDbBinaryFormatter InjectionBinaryFormatter = new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
        InjectionBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        { /* AlarmType */
            // Alarm type is a byte-encoded enum wrapped in a valid-list formatter, so the DbData
            // holder's valid-value list is handled along with the current value.
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Deserialize(dbobj.AlarmType, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* AlarmBurstType */
            // Uses the same alarm enum and valid-list wrapping as AlarmType; only the target
            // holder differs.
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Deserialize(dbobj.AlarmBurstType, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* ManualErrorType */
            // Manual, automated and burst error types all share the error enum and valid-list
            // wrapping.
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Deserialize(dbobj.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* AutomatedErrorType */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Deserialize(dbobj.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* ErrorBurstType */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Deserialize(dbobj.ErrorBurstType, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* TraceMessage */
            // Trace messages form a dictionary keyed by trace format; values are DbData holders of
            // a string container, read through a container formatter that wraps the string
            // formatter.
            var StringTraceFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            var StringFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, StringTraceFormatter);
            
            var TraceEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>();
            // The key formatter reads each trace format as a byte and the value formatter reads
            // the DbData-wrapped string, so each dictionary entry is one key followed by its
            // value.
            IDbBinaryFormatter DictionaryFormatter = new DictionaryContainerBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat, DbData<StringContainerT50>>(
                m_primitiveFormatterFactory
                , TraceEnumFormatter
                , StringFormatter);
            DictionaryFormatter.Deserialize(dbobj.TraceMessages, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* UseDefaultTraceIndicators */
            // Also a dictionary keyed by trace format, but its values are plain DbData booleans
            // without a valid list.
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            
            var DbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, PrimitiveFormatter);
            
            var TraceEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>();
            IDbBinaryFormatter DictionaryFormatter = new DictionaryContainerBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat, DbData<bool>>(
                m_primitiveFormatterFactory
                , TraceEnumFormatter
                , DbDataFormatter);
            DictionaryFormatter.Deserialize(dbobj.UseDefaultTraceIndicators, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* TraceFormat */
            // The selected trace format is a single valid-list value, separate from the per-format
            // dictionaries read just before it.
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Deserialize(dbobj.TraceFormat, reader, serializationConfiguration, polymorphicFormatter);
        }
        { /* TraceIntrusiveStatus */
            // Intrusive status is the last field read, stored as a plain DbData boolean.
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Deserialize(dbobj.TraceIntrusiveStatus, reader, serializationConfiguration, polymorphicFormatter);
        }
    }

    /// <summary>
    /// Mirror of Deserialize: same cast check, same base-first step and the same field order.
    /// </summary>
    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection dbobj = obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbBasePathInjection;
        if (dbobj == null) {Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbBasePathInjection", obj.GetType())));}
        IDbBinaryFormatter InjectionBinaryFormatter = new Ralsanex.Protocol.Instrument.Framework.Database.DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
        // Base injection data is written before this type's own fields, matching the order
        // Deserialize expects.
        InjectionBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        { /* AlarmType */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Serialize(dbobj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* AlarmBurstType */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Serialize(dbobj.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* ManualErrorType */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Serialize(dbobj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* AutomatedErrorType */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Serialize(dbobj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* ErrorBurstType */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Serialize(dbobj.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* TraceMessage */
            // Same trace-message formatter chain as on the reading side; changing the string
            // container type here also requires changing it in Deserialize.
            var StringTraceFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
            var StringFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, StringTraceFormatter);
            
            var TraceEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>();
            IDbBinaryFormatter DictionaryFormatter = new DictionaryContainerBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat, DbData<StringContainerT50>>(
                m_primitiveFormatterFactory
                , TraceEnumFormatter
                , StringFormatter);
            DictionaryFormatter.Serialize(dbobj.TraceMessages, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* UseDefaultTraceIndicators */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            
            var DbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, PrimitiveFormatter);
            
            var TraceEnumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>();
            IDbBinaryFormatter DictionaryFormatter = new DictionaryContainerBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat, DbData<bool>>(
                m_primitiveFormatterFactory
                , TraceEnumFormatter
                , DbDataFormatter);
            DictionaryFormatter.Serialize(dbobj.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* TraceFormat */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>(m_primitiveFormatterFactory, PrimitiveFormatter);
            DbDataFormatter.Serialize(dbobj.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);
        }
        { /* TraceIntrusiveStatus */
            var PrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            
            IDbBinaryFormatter DbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, PrimitiveFormatter);
            // Last field written; anything written after it would have to be read after
            // TraceIntrusiveStatus in Deserialize.
            DbDataFormatter.Serialize(dbobj.TraceIntrusiveStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
    }

    #endregion

    #region IDbBasePathInjectionCommand Implementation

    /// <summary>
    /// Each command method creates a writer bound to the object ID and its own constant (200 to 207
    /// across the eight methods), writes its argument, and returns the writer's command.
    /// </summary>
    public ISerializedCommand CreateAlarmTypeCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType alarmType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
        // The enum is cast to a byte before writing; for example, an alarm type whose underlying
        // value is 3 yields the single byte 3 after the header for 200.
        writer.Write((byte)alarmType);
        return writer.Command;
    }

    /// <summary>
    /// Same layout as the alarm type command, with constant 201 and the burst alarm value.
    /// </summary>
    public ISerializedCommand CreateAlarmBurstTypeCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType alarmBurstType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
        writer.Write((byte)alarmBurstType);
        return writer.Command;
    }

    /// <summary>
    /// Error type commands use constants 202, 203 and 204 and write the error enum as one byte.
    /// </summary>
    public ISerializedCommand CreateManualErrorTypeCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType manualErrorType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
        writer.Write((byte)manualErrorType);
        return writer.Command;
    }

    public ISerializedCommand CreateAutomatedErrorTypeCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType automatedErrorType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 203);
        writer.Write((byte)automatedErrorType);
        return writer.Command;
    }

    public ISerializedCommand CreateErrorBurstTypeCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType errorBurstType)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 204);
        writer.Write((byte)errorBurstType);
        return writer.Command;
    }

    /// <summary>
    /// Writes the chosen trace format as one byte under constant 205.
    /// </summary>
    public ISerializedCommand CreateTraceFormatCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat traceFormat)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 205);
        writer.Write((byte)traceFormat);
        return writer.Command;
    }

    /// <summary>
    /// The boolean goes straight to the writer with no cast, unlike the enum commands.
    /// </summary>
    public ISerializedCommand CreateTraceIntrusiveStatusCommand(bool traceIntrusiveStatus)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 206);
        writer.Write(traceIntrusiveStatus);
        return writer.Command;
    }

    /// <summary>
    /// The only command with two values: the trace format byte comes first, then the trace string.
    /// </summary>
    public ISerializedCommand CreateSetTraceCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat traceFormat, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50 traceMessage)
    {
        var writer = new DbCommandBinaryWriter(m_dbObjectID, 207);
        writer.Write((byte)traceFormat);
        // Only the bare string container formatter is used, without the DbData wrapper used for
        // TraceMessages, and with WithoutStates and no polymorphic formatter.
        IDbBinaryFormatter FormatterSetTrace = new Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
        FormatterSetTrace.Serialize(traceMessage, writer, DbSerializationConfiguration.WithoutStates, null);
        return writer.Command;
    }

    #endregion

}
}
