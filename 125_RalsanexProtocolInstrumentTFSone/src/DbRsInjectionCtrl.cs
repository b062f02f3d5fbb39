/*
 * Exposes a DbRsInjection's settings through IDbRsInjectionCtrl as write-only setters and one
 * method. Each call builds a one-field command with DbRsInjectionBinaryFormatter and sends it at
 * once through the base class's m_dbCommander. No value is kept locally, so these members offer
 * nothing to read back.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
public class DbRsInjectionCtrl : DbBaseInjectionCtrl, IDbRsInjectionCtrl
{
    private readonly IDbRsInjectionCommand m_commandFactory;

    public DbRsInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) : base(dbCommander, dbObjectID)
    {
        // The formatter gets a fresh PrimitiveBinaryFormatterFactory and the same object ID passed
        // to the base class, so its commands address the object this controller was built for.
        m_commandFactory = new DbRsInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
    }

    SdhRsLayerAlarmType IDbRsInjectionCtrl.AlarmType
    {
        set
        {
            // Each assignment sends exactly one command, so assigning the same value twice sends
            // two identical commands.
            var command = m_commandFactory.CreateAlarmTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    SdhRsLayerAlarmType IDbRsInjectionCtrl.AlarmBurstType
    {
        set
        {
            var command = m_commandFactory.CreateAlarmBurstTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    SdhRsLayerErrorType IDbRsInjectionCtrl.ManualErrorType
    {
        set
        {
            var command = m_commandFactory.CreateManualErrorTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    SdhRsLayerErrorType IDbRsInjectionCtrl.AutomatedErrorType
    {
        set
        {
            var command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    SdhRsLayerErrorType IDbRsInjectionCtrl.ErrorBurstType
    {
        set
        {
            var command = m_commandFactory.CreateErrorBurstTypeCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    TraceFormat IDbRsInjectionCtrl.TraceFormat
    {
        set
        {
            var command = m_commandFactory.CreateTraceFormatCommand(value);
            m_dbCommander.SendCommand(command);
        }
    }

    void IDbRsInjectionCtrl.SetTraceMessage(TraceFormat traceFormat, StringContainerT50 traceMessage)
    {
        // The format and the text go out together in one command rather than as separate property
        // sets.
        var command = m_commandFactory.CreateSetTraceMessageCommand(traceFormat, traceMessage);
        m_dbCommander.SendCommand(command);
    }
}

}
