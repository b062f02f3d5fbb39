/*
 * Rate threshold crossing log event that adds a rate, a threshold value, a string identifier and a
 * position; unlike the counter event, it has no threshold unit.
 */
using System;
using ProtocolBaseApp = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogRateThresholdCrossedEventContainer : ILogEventContainer
    {
        #region members
        Double Rate { get; }
        String CSharpEventIdentifier { get; }
        Double ThresholdValue { get; }
        ProtocolBaseApp.IPositionContainer Position { get; }
        #endregion members
    }
}
