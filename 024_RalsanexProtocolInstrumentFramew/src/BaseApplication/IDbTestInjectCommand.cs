/*
 * Declares ISerializedCommand builders for test injection: one takes a DatacomTestToolSelection,
 * while the start, stop, reset-history and reset-statistics builders take no argument, so their
 * commands carry no caller-supplied value.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IDbTestInjectCommand
    {
        ISerializedCommand CreateToolSelectionCommand(DatacomTestToolSelection toolSelection);

        ISerializedCommand CreateStartTestCommand();

        ISerializedCommand CreateStopTestCommand();

        ISerializedCommand CreateResetHistoryCommand();

        ISerializedCommand CreateResetStatisticsCommand();
    }
}
