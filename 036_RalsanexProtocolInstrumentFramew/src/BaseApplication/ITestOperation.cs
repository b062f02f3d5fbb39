/*
 * Database object view of test operation. The clock mode is held in an IDbDataValidList, and five
 * IOperationState fields cover save, load and the three snapshot actions on the current test. The
 * same actions appear as methods on ITestOperationCtrl.
 */
using ProtocolDb   = Ralsanex.Protocol.Instrument.DatabaseTypes;
using ProtocolDbBA = Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ITestOperation : ProtocolDb.IDbObject
    {
        #region members
        ProtocolDb.IDbDataValidList<TestClockMode>          ClockMode                           { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    SaveTestOperation                   { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    LoadTestOperation                   { get; }

        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    TakeSnapshotOfCurrentTestOperation  { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    TryRestoreSnapshotInCurrentTestOperation { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    DeleteSnapshotFromCurrentTestOperation { get; }
        #endregion members
    }
}
