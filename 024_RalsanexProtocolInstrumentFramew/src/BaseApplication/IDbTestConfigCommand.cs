/*
 * Declares two builders, one wrapping a TestPortSelection and one a TestClockMode, each into an
 * ISerializedCommand.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IDbTestConfigCommand
    {
        ISerializedCommand CreatePortSelectionCommand(TestPortSelection portSelection);

        ISerializedCommand CreateClockModeCommand(TestClockMode clockMode);
    }
}
