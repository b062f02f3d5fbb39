/*
 * Database object view of test activation. It holds three IOperationState fields for the reset,
 * start and stop commands, plus running and status values and the delayed start and stop settings
 * with a timer state. Every member is a read-only getter; ITestActivationCtrl has write-only
 * setters with the same names and value types.
 */
using ProtocolDb   = Ralsanex.Protocol.Instrument.DatabaseTypes;
using ProtocolDbBA = Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ITestActivation : ProtocolDb.IDbObject
    {
        #region members
        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    ResetStatisticsOperation        { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    StartTestOperation              { get; }
        ProtocolDb.IDbData<ProtocolDbBA.IOperationState>    StopTestOperation               { get; }

        ProtocolDb.IDbData<System.Boolean>                  RunningStatus                   { get; }
        ProtocolDb.IDbData<TestStatus>                      TestStatus                      { get; }
        ProtocolDb.IDbData<System.Boolean>                  DelayedStartTimeEnable          { get; }
        /// <summary>
        /// The start time is an Int64 count of UTC seconds, the same type the matching setter in
        /// ITestActivationCtrl takes.
        /// </summary>
        ProtocolDb.IDbData<System.Int64>                    DelayedStartTimeInUTCSeconds    { get; }
        ProtocolDb.IDbData<System.Boolean>                  DelayedStartTimeArmEnable       { get; }
        ProtocolDb.IDbData<System.Boolean>                  DelayedStopTimeEnable           { get; }
        ProtocolDb.IDbData<System.Int64>                    DelayedStopTimeInUTCSeconds     { get; }
        ProtocolDb.IDbData<System.Boolean>                  DelayedStopDurationEnable       { get; }
        /// <summary>
        /// This is the only delayed setting wrapped in IDbDataValidRange rather than IDbData; its
        /// value type is uint.
        /// </summary>
        ProtocolDb.IDbDataValidRange<uint>                  DelayedStopDurationInSeconds    { get; }
        ProtocolDb.IDbData<DelayedTestActivationTimerState> TimerState                      { get; }
        #endregion members
    }
}
