/*
 * Gives a write-only control surface over one path-injection database object: setting a property
 * or calling SetTrace builds a command and sends it straight away through the commander inherited
 * from the base control. The commands come from a DbBasePathInjectionBinaryFormatter created in
 * the constructor with a new primitive factory and the same object ID. Nothing is stored locally,
 * so no getters exist and repeating a set sends the command again.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
public class DbBasePathInjectionCtrl : DbBaseInjectionCtrl, IDbBasePathInjectionCtrl
{
    /// <summary>
    /// Used only for building commands, never for reading or writing object streams.
    /// </summary>
    private readonly IDbBasePathInjectionCommand m_commandFactory;

    public DbBasePathInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        : base(dbCommander, dbObjectID)
    {
        // Sharing dbObjectID with the base control keeps commands aimed at the object this control
        // manages; a null ID makes the formatter's Guard check throw here.
        m_commandFactory = new DbBasePathInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }

    #region IDbBasePathInjectionCtrl Implementation

    /// <summary>
    /// Set-only: the value becomes an alarm type command that is sent immediately.
    /// </summary>
    Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType IDbBasePathInjectionCtrl.AlarmType
    {
        set
        {
            ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathAlarmType IDbBasePathInjectionCtrl.AlarmBurstType
    {
        set
        {
            ISerializedCommand command = m_commandFactory.CreateAlarmBurstTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType IDbBasePathInjectionCtrl.ManualErrorType
    {
        set
        {
            ISerializedCommand command = m_commandFactory.CreateManualErrorTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType IDbBasePathInjectionCtrl.AutomatedErrorType
    {
        set
        {
            ISerializedCommand command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    Ralsanex.Protocol.Instrument.TFSonetSdhTypes.SdhPathErrorType IDbBasePathInjectionCtrl.ErrorBurstType
    {
        set
        {
            ISerializedCommand command = m_commandFactory.CreateErrorBurstTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat IDbBasePathInjectionCtrl.TraceFormat
    {
        set
        {
            ISerializedCommand command = m_commandFactory.CreateTraceFormatCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    /// <summary>
    /// Sends the boolean unchanged as the intrusive status command.
    /// </summary>
    bool IDbBasePathInjectionCtrl.TraceIntrusiveStatus
    {
        set
        {
            ISerializedCommand command = m_commandFactory.CreateTraceIntrusiveStatusCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    /// <summary>
    /// Format and message travel together in one command, not as two separate sends.
    /// </summary>
    void IDbBasePathInjectionCtrl.SetTrace(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat traceFormat, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.StringContainerT50 traceMessage)
    {
        ISerializedCommand command = m_commandFactory.CreateSetTraceCommand(traceFormat, traceMessage);
        m_dbCommander.SendCommand(command);
    }

    #endregion

}
}
