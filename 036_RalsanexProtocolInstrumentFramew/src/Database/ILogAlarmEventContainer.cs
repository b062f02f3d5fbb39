/*
 * Alarm log event that adds a Boolean state, a UInt32 duration, a string event identifier and a
 * position to the common ILogEventContainer fields.
 */
using System;
using ProtocolBaseApp = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogAlarmEventContainer : ILogEventContainer
    {
        #region members

        Boolean State { get; }
        UInt32 Duration { get; }
        String CSharpEventIdentifier { get; }
        ProtocolBaseApp.IPositionContainer Position { get; }

        #endregion members
    }
}
