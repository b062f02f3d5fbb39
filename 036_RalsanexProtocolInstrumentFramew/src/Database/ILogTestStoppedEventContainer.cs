/*
 * Test stopped log event whose only addition, TestStatus, is of type Verdict rather than the
 * TestStatus enum.
 */
using ProtocolBaseApp = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ILogTestStoppedEventContainer : ILogEventContainer
    {
        #region members
        ProtocolBaseApp.Verdict TestStatus { get; }

        #endregion members
    }
}
